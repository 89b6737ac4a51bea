/*
 * Reads and writes rows of the Retail table through PS_DB, using Access (Jet) SQL text held in
 * constants. Most read methods build positional OleDb parameters and return a DataTable in which
 * BaseInfo lookups turn stored codes into names. The prefix of the consumption ID in each query
 * picks the kind of movement: sales 'X', outbound delivery 'CX' or stock check 'PX'. Insert,
 * Update and the two Delete overloads change Retail directly. BackUpCurBatch, RestoreCurBatch and
 * DropCurBatch share the TempRetail table: restore and drop need the table that backup creates,
 * and backup needs it gone.
 */
#region using

using System;
using System.Data.OleDb;
using System.Data;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

#endregion

namespace NormeTra.RHPS.DAL
{
	/// <summary>
	/// Keeps no instance fields, only constant SQL; every method builds its own parameters and
	/// hands one constant query to PS_DB, so one instance can serve any number of calls.
	/// </summary>
	public class PS_RetailDAL
	{
        //出库类型变量
	    private const string SQL_OUT_FIND = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                           (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+Mid(Consumption.ID,3,2))) as OutStorageName,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,     
                                           iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,                                            
                                           Consumption.ID,  Retail.BarCode,  Retail.InStorageDate, 
                                           Retail.RetailDate,  Retail.OutPrice,  Retail.[Count], 
                                           InStorageHistory.TypeCode,  InStorageHistory.Name, 
                                           InStorageHistory.LicenseTitle,  InStorageHistory.BatchNumber, 
                                            ( select top 1  Standards from  InStorageHistory where  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate) as  Standards,
                                           InStorageHistory.ProductionFactoryCode, 
                                           InStorageHistory.SupplyFactoryCode,  Consumption.Worker,  Retail.OutPrice*  Retail.[Count] as RealPay,
                                           Retail.ConsumptionID,  OutContactShop.ContactShopCode, Retail.InPrice
                                    FROM  (((OutContactShop RIGHT OUTER JOIN
                                           Retail ON 
                                           OutContactShop.ConsumptionID =  Retail.ConsumptionID) LEFT OUTER JOIN
                                           Consumption ON 
                                           Retail.ConsumptionID =  Consumption.ID )LEFT OUTER JOIN
                                           InStorageHistory ON  Retail.BarCode =  InStorageHistory.BarCode AND 
                                           Retail.InStorageDate =  InStorageHistory.InStorageDate )
                                           WHERE ( Consumption.ID LIKE 'CX%'{0}) order by  Retail.RetailDate desc, Consumption.ID";

        //销售类型
        private const string SQL_FIND = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                               (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=ConsumptionPay.PayWay)) as PayWayName,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                              iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,                        
                                               Consumption.ID,  Consumption.PayDate,  Consumption.Worker, 
                                               Retail.BarCode,  ConsumptionPay.PayWay,  Retail.[Count], 
                                               Retail.InPrice,  Retail.OutPrice,  Retail.Discount, 
                                               Retail.RetailDate,  InStorageHistory.TypeCode,  InStorageHistory.Name, 
                                               InStorageHistory.LicenseTitle,  InStorageHistory.BatchNumber,
                                              ( select top 1  Standards from  InStorageHistory where  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate) as  Standards,
                                             InStorageHistory.ProductionFactoryCode,
                                               InStorageHistory.ProductionFactoryCode,Retail.InStorageDate,
                                               Consumption.Cost,   Consumption.RealPay
                                        FROM  (((Consumption LEFT OUTER  JOIN
                                               ConsumptionPay ON 
                                               Consumption.ID =  ConsumptionPay.ConsumptionID) LEFT OUTER JOIN
                                               Retail ON  Consumption.ID =  Retail.ConsumptionID) LEFT OUTER  JOIN
                                               InStorageHistory ON  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate)
                                        WHERE ( Consumption.ID LIKE 'X%'{0}) order by  Retail.RetailDate desc, Consumption.ID";
		#region private constant
		//销售变量
        private const string SQL_INSERT = @"INSERT INTO Retail(BarCode,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,PriceCode,RetailDate,InStorageDate,SNO,RetailTime)
                                                              VALUES(@BarCode,@Count,@UnitCode,@InPrice,@OutPrice,@ConsumptionID,@Discount,@PriceCode,@RetailDate,@InStorageDate,@SNO,@RetailTime)";
        /// <summary>
        /// Returns every Retail row for one barcode across all batches and consumption kinds,
        /// newest RetailDate first; Name comes from MdcRoom and is null when the barcode has no
        /// MdcRoom row.
        /// </summary>
        private const string SQL_SELECT_BARCODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                 (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,
                                                 BarCode,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode order by RetailDate desc";
        /// <summary>
        /// Lines of one consumption document joined to Consumption and MdcRoom with inner joins, so
        /// a line whose barcode is missing from MdcRoom is left out. PayWay is the BaseInfo name of
        /// the payment code that sorts highest among the document's ConsumptionPay rows, while
        /// PayWayCode is taken by TOP 1 with no sort order.
        /// </summary>
        private const string SQL_SELECT_CONSUMPID = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,                                                          
                                                           (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=(select top 1 PayWay from ConsumptionPay where ConsumptionPay.ConsumptionID=Retail.ConsumptionID order by PayWay desc))) as PayWay,  
                                                           (select top 1 PayWay from ConsumptionPay where ConsumptionPay.ConsumptionID=Retail.ConsumptionID) as PayWayCode,                                        
                                                           Consumption.Worker  as RetailWorker,  MdcRoom.Name as Name, MdcRoom.IsFraction as IsFraction,  MdcRoom.FractionBase as FractionBase,       
                                                 Retail.BarCode,[Count],Retail.UnitCode,InPrice,OutPrice,Retail.ConsumptionID,Retail.Discount,RetailDate from Retail ,Consumption,MdcRoom where (Retail.BarCode = MdcRoom.BarCode and Consumption.ID=Retail.ConsumptionID) and ConsumptionID=@ConsumptionID";
        /// <summary>
        /// Changes only the quantity; barcode plus consumption ID pick the rows, so if one document
        /// holds the same barcode from two batches, both rows get the new count.
        /// </summary>
        private const string SQL_UPDATE = "UPDATE  Retail SET [Count]=@Count WHERE BarCode=@BarCode and ConsumptionID=@ConsumptionID";
        /// <summary>
        /// Rows of one batch, keyed by barcode plus in-storage date, of every consumption kind;
        /// Worker comes from the owning Consumption row.
        /// </summary>
        private const string SQL_SELECT_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                        BarCode,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode and InStorageDate=@InStorageDate";
        /// <summary>
        /// The inner join to Consumption keeps only lines whose document exists; MdcRoom is
        /// left-joined, so Name, LicenseTitle, Standards and the Type and ProductionFactory names
        /// are null for barcodes not in MdcRoom.
        /// </summary>
        private const string SQL_SELECT_RETAILLIST = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                               (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                                (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,                                                              
                                                                Retail.BarCode, Retail.[Count],  Retail.InPrice, 
                                                              Retail.OutPrice, Retail.Discount, Retail.RetailDate, 
                                                               MdcRoom.Name, MdcRoom.LicenseTitle, ConsumptionID,
                                                              MdcRoom.Standards,Consumption.Amount, Consumption.Worker
                                                        FROM ((Retail INNER JOIN
                                                              Consumption ON 
                                                              Retail.ConsumptionID = Consumption.ID) LEFT OUTER JOIN
                                                              MdcRoom ON Retail.BarCode = MdcRoom.BarCode)
                                                          where ConsumptionID=@ConsumptionID";
        #region  批次变量
        /// <summary>
        /// Has no WHERE clause and removes every row of Retail.
        /// </summary>
        private const string SQL_DELETE = "delete  from  Retail";
        /// <summary>
        /// Same batch key as the batch queries; Delete(barCode, inDate) sends the date with its
        /// time part cut off.
        /// </summary>
        private const string SQL_DELETE_BATCH = "delete  from  Retail where BarCode=@BarCode and InStorageDate=@InStorageDate";
        /// <summary>
        /// ConsumptionIDPattern is a LIKE pattern built by the caller from a prefix, so this one
        /// query serves each consumption kind; PriceName resolves PriceCode through BaseInfo.
        /// </summary>
        private const string SQL_SELECT_TYPE_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=Retail.PriceCode)) as PriceName,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                       (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,  
                                                      BarCode,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode and InStorageDate=@InStorageDate and ConsumptionID like @ConsumptionIDPattern order by RetailDate desc";
        //盘点批次出库
        private const string SQL_SELECT_CHECK_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                       (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,
                                                        BarCode,-[Count] as CheckCount,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode and InStorageDate=@InStorageDate and ConsumptionID like 'PX%'";
        //配送批次出库
        private const string SQL_SELECT_OUT_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                       (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,  
                                                        (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+mid(Retail.ConsumptionID,3,2))) as OutStorageName,                                                        
                                                        BarCode,[Count] ,UnitCode,InPrice,OutPrice,Retail.ConsumptionID,RetailDate,InStorageDate 
                                                        from  Retail LEFT OUTER JOIN     OutContactShop ON 
                                                         Retail.ConsumptionID =  OutContactShop.ConsumptionID where BarCode=@BarCode and InStorageDate=@InStorageDate and Retail.ConsumptionID like 'CX%'";
        /// <summary>
        /// COUNT(*) gives the number of matching rows, and SUM gives null when there are none, so
        /// the IIF turns that null into 0. Example: no rows give SellCount 0 and SellSum 0; two
        /// rows with Count 3 and 5 give 2 and 8.
        /// </summary>
        private const string SQL_SUM_TYPE_BATCH = @"SELECT count(* ) as SellCount,iif( IsNull(sum(Count)), 0, sum(Count) )  as SellSum from  Retail where BarCode=@BarCode and InStorageDate=@InStorageDate and Retail.ConsumptionID like @ConsumptionIDPattern";

        #endregion

        #region 备份批次出库记录数据
        /// <summary>
        /// SELECT ... INTO creates TempRetail from the Retail rows whose barcode and in-storage
        /// date match a MdcBatch row. DISTINCT keeps one copy when several MdcBatch rows share that
        /// pair. Because the statement creates the table, TempRetail must not exist yet.
        /// </summary>
        private const string SQL_BACKUP_RETAIL_BATCH = @"select distinct Retail.* into TempRetail from Retail ,MdcBatch where Retail.BarCode=MdcBatch.BarCode and Retail.InStorageDate=MdcBatch.InStorageDate";
        /// <summary>
        /// Removes the backup table, together with any rows in it that were not restored.
        /// </summary>
        private const string SQL_DROP_RETAIL_BATCH = @" drop table TempRetail";
        /// <summary>
        /// Copies every column of every TempRetail row back with SELECT *, which relies on
        /// TempRetail having Retail's columns in the same order, as SELECT INTO produced them. It
        /// only adds rows and replaces none.
        /// </summary>
        private const string SQL_RESTORE_RETAIL_BATCH = @"insert   into Retail   select *  from TempRetail";

        #endregion

        #endregion

        #region public methord

        #region  批次方法
        /// <summary>
        /// 获取某批药品出库记录数及出库数量合计
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <param name="preConsumptionIDCode"></param>
        /// <returns></returns>
        public DataTable GetSumRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            // OleDb binds parameters of plain SQL text by position, not by name, so the array must
            // follow the order of the placeholders in the query: barcode, date, pattern.
            OleDbParameter p1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            p1.Value = barCode;
            OleDbParameter p2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            p2.Value = inDate;
            // A prefix such as "X" becomes "X%", which matches every ID starting with X; an empty
            // or null prefix becomes "%" and matches every non-null ID.
            OleDbParameter p3 = new OleDbParameter("@ConsumptionIDPattern", OleDbType.VarChar);
            p3.Value = preConsumptionIDCode + "%";
            OleDbParameter[] arr = new OleDbParameter[3] { p1, p2, p3 };
            // Returns a one-row table with SellCount and SellSum for the batch and prefix.
            return PS_DB.ExecuteDataTable(SQL_SUM_TYPE_BATCH, arr);
        }
        #endregion

        /// <summary>
        /// 查询单据
        /// </summary>
        /// <returns></returns>
        public DataTable FindOutStorage(string where)
        {
            // Fills the {0} slot of the outbound query, which sits inside the parentheses after
            // Consumption.ID LIKE 'CX%', so a non-empty where must start with a connective such as
            // " and ..."; an empty string leaves only the prefix filter. The query starts from
            // Retail and keeps lines with or without an OutContactShop row. It names the warehouse
            // from characters 3 and 4 of the ID (ID "CX05..." gives Mid "05" and code "000005")
            // and computes RealPay as OutPrice times Count, for example 2.5 times 4 = 10.
            return PS_DB.ExecuteDataTable(string.Format(SQL_OUT_FIND, where));
        }

        /// <summary>
        /// Same {0} rule as FindOutStorage, here on the sales query with prefix 'X'; 'CX' IDs do
        /// not start with X, so the two result sets do not overlap.
        /// </summary>
        public DataTable FindSell(string where)
        {
            // The sales query starts from Consumption and left-joins ConsumptionPay and Retail, so
            // a document with several payment rows or several lines yields one row per
            // combination, and a document with no lines still appears with null Retail columns.
            // Cost and RealPay come from Consumption, not from line prices.
            return PS_DB.ExecuteDataTable(string.Format( SQL_FIND, where));
        }

        /// <summary>
        /// Returns the lines of one document with product details from MdcRoom and Amount and
        /// Worker from Consumption.
        /// </summary>
        public DataTable GetRetailList(string consumptionID)
        {
            OleDbParameter p1 = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            p1.Value = consumptionID;
            OleDbParameter[] arr = new OleDbParameter[1] { p1 };
            return PS_DB.ExecuteDataTable(SQL_SELECT_RETAILLIST, arr);
        }

        /// <summary>
        /// Sets the quantity of the lines matching barcode and document through SQL_UPDATE.
        /// </summary>
        public int Update(string barCode, string consumptionID, int count)
        {
            OleDbParameter p1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            p1.Value = barCode;
            OleDbParameter p2 = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            p2.Value = consumptionID;
            OleDbParameter p3 = new OleDbParameter("@Count", OleDbType.Integer);
            p3.Value = count;
            // Count comes first because SQL_UPDATE uses @Count in SET before @BarCode and
            // @ConsumptionID in WHERE; with p1 first, the barcode would be bound to Count.
            OleDbParameter[] arr = new OleDbParameter[3] { p3, p1, p2 };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, arr);
        }

        /// <summary>
        /// Builds the twelve parameters for SQL_INSERT, ordered to match its VALUES list.
        /// </summary>
        private OleDbParameter[] GetParamArr(Retail retail)
        {
            OleDbParameter p1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            p1.Value = retail.BarCode;
            OleDbParameter p2 = new OleDbParameter("@Count", OleDbType.Integer);
            p2.Value = retail.Count;
            OleDbParameter p3 = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            p3.Value = retail.UnitCode;
            OleDbParameter p4 = new OleDbParameter("@InPrice", OleDbType.Single);
            p4.Value = retail.InPrice;
            OleDbParameter p5 = new OleDbParameter("@OutPrice", OleDbType.Single);
            p5.Value = retail.OutPrice;
            OleDbParameter p6 = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            p6.Value = retail.ConsumptionID;
            OleDbParameter p7 = new OleDbParameter("@RetailDate", OleDbType.DBDate);
            p7.Value = retail.RetailDate;
            OleDbParameter p8 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            p8.Value = retail.InStorageDate;
            OleDbParameter p9 = new OleDbParameter("@Discount", OleDbType.SmallInt);
            p9.Value = retail.Discount;
            OleDbParameter p10 = new OleDbParameter("@PriceCode", OleDbType.VarChar, 8);
            p10.Value = retail.PriceCode;
            OleDbParameter p11 = new OleDbParameter("@SNO", OleDbType.VarChar, 2);
            p11.Value = retail.SNO;
            // RetailTime is not read from the entity; it takes the current clock at the moment the
            // parameters are built.
            OleDbParameter p12 = new OleDbParameter("@RetailTime", OleDbType.DBDate);
            p12.Value = DateTime.Now;
            // p9 and p10 must come before p7 and p8 because VALUES lists Discount and PriceCode
            // before RetailDate and InStorageDate; positional binding would otherwise store the
            // discount in RetailDate.
            OleDbParameter[] arr = new OleDbParameter[12] { p1, p2, p3, p4, p5, p6, p9, p10, p7, p8, p11, p12 };
            return arr;
        }

        /// <summary>
        /// 根据条码获得表格
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetRetail(string barCode, DateTime inDate)
        {
            // Batch key is barcode plus in-storage date; inDate is sent with its time part, unlike
            // Delete(barCode, inDate), which sends inDate.Date.
            OleDbParameter p1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            p1.Value = barCode;
            OleDbParameter p2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            p2.Value = inDate;
            OleDbParameter[] arr = new OleDbParameter[2] { p1, p2 };
            return PS_DB.ExecuteDataTable(SQL_SELECT_BATCH, arr);
        }

        /// <summary>
        /// 获得药品盘点批次
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public DataTable GetCheckRetail(string barCode, DateTime inDate)
        {
            OleDbParameter p1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            p1.Value = barCode;
            OleDbParameter p2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            p2.Value = inDate;
            OleDbParameter[] arr = new OleDbParameter[2] { p1, p2 };
            // The check-batch query keeps only IDs starting with 'PX' and returns -[Count] as
            // CheckCount, so a stored Count of -4 comes back as 4 and 3 comes back as -3.
            DataTable temp = PS_DB.ExecuteDataTable(SQL_SELECT_CHECK_BATCH, arr);
            return temp;
        }

        /// <summary>
        /// Returns the outbound delivery lines of one batch, with IDs starting with 'CX'. They are
        /// left-joined to OutContactShop, so lines without a contact shop remain with a null
        /// ContactShopName. OutStorageName uses characters 3 and 4 of the ID, as in FindOutStorage.
        /// </summary>
        public DataTable GetOutRetail(string barCode, DateTime inDate)
        {
            OleDbParameter p1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            p1.Value = barCode;
            OleDbParameter p2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            p2.Value = inDate;
            OleDbParameter[] arr = new OleDbParameter[2] { p1, p2 };
            DataTable temp = PS_DB.ExecuteDataTable(SQL_SELECT_OUT_BATCH, arr);
            return temp;
        }

        /// <summary>
        /// 获得批次药品出库信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <param name="preConsumptionIDCode"></param>
        /// <returns></returns>
        public DataTable GetRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            OleDbParameter p1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            p1.Value = barCode;
            OleDbParameter p2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            p2.Value = inDate;
            OleDbParameter p3 = new OleDbParameter("@ConsumptionIDPattern", OleDbType.VarChar);
            // Same prefix rule as GetSumRetail: "X" becomes "X%", and an empty or null prefix
            // becomes "%"; rows come newest first.
            p3.Value = preConsumptionIDCode + "%";
            OleDbParameter[] arr = new OleDbParameter[3] { p1, p2, p3 };
            DataTable temp = PS_DB.ExecuteDataTable(SQL_SELECT_TYPE_BATCH, arr);
            return temp;
        }

        /// <summary>
        /// 根据条码获得表格
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetRetail(string barCode)
        {
            // Returns every batch of one barcode, newest first, with the unit name and the MdcRoom
            // name.
            OleDbParameter p1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            p1.Value = barCode;
            OleDbParameter[] arr = new OleDbParameter[1] { p1 };
            return PS_DB.ExecuteDataTable(SQL_SELECT_BARCODE, arr);
        }
        /// <summary>
        /// 根据单据号查询单据明细
        /// </summary>
        /// <param name="consumptionID"></param>
        /// <returns></returns>
        public DataTable GetReturnMedicine(string consumptionID)
        {
            // Returns the lines of one document with payment way, worker and the MdcRoom fraction
            // settings; the inner join leaves out lines whose barcode is not in MdcRoom.
            OleDbParameter p1 = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            p1.Value = consumptionID;
            OleDbParameter[] arr = new OleDbParameter[1] { p1 };
            return PS_DB.ExecuteDataTable(SQL_SELECT_CONSUMPID, arr);
        }
        /// <summary>
        /// 销售表格插入方法
        /// </summary>
        /// <param name="retail">实体对象</param>
        /// <returns></returns>
        public int Insert(Retail retail)
        {
            // Inserts one line; the parameters come from GetParamArr, so their order matches
            // SQL_INSERT.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT,
                GetParamArr(retail));
        }

        public int Delete()
        {
            // Passes null parameters because the statement has no placeholders; it clears all of
            // Retail, not one batch.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        public int Delete(string barCode, DateTime inDate)
        {
            OleDbParameter p1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            p1.Value = barCode;
            OleDbParameter p2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            // Only the date part is sent (an inDate at 10:30 is sent as 00:00 of the same day), so
            // the equality matches only rows stored with a zero time part.
            p2.Value = inDate.Date;
            OleDbParameter[] arr = new OleDbParameter[2] { p1, p2 };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BATCH, arr);
        }

        #region 备份当前批次出库记录
        /// <summary>
        /// 将当前批次相关的出库记录备份于临时表里
        /// </summary>
        /// <returns></returns>
        public int BackUpCurBatch()
        {
            // Saves the Retail rows of every batch listed in MdcBatch into TempRetail; TempRetail
            // must not already exist.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_RETAIL_BATCH);
        }
        /// <summary>
        /// 将临时表备份的记录恢复
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatch()
        {
            // Appends the saved rows to Retail; if the matching current rows are still there, they
            // will exist twice unless a key rejects the insert.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_RETAIL_BATCH);
        }
        /// <summary>
        /// 将备份出库记录数据的数据表删除
        /// </summary>
        /// <returns></returns>
        public int DropCurBatch()
        {
            // Run after RestoreCurBatch, or once the backup is no longer needed, so that the next
            // BackUpCurBatch can create TempRetail again.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DROP_RETAIL_BATCH);
        }
        #endregion
        #endregion
    }
}
