/*
 * Provides data access for the MdcChsRoom product table: every public method passes one of the SQL
 * constants below to the static PS_DB helper and returns either a DataTable or the integer that
 * PS_DB.ExecuteNonQuery gives back. Most SELECTs turn code columns such as TypeCode or UnitCode
 * into display names through correlated subqueries on BaseInfo, keyed by MdsType and NodeType.
 * Many also aggregate or pick rows from MdcChsBatch to get stock counts, prices, suppliers and
 * locations. Values come in two ways: caller-built condition text pasted into a {0} slot with
 * string.Format, and OleDbParameter arrays, which the OleDb provider binds by position, so each
 * array must list its parameters in the order their placeholders appear in the SQL. The class
 * holds no state besides these constants, so calls can be made in any order, and the last ten
 * queries form five pairs, each a count query with a matching list query for one condition.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;

using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
	/// <summary>
    /// 数据访问类:PS_MdcChsRoom
	/// </summary>
    public class PS_MdcChsRoomDAL
	{
		#region SQL 语句  
		//Excel输出
		private const string SQL_SELECT_TO_EXCEL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as 分类,MdcChsRoom.ID,Name as 名称,Standards as 规格,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as 单位,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as 产地,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as 生产厂商,
                                                        MinStorage as 最小库存,MaxStorage as 最大库存,FractionBase as 积分基数 ,Discount as 折扣,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as 供应厂商,
                                                          BatchNumber as 批号,
                                                         iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) as 生产日期  ,
                                                         iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as 有效日期,  
                                                          FORMAT(OutPrice, '####.0000') as 售价,[Count] as 当前库存,InStorageDate as 入库时间
                                                      FROM MdcChsRoom  LEFT OUTER JOIN   MdcChsBatch ON  MdcChsRoom.ID=MdcChsBatch.ID {0} order by TypeCode,MdcChsRoom.ID";
        //所有项目
        private const string SQL_SELECT_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                    ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as OutPrice,MedicalInsuranceID                                                      
                                                FROM MdcChsRoom {0} order by TypeCode";
        //通过中药选择
        private const string SQL_SELECT_CHSCODE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,                                                        
                                                          (select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                        , ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,MedicalInsuranceID
                                                       FROM MdcChsRoom where IsUnSell=0 and ChsCode like @ChsCode order by     len(Name),Name";
        //按项目分类
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                        FROM MdcChsRoom WHERE TypeCode=@TypeCode {0} order by TypeCode";
        //药品编辑
		private const string SQL_EDIT_INFO = @"UPDATE  MdcChsRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,UnitCode=@UnitCode,
                                                    Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,ProductionFactoryCode=@ProductionFactoryCode,Name=@Name
                                              WHERE (ID=@ID)";
        //药品编辑
        private const string SQL_EDIT = @"UPDATE  MdcChsRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,FractionBase=@FractionBase,Discount=@Discount,
                                                UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount,IsUnSell=@IsUnSell,ProductionFactoryCode=@ProductionFactoryCode,Name=@Name
                                              WHERE (ID=@ID)";
        //编辑批注管理
        private const string SQL_EDIT_BATCHMNG = @"UPDATE  MdcChsRoom SET FractionBase=@FractionBase,Discount=@Discount,
                                                MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount
                                              WHERE IsUnSell=false ";
        //新增药品
        private const string SQL_INSERT = @"INSERT INTO MdcChsRoom(TypeCode ,ChsCode,FractionBase,Discount,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,ProductionFactoryCode,Name,ID)
                                                              VALUES(@TypeCode ,@ChsCode,@FractionBase,@Discount,@UnitCode,@Standards,@ProductionAreaCode,@MinStorage,@MaxStorage,@IsFraction,@IsDiscount,@IsUnSell,@ProductionFactoryCode,@Name,@ID)";
        //药品删除
        private const string SQL_DELETE = @"delete  from  MdcChsRoom  WHERE (ID=@ID)";
        //删除所有
        private const string SQL_DELETE_ALL = @"delete  from  MdcChsRoom ";
        //通过条码取药品信息
		private const string SQL_SELECT_CODE = @"select (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                FROM MdcChsRoom  WHERE (ID=@ID)";
        //入库计划单
        private const string SQL_SELECT_INPLAN = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom where IsUnSell=false and ID not like '%*' order by TypeCode";
        //按类型计划单
        private const string SQL_SELECT_INPLAN_TYPE = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom where IsUnSell=false and TypeCode =@TypeCode  and ID not like '%*' order by TypeCode";
        //销售单
        private const string SQL_SELECT_SELL = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as InPrice
                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as OutPrice
                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as PriceCode
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as SupplyFactoryCode     
                                                       ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as InStorageDate                                                      
                                                      ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location                                                         
                                                       ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                      ,  (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount,Standards,MedicalInsuranceID
                                              FROM MdcChsRoom where (ID=@ID) order by TypeCode";
        //销售批注单
        private const string SQL_SELECT_BATCH_SELL = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,MdcChsBatch.InPrice,MdcChsBatch.OutPrice ,MdcChsBatch.SupplyFactoryCode,MdcChsBatch.InStorageDate , MdcChsBatch.PriceCode                                                   
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory
                                                      ,MdcChsBatch.Count,MdcChsBatch.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount
                                              FROM  MdcChsRoom RIGHT OUTER JOIN  MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID
                                               where (MdcChsBatch.ID=@ID) and InStorageDate=@InStorageDate";
        /// <summary>
        /// Returns the highest product ID as a one-row table with column MaxID, looking only at IDs
        /// longer than seven characters that do not end with an asterisk. Max compares the IDs as
        /// text, character by character, so it follows numeric order only among IDs of equal
        /// length: '20000002' beats '20000001'. When no ID qualifies, the aggregate gives a null
        /// MaxID rather than an empty table.
        /// </summary>
        private const string SQL_SELECT_MAXID = @"SELECT Max(ID)   as MaxID     FROM MdcChsRoom where ID not Like '%*' and Len(ID)>7";
        //入库计划单
        private const string SQL_SELECT_INSTORAGE_CHS = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Price
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,ID as ChsMdcID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,UnitCode,
                                                     (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode
                                              FROM MdcChsRoom where IsUnSell=false  and ID not like '%*' and  ChsCode like @ChsCode  order by     len(Name),Name, TypeCode";
        //入库计划单
        private const string SQL_SELECT_INSTORAGE_ID = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Price
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location                                                         
                                                       ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory                                                     
                                                      ,ID as ChsMdcID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,UnitCode,
                                                      (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode
                                              FROM MdcChsRoom where IsUnSell=false  and ID not like '%*' and  ID=@ID order by TypeCode";
      
        //售价空
        private const string SQL_SELECT_CASE_TYPE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsBatchRoomView.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsBatchRoomView.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsBatchRoomView.ProductionAreaCode)) as ProductionArea,
                                                          ProductionFactory,ProductionFactoryCode,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       from (SELECT MdcChsRoom.ID, MdcChsRoom.TypeCode, MdcChsRoom.Name,  MdcChsRoom.ChsCode, MdcChsRoom.Standards, 
                                                          MdcChsRoom.UnitCode, MdcChsRoom.ProductionAreaCode, MdcChsRoom.MinStorage, MdcChsRoom.MaxStorage, 
                                                         MdcChsRoom.IsFraction, MdcChsRoom.IsDiscount,  MdcChsRoom.IsUnSell, MdcChsRoom.FractionBase, 
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,                                                          
                                                        MdcChsRoom.Discount, MdcChsBatch.InPrice, MdcChsBatch.OutPrice,  MdcChsBatch.SupplyFactoryCode, MdcChsBatch.InStorageDate, 
                                                          MdcChsBatch.[Count], MdcChsBatch.InCount
                                                    FROM MdcChsRoom RIGHT OUTER JOIN   MdcChsBatch ON MdcChsRoom.ID = MdcChsBatch.ID) as MdcChsBatchRoomView  where {0} and IsUnSell=false and TypeCode=@TypeCode order by TypeCode";
		//售价空
		private const string SQL_SELECT_CASE_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsBatchRoomView.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsBatchRoomView.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsBatchRoomView.ProductionAreaCode)) as ProductionArea,
                                                          ProductionFactory,ProductionFactoryCode,
                                                          ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       from (SELECT MdcChsRoom.ID, MdcChsRoom.TypeCode, MdcChsRoom.Name,  MdcChsRoom.ChsCode, MdcChsRoom.Standards, 
                                                          MdcChsRoom.UnitCode, MdcChsRoom.ProductionAreaCode, MdcChsRoom.MinStorage, MdcChsRoom.MaxStorage, 
                                                         MdcChsRoom.IsFraction, MdcChsRoom.IsDiscount,  MdcChsRoom.IsUnSell, MdcChsRoom.FractionBase, 
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,                                                          
                                                          MdcChsRoom.Discount, MdcChsBatch.InPrice, MdcChsBatch.OutPrice,  MdcChsBatch.SupplyFactoryCode, MdcChsBatch.InStorageDate, 
                                                          MdcChsBatch.[Count], MdcChsBatch.InCount
                                                    FROM MdcChsRoom RIGHT OUTER JOIN   MdcChsBatch ON MdcChsRoom.ID = MdcChsBatch.ID) as MdcChsBatchRoomView  where {0} and IsUnSell=false order by TypeCode";

        //未售价非空
        private const string SQL_SELECT_UNSELL_TYPE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,
                                                          ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       FROM MdcChsRoom where IsUnSell=true and TypeCode=@TypeCode {0} order by TypeCode";
        //未售价非空
        private const string SQL_SELECT_UNSELL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,
                                                          ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       FROM MdcChsRoom where IsUnSell=true {0} order by TypeCode";
        
        /// <summary>
        /// Lists products whose total stock across all their batches is at or below MinStorage. The
        /// derived table LittleStorage inner-joins batches to sellable products (IsUnSell false, ID
        /// not ending in '*'), sums Count per ID and keeps groups where the sum is &lt;=
        /// MinStorage. For example, MinStorage 10 with batches of 4 and 5 sums to 9 and is kept,
        /// while batches of 6 and 5 sum to 11 and are dropped. Products with no batch rows never
        /// reach the grouping, so they are not listed. The sum is returned as Count, and
        /// SupplyFactory comes from whichever batch top 1 returns, because that subquery has no
        /// ORDER BY.
        /// </summary>
        private const string SQL_ZLITTLEMDC = @"select  (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                      (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                      (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                      (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where 
                                                       MdcChsRoom.ID=MdcChsBatch.ID) )) as SupplyFactory,MdcChsRoom.ID,MdcChsRoom.Name,Standards, LittleStorage.CurStorage as [Count],LittleStorage.MinStorage
                                                       from  MdcChsRoom,(select MdcChsBatch.ID,MinStorage, sum([Count]) as CurStorage  from  MdcChsBatch,MdcChsRoom where MdcChsBatch.ID =MdcChsRoom.ID and IsUnSell=false  and MdcChsRoom.ID not like '%*'
                                             group by MdcChsBatch.ID ,MinStorage having  sum([Count])<=MinStorage) as LittleStorage  where MdcChsRoom.ID=LittleStorage.ID";

        /// <summary>
        /// Lists every MdcChsInVouchers row whose IsIn is 0, with all of its columns plus the names
        /// for InStorageTypeCode (MdsType 'C', NodeType 'RK') and SupplyFactoryCode. InStorageDate
        /// is read from the first InChsStorageHistory row whose InStorageID equals ID. A fixed
        /// placeholder date becomes an empty string and any other date becomes text through cstr,
        /// so this column is text, not a date.
        /// </summary>
        private const string SQL_ZNOT_INSTORAGE = @"select  *,
                                                         (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcChsInVouchers.InStorageTypeCode)) as InStorageType,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory,
                                                          (select top 1 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  from InChsStorageHistory Where  InChsStorageHistory.InStorageID=ID) as InStorageDate
                                                    from MdcChsInVouchers where IsIn=0";
																					
        /// <summary>
        /// Lists one row per batch whose OutPrice is 0 and whose product is sellable, with that
        /// batch's supplier name and its InStorageDate as text (the placeholder date becomes
        /// empty). A product with two such batches appears twice, and SQL_NOPRICE counts these same
        /// rows.
        /// </summary>
        private const string SQL_ZNO_PRICE = @"select (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode )) as SupplyFactory,   
                                            iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate ,
                                            MdcChsRoom.ID,MdcChsRoom.Name,Standards 
                                         from MdcChsRoom, MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID and  OutPrice=0 and IsUnSell=false";
        /// <summary>
        /// Lists sellable products whose ID does not end in '*' and whose MinStorage is 0;
        /// MaxStorage is not tested here, unlike GetNoStorageRange. The supplier lookup is a
        /// subquery rather than a join, so a product without batches is still listed, with a null
        /// SupplyFactory.
        /// </summary>
        private const string SQL_ZNOMINSTORAGE = @"select   (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from 
                                                         MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID) )) as SupplyFactory,   
                                                   MdcChsRoom.ID,MdcChsRoom.Name,Standards  from MdcChsRoom where   MinStorage=0 and IsUnSell=false  and MdcChsRoom.ID not like '%*'";
        /// <summary>
        /// Lists every product whose IsUnSell is true, with type, unit, area and a supplier name
        /// taken from one of its batches. Unlike the other lists it does not drop IDs ending in
        /// '*'.
        /// </summary>
        private const string SQL_ZSTOP = @"select   (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from 
                                                         MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID) )) as SupplyFactory,   
                                                   MdcChsRoom.ID,MdcChsRoom.Name,Standards  from MdcChsRoom where   IsUnSell=true";


        /// <summary>
        /// Counts the products that SQL_ZLITTLEMDC lists by wrapping the same grouped derived table
        /// in count(*), so the count and the list agree only while the two inner queries stay
        /// identical. Returns one row with column ZLittleMdc; when no product qualifies, that
        /// column is 0 and the table is not empty.
        /// </summary>
        private const string SQL_LITTLEMDC = @"select count(*) as ZLittleMdc from (select MdcChsBatch.ID,MinStorage, sum([Count]) as CurStorage from  MdcChsBatch,MdcChsRoom where MdcChsBatch.ID =MdcChsRoom.ID and IsUnSell=false  and MdcChsRoom.ID not like '%*'
                                              group by MdcChsBatch.ID ,MinStorage having  sum([Count])<=MinStorage) as LittleStorage";

        /// <summary>
        /// Counts the vouchers with IsIn 0, the same set SQL_ZNOT_INSTORAGE lists, in column
        /// ZNotInStorage.
        /// </summary>
        private const string SQL_NOT_INSTORAGE = @"select count(*)  as ZNotInStorage from MdcChsInVouchers where IsIn=0";

        /// <summary>
        /// Counts batch rows, not distinct products: each batch with OutPrice 0 on a sellable
        /// product adds one, matching the one-row-per-batch list in SQL_ZNO_PRICE. For example, a
        /// single product with two zero-price batches adds 2 to ZNoPrice.
        /// </summary>
        private const string SQL_NOPRICE = @"select count(MdcChsRoom.ID)   as ZNoPrice  from MdcChsRoom, MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID and  OutPrice=0 and IsUnSell=false";

        /// <summary>
        /// Counts the rows SQL_ZNOMINSTORAGE lists (sellable, MinStorage 0, ID not ending in '*')
        /// in column ZNoMinStorage; count(ID) skips any row whose ID is null.
        /// </summary>
        private const string SQL_NOMIN = @"select count( ID)  as ZNoMinStorage   from MdcChsRoom where MinStorage=0 and IsUnSell=false  and MdcChsRoom.ID not like '%*'";

        /// <summary>
        /// Counts the rows SQL_ZSTOP lists, every product with IsUnSell true, in column ZStop.
        /// </summary>
        private const string SQL_STOP = @"select count( ID)  as ZStop   from MdcChsRoom where IsUnSell=true";
        #endregion  SQL 语句
        /// <summary>
        /// Excel输出 条件查询
        /// </summary>
        /// <param name="where">条件子句</param>
        /// <returns>DataTable</returns>
        public DataTable ToMdcRoomExcel(string where)
        {
            // The {0} slot of SQL_SELECT_TO_EXCEL sits between the join and ORDER BY, so where
            // must be empty or a complete clause that begins with WHERE. The LEFT OUTER JOIN
            // yields one row per batch, plus one row with empty batch columns for each product
            // that has no batches. The Chinese aliases become the column names of the returned
            // table, OutPrice arrives as text with four decimals, and placeholder dates come back
            // as empty strings.
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_TO_EXCEL,where),null);
        }
        /// <summary>
        /// 通过药品取信息
        /// </summary>
        /// <param name="chsCode">ChsCode</param>
        /// <returns>药品入库信息</returns>
        public DataTable GetInStorageByChsCode(string chsCode)
        {
            // No Size is given for this VarChar parameter, so its length follows the value
            // assigned below.
            OleDbParameter param = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Appending '%' turns the LIKE test into a prefix match: 'ab' finds ChsCode values
            // 'ab', 'abc' and 'abd'. A null chsCode concatenates to '%' alone and matches every
            // non-null ChsCode.
            param.Value = chsCode + "%";
            // @ChsCode is the only placeholder in SQL_SELECT_INSTORAGE_CHS, so a one-element array
            // lines up by position.
            OleDbParameter[] parms = new OleDbParameter[] { param };

            // The query keeps only sellable products whose ID does not end in '*'. It sorts
            // shorter names first ('AB' before 'ABC'), then by name and TypeCode, and returns the
            // product ID under the alias ChsMdcID. Price, SupplyFactoryCode, SupplyFactory and
            // Location come from the batch with the latest InStorageDate and are null for a
            // product with no batches.
            return PS_DB.ExecuteDataTable(SQL_SELECT_INSTORAGE_CHS, parms);
        }
        /// <summary>
        /// 通过条码取药品入库信息
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>药品库存</returns>
        public DataTable GetInStorageByID(string id)
        {
            // Same query shape as GetInStorageByChsCode, but it filters on an exact ID instead of
            // a ChsCode prefix. ID is bound as VarChar of size 30, the size this class uses for ID
            // everywhere.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = id;
            OleDbParameter[] parms = new OleDbParameter[] { param };

            // The table is empty when no product with this ID is sellable, or when the ID ends in
            // '*', because SQL_SELECT_INSTORAGE_ID applies both filters before matching the ID.
            return PS_DB.ExecuteDataTable(SQL_SELECT_INSTORAGE_ID, parms);
        }
        /// <summary>
        /// 通过药品参数设置
        /// </summary>
        /// <param name="mdcRoom">药品</param>
        /// <returns>影响行数</returns>
        public int Update_BatchMng(MdcChsRoom mdcRoom)
        {
            // SQL_EDIT_BATCHMNG has no ID condition. It writes mdcRoom's FractionBase, Discount,
            // MinStorage, MaxStorage, IsFraction and IsDiscount onto every product whose IsUnSell
            // is false, and GetParamBatchMng never reads mdcRoom.ID. The returned count is
            // therefore the number of sellable products.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_BATCHMNG, GetParamBatchMng(mdcRoom));
        }
        /// <summary>
        /// 售价空
        /// </summary>
        public DataTable GetNoOutPrice(string typeCode,string where)
        {
            // The fragment starts with the price test, and SQL_SELECT_CASE_TYPE follows the slot
            // with ' and IsUnSell=false and TypeCode=@TypeCode', so where must be empty or start
            // with 'and'. For example, where "and Name like 'A%'" produces "OutPrice=0 and Name
            // like 'A%' and IsUnSell=false and TypeCode=...".
            string temp="OutPrice=0 "+where;
            // TypeCode is bound as VarChar of size 8, as in GetParamArr. It is the only
            // placeholder in the statement, provided the where text adds none.
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar,8);
            param.Value = typeCode;
            OleDbParameter[] parms = new OleDbParameter[] { param };

            // The derived table RIGHT OUTER JOINs batches to products, so the result has one row
            // per batch with OutPrice 0: a product with three such batches appears three times,
            // and a product with no batches never appears. A batch row without a matching product
            // has a null IsUnSell, and the IsUnSell=false test drops it.
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_TYPE,temp), parms);
        }
        /// <summary>
        /// 售价空 所有类型
        /// </summary>
        public DataTable GetNoOutPrice(string where)
        {
            // Same leading test as the typed overload. SQL_SELECT_CASE_ALL follows the slot only
            // with ' and IsUnSell=false', so there is no placeholder and null is passed instead of
            // a parameter array.
            string temp="OutPrice=0 "+where;
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_ALL,temp),null);
        }
        /// <summary>
        /// 折扣积分基数空
        /// </summary>
        public DataTable GetNoFraction(string typeCode,string where)
        {
            // Same pattern as GetNoOutPrice, with FractionBase=0 as the leading test. FractionBase
            // is a product column, but the rows still come from the batch join, so a product with
            // a zero base is listed once for each batch it has.
            string temp="FractionBase=0 "+where;
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar,8);
            param.Value = typeCode;
            OleDbParameter[] parms = new OleDbParameter[] { param };
            // Uses the same per-type template as GetNoOutPrice; only the leading condition
            // differs.
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_TYPE, temp), parms);
        }
        /// <summary>
        /// 折扣积分基数空 所有类型
        /// </summary>
        public DataTable GetNoFraction(string where)
        {
            // All-types form: a product with FractionBase 0 appears once per batch, and not at all
            // if it has no batches.
            string temp="FractionBase=0 "+where;
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_ALL, temp), null);
        }
        /// <summary>
        /// 库存上下限
        /// </summary>
        public DataTable GetNoStorageRange(string typeCode,string where)
        {
            // The OR is wrapped in parentheses because the template appends ' and IsUnSell=false
            // and TypeCode=@TypeCode' and the caller's where also starts with 'and'. Without the
            // parentheses, AND would bind tighter, and any row with MinStorage 0 would match
            // whatever its type or IsUnSell value.
            string temp="(MinStorage=0 or MaxStorage=0) "+where;
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar,8);
            param.Value = typeCode;
            OleDbParameter[] parms = new OleDbParameter[] { param };
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_TYPE, temp), parms);
        }
        /// <summary>
        /// 库存上下限 所有类型
        /// </summary>
        public DataTable GetNoStorageRange(string where)
        {
            // Same parenthesized test for all types: one row per batch of each sellable product
            // whose MinStorage or MaxStorage is 0.
            string temp="(MinStorage=0 or MaxStorage=0) "+where;
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_ALL, temp), null);
        }
        /// <summary>
        /// 药品有效性
        /// </summary>
        public DataTable GetUnSell(string typeCode,string where)
        {
            
            // Unlike the other filtered lists, SQL_SELECT_UNSELL_TYPE reads MdcChsRoom alone, so
            // each product appears once whether or not it has batches. Only products with IsUnSell
            // true are returned, and the slot follows 'TypeCode=@TypeCode', so where must be empty
            // or begin with 'and'.
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar,8);
            param.Value = typeCode;
            OleDbParameter[] parms = new OleDbParameter[] { param };
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_UNSELL_TYPE, where), parms);
        }
        /// <summary>
        /// 药品有效性
        /// </summary>
        public DataTable GetUnSell(string where)
        {
            // All-types form: products with IsUnSell true, narrowed by where. Because where sits
            // directly after that test, it must be empty or begin with 'and'.
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_UNSELL, where), null);
        }
        /// <summary>
        /// 药品最大码
        /// </summary>
        public DataTable GetMaxID()
        {
            // The result always has a single row, and its MaxID column holds DBNull when no ID
            // passes the length and asterisk filters of SQL_SELECT_MAXID.
            return PS_DB.ExecuteDataTable(SQL_SELECT_MAXID, null);
        }
         /// <summary>
        /// 通过条码取药品信息--销售
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <returns>药品</returns>
        public DataTable GetSell(string  barCode)
        {
            // barCode is compared directly with the product ID. SQL_SELECT_SELL takes InPrice,
            // OutPrice, PriceCode, SupplyFactoryCode, InStorageDate and the supplier name from the
            // batch with the earliest InStorageDate, but takes Location from the latest batch.
            // Count is the sum over every batch, or 0 when there are none.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = barCode;
            OleDbParameter[] parms = new OleDbParameter[] { param };

            // The table is empty for an unknown ID. A product with IsUnSell true is still
            // returned, because this query has no IsUnSell filter, and its IsUnSell column is part
            // of the row.
            return PS_DB.ExecuteDataTable(SQL_SELECT_SELL, parms);

        }
        /// <summary>
        /// 通过条码取药品信息--销售批注
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <returns>药品</returns>
        public DataTable GetBatchSell(string barCode,DateTime inDate)
        {
            // The pair of ID and InStorageDate selects specific MdcChsBatch rows. The RIGHT OUTER
            // JOIN keeps such a batch even when no product row matches, and in that case the
            // product columns are null.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = barCode;
            // Bound as OleDbType.DBDate and placed second in the array, after @ID, because that is
            // the order of the placeholders in the WHERE clause. Swapping the two entries would
            // compare the ID column with the date value.
            OleDbParameter param1 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param1.Value = inDate;
            OleDbParameter[] parms = new OleDbParameter[] { param,param1 };

            // Returns one row per batch matching both values, with that batch's own prices,
            // supplier and Count, rather than the earliest-batch values that GetSell returns.
            return PS_DB.ExecuteDataTable(SQL_SELECT_BATCH_SELL, parms);

        }
        /// <summary>
        /// 药品按类型入库
        /// </summary>
        /// <param name="typeCode">类型</param>
        /// <returns>药品</returns>
        public DataTable GetInPlanRoom(string typeCode)
        {
            // Binds the single @TypeCode placeholder of SQL_SELECT_INPLAN_TYPE as VarChar of size
            // 8.
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar,8);
            param.Value = typeCode;
            OleDbParameter[] parms = new OleDbParameter[] { param };

            // Rows are the sellable products of that type whose ID does not end in '*'. InPrice
            // and the supplier come from the latest batch, and Count is the sum of all batches, or
            // 0 when there are none.
            return PS_DB.ExecuteDataTable(SQL_SELECT_INPLAN_TYPE, parms);
        }
        /// <summary>
        /// 药品入库
        /// </summary>
        /// <returns>药品</returns>
        public DataTable GetInPlanRoom()
        {
            // Same as the typed overload without the TypeCode filter, ordered by TypeCode; the
            // statement has no placeholder, so null is passed.
            return PS_DB.ExecuteDataTable(SQL_SELECT_INPLAN, null);
        }
        /// <summary>
        /// 药品类别 条件查询
        /// </summary>
        /// <param name="where">条件子句</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoom(string where)
        {
            // where fills the slot between 'FROM MdcChsRoom' and ORDER BY, so it must be empty or
            // a full clause beginning with WHERE. Each product appears once. OutPrice comes from
            // the batch with the earliest InStorageDate and is null for a product with no batches.
            DataTable dt = PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_ALL, where), null);
            return dt;
        }
        /// <summary>
        /// 药品编码 条件查询
        /// </summary>
        /// <param name="chsCode">条件子句</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomByChsCode(string chsCode)
        {
            OleDbParameter param = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Same prefix match as GetInStorageByChsCode: 'ab' becomes 'ab%'.
            param.Value = chsCode + "%";
            OleDbParameter[] parms = new OleDbParameter[] { param };

            // SQL_SELECT_CHSCODE keeps products with IsUnSell 0 but, unlike the in-storage query,
            // does not drop IDs ending in '*'. Results are ordered by name length and then by
            // name, and Count is the total over all batches, or 0 when none exist.
            return PS_DB.ExecuteDataTable(SQL_SELECT_CHSCODE, parms);
        }
        /// <summary>
        /// 药品类别 条件查询
        /// </summary>
        /// <param name="typeCode">类别</param>
        /// <param name="where">条件子句</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoom(string typeCode,string where)
        {
            // @TypeCode comes before the {0} slot in SQL_SELECT_ITEM and is the only parameter
            // supplied. where must therefore be empty or begin with 'and', and it must not add
            // placeholders, which would have no value to bind.
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar,8);
            param.Value = typeCode;
            OleDbParameter[] parms = new OleDbParameter[] { param };

            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_ITEM, where),parms);
        }

        //通用的参数
        private OleDbParameter[] GetParamBatchMng(MdcChsRoom mdcRoom)
        {
            // Builds the six parameters of SQL_EDIT_BATCHMNG from mdcRoom. The names only aid
            // reading, since the provider matches parameters by position.
            OleDbParameter param = new OleDbParameter("@MinStorage", OleDbType.Integer);
            param.Value = mdcRoom.MinStorage;
            OleDbParameter param1 = new OleDbParameter("@MaxStorage", OleDbType.Integer);
            param1.Value = mdcRoom.MaxStorage;
            OleDbParameter param2 = new OleDbParameter("@IsFraction", OleDbType.Boolean);
            param2.Value = mdcRoom.IsFraction;
            OleDbParameter param3 = new OleDbParameter("@IsDiscount", OleDbType.Boolean);
            param3.Value = mdcRoom.IsDiscount;

            // FractionBase is sent as Single and Discount as SmallInt, the same types GetParamArr
            // uses, so both update paths write these columns with matching types.
            OleDbParameter param8 = new OleDbParameter("@FractionBase", OleDbType.Single);
            param8.Value = mdcRoom.FractionBase;
            OleDbParameter param9 = new OleDbParameter("@Discount", OleDbType.SmallInt);
            param9.Value = mdcRoom.Discount;
            
            // FractionBase and Discount come first because SQL_EDIT_BATCHMNG sets them before
            // MinStorage, MaxStorage, IsFraction and IsDiscount. The numbering of the locals does
            // not follow this order, so when the SQL changes, it is the array that must be
            // reordered.
            OleDbParameter[] parms = new OleDbParameter[] { 
                param8,param9,
                param,param1,param2,param3
            };
            return parms;
        }
        //通用的参数
        private OleDbParameter[] GetParamArr(MdcChsRoom mdcRoom)
        {
            // Builds all fifteen parameters shared by SQL_INSERT and SQL_EDIT. VarChar sizes are 8
            // for the code columns, 20 for ChsCode, 40 for Name and Standards, and 30 for ID.
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar,8);
            param.Value = mdcRoom.TypeCode;
            OleDbParameter param1 = new OleDbParameter("@ChsCode", OleDbType.VarChar,20);
            param1.Value = mdcRoom.ChsCode;
            OleDbParameter param2 = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            param2.Value = mdcRoom.Name;
            OleDbParameter param3 = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            param3.Value = mdcRoom.UnitCode;
            OleDbParameter param4 = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            param4.Value = mdcRoom.Standards;
            OleDbParameter param5 = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 8);
            param5.Value = mdcRoom.ProductionAreaCode;
            // ID is the last placeholder in both statements: the final VALUES entry in SQL_INSERT
            // and the WHERE test in SQL_EDIT. That is why param6 closes the array.
            OleDbParameter param6 = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param6.Value = mdcRoom.ID;
            OleDbParameter param7 = new OleDbParameter("@MinStorage", OleDbType.Integer);
            param7.Value = mdcRoom.MinStorage;
            OleDbParameter param8 = new OleDbParameter("@MaxStorage", OleDbType.Integer);
            param8.Value = mdcRoom.MaxStorage;
            OleDbParameter param9 = new OleDbParameter("@IsFraction", OleDbType.Boolean);
            param9.Value = mdcRoom.IsFraction;
            OleDbParameter param10 = new OleDbParameter("@IsDiscount", OleDbType.Boolean);
            param10.Value = mdcRoom.IsDiscount;
            OleDbParameter param11 = new OleDbParameter("@IsUnSell", OleDbType.Boolean);
            param11.Value = mdcRoom.IsUnSell;
            OleDbParameter param12 = new OleDbParameter("@FractionBase", OleDbType.Single);
            param12.Value = mdcRoom.FractionBase;
            OleDbParameter param13 = new OleDbParameter("@Discount", OleDbType.SmallInt);
            param13.Value = mdcRoom.Discount;
            OleDbParameter param14 = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            param14.Value = mdcRoom.ProductionFactoryCode;
            // The array follows the column order both statements share: TypeCode, ChsCode,
            // FractionBase, Discount, UnitCode, Standards, ProductionAreaCode, MinStorage,
            // MaxStorage, IsFraction, IsDiscount, IsUnSell, ProductionFactoryCode, Name, ID. A
            // change to that order in either statement needs the same change here, or values land
            // in the wrong columns.
            OleDbParameter[] parms = new OleDbParameter[] { 
                param,param1,param12,param13,param3,
                param4,param5,param7,param8,
                param9,param10,param11,param14,param2,param6
            };
            return parms;
        }

        /// <summary>
        /// 插入一条数据
        /// </summary>
        public int Insert(MdcChsRoom mdcRoom)
        {
            // Adds one MdcChsRoom row from mdcRoom. No MdcChsBatch row is created, so the
            // batch-derived columns in the other queries (Count, prices, supplier) stay empty,
            // null or 0 until batches exist.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcRoom));
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="mdcRoom">药品</param>
        public int Update(MdcChsRoom mdcRoom)
        {
            // Rewrites every editable column of the row whose ID equals mdcRoom.ID. The ID itself
            // cannot change through this call because it is used only in the WHERE clause, and a
            // result of 0 means no row had that ID.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcRoom));
        }
        /// <summary>
        /// 更新基本信息
        /// </summary>
        /// <param name="mdcRoom">药品</param>
        /// <returns>影响行数</returns>
        public int UpdateInfo(MdcChsRoom mdcRoom)
        {
            // Updates only the descriptive fields (type, ChsCode, unit, standards, area, factory
            // and name), leaving stock limits, discount, the fraction fields and IsUnSell
            // untouched.
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            param.Value = mdcRoom.TypeCode;
            OleDbParameter param1 = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            param1.Value = mdcRoom.ChsCode;
            OleDbParameter param2 = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            param2.Value = mdcRoom.UnitCode;
            OleDbParameter param3 = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            param3.Value = mdcRoom.Standards;
            OleDbParameter param4 = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 8);
            param4.Value = mdcRoom.ProductionAreaCode;
            OleDbParameter param5 = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            param5.Value = mdcRoom.Name;
            OleDbParameter param6 = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param6.Value = mdcRoom.ID;
            OleDbParameter param7 = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            param7.Value = mdcRoom.ProductionFactoryCode;
            // The order follows SQL_EDIT_INFO, where ProductionFactoryCode comes before Name. So
            // param7 sits between param4 and param5, and ID is last for the WHERE test.
            OleDbParameter[] parms = new OleDbParameter[] { param,param1,param2,param3,param4,param7,param5,param6
            };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_INFO, parms);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <returns>影响行数</returns>
        public int Delete(string barCode)
        {
            // Removes the product row with this ID; the statement names only MdcChsRoom, so
            // MdcChsBatch rows for that ID are not touched by it.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar,30);
            param.Value = barCode;
            OleDbParameter[] parms = new OleDbParameter[] { param };

            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, parms);
        }
        /// <summary>
        /// 删除药品所有数据
        /// </summary>
        /// <returns>影响行数</returns>
        public int Delete()
        {
 
            // Removes every row of MdcChsRoom, with no condition at all; the returned number is
            // the count of products deleted.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL,null);
        }


        /// <summary>
        /// 通过条码取药品信息
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <returns>药品</returns>
        public DataTable GetMdcChsRoomByCode(string barCode)
        {
            // SQL_SELECT_CODE reads MdcChsRoom alone. Unlike GetSell, it returns no batch prices
            // or stock, and it returns the product even when IsUnSell is true.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = barCode;
            OleDbParameter[] parms = new OleDbParameter[] { param };

            return PS_DB.ExecuteDataTable(SQL_SELECT_CODE, parms);
        }

        /// <summary>
        /// 库存不足
        /// </summary>
       public DataTable GetZLittleMdcCount()
        {
           // One-row table; its ZLittleMdc column holds the number of products at or under their
           // minimum stock.
           return PS_DB.ExecuteDataTable(SQL_LITTLEMDC, null);
        }
        /// <summary>
        /// 未入库
        /// </summary>
       public DataTable GetZNotInStorageCount()
       {
           // One-row table whose ZNotInStorage column counts vouchers with IsIn 0.
           return PS_DB.ExecuteDataTable(SQL_NOT_INSTORAGE, null);
       }
        /// <summary>
        /// 售价未设置
        /// </summary>
       public DataTable GetZNoPriceCount()
       {
           // One-row table; ZNoPrice counts zero-price batches of sellable products, so one
           // product can add more than 1.
           return PS_DB.ExecuteDataTable(SQL_NOPRICE, null);
       }
        /// <summary>
        /// 库存上下限未设置
        /// </summary>
       public DataTable GetZNoMinStorageCount()
       {
           // One-row table whose ZNoMinStorage column counts sellable products with MinStorage 0.
           return PS_DB.ExecuteDataTable(SQL_NOMIN, null);
       }
        /// <summary>
        /// 库存不足
        /// </summary>
       public DataTable GetZLittleMdc()
       {
           // Detail rows behind GetZLittleMdcCount; the two agree as long as their grouped inner
           // queries are kept identical.
           return PS_DB.ExecuteDataTable(SQL_ZLITTLEMDC, null);
       }
        /// <summary>
        /// 未入库
        /// </summary>
       public DataTable GetZNotInStorage()
       {
           // Detail rows behind GetZNotInStorageCount: every voucher with IsIn 0, with the type
           // name, supplier name and a text InStorageDate.
           return PS_DB.ExecuteDataTable(SQL_ZNOT_INSTORAGE, null);
       }
        /// <summary>
        /// 售价未设置
        /// </summary>
       public DataTable GetZNoPrice()
       {
           // Detail rows behind GetZNoPriceCount, one per zero-price batch, so the row count
           // equals ZNoPrice.
           return PS_DB.ExecuteDataTable(SQL_ZNO_PRICE, null);
       }
        /// <summary>
        /// 库存上下限未设置
        /// </summary>
       public DataTable GetZNoMinStorage()
       {
           // Detail rows behind GetZNoMinStorageCount; products without batches are included with
           // a null supplier.
           return PS_DB.ExecuteDataTable(SQL_ZNOMINSTORAGE, null);
       }
        /// <summary>
        /// 停用数量
        /// </summary>
       public DataTable GetStopCount()
       {
           // One-row table whose ZStop column counts products with IsUnSell true, including IDs
           // ending in '*'.
           return PS_DB.ExecuteDataTable(SQL_STOP, null);
       }
       /// <summary>
       /// 停用药品
       /// </summary>
       public DataTable GetZStop()
       {
           // Detail rows behind GetStopCount: every product with IsUnSell true, with a supplier
           // name taken from one of its batches.
           return PS_DB.ExecuteDataTable(SQL_ZSTOP, null);
       }
	}
}
