/*
 * Reads and writes RetailChs rows in a Jet/Access database through PS_DB over OleDb. Each row ties
 * a quantity and prices for one item batch to a consumption document ID; a batch is ChsMdcID plus
 * InStorageDate. Read methods build OleDbParameter arrays for one of the SQL constants and pass
 * them to PS_DB.ExecuteDataTable. Write methods pass them to PS_DB.ExecuteNonQuery. Codes are
 * turned into display names by correlated subqueries against BaseInfo, keyed by MdsType and
 * NodeType. The three backup methods share the TempRetailChs table and must run in order: back up,
 * restore while the table exists, then drop it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;
namespace NormeTra.RHPS.DAL
{
	/// <summary>
	/// Jet OleDb binds parameters by position, not by name, so in every method the OleDbParameter
	/// array must list values in the order the @ markers appear in the SQL text. The names only
	/// document intent.
	/// </summary>
	public class PS_RetailChsDAL
	{
		/// <summary>
		/// The caller's filter text goes into {0}, right after the fixed Consumption.ID LIKE 'CZ%'
		/// test, so it must start with its own connector such as ' and ...'. An empty string leaves
		/// only the prefix test. RetailChs drives the joins, but the WHERE on Consumption.ID drops
		/// lines with no Consumption row. OutStorageName looks up '0000' plus characters 3-4 of the
		/// ID, so 'CZ07...' gives '000007'. RealPay is Count times OutPrice, e.g. 3 x 2.5 = 7.5.
		/// </summary>
		private const string SQL_OUT_FIND = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,\r\n" +
                  "                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,\r\n" +
                  "                                                   (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+Mid(Consumption.ID,3,2))) as OutStorageName,\r\n" +
                  "                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea, \r\n" +
                  "                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory, \r\n" +
                  "                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,     \r\n" +
                  "                                                   Consumption.ID,  RetailChs.InStorageDate,  RetailChs.ConsumptionID, \r\n" +
                  "                                                   OutContactShop.ContactShopCode,  Consumption.Worker, \r\n" +
                  "                                                   RetailChs.[Count],  RetailChs.ChsMdcID,  RetailChs.InPrice, \r\n" +
                  "                                                   RetailChs.OutPrice,  RetailChs.RetailDate,  InChsStorageHistory.Name, \r\n" +
                  "                                                   InChsStorageHistory.TypeCode,  InChsStorageHistory.Standards, RetailChs.[Count]* RetailChs.OutPrice as RealPay\r\n" +
                  "                                             FROM  (((OutContactShop RIGHT OUTER JOIN\r\n" +
                  "                                                   RetailChs ON \r\n" +
                  "                                                   OutContactShop.ConsumptionID =  RetailChs.ConsumptionID) LEFT OUTER JOIN\r\n" +
                  "                                                   InChsStorageHistory ON \r\n" +
                  "                                                   RetailChs.ChsMdcID =  InChsStorageHistory.ChsMdcID AND \r\n" +
                  "                                                   RetailChs.InStorageDate =  InChsStorageHistory.InStorageDate) LEFT OUTER JOIN\r\n" +
                  "                                                   Consumption ON  RetailChs.ConsumptionID =  Consumption.ID)\r\n" +
                  "                                                   WHERE ( Consumption.ID LIKE 'CZ%'{0} ) order by  RetailChs.RetailDate desc, RetailChs.ConsumptionID";
		
		/// <summary>
		/// The {0} splice follows the same rule, here after Consumption.ID LIKE 'Z%', which
		/// excludes IDs starting with CZ. Consumption drives the joins, so each item line repeats
		/// once per ConsumptionPay row of its consumption. A consumption with no RetailChs lines
		/// still yields one row with null item columns. Batch history is matched on both
		/// InStorageDate and ChsMdcID, so its columns are null when that exact batch is missing.
		/// </summary>
		private const string SQL_FIND = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,\r\n" +
                  "                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,\r\n" +
                  "                                        (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=ConsumptionPay.PayWay)) as PayWayName,\r\n" +
                  "                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea, \r\n" +
                  "                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory, \r\n" +
                  "                                         RetailChs.ChsMdcID,  Consumption.Worker,Consumption.IsPrescribe, \r\n" +
                  "                                               RetailChs.ConsumptionID,  InChsStorageHistory.TypeCode, \r\n" +
                  "                                               InChsStorageHistory.Name,  InChsStorageHistory.Standards, \r\n" +
                  "                                               InChsStorageHistory.ProductionAreaCode, RetailChs.InStorageDate,\r\n" +
                  "                                               InChsStorageHistory.SupplyFactoryCode,  RetailChs.UnitCode, \r\n" +
                  "                                               RetailChs.InPrice,  RetailChs.OutPrice,  RetailChs.Discount, \r\n" +
                  "                                               RetailChs.RetailDate,  ConsumptionPay.PayWay,  RetailChs.[Count]\r\n" +
                  "                                        FROM  (ConsumptionPay RIGHT OUTER JOIN\r\n" +
                  "                                               (Consumption LEFT OUTER JOIN\r\n" +
                  "                                               (RetailChs LEFT OUTER JOIN\r\n" +
                  "                                               InChsStorageHistory ON \r\n" +
                  "                                               RetailChs.InStorageDate =  InChsStorageHistory.InStorageDate AND \r\n" +
                  "                                               RetailChs.ChsMdcID =  InChsStorageHistory.ChsMdcID) ON \r\n" +
                  "                                               Consumption.ID =  RetailChs.ConsumptionID) ON \r\n" +
                  "                                               ConsumptionPay.ConsumptionID =  Consumption.ID)\r\n" +
                  "                                        WHERE ( Consumption.ID LIKE 'Z%'{0} ) order by  RetailChs.RetailDate desc, RetailChs.ConsumptionID";

		// 插入零售药剂品记录
        private const string SQL_INSERT = "INSERT INTO RetailChs(ChsMdcID,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,PriceCode,RetailDate,InStorageDate,RetailTime)\r\n" +
                                                              "                                                              VALUES(@ChsMdcID,@Count,@UnitCode,@InPrice,@OutPrice,@ConsumptionID,@Discount,@PriceCode,@RetailDate,@InStorageDate,@RetailTime)";
		
		// 查询零售药剂品记录
        private const string SQL_SELECT_ID = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,\r\n" +
                  "                                                 (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,\r\n" +
                  "                                                 ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID order by RetailDate desc";
		
		// 按消费编号查询退药记录
        private const string SQL_SELECT_CONSUMPID = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,                                                          \r\n" +
                  "                                                           (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=(select top 1 PayWay from ConsumptionPay where ConsumptionPay.ConsumptionID=RetailChs.ConsumptionID order by PayWay desc))) as PayWay,                                       \r\n" +
                  "                                                           Consumption.Worker  as RetailWorker,  MdcRoom.Name as Name, MdcRoom.IsFraction as IsFraction,  MdcRoom.FractionBase as FractionBase,       \r\n" +
                  "                                                 RetailChs.ChsMdcID,Count,RetailChs.UnitCode,InPrice,OutPrice,RetailChs.ConsumptionID,RetailChs.Discount,RetailDate,InStorageDate from RetailChs ,Consumption,MdcRoom where (RetailChs.ChsMdcID = MdcRoom.ChsMdcID and Consumption.ID=RetailChs.ConsumptionID) and ConsumptionID=@ConsumptionID";
		
		// 修改零售药剂品记录
        private const string SQL_UPDATE = "UPDATE  RetailChs SET Count=@Count WHERE ChsMdcID=@ChsMdcID and ConsumptionID=@ConsumptionID";
		
		// 按批号查询零售药剂品记录
        private const string SQL_SELECT_CHSBATCH = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,\r\n" +
                  "                                                       (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,\r\n" +
                  "                                                        ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate";

        //按消费编号查询零售记录
        private const string SQL_SELECT_RETAILLIST = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,\r\n" +
                  "                                                               (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n" +
                  "                                                                (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,                                                              \r\n" +
                  "                                                                RetailChs.ChsMdcID, RetailChs.[Count],  RetailChs.InPrice, \r\n" +
                  "                                                              RetailChs.OutPrice, RetailChs.Discount, RetailChs.RetailDate, \r\n" +
                  "                                                               MdcChsRoom.Name, ConsumptionID,\r\n" +
                  "                                                              MdcChsRoom.Standards,Consumption.Amount, Consumption.Worker\r\n" +
                  "                                                        FROM ((RetailChs INNER JOIN\r\n" +
                  "                                                              Consumption ON \r\n" +
                  "                                                              RetailChs.ConsumptionID = Consumption.ID )LEFT OUTER JOIN\r\n" +
                  "                                                              MdcChsRoom ON RetailChs.ChsMdcID = MdcChsRoom.ID)\r\n" +
                  "                                                        where ConsumptionID=@ConsumptionID";
		
		// 清空零售药剂品记录
		private const string SQL_DELETE   = "delete  from  RetailChs";
		
		// 清空零售药剂品记录(按批号)
		private const string SQL_DELETE_BATCH   = "delete  from  RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate";
		
		// 零售药剂品单据查询记录(按批号)(划价)
        private const string SQL_SELECT_TYPE_CHSBATCH = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,\r\n" +
                  "                                                          ( select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=RetailChs.PriceCode)) as PriceName,\r\n" +
                  "                                                          (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,\r\n" +
                  "                                                          (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,\r\n" +
                  "                                                        ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and ConsumptionID like @ConsumptionIDPrefix";
        // 零售药剂品单据查询记录(按批号)(盘点)
        private const string SQL_SELECT_CHECK_CHSBATCH = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,\r\n" +
                  "                                                       (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,\r\n" +
                  "                                                        (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,\r\n" +
                  "                                                        ChsMdcID,-Count as CheckCount,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and ConsumptionID like 'PZ%'";
        // 零售药剂品单据查询记录(按批号)(出库)
        private const string SQL_SELECT_OUT_CHSBATCH = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,\r\n" +
                  "                                                       (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,\r\n" +
                  "                                                        (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,\r\n" +
                  "                                                          (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+Mid(RetailChs.ConsumptionID,3,2))) as OutStorageName,                                                       \r\n" +
                  "                                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName, \r\n" +
                  "                                                        ChsMdcID,Count,UnitCode,InPrice,OutPrice,RetailChs.ConsumptionID,Discount,RetailDate,InStorageDate \r\n" +
                  "                                                        FROM  RetailChs LEFT OUTER JOIN    OutContactShop ON \r\n" +
                  "                                                         RetailChs.ConsumptionID =  OutContactShop.ConsumptionID where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and  RetailChs.ConsumptionID like 'CZ%'";
		
		// 统计门诊零售药剂品单据查询(按批号)
		private const string SQL_SUM_TYPE_CHSBATCH = "SELECT count(* ) as SellCount, iif( IsNull(sum(Count)), 0, sum(Count) )  as SellSum  from RetailChs where  ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and ConsumptionID like @ConsumptionIDPrefix";
		
		// 临时数据表RetailChs进行备份
		private const string SQL_BACKUP_RETAIL_BATCH = "select distinct RetailChs.* into TempRetailChs from RetailChs ,MdcChsBatch where RetailChs.ChsMdcID=MdcChsBatch.ID and RetailChs.InStorageDate=MdcChsBatch.InStorageDate";
		
		// 临时备份数据表RetailChs清除数据
		private const string SQL_DROP_RETAIL_BATCH = " drop table TempRetailChs";
		
		// 数据表RetailChs进行恢复
		private const string SQL_RESTORE_RETAIL_BATCH = "insert   into RetailChs   select *  from TempRetailChs";


        /// <summary>
        /// Returns one row: SellCount is the number of matching lines and SellSum is their total
        /// Count. The iif(IsNull(...)) turns the null sum of an empty match into 0, so no matching
        /// lines gives 0 and 0.
        /// </summary>
        public DataTable GetSumRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
        {
            #region 参数赋值、sql
            OleDbParameter prmChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 20);
            prmChsMdcID.Value = chsMdcID;

            // InStorageDate together with ChsMdcID names one batch, and both must match.
            OleDbParameter prmInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            prmInDate.Value = inDate;

            OleDbParameter prmPrefix = new OleDbParameter("@ConsumptionIDPrefix", OleDbType.VarChar);
            // Prefix match: 'AB' becomes 'AB%' and matches IDs starting with AB. A null prefix
            // concatenates to just '%', which matches every line of the batch.
            prmPrefix.Value = preConsumptionIDCode + "%";

            // This order (ChsMdcID, InStorageDate, prefix) mirrors the marker order in
            // SQL_SUM_TYPE_CHSBATCH.
            OleDbParameter[] prmArr = { prmChsMdcID, prmInDate, prmPrefix };
            #endregion

            #region 执行
            return PS_DB.ExecuteDataTable(SQL_SUM_TYPE_CHSBATCH, prmArr);
            #endregion
        }

		#region 零售药剂品单据查询记录
		/// <summary>
		/// Puts the where argument into SQL_OUT_FIND as SQL text rather than binding it as a
		/// parameter. It must therefore be a complete fragment that starts with a connector, e.g. "
		/// and Consumption.Worker='x'".
		/// </summary>
		public DataTable FindOutChsStorage(string where)
		{
            // The parameter array is null because the SQL has no markers. Any literal strings
            // inside where need their own SQL quoting.
            return PS_DB.ExecuteDataTable(string.Format(SQL_OUT_FIND, where), null);
		}
		#endregion

        #region 零售药剂品单据查询记录
        /// <summary>
        /// Uses the same splice pattern as FindOutChsStorage but over SQL_FIND, whose rows also
        /// carry the pay way name, PayWay code, IsPrescribe and Discount.
        /// </summary>
        public DataTable FindRetailChs(string where)
        {
            return PS_DB.ExecuteDataTable(string.Format(SQL_FIND, where), null);
        }
        #endregion

        #region 消费编号查询零售明细记录

        /// <summary>
        /// Lists every line of one consumption with the consumption Amount and Worker. The INNER
        /// JOIN drops lines whose ConsumptionID has no Consumption row. The LEFT JOIN keeps lines
        /// whose item is missing from MdcChsRoom, with null Name, Standards, Type and
        /// ProductionArea.
        /// </summary>
        public DataTable GetRetailChsList(string consumptionID)
        {
            // Length 18 is the size used for every ConsumptionID parameter in this class.
            OleDbParameter prmConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            prmConsumptionID.Value = consumptionID;

            OleDbParameter[] prmArr = { prmConsumptionID };
            return PS_DB.ExecuteDataTable(SQL_SELECT_RETAILLIST, prmArr);
        }
        #endregion

        #region 查询药剂品的零售记录(按药剂品编号、进库日期)
        /// <summary>
        /// Returns every line of one batch, whatever its document prefix, with the unit name and
        /// the Worker of the linked Consumption (null when there is none).
        /// </summary>
        public DataTable GetRetailChs(string chsMdcID, DateTime inDate)
        {
            OleDbParameter prmChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 20);
            prmChsMdcID.Value = chsMdcID;

            // The DBDate type sends a date value to compare with the stored InStorageDate.
            OleDbParameter prmInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            prmInDate.Value = inDate;

            OleDbParameter[] prmArr = { prmChsMdcID, prmInDate };
            return PS_DB.ExecuteDataTable(SQL_SELECT_CHSBATCH, prmArr);
        }
        /// <summary>
        /// Returns only lines whose ConsumptionID starts with PZ. The query gives the negated Count
        /// as CheckCount instead of a Count column, so a stored Count of -4 comes back as 4.
        /// </summary>
        public DataTable GetCheckRetailChs(string chsMdcID, DateTime inDate)
        {
            OleDbParameter prmChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 20);
            prmChsMdcID.Value = chsMdcID;

            OleDbParameter prmInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            prmInDate.Value = inDate;

            OleDbParameter[] prmArr = { prmChsMdcID, prmInDate };
            DataTable dt = PS_DB.ExecuteDataTable(SQL_SELECT_CHECK_CHSBATCH, prmArr);

            return dt;
        }

        /// <summary>
        /// Returns only CZ lines of one batch. The LEFT JOIN adds ContactShopName where an
        /// OutContactShop row exists, and it repeats a line if its ConsumptionID has several such
        /// rows. OutStorageName uses the same '0000'+Mid(ID,3,2) code as SQL_OUT_FIND.
        /// </summary>
        public DataTable GetOutRetailChs(string chsMdcID, DateTime inDate)
        {
            OleDbParameter prmChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 20);
            prmChsMdcID.Value = chsMdcID;

            OleDbParameter prmInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            prmInDate.Value = inDate;

            OleDbParameter[] prmArr = { prmChsMdcID, prmInDate };
            DataTable dt = PS_DB.ExecuteDataTable(SQL_SELECT_OUT_CHSBATCH, prmArr);

            return dt;
        }

        /// <summary>
        /// Works like the two-argument overload but limited by ID prefix, and also returns
        /// PriceName looked up from the line's PriceCode. GetSumRetailChs with the same arguments
        /// gives the count and Count total of these rows.
        /// </summary>
        public DataTable GetRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
        {
            OleDbParameter prmChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 20);
            prmChsMdcID.Value = chsMdcID;

            OleDbParameter prmInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            prmInDate.Value = inDate;

            OleDbParameter prmPrefix = new OleDbParameter("@ConsumptionIDPrefix", OleDbType.VarChar);
            // Same prefix rule as GetSumRetailChs: a null prefix gives '%', matching all lines of
            // the batch.
            prmPrefix.Value = preConsumptionIDCode + "%";

            OleDbParameter[] prmArr = { prmChsMdcID, prmInDate, prmPrefix };
            DataTable dt = PS_DB.ExecuteDataTable(SQL_SELECT_TYPE_CHSBATCH, prmArr);

            return dt;
        }
        #endregion

		#region 修改单据明细
		/// <summary>
		/// Sets Count on every line of the given item within one consumption. InStorageDate is not
		/// in the filter, so if that consumption holds the item from two batches, both lines get
		/// the new Count.
		/// </summary>
		public int Update(string chsMdcID, string consumptionID, int count)
		{
            OleDbParameter prmChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 20);
            prmChsMdcID.Value = chsMdcID;

            OleDbParameter prmConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            prmConsumptionID.Value = consumptionID;
			
            // The Integer type means count goes over as a 32-bit value, the same type GetParamArr
            // uses for Count on insert.
            OleDbParameter prmCount = new OleDbParameter("@Count", OleDbType.Integer);
			prmCount.Value = count;

			// Count comes first because SQL_UPDATE uses @Count before @ChsMdcID and
			// @ConsumptionID. Declaring it last above does not matter, but moving it in this array
			// would bind values to the wrong markers.
			OleDbParameter[] prmArr = { prmCount, prmChsMdcID, prmConsumptionID };
            // Returns whatever PS_DB.ExecuteNonQuery reports for the UPDATE.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, prmArr);
		}
		#endregion

		#region 获取参数
		/// <summary>
		/// Builds the eleven INSERT parameters from a RetailChs model. Insert is its only caller.
		/// </summary>
		private OleDbParameter[] GetParamArr(RetailChs retail)
		{
			// ChsMdcID is capped at 20 characters, the same size the read and delete methods use.
			OleDbParameter prmChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 20);
			prmChsMdcID.Value = retail.ChsMdcID;
			
			OleDbParameter prmCount = new OleDbParameter("@Count", OleDbType.Integer);
			prmCount.Value = retail.Count;
			
			// UnitCode and PriceCode are both sized 8.
			OleDbParameter prmUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);			
			prmUnitCode.Value = retail.UnitCode;
			
			// Both prices go over as Single, single-precision floating point.
			OleDbParameter prmInPrice = new OleDbParameter("@InPrice", OleDbType.Single);
			prmInPrice.Value = retail.InPrice;
			
			OleDbParameter prmOutPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
			prmOutPrice.Value = retail.OutPrice;

			OleDbParameter prmConsumptionID	= new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);			
			prmConsumptionID.Value = retail.ConsumptionID;
            
			// RetailDate and InStorageDate come from the model and are sent as DBDate values.
			OleDbParameter prmRetailDate = new OleDbParameter("@RetailDate", OleDbType.DBDate);
			prmRetailDate.Value = retail.RetailDate;
			
			// Discount is sent as SmallInt, so the model value must fit in -32768 to 32767.
			OleDbParameter prmDiscount	= new OleDbParameter("@Discount", OleDbType.SmallInt);
			prmDiscount.Value = retail.Discount;
			
			OleDbParameter prmInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
			prmInDate.Value = retail.InStorageDate;
			
			OleDbParameter prmPriceCode	= new OleDbParameter("@PriceCode", OleDbType.VarChar, 8);			
			prmPriceCode.Value = retail.PriceCode;

            // RetailTime is not a model field but the clock time when this array is built. It uses
            // Date rather than DBDate so the time of day is kept.
            OleDbParameter prmRetailTime = new OleDbParameter("@RetailTime", OleDbType.Date);			
			prmRetailTime.Value = System.DateTime.Now;

			// This order matches the VALUES list of SQL_INSERT (ChsMdcID, Count, UnitCode,
			// InPrice, OutPrice, ConsumptionID, Discount, PriceCode, RetailDate, InStorageDate,
			// RetailTime). It differs from the order the parameters are created above, and only
			// the array order decides binding.
			OleDbParameter[] prmArr	= { prmChsMdcID, prmCount, prmUnitCode, prmInPrice, prmOutPrice, prmConsumptionID, prmDiscount, prmPriceCode, prmRetailDate, prmInDate, prmRetailTime };

			return prmArr;
		}
		#endregion

		#region 查询药剂品的零售记录(按药剂品编号)
        /// <summary>
        /// Returns all lines for one item across every batch and document, newest RetailDate first,
        /// with the item name taken from MdcChsRoom by ID.
        /// </summary>
        public DataTable GetRetailChs(string chsMdcID)
        {
            OleDbParameter prmChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 20);
            prmChsMdcID.Value = chsMdcID;

            OleDbParameter[] prmArr = { prmChsMdcID };
            return PS_DB.ExecuteDataTable(SQL_SELECT_ID, prmArr);
        }
        #endregion

		#region 按消费编号查询退药记录
        /// <summary>
        /// Joins lines of one consumption to Consumption and MdcRoom through WHERE conditions, so a
        /// line whose item has no MdcRoom row is left out. IsFraction and FractionBase come from
        /// MdcRoom. PayWay is the BaseInfo name of the highest PayWay code among the consumption's
        /// ConsumptionPay rows (TOP 1 with ORDER BY PayWay DESC). With no pay rows it is null.
        /// </summary>
        public DataTable GetReturnMedicine(string consumptionID)
        {
            OleDbParameter prmConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            prmConsumptionID.Value = consumptionID;

            OleDbParameter[] prmArr = { prmConsumptionID };
            return PS_DB.ExecuteDataTable(SQL_SELECT_CONSUMPID, prmArr);
        }
        #endregion

		#region 零售药剂品记录
		/// <summary>
		/// Adds one line built by GetParamArr, so RetailTime is stamped at call time, not taken
		/// from the model.
		/// </summary>
		public int Insert(RetailChs retail)
		{
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(retail));
		}
		#endregion

        #region 清空零售药剂品记录
        /// <summary>
        /// There is no WHERE clause, so this removes every row of RetailChs, not just one batch or
        /// document.
        /// </summary>
        public int Delete()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE,null);
        }
        #endregion

        #region 清空零售药剂品记录(按批号)
        /// <summary>
        /// Removes every line of one batch, whichever consumption it belongs to.
        /// </summary>
        public int Delete(string id, DateTime inDate)
        {
            OleDbParameter prmChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 20);
            // A null id becomes an empty string, which then matches only rows with an empty
            // ChsMdcID instead of binding a null.
            prmChsMdcID.Value = id ?? string.Empty;

            OleDbParameter prmInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            // .Date drops the time of day, so a value at 14:30 is sent as midnight of the same
            // day.
            prmInDate.Value = inDate.Date;

            OleDbParameter[] prmArr = { prmChsMdcID, prmInDate };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BATCH, prmArr);
        }
        #endregion

        #region 当前数据进行备份、恢复
        /// <summary>
        /// SELECT INTO creates TempRetailChs from the RetailChs lines whose batch (ChsMdcID and
        /// InStorageDate) exists in MdcChsBatch. DISTINCT removes the duplicates the join produces
        /// when one batch matches several MdcChsBatch rows. Because this creates the table,
        /// DropCurBatch has to run before another backup.
        /// </summary>
        public int BackUpCurBatch()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_RETAIL_BATCH, null);
        }

        /// <summary>
        /// Appends every TempRetailChs row back into RetailChs with SELECT *, relying on the column
        /// layout SELECT INTO copied from RetailChs. It must run after BackUpCurBatch and before
        /// DropCurBatch. If the original lines are still present, it adds them a second time.
        /// </summary>
        public int RestoreCurBatch()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_RETAIL_BATCH, null);
        }

        /// <summary>
        /// Removes TempRetailChs so the next BackUpCurBatch can create it again. Calling it when
        /// the table is absent makes the DROP fail.
        /// </summary>
        public int DropCurBatch()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DROP_RETAIL_BATCH, null);
        }
        #endregion
	}


}
