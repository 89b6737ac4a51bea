/*
 * Reads and writes the MdcRoom item table and the per-batch stock rows in MdcBatch through the
 * static CP_DB helper, with every query held as a constant SQL string. Code columns become display
 * names through correlated lookups in BaseInfo, filtered by MdsType and NodeType. Many public
 * methods splice caller-built SQL text into a constant's {0} slot with string.Format, so that text
 * has to fit where the slot sits; most other per-call values travel as SqlParameters.
 * GetMdcMsgInfo returns one row of alert counts, and the GetX... methods list the rows behind each
 * count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// Holds no fields: every method builds its parameters fresh and calls CP_DB, so one instance
    /// can serve any number of calls. Rows whose BarCode ends in '*' are kept out of most stock and
    /// planning lists, and UpdateBarCode renames such a row together with the plain barcode it
    /// extends.
    /// </summary>
    public class CP_MdcRoomDAL
    {
        /// <summary>
        /// Returns the export table built from SQL_SELECT_TO_EXCEL. The where text lands right
        /// after the MdcRoom-MdcBatch join, so it must carry its own WHERE keyword and may test
        /// columns of either table. Empty text exports every batch row.
        /// </summary>
        public DataTable ToMdcRoomExcel(string where)
        {
            string strSql = string.Format(SQL_SELECT_TO_EXCEL, where);
            return CP_DB.ExecuteDataTable(strSql);
        }

        private const string SQL_MSG = @"select (select count(*)   from (select MdcBatch.BarCode,MinStorage, sum([Count]) as CurStorage from MdcBatch,MdcRoom where MdcBatch.BarCode =MdcRoom.BarCode and IsUnSell=0 and MdcRoom.BarCode not like '%*'
                                               group by MdcBatch.BarCode ,MinStorage having  sum([Count])<=MinStorage) as LittleStorage) as XLittleMdc,
                                            (select count(*) from MdcInVouchers where IsIn=0) as XNotInStorage,
                                            (select count( distinct MdcRoom.BarCode)  from MdcRoom, MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  OutPrice=0 and IsUnSell=0) as XNoPrice,
                                            (select count( distinct MdcRoom.BarCode)    from MdcRoom where MinStorage=0 and  IsUnSell=0 and MdcRoom.BarCode not like '%*' ) as XNoMinStorage,
                                            (select count(*)  from MdcRoom, MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  EffectiveDate <=@LateDate and EffectiveDate>=@NowDate  and Count>0 and IsUnSell=0)  as XEffecting,
                                            (select count(*)  from MdcRoom, MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  EffectiveDate <@NowDate and EffectiveDate >'1753-01-01'  and Count>0 and IsUnSell=0)  as XEffected,
                                            (select count( distinct BarCode)    from MdcRoom where  IsUnSell=1 ) as XStop,
                                             (select count(temp.BarCode)   from (select (select sum([Count]) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode) as [Count],
                                                                                (select  top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InStorageDate,MdcRoom.*
                                        from MdcRoom left join ( select distinct BarCode from Retail where RetailDate >@UnSellDate  and ConsumptionID like 'X%' ) as Retailed  on
                                        MdcRoom.BarCode=Retailed.BarCode  where Retailed.BarCode is null and MdcRoom.IsUnSell=0) as temp where temp.[Count] >0 and  temp.InStorageDate<@UnSellDate) as XUnSelled
                                            ";
        /// <summary>
        /// Full item list. {0} follows FROM MdcRoom directly, so the caller's text must start with
        /// WHERE or be empty. OutPrice comes from the batch with the newest InStorageDate and is
        /// NULL for an item with no batches. Each BaseInfo lookup is likewise NULL when no code
        /// matches.
        /// </summary>
        private const string SQL_SELECT_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                         BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,UseWay
                                                         ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice,MedicalInsuranceID
                                                       FROM MdcRoom {0} order by TypeCode";

        private const string SQL_SELECT_CHSCODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                         (select isnull(sum(Count),0) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as Count ,                                                       
                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,MedicalInsuranceID
                                                       FROM MdcRoom where ChsCode like @ChsCode + '%' {0} order by len(Name), Name";

        /// <summary>
        /// Items of one TypeCode, without batch columns. {0} follows the TypeCode test, so extra
        /// filters must start with AND.
        /// </summary>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                        FROM MdcRoom WHERE TypeCode=@TypeCode {0}";

        /// <summary>
        /// Changes only the descriptive columns and leaves MinStorage, MaxStorage, the flags,
        /// FractionBase and Discount as stored. BarCode is the key here, so this statement cannot
        /// change it; UpdateBarCode does that.
        /// </summary>
        private const string SQL_EDIT_INFO = @"UPDATE  MdcRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,
                                                    Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,DrugFormCode=@DrugFormCode,Name=@Name
                                              WHERE (BarCode=@BarCode)";

        private const string SQL_EDIT = @"UPDATE  MdcRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,FractionBase=@FractionBase,Discount=@Discount,
                                                UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount,IsUnSell=@IsUnSell,DrugFormCode=@DrugFormCode,Name=@Name
                                              WHERE (BarCode=@BarCode)";

        /// <summary>
        /// Inserts exactly the 16 columns that GetParamArr supplies. UseWay and MedicalInsuranceID,
        /// which several list queries read, are not set by this statement.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO MdcRoom(BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,DrugFormCode)
                                                              VALUES(@BarCode,@TypeCode ,@ChsCode,@Name,@UnitCode,@LicenseTitle,@Standards,@ProductionFactoryCode,@MinStorage,@MaxStorage,@IsFraction,@IsDiscount,@IsUnSell,@FractionBase,@Discount,@DrugFormCode)";

        /// <summary>
        /// Removes only the MdcRoom row. Batch, retail and other tables that hold the same barcode
        /// are not touched here.
        /// </summary>
        private const string SQL_DELETE = @"DELETE MdcRoom  WHERE (BarCode=@BarCode)";

        /// <summary>
        /// Empties MdcRoom completely; the parameterless Delete runs it.
        /// </summary>
        private const string SQL_DELETE_ALL = @"truncate table MdcRoom ";
        /// <summary>
        /// Exact lookup of one item by barcode, with display names and no batch columns. Unlike
        /// most lists, it does not exclude stopped items or barcodes ending in '*'.
        /// </summary>
        private const string SQL_SELECT_CODE = @"select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode
                                                ,BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                FROM MdcRoom  WHERE (BarCode=@BarCode)";

        /// <summary>
        /// Planning list of selling items, excluding '*' barcodes. InPrice, SupplyFactoryCode,
        /// EffectiveDate and SupplyFactory each come from the batch with the newest InStorageDate.
        /// Count totals all batches and is 0 when there are none, and RetailDate is the barcode's
        /// latest sale. EffectiveDate is returned as text: a stored 1753-01-01 becomes '', and
        /// other dates print year-month-day without zero padding, so month 3 day 7 ends in '-3-7'.
        /// </summary>
        private const string SQL_SELECT_INPLAN = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select isnull(sum(Count),0) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as Count
                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode                                                     
                                                      ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,
                                                      (select max(RetailDate) from Retail where BarCode=MdcRoom.BarCode) as RetailDate
                                              FROM MdcRoom where IsUnSell=0 and BarCode not like '%*' order by TypeCode";

        private const string SQL_SELECT_INPLAN_TYPE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select isnull(sum(Count),0) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as Count
                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode
                                                     ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,
                                                      (select max(RetailDate) from Retail where BarCode=MdcRoom.BarCode) as RetailDate
                                              FROM MdcRoom where IsUnSell=0 and TypeCode =@TypeCode and BarCode not like '%*'";

        /// <summary>
        /// Sale lookup for one selling barcode. The batch columns sort InStorageDate ascending, so
        /// BatchNumber, prices, PriceCode, dates and supplier come from the oldest batch, the
        /// opposite of the planning queries. Count still totals every batch. {0} sits in the select
        /// list after IsDiscount, so GetSell's extra text must be empty or begin with a comma. A
        /// stopped item returns no rows.
        /// </summary>
        private const string SQL_SELECT_SELL = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as BatchNumber
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as InPrice
                                                      ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as OutPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as SupplyFactoryCode 
                                                      ,(select top 1 PriceCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as PriceCode 
                                                       ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as InStorageDate                                                                              
                                                       ,(select top 1 EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate))) as SupplyFactory
                                                      ,(select isnull(sum(Count),0) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as Count
                                                     , (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,MedicalInsuranceID
                                                    ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount {0}
                                              FROM MdcRoom where (BarCode=@BarCode  and IsUnSell=0) order by TypeCode";

        //--用于计算下一个系统码
        private const string SQL_SELECT_MAXSYSCODE = @"select max(BarCode) as MaxCode FROM MdcRoom where len(BarCode)={0} and BarCode like @PreHead + '%'";

        /// <summary>
        /// Bulk setting with no BarCode test. It writes the same FractionBase, Discount, storage
        /// limits and flags onto every row whose IsUnSell is 0, while stopped items keep their
        /// values.
        /// </summary>
        private const string SQL_EDIT_BATCHMNG = @"UPDATE  MdcRoom SET FractionBase=@FractionBase,Discount=@Discount,
                                                MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount
                                              WHERE ( IsUnSell=0 )";

        /// <summary>
        /// Returns one batch, picked by barcode and an InStorageDate that must equal the stored
        /// value exactly. The join starts from MdcBatch, so a batch without an MdcRoom row still
        /// comes back, with the item columns NULL. There is no IsUnSell test, so stopped items are
        /// returned too.
        /// </summary>
        private const string SQL_SELECT_BATCH_SELL = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,MdcBatch.InPrice ,MdcBatch.OutPrice ,MdcBatch.SupplyFactoryCode 
                                                       ,MdcBatch.InStorageDate  ,MdcBatch.EffectiveDate,PriceCode,MdcBatch.BatchNumber
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory
                                                      ,MdcBatch.Count ,MdcBatch.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount
                                              FROM dbo.MdcBatch LEFT OUTER JOIN  dbo.MdcRoom ON dbo.MdcBatch.BarCode = dbo.MdcRoom.BarCode
                                              WHERE (MdcBatch.BarCode=@BarCode) and InStorageDate=@InStorageDate";


        /// <summary>
        /// Picks items for an intake form by ChsCode prefix. Price and supplier are copied from the
        /// newest batch, while EffectiveDate is fixed at '' and Count at 0, so each row starts
        /// blank for the new stock. Stopped items and '*' barcodes are excluded, and rows are
        /// ordered by name length, then name.
        /// </summary>
        private const string SQL_SELECT_INSTORAGE_CHS = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                        MdcRoom.TypeCode,MdcRoom.UnitCode,MdcRoom.ProductionFactoryCode,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Price
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                           
                                                       ,(select  EffectiveDate='' )  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select Count=0)  as Count
                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode
                                                     ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MdcRoom.BarCode
                                              FROM MdcRoom where IsUnSell=0 and  BarCode not like '%*' and ChsCode like @ChsCode + '%' order by len(Name), Name";

        /// <summary>
        /// Same row shape as SQL_SELECT_INSTORAGE_CHS, for one exact barcode. A stopped or '*'
        /// barcode gives an empty table.
        /// </summary>
        private const string SQL_SELECT_INSTORAGE_BARCODE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                        MdcRoom.TypeCode,MdcRoom.UnitCode,MdcRoom.ProductionFactoryCode,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Price
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                           
                                                       ,(select  EffectiveDate='' )  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select Count=0)  as Count
                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode
                                                     ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MdcRoom.BarCode
                                              FROM MdcRoom where IsUnSell=0 and  BarCode not like '%*' and  BarCode=@BarCode";


        /// <summary>
        /// Export with one row per batch, using Chinese display headers as column names. An item
        /// without batches still gives one row, with its batch columns NULL. OutPrice is cast to
        /// decimal(9,2), and production and expiry dates print as unpadded year-month-day text, or
        /// '' for 1753-01-01. Rows sort by TypeCode, then barcode.
        /// </summary>
        private const string SQL_SELECT_TO_EXCEL = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as 分类,
                                                       MdcRoom.BarCode as 条形码,Name as 名称, LicenseTitle as 批准文号,Standards as 规格,
                                                      (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as  剂型,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as 单位,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as 生产厂商,  MinStorage 
                                                       as 最小库存,MaxStorage as 最大库存,FractionBase as 积分基数,Discount as 折扣, cast( MdcBatch.OutPrice as decimal(9,2) ) as  售价,MdcBatch.BatchNumber as 产品批号,
                                                         生产日期=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                                         有效日期=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,  
                                                         MdcBatch.Count as 当前库存,(select Name from 
                                                       BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as 供应厂商,InStorageDate as 入库时间
                                                    FROM MdcRoom  LEFT OUTER JOIN   MdcBatch ON  MdcRoom.BarCode=MdcBatch.BarCode {0} order by TypeCode, MdcRoom.BarCode";


        /// <summary>
        /// Stopped items (IsUnSell=1) sorted by TypeCode. {0} follows that test, so it must be
        /// empty or start with AND.
        /// </summary>
        private const string SQL_SELECT_UNSELL = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount FROM MdcRoom where IsUnSell=1 {0} order by TypeCode";

        private const string SQL_SELECT_UNSELL_TYPE = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                      FROM MdcRoom where IsUnSell=1 and TypeCode=@TypeCode {0}";

        /// <summary>
        /// Shared template for the missing-data and expiry lists, read from MdcBatchRoomView. {0}
        /// is the whole leading condition, built by the GetNo... and GetEffect... methods and
        /// followed by AND IsUnSell=0. DISTINCT merges identical rows, so an item that matches
        /// through several view rows appears once.
        /// </summary>
        private const string SQL_SELECT_NOOUTPRICE_ALL = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,
                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       FROM MdcBatchRoomView where {0} and IsUnSell=0 order by TypeCode";

        private const string SQL_SELECT_NOOUTPRICE_TYPE = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,
                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       FROM MdcBatchRoomView where {0} and IsUnSell=0 and TypeCode=@TypeCode";

        /// <summary>
        /// Lists the rows behind XLittleMdc. The grouped subquery yields each selling barcode whose
        /// total batch Count is at or below MinStorage, and returns that total as Count. An item
        /// with no batches forms no group, so it never appears here. SupplyFactory comes from
        /// whichever batch row TOP 1 returns for the barcode.
        /// </summary>
        private const string SQL_XLITTLEMDC = @"select  (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode) )) as SupplyFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,
                                                    LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,LittleStorage.MinStorage,LittleStorage.CurStorage as [Count],Standards from  MdcRoom, 
                                                   (select MdcBatch.BarCode,MinStorage, sum([Count]) as CurStorage from  MdcBatch,MdcRoom where MdcBatch.BarCode =MdcRoom.BarCode and IsUnSell=0  group by MdcBatch.BarCode ,MinStorage
                                         having  sum([Count])<=MinStorage) as LittleStorage  where MdcRoom.BarCode=LittleStorage.BarCode and MdcRoom.BarCode not like '%*'";

        /// <summary>
        /// Lists the rows behind XNotInStorage. It returns every voucher with IsIn=0 and all its
        /// columns, plus the intake type name (BaseInfo rows with MdsType 'C'), the supplier name,
        /// and an InStorageDate. That date is read from the InStorageHistory row whose InStorageID
        /// equals the voucher ID and is formatted like the other date columns.
        /// </summary>
        private const string SQL_XNOT_INSTORAGE = @"select *,
                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory,
                                                 (select top 1 InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar (4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate
                                         from MdcInVouchers where IsIn=0";

        /// <summary>
        /// Lists the rows behind XNoPrice: one row per batch with OutPrice 0 of a selling item,
        /// each carrying that batch's supplier and intake date.
        /// </summary>
        private const string SQL_XNO_PRICE = @"select  (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode )) as SupplyFactory,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,
                                             InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar (4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end,
                                             LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards 
                                      from MdcRoom, MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  OutPrice=0 and  IsUnSell=0";

        /// <summary>
        /// Lists the rows behind XNoMinStorage: selling items with MinStorage 0, excluding '*'
        /// barcodes.
        /// </summary>
        private const string SQL_XNO_MINSTORAGE = @"select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode) )) as SupplyFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  
                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards 
                                           from MdcRoom where   MinStorage=0 and  IsUnSell=0 and MdcRoom.BarCode not like '%*' ";

        /// <summary>
        /// Lists the rows behind XStop: every item with IsUnSell=1, including '*' barcodes.
        /// </summary>
        private const string SQL_XSTOP = @"select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode) )) as SupplyFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  
                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards 
                                           from MdcRoom where  IsUnSell=1";


        private const string SQL_XEFFECTING = @" select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode) ) as SupplyFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  
                                                  ProductionDate=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                                  EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,
                                                  InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar (4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end ,       
                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards ,BatchNumber,Count
                                           from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <=@LaterDate and EffectiveDate>=@NowDate and Count>0 and IsUnSell=0";

        private const string SQL_XEFFECTED = @" select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode) ) as SupplyFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  
                                                  ProductionDate=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                                  EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,
                                                  InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar (4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end ,       
                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards ,BatchNumber,Count
                                           from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <@NowDate and EffectiveDate>'1753-01-01' and Count>0 and IsUnSell=0";

        private const string SQL_XUNSELLED_RETAIL = @"select * from ( select MdcRoom.BarCode,TypeCode ,Name,LicenseTitle,Standards ,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory,
                                              (select sum([Count]) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode) as [Count],
                                              (select  top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InStorageDate,
                                              (select max(RetailDate) from  Retail where Retail.BarCode=MdcRoom.BarCode and ConsumptionID like 'X%') as RetailDate
                                            from MdcRoom left join ( select distinct BarCode from Retail where RetailDate >@RetailDate  and ConsumptionID like 'X%' ) as Retailed  on
                                            MdcRoom.BarCode=Retailed.BarCode  where Retailed.BarCode is null and MdcRoom.IsUnSell=0) as temp where temp.[Count] >0 and temp.InStorageDate<@RetailDate order by temp.RetailDate,InStorageDate,temp.[Count] desc";

        /// <summary>
        /// Builds a VarChar parameter with no fixed size and sends a null argument as an empty
        /// string. The date strings and code prefixes that go through here are compared by the
        /// server against date and text columns.
        /// </summary>
        private static SqlParameter CreateTextParameter(string name, string value)
        {
            SqlParameter parameter = new SqlParameter(name, SqlDbType.VarChar);
            parameter.Value = value ?? string.Empty;
            return parameter;
        }

        /// <summary>
        /// Runs SQL_MSG with three date strings. nowDate and lateDate bound the XEffecting window,
        /// nowDate alone is the XEffected cut-off, and unSellDate drives XUnSelled. Pass the same
        /// strings to the GetX... methods so the lists agree with these counts.
        /// </summary>
        public DataTable GetMdcMsgInfo(string nowDate, string lateDate, string unSellDate)
        {
            SqlParameter[] param ={
                                  CreateTextParameter("@NowDate", nowDate),
                                  CreateTextParameter("@LateDate", lateDate),
                                  CreateTextParameter("@UnSellDate", unSellDate)
                                 };
            return CP_DB.ExecuteDataTable(SQL_MSG, param);
        }

        /// <summary>
        /// Applies the model's batch-management values to every selling item through
        /// SQL_EDIT_BATCHMNG. The model's BarCode and descriptive fields are not used.
        /// </summary>
        public int Update_BatchMng(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_BATCHMNG, GetParamBatchMng(mdcRoom));
        }
        /// <summary>
        /// Lists stopped items of one type. where is appended after the TypeCode test, so it must
        /// be empty or begin with AND.
        /// </summary>
        public DataTable GetUnSell(string typeCode, string where)
        {
            SqlParameter parameter1 = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            parameter1.Value = typeCode;
            SqlParameter[] param ={
                                  parameter1
                                 };
            string strSql = string.Format(SQL_SELECT_UNSELL_TYPE, where);
            return CP_DB.ExecuteDataTable(strSql, param);
        }
        public DataTable GetUnSell(string where)
        {
            string strSql = string.Format(SQL_SELECT_UNSELL, where);
            return CP_DB.ExecuteDataTable(strSql);
        }
        public DataTable GetNoOutPrice(string typeCode, string where)
        {

            string where2 = "OutPrice=0 " + where;
            SqlParameter parameter1 = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            parameter1.Value = typeCode;
            SqlParameter[] param ={
                                  parameter1
                                 };
            string strSql = string.Format(SQL_SELECT_NOOUTPRICE_TYPE, where2);
            return CP_DB.ExecuteDataTable(strSql, param);
        }
        /// <summary>
        /// Same leading condition as the typed overload, applied across every type and ordered by
        /// TypeCode.
        /// </summary>
        public DataTable GetNoOutPrice(string where)
        {
            string where2 = "OutPrice=0 " + where;
            string strSql = string.Format(SQL_SELECT_NOOUTPRICE_ALL, where2);
            return CP_DB.ExecuteDataTable(strSql);
        }
        /// <summary>
        /// Reuses the missing-price templates with FractionBase=0 as the leading condition, so it
        /// lists selling items whose FractionBase is zero.
        /// </summary>
        public DataTable GetNoFraction(string typeCode, string where)
        {

            string where2 = "FractionBase=0 " + where;
            SqlParameter parameter1 = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            parameter1.Value = typeCode;
            SqlParameter[] param ={
                                  parameter1
                                 };
            string strSql = string.Format(SQL_SELECT_NOOUTPRICE_TYPE, where2);
            return CP_DB.ExecuteDataTable(strSql, param);
        }
        public DataTable GetNoFraction(string where)
        {
            string where2 = "FractionBase=0 " + where;
            string strSql = string.Format(SQL_SELECT_NOOUTPRICE_ALL, where2);
            return CP_DB.ExecuteDataTable(strSql);
        }

        /// <summary>
        /// The parentheses keep the OR inside one condition. Without them, AND terms appended from
        /// where, and AND IsUnSell=0 from the template, would bind only to MaxStorage=0.
        /// </summary>
        public DataTable GetNoStorageRange(string typeCode, string where)
        {
            string where2 = "(MinStorage=0 or MaxStorage=0) " + where;
            SqlParameter parameter1 = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            parameter1.Value = typeCode;
            SqlParameter[] param ={
                                  parameter1
                                 };
            string strSql = string.Format(SQL_SELECT_NOOUTPRICE_TYPE, where2);
            return CP_DB.ExecuteDataTable(strSql, param);
        }
        public DataTable GetNoStorageRange(string where)
        {
            string where2 = "(MinStorage=0 or MaxStorage=0) " + where;
            string strSql = string.Format(SQL_SELECT_NOOUTPRICE_ALL, where2);
            return CP_DB.ExecuteDataTable(strSql);
        }


        /// <summary>
        /// Lists selling items that have at least one stocked batch at or past its EffectiveDate.
        /// The cut-off is the current time in the 's' pattern (yyyy-MM-ddTHH:mm:ss), written into
        /// the SQL text. Batches stored as 1753-01-01 are left out.
        /// </summary>
        public DataTable GetEffectived(string typeCode, string where)
        {

            string where2 = "EffectiveDate<='" + DateTime.Now.ToString("s") + "' and EffectiveDate<>'1753-01-01' and Count>0 " + where;
            SqlParameter parameter1 = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            parameter1.Value = typeCode;
            SqlParameter[] param ={
                                  parameter1
                                 };
            string strSql = string.Format(SQL_SELECT_NOOUTPRICE_TYPE, where2);
            return CP_DB.ExecuteDataTable(strSql, param);
        }
        /// <summary>
        /// Same expiry condition as the typed overload, across all types and ordered by TypeCode.
        /// </summary>
        public DataTable GetEffectived(string where)
        {
            string where2 = "EffectiveDate<='" + DateTime.Now.ToString("s") + "' and EffectiveDate<>'1753-01-01'  and Count>0 " + where;
            string strSql = string.Format(SQL_SELECT_NOOUTPRICE_ALL, where2);
            return CP_DB.ExecuteDataTable(strSql);
        }

        /// <summary>
        /// Lists selling items with a stocked batch expiring within the next day days. The lower
        /// bound is today's midnight, exclusive; the upper bound is the current time plus day days,
        /// inclusive. With day 30 at 15:00, a batch dated today at 00:00 is excluded and falls to
        /// GetEffectived, while one dated 30 days ahead at 00:00 is included. A negative day puts
        /// the upper bound before midnight, so the list is empty.
        /// </summary>
        public DataTable GetEffectiving(string typeCode, int day, string where)
        {

            string where2 = "EffectiveDate>'" + DateTime.Now.Date.ToString("s") + "' and EffectiveDate<='" + DateTime.Now.AddDays(day).ToString("s") + "' and EffectiveDate<>'1753-01-01'  and Count>0 " + where;
            SqlParameter parameter1 = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            parameter1.Value = typeCode;
            SqlParameter[] param ={
                                  parameter1
                                 };
            string strSql = string.Format(SQL_SELECT_NOOUTPRICE_TYPE, where2);
            return CP_DB.ExecuteDataTable(strSql, param);
        }
        /// <summary>
        /// Same window as the typed overload, across all types and ordered by TypeCode.
        /// </summary>
        public DataTable GetEffectiving(int day, string where)
        {
            string where2 = "EffectiveDate>'" + DateTime.Now.Date.ToString("s") + "' and EffectiveDate<='" + DateTime.Now.AddDays(day).ToString("s") + "' and EffectiveDate<>'1753-01-01'  and Count>0 " + where;
            string strSql = string.Format(SQL_SELECT_NOOUTPRICE_ALL, where2);
            return CP_DB.ExecuteDataTable(strSql);
        }
        //--用于计算下一个系统码
        public DataTable GetMaxSysBarCode(int length, string preHead)
        {

            // length is formatted into the SQL as a number, so only barcodes of exactly that
            // length that start with preHead compete, and max() compares them as text. Because the
            // lengths match, digit-only codes order as numbers: length 6 with preHead '12' and
            // stored '120005' and '120123' gives '120123'. With no match, the single row holds
            // DBNull.
            string strSql = string.Format(SQL_SELECT_MAXSYSCODE, length);
            SqlParameter[] param ={
                                  CreateTextParameter("@PreHead", preHead)
                                 };
            return CP_DB.ExecuteDataTable(strSql, param);
        }

        /// <summary>
        /// hisUseWay goes into the select list of SQL_SELECT_SELL, so it can add columns (such as
        /// ', UseWay') or be empty; it does not filter rows.
        /// </summary>
        public DataTable GetSell(string barCode, string hisUseWay)
        {
            SqlParameter parameter1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            parameter1.Value = barCode;
            SqlParameter[] param ={
                                  parameter1
                                 };
            string strSql = string.Format(SQL_SELECT_SELL, hisUseWay);
            return CP_DB.ExecuteDataTable(strSql, param);
        }
        /// <summary>
        /// Passing the DateTime as a typed parameter keeps its time part, which the equality test
        /// in SQL_SELECT_BATCH_SELL needs in order to pick one batch of the barcode.
        /// </summary>
        public DataTable GetBatchSell(string barCode, DateTime inDate)
        {
            SqlParameter parameter1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            parameter1.Value = barCode;

            SqlParameter parameter2 = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            parameter2.Value = inDate;

            SqlParameter[] param ={
                                  parameter1,parameter2
                                 };

            return CP_DB.ExecuteDataTable(SQL_SELECT_BATCH_SELL, param);
        }

        /// <summary>
        /// Planning list for one type. An unknown typeCode gives an empty table rather than an
        /// error.
        /// </summary>
        public DataTable GetInPlanRoom(string typeCode)
        {
            SqlParameter parameter1 = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            parameter1.Value = typeCode;

            SqlParameter[] param ={
                                  parameter1
                                 };
            return CP_DB.ExecuteDataTable(SQL_SELECT_INPLAN_TYPE, param);
        }
        public DataTable GetInPlanRoom()
        {
            return CP_DB.ExecuteDataTable(SQL_SELECT_INPLAN);
        }

        /// <summary>
        /// where is spliced right after FROM MdcRoom, so it must start with WHERE or be empty.
        /// </summary>
        public DataTable GetMdcRoom(string where)
        {
            string strSql = string.Format(SQL_SELECT_ALL, where);
            DataTable dt = CP_DB.ExecuteDataTable(strSql);
            return dt;
        }

        /// <summary>
        /// A null chsCode becomes '', and LIKE '' + '%' matches every non-null ChsCode, so the call
        /// then lists every item that passes where.
        /// </summary>
        public DataTable GetMdcRoomByChsCode(string chsCode, string where)
        {
            SqlParameter parameter1 = new SqlParameter("@ChsCode", SqlDbType.VarChar, 20);
            parameter1.Value = chsCode ?? string.Empty;

            SqlParameter[] param ={
                                  parameter1
                                 };
            string strSql = string.Format(SQL_SELECT_CHSCODE, where);
            return CP_DB.ExecuteDataTable(strSql, param);
        }

        public DataTable GetMdcRoom(string typeCode, string where)
        {
            SqlParameter parameter1 = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            parameter1.Value = typeCode;

            SqlParameter[] param ={
                                  parameter1
                                 };
            string strSql = string.Format(SQL_SELECT_ITEM, where);

            return CP_DB.ExecuteDataTable(strSql, param);
        }

        /// <summary>
        /// Builds the 16 named parameters for Insert, Update and UpdateInfo from one model.
        /// SqlClient binds parameters by name, so the array order need not match the column order
        /// in the SQL, and SQL_EDIT_INFO ignores the entries it does not reference. The sizes cap
        /// text values: a Name longer than 40 characters is cut to 40 when sent.
        /// </summary>
        private SqlParameter[] GetParamArr(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {
            SqlParameter TypeCode = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            TypeCode.Value = mdcRoom.TypeCode;

            SqlParameter ChsCode = new SqlParameter("@ChsCode", SqlDbType.VarChar, 20);
            ChsCode.Value = mdcRoom.ChsCode;

            SqlParameter Name = new SqlParameter("@Name", SqlDbType.VarChar, 40);
            Name.Value = mdcRoom.Name;

            SqlParameter UnitCode = new SqlParameter("@UnitCode", SqlDbType.VarChar, 8);
            UnitCode.Value = mdcRoom.UnitCode;

            SqlParameter LicenseTitle = new SqlParameter("@LicenseTitle", SqlDbType.VarChar, 60);
            LicenseTitle.Value = mdcRoom.LicenseTitle;

            SqlParameter Standards = new SqlParameter("@Standards", SqlDbType.VarChar, 40);
            Standards.Value = mdcRoom.Standards;

            SqlParameter ProductionFactoryCode = new SqlParameter("@ProductionFactoryCode", SqlDbType.VarChar, 8);
            ProductionFactoryCode.Value = mdcRoom.ProductionFactoryCode;

            SqlParameter BarCode = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            BarCode.Value = mdcRoom.BarCode;

            SqlParameter MinStorage = new SqlParameter("@MinStorage", SqlDbType.Int);
            MinStorage.Value = mdcRoom.MinStorage;

            SqlParameter MaxStorage = new SqlParameter("@MaxStorage", SqlDbType.Int);
            MaxStorage.Value = mdcRoom.MaxStorage;

            SqlParameter IsFraction = new SqlParameter("@IsFraction", SqlDbType.Bit);
            IsFraction.Value = mdcRoom.IsFraction;

            SqlParameter IsDiscount = new SqlParameter("@IsDiscount", SqlDbType.Bit);
            IsDiscount.Value = mdcRoom.IsDiscount;

            SqlParameter IsUnSell = new SqlParameter("@IsUnSell", SqlDbType.Bit);
            IsUnSell.Value = mdcRoom.IsUnSell;

            SqlParameter FractionBase = new SqlParameter("@FractionBase", SqlDbType.Float);
            FractionBase.Value = mdcRoom.FractionBase;

            SqlParameter Discount = new SqlParameter("@Discount", SqlDbType.SmallInt);
            Discount.Value = mdcRoom.Discount;

            SqlParameter DrugFormCode = new SqlParameter("@DrugFormCode", SqlDbType.VarChar, 20);
            DrugFormCode.Value = mdcRoom.DrugFormCode;


            SqlParameter[] param ={
                                  TypeCode,ChsCode,Name,UnitCode,LicenseTitle,Standards,
                                  ProductionFactoryCode,IsUnSell,BarCode,IsDiscount,IsFraction,
                                  MaxStorage,MinStorage,FractionBase,Discount,DrugFormCode
                                 };
            return param;
        }
        /// <summary>
        /// Supplies only the six values that SQL_EDIT_BATCHMNG sets. No BarCode parameter is built,
        /// because that statement targets all selling rows.
        /// </summary>
        private SqlParameter[] GetParamBatchMng(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {
            SqlParameter MinStorage = new SqlParameter("@MinStorage", SqlDbType.Int);
            MinStorage.Value = mdcRoom.MinStorage;

            SqlParameter MaxStorage = new SqlParameter("@MaxStorage", SqlDbType.Int);
            MaxStorage.Value = mdcRoom.MaxStorage;

            SqlParameter IsFraction = new SqlParameter("@IsFraction", SqlDbType.Bit);
            IsFraction.Value = mdcRoom.IsFraction;

            SqlParameter IsDiscount = new SqlParameter("@IsDiscount", SqlDbType.Bit);
            IsDiscount.Value = mdcRoom.IsDiscount;

            SqlParameter FractionBase = new SqlParameter("@FractionBase", SqlDbType.Float);
            FractionBase.Value = mdcRoom.FractionBase;

            SqlParameter Discount = new SqlParameter("@Discount", SqlDbType.SmallInt);
            Discount.Value = mdcRoom.Discount;

            SqlParameter[] param ={

                                  IsDiscount,IsFraction,MaxStorage,MinStorage,FractionBase,Discount
                                 };
            return param;
        }

        /// <summary>
        /// Sends the full parameter set through SQL_INSERT. Columns outside those 16 are not
        /// written here.
        /// </summary>
        public int Insert(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcRoom));
        }

        /// <summary>
        /// Writes all editable columns through SQL_EDIT. Use UpdateInfo to change descriptive
        /// fields without touching stock limits and flags.
        /// </summary>
        public int Update(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcRoom));
        }

        public int UpdateInfo(NormeTra.RHPS.Model.MdcRoom mdcRoom)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_INFO, GetParamArr(mdcRoom));
        }

        /// <summary>
        /// Deletes one item row by exact barcode. A row whose barcode is this one plus '*' is a
        /// separate row and stays.
        /// </summary>
        public int Delete(string barCode)
        {
            SqlParameter parameter = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            parameter.Value = barCode;
            SqlParameter[] param ={parameter};
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, param);
        }

        /// <summary>
        /// Runs TRUNCATE TABLE on MdcRoom, removing every item at once. MdcBatch and the other
        /// tables are untouched.
        /// </summary>
        public int Delete()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL);
        }

        public DataTable GetMdcRoomByCode(string barCode)
        {
            SqlParameter parameter = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            parameter.Value = barCode;

            SqlParameter[] param ={parameter};
            return CP_DB.ExecuteDataTable(SQL_SELECT_CODE, param);
        }

        /// <summary>
        /// A null chsCode becomes '', so every selling, non-'*' item with a ChsCode matches.
        /// </summary>
        public DataTable GetInStorageByChsCode(string chsCode)
        {
            SqlParameter parameter = new SqlParameter("@ChsCode", SqlDbType.VarChar, 20);
            parameter.Value = chsCode ?? string.Empty;

            SqlParameter[] param ={parameter};
            return CP_DB.ExecuteDataTable(SQL_SELECT_INSTORAGE_CHS, param);
        }

        /// <summary>
        /// Returns a blank intake row for one barcode, or no rows if it is stopped, ends in '*', or
        /// is absent.
        /// </summary>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            SqlParameter parameter3 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            parameter3.Value = barCode;

            SqlParameter[] param ={parameter3};

            return CP_DB.ExecuteDataTable(SQL_SELECT_INSTORAGE_BARCODE, param);
        }

        /// <summary>
        /// retailDate is the single cut-off for both tests: no 'X'-prefixed sale after it, and
        /// newest intake before it. Passing the same string given to GetMdcMsgInfo as unSellDate
        /// keeps this list consistent with the XUnSelled count.
        /// </summary>
        public DataTable GetXUnSelledDetail(string retailDate)
        {
            SqlParameter[] param ={
                                  CreateTextParameter("@RetailDate", retailDate)
                                 };
            return CP_DB.ExecuteDataTable(SQL_XUNSELLED_RETAIL, param);
        }

        /// <summary>
        /// These parameterless methods each return the rows behind one SQL_MSG count. They take no
        /// arguments because those conditions involve no dates.
        /// </summary>
        public DataTable GetXLittleMdc()
        {
            return CP_DB.ExecuteDataTable(SQL_XLITTLEMDC);
        }
        public DataTable GetXNotInStorage()
        {
            return CP_DB.ExecuteDataTable(SQL_XNOT_INSTORAGE);
        }

        public DataTable GetXStop()
        {
            return CP_DB.ExecuteDataTable(SQL_XSTOP);
        }
        public DataTable GetXNoPrice()
        {
            return CP_DB.ExecuteDataTable(SQL_XNO_PRICE);
        }
        public DataTable GetXNoMinStorage()
        {
            return CP_DB.ExecuteDataTable(SQL_XNO_MINSTORAGE);
        }
        /// <summary>
        /// Pass the nowDate and lateDate given to GetMdcMsgInfo so this list agrees with
        /// XEffecting. Both bounds are inclusive.
        /// </summary>
        public DataTable GetXEffecting(string nowDate, string laterDate)
        {
            SqlParameter[] param ={
                                  CreateTextParameter("@NowDate", nowDate),
                                  CreateTextParameter("@LaterDate", laterDate)
                                 };
            return CP_DB.ExecuteDataTable(SQL_XEFFECTING, param);
        }
        /// <summary>
        /// Pass the same nowDate given to GetMdcMsgInfo so this list agrees with XEffected.
        /// </summary>
        public DataTable GetXEffected(string nowDate)
        {
            SqlParameter[] param ={
                                  CreateTextParameter("@NowDate", nowDate)
                                 };
            return CP_DB.ExecuteDataTable(SQL_XEFFECTED, param);
        }

        /// <summary>
        /// Builds a fresh pair of parameters on every call, with null inputs sent as ''. An
        /// SqlParameter can belong to only one parameter collection at a time, so UpdateBarCode
        /// asks for a new pair for each statement rather than reusing one array.
        /// </summary>
        private SqlParameter[] GetBarCodeParams(string newBarCode, string oldBarCode)
        {
            SqlParameter newParameter = new SqlParameter("@NewBarCode", SqlDbType.VarChar);
            newParameter.Value = newBarCode ?? string.Empty;

            SqlParameter oldParameter = new SqlParameter("@OldBarCode", SqlDbType.VarChar);
            oldParameter.Value = oldBarCode ?? string.Empty;

            SqlParameter[] param ={newParameter, oldParameter};
            return param;
        }

        /// <summary>
        /// Renames a barcode across MdcRoom and eleven other tables, and in the same pass renames
        /// the companion 'old*' barcode to 'new*'. This method sends each statement as its own
        /// ExecuteDataTable call with no shared transaction, so updates already made stay in place
        /// if a later one fails.
        /// </summary>
        public int UpdateBarCode(string oldBarCode, string newBarCode)
        {
            // ret starts at minus the number of statements (12) and rises by one for each table
            // whose plain and '*' updates both succeed. So 0 means full success, and two failing
            // tables give -2. Adding a statement to the list requires changing this start value
            // too.
            int ret = -12;
            string[] sqlSentence = {
                                       " update  MdcRoom set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  MdcBatch set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  Retail set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  InStorageHistory set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  MdcMaintenance set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  ReturnedMedicine set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  InStorage set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  InterPlan set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  DictionaryMdc set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  MdcPrice set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  MdcPriceTag set BarCode=@NewBarCode  where BarCode=@OldBarCode",
                                       " update  OutMdcStorage set BarCode=@NewBarCode  where BarCode=@OldBarCode"
                                   };
            for (int i = 0; i < sqlSentence.Length; i++)
            {
                try
                {
                    // Updates the plain barcode first, then, after a 100 ms pause, the '*' pair.
                    // If this first update throws, the '*' update for the same table is skipped.
                    CP_DB.ExecuteDataTable(sqlSentence[i], GetBarCodeParams(newBarCode, oldBarCode));
                    Thread.Sleep(100);
                    CP_DB.ExecuteDataTable(sqlSentence[i], GetBarCodeParams(newBarCode + "*", oldBarCode + "*"));

                    // Reached only when both updates for this table have returned. If the '*'
                    // update alone threw, the plain rename has already taken effect, but the table
                    // still counts as failed.
                    ret++;
                }
                catch (System.Exception)
                {

                    // The exception is swallowed and shows only in the return value; after the
                    // pause the loop moves on to the next table.
                    Thread.Sleep(100);
                }
            }
            return ret;
        }
    }
}
