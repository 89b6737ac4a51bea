/*
 * Reads and writes the Retail table in SQL Server through CP_DB, with every query held as a
 * constant and each public method binding its parameters and running one statement. Lookups return
 * DataTables that join Retail with Consumption, InStorageHistory, MdcRoom and OutContactShop, and
 * resolve codes to names through BaseInfo subqueries. A batch is selected by the pair of BarCode
 * and InStorageDate. Writes cover inserting one sale, changing a row's Count and emptying the
 * table. BackUpCurBatch, DropCurBatch and RestoreCurBatch share the TempRetail table, so a drop
 * has to come before a backup and a backup before a restore.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
   public class CP_RetailDAL
    {
       #region   语句
        /// <summary>
        /// Text for FindOutStorage, where {0} is filled with a raw fragment placed inside the WHERE
        /// parentheses right after the ID prefix test. That fragment has to begin with a connective
        /// such as and, and an empty fragment leaves only the prefix test. Retail is the preserved
        /// side of the outer joins, but the LIKE test on Consumption.ID drops retail rows with no
        /// matching Consumption. The store name code is '0000' plus characters 3 and 4 of the ID,
        /// e.g. an ID starting 'CX07' gives '000007'. Dates equal to the SQL Server datetime
        /// minimum come back as empty text, and other dates come back as year-month-day with no
        /// zero padding.
        /// </summary>
        private const string SQL_OUT_FIND = @"SELECT  distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                           (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+Substring(Consumption.ID,3,2))) as OutStorageName,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,     
                                           ProductionDate=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                           EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,                                            
                                          dbo.Consumption.ID, dbo.Retail.BarCode, dbo.Retail.InStorageDate, 
                                          dbo.Retail.RetailDate, dbo.Retail.OutPrice, dbo.Retail.[Count], 
                                          dbo.InStorageHistory.TypeCode, dbo.InStorageHistory.Name, 
                                          dbo.InStorageHistory.LicenseTitle, 
                                           dbo.InStorageHistory.BatchNumber, 
                                          ( select top 1  Standards from  InStorageHistory where  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate) as  Standards,
                                          dbo.InStorageHistory.ProductionFactoryCode, 
                                          dbo.InStorageHistory.SupplyFactoryCode, dbo.Consumption.Worker, dbo.Retail.OutPrice* dbo.Retail.[Count] as RealPay,
                                          dbo.Retail.ConsumptionID, dbo.OutContactShop.ContactShopCode,dbo.Retail.InPrice
                                    FROM dbo.OutContactShop RIGHT OUTER JOIN
                                          dbo.Retail ON 
                                          dbo.OutContactShop.ConsumptionID = dbo.Retail.ConsumptionID LEFT OUTER JOIN
                                          dbo.Consumption ON 
                                          dbo.Retail.ConsumptionID = dbo.Consumption.ID LEFT OUTER JOIN
                                          dbo.InStorageHistory ON dbo.Retail.BarCode = dbo.InStorageHistory.BarCode AND 
                                          dbo.Retail.InStorageDate = dbo.InStorageHistory.InStorageDate 
                                           WHERE (dbo.Consumption.ID LIKE 'CX%'{0}) order by dbo.Retail.RetailDate desc,dbo.Consumption.ID";
        
        /// <summary>
        /// Text for FindSell, with {0} spliced the same way after the ID prefix test. Consumption
        /// is the preserved side here, so a consumption without Retail rows still yields a row with
        /// null retail columns. A consumption with several ConsumptionPay rows yields one row per
        /// payment way, and DISTINCT only merges rows that are identical in every column. Cost and
        /// RealPay come from Consumption and repeat on each retail line of that consumption.
        /// </summary>
        private const string SQL_FIND = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                               (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=ConsumptionPay.PayWay)) as PayWayName,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,     
                                              ProductionDate=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                              EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,                                            
                                              dbo.Consumption.ID, dbo.Consumption.PayDate, dbo.Consumption.Worker, 
                                              dbo.Retail.BarCode, dbo.ConsumptionPay.PayWay, dbo.Retail.[Count], 
                                               dbo.Retail.InPrice, dbo.Retail.OutPrice, dbo.Retail.Discount, 
                                              dbo.Retail.RetailDate, dbo.InStorageHistory.TypeCode, dbo.InStorageHistory.Name, 
                                              dbo.InStorageHistory.LicenseTitle,  InStorageHistory.BatchNumber,
                                              InStorageHistory.ProductionFactoryCode,
                                               ( select top 1  Standards from  InStorageHistory where  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate) as  Standards,
                                              dbo.InStorageHistory.ProductionFactoryCode,Retail.InStorageDate,
                                              dbo.Consumption.Cost,  dbo.Consumption.RealPay
                                        FROM dbo.Consumption LEFT OUTER JOIN
                                              dbo.ConsumptionPay ON 
                                              dbo.Consumption.ID = dbo.ConsumptionPay.ConsumptionID LEFT OUTER JOIN
                                              dbo.Retail ON dbo.Consumption.ID = dbo.Retail.ConsumptionID LEFT OUTER JOIN
                                              dbo.InStorageHistory ON dbo.Retail.BarCode = dbo.InStorageHistory.BarCode and dbo.Retail.InStorageDate=InStorageHistory.InStorageDate
                                        WHERE (dbo.Consumption.ID LIKE 'X%'{0}) order by dbo.Retail.RetailDate desc,dbo.Consumption.ID";
       /// <summary>
       /// GetParamArr supplies every placeholder, and SqlClient binds by name, so the array built
       /// there need not follow this column order.
       /// </summary>
       private const string SQL_INSERT = @"INSERT INTO Retail(BarCode,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,PriceCode,RetailDate,InStorageDate,SNO,RetailTime)
                                                              VALUES(@BarCode,@Count,@UnitCode,@InPrice,@OutPrice,@ConsumptionID,@Discount,@PriceCode,@RetailDate,@InStorageDate,@SNO,@RetailTime)";

       /// <summary>
       /// Every sale of one bar code across all batches, newest RetailDate first. The Name subquery
       /// must find at most one MdcRoom row per bar code, or SQL Server raises an error for the
       /// scalar subquery.
       /// </summary>
       private const string SQL_SELECT_BARCODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                 (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,
                                                 BarCode,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode order by RetailDate desc";

       /// <summary>
       /// Lines of one consumption, joined inner to Consumption and MdcRoom, so a retail line whose
       /// bar code has no MdcRoom row is left out. The PayWay name uses the highest PayWay code of
       /// that consumption. PayWayCode takes whichever ConsumptionPay row the server returns first,
       /// so with several payment rows the two columns can refer to different codes.
       /// </summary>
       private const string SQL_SELECT_CONSUMPID = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,                                                          
                                                           (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=(select top 1 PayWay from ConsumptionPay where ConsumptionPay.ConsumptionID=Retail.ConsumptionID order by PayWay desc))) as PayWay,  
                                                           (select top 1 PayWay from ConsumptionPay where ConsumptionPay.ConsumptionID=Retail.ConsumptionID) as PayWayCode,                                        
                                                           Consumption.Worker  as RetailWorker,  MdcRoom.Name as Name, MdcRoom.IsFraction as IsFraction,  MdcRoom.FractionBase as FractionBase,       
                                                 Retail.BarCode,Count,Retail.UnitCode,InPrice,OutPrice,Retail.ConsumptionID,Retail.Discount,RetailDate from Retail ,Consumption,MdcRoom where (Retail.BarCode = MdcRoom.BarCode and Consumption.ID=Retail.ConsumptionID) and ConsumptionID=@ConsumptionID";
       /// <summary>
       /// Overwrites Count on every row that matches the bar code and consumption, across all
       /// batches of that bar code. No row is removed, even when the new count is zero.
       /// </summary>
       private const string SQL_UPDATE = @"UPDATE  Retail SET Count=@Count WHERE BarCode=@BarCode and ConsumptionID=@ConsumptionID";

        
       /// <summary>
       /// All sales of one batch, identified by BarCode plus InStorageDate, whatever the
       /// consumption ID; the rows come in no fixed order.
       /// </summary>
       private const string SQL_SELECT_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                        BarCode,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode and InStorageDate=@InStorageDate";

       /// <summary>
       /// The inner join on Consumption drops lines that have no consumption row. The left join
       /// keeps lines whose bar code has no MdcRoom entry, with null name, standards and type
       /// columns.
       /// </summary>
       private const string SQL_SELECT_RETAILLIST = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                               (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                                (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,                                                              
                                                                Retail.BarCode, Retail.[Count],  Retail.InPrice, 
                                                              Retail.OutPrice, Retail.Discount, Retail.RetailDate, 
                                                               MdcRoom.Name, MdcRoom.LicenseTitle, ConsumptionID,
                                                              MdcRoom.Standards,Consumption.Amount, Consumption.Worker
                                                        FROM Retail INNER JOIN
                                                              Consumption ON 
                                                              Retail.ConsumptionID = Consumption.ID LEFT OUTER JOIN
                                                              MdcRoom ON Retail.BarCode = MdcRoom.BarCode
                                                          where ConsumptionID=@ConsumptionID";

       /// <summary>
       /// Removes every row of Retail, not only one batch. Only rows copied to TempRetail by a
       /// backup can be put back, through RestoreCurBatch.
       /// </summary>
       private const string SQL_DELETE = "truncate table Retail";

       /// <summary>
       /// One batch, filtered to consumption IDs that start with the given prefix, newest first. An
       /// empty prefix makes the pattern '%', which matches every non-null ConsumptionID.
       /// </summary>
       private const string SQL_SELECT_TYPE_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=Retail.PriceCode)) as PriceName,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                       (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,  
                                                      BarCode,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode and InStorageDate=@InStorageDate and ConsumptionID like @PreConsumptionIDCode + '%' order by RetailDate desc";

       /// <summary>
       /// The same batch lookup limited to IDs starting with 'PX', returning Count negated as
       /// CheckCount, e.g. a stored 3 reads as -3 and a stored -3 reads as 3.
       /// </summary>
       private const string SQL_SELECT_CHECK_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                       (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,
                                                        BarCode,-Count as CheckCount,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode and InStorageDate=@InStorageDate and ConsumptionID like 'PX%'";

      
       /// <summary>
       /// A batch lookup limited to 'CX' IDs. The left join keeps lines without an OutContactShop
       /// row, with a null ContactShopName, while a consumption with several OutContactShop rows
       /// repeats its line once per row. The store name comes from characters 3 and 4 of the ID, as
       /// in SQL_OUT_FIND.
       /// </summary>
       private const string SQL_SELECT_OUT_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                       (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,  
                                                        (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+Substring(Retail.ConsumptionID,3,2))) as OutStorageName,                                                        
                                                        BarCode,Count ,UnitCode,InPrice,OutPrice,Retail.ConsumptionID,RetailDate,InStorageDate 
                                                        from dbo.Retail LEFT OUTER JOIN    dbo.OutContactShop ON 
                                                        dbo.Retail.ConsumptionID = dbo.OutContactShop.ConsumptionID where BarCode=@BarCode and InStorageDate=@InStorageDate and Retail.ConsumptionID like 'CX%'";


       /// <summary>
       /// An aggregate without GROUP BY always returns exactly one row. SellCount is the number of
       /// matching lines and SellSum is their Count total, with isnull turning the empty case into
       /// 0. For example, no sales gives 0 and 0, and lines of 2 and 5 give 2 and 7.
       /// </summary>
       private const string SQL_SUM_TYPE_BATCH = @"SELECT count(* ) as SellCount,isnull(sum(Count),0) as SellSum from dbo.Retail where BarCode=@BarCode and InStorageDate=@InStorageDate and Retail.ConsumptionID like @PreConsumptionIDCode + '%'";
          //备份临时药库
       private const string SQL_BACKUP_RETAIL_BATCH = @"select distinct Retail.* into TempRetail from Retail ,MdcBatch where Retail.BarCode=MdcBatch.BarCode and Retail.InStorageDate=MdcBatch.InStorageDate";

       /// <summary>
       /// Checks sysobjects first, so running it when TempRetail is absent does nothing instead of
       /// failing.
       /// </summary>
       private const string SQL_DROP_RETAIL_BATCH = @"if exists(select   *   from  sysobjects  where   name='TempRetail') drop table TempRetail";
       /// <summary>
       /// Appends all TempRetail rows by column position, which lines up because TempRetail was
       /// created from Retail.*. Rows already in Retail are kept, so a restore into a non-empty
       /// table adds to what is there.
       /// </summary>
       private const string SQL_RESTORE_RETAIL_BATCH = @"insert   into Retail   select *  from TempRetail";
      
  
     #endregion
        //取批次信息
       public DataTable GetSumRetail(string barCode, DateTime inDate,string preConsumptionIDCode)
       {
           SqlParameter param_barCode = new SqlParameter("@BarCode", System.Data.SqlDbType.VarChar, 20);
           param_barCode.Value = barCode;
           SqlParameter param_inStorageDate = new SqlParameter("@InStorageDate", System.Data.SqlDbType.DateTime);
           param_inStorageDate.Value = inDate;
           SqlParameter param_preCode = new SqlParameter("@PreConsumptionIDCode", System.Data.SqlDbType.VarChar, 18);
           // A null prefix becomes empty, so the pattern is '%' and every sale of the batch that
           // has a ConsumptionID is counted.
           param_preCode.Value = preConsumptionIDCode ?? string.Empty;
           SqlParameter[] paramArr = new SqlParameter[] { param_barCode, param_inStorageDate, param_preCode };
         // The result always has exactly one row, so SellCount and SellSum can be read from row 0.
         DataTable dtResult = CP_DB.ExecuteDataTable(SQL_SUM_TYPE_BATCH, paramArr);
         return dtResult;
       }
       #region 出库查询
       public DataTable FindOutStorage(string where)
       {
           // The where text goes into the query verbatim, so it must be valid SQL that begins with
           // a connective such as an and clause on RetailDate; an empty string returns every CX
           // line.
           DataTable dtResult = CP_DB.ExecuteDataTable(string.Format(SQL_OUT_FIND, where));
           return dtResult;

       }
       #endregion

       #region 销售查询
       public DataTable FindSell(string where)
       {
           // Follows the same splicing rule as FindOutStorage, applied after SQL_FIND's X prefix
           // test; an empty string returns every matching consumption.
           DataTable dtResult = CP_DB.ExecuteDataTable(string.Format(SQL_FIND, where));
           return dtResult;

       }
       #endregion
       #region  
       /// <summary>
       /// 取零售药品
       /// </summary>
       public DataTable GetRetailList(string consumptionID)
       {
           // Returns the listed lines of one consumption; an ID with no lines yields no rows.
           SqlParameter param_consumptionID = new SqlParameter("@ConsumptionID", System.Data.SqlDbType.VarChar, 18);
           param_consumptionID.Value = consumptionID; 
           SqlParameter[] paramArr = new SqlParameter[] { param_consumptionID};
           return CP_DB.ExecuteDataTable(SQL_SELECT_RETAILLIST, paramArr);  

       }
        #endregion
       #region 删除药品

       /// <summary>
       /// Sets a new Count rather than deleting rows, so a count of zero leaves the matching rows
       /// in place with Count 0.
       /// </summary>
       public int Update(string barCode,string consumptionID,int count)
       {
           //--------获取参数
           SqlParameter param_barCode = new SqlParameter("@BarCode", System.Data.SqlDbType.VarChar, 20);
           param_barCode.Value = barCode;
           SqlParameter param_consumptionID = new SqlParameter("@ConsumptionID", System.Data.SqlDbType.VarChar, 18);
           param_consumptionID.Value = consumptionID;
           SqlParameter param_count = new SqlParameter("@Count", System.Data.SqlDbType.Int);
           param_count.Value = count;
  
          //--------组装参数
           SqlParameter[] paramArr = new SqlParameter[]{ 
               param_barCode,param_consumptionID,param_count
            };

          // Every row with this bar code and consumption is changed, whatever its InStorageDate.
          return CP_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_UPDATE , paramArr);
       }


       #endregion

       #region   参数--药库
       /// <summary>
       /// Builds the twelve parameters that SQL_INSERT names: one for each Retail field it stores,
       /// plus RetailTime. A fresh array is built on each call because a SqlParameter cannot belong
       /// to two commands at once.
       /// </summary>
       private SqlParameter[] GetParamArr(Retail retail)
       {
              //定义参数
           SqlParameter param_BarCode = new SqlParameter("@BarCode", System.Data.SqlDbType.VarChar, 20);
           param_BarCode.Value = retail.BarCode;

           SqlParameter param_Count = new SqlParameter("@Count", System.Data.SqlDbType.Int);
           param_Count.Value = retail.Count;

           SqlParameter param_UnitCode = new SqlParameter("@UnitCode", System.Data.SqlDbType.VarChar, 8);
           param_UnitCode.Value = retail.UnitCode;

           // InPrice and OutPrice are sent as Float, a double-precision type, so prices are stored
           // as binary floating point rather than exact decimals.
           SqlParameter param_InPrice = new SqlParameter("@InPrice", System.Data.SqlDbType.Float);
           param_InPrice.Value = retail.InPrice;

           SqlParameter param_OutPrice = new SqlParameter("@OutPrice", System.Data.SqlDbType.Float);
           param_OutPrice.Value = retail.OutPrice;

           SqlParameter param_ConsumptionID = new SqlParameter("@ConsumptionID", System.Data.SqlDbType.VarChar, 18);
           param_ConsumptionID.Value = retail.ConsumptionID;

           SqlParameter param_RetailDate = new SqlParameter("@RetailDate", System.Data.SqlDbType.DateTime);
           param_RetailDate.Value = retail.RetailDate;

           SqlParameter param_InStorageDate = new SqlParameter("@InStorageDate", System.Data.SqlDbType.DateTime);
           param_InStorageDate.Value = retail.InStorageDate;


           // Discount is SmallInt, so retail.Discount must fit in -32768 to 32767 when the command
           // runs.
           SqlParameter param_Discount = new SqlParameter("@Discount", System.Data.SqlDbType.SmallInt);
           param_Discount.Value = retail.Discount;

           SqlParameter param_PriceCode = new SqlParameter("@PriceCode", System.Data.SqlDbType.VarChar,8);
           param_PriceCode.Value = retail.PriceCode;

           SqlParameter param_sNO = new SqlParameter("@SNO", System.Data.SqlDbType.VarChar, 2);
           param_sNO.Value = retail.SNO;
           
           SqlParameter param_RetailTime = new SqlParameter("@RetailTime", System.Data.SqlDbType.DateTime);
           // RetailTime takes this machine's local time when the array is built, not a value from
           // retail, while RetailDate keeps whatever the caller set.
           param_RetailTime.Value = DateTime.Now;
           

           // This order differs from the VALUES list; binding is by name, so only the names must
           // match.
           SqlParameter[] paramArr = new SqlParameter[]{
               param_BarCode,param_Count,param_UnitCode,param_InPrice,param_OutPrice,param_ConsumptionID,param_RetailDate,param_PriceCode,
               param_Discount,param_InStorageDate,param_sNO,param_RetailTime
            };

           return paramArr;


       }
     #endregion

       #region 查询药品
       /// <summary>
       /// All sales of one batch. inDate has to equal the stored InStorageDate to datetime
       /// precision for the batch to match.
       /// </summary>
       public DataTable GetRetail(string barCode, DateTime inDate)
       {
           SqlParameter param_barCode = new SqlParameter("@BarCode", System.Data.SqlDbType.VarChar, 20);
           param_barCode.Value = barCode;
           SqlParameter param_inStorageDate = new SqlParameter("@InStorageDate", System.Data.SqlDbType.DateTime);
           param_inStorageDate.Value = inDate;
           SqlParameter[] paramArr = new SqlParameter[] { param_barCode, param_inStorageDate };
           return CP_DB.ExecuteDataTable(SQL_SELECT_BATCH, paramArr);  
       }
       /// <summary>
       /// Returns the PX lines of one batch with their counts sign-flipped in CheckCount.
       /// </summary>
       public DataTable GetCheckRetail(string barCode, DateTime inDate)
       {
           SqlParameter param_barCode = new SqlParameter("@BarCode", System.Data.SqlDbType.VarChar, 20);
           param_barCode.Value = barCode;
           SqlParameter param_inStorageDate = new SqlParameter("@InStorageDate", System.Data.SqlDbType.DateTime);
           param_inStorageDate.Value = inDate;
           SqlParameter[] paramArr = new SqlParameter[] { param_barCode, param_inStorageDate };
           DateTime dt = DateTime.Now;
           DataTable dt1 = CP_DB.ExecuteDataTable(SQL_SELECT_CHECK_BATCH, paramArr);
           return dt1;

       }

       /// <summary>
       /// Returns the CX lines of one batch, with contact shop and store names resolved.
       /// </summary>
       public DataTable GetOutRetail(string barCode, DateTime inDate)
       {
           SqlParameter param_barCode = new SqlParameter("@BarCode", System.Data.SqlDbType.VarChar, 20);
           param_barCode.Value = barCode;
           SqlParameter param_inStorageDate = new SqlParameter("@InStorageDate", System.Data.SqlDbType.DateTime);
           param_inStorageDate.Value = inDate;
           SqlParameter[] paramArr = new SqlParameter[] { param_barCode, param_inStorageDate };
           DateTime dt = DateTime.Now;
           DataTable dt1 = CP_DB.ExecuteDataTable(SQL_SELECT_OUT_BATCH, paramArr);
           return dt1;

       }
       #endregion

       #region  
       /// <summary>
       /// 检索药品
       /// </summary>
       public DataTable GetRetail(string barCode,DateTime inDate, string preConsumptionIDCode)
       {
           // Returns the lines themselves rather than the totals GetSumRetail gives, newest first,
           // with price and product names; a null prefix matches every line of the batch.
           SqlParameter param_barCode = new SqlParameter("@BarCode", System.Data.SqlDbType.VarChar,20);
           param_barCode.Value = barCode;
           SqlParameter param_inStorageDate = new SqlParameter("@InStorageDate", System.Data.SqlDbType.DateTime);
           param_inStorageDate.Value = inDate;
           SqlParameter param_preCode = new SqlParameter("@PreConsumptionIDCode", System.Data.SqlDbType.VarChar, 18);
           param_preCode.Value = preConsumptionIDCode ?? string.Empty;
           SqlParameter[] paramArr = new SqlParameter[] { param_barCode,param_inStorageDate,param_preCode };
           DateTime dt = DateTime.Now;
           DataTable dt1 = CP_DB.ExecuteDataTable(SQL_SELECT_TYPE_BATCH,paramArr );
             return dt1;   

       }
      #endregion
   

       #region 查询药品
       /// <summary>
       /// Sales of one bar code over every batch, newest first.
       /// </summary>
       public DataTable GetRetail(string barCode)
       {
           SqlParameter param_barCode = new SqlParameter("@BarCode", System.Data.SqlDbType.VarChar, 20);
           param_barCode.Value = barCode;
           SqlParameter[] paramArr = new SqlParameter[] { param_barCode };
           return CP_DB.ExecuteDataTable(SQL_SELECT_BARCODE, paramArr);  

       }
       #endregion
       #region  查询离开库药品

       /// <summary>
       /// Lines of one consumption with payment and product details; lines whose bar code has no
       /// MdcRoom row are not returned.
       /// </summary>
       public DataTable GetReturnMedicine(string consumptionID)
       {
           SqlParameter param_consumptionID = new SqlParameter("@ConsumptionID", System.Data.SqlDbType.VarChar, 18);
           param_consumptionID.Value = consumptionID; 
           SqlParameter[] paramArr = new SqlParameter[] { param_consumptionID };
           return CP_DB.ExecuteDataTable(SQL_SELECT_CONSUMPID, paramArr);     

       }
       #endregion

       #region   插入药库
       /// <summary>
       /// Adds one Retail row from retail, stamping RetailTime with the current time.
       /// </summary>
       public int Insert(Retail retail)
       {

           return CP_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_INSERT, GetParamArr(retail));
       }
       #endregion
       #region 删除药库
       /// <summary>
       /// Empties the whole Retail table; afterwards only rows held in TempRetail can be put back.
       /// </summary>
       public int Delete()
       {
           return CP_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DELETE);
       }
       #endregion

       #region 批次备份
       /// <summary>
       /// Copies into a new TempRetail table each distinct Retail row whose batch appears in
       /// MdcBatch. SELECT INTO creates the table and fails if it already exists, so DropCurBatch
       /// has to run first.
       /// </summary>
       public int BackUpCurBatch()
       {
           return CP_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_BACKUP_RETAIL_BATCH);
       }
       /// <summary>
       /// Needs TempRetail from an earlier backup; without that table the statement fails.
       /// </summary>
       public int RestoreCurBatch()
       {
           return CP_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_RESTORE_RETAIL_BATCH);
       }
       /// <summary>
       /// Does nothing when TempRetail is absent, so it can come before every backup.
       /// </summary>
       public int DropCurBatch()
       {
           return CP_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DROP_RETAIL_BATCH);
       }
       #endregion

    }
}
