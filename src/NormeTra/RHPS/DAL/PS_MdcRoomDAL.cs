/*
 * Builds and runs the Jet/Access-style SQL that reads and maintains the MdcRoom drug table and
 * reports on its stock. Each public method picks one of the private SQL templates, fills in OleDb
 * parameters and/or String.Format slots where it has them, and passes the result to PS_DB. Queries
 * return a DataTable and writes return the ExecuteNonQuery result. Most queries join MdcRoom to
 * MdcBatch by BarCode for prices, stock and dates, and turn code columns into names through
 * correlated BaseInfo subqueries. String arguments placed inside quoted literals go through
 * EscapeLiteral, while caller-supplied where fragments are inserted as given, and the class keeps
 * no state between calls.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 数据访问类:PS_MdcRoom
    /// </summary>
    public class PS_MdcRoomDAL
    {
        #region 药品基本信息
        /// <summary>
        /// 查询药品基本信息
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                         BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,UseWay
                                                         ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice,MedicalInsuranceID
                                                       FROM MdcRoom {0} order by TypeCode";

        /// <summary>
        /// 根据助记符查询药品基本信息
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_CHSCODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                        (select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                        ,BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,MedicalInsuranceID
                                                       FROM MdcRoom where  IsUnSell=0 and ChsCode like '{0}%' {1} order by     len(Name),Name";


        /// <summary>
        ///  查询药品基本信息
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,WorkMoney,
                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                        FROM MdcRoom WHERE TypeCode=@TypeCode {0}";


        /// <summary>
        /// 修改药品基本信息
        /// </summary>
        /// <returns></returns>
        private const string SQL_EDIT_INFO = @"UPDATE  MdcRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,
                                                    Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,DrugFormCode=@DrugFormCode,Name=@Name
                                              WHERE (BarCode=@BarCode)";

        /// <summary>
        /// 修改药品基本信息,后台数据维护用
        /// </summary>
        /// <returns></returns>
        private const string SQL_EDIT = @"UPDATE  MdcRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,FractionBase=@FractionBase,Discount=@Discount,
                                                UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount,IsUnSell=@IsUnSell,DrugFormCode=@DrugFormCode,WorkMoney=@WorkMoney,Name=@Name
                                              WHERE (BarCode=@BarCode)";
        /// <summary>
        /// 新增药品基本信息,后台数据维护用
        /// </summary>
        /// <returns></returns>
        private const string SQL_INSERT = @"INSERT INTO MdcRoom(TypeCode ,ChsCode,FractionBase,Discount,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,DrugFormCode,WorkMoney,Name,BarCode)
                                                              VALUES(@TypeCode ,@ChsCode,@FractionBase,@Discount,@UnitCode,@LicenseTitle,@Standards,@ProductionFactoryCode,@MinStorage,@MaxStorage,@IsFraction,@IsDiscount,@IsUnSell,@DrugFormCode,@WorkMoney,@Name,@BarCode)";

        /// <summary>
        /// 删除药品基本信息
        /// </summary>
        /// <returns></returns>
        private const string SQL_DELETE = @"delete  from  MdcRoom  WHERE (BarCode=@BarCode)";

           /// <summary>
        /// 删除全部药品基本信息
        /// </summary>
        /// <returns></returns>
        private const string SQL_DELETE_ALL = @"delete  from  MdcRoom ";

        /// <summary>
        ///  查询药品基本信息
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_CODE = @"select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode
                                                ,BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney
                                                FROM MdcRoom  WHERE (BarCode=@BarCode)";

        #endregion

        #region  药品库存报表

        #region  入库计划清单

        /// <summary>
        /// 入库计划清单
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_INPLAN = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode                                                     
                                                      ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,
                                                      (select max(RetailDate) from Retail where BarCode=MdcRoom.BarCode) as RetailDate
                                              FROM MdcRoom where IsUnSell=false and BarCode not like '%*' order by TypeCode";
        /// <summary>
        /// 入库计划清单，根据药品类型查询
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_INPLAN_TYPE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode
                                                     ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,
                                                     (select max(RetailDate) from Retail where BarCode=MdcRoom.BarCode) as RetailDate                                              
                                                    FROM MdcRoom where IsUnSell=false and TypeCode =@TypeCode and BarCode not like '%*'";
        #endregion
        #region 药品销售

        /// <summary>
        /// 查询药品基本信息,根据条码查询
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_SELL = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as BatchNumber
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as InPrice
                                                      ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as OutPrice
                                                      ,(select top 1 PriceCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as PriceCode
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as SupplyFactoryCode 
                                                      ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location                                                                                                              
                                                       ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as InStorageDate                                                                              
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                     , (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,MedicalInsuranceID
                                                    ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount,UseWay
                                              FROM MdcRoom where (BarCode=@BarCode and  MdcRoom.IsUnSell=0) order by TypeCode";

        #endregion
        #region  药品出入库

        /// <summary>
        /// 查询药品，出库时用到，获得指定长度的最大自编码
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_MAXSYSCODE = "select max(BarCode) as MaxCode FROM MdcRoom where len(BarCode)={0} and BarCode like '{1}%'";

        #endregion

        #region 药品批次管理

        /// <summary>
        /// 修改药品基本信息,后台数据维护用
        /// </summary>
        /// <returns></returns>
        private const string SQL_EDIT_BATCHMNG = @"UPDATE  MdcRoom SET FractionBase=@FractionBase,Discount=@Discount,
                                                MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount,WorkMoney=@WorkMoney
                                              WHERE ( IsUnSell=false )";//修改药品批次时，要用把所有批次的批次信息一起修改，




        /// <summary>
        /// 查询药品销售,根据条码查询
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_BATCH_SELL = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,MdcBatch.InPrice ,MdcBatch.OutPrice ,MdcBatch.SupplyFactoryCode ,MdcBatch.PriceCode
                                                       ,MdcBatch.InStorageDate  ,iif( format(MdcBatch.EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(MdcBatch.EffectiveDate)) as EffectiveDate,MdcBatch.BatchNumber
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory
                                                      ,MdcBatch.[Count] ,MdcBatch.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount
                                              FROM  MdcBatch LEFT OUTER JOIN   MdcRoom ON  MdcBatch.BarCode =  MdcRoom.BarCode
                                              WHERE (MdcBatch.BarCode=@BarCode) and InStorageDate=@InStorageDate";

        #endregion
        #region 药品基本信息录入药品信息查询
        /// <summary>
        /// 查询药品,入库时用到
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_INSTORAGE_CHS = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                        UnitCode ,ProductionFactoryCode,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Price
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode        
                                                      ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location                                                                                                              
                                                                                                                                    
                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode
                                                     ,BarCode,Name,TypeCode,ChsCode,LicenseTitle,Standards,ProductionFactoryCode
                                              FROM MdcRoom where IsUnSell=false and  BarCode not like '%*' and ChsCode like '{0}%' order by     len(Name),Name";

        /// <summary>
        /// 查询药品,入库时用到
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_INSTORAGE_BARCODE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                        TypeCode,ProductionFactoryCode,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Price
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                           
                                                      ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location                                                                                                              
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode
                                                     ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode
                                              FROM MdcRoom where IsUnSell=false and  BarCode not like '%*' and  BarCode=@BarCode";
        #endregion
        #region 把药品导出到Excel
        /// <summary>
        /// 把药品导出到Excel
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_TO_EXCEL = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as 分类,
                                                       MdcRoom.BarCode as 条形码,Name as 名称, LicenseTitle as 批准文号,Standards as 规格,
                                                      (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as  剂型,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as 单位,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as 生产厂商,  MinStorage 
                                                       as 最小库存,MaxStorage as 最大库存,FractionBase as 积分基数,Discount as 折扣, FORMAT(MdcBatch.OutPrice, '####.00') as 售价,MdcBatch.BatchNumber as 产品批号,
                                                        iif( format(iif(ProductionDate is NULL,'1753-01-01',ProductionDate),'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  as 生产日期 ,
                                                       iif( format(iif(EffectiveDate is NULL,'1753-01-01',EffectiveDate),'YYYY-MM-DD')='1753-01-01','' ,cstr(MdcBatch.EffectiveDate)) as  有效日期, MdcBatch.Count as 当前库存,(select Name from 
                                                       BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as 供应厂商,InStorageDate as 入库时间
                                                    FROM MdcRoom  LEFT OUTER JOIN   MdcBatch ON  MdcRoom.BarCode=MdcBatch.BarCode {0} order by TypeCode, MdcRoom.BarCode";
        #endregion

        #region 报表统计专用

        #region 停用药品
        /// <summary>
        /// 查询所有停用药品
        /// </summary>
        /// <returns></returns>

        private const string SQL_SELECT_UNSELL = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney FROM MdcRoom where IsUnSell=true {0} order by TypeCode";


        /// <summary>
        /// 根据药品类型查询停用的药品 
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_UNSELL_TYPE = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney
                                                      FROM MdcRoom where IsUnSell=true and TypeCode=@TypeCode {0}";




        #endregion

        #region  没有设置售价的药品
        /// <summary>
        /// 按条件查询药品批次信息
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_NOOUTPRICE_ALL = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,
                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney
                                                       FROM  ( SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, WorkMoney,
                                                          MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, MdcRoom.Standards, MdcRoom.ProductionFactoryCode, 
                                                          MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber, 
                                                          MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate,  MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode
                                                    FROM MdcRoom RIGHT OUTER JOIN
                                                          MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false order by TypeCode";
        /// <summary>
        /// 根据药品类型按条件查询药品批次信息
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_NOOUTPRICE_TYPE = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,
                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney
                                                        FROM (SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle,  WorkMoney,
                                                          MdcRoom.Standards, MdcRoom.ProductionFactoryCode,  MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, 
                                                          MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber,  MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate, 
                                                          MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode
                                                    FROM MdcRoom RIGHT OUTER JOIN   MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false and TypeCode=@TypeCode";
        #endregion 

        #region 药品基数信息

        #region 积分基数

        #endregion

        #endregion 
        #region 查询药品信息的数据
        /// <summary>
        /// 查询所有配置岛药品库存小于最小库存药品，只包括已经入库超了
        /// </summary>
        /// <returns></returns>

        private const string SQL_XLITTLEMDC = @"select  (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode) )) as SupplyFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,
                                                    LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,LittleStorage.MinStorage,LittleStorage.CurStorage as [Count],Standards from  MdcRoom, 
                                                   (select MdcBatch.BarCode,MinStorage, sum([Count]) as CurStorage from  MdcBatch,MdcRoom where MdcBatch.BarCode =MdcRoom.BarCode group by MdcBatch.BarCode ,MinStorage
                                         having  sum([Count])<=MinStorage) as LittleStorage  where MdcRoom.BarCode=LittleStorage.BarCode and IsUnSell=false  and MdcRoom.BarCode not like '%*' ";

        /// <summary>
        /// 查询所有药品批次还没有出库的药品，只包括已经入库超了
        /// </summary>
        /// <returns></returns>

        private const string SQL_XNOT_INSTORAGE = @"select *,
                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory, 
                                                 (select top 1 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate
                                         from MdcInVouchers where IsIn=0";

        /// <summary>
        /// 查询所有药品批次没有设置零售单价的药品，只包括已经入库超了,且没有停用
        /// </summary>
        /// <returns></returns>
        private const string SQL_XNO_PRICE = @"select  (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode )) as SupplyFactory,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,
                                             iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  as InStorageDate,
                                             LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards 
                                      from MdcRoom, MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  OutPrice=0 and IsUnSell=false  ";

        /// <summary>
        /// 查询所有药品没有设置最小库存的药品
        /// </summary>
        /// <returns></returns>
        private const string SQL_XNO_MINSTORAGE = @"select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode) )) as SupplyFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  
                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards 
                                           from MdcRoom where   MinStorage=0 and IsUnSell=false   and MdcRoom.BarCode not like '%*'";

        /// <summary>
        /// 查询所有停用药品
        /// </summary>
        /// <returns></returns>
        private const string SQL_XSTOP = @"select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode) )) as SupplyFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  
                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards 
                                           from MdcRoom where  IsUnSell=true ";
        /// <summary>
        /// 查询所有快要过期药品，没有包括过期和没有设置有效日期的药品，没有过期
        /// </summary>
        /// <returns></returns>
        private const string SQL_XEFFECTING = @" select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode) ) as SupplyFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm, 
                                                 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  as ProductionDate,
                                                 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate))  as EffectiveDate,
                                                 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  as InStorageDate,
                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards ,BatchNumber,Count
                                           from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <=cdate('{1}') and EffectiveDate>=cdate('{0}')  and Count>0 and IsUnSell=false  ";

        /// <summary>
        /// 查询所有过期药品，没有包括快要过期,没有包括过期和没有设置有效日期的药品，没有过期的药品
        /// </summary>
        /// <returns></returns>
        private const string SQL_XEFFECTED = @" select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode) ) as SupplyFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  
                                                 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  as ProductionDate,
                                                 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate))  as EffectiveDate,
                                                 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  as InStorageDate,
                                                 LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards ,BatchNumber,Count
                                           from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <cdate('{0}') and EffectiveDate>cdate('1753-01-01')  and Count>0 and IsUnSell=false  ";

        /// <summary>
        ///  查询所有进出超期药品，就是入库超期没有出库的药品，包括已经停用的药品，只包括已经入库超了
        /// </summary>
        /// <returns></returns>

        private const string SQL_XUNSELLED_RETAIL = @"select * from ( select MdcRoom.BarCode,TypeCode ,Name,LicenseTitle,Standards ,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory,
                                              (select sum([Count]) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode) as [Count],
                                              (select  top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InStorageDate,
                                              (select max(RetailDate) from  Retail where Retail.BarCode=MdcRoom.BarCode and ConsumptionID like 'X%') as RetailDate
                                            from MdcRoom left join ( select distinct BarCode from Retail where RetailDate >cdate('{0}')  and ConsumptionID like 'X%' ) as Retailed  on
                                            MdcRoom.BarCode=Retailed.BarCode  where Retailed.BarCode is null and MdcRoom.IsUnSell=0) as temp where temp.[Count] >0 and  temp.InStorageDate<cdate('{0}')";
        /// <summary>
        /// 配置岛药品库存小于最小库存药品数量报表
        /// </summary>
        /// <returns></returns>
        private const string SQL_LITTLEMDC = @"select count(*)  as XLittleMdc  from (select MdcBatch.BarCode,MinStorage, sum([Count]) as CurStorage from MdcBatch,MdcRoom where MdcBatch.BarCode =MdcRoom.BarCode and IsUnSell=false  and MdcRoom.BarCode not like '%*' 
                                               group by MdcBatch.BarCode ,MinStorage having  sum([Count])<=MinStorage) as LittleStorage";

        /// <summary>
        ///  查询所有进出超期药品，就是入库超期没有出库的药品，包括已经停用的药品数量报表
        /// </summary>
        /// <returns></returns>

        private const string SQL_XUNSELLED = @"select count(MdcRoom.BarCode) as UnSelledRetailCount  from (select (select sum([Count]) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode) as [Count],
                                        (select  top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InStorageDate,MdcRoom.*
                                        from MdcRoom left join ( select distinct BarCode from Retail where RetailDate >cdate('{0}')  and ConsumptionID like 'X%' ) as Retailed  on
                                        MdcRoom.BarCode=Retailed.BarCode  where Retailed.BarCode is null and MdcRoom.IsUnSell=0) as temp where temp.[Count] >0 and  temp.InStorageDate<cdate('{0}')";

        /// <summary>
        /// 查询所有药品批次还没有出库的药品，只包括已经入库超了数量报表
        /// </summary>
        /// <returns></returns>

        private const string SQL_NOT_INSTORAGE = "select count(*) as XNotInStorage from MdcInVouchers where IsIn=0";

        /// <summary>
        /// 查询所有药品批次没有设置零售单价的药品，只包括已经入库超了,且没有停用数量报表
        /// </summary>
        /// <returns></returns>
        private const string SQL_NO_PRICE = "select count(MdcRoom.BarCode)  as XNoPrice from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  OutPrice=0 and IsUnSell=false ";

        /// <summary>
        /// 查询所有药品没有设置最小库存的药品数量报表
        /// </summary>
        /// <returns></returns>
        private const string SQL_NO_MINSTORAGE = "select count( BarCode) as XNoMinStorage   from MdcRoom where MinStorage=0 and IsUnSell=false  and MdcRoom.BarCode not like '%*' ";

        /// <summary>
        /// 查询所有快要过期药品，没有包括过期和没有设置有效日期的药品，没有过期数量报表
        /// </summary>
        /// <returns></returns>
        private const string SQL_EFFECTING = "select count(*)  as XEffecting from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  EffectiveDate <=cdate('{1}') and EffectiveDate>=cdate('{0}' )  and Count>0 and IsUnSell=false ";

        /// <summary>
        /// 查询所有过期药品，没有包括快要过期,没有包括过期和没有设置有效日期的药品，没有过期的药品数量报表
        /// </summary>
        /// <returns></returns>
        private const string SQL_EFFECTED = @" select count(*)  as XEffected from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <cdate('{0}') and 
                                              EffectiveDate>cdate('1753-01-01')  and Count>0 and IsUnSell=false  ";


        /// <summary>
        /// 查询所有停用药品数量报表
        /// </summary>
        /// <returns></returns>
        private const string SQL_STOP = "select count( BarCode) as XStop   from MdcRoom where IsUnSell=true ";
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// 把值中的单引号转义，用于拼接到SQL字符串常量中
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal in the SQL
            // text; for example ab'c becomes ab''c, and no other character is changed. Null stays
            // null, and String.Format renders a null argument as an empty string, so a null prefix
            // turns a pattern such as '{0}%' into '%', which matches any non-null value.
            return value == null ? null : value.Replace("'", "''");
        }

        #region  导出到EXCEL
        /// <summary>
        /// 查询到Excel
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable ToMdcRoomExcel(string where)
        {
            // The where text goes between the MdcRoom-MdcBatch left join and the ORDER BY, so it
            // must be empty or a complete clause that starts with the WHERE keyword. The left join
            // gives one row per batch, so a drug with three batches appears three times, and a
            // drug with no batch appears once with empty batch columns. Rows are sorted by
            // TypeCode then BarCode. The column aliases are the Chinese export headers, the price
            // is formatted with '####.00', and null or 1753-01-01 production and effective dates
            // come out as empty strings.
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_TO_EXCEL, where), null);
        }
        #endregion
        #region 药品批次管理用

        /// <summary>
        /// 修改药品批次属性,后台修改用，修改药品批次时，要用把所有批次的批次信息一起修改
        /// </summary>
        /// <param name="mdcRoom"></param>
        /// <returns></returns>
        public int Update_BatchMng(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {

            // SQL_EDIT_BATCHMNG has no BarCode condition. It writes FractionBase, Discount,
            // MinStorage, MaxStorage, IsFraction, IsDiscount and WorkMoney from this one model
            // into every MdcRoom row whose IsUnSell is false, and stopped drugs keep their values.
            // GetParamBatchMng supplies the seven values in the same order as the SET list, which
            // OleDb needs because it binds parameters by position.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_BATCHMNG, GetParamBatchMng(mdcRoom));
        }

        #endregion
        #region  统计报表
        /// <summary>
        /// 根据药品类型查询停用的药品 
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public DataTable GetUnSell(string typeCode,string where)
        {
            // TypeCode is bound as a VarChar parameter of size 8, the same declaration used for
            // TypeCode everywhere in this class; only the where fragment is spliced in as text.
            OleDbParameter parameter_TypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            parameter_TypeCode.Value = typeCode;
            OleDbParameter[] param = { parameter_TypeCode };
            // SQL_SELECT_UNSELL_TYPE ends with 'IsUnSell=true and TypeCode=@TypeCode {0}', so
            // where must be empty or begin with AND. The query applies DISTINCT over drug-level
            // columns and has no ORDER BY, so the database decides the row order.
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_UNSELL_TYPE,where), param);
        }
        /// <summary>
        /// 查询所有停用药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetUnSell(string where)
        {

            // SQL_SELECT_UNSELL places where after 'IsUnSell=true' and before ORDER BY TypeCode,
            // so it must be empty or begin with AND. Unlike the typed overload, this one sorts by
            // TypeCode, needs no parameter and does not use DISTINCT.
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_UNSELL, where), null);
        }


        #region 没有设置售价的药品
        /// <summary>
        /// 查询没有设置售价的药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetNoOutPrice(string typeCode,string where)
        {
            // whereStr becomes the first condition of the outer WHERE in
            // SQL_SELECT_NOOUTPRICE_TYPE, followed by IsUnSell=false and TypeCode=@TypeCode. The
            // trailing space after OutPrice=0 lets where begin directly with AND: the where text
            // "and Name like 'a%'" gives "OutPrice=0 and Name like 'a%' and IsUnSell=false ...".
            string whereStr = @"OutPrice=0 " + where;
            OleDbParameter parameter_TypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            parameter_TypeCode.Value = typeCode;
            OleDbParameter[] param = { parameter_TypeCode };
            // The inner query right-joins MdcBatch, giving one row per batch, so OutPrice=0 is
            // tested batch by batch and a drug with one unpriced batch among several still
            // qualifies. DISTINCT over drug-level columns then folds that drug's matching batches
            // into one row. Batches with no MdcRoom row carry a null IsUnSell and fail
            // IsUnSell=false, and drugs with no batch never appear.
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_NOOUTPRICE_TYPE, whereStr), param);
        }

        /// <summary>
        ///  查询没有设置售价的药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetNoOutPrice(string where)
        {
            // Uses the same OutPrice=0 condition as the typed overload. SQL_SELECT_NOOUTPRICE_ALL
            // has no TypeCode filter and sorts by TypeCode, so no parameter is bound and null is
            // passed.
            string whereStr = @"OutPrice=0 " + where;

            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_NOOUTPRICE_ALL, whereStr), null);
        }  
        #endregion
        #region 药品基数信息
        #region 没有设置积分规则的药品信息
        /// <summary>
        /// 查询没有设置积分基数的药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetNoFraction(string typeCode,string where)
        {
            // Reuses the unpriced-drug template with FractionBase=0 in place of OutPrice=0, and
            // where must again be empty or begin with AND. FractionBase is a drug-level column, so
            // every batch row of a matching drug qualifies and DISTINCT reduces them to one row. A
            // drug with FractionBase 0 but no batch row is not listed, because the inner query
            // starts from MdcBatch.
            string whereStr = "FractionBase=0 " + where;
            OleDbParameter parameter_TypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            parameter_TypeCode.Value = typeCode;
            OleDbParameter[] param = { parameter_TypeCode };
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_NOOUTPRICE_TYPE, whereStr), param);
        }

        /// <summary>
        ///  查询没有设置积分基数的药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetNoFraction(string where)
        {
            // Untyped form of the FractionBase=0 report. It runs on SQL_SELECT_NOOUTPRICE_ALL with
            // no parameters, is sorted by TypeCode, and has the same rule that a drug needs at
            // least one batch row to appear.
            string whereStr =  "FractionBase=0 " + where;

            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_NOOUTPRICE_ALL, whereStr), null);
        }
        #endregion
        #region  没有设置库存范围信息的药品
        /// <summary>
        /// 查询没有设置库存范围的药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetNoStorageRange(string typeCode,string where)
        {
            // The parentheses keep the OR together when more conditions follow. Without them,
            // 'MinStorage=0 or MaxStorage=0 and IsUnSell=false and TypeCode=@TypeCode' would let
            // any MinStorage=0 row through regardless of type or stopped status, because AND binds
            // tighter than OR. A drug with MinStorage 5 and MaxStorage 0 is listed.
            string whereStr = "(MinStorage=0 or MaxStorage=0) " + where;
            OleDbParameter parameter_TypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            parameter_TypeCode.Value = typeCode;
            OleDbParameter[] param = { parameter_TypeCode };
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_NOOUTPRICE_TYPE, whereStr), param);
        }

        /// <summary>
        ///  查询没有设置库存范围的药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetNoStorageRange(string where)
        {
            // Untyped version of the storage-range report. The parenthesised OR is needed here
            // too, since 'and IsUnSell=false' follows it in SQL_SELECT_NOOUTPRICE_ALL.
            string whereStr = "(MinStorage=0 or MaxStorage=0) " + where;

            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_NOOUTPRICE_ALL, whereStr), null);
        } 
        #endregion
        #endregion
        #region 查询药品有效日期的统计数据
        /// <summary>
        /// 查询已经过期药品 
        /// </summary>
        /// <returns></returns>
        public DataTable GetEffectived(string typeCode,string where)
        {
            // The cutoff is the current moment including its time of day. DateTime.ToString writes
            // it in the current culture's format and Cdate parses it back inside the SQL. Batches
            // dated 1753-01-01 are excluded, as is any batch with Count of 0 or less. The where
            // text is appended right after 'Count>0' with no space between, so it must begin with
            // a space, as in ' and ...'.
            string whereStr = @"EffectiveDate<=Cdate('" + DateTime.Now.ToString() + "') and EffectiveDate<> Cdate('1753-01-01') and Count>0" + where;
            OleDbParameter parameter_TypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            parameter_TypeCode.Value = typeCode;
            OleDbParameter[] param = { parameter_TypeCode };

            // Each batch is tested separately through the per-batch inner query, and DISTINCT
            // lists a drug once if any of its in-stock batches has expired. The test is <=, so a
            // batch whose EffectiveDate equals the present instant already counts as expired.
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_NOOUTPRICE_TYPE, whereStr), param);
        }
        /// <summary>
        ///  查询已经过期药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetEffectived(string where)
        {
            // Same expiry test without the TypeCode parameter. By contrast, SQL_XEFFECTED, used by
            // GetXEffected, compares with < against a date string the caller supplies rather than
            // <= against the current time.
            string whereStr = @"EffectiveDate<=Cdate('" + DateTime.Now.ToString() + "') and EffectiveDate<> Cdate('1753-01-01')  and Count>0" + where;
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_NOOUTPRICE_ALL, whereStr), null);
        }

        /// <summary>
        /// 查询正在过期药品 
        /// </summary>
        /// <returns></returns>
        public DataTable GetEffectiving(string typeCode, int day,string where)
        {
            // The window starts after midnight today (DateTime.Now.Date) and ends at the current
            // time plus day days, with the time of day kept. With day 30, anything dated after
            // midnight today and up to 30 days from this moment is included. A batch dated exactly
            // at midnight today fails the > test, but GetEffectived counts it. With day 0 the
            // window is midnight to now, and a negative day leaves it empty. The 1753-01-01
            // exclusion, Count>0 and the leading-space rule for where apply as in GetEffectived.
            string whereStr = @"EffectiveDate>Cdate('" + DateTime.Now.Date.ToString() + "') and EffectiveDate<=Cdate('" + DateTime.Now.AddDays(day) + "') and EffectiveDate<>Cdate('1753-01-01')  and Count>0" + where;
            OleDbParameter parameter_TypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            parameter_TypeCode.Value = typeCode;
            OleDbParameter[] param = { parameter_TypeCode };
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_NOOUTPRICE_TYPE, whereStr), param);
        }
        /// <summary>
        ///  查询正在过期药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetEffectiving(int day,string where)
        {
            // Untyped form of the near-expiry report over SQL_SELECT_NOOUTPRICE_ALL. It uses the
            // same window and where rule as the typed overload, and its result is sorted by
            // TypeCode.
            string whereStr = @"EffectiveDate>Cdate('" + DateTime.Now.Date.ToString() + "') and EffectiveDate<=Cdate('" + DateTime.Now.AddDays(day) + "') and EffectiveDate<>Cdate('1753-01-01')  and Count>0" + where;
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_NOOUTPRICE_ALL, whereStr), null);
        } 
        #endregion
        #endregion
        #region 药品出入库专用
        /// <summary>
        /// 根据长度获得到数据库中最大的条码，
        /// </summary>
        /// <param name="length"></param>
        /// <param name="preHead"></param>
        /// <returns></returns>
        public DataTable GetMaxSysBarCode(int length,string preHead)
        {
            // length and the escaped prefix fill SQL_SELECT_MAXSYSCODE; for example, length 8 with
            // prefix A1 tests len(BarCode)=8 and BarCode like 'A1%'. MAX on a text column compares
            // as text, which is why the length is fixed. Among equal-length codes such as A1000009
            // and A1000010, text order matches numeric order, whereas a shorter A19 would sort
            // above both. The result has a single MaxCode column, which is null when no code
            // matches.
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_MAXSYSCODE, length,EscapeLiteral(preHead)), null);
        }
        #endregion
        #region 药品销售专用
        /// <summary>
        /// 根据条码获得要出库的药品详细信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetSell(string barCode)
        {
            // BarCode is bound as a VarChar parameter of size 30, the size used for every BarCode
            // parameter in this class.
            OleDbParameter parameter_BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            parameter_BarCode.Value = barCode;
            OleDbParameter[] param = { parameter_BarCode };
            // SQL_SELECT_SELL returns the drug only when IsUnSell=0. BatchNumber, InPrice,
            // OutPrice, PriceCode, SupplyFactoryCode, InStorageDate and EffectiveDate come from
            // the batch with the earliest InStorageDate (ascending order), while Location comes
            // from the latest (descending order). Count is the total over all batches, and
            // iif/IsNull turns a missing sum into 0, so a drug with no batch yields Count 0 and
            // null batch columns.
            return PS_DB.ExecuteDataTable(SQL_SELECT_SELL, param);
        }

        /// <summary>
        /// 查询药品销售,根据条码查询和入库日期
        /// </summary>
        /// <returns></returns>
        public DataTable GetBatchSell(string barCode, DateTime inDate)
        {
            OleDbParameter parameter_BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            parameter_BarCode.Value = barCode;
            // InStorageDate is bound as OleDbType.DBDate, and together with the bar code it picks
            // out the batch rows to return.
            OleDbParameter parameter_inDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            parameter_inDate.Value = inDate;
            OleDbParameter[] param = { parameter_BarCode,parameter_inDate };
            // SQL_SELECT_BATCH_SELL starts from MdcBatch and left-joins MdcRoom, so it returns one
            // row per batch that matches both the bar code and that exact InStorageDate. Each row
            // carries that batch's own prices, count and supplier, not the earliest-batch values
            // that GetSell uses. There is no IsUnSell filter, and a batch whose bar code has no
            // MdcRoom row still comes back, with empty drug columns.
            return PS_DB.ExecuteDataTable(SQL_SELECT_BATCH_SELL, param);
        } 
        #endregion
        #region 报表统计专用

        /// <summary>
        /// 入库计划清单，根据药品类型查询
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public DataTable GetInPlanRoom(string typeCode)
        {
            OleDbParameter parameter_TypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            parameter_TypeCode.Value = typeCode;
            OleDbParameter[] param = { parameter_TypeCode };
            // SQL_SELECT_INPLAN_TYPE is SQL_SELECT_INPLAN plus TypeCode=@TypeCode, without the
            // ORDER BY. Both take InPrice, supplier and EffectiveDate from the most recent batch
            // (InStorageDate descending), report total Count as 0 when there is no batch, and add
            // the latest RetailDate from Retail. Stopped drugs and bar codes matching the pattern
            // '%*' are left out.
            return PS_DB.ExecuteDataTable(SQL_SELECT_INPLAN_TYPE, param);
        }
        /// <summary>
        ///  入库计划清单
        /// </summary>
        /// <returns></returns>
        public DataTable GetInPlanRoom()
        {
            // Binds no parameters and lists all selling drugs whose bar codes do not match '%*',
            // ordered by TypeCode, with the same latest-batch columns as the typed overload.
            return PS_DB.ExecuteDataTable(SQL_SELECT_INPLAN, null);
        }
        #endregion

        /// <summary>
        /// 查询药品
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable  GetMdcRoom(string where)
        {
            // SQL_SELECT_ALL has no WHERE of its own, so where must be empty or a full clause that
            // begins with WHERE; empty lists every drug, stopped ones included. OutPrice comes
            // from the most recent batch by InStorageDate and is null for a drug with no batch.
            DataTable dataTable = PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_ALL,where), null);
            return dataTable;
        }

        /// <summary>
        /// 根据助记符查询药品
        /// </summary>
        /// <param name="chsCode"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetMdcRoomByChsCode(string chsCode,string where)
        {
            // chsCode is escaped and spliced into ChsCode like '{0}%' as a prefix match, and a
            // null chsCode becomes '%'. The where text fills {1} after that test, so it must be
            // empty or begin with AND. Only drugs with IsUnSell=0 are returned, with Count
            // totalled over all batches (0 when there is none). Rows are sorted by name length and
            // then name, so the names a, ab and abc come out in that order.
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_CHSCODE, EscapeLiteral(chsCode),where), null);
        }
        /// <summary>
        /// 查询药品
        /// </summary>
        /// <param name="typeCode"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetMdcRoom(string typeCode,string where)
        {
            OleDbParameter parameter_TypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            parameter_TypeCode.Value = typeCode;
            OleDbParameter[] param = { parameter_TypeCode };
            // SQL_SELECT_ITEM filters on TypeCode=@TypeCode and appends where after it, so where
            // must be empty or begin with AND. Like GetMdcRoom(string), it includes stopped drugs,
            // but it returns no batch price and has no ORDER BY.
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_ITEM,where), param);
        }

        #region 增删改查
        /// <summary>
        /// 修改药品基本信息
        /// </summary>
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {
            // Builds the full set of seventeen MdcRoom values that Insert and Update share. The
            // parameter names are only labels: OleDb binds by position, so the final array order,
            // not the order in which these objects are created, must match the placeholders in
            // both SQL_INSERT and SQL_EDIT.
            OleDbParameter Parameter_TypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            Parameter_TypeCode.Value = mdcRoom.TypeCode;
            OleDbParameter Parameter_ChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            Parameter_ChsCode.Value = mdcRoom.ChsCode;
            OleDbParameter Parameter_Name = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            Parameter_Name.Value = mdcRoom.Name;
            OleDbParameter Parameter_UnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            Parameter_UnitCode.Value = mdcRoom.UnitCode;
            OleDbParameter Parameter_LicenseTitle = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60);
            Parameter_LicenseTitle.Value = mdcRoom.LicenseTitle;
            OleDbParameter Parameter_Standards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            Parameter_Standards.Value = mdcRoom.Standards;
            OleDbParameter Parameter_ProductionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            Parameter_ProductionFactoryCode.Value = mdcRoom.ProductionFactoryCode;
           
            // BarCode goes last in the array because it is the final placeholder in both
            // statements: the last VALUES item in SQL_INSERT and the WHERE key in SQL_EDIT.
            OleDbParameter Parameter_BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            Parameter_BarCode.Value = mdcRoom.BarCode;

            // MinStorage and MaxStorage are bound as Integer. The reports in this class treat 0 in
            // MinStorage, or in either of the two for GetNoStorageRange, as not set.
            OleDbParameter Parameter_MinStorage = new OleDbParameter("@MinStorage", OleDbType.Integer);
            Parameter_MinStorage.Value = mdcRoom.MinStorage;

            OleDbParameter Parameter_MaxStorage = new OleDbParameter("@MaxStorage", OleDbType.Integer);
            Parameter_MaxStorage.Value = mdcRoom.MaxStorage;
            OleDbParameter Parameter_IsFraction = new OleDbParameter("@IsFraction", OleDbType.Boolean);
            Parameter_IsFraction.Value = mdcRoom.IsFraction;

            OleDbParameter Parameter_IsDiscount = new OleDbParameter("@IsDiscount", OleDbType.Boolean);
            Parameter_IsDiscount.Value = mdcRoom.IsDiscount;
            OleDbParameter Parameter_IsUnSell = new OleDbParameter("@IsUnSell", OleDbType.Boolean);
            Parameter_IsUnSell.Value = mdcRoom.IsUnSell;
            // FractionBase and WorkMoney are declared as Single and Discount as SmallInt, the same
            // types GetParamBatchMng uses. The reports treat FractionBase 0 as not set.
            OleDbParameter Parameter_FractionBase = new OleDbParameter("@FractionBase", OleDbType.Single);
            Parameter_FractionBase.Value = mdcRoom.FractionBase;
            OleDbParameter Parameter_Discount = new OleDbParameter("@Discount", OleDbType.SmallInt);
            Parameter_Discount.Value = mdcRoom.Discount;


            OleDbParameter Parameter_DrugFormCode = new OleDbParameter("@DrugFormCode", OleDbType.VarChar,20);
            Parameter_DrugFormCode.Value = mdcRoom.DrugFormCode;

            OleDbParameter Parameter_WorkMoney = new OleDbParameter("@WorkMoney", OleDbType.Single);
            Parameter_WorkMoney.Value = mdcRoom.WorkMoney;


            // The order is TypeCode, ChsCode, FractionBase, Discount, UnitCode, LicenseTitle,
            // Standards, ProductionFactoryCode, MinStorage, MaxStorage, IsFraction, IsDiscount,
            // IsUnSell, DrugFormCode, WorkMoney, Name, BarCode. This is the column list of
            // SQL_INSERT, and also the SET list of SQL_EDIT followed by its WHERE key. A new
            // column needs its parameter at the same position in both SQL strings and here.
            OleDbParameter[] param ={ Parameter_TypeCode,Parameter_ChsCode,Parameter_FractionBase,Parameter_Discount,Parameter_UnitCode,
                Parameter_LicenseTitle,Parameter_Standards,Parameter_ProductionFactoryCode,Parameter_MinStorage,Parameter_MaxStorage,
                Parameter_IsFraction,Parameter_IsDiscount,Parameter_IsUnSell,Parameter_DrugFormCode,Parameter_WorkMoney,Parameter_Name,Parameter_BarCode
                };
            return param;
        }

        /// <summary>
        /// 修改药品基本信息,后台用
        /// </summary>
        /// <returns></returns>
        private OleDbParameter[] GetParamBatchMng(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {

          

            // Holds only the seven settings written by SQL_EDIT_BATCHMNG. No BarCode parameter is
            // built because that statement has no key condition.
            OleDbParameter Parameter_MinStorage = new OleDbParameter("@MinStorage", OleDbType.Integer);
            Parameter_MinStorage.Value = mdcRoom.MinStorage;
            OleDbParameter Parameter_MaxStorage = new OleDbParameter("@MaxStorage", OleDbType.Integer);
            Parameter_MaxStorage.Value = mdcRoom.MaxStorage;
            OleDbParameter Parameter_IsFraction = new OleDbParameter("@IsFraction", OleDbType.Boolean);
            Parameter_IsFraction.Value = mdcRoom.IsFraction;

            OleDbParameter Parameter_IsDiscount = new OleDbParameter("@IsDiscount", OleDbType.Boolean);
            Parameter_IsDiscount.Value = mdcRoom.IsDiscount;

            OleDbParameter Parameter_FractionBase = new OleDbParameter("@FractionBase", OleDbType.Single);
            Parameter_FractionBase.Value = mdcRoom.FractionBase;
            OleDbParameter Parameter_Discount = new OleDbParameter("@Discount", OleDbType.SmallInt);
            Parameter_Discount.Value = mdcRoom.Discount;

            OleDbParameter Parameter_WorkMoney = new OleDbParameter("@WorkMoney", OleDbType.Single);
            Parameter_WorkMoney.Value = mdcRoom.WorkMoney;
            // The order FractionBase, Discount, MinStorage, MaxStorage, IsFraction, IsDiscount,
            // WorkMoney mirrors the SET list in SQL_EDIT_BATCHMNG, as positional binding requires.
            OleDbParameter[] param ={
                Parameter_FractionBase,
                Parameter_Discount,
                Parameter_MinStorage,
                Parameter_MaxStorage,
                Parameter_IsFraction,
                Parameter_IsDiscount,
                Parameter_WorkMoney
                };
            return param;
        }
        /// <summary>
        /// 新增药品基本信息
        /// </summary>
        /// <param name="mdcRoom"></param>
        /// <returns></returns>
        public int Insert(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {
            // Writes all seventeen columns from GetParamArr, with BarCode among them as the new
            // row's key, so every model property that GetParamArr reads ends up in the table.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcRoom));
        }
        /// <summary>
        /// 修改药品基本信息
        /// </summary>
        /// <param name="mdcRoom"></param>
        /// <returns></returns>
        public int Update(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {
            // Rewrites all sixteen non-key columns of the row whose BarCode matches, including
            // IsUnSell, the stock limits and the pricing settings. It cannot change a bar code,
            // since BarCode serves only as the WHERE key. When no row matches, nothing is written.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT,GetParamArr(mdcRoom));
        }
        /// <summary>
        /// 修改药品基本信息
        /// </summary>
        /// <param name="mdcRoom"></param>
        /// <returns></returns>
        public int UpdateInfo(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {


            // Builds its own parameters instead of calling GetParamArr, because SQL_EDIT_INFO sets
            // only TypeCode, ChsCode, UnitCode, LicenseTitle, Standards, ProductionFactoryCode,
            // DrugFormCode and Name. The stock limits, flags, FractionBase, Discount and WorkMoney
            // on the row keep their stored values.
            OleDbParameter Parameter_TypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            Parameter_TypeCode.Value = mdcRoom.TypeCode;
            OleDbParameter Parameter_ChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            Parameter_ChsCode.Value = mdcRoom.ChsCode;

            OleDbParameter Parameter_UnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            Parameter_UnitCode.Value = mdcRoom.UnitCode;
            OleDbParameter Parameter_LicenseTitle = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60);
            Parameter_LicenseTitle.Value = mdcRoom.LicenseTitle;
            OleDbParameter Parameter_Standards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            Parameter_Standards.Value = mdcRoom.Standards;
            OleDbParameter Parameter_ProductionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            Parameter_ProductionFactoryCode.Value = mdcRoom.ProductionFactoryCode;

           

            // The parameter types and sizes match GetParamArr, so both update paths declare each
            // shared column the same way.
            OleDbParameter Parameter_BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            Parameter_BarCode.Value = mdcRoom.BarCode;

            OleDbParameter Parameter_Name = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            Parameter_Name.Value = mdcRoom.Name;

            OleDbParameter Parameter_DrugFormCode = new OleDbParameter("@DrugFormCode", OleDbType.VarChar, 20);
            Parameter_DrugFormCode.Value = mdcRoom.DrugFormCode;
           
           

            // The order TypeCode, ChsCode, UnitCode, LicenseTitle, Standards,
            // ProductionFactoryCode, DrugFormCode, Name, BarCode follows the SET list and WHERE
            // key of SQL_EDIT_INFO. It differs from the order in which the parameters are created
            // above, and only this array order matters for binding.
            OleDbParameter[] param ={ Parameter_TypeCode,Parameter_ChsCode,
                                        Parameter_UnitCode,Parameter_LicenseTitle,
                                        Parameter_Standards,Parameter_ProductionFactoryCode,Parameter_DrugFormCode,Parameter_Name,Parameter_BarCode
                                  
                                  };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_INFO, param);
        }

        /// <summary>
        /// 删除药品基本信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public int Delete(string barCode)
        {
            // SQL_DELETE deletes from MdcRoom only, keyed by BarCode; the statement does not
            // address MdcBatch or Retail rows with the same code.
            OleDbParameter Parameter_BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            Parameter_BarCode.Value = barCode;
            OleDbParameter[] param = { Parameter_BarCode };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, param);
        }


        /// <summary>
        /// 删除全部药品基本信息
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
          
            // SQL_DELETE_ALL has no WHERE clause, so this one statement removes every MdcRoom row,
            // stopped or not.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }
                /// <summary>
        /// 查询药品基本信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetMdcRoomByCode(string barCode)
        {
            OleDbParameter Parameter_BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            Parameter_BarCode.Value = barCode;
            OleDbParameter[] param = { Parameter_BarCode };


            // SQL_SELECT_CODE returns the drug's stored columns plus the four BaseInfo names, with
            // no batch data and no IsUnSell filter, so stopped drugs are found too. An unknown bar
            // code gives an empty table.
            DataTable dataTable = PS_DB.ExecuteDataTable(SQL_SELECT_CODE, param);
            return dataTable;
        }
        #endregion

        #region 入库专用
        /// <summary>
        /// 查询药品，入库时使用
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetInStorageByChsCode(string chsCode)
        {

            // chsCode is escaped and used as a prefix in ChsCode like '{0}%'. Only selling drugs
            // whose bar code does not match '%*' are returned, each with InPrice (as Price),
            // supplier and Location from its most recent batch. Rows are ordered by name length
            // and then name.
            return PS_DB.ExecuteDataTable(String.Format(SQL_SELECT_INSTORAGE_CHS, EscapeLiteral(chsCode)), null);
        }

        /// <summary>
        /// 查询药品，入库时使用
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            OleDbParameter Parameter_BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            Parameter_BarCode.Value = barCode;
            OleDbParameter[] param = { Parameter_BarCode };
            // Exact bar-code lookup with the same exclusions and the same latest-batch Price,
            // SupplyFactoryCode and Location as GetInStorageByChsCode. A stopped drug, or a code
            // matching '%*', returns an empty table even though its row exists.
            return PS_DB.ExecuteDataTable(SQL_SELECT_INSTORAGE_BARCODE, param);
        }



        #endregion
        #region  事务统计报表

        /// <summary>
        ///  查询所有进出超期药品，就是入库超期没有出库的药品，包括已经停用的药品，只包括已经入库超了
        /// </summary>
        /// <returns></returns>
        public DataTable GetXUnSelledDetail(string retailDate)
        {

            // retailDate is escaped and parsed by cdate in two places. The left join with
            // 'Retailed.BarCode is null' keeps drugs that have no Retail row with ConsumptionID
            // like 'X%' and RetailDate after the cutoff. A kept drug must also have IsUnSell=0,
            // total batch Count above 0 and a most recent InStorageDate before the cutoff. With a
            // cutoff 90 days back, a drug received 100 days ago, still in stock and unsold since
            // then qualifies, while one received 60 days ago does not.
            return PS_DB.ExecuteDataTable(String.Format(SQL_XUNSELLED_RETAIL, EscapeLiteral(retailDate)), null);
        }

        /// <summary>
        ///  查询所有进出超期药品，就是入库超期没有出库的药品，包括已经停用的药品数量报表
        /// </summary>
        /// <returns></returns>
        public DataTable GetXUnSelledDetailCount( string retailDate)
        {

            // Applies the same anti-join and filters as GetXUnSelledDetail, but returns one row
            // with UnSelledRetailCount, the number of qualifying drugs, so the two results agree
            // for the same retailDate.
            return PS_DB.ExecuteDataTable(String.Format(SQL_XUNSELLED, EscapeLiteral(retailDate)), null);
        }

        /// <summary>
        /// 配置岛药品库存小于最小库存药品数量报表
        /// </summary>
        /// <returns></returns>
        public DataTable GetXLittleMdcCount()
        {
            // Counts bar codes whose summed batch Count is at most MinStorage. MdcBatch is
            // inner-joined to MdcRoom and grouped by bar code, so a drug with no batch rows is
            // never counted. With MinStorage 10 and batches of 4 and 5, the sum of 9 counts, and a
            // drug with MinStorage 0 counts once its stock is 0 or less. Stopped drugs and codes
            // matching '%*' are filtered out before grouping.
            return PS_DB.ExecuteDataTable(SQL_LITTLEMDC, null);
        }

        /// <summary>
        /// 查询所有药品批次还没有出库的药品，只包括已经入库超了数量报表
        /// </summary>
        /// <returns></returns>
        public DataTable GetXNotInStorageCount()
        {
            // Counts MdcInVouchers rows with IsIn=0 into the single column XNotInStorage;
            // GetXNotInStorage returns those rows themselves.
            return PS_DB.ExecuteDataTable(SQL_NOT_INSTORAGE, null);
        }
        /// <summary>
        /// 查询所有药品批次没有设置零售单价的药品，只包括已经入库超了,且没有停用数量报表
        /// </summary>
        /// <returns></returns>
        public DataTable GetXNoPriceCount()
        {
            // count(MdcRoom.BarCode) over the MdcRoom-MdcBatch inner join counts batches, not
            // drugs, so a selling drug with two batches at OutPrice 0 adds 2. GetXNoPrice lists
            // the same rows, one per batch.
            return PS_DB.ExecuteDataTable(SQL_NO_PRICE, null);
        }

        /// <summary>
        /// 查询所有药品没有设置最小库存的药品数量报表
        /// </summary>
        /// <returns></returns>
        public DataTable GetXNoMinStorageCount()
        {
            // Counts selling drugs with MinStorage=0 whose bar code does not match '%*'.
            // MaxStorage is not checked, unlike GetNoStorageRange.
            return PS_DB.ExecuteDataTable(SQL_NO_MINSTORAGE, null);
        }

        /// <summary>
        /// 查询所有快要过期药品，没有包括过期和没有设置有效日期的药品，没有过期数量报表
        /// </summary>
        /// <returns></returns>
        public DataTable GetXEffectingCount(string nowDate, string laterDate)
        {
            // nowDate fills {0}, the lower bound, and laterDate fills {1}, the upper bound. Both
            // are escaped text parsed by cdate, and both ends are inclusive. The count is of
            // batches with Count>0 on selling drugs, so a drug with two qualifying batches adds 2.
            return PS_DB.ExecuteDataTable(String.Format(SQL_EFFECTING, EscapeLiteral(nowDate), EscapeLiteral(laterDate)), null);
        }
        /// <summary>
        /// 查询所有过期药品，没有包括快要过期,没有包括过期和没有设置有效日期的药品，没有过期的药品数量报表
        /// </summary>
        /// <returns></returns>
        public DataTable GetXEffectedCount(string nowDate)
        {
            // Counts in-stock batches of selling drugs whose EffectiveDate is strictly before
            // nowDate and strictly after 1753-01-01, so that date is never counted. A batch dated
            // exactly nowDate is left out here but falls inside GetXEffectingCount's inclusive
            // lower bound when the same nowDate is used.
            return PS_DB.ExecuteDataTable(String.Format(SQL_EFFECTED, EscapeLiteral(nowDate)), null);
        }

        /// <summary>
        /// 查询所有停用药品数量报表
        /// </summary>
        /// <returns></returns>
        public DataTable GetXStopCount()
        {


            // Counts every drug with IsUnSell=true, regardless of batches or bar-code pattern;
            // GetXStop lists those same drugs.
            return PS_DB.ExecuteDataTable(SQL_STOP, null);
        }
        /// <summary>
        /// 查询所有停用药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetXStop()
        {


            // Returns one row per stopped drug. SupplyFactory is looked up from the supplier code
            // of the first batch row the top 1 subquery returns, and it is null when the drug has
            // no batch.
            return PS_DB.ExecuteDataTable(SQL_XSTOP, null);
        }

        /// <summary>
        /// 查询所有配置岛药品库存小于最小库存药品，只包括已经入库超了
        /// </summary>
        /// <returns></returns>
        public DataTable GetXLittleMdc()
        {
            // Detail version of GetXLittleMdcCount. The grouped subquery picks bar codes whose
            // summed Count is at most MinStorage, then the outer query joins them back to MdcRoom
            // for names and drops stopped drugs and codes matching '%*'. The Count column is the
            // summed stock, and MinStorage is the limit it was compared against.
            return PS_DB.ExecuteDataTable(SQL_XLITTLEMDC, null);
        }

        /// <summary>
        /// 查询所有药品批次还没有出库的药品，只包括已经入库超了
        /// </summary>
        /// <returns></returns>
        public DataTable GetXNotInStorage()
        {


            // Returns every column of MdcInVouchers rows with IsIn=0, plus three looked-up values.
            // InStorageType comes from BaseInfo entries under MdsType 'C', and SupplyFactory from
            // BaseInfo. InStorageDate is taken from a matching InStorageHistory row and is blank
            // when it equals 1753-01-01.
            return PS_DB.ExecuteDataTable(SQL_XNOT_INSTORAGE, null);
        }

        /// <summary>
        /// 查询所有药品批次没有设置零售单价的药品，只包括已经入库超了,且没有停用
        /// </summary>
        /// <returns></returns>
        public DataTable GetXNoPrice()
        {


            // Returns one row per batch with OutPrice=0 on a selling drug, with that batch's
            // supplier and InStorageDate. Drugs whose batches all have a price are absent, and so
            // are drugs with no batch.
            return PS_DB.ExecuteDataTable(SQL_XNO_PRICE, null);
        }

        /// <summary>
        /// 查询所有药品没有设置最小库存的药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetXNoMinStorage()
        {


            // Lists selling drugs with MinStorage=0 whose bar code does not match '%*', one row
            // per drug. The supplier is taken from one of the drug's batches when any exist.
            return PS_DB.ExecuteDataTable(SQL_XNO_MINSTORAGE, null);
        }

        /// <summary>
        /// 查询所有快要过期药品，没有包括过期和没有设置有效日期的药品，没有过期
        /// </summary>
        /// <returns></returns>
        public DataTable GetXEffecting(string nowDate, string laterDate)
        {


            // Returns one row per in-stock batch of a selling drug with nowDate <= EffectiveDate
            // <= laterDate. Dates show as blank only when they equal 1753-01-01. Passing the same
            // two strings as to GetXEffectingCount keeps the detail rows and the count in step.
            return PS_DB.ExecuteDataTable(String.Format(SQL_XEFFECTING, EscapeLiteral(nowDate), EscapeLiteral(laterDate)), null);
        }

        /// <summary>
        /// 查询所有过期药品，没有包括快要过期,没有包括过期和没有设置有效日期的药品，没有过期的药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetXEffected(string nowDate)
        {

            // Returns one row per in-stock batch of a selling drug that expired before nowDate,
            // leaving out the 1753-01-01 date. It agrees with GetXEffectedCount for the same
            // nowDate.
            return PS_DB.ExecuteDataTable(String.Format(SQL_XEFFECTED, EscapeLiteral(nowDate)), null);
        }
        #endregion
    }
}
