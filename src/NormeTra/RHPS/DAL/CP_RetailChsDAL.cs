/*
 * Reads and writes rows of the RetailChs table, where each row records a count of one item batch
 * (ChsMdcID plus InStorageDate) under a consumption ID, with its unit, prices and discount. The
 * queries add display names by looking up BaseInfo rows by MdsType, NodeType and Code, and return
 * DataTables through CP_DB. The leading letters of the consumption ID choose which movements a
 * query sees: 'Z%', 'CZ%', 'PZ%', or a prefix the caller supplies. Two search methods splice
 * caller text into the WHERE clause, while the rest bind SqlParameters. The backup, restore and
 * drop methods share the TempRetailChs table and must run in that order.
 */
using System;
using System.Linq;
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.DBUtility;
using System.Data.SqlClient;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// Holds no instance state; each method builds its own parameters and runs one statement, so
    /// instances are interchangeable.
    /// </summary>
    public class CP_RetailChsDAL
    {
        /// <summary>
        /// Lists outgoing rows whose consumption ID starts with 'CZ'. OutStorageName is found by
        /// taking characters 3 and 4 of the ID (SQL Substring is 1-based) and prefixing '0000'; for
        /// an ID beginning 'CZ07', the CK code looked up is '000007'. RealPay is Count times
        /// OutPrice, so 3 at 2.5 gives 7.5. The RIGHT join keeps retail rows that have no
        /// OutContactShop entry, leaving ContactShopName null for them.
        /// </summary>
        private const string SQL_OUT_FIND = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+Substring(Consumption.ID,3,2))) as OutStorageName,
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea,
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,     
                                                  dbo.Consumption.ID, dbo.RetailChs.InStorageDate, dbo.RetailChs.ConsumptionID, 
                                                  dbo.OutContactShop.ContactShopCode, dbo.Consumption.Worker, 
                                                  dbo.RetailChs.[Count], dbo.RetailChs.ChsMdcID, dbo.RetailChs.InPrice, 
                                                  dbo.RetailChs.OutPrice, dbo.RetailChs.RetailDate, dbo.InChsStorageHistory.Name, 
                                                  dbo.InChsStorageHistory.TypeCode, dbo.InChsStorageHistory.Standards,dbo.RetailChs.[Count]*dbo.RetailChs.OutPrice as RealPay
                                             FROM dbo.OutContactShop RIGHT OUTER JOIN
                                                  dbo.RetailChs ON 
                                                  dbo.OutContactShop.ConsumptionID = dbo.RetailChs.ConsumptionID LEFT OUTER JOIN
                                                  dbo.InChsStorageHistory ON 
                                                  dbo.RetailChs.ChsMdcID = dbo.InChsStorageHistory.ChsMdcID AND 
                                                  dbo.RetailChs.InStorageDate = dbo.InChsStorageHistory.InStorageDate LEFT OUTER JOIN
                                                  dbo.Consumption ON dbo.RetailChs.ConsumptionID = dbo.Consumption.ID
                                                   WHERE (dbo.Consumption.ID LIKE 'CZ%'{0} ) order by dbo.RetailChs.RetailDate desc,dbo.RetailChs.ConsumptionID";
        /// <summary>
        /// Lists sales whose consumption ID starts with 'Z'. ConsumptionPay is RIGHT joined to the
        /// consumption, so a consumption with two pay rows repeats each of its retail rows once per
        /// pay row. A consumption with no retail rows still appears, with null RetailChs columns.
        /// The {0} slot sits inside the parentheses after the LIKE test, so any filter text must
        /// start with a connective such as ' and ', or be empty.
        /// </summary>
        private const string SQL_FIND = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                        (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=ConsumptionPay.PayWay)) as PayWayName,
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea,
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                        dbo.RetailChs.ChsMdcID, dbo.Consumption.Worker,Consumption.IsPrescribe, 
                                              dbo.RetailChs.ConsumptionID, dbo.InChsStorageHistory.TypeCode, 
                                              dbo.InChsStorageHistory.Name, dbo.InChsStorageHistory.Standards, 
                                              dbo.InChsStorageHistory.ProductionAreaCode, RetailChs.InStorageDate,
                                              dbo.InChsStorageHistory.SupplyFactoryCode, dbo.RetailChs.UnitCode, 
                                              dbo.RetailChs.InPrice, dbo.RetailChs.OutPrice, dbo.RetailChs.Discount, 
                                              dbo.RetailChs.RetailDate, dbo.ConsumptionPay.PayWay, dbo.RetailChs.[Count]
                                        FROM dbo.ConsumptionPay RIGHT OUTER JOIN
                                              dbo.Consumption LEFT OUTER JOIN
                                              dbo.RetailChs LEFT OUTER JOIN
                                              dbo.InChsStorageHistory ON 
                                              dbo.RetailChs.InStorageDate = dbo.InChsStorageHistory.InStorageDate AND 
                                              dbo.RetailChs.ChsMdcID = dbo.InChsStorageHistory.ChsMdcID ON 
                                              dbo.Consumption.ID = dbo.RetailChs.ConsumptionID ON 
                                              dbo.ConsumptionPay.ConsumptionID = dbo.Consumption.ID
                                        WHERE (dbo.Consumption.ID LIKE 'Z%'{0} ) order by dbo.RetailChs.RetailDate desc,dbo.RetailChs.ConsumptionID";
        /// <summary>
        /// ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,PriceCode,RetailDate,InStorageDate,RetailTime
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO RetailChs(ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,PriceCode,RetailDate,InStorageDate,RetailTime)
                                                              VALUES(@ChsMdcID,@Count,@UnitCode,@InPrice,@OutPrice,@ConsumptionID,@Discount,@PriceCode,@RetailDate,@InStorageDate,@RetailTime)";


        /// <summary>
        /// Returns every sale of one item across all batches, newest RetailDate first, with the
        /// item name taken from MdcChsRoom by ID.
        /// </summary>
        private const string SQL_SELECT_ID = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                 (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,
                                                 ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID order by RetailDate desc";
        /// <summary>
        /// The comma joins act as inner joins, so a retail row is dropped when no Consumption row
        /// or no MdcRoom row with the same ChsMdcID exists. PayWay names only one payment method:
        /// the highest PayWay code among that consumption's ConsumptionPay rows, chosen by top 1
        /// with descending order.
        /// </summary>
        private const string SQL_SELECT_CONSUMPID = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,                                                          
                                                           (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=(select top 1 PayWay from ConsumptionPay where ConsumptionPay.ConsumptionID=RetailChs.ConsumptionID order by PayWay desc))) as PayWay,                                       
                                                           Consumption.Worker  as RetailWorker,  MdcRoom.Name as Name, MdcRoom.IsFraction as IsFraction,  MdcRoom.FractionBase as FractionBase,       
                                                 RetailChs.ChsMdcID,Count,RetailChs.UnitCode,InPrice,OutPrice,RetailChs.ConsumptionID,RetailChs.Discount,RetailDate,InStorageDate from RetailChs ,Consumption,MdcRoom where (RetailChs.ChsMdcID = MdcRoom.ChsMdcID and Consumption.ID=RetailChs.ConsumptionID) and ConsumptionID=@ConsumptionID";
        /// <summary>
        /// Matches on item and consumption only, not on InStorageDate, so every batch row of that
        /// item in the consumption receives the same Count.
        /// </summary>
        private const string SQL_UPDATE = @"UPDATE  RetailChs SET Count=@Count WHERE ChsMdcID=@ChsMdcID and ConsumptionID=@ConsumptionID";
        /// <summary>
        /// Returns all movements of a single batch of any kind, since no consumption-ID prefix is
        /// tested here.
        /// </summary>
        private const string SQL_SELECT_CHSBATCH = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,
                                                        ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate";
        /// <summary>
        /// Consumption is inner joined, so retail rows without a matching consumption are omitted.
        /// MdcChsRoom is left joined, so the name and standards come back null for items missing
        /// there.
        /// </summary>
        private const string SQL_SELECT_RETAILLIST = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                               (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                                (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,                                                              
                                                                RetailChs.ChsMdcID, RetailChs.[Count],  RetailChs.InPrice, 
                                                              RetailChs.OutPrice, RetailChs.Discount, RetailChs.RetailDate, 
                                                               MdcChsRoom.Name, ConsumptionID,
                                                              MdcChsRoom.Standards,Consumption.Amount, Consumption.Worker
                                                        FROM RetailChs INNER JOIN
                                                              Consumption ON 
                                                              RetailChs.ConsumptionID = Consumption.ID LEFT OUTER JOIN
                                                              MdcChsRoom ON RetailChs.ChsMdcID = MdcChsRoom.ID
                                                        where ConsumptionID=@ConsumptionID";
        /// <summary>
        /// Removes every row of RetailChs, not only those of one batch or consumption.
        /// </summary>
        private const string SQL_DELETE = @"truncate table RetailChs";
        private const string SQL_SELECT_TYPE_CHSBATCH = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                          (select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=RetailChs.PriceCode)) as PriceName,
                                                          (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,
                                                          (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,
                                                        ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and ConsumptionID like @PreConsumptionIDCode + '%'";
        /// <summary>
        /// Restricts the batch to 'PZ' consumptions and reports the negated Count as CheckCount, so
        /// a stored Count of -4 is returned as 4.
        /// </summary>
        private const string SQL_SELECT_CHECK_CHSBATCH = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,
                                                        (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,
                                                        ChsMdcID,-Count as CheckCount,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and ConsumptionID like 'PZ%'";
        /// <summary>
        /// Restricts the batch to 'CZ' consumptions and builds OutStorageName from characters 3 and
        /// 4 of the ID, as the out-find query does. The left join keeps rows that have no contact
        /// shop.
        /// </summary>
        private const string SQL_SELECT_OUT_CHSBATCH = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,
                                                        (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,
                                                          (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+Substring(RetailChs.ConsumptionID,3,2))) as OutStorageName,                                                       
                                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName, 
                                                        ChsMdcID,Count,UnitCode,InPrice,OutPrice,RetailChs.ConsumptionID,Discount,RetailDate,InStorageDate 
                                                        FROM dbo.RetailChs LEFT OUTER JOIN   dbo.OutContactShop ON 
                                                        dbo.RetailChs.ConsumptionID = dbo.OutContactShop.ConsumptionID where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and dbo.RetailChs.ConsumptionID like 'CZ%'";
        /// <summary>
        /// Being an aggregate without GROUP BY, this always yields exactly one row. With no
        /// matches, SellCount is 0 and isnull turns the null sum into SellSum 0; rows with Counts
        /// of 2 and 5 give SellCount 2 and SellSum 7.
        /// </summary>
        private const string SQL_SUM_TYPE_CHSBATCH = @"SELECT count(* ) as SellCount, isnull(sum(Count),0) as SellSum  from RetailChs where  ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and ConsumptionID like @PreConsumptionIDCode + '%'";

        /// <summary>
        /// SELECT INTO creates TempRetailChs, so the statement fails if that table already exists.
        /// It copies only retail rows whose item and InStorageDate match a MdcChsBatch row.
        /// DISTINCT prevents several matching batch rows from copying one retail row more than
        /// once.
        /// </summary>
        private const string SQL_BACKUP_RETAIL_BATCH = "select distinct RetailChs.* into TempRetailChs from RetailChs ,MdcChsBatch where RetailChs.ChsMdcID=MdcChsBatch.ID and RetailChs.InStorageDate=MdcChsBatch.InStorageDate";
        /// <summary>
        /// Checks sysobjects by name first, so running it when TempRetailChs is absent does nothing
        /// instead of raising an error.
        /// </summary>
        private const string SQL_DROP_RETAIL_BATCH = " if exists(select   *   from  sysobjects  where   name='TempRetailChs') drop table TempRetailChs";
        /// <summary>
        /// Relies on TempRetailChs having RetailChs' own column order, which holds because the
        /// backup created it with RetailChs.*.
        /// </summary>
        private const string SQL_RESTORE_RETAIL_BATCH = "insert   into RetailChs   select *  from TempRetailChs";
        #region GetSumRetailChs

        /// <summary>
        /// Returns the one-row count and quantity total for a batch, limited to consumption IDs
        /// that begin with the given prefix.
        /// </summary>
        public DataTable GetSumRetailChs(string chsMdcID, DateTime inDate,string preConsumptionIDCode)
        {
            SqlParameter paramMdcId = new SqlParameter("@ChsMdcID", SqlDbType.VarChar, 10);
            paramMdcId.Value = chsMdcID;
            SqlParameter paramInDate = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            paramInDate.Value = inDate;
            SqlParameter paramPreCode = new SqlParameter("@PreConsumptionIDCode", SqlDbType.VarChar, 18);
            // A null prefix becomes an empty string, which widens the LIKE filter to all
            // consumption IDs instead of binding a null that would match nothing.
            paramPreCode.Value = preConsumptionIDCode ?? string.Empty;
            SqlParameter[] param = new SqlParameter[3] { paramMdcId, paramInDate, paramPreCode };
            return CP_DB.ExecuteDataTable(SQL_SUM_TYPE_CHSBATCH, param);
        }
        #endregion
        #region FindOutChsStorage
        /// <summary>
        /// The where text is inserted verbatim into SQL_OUT_FIND after the 'CZ%' test, and no
        /// parameters are bound, so any values must already be written into that text.
        /// </summary>
        public DataTable FindOutChsStorage(string where)
        {
            return CP_DB.ExecuteDataTable(string.Format(SQL_OUT_FIND, where), null);
        }
        #endregion

        #region FindRetailChsStorage
        /// <summary>
        /// The text is formatted into SQL_FIND in the same way, after the 'Z%' test, again with no
        /// parameters.
        /// </summary>
        public DataTable FindRetailChs(string where)
        {
            return CP_DB.ExecuteDataTable(string.Format(SQL_FIND, where), null);
        }
        #endregion

        #region GetRetailChsList
        /// <summary>
        /// Returns the lines of one consumption together with its Amount and Worker, which repeat
        /// on every line.
        /// </summary>
        public DataTable GetRetailChsList(string consumptionID)
        {
            SqlParameter paramConsumptionId = new SqlParameter("@ConsumptionID", SqlDbType.VarChar, 18);
            paramConsumptionId.Value = consumptionID;
            SqlParameter[] param = new SqlParameter[1] { paramConsumptionId };
            return CP_DB.ExecuteDataTable(SQL_SELECT_RETAILLIST, param);
        }
        #endregion
        #region 根据批次GetRetailChs
        /// <summary>
        /// Returns every movement of a single batch, regardless of consumption prefix.
        /// </summary>
        public DataTable GetRetailChs(string chsMdcID, DateTime inDate)
        {
            SqlParameter paramMdcId = new SqlParameter("@ChsMdcID", SqlDbType.VarChar, 10);
            paramMdcId.Value = chsMdcID;
            SqlParameter paramInDate = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            paramInDate.Value = inDate;
            SqlParameter[] param = new SqlParameter[2] { paramMdcId, paramInDate };
            return CP_DB.ExecuteDataTable(SQL_SELECT_CHSBATCH, param);
        }
        /// <summary>
        /// Returns a batch's 'PZ' rows with the count sign reversed in CheckCount.
        /// </summary>
        public DataTable GetCheckRetailChs(string chsMdcID, DateTime inDate)
        {
            SqlParameter paramMdcId = new SqlParameter("@ChsMdcID", SqlDbType.VarChar, 10);
            paramMdcId.Value = chsMdcID;
            SqlParameter paramInDate = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            paramInDate.Value = inDate;
            SqlParameter[] param = new SqlParameter[2] { paramMdcId, paramInDate };
            DataTable tbl= CP_DB.ExecuteDataTable(SQL_SELECT_CHECK_CHSBATCH, param);
            return tbl;
        }
        /// <summary>
        /// Returns a batch's 'CZ' outgoing rows with storage and contact shop names.
        /// </summary>
        public DataTable GetOutRetailChs(string chsMdcID, DateTime inDate)
        {
            SqlParameter paramMdcId = new SqlParameter("@ChsMdcID", SqlDbType.VarChar, 10);
            paramMdcId.Value = chsMdcID;
            SqlParameter paramInDate = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            paramInDate.Value = inDate;
            SqlParameter[] param = new SqlParameter[2] { paramMdcId, paramInDate };
            DataTable tbl = CP_DB.ExecuteDataTable(SQL_SELECT_OUT_CHSBATCH, param);
            return tbl;
        }

        /// <summary>
        /// Returns a batch's rows for consumption IDs starting with the prefix, and adds PriceName
        /// from the JG lookup. This is the row-level counterpart of GetSumRetailChs.
        /// </summary>
        public DataTable GetRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
        {
            SqlParameter paramMdcId = new SqlParameter("@ChsMdcID", SqlDbType.VarChar, 20);
            paramMdcId.Value = chsMdcID;
            SqlParameter paramInDate = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            paramInDate.Value = inDate;
            SqlParameter paramPreCode = new SqlParameter("@PreConsumptionIDCode", SqlDbType.VarChar, 18);
            // As in GetSumRetailChs, a null prefix becomes an empty string so the LIKE matches
            // every ID.
            paramPreCode.Value = preConsumptionIDCode ?? string.Empty;
            SqlParameter[] param = new SqlParameter[3] { paramMdcId, paramInDate, paramPreCode };
            DataTable tbl = CP_DB.ExecuteDataTable(SQL_SELECT_TYPE_CHSBATCH, param);
            return tbl;
        }
        #endregion

        /// <summary>
        /// Returns what CP_DB.ExecuteNonQuery reports, which is the rows-affected count for the
        /// UPDATE. The new count replaces the old value rather than being added to it.
        /// </summary>
        public int Update(string chsMdcID, string consumptionID, int count)
        {
            SqlParameter paramMdcId = new SqlParameter("@ChsMdcID", SqlDbType.VarChar, 20);
            paramMdcId.Value = chsMdcID;

            SqlParameter paramConsumptionId = new SqlParameter("@ConsumptionID", SqlDbType.VarChar, 18);
            paramConsumptionId.Value = consumptionID;

            SqlParameter paramCount = new SqlParameter("@Count", SqlDbType.Int);
            paramCount.Value = count;

            SqlParameter[] param = new SqlParameter[3] { paramMdcId, paramConsumptionId, paramCount };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, param);
        }

        /// <summary>
        /// Builds one named parameter for each placeholder in SQL_INSERT. Because SqlClient binds
        /// text-command parameters by name, the array order does not need to match the column list.
        /// </summary>
        private SqlParameter[] GetParamArr(RetailChs retail)
        {
            SqlParameter paramChsMdcId = new SqlParameter("@ChsMdcID", SqlDbType.VarChar, 20);
            paramChsMdcId.Value = retail.ChsMdcID;
            SqlParameter paramCount = new SqlParameter("@Count", SqlDbType.Int);
            paramCount.Value = retail.Count;
            SqlParameter paramUnitCode = new SqlParameter("@UnitCode", SqlDbType.VarChar, 8);
            paramUnitCode.Value = retail.UnitCode;
            SqlParameter paramInPrice = new SqlParameter("@InPrice", SqlDbType.Float);
            paramInPrice.Value = retail.InPrice;
            SqlParameter paramOutPrice = new SqlParameter("@OutPrice", SqlDbType.Float);
            paramOutPrice.Value = retail.OutPrice;
            SqlParameter paramConsumptionId = new SqlParameter("@ConsumptionID", SqlDbType.VarChar, 18);
            paramConsumptionId.Value = retail.ConsumptionID;
            SqlParameter paramStockDate = new SqlParameter("@RetailDate", SqlDbType.DateTime);
            paramStockDate.Value = retail.RetailDate;
            SqlParameter paramDiscount = new SqlParameter("@Discount", SqlDbType.SmallInt);
            paramDiscount.Value = retail.Discount;
            SqlParameter paramInStockDate = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            paramInStockDate.Value = retail.InStorageDate;
            SqlParameter paramPriceCode = new SqlParameter("@PriceCode", SqlDbType.VarChar, 8);
            paramPriceCode.Value = retail.PriceCode;
            SqlParameter paramRatilTime = new SqlParameter("@RetailTime", SqlDbType.DateTime);
            // RetailTime is not taken from the RetailChs object; it is stamped with the local
            // clock at the moment the parameters are built.
            paramRatilTime.Value = DateTime.Now;
            // The array must keep all eleven entries, because SQL_INSERT references each of these
            // names and fails if one is missing.
            SqlParameter[] param = new SqlParameter[11]
                {paramChsMdcId,paramCount,paramUnitCode,paramInPrice,paramOutPrice,paramConsumptionId,paramStockDate,paramPriceCode,paramDiscount,paramInStockDate,paramRatilTime};
            return param;
        }

        /// <summary>
        /// Returns the sale history of one item across all of its batches.
        /// </summary>
        public DataTable GetRetailChs(string chsMdcID)
        {
            SqlParameter paramTypeCode = new SqlParameter("@ChsMdcID", SqlDbType.VarChar, 20);
            paramTypeCode.Value = chsMdcID;
            SqlParameter[] param = new SqlParameter[1] { paramTypeCode };
            return CP_DB.ExecuteDataTable(SQL_SELECT_ID, param);
        }

        /// <summary>
        /// Returns the lines of one consumption with item name, fraction settings, retail worker
        /// and the single PayWay name described at SQL_SELECT_CONSUMPID.
        /// </summary>
        public DataTable GetReturnMedicine(string consumptionID)
        {
            SqlParameter paramConsumption = new SqlParameter("@ConsumptionID", SqlDbType.VarChar, 18);
            paramConsumption.Value = consumptionID;
            SqlParameter[] param = new SqlParameter[1] { paramConsumption };
            return CP_DB.ExecuteDataTable(SQL_SELECT_CONSUMPID, param);
        }

        /// <summary>
        /// Inserts one row built from the given object, with RetailTime set to the current time.
        /// </summary>
        public int Insert(RetailChs retail)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(retail));
        }
        /// <summary>
        /// Empties the whole table; the return value is whatever CP_DB reports for a TRUNCATE.
        /// </summary>
        public int Delete()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        /// <summary>
        /// Fails if TempRetailChs is still present, so DropCurBatch has to run before it.
        /// </summary>
        public int BackUpCurBatch()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_RETAIL_BATCH, null);
        }

        /// <summary>
        /// Appends the backed-up rows without clearing RetailChs first, so the rows it restores
        /// must no longer be in the table. It needs a prior BackUpCurBatch, because TempRetailChs
        /// has to exist.
        /// </summary>
        public int RestoreCurBatch()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_RETAIL_BATCH, null);
        }
        /// <summary>
        /// Removes TempRetailChs if it exists, so a later BackUpCurBatch can create it again.
        /// </summary>
        public int DropCurBatch()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DROP_RETAIL_BATCH, null);
        }
    }
}
