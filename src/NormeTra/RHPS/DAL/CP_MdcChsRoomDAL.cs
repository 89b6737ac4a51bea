/*
 * Reads and writes the MdcChsRoom product table and its batch rows in MdcChsBatch through the SQL
 * text constants below. Each public method picks one constant, fills any {0} placeholder with a
 * filter fragment built by the caller, binds typed SqlParameters and hands them to CP_DB, getting
 * back a DataTable or an affected-row count. Display names for type, unit, origin and supplier
 * come from correlated subqueries into BaseInfo keyed by MdsType, NodeType and a code column.
 * Stock and price figures come from subqueries over MdcChsBatch. The Z-prefixed queries list the
 * rows behind the counters that SQL_MSG returns in a single row.
 */
using NormeTra.RHPS.Model;
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using NormeTra.RHPS.DBUtility;
namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// Has only constant fields, so an instance carries no state and its methods can be called in
    /// any order.
    /// </summary>
    public class CP_MdcChsRoomDAL
    {
        #region 查询
        /// <summary>
        /// Returns one row of five counts. ZLittleMdc counts on-sale products, with IDs not ending
        /// in '*', whose summed batch Count is at most MinStorage. Because of the inner join, a
        /// product with no batch rows is never counted: batches of 3 and 4 with MinStorage 10 give
        /// 7 &lt;= 10 and count once. ZNoPrice counts distinct on-sale products having any batch
        /// with OutPrice 0. ZStop counts every stopped row, including IDs ending in '*'.
        /// </summary>
        const string SQL_MSG = @"select (select count(*)  from (select MdcChsBatch.ID,MinStorage, sum([Count]) as CurStorage from  MdcChsBatch,MdcChsRoom where MdcChsBatch.ID =MdcChsRoom.ID and  IsUnSell=0 and MdcChsRoom.ID not like '%*'
                                              group by MdcChsBatch.ID ,MinStorage having  sum([Count])<=MinStorage) as LittleStorage) as ZLittleMdc,
                                          (select count(*) from MdcChsInVouchers where IsIn=0) as ZNotInStorage,
                                          (select count( distinct MdcChsRoom.ID)   from MdcChsRoom, MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID and  OutPrice=0 and  IsUnSell=0) as ZNoPrice,
                                          (select count( distinct ID)    from MdcChsRoom where MinStorage=0 and  IsUnSell=0 and MdcChsRoom.ID not like '%*') as ZNoMinStorage,
                                          (select count(*) from MdcChsRoom where IsUnSell=1) as ZStop";
        /// <summary>
        /// The caller's fragment lands right after FROM MdcChsRoom, so it must be empty or begin
        /// with WHERE. OutPrice comes from the earliest batch, since InStorageDate is sorted
        /// ascending, and is null when the product has no batch.
        /// </summary>
        const string SQL_SELECT_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                            ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as OutPrice,MedicalInsuranceID                                                    
                                                        FROM MdcChsRoom {0} order by TypeCode";


        const string SQL_SELECT_CHSCODE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                      (select isnull(sum(Count),0) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as Count                                                        
                                                    ,ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,MedicalInsuranceID
                                                       FROM MdcChsRoom where ChsCode like @ChsCode + '%' order by len(Name), Name";

        const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                        FROM MdcChsRoom WHERE TypeCode=@TypeCode {0} order by TypeCode";

        /// <summary>
        /// Changes only the descriptive columns. Stock limits, flags, FractionBase and Discount
        /// keep their stored values.
        /// </summary>
        const string SQL_EDIT_INFO = @"UPDATE  MdcChsRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,UnitCode=@UnitCode,
                                                    Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,Name=@Name
                                              WHERE (ID=@ID)";

        /// <summary>
        /// Rewrites every editable column of one product. ID is only the key and is never changed
        /// here.
        /// </summary>
        const string SQL_EDIT = @"UPDATE  MdcChsRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,FractionBase=@FractionBase,Discount=@Discount,
                                                UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount,IsUnSell=@IsUnSell,Name=@Name
                                              WHERE (ID=@ID)";

        /// <summary>
        /// Writes 14 columns. MedicalInsuranceID, which several selects read, is not in this column
        /// list.
        /// </summary>
        const string SQL_INSERT = @"INSERT INTO MdcChsRoom(ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount)
                                                              VALUES(@ID,@TypeCode ,@ChsCode,@Name,@UnitCode,@Standards,@ProductionAreaCode,@MinStorage,@MaxStorage,@IsFraction,@IsDiscount,@IsUnSell,@FractionBase,@Discount)";

        /// <summary>
        /// The statement touches only MdcChsRoom, matched by exact ID.
        /// </summary>
        const string SQL_DELETE = @"DELETE MdcChsRoom  WHERE (ID=@ID)";

        /// <summary>
        /// Empties the whole table without a WHERE.
        /// </summary>
        const string SQL_DELETE_ALL = @"truncate table MdcChsRoom ";

        /// <summary>
        /// Exact ID lookup with lookup names, but without batch price or stock columns.
        /// </summary>
        const string SQL_SELECT_CODE = @"select (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                FROM MdcChsRoom  WHERE (ID=@ID)";

        /// <summary>
        /// InPrice and supplier come from the latest batch (InStorageDate descending). The supplier
        /// subquery is repeated inside the BaseInfo lookup to get its name. Stopped products and
        /// IDs ending in '*' are left out.
        /// </summary>
        const string SQL_SELECT_INPLAN = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select isnull(sum(Count),0) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as Count
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom where IsUnSell=0 and ID not like '%*' order by TypeCode";

        /// <summary>
        /// Same as SQL_SELECT_INPLAN, narrowed to one TypeCode.
        /// </summary>
        const string SQL_SELECT_INPLAN_TYPE = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select isnull(sum(Count),0) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as Count
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom where IsUnSell=0 and TypeCode =@TypeCode  and ID not like '%*' order by TypeCode";

        /// <summary>
        /// Price, supplier, PriceCode and date here come from the earliest batch (ascending),
        /// unlike the in-plan queries, which take the latest. No IsUnSell filter is applied, so
        /// stopped products are still returned.
        /// </summary>
        const string SQL_SELECT_SELL = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as InPrice
                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as OutPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as SupplyFactoryCode     
                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as PriceCode     
                                                       ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as InStorageDate                                                      
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate))) as SupplyFactory
                                                      ,(select isnull(sum(Count),0) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as Count
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount,Standards,MedicalInsuranceID
                                              FROM MdcChsRoom where (ID=@ID) order by TypeCode";

        /// <summary>
        /// MAX on a varchar ID compares text, not numbers: among IDs longer than 7 characters,
        /// "90000000" ranks above "100000000". Returns one row whose MaxID is null when no ID
        /// qualifies.
        /// </summary>
        const string SQL_SELECT_MAXID = @"SELECT Max(ID)   as MaxID     FROM MdcChsRoom where ID not Like '%*' and len(ID)>7";

        /// <summary>
        /// Has no ID condition: every row with IsUnSell=0 receives the same six values, and stopped
        /// rows are left as they are.
        /// </summary>
        const string SQL_EDIT_BATCHMNG = @"UPDATE  MdcChsRoom SET FractionBase=@FractionBase,Discount=@Discount,
                                                MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount
                                              WHERE IsUnSell=0 ";

        /// <summary>
        /// One batch's own price, supplier and Count, matched by ID and exact InStorageDate. The
        /// RIGHT OUTER JOIN keeps the batch row even without a matching product row; the product
        /// columns are then null.
        /// </summary>
        const string SQL_SELECT_BATCH_SELL = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,MdcChsBatch.InPrice,MdcChsBatch.OutPrice ,MdcChsBatch.SupplyFactoryCode,MdcChsBatch.InStorageDate ,PriceCode                                                     
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory
                                                      ,MdcChsBatch.Count,MdcChsBatch.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount
                                              FROM dbo.MdcChsRoom RIGHT OUTER JOIN dbo.MdcChsBatch ON dbo.MdcChsRoom.ID = dbo.MdcChsBatch.ID
                                               where (MdcChsBatch.ID=@ID) and InStorageDate=@InStorageDate";

        /// <summary>
        /// Rows for a stock-in form: Price is the latest batch's InPrice, and Count is the constant
        /// 0 rather than stock on hand. ID comes back as ChsMdcID. Only on-sale products whose ID
        /// does not end in '*' and whose ChsCode starts with the argument are returned.
        /// </summary>
        const string SQL_SELECT_INSTORAGE_CHS = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Price
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select Count=0)  as Count
                                                      ,ID as ChsMdcID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MdcChsRoom.UnitCode
                                              FROM MdcChsRoom where IsUnSell=0  and ID not like '%*' and  ChsCode like @ChsCode + '%' order by  len (Name),Name";

        /// <summary>
        /// Same columns as SQL_SELECT_INSTORAGE_CHS, looked up by exact ID instead of a code
        /// prefix.
        /// </summary>
        const string SQL_SELECT_INSTORAGE_ID = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Price
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select Count=0)  as Count
                                                      ,ID as ChsMdcID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MdcChsRoom.UnitCode
                                              FROM MdcChsRoom where IsUnSell=0  and ID not like '%*' and  ID=@ID order by TypeCode";

        /// <summary>
        /// The Chinese aliases become the export's column headers, so renaming them changes the
        /// output. The LEFT OUTER JOIN yields one row per batch, and a product without batches
        /// appears once with null batch columns. The fragment goes after the join and must begin
        /// with WHERE. Because both tables have ID, columns it names that exist in both need a
        /// table prefix.
        /// </summary>
        const string SQL_SELECT_TO_EXCEL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as 分类,MdcChsRoom.ID,Name as 名称,Standards as 规格,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as 单位,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as 产地,
                                                        MinStorage as 最小库存,MaxStorage as 最大库存,FractionBase as 积分基数 ,Discount as 折扣,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as 供应厂商,
                                                           cast( OutPrice as decimal(9,4) )  as 售价,[Count] as 当前库存,InStorageDate as 入库时间
                                                      FROM MdcChsRoom  LEFT OUTER JOIN   MdcChsBatch ON  MdcChsRoom.ID=MdcChsBatch.ID {0} order by TypeCode, MdcChsRoom.ID";
        /// <summary>
        /// Stopped products only. The fragment follows IsUnSell=1, so it must be empty or begin
        /// with AND.
        /// </summary>
        const string SQL_SELECT_UNSELL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       FROM MdcChsRoom where IsUnSell=1 {0} order by TypeCode";

        /// <summary>
        /// Stopped products of one type, with the same fragment rule as SQL_SELECT_UNSELL.
        /// </summary>
        const string SQL_SELECT_UNSELL_TYPE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       FROM MdcChsRoom where IsUnSell=1 and TypeCode=@TypeCode {0} order by TypeCode";

        /// <summary>
        /// Reads the MdcChsBatchRoomView view. {0} is the first predicate, so it cannot be empty.
        /// The GetNo* methods fill it with a fixed condition plus the caller's text. The trailing
        /// AND IsUnSell=0 attaches only to the last OR term if the fragment contains an unbracketed
        /// OR.
        /// </summary>
        const string SQL_SELECT_CASE_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsBatchRoomView.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsBatchRoomView.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsBatchRoomView.ProductionAreaCode)) as ProductionArea,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       from MdcChsBatchRoomView  where {0} and IsUnSell=0 order by TypeCode";

        const string SQL_SELECT_CASE_TYPE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsBatchRoomView.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsBatchRoomView.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsBatchRoomView.ProductionAreaCode)) as ProductionArea,
                                                         ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       from MdcChsBatchRoomView  where {0} and IsUnSell=0 and TypeCode=@TypeCode order by TypeCode";


        /// <summary>
        /// Detail rows for the ZLittleMdc counter, using the same grouping and HAVING test. The
        /// summed stock is returned as Count next to MinStorage; the IsUnSell=0 test sits in the
        /// outer WHERE.
        /// </summary>
        const string SQL_ZLITTLEMDC = @"select  (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                      (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                      (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                      (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where 
                                                       MdcChsRoom.ID=MdcChsBatch.ID) )) as SupplyFactory,MdcChsRoom.ID,MdcChsRoom.Name,Standards, LittleStorage.CurStorage as [Count],LittleStorage.MinStorage
                                                       from  MdcChsRoom,(select MdcChsBatch.ID,MinStorage, sum([Count]) as CurStorage  from  MdcChsBatch,MdcChsRoom where MdcChsBatch.ID =MdcChsRoom.ID  and MdcChsRoom.ID not like '%*'
                                             group by MdcChsBatch.ID ,MinStorage having  sum([Count])<=MinStorage) as LittleStorage  where MdcChsRoom.ID=LittleStorage.ID and IsUnSell=0";

        /// <summary>
        /// Voucher rows for the ZNotInStorage counter, with every voucher column plus lookup names.
        /// A stored value equal to '1753-01-01' becomes an empty string. Any other date becomes
        /// year-month-day without zero padding, so month 3 day 5 reads "-3-5".
        /// </summary>
        const string SQL_ZNOT_INSTORAGE = @"select  *,
                                                         (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcChsInVouchers.InStorageTypeCode)) as InStorageType,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory,
                                                         (select top 1 InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar (4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate
                                                  from MdcChsInVouchers where IsIn=0";

        /// <summary>
        /// Detail rows for ZStop. Like that counter, it keeps IDs ending in '*'.
        /// </summary>
        const string SQL_ZSTOP = @"select   (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from 
                                                         MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID) )) as SupplyFactory,   
                                                   MdcChsRoom.ID,MdcChsRoom.Name,Standards  from MdcChsRoom where  IsUnSell=1";

        /// <summary>
        /// Detail rows for ZNoPrice, one per zero-priced batch, not per product. A product with two
        /// such batches therefore shows twice, while the counter counts it once.
        /// </summary>
        const string SQL_ZNO_PRICE = @"select (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode )) as SupplyFactory,   
                                            InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar(4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end,
                                            MdcChsRoom.ID,MdcChsRoom.Name,Standards 
                                         from MdcChsRoom, MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID and  OutPrice=0 and IsUnSell=0";

        /// <summary>
        /// Checks MinStorage only. GetNoStorageRange also treats MaxStorage=0 as missing.
        /// </summary>
        const string SQL_ZNOMINSTORAGE = @"select   (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from 
                                                         MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID) )) as SupplyFactory,   
                                                   MdcChsRoom.ID,MdcChsRoom.Name,Standards  from MdcChsRoom where   MinStorage=0 and IsUnSell=0 and MdcChsRoom.ID not like '%*'";
        #endregion

        /// <summary>
        /// where is spliced after the join, for example "where MdcChsRoom.TypeCode='01'". Passing
        /// an empty string exports every product and batch.
        /// </summary>
        public DataTable ToMdcRoomExcel(string where)
        {
            return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_TO_EXCEL,where), null);
        }

        /// <summary>
        /// One row whose five columns feed the counters that the GetZ* methods list.
        /// </summary>
        public DataTable GetMdcChsMsgInfo()
        {
            return CP_DB.ExecuteDataTable(SQL_MSG, null);
        }

        public DataTable GetInStorageByChsCode(string chsCode)
        {
            SqlParameter paraChsCode = new SqlParameter("@ChsCode", SqlDbType.VarChar);
            // A null code becomes the empty string, so the prefix pattern is just '%' and matches
            // every on-sale product with a non-null ChsCode.
            paraChsCode.Value = chsCode ?? string.Empty;

            SqlParameter[] arr = new SqlParameter[1] { paraChsCode };
            return CP_DB.ExecuteDataTable(SQL_SELECT_INSTORAGE_CHS, arr);
        }

        /// <summary>
        /// Returns no rows when the product is stopped or its ID ends in '*', even if the ID
        /// exists.
        /// </summary>
        public DataTable GetInStorageByID(string id)
        {
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paraID.Value = id;

            SqlParameter[] arr = new SqlParameter[1] { paraID };
            return CP_DB.ExecuteDataTable(SQL_SELECT_INSTORAGE_ID, arr);
        }
        
        /// <summary>
        /// Applies one product's limits, flags and discount to every on-sale row, as
        /// SQL_EDIT_BATCHMNG has no ID filter. Returns the affected-row count from CP_DB.
        /// </summary>
        public int Update_BatchMng(MdcChsRoom mdcRoom)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_BATCHMNG, GetParamBatchMng(mdcRoom));
        }

        public DataTable GetNoOutPrice(string typeCode, string where)
        {
            // The fixed condition comes first and the caller's text is appended after a space.
            // where must be empty or begin with AND: "and Name like 'A%'" gives "OutPrice=0 and
            // Name like 'A%'".
            string _Where = "OutPrice=0 " + where;
            SqlParameter paraBarCode = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            paraBarCode.Value = typeCode;
            SqlParameter[] arr = new SqlParameter[1] { paraBarCode };

           // @TypeCode is bound here because SQL_SELECT_CASE_TYPE references it after the
           // fragment.
           return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_TYPE, _Where), arr);
        }

        public DataTable GetNoOutPrice(string where)
        {
            // Same filter as the typed overload, over all types. No parameters are needed, so null
            // is passed.
            string _Where = "OutPrice=0 " + where;
          return  CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_ALL,_Where) , null);
        }

        public DataTable GetNoFraction(string typeCode, string where)
        {
             // FractionBase=0 selects products with no points base. where follows the same AND
             // rule as GetNoOutPrice.
             string _Where = "FractionBase=0 " + where;
            SqlParameter paraBarCode = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            paraBarCode.Value = typeCode;
            SqlParameter[] arr = new SqlParameter[1] { paraBarCode };

            return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_TYPE, _Where), arr);
        }

        public DataTable GetNoFraction(string where)
        {
            // Untyped form of GetNoFraction.
            string _Where = "FractionBase=0 " + where;
            return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_ALL, _Where), null);
        }

        public DataTable GetNoStorageRange(string typeCode, string where)
        {
           // The parentheses keep the OR together, so an appended "and ..." from where restricts
           // both alternatives. A row with MinStorage 5 and MaxStorage 0 matches.
           string _Where = "(MinStorage=0 or MaxStorage=0) " + where;
            SqlParameter paraBarCode = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            paraBarCode.Value = typeCode;
            SqlParameter[] arr = new SqlParameter[1] { paraBarCode };

           return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_TYPE, _Where), arr);
        }

        public DataTable GetNoStorageRange(string where)
        {
            // Untyped form of GetNoStorageRange; same bracketing.
            string _Where = "(MinStorage=0 or MaxStorage=0) " + where;
          return  CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_CASE_ALL,_Where),null);
        }

        public DataTable GetUnSell(string typeCode, string where)
        {
            SqlParameter paraTypeCode = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            paraTypeCode.Value = typeCode;
            SqlParameter[] arr = new SqlParameter[1] { paraTypeCode };
            // where goes after TypeCode=@TypeCode in SQL_SELECT_UNSELL_TYPE and must be empty or
            // begin with AND.
            return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_UNSELL_TYPE,where), arr);
        }

        public DataTable GetUnSell(string where)
        {
            // Lists stopped products. An empty where lists all of them.
            return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_UNSELL,where), null);
        }

        public DataTable GetMaxID()
        {
            // Callers read MaxID from the single returned row, and must allow for null.
            return CP_DB.ExecuteDataTable(SQL_SELECT_MAXID, null);
        }

        public DataTable GetSell(string barCode)
        {
            SqlParameter paraBarCode = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paraBarCode.Value = barCode;
            SqlParameter[] arr = new SqlParameter[1] { paraBarCode };
            return CP_DB.ExecuteDataTable(SQL_SELECT_SELL, arr);
        }

        public DataTable GetBatchSell(string barCode,DateTime inDate)
        {
            // The ID and date together pick one batch.
            SqlParameter paraBarCode = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paraBarCode.Value = barCode;
            SqlParameter paraInDate = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            // The comparison is exact, so inDate must carry the same time part as the stored
            // InStorageDate. A date-only value misses a batch stored with a time.
            paraInDate.Value = inDate;
            SqlParameter[] arr = new SqlParameter[2] { paraBarCode,paraInDate };
            return CP_DB.ExecuteDataTable(SQL_SELECT_BATCH_SELL, arr);
        }

        /// <summary>
        /// Products of one type for planning stock-in, with their latest buying price and supplier.
        /// </summary>
        public DataTable GetInPlanRoom(string typeCode)
        {
            SqlParameter paraTypeCode = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            paraTypeCode.Value = typeCode;
            SqlParameter[] arr = new SqlParameter[1] { paraTypeCode };
            return CP_DB.ExecuteDataTable(SQL_SELECT_INPLAN_TYPE, arr);
        }

        public DataTable GetInPlanRoom()
        {
            // In-plan list across all types.
            return CP_DB.ExecuteDataTable(SQL_SELECT_INPLAN, null);
        }
        /// <summary>
        /// where goes straight after FROM MdcChsRoom, so it is empty or a full WHERE clause.
        /// </summary>
        public DataTable GetMdcChsRoom(string where)
        {
           DataTable dt= CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_ALL, where), null);
           return dt;
        }

        public DataTable GetMdcChsRoomByChsCode(string chsCode)
        {
            // Null becomes empty, so the search lists every product with a non-null ChsCode,
            // stopped ones included.
            SqlParameter paraChsCode = new SqlParameter("@ChsCode", SqlDbType.VarChar);
            paraChsCode.Value = chsCode ?? string.Empty;
            SqlParameter[] arr = new SqlParameter[1] { paraChsCode };
            return CP_DB.ExecuteDataTable(SQL_SELECT_CHSCODE, arr);
        }

        public DataTable GetMdcChsRoom(string typeCode, string where)
        {
            SqlParameter paraTypeCode = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            paraTypeCode.Value = typeCode;
            SqlParameter[] arr = new SqlParameter[1] { paraTypeCode };
           return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_ITEM, where), arr);
        }

        /// <summary>
        /// Builds only the six parameters SQL_EDIT_BATCHMNG uses. SqlClient binds text-command
        /// parameters by name, so their order in the array does not matter.
        /// </summary>
        private SqlParameter[] GetParamBatchMng(MdcChsRoom mdcRoom)
        {
            SqlParameter paraMinStorage = new SqlParameter("@MinStorage", SqlDbType.Int);
            paraMinStorage.Value = mdcRoom.MinStorage;

            SqlParameter paraMaxStorage = new SqlParameter("@MaxStorage", SqlDbType.Int);
            paraMaxStorage.Value = mdcRoom.MaxStorage;

            SqlParameter paraIsFraction = new SqlParameter("@IsFraction", SqlDbType.Bit);
            paraIsFraction.Value = mdcRoom.IsFraction;

            SqlParameter paraIsDiscount = new SqlParameter("@IsDiscount", SqlDbType.Bit);
            paraIsDiscount.Value = mdcRoom.IsDiscount;

            SqlParameter paraFractionBase = new SqlParameter("@FractionBase", SqlDbType.Float);
            paraFractionBase.Value = mdcRoom.FractionBase;

            // Discount is sent as SmallInt and FractionBase as Float, matching the types used in
            // GetParamArr.
            SqlParameter paraDiscount = new SqlParameter("@Discount", SqlDbType.SmallInt);
            paraDiscount.Value = mdcRoom.Discount;
            SqlParameter[] arr = new SqlParameter[6] { paraIsDiscount, paraIsFraction, paraMaxStorage, paraMinStorage, paraFractionBase,paraDiscount };
            return arr;
        }
        /// <summary>
        /// Shared by Insert, Update and UpdateInfo. It always builds all 14 parameters, and each
        /// statement uses the ones it names: SQL_EDIT_INFO reads seven. The explicit sizes (8 for
        /// codes, 20 for ChsCode and ID, 40 for Name and Standards) cap how many characters
        /// SqlClient sends.
        /// </summary>
        private SqlParameter[] GetParamArr(MdcChsRoom mdcRoom)
        {
            SqlParameter paraTypeCode = new SqlParameter("@TypeCode", SqlDbType.VarChar, 8);
            paraTypeCode.Value = mdcRoom.TypeCode;

            SqlParameter paraChsCode = new SqlParameter("@ChsCode", SqlDbType.VarChar, 20);
            paraChsCode.Value = mdcRoom.ChsCode;

            SqlParameter paraName = new SqlParameter("@Name", SqlDbType.VarChar, 40);
            paraName.Value = mdcRoom.Name;

            SqlParameter paraUnitCode = new SqlParameter("@UnitCode", SqlDbType.VarChar, 8);
            paraUnitCode.Value = mdcRoom.UnitCode;
            SqlParameter paraStandards = new SqlParameter("@Standards", SqlDbType.VarChar, 40);
            paraStandards.Value = mdcRoom.Standards;

            SqlParameter paraProductionAreaCode = new SqlParameter("@ProductionAreaCode", SqlDbType.VarChar, 8);
            paraProductionAreaCode.Value = mdcRoom.ProductionAreaCode;

            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paraID.Value = mdcRoom.ID;

            SqlParameter paraMinStorage = new SqlParameter("@MinStorage", SqlDbType.Int);
            paraMinStorage.Value = mdcRoom.MinStorage;

            SqlParameter paraMaxStorage = new SqlParameter("@MaxStorage", SqlDbType.Int);
            paraMaxStorage.Value = mdcRoom.MaxStorage;

            SqlParameter paraIsFraction = new SqlParameter("@IsFraction", SqlDbType.Bit);
            paraIsFraction.Value = mdcRoom.IsFraction;

            SqlParameter paraIsDiscount = new SqlParameter("@IsDiscount", SqlDbType.Bit);
            paraIsDiscount.Value = mdcRoom.IsDiscount;

            SqlParameter paraIsUnSell = new SqlParameter("@IsUnSell", SqlDbType.Bit);
            paraIsUnSell.Value = mdcRoom.IsUnSell;

            SqlParameter paraFractionBase = new SqlParameter("@FractionBase", SqlDbType.Float);
            paraFractionBase.Value = mdcRoom.FractionBase;

            SqlParameter paraDiscount = new SqlParameter("@Discount", SqlDbType.SmallInt);
            paraDiscount.Value = mdcRoom.Discount;
            // Order here is free, as with the batch builder: binding is by parameter name.
            SqlParameter[] arr = new SqlParameter[14] { paraTypeCode, paraChsCode, paraName
            ,paraUnitCode,paraStandards,paraProductionAreaCode,paraIsUnSell
            ,paraID,paraIsDiscount,paraIsFraction,paraMaxStorage,paraMinStorage,paraFractionBase,paraDiscount};
            return arr;
        }

        public int Insert(MdcChsRoom mdcRoom)
        {
            // Returns the affected-row count reported by CP_DB.ExecuteNonQuery.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcRoom));
        }
        public int Update(MdcChsRoom mdcRoom)
        {
            // Full rewrite of the row matched by mdcRoom.ID. If no row has that ID, nothing
            // changes.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcRoom));
        }

        public int UpdateInfo(MdcChsRoom mdcRoom)
        {
           // Sends all 14 parameters, but only type, codes, unit, standards, origin, name and ID
           // are used by SQL_EDIT_INFO.
           return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_INFO, GetParamArr(mdcRoom));
        }

        public int Delete(string barCode)
        {
            // The ID is bound as @ID for an exact match.
            SqlParameter paraBarCode = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paraBarCode.Value = barCode;

            SqlParameter[] arr = new SqlParameter[1] { paraBarCode };
          return  CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, arr);
        }

        public int Delete()
        {
            // Runs the TRUNCATE, so every product row goes at once.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }

        /// <summary>
        /// Exact ID lookup returning product and lookup-name columns.
        /// </summary>
        public DataTable GetMdcChsRoomByCode(string barCode)
        {
            SqlParameter paraBarCode = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paraBarCode.Value = barCode;

            SqlParameter[] arr = new SqlParameter[1] { paraBarCode };
            return CP_DB.ExecuteDataTable(SQL_SELECT_CODE, arr);
        }

        /// <summary>
        /// Products at or below their minimum stock, matching the ZLittleMdc counter.
        /// </summary>
        public DataTable GetZLittleMdc()
        {
            return CP_DB.ExecuteDataTable(SQL_ZLITTLEMDC, null);
        }

        /// <summary>
        /// Stopped products, matching the ZStop counter.
        /// </summary>
        public DataTable GetZStop()
        {
            return CP_DB.ExecuteDataTable(SQL_ZSTOP, null);
        }

        /// <summary>
        /// Vouchers not yet stocked in, matching the ZNotInStorage counter.
        /// </summary>
        public DataTable GetZNotInStorage()
        {
            return CP_DB.ExecuteDataTable(SQL_ZNOT_INSTORAGE, null);
        }

        /// <summary>
        /// Zero-priced batches of on-sale products. Expect at least as many rows as the ZNoPrice
        /// count.
        /// </summary>
        public DataTable GetZNoPrice()
        {
            return CP_DB.ExecuteDataTable(SQL_ZNO_PRICE, null);
        }

        /// <summary>
        /// On-sale products with MinStorage 0, matching the ZNoMinStorage counter.
        /// </summary>
        public DataTable GetZNoMinStorage()
        {
            return CP_DB.ExecuteDataTable(SQL_ZNOMINSTORAGE, null);
        }
    }
}
