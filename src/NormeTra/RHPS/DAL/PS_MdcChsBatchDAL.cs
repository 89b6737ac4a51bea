/*
 * Manages stock batches in MdcChsBatch through PS_DB and OleDb, where a batch is identified by its
 * product ID together with its InStorageDate. Queries join batches to MdcChsRoom product rows and
 * turn code columns into display names through correlated BaseInfo lookups; writes insert, update,
 * recount, stamp or delete batches. OleDb binds parameters by position rather than by name, so
 * every parameter array is built in the order its placeholders appear in the SQL text, and
 * GetParamArr's single order serves both Insert and Update. FindChsBatch and the two date-range
 * price queries build their SQL with string.Format instead of parameters.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// ClassName PS_MdcChsBatchDAL.
    /// </summary>
    public class PS_MdcChsBatchDAL
    {
        //SQL 语句   
        private const string SQL_FIND = "SELECT  MdcChsRoom.ID,  MdcChsRoom.TypeCode,  MdcChsRoom.Name,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'FL' AND \r\n" +
                                                               "Code = MdcChsRoom.TypeCode)) AS Type,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'DW' AND \r\n" +
                                                               "Code = MdcChsRoom.UnitCode)) AS Unit,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'CD' AND \r\n" +
                                                               "Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, \r\n" +
                                                            "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'GY' AND \r\n" +
                                                               "Code = MdcChsBatch.SupplyFactoryCode)) AS SupplyFactory, \r\n" +
                                                       "MdcChsRoom.ChsCode,  MdcChsRoom.Standards, \r\n" +
                                                       "MdcChsRoom.UnitCode,  MdcChsRoom.ProductionAreaCode, \r\n" +
                                                       "MdcChsRoom.IsFraction,  MdcChsRoom.MinStorage, \r\n" +
                                                       "MdcChsRoom.MaxStorage,  MdcChsRoom.IsDiscount, \r\n" +
                                                       "MdcChsRoom.IsUnSell,  MdcChsRoom.FractionBase, \r\n" +
                                                       "MdcChsRoom.Discount,  MdcChsBatch.InPrice,  MdcChsBatch.OutPrice, \r\n" +
                                                       "MdcChsBatch.SupplyFactoryCode,  MdcChsBatch.InStorageDate, \r\n" +
                                                       "MdcChsBatch.[Count]\r\n" +
                                                "FROM  MdcChsRoom RIGHT OUTER JOIN\r\n" +
                                                       "MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID {0} order by Name";


        /// <summary>
        /// Batch rows of one product ID with the room details, PriceCode and an InStorageID taken
        /// as the top 1 row of InChsStorageHistory with the same product and entry date. The RIGHT
        /// OUTER JOIN would keep batches with no room row, but the closing test on MdcChsRoom.ID is
        /// unknown for a null ID, so such batches are dropped along with rows whose room ID the
        /// pattern '%*' matches.
        /// </summary>
        private const string SQL_SCRAPS_ID = "SELECT  MdcChsRoom.ID,  MdcChsRoom.TypeCode,  MdcChsRoom.Name,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'FL' AND \r\n" +
                                                               "Code = MdcChsRoom.TypeCode)) AS Type,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'DW' AND \r\n" +
                                                               "Code = MdcChsRoom.UnitCode)) AS Unit,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'CD' AND \r\n" +
                                                               "Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, \r\n" +
                                                       "MdcChsRoom.ChsCode,  MdcChsRoom.Standards, \r\n" +
                                                       "MdcChsRoom.UnitCode,  MdcChsRoom.ProductionAreaCode, \r\n" +
                                                       "MdcChsRoom.IsFraction,  MdcChsRoom.MinStorage, \r\n" +
                                                       "MdcChsRoom.MaxStorage,  MdcChsRoom.IsDiscount, \r\n" +
                                                       "MdcChsRoom.IsUnSell,  MdcChsRoom.FractionBase, \r\n" +
                                                       "MdcChsRoom.Discount,  MdcChsBatch.InPrice,  MdcChsBatch.OutPrice, \r\n" +
                                                       "MdcChsBatch.SupplyFactoryCode,  MdcChsBatch.InStorageDate, \r\n" +
                                                       "MdcChsBatch.[Count] ,PriceCode,\r\n" +
                                                      "(select top 1 InStorageID from InChsStorageHistory where InChsStorageHistory.ChsMdcID=MdcChsBatch.ID and InStorageDate= MdcChsBatch.InStorageDate )  as InStorageID\r\n" +
                                                "FROM  MdcChsRoom RIGHT OUTER JOIN\r\n" +
                                                       "MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where  MdcChsBatch.ID=@ID " +
                                                //不能查询报损 和赠送数据
                                                " and  MdcChsRoom.ID not like '%*' order by Name";


        /// <summary>
        /// Same columns and the same exclusion as SQL_SCRAPS_ID, but filtered by LIKE on ChsCode,
        /// which the caller fills with a prefix pattern ending in %.
        /// </summary>
        private const string SQL_SCRAPS_CHSCODE = "SELECT  MdcChsRoom.ID,  MdcChsRoom.TypeCode,  MdcChsRoom.Name,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'FL' AND \r\n" +
                                                               "Code = MdcChsRoom.TypeCode)) AS Type,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'DW' AND \r\n" +
                                                               "Code = MdcChsRoom.UnitCode)) AS Unit,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'CD' AND \r\n" +
                                                               "Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, \r\n" +
                                                       "MdcChsRoom.ChsCode,  MdcChsRoom.Standards, \r\n" +
                                                       "MdcChsRoom.UnitCode,  MdcChsRoom.ProductionAreaCode, \r\n" +
                                                       "MdcChsRoom.IsFraction,  MdcChsRoom.MinStorage, \r\n" +
                                                       "MdcChsRoom.MaxStorage,  MdcChsRoom.IsDiscount, \r\n" +
                                                       "MdcChsRoom.IsUnSell,  MdcChsRoom.FractionBase, \r\n" +
                                                       "MdcChsRoom.Discount,  MdcChsBatch.InPrice,  MdcChsBatch.OutPrice, \r\n" +
                                                       "MdcChsBatch.SupplyFactoryCode,  MdcChsBatch.InStorageDate, \r\n" +
                                                       "MdcChsBatch.[Count], PriceCode,\r\n" +
                                                      "(select top 1 InStorageID from InChsStorageHistory where InChsStorageHistory.ChsMdcID=MdcChsBatch.ID and InStorageDate= MdcChsBatch.InStorageDate )  as InStorageID\r\n" +
                                                "FROM  MdcChsRoom RIGHT OUTER JOIN\r\n" +
                                                       "MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where ChsCode like @ChsCode" +
                //不能查询报损 和赠送数据 
                                                " and  MdcChsRoom.ID not like '%*' order by Name";
        /// <summary>
        /// Rewrites prices, count, supplier, InCount and PriceCode of the single batch keyed by ID
        /// and InStorageDate; its placeholders run in the same order as SQL_INSERT's, which lets
        /// both share GetParamArr.
        /// </summary>
        private const string SQL_EDIT = "UPDATE  MdcChsBatch SET InPrice=@InPrice,OutPrice=@OutPrice,[Count]=@Count,\r\n" +
                                              "SupplyFactoryCode=@SupplyFactoryCode,InCount=@InCount,PriceCode=@PriceCode\r\n" +
                                              "WHERE (ID=@ID AND InStorageDate=@InStorageDate)";


        /// <summary>
        /// This column order fixes the parameter order in GetParamArr: the six value fields first,
        /// then ID and InStorageDate last.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO MdcChsBatch(InPrice,OutPrice,[Count],SupplyFactoryCode,InCount,PriceCode,ID,InStorageDate)\r\n" +
                                                                "VALUES(@InPrice,@OutPrice,@Count,@SupplyFactoryCode,@InCount,@PriceCode,@ID,@InStorageDate)";

        /// <summary>
        /// Removes one batch; both parts of the key must match.
        /// </summary>
        private const string SQL_DELETE = "delete  from  MdcChsBatch  WHERE (ID=@ID and InStorageDate=@InStorageDate)";

        /// <summary>
        /// Removes every batch of a product, whatever its entry date or remaining count.
        /// </summary>
        private const string SQL_DELETE_ID = "delete  from  MdcChsBatch  WHERE (ID=@ID )";

        /// <summary>
        /// Removes only the product's batches whose Count is zero or below, so a batch with Count 0
        /// or -1 goes while one with Count 3 stays.
        /// </summary>
        private const string SQL_DELETE_INSTORAGE = "delete  from  MdcChsBatch  WHERE (ID=@ID ) and [Count]<=0";

        /// <summary>
        /// No WHERE clause: empties MdcChsBatch.
        /// </summary>
        private const string SQL_DELETE_ALL = "delete  from  MdcChsBatch";


        /// <summary>
        /// All batches of one product, oldest entry date first, with the supplier name and the
        /// price name looked up in BaseInfo under different MdsType and NodeType codes; a code with
        /// no BaseInfo match yields null.
        /// </summary>
        private const string SQL_SELECT_CODE = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory,\r\n" +
                                                "(select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=MdcChsBatch.PriceCode)) as PriceName,\r\n" +
                                                 " InStorageDate ,ID,InPrice,OutPrice,[Count],SupplyFactoryCode,InCount,PriceCode\r\n" +
                                               "FROM MdcChsBatch  WHERE (ID=@ID) order by InStorageDate";

        /// <summary>
        /// One batch by its two-part key, with the supplier name resolved; PriceCode is not
        /// returned here.
        /// </summary>
        private const string SQL_SELECT_ITEM = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory,\r\n" +
                                                "ID,InPrice,OutPrice,[Count],SupplyFactoryCode,InCount,InStorageDate\r\n" +
                                               "FROM MdcChsBatch  WHERE (ID=@ID and InStorageDate=@InStorageDate) ";

        /// <summary>
        /// Raw batch rows of one product, ordered by InStorageDate so the earliest entered batch
        /// comes first.
        /// </summary>
        private const string SQL_SELECT_OUTSELL = "select * from MdcChsBatch  WHERE ID=@ID order by InStorageDate";

        /// <summary>
        /// Changes only Count; placeholders run Count, ID, InStorageDate, which the array in
        /// Update(string, DateTime, float) mirrors.
        /// </summary>
        private const string SQL_EDIT_COUNT = "UPDATE  MdcChsBatch SET [Count]=@Count\r\n" +
                                              "WHERE (ID=@ID AND InStorageDate=@InStorageDate)";

        /// <summary>
        /// Stamps PriceEditDate on one batch; placeholders run PriceEditDate, InStorageDate, ID,
        /// which UpdatePriceDate mirrors.
        /// </summary>
        private const string SQL_EDIT_PRICE_DATE = "UPDATE  MdcChsBatch SET PriceEditDate =@PriceEditDate \r\n" +
                                              "WHERE (InStorageDate=@InStorageDate AND ID=@ID)";


        /// <summary>
        /// Price listing with product name, resolved type, unit and origin names, ChsCode,
        /// Standards and each batch's OutPrice and entry date; the three queries after it share
        /// these columns and differ only in the WHERE clause.
        /// </summary>
        private const string SQL_PRICE_CHSCODE = "SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'FL' AND \r\n" +
                                                               "Code = MdcChsRoom.TypeCode)) AS Type,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'DW' AND \r\n" +
                                                               "Code = MdcChsRoom.UnitCode)) AS Unit,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'CD' AND \r\n" +
                                                               "Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, \r\n" +
                                                       "MdcChsRoom.ChsCode,  MdcChsRoom.Standards, \r\n" +
                                                       "MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate                                                      \r\n" +
                                                "FROM  MdcChsRoom RIGHT OUTER JOIN\r\n" +
                                                       "MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where ChsCode like @ChsCode  order by Name";

        /// <summary>
        /// Filters on MdcChsRoom.ID, so batches without a room row can never match here.
        /// </summary>
        private const string SQL_PRICE_ID = "SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'FL' AND \r\n" +
                                                               "Code = MdcChsRoom.TypeCode)) AS Type,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'DW' AND \r\n" +
                                                               "Code = MdcChsRoom.UnitCode)) AS Unit,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'CD' AND \r\n" +
                                                               "Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, \r\n" +
                                                       "MdcChsRoom.ChsCode,  MdcChsRoom.Standards, \r\n" +
                                                       "MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate                                                      \r\n" +
                                                "FROM  MdcChsRoom RIGHT OUTER JOIN\r\n" +
                                                       "MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where MdcChsRoom.ID= @ID  order by Name";

        /// <summary>
        /// {0} and {1} receive date text from string.Format and cdate turns them back into dates;
        /// both bounds are inclusive.
        /// </summary>
        private const string SQL_PRICE_EDIT_DATE = "SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'FL' AND \r\n" +
                                                               "Code = MdcChsRoom.TypeCode)) AS Type,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'DW' AND \r\n" +
                                                               "Code = MdcChsRoom.UnitCode)) AS Unit,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'CD' AND \r\n" +
                                                               "Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, \r\n" +
                                                       "MdcChsRoom.ChsCode,  MdcChsRoom.Standards, \r\n" +
                                                       "MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate                                                      \r\n" +
                                                "FROM  MdcChsRoom RIGHT OUTER JOIN\r\n" +
                                                       "MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where PriceEditDate >=cdate( '{0}') and PriceEditDate <=cdate( '{1}') ";

        /// <summary>
        /// Same inclusive range filter as SQL_PRICE_EDIT_DATE, applied to InStorageDate instead.
        /// </summary>
        private const string SQL_PRICE_INSTORAGE_DATE = "SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'FL' AND \r\n" +
                                                               "Code = MdcChsRoom.TypeCode)) AS Type,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'DW' AND \r\n" +
                                                               "Code = MdcChsRoom.UnitCode)) AS Unit,\r\n" +
                                                          "(SELECT Name\r\n" +
                                                         "FROM BaseInfo\r\n" +
                                                         "WHERE (MdsType = 'Z' AND NodeType = 'CD' AND \r\n" +
                                                               "Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, \r\n" +
                                                       "MdcChsRoom.ChsCode,  MdcChsRoom.Standards, \r\n" +
                                                       "MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate                                                      \r\n" +
                                                "FROM  MdcChsRoom RIGHT OUTER JOIN\r\n" +
                                                       "MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where InStorageDate >=cdate( '{0}') and InStorageDate <=cdate( '{1}')  ";
        /// <summary>
        /// 根据日期 获取产品价格
        /// </summary>
        public DataTable GetPriceInfoByInStr(DateTime start,DateTime end)
        {
            // start.Date and end.Date drop the time part, so a start at 14:20 becomes midnight of
            // that day and the range ends at midnight of the end day. The dates are written into
            // the SQL by string.Format in the current culture's format, which cdate must be able
            // to read.
            return PS_DB.ExecuteDataTable(string.Format(SQL_PRICE_INSTORAGE_DATE, start.Date, end.Date), null);
        }

        /// <summary>
        /// 根据日期 获取产品价格
        /// </summary>
        public DataTable GetPriceInfo(DateTime start, DateTime end)
        {
            // Same as GetPriceInfoByInStr but compares PriceEditDate, the column UpdatePriceDate
            // writes.
            return PS_DB.ExecuteDataTable(string.Format(SQL_PRICE_EDIT_DATE,start.Date,end.Date), null);
        }
        /// <summary>
        /// 根据ID 获取产品价格
        /// </summary>
        public DataTable GetPriceInfo(string id)
        {
            // A null id is sent as an empty string instead of null.
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar);
            param1.Value = id ?? string.Empty;
            OleDbParameter[] parameters = new OleDbParameter[] { param1 };
            return PS_DB.ExecuteDataTable(SQL_PRICE_ID, parameters);
        }


        /// <summary>
        /// 根据ChsCode 获取产品价格
        /// </summary>
        public DataTable GetPriceInfoByChs(string chs)
        {
            OleDbParameter param1 = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Appending % makes a prefix match: "A1" becomes "A1%" and finds every ChsCode
            // starting with A1; a null chs concatenates as empty, giving "%", which matches every
            // non-null ChsCode.
            param1.Value = chs + "%";
            OleDbParameter[] parameters = new OleDbParameter[] { param1 };
            return PS_DB.ExecuteDataTable(SQL_PRICE_CHSCODE, parameters);
        }


        /// <summary>
        /// 更新价格修改日期
        /// </summary>
        public int UpdatePriceDate(string id, DateTime inDate, DateTime editDate)
        {
            // The parameters are created in key order but placed in the array as PriceEditDate,
            // InStorageDate, ID, because OleDb binds them by their position in the SQL text, not
            // by name; any other order would feed values to the wrong placeholders.
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param1.Value = id;
            OleDbParameter param2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param2.Value = inDate;
            OleDbParameter param3 = new OleDbParameter("@PriceEditDate", OleDbType.DBDate);
            param3.Value = editDate;
            OleDbParameter[] parameters = new OleDbParameter[] { param3,param2,param1 };
            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_EDIT_PRICE_DATE, parameters);
        }

        /// <summary>
        /// 得到所有的批次信息
        /// </summary>
        public DataTable FindChsBatch(string where)
        {
            // The where text is inserted verbatim at {0}, between the join and order by Name, so
            // it must carry its own WHERE keyword; an empty string returns every batch. Because of
            // the RIGHT OUTER JOIN, batches without a room row still appear with null room
            // columns, and each BaseInfo subquery yields null when its code has no match.
            return PS_DB.ExecuteDataTable(string.Format(SQL_FIND,where), null);
        }
        
        /// <summary>
        /// 根据编码取得报损或赠送的产品的信息
        /// </summary>
        public DataTable GetScrapsMdcChsBatchByID(string id)
        {
            // Matches MdcChsBatch.ID exactly; SQL_SCRAPS_ID decides which rows are left out.
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param1.Value = id;
            OleDbParameter[] parameters = new OleDbParameter[] { param1 };

            return PS_DB.ExecuteDataTable(SQL_SCRAPS_ID, parameters);
        }
        
        /// <summary>
        /// 根据编码取得报损或赠送的产品的信息
        /// </summary>
        public DataTable GetScrapsMdcChsBatchByChsCode(string chsCode)
        {
            OleDbParameter param1 = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Prefix match as in GetPriceInfoByChs, so a null chsCode becomes "%" and matches
            // every non-null ChsCode.
            param1.Value = chsCode + "%";
            OleDbParameter[] parameters = new OleDbParameter[] { param1 };
            return PS_DB.ExecuteDataTable(SQL_SCRAPS_CHSCODE, parameters);
        }

        /// <summary>
        /// 删除入库库存为0的产品
        /// </summary>
        public int InstorageDelete(string id)
        {
            // Only the ID's batches with Count at or below zero are removed; batches still in
            // stock are kept.
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param1.Value = id;
            OleDbParameter[] parameters = new OleDbParameter[] { param1 };
            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DELETE_INSTORAGE, parameters);
        }

        /// <summary>
        /// 根据编码取得将要出的产品的信息
        /// </summary>
        public DataTable GetOutSellGetMdcChsBatch(string barCode)
        {
            // barCode is compared with the batch ID column, and rows arrive oldest entry date
            // first.
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param1.Value = barCode;
            OleDbParameter[] parameters = new OleDbParameter[] { param1 };

            return PS_DB.ExecuteDataTable(SQL_SELECT_OUTSELL, parameters);
        }
        /// <summary>
        /// 根据编码取得产品的信息
        /// </summary>
        public DataTable GetMdcChsBatch(string barCode,DateTime inDate)
        {
            // ID first and InStorageDate second, matching the placeholder order in
            // SQL_SELECT_ITEM.
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param1.Value = barCode;
            OleDbParameter param2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param2.Value = inDate;
            OleDbParameter[] parameters = new OleDbParameter[] { param1, param2 };

            return PS_DB.ExecuteDataTable(SQL_SELECT_ITEM, parameters);
        }


        /// <summary>
        /// 根据编码取得产品的信息
        /// </summary>
        public DataTable GetMdcChsBatch(string barCode)
        {
            // Returns every batch of the product, not a single row, with supplier and price names
            // resolved.
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param1.Value = barCode;
            OleDbParameter[] parameters = new OleDbParameter[] { param1 };

            return PS_DB.ExecuteDataTable(SQL_SELECT_CODE, parameters);
        }

        /// <summary>
        /// 参数转换
        /// </summary>
        private OleDbParameter[] GetParamArr(MdcChsBatch mdcBatch)
        {
            // Both prices are sent as OleDbType.Single, while Count and InCount go as Integer.
            OleDbParameter param1 = new OleDbParameter("@InPrice", OleDbType.Single);
            param1.Value = mdcBatch.InPrice;

            OleDbParameter param2 = new OleDbParameter("@OutPrice", OleDbType.Single);
            param2.Value = mdcBatch.OutPrice;

            OleDbParameter param3 = new OleDbParameter("@Count", OleDbType.Integer);
            param3.Value = mdcBatch.Count;

            OleDbParameter param4 = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            param4.Value = mdcBatch.SupplyFactoryCode;

            OleDbParameter param5 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param5.Value = mdcBatch.InStorageDate;

            OleDbParameter param6 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param6.Value = mdcBatch.ID;

            OleDbParameter param7 = new OleDbParameter("@InCount", OleDbType.Integer);
            param7.Value = mdcBatch.InCount;

            OleDbParameter param8 = new OleDbParameter("@PriceCode", OleDbType.VarChar, 8);
            param8.Value = mdcBatch.PriceCode;

            // The array runs InPrice, OutPrice, Count, SupplyFactoryCode, InCount, PriceCode, ID,
            // InStorageDate instead of param1 to param8, because that is the placeholder order in
            // both SQL_INSERT and SQL_EDIT and OleDb binds by position.
            OleDbParameter[] parameters = new OleDbParameter[] { param1, param2, param3, param4,param7,param8, param6, param5 };
            return parameters;
        }

        /// <summary>
        /// 添加产品入库信息
        /// </summary>
        public int Insert(MdcChsBatch mdcBatch)
        {
            // Adds one batch row built from all eight fields of mdcBatch.
            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_INSERT, GetParamArr(mdcBatch));
        }

        /// <summary>
        /// 更新产品信息
        /// </summary>
        public int Update(MdcChsBatch mdcBatch)
        {
            // Updates the batch matching mdcBatch.ID and InStorageDate; the key itself cannot be
            // changed this way, and if no batch has that key no row is written.
            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_EDIT, this.GetParamArr(mdcBatch));
        }


        /// <summary>
        /// 删除产品信息
        /// </summary>
        public int Delete(string id, DateTime inDate)
        {
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param1.Value = id;

            OleDbParameter param2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param2.Value = inDate;
            OleDbParameter[] parameters = new OleDbParameter[] { param1, param2 };
            // ID precedes InStorageDate, as in SQL_DELETE's WHERE clause.
            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DELETE, parameters);
        }

        /// <summary>
        /// 删除产品信息
        /// </summary>
        public int Delete(string id)
        {
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param1.Value = id;
            OleDbParameter[] parameters = new OleDbParameter[] { param1 };
            // Removes every batch of this product regardless of stock level, unlike
            // InstorageDelete.
            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DELETE_ID, parameters);
        }

        /// <summary>
        /// 删除所有产品信息
        /// </summary>
        public int Delete()
        {
            // SQL_DELETE_ALL takes no parameters, so null is passed.
            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DELETE_ALL, null);
        }        

        /// <summary>
        /// 更新数量
        /// </summary>
        public int Update(string barCode, DateTime inStorageDate, float count)
        {
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param1.Value = barCode;
            OleDbParameter param2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param2.Value = inStorageDate;
            // The count-only update sends Count as Single.
            OleDbParameter param0 = new OleDbParameter("@Count", OleDbType.Single);
            param0.Value = count;
            // The slots are filled out of creation order so that Count sits at index 0, ahead of
            // ID and InStorageDate, matching the placeholder order of SQL_EDIT_COUNT.
            OleDbParameter[] parameters = new OleDbParameter[3];
            parameters[1] = param1;
            parameters[2] = param2;
            parameters[0] = param0;

            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_EDIT_COUNT, parameters);
        }
    }
}
