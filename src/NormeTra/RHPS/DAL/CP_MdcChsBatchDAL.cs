/*
 * Reads and writes MdcChsBatch rows. A row is identified by the pair of ID and InStorageDate, so
 * one ID can own several rows that differ only by intake date. Each method builds SqlParameter
 * objects for one of the SQL constants below. It passes them to CP_DB.ExecuteDataTable for reads
 * or CP_DB.ExecuteNonQuery for writes and returns that call's result unchanged; the class keeps no
 * instance state. Most reads join MdcChsRoom onto each batch and add display names looked up in
 * BaseInfo by code. UpdatePriceDate writes the PriceEditDate column that GetPriceInfo(start, end)
 * later filters on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;
namespace NormeTra.RHPS.DAL
{
	/// <summary>
	/// 数据访问类:CP_MdcChsBatchDAL
	/// </summary>
    public class CP_MdcChsBatchDAL
	{			
     
        /// <summary>
        /// Template for FindChsBatch: string.Format puts the caller's text at {0}, between the join
        /// and ORDER BY, so that text must be empty or a complete clause starting with WHERE. Any
        /// other curly brace added to this SQL must be doubled, or string.Format throws
        /// FormatException. MdcChsBatch is the preserved side of the RIGHT OUTER JOIN, so a batch
        /// with no MdcChsRoom row still appears, with every room column and room-based lookup NULL.
        /// Each scalar subquery must find at most one BaseInfo row, since SQL Server raises an
        /// error when such a subquery returns several.
        /// </summary>
        private const string SQL_FIND = @"SELECT dbo.MdcChsRoom.ID, dbo.MdcChsRoom.TypeCode, dbo.MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                         (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'GY' AND 
                                                               Code = MdcChsBatch.SupplyFactoryCode)) AS SupplyFactory, 
                                                      dbo.MdcChsRoom.ChsCode, dbo.MdcChsRoom.Standards, 
                                                      dbo.MdcChsRoom.UnitCode, dbo.MdcChsRoom.ProductionAreaCode, 
                                                      dbo.MdcChsRoom.IsFraction, dbo.MdcChsRoom.MinStorage, 
                                                      dbo.MdcChsRoom.MaxStorage, dbo.MdcChsRoom.IsDiscount, 
                                                      dbo.MdcChsRoom.IsUnSell, dbo.MdcChsRoom.FractionBase, 
                                                      dbo.MdcChsRoom.Discount, dbo.MdcChsBatch.InPrice, dbo.MdcChsBatch.OutPrice, 
                                                      dbo.MdcChsBatch.SupplyFactoryCode, dbo.MdcChsBatch.InStorageDate, 
                                                      dbo.MdcChsBatch.[Count]
                                                FROM dbo.MdcChsRoom RIGHT OUTER JOIN
                                                      dbo.MdcChsBatch ON dbo.MdcChsRoom.ID = dbo.MdcChsBatch.ID {0} order by Name";

        /// <summary>
        /// Same columns as SQL_FIND without SupplyFactory, plus PriceCode and InStorageID, for one
        /// batch ID. NOT LIKE '%*' drops IDs ending in an asterisk. Because NOT LIKE on NULL is not
        /// true, it also drops batches with no MdcChsRoom row, so the outer join behaves like an
        /// inner join here. InStorageID comes from one InChsStorageHistory row whose ChsMdcID and
        /// InStorageDate match the batch, and is NULL when none exists.
        /// </summary>
        private const string SQL_SCRAPS_ID = @"SELECT dbo.MdcChsRoom.ID, dbo.MdcChsRoom.TypeCode, dbo.MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                      dbo.MdcChsRoom.ChsCode, dbo.MdcChsRoom.Standards, 
                                                      dbo.MdcChsRoom.UnitCode, dbo.MdcChsRoom.ProductionAreaCode, 
                                                      dbo.MdcChsRoom.IsFraction, dbo.MdcChsRoom.MinStorage, 
                                                      dbo.MdcChsRoom.MaxStorage, dbo.MdcChsRoom.IsDiscount, 
                                                      dbo.MdcChsRoom.IsUnSell, dbo.MdcChsRoom.FractionBase, 
                                                      dbo.MdcChsRoom.Discount, dbo.MdcChsBatch.InPrice, dbo.MdcChsBatch.OutPrice, 
                                                      dbo.MdcChsBatch.SupplyFactoryCode, dbo.MdcChsBatch.InStorageDate, 
                                                      dbo.MdcChsBatch.[Count],PriceCode,
                                                      (select top 1 InStorageID from InChsStorageHistory where InChsStorageHistory.ChsMdcID=MdcChsBatch.ID and InStorageDate= MdcChsBatch.InStorageDate )  as InStorageID
                                                FROM dbo.MdcChsRoom RIGHT OUTER JOIN
                                                      dbo.MdcChsBatch ON dbo.MdcChsRoom.ID = dbo.MdcChsBatch.ID where dbo.MdcChsBatch.ID=@ID  and dbo.MdcChsRoom.ID not like '%*' order by Name";

        private const string SQL_SCRAPS_CHSCODE = @"SELECT dbo.MdcChsRoom.ID, dbo.MdcChsRoom.TypeCode, dbo.MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                      dbo.MdcChsRoom.ChsCode, dbo.MdcChsRoom.Standards, 
                                                      dbo.MdcChsRoom.UnitCode, dbo.MdcChsRoom.ProductionAreaCode, 
                                                      dbo.MdcChsRoom.IsFraction, dbo.MdcChsRoom.MinStorage, 
                                                      dbo.MdcChsRoom.MaxStorage, dbo.MdcChsRoom.IsDiscount, 
                                                      dbo.MdcChsRoom.IsUnSell, dbo.MdcChsRoom.FractionBase, 
                                                      dbo.MdcChsRoom.Discount, dbo.MdcChsBatch.InPrice, dbo.MdcChsBatch.OutPrice, 
                                                      dbo.MdcChsBatch.SupplyFactoryCode, dbo.MdcChsBatch.InStorageDate, 
                                                      dbo.MdcChsBatch.[Count],PriceCode,
                                                      (select top 1 InStorageID from InChsStorageHistory where InChsStorageHistory.ChsMdcID=MdcChsBatch.ID and InStorageDate= MdcChsBatch.InStorageDate )  as InStorageID
                                                FROM dbo.MdcChsRoom RIGHT OUTER JOIN
                                                      dbo.MdcChsBatch ON dbo.MdcChsRoom.ID = dbo.MdcChsBatch.ID where ChsCode like @ChsCode + '%' and dbo.MdcChsRoom.ID not like '%*' order by Name";

        /// <summary>
        /// Overwrites every value column of one batch, located by both ID and InStorageDate, which
        /// this statement never changes. InStorageDate must equal the stored value exactly, time
        /// part included, or no row is updated.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  MdcChsBatch SET InPrice=@InPrice,OutPrice=@OutPrice,Count=@Count,
                                              SupplyFactoryCode=@SupplyFactoryCode,InCount=@InCount,PriceCode=@PriceCode
                                              WHERE (ID=@ID AND InStorageDate=@InStorageDate)";

        /// <summary>
        /// Uses the same eight parameter names that GetParamArr creates, so Insert and Update share
        /// that array.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO MdcChsBatch(ID,Count,InCount,SupplyFactoryCode,InPrice,PriceCode,OutPrice,InStorageDate)
                                                                VALUES(@ID,@Count,@InCount,@SupplyFactoryCode,@InPrice,@PriceCode,@OutPrice,@InStorageDate)";

        /// <summary>
        /// Zero rows are affected when the ID and exact InStorageDate pair is absent.
        /// </summary>
        private const string SQL_DELETE = @"DELETE MdcChsBatch  WHERE (ID=@ID and InStorageDate=@InStorageDate)";
        /// <summary>
        /// Removes every batch of the ID, whatever its intake date.
        /// </summary>
        private const string SQL_DELETE_ID = @"DELETE MdcChsBatch  WHERE (ID=@ID )";
        /// <summary>
        /// Removes only the ID's batches whose Count is zero or negative; batches that still hold a
        /// positive Count stay.
        /// </summary>
        private const string SQL_DELETE_INSTORAGE = @"DELETE MdcChsBatch  WHERE (ID=@ID ) and Count<=0";
        /// <summary>
        /// TRUNCATE has no filter and takes no parameters, which is why Delete() passes null for
        /// them.
        /// </summary>
        private const string SQL_DELETE_ALL = @"truncate table MdcChsBatch";
        /// <summary>
        /// Lists every batch of one ID with supplier and price names; PriceName uses a different
        /// MdsType and NodeType pair from the other lookups. The CASE turns InStorageDate into
        /// text. The minimum value of the SQL Server datetime type becomes an empty string, and any
        /// other date becomes year-month-day without zero padding, so month 3 and day 7 appear as
        /// '3' and '7'. ORDER BY uses the table-qualified column, so rows sort by the real
        /// datetime, not by the formatted alias of the same name.
        /// </summary>
        private const string SQL_SELECT_CODE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory,
                                                  (select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=MdcChsBatch.PriceCode)) as PriceName,
                                                 InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar (4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end ,
                                                 ID,InPrice,OutPrice,Count,SupplyFactoryCode,InCount,PriceCode
                                               FROM MdcChsBatch  WHERE (ID=@ID) order by MdcChsBatch.InStorageDate";

        /// <summary>
        /// Matches both ID and the exact InStorageDate, returning InStorageDate as a datetime and
        /// leaving out PriceCode.
        /// </summary>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory,
                                                ID,InPrice,OutPrice,Count,SupplyFactoryCode,InCount,InStorageDate
                                               FROM MdcChsBatch  WHERE (ID=@ID and InStorageDate=@InStorageDate) ";

        /// <summary>
        /// All table columns with no lookups; rows come oldest intake date first.
        /// </summary>
        private const string SQL_SELECT_OUTSELL = @"select * from MdcChsBatch  WHERE ID=@ID order by InStorageDate";

        /// <summary>
        /// Only Count changes; the batch is found by ID and exact InStorageDate.
        /// </summary>
        private const string SQL_EDIT_COUNT = @"UPDATE  MdcChsBatch SET Count=@Count
                                              WHERE (ID=@ID AND InStorageDate=@InStorageDate)";
        /// <summary>
        /// Stamps the PriceEditDate that SQL_PRICE_EDIT_DATE filters on.
        /// </summary>
        private const string SQL_EDIT_PRICE_DATE = @"UPDATE  MdcChsBatch SET PriceEditDate =@PriceEditDate 
                                              WHERE (InStorageDate=@InStorageDate AND ID=@ID)";

        /// <summary>
        /// The LIKE with the appended '%' keeps rows whose ChsCode starts with the parameter.
        /// Batches without a room row drop out because their ChsCode is NULL. Unlike the scrap
        /// queries, this one keeps IDs that end in an asterisk.
        /// </summary>
        private const string SQL_PRICE_CHSCODE = @"SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate                                                      
                                                FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where ChsCode like @ChsCode + '%'  order by Name";
        /// <summary>
        /// Filters on MdcChsRoom.ID rather than the batch ID, so a batch without a room row never
        /// matches. Each matching batch gives its own row with its OutPrice and InStorageDate.
        /// </summary>
        private const string SQL_PRICE_ID = @"SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate                                                      
                                                FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where MdcChsRoom.ID= @ID  order by Name";

        private const string SQL_PRICE_EDIT_DATE = @"SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate                                                      
                                                FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where PriceEditDate >= @Start and PriceEditDate < @End  order by Name";

        /// <summary>
        /// Same as SQL_PRICE_EDIT_DATE, but the half-open range applies to InStorageDate.
        /// </summary>
        private const string SQL_PRICE_INSTORAGE_DATE = @"SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate                                                      
                                                FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where InStorageDate >= @Start and InStorageDate < @End  order by Name";

        /// <summary>
        /// 定价信息报表
        /// </summary>
        public DataTable GetPriceInfoByInStr(DateTime start,DateTime end)
        {
            // The bounds come from GetDateRangeParams, so every calendar day from start through
            // end is covered, whatever the time parts.
            return CP_DB.ExecuteDataTable(SQL_PRICE_INSTORAGE_DATE, GetDateRangeParams(start, end));
        }
        /// <summary>
        /// 定价信息报表
        /// </summary>
        public DataTable GetPriceInfo(DateTime start,DateTime end)
        {
            // Same day-range handling, applied to the PriceEditDate values written by
            // UpdatePriceDate.
            return CP_DB.ExecuteDataTable(SQL_PRICE_EDIT_DATE, GetDateRangeParams(start, end));
        }
        /// <summary>
        /// 定价信息报表
        /// </summary>
        public DataTable GetPriceInfo(string id)
        {
            // No size is given, so the parameter length follows the supplied value.
            SqlParameter param = new SqlParameter("@ID", SqlDbType.VarChar);
            // A null id becomes DBNull, and under SQL Server's default ANSI null handling
            // MdcChsRoom.ID = NULL matches no row, so the table comes back empty.
            param.Value = (object)id ?? DBNull.Value;
            SqlParameter[] arrParam = { param };
            return CP_DB.ExecuteDataTable(SQL_PRICE_ID, arrParam);
        }
        /// <summary>
        /// 定价信息报表
        /// </summary>
        public DataTable GetPriceInfoByChs(string chs)
        {
            SqlParameter param = new SqlParameter("@ChsCode", SqlDbType.VarChar);
            // A null code is sent as an empty string, which turns the pattern into '%' and returns
            // every batch that has a ChsCode.
            param.Value = chs ?? string.Empty;
            SqlParameter[] arrParam = { param };
            return CP_DB.ExecuteDataTable(SQL_PRICE_CHSCODE, arrParam);
        }
        /// <summary>
        /// 日期区间参数
        /// </summary>
        private SqlParameter[] GetDateRangeParams(DateTime start, DateTime end)
        {
            SqlParameter startParam = new SqlParameter("@Start", SqlDbType.DateTime);
            // Cutting start to midnight includes the whole first day.
            startParam.Value = start.Date;
            SqlParameter endParam = new SqlParameter("@End", SqlDbType.DateTime);
            // Moving end to midnight of the next day pairs with the strict less-than in the
            // queries, so the whole end day is included. For example, a start at 15:30 on one day
            // and an end at 08:00 three days later yields midnight of the first day up to midnight
            // after the last, covering four whole days. An end date earlier than the start date
            // gives an empty range. An end on the last day DateTime can represent makes AddDays
            // throw ArgumentOutOfRangeException.
            endParam.Value = end.Date.AddDays(1);
            SqlParameter[] arrParam = { startParam, endParam };
            return arrParam;
        }
        /// <summary>
        /// 修改入库信息的最后定价时间
        /// </summary>
        public int UpdatePriceDate(string id, DateTime inDate, DateTime editDate)
        {
            SqlParameter ID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            ID.Value = id;

            SqlParameter InStorageDate = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            // inDate must equal the stored InStorageDate exactly, time part included, or no row is
            // changed.
            InStorageDate.Value = inDate;

            SqlParameter PriceEditDate = new SqlParameter("@PriceEditDate", SqlDbType.DateTime);
            PriceEditDate.Value = editDate;

            // SqlClient binds text-command parameters by name, so this array order need not follow
            // the placeholders in SQL_EDIT_PRICE_DATE.
            SqlParameter[] arrParam = { PriceEditDate, InStorageDate, ID };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_PRICE_DATE, arrParam); 
        }

        /// <summary>
        /// 有条件查询
        /// </summary>
        public DataTable FindChsBatch(string where)
        {
            // The where text is spliced in verbatim as SQL and no parameters are used, hence null.
            // An empty string returns all batches.
            string sql = string.Format(SQL_FIND, where);
            return CP_DB.ExecuteDataTable(sql, null);
        }
        /// <summary>
        /// 报损查询
        /// </summary>
        public DataTable GetScrapsMdcChsBatchByID(string id)
        {
            // Yields one row per batch of this ID, each carrying the InStorageID found for that
            // batch's own intake date.
            SqlParameter param = new SqlParameter("@ID", SqlDbType.VarChar, 10);
            param.Value = id;
            SqlParameter[] arrParam = { param };
            return CP_DB.ExecuteDataTable(SQL_SCRAPS_ID, arrParam);
        }
        /// <summary>
        /// 报损查询
        /// </summary>
        public DataTable GetScrapsMdcChsBatchByChsCode(string chsCode)
        {
            SqlParameter param = new SqlParameter("@ChsCode", SqlDbType.VarChar);
            // A null code becomes an empty string, so the LIKE matches every batch that passes the
            // asterisk and room-row filters.
            param.Value = chsCode ?? string.Empty;
            SqlParameter[] arrParam = { param };
            return CP_DB.ExecuteDataTable(SQL_SCRAPS_CHSCODE, arrParam);
        }
        /// <summary>
        /// 彻底删除missStroage入库
        /// </summary>
        public int InstorageDelete(string id)
        {
            // Removes only the batches of this ID whose Count has reached zero or below; if none
            // has, no row is affected.
            SqlParameter param = new SqlParameter("@ID", SqlDbType.VarChar, 10);
            param.Value = id;
            SqlParameter[] arrParam = { param};
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_INSTORAGE, arrParam); 
        }
        /// <summary>
        /// 药剂退药时的药品信息
        /// </summary>
        public DataTable GetOutSellGetMdcChsBatch(string barCode)
        {
            // barCode is used as the batch ID.
            SqlParameter barCodeParam = new SqlParameter("@ID", SqlDbType.VarChar, 10);
            barCodeParam.Value = barCode;
            SqlParameter[] arrParam = { barCodeParam };
            return CP_DB.ExecuteDataTable(SQL_SELECT_OUTSELL, arrParam);
        }
        /// <summary>
        /// 查询指定的入库票
        /// </summary>
        public DataTable GetMdcChsBatch(string barCode)
        {
            // barCode is matched against MdcChsBatch.ID. The returned InStorageDate column is
            // text, empty for the minimum-date rows, so it cannot be read as a DateTime.
            SqlParameter barCodeParam = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            barCodeParam.Value = barCode;
            SqlParameter[] arrParam = { barCodeParam };
            return CP_DB.ExecuteDataTable(SQL_SELECT_CODE, arrParam);
        }
        /// <summary>
        /// 查询指定的入库票
        /// </summary>
        public DataTable GetMdcChsBatch(string barCode,DateTime inDate)
        {
            // Unlike the one-argument overload, the InStorageDate column returned here keeps its
            // datetime type, and only the batch with this exact intake date matches.
            SqlParameter barCodeParam = new SqlParameter("@ID", SqlDbType.VarChar, 10);
            barCodeParam.Value = barCode;
            SqlParameter inDateParam = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            inDateParam.Value = inDate;
            SqlParameter[] arrParam = { barCodeParam,inDateParam };
            return CP_DB.ExecuteDataTable(SQL_SELECT_ITEM, arrParam);
        }
        /// <summary>
        /// 获取参数数组
        /// </summary>
        private SqlParameter[] GetParamArr(MdcChsBatch mdcBatch)
        {
            // Copies one value from mdcBatch for each of the eight columns. SQL_INSERT and
            // SQL_EDIT both reference all eight names, so one array serves both.
            SqlParameter InPrice = new SqlParameter("@InPrice", SqlDbType.Float);
            InPrice.Value = mdcBatch.InPrice;
            SqlParameter OutPrice = new SqlParameter("@OutPrice", SqlDbType.Float);
            OutPrice.Value = mdcBatch.OutPrice;
            SqlParameter Count = new SqlParameter("@Count", SqlDbType.Int);
            Count.Value = mdcBatch.Count;
            SqlParameter SupplyFactoryCode = new SqlParameter("@SupplyFactoryCode", SqlDbType.VarChar, 8);
            SupplyFactoryCode.Value = mdcBatch.SupplyFactoryCode;
            SqlParameter InStorageDate = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            InStorageDate.Value = mdcBatch.InStorageDate;
            SqlParameter ID = new SqlParameter("@ID", SqlDbType.VarChar, 10);
            ID.Value = mdcBatch.ID;
            SqlParameter PriceCode = new SqlParameter("@PriceCode", SqlDbType.VarChar, 8);
            PriceCode.Value = mdcBatch.PriceCode;
            SqlParameter InCount = new SqlParameter("@InCount", SqlDbType.Int);
            InCount.Value = mdcBatch.InCount;

            // The order in this array does not matter, since parameters are matched to
            // placeholders by name.
            SqlParameter[] arrParam = new SqlParameter[]{
					InPrice,
					OutPrice,
					Count,
					SupplyFactoryCode,
					InStorageDate,
					PriceCode,
                    ID,
                    InCount
                    };
            return arrParam;
        }
	
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Insert(NormeTra.RHPS.Model.MdcChsBatch mdcBatch)
		{
            // The ID and InStorageDate written here are the pair that Update, Delete and the count
            // update later use to find this row.
            SqlParameter[] arrParam = GetParamArr(mdcBatch);
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, arrParam); 
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(NormeTra.RHPS.Model.MdcChsBatch mdcBatch)
		{
            // mdcBatch.ID and mdcBatch.InStorageDate only locate the row. Every other property
            // replaces the stored value, so a property left unset on mdcBatch is written as
            // whatever value it holds.
            SqlParameter[] arrParam = GetParamArr(mdcBatch);
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, arrParam); 
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(string id, DateTime inDate)
		{
            // Both id and inDate must match; a date that differs only in its time part leaves the
            // row in place.
            SqlParameter idParam = new SqlParameter("@ID", SqlDbType.VarChar, 10);
            idParam.Value = id;
            SqlParameter inDateParam = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            inDateParam.Value = inDate;
            SqlParameter[] arrParam = { idParam, inDateParam };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, arrParam); 
		}
        /// <summary>
        /// 删除指定药品的全部批次
        /// </summary>
        public int Delete(string id)
        {
            // Unlike Delete(id, inDate) and InstorageDelete, this removes the id's batches
            // whatever their date or Count.
            SqlParameter idParam = new SqlParameter("@ID", SqlDbType.VarChar, 10);
            idParam.Value = id;
            SqlParameter[] arrParam = { idParam };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, arrParam);
        }
        /// <summary>
        /// 删除全部数据
        /// </summary>
        public int Delete()
        {
            // Removes every batch in the table, not only those of one ID.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }
        /// <summary>
        /// 更新入库数量
        /// </summary>
        public int Update(string barCode, DateTime inStorageDate, int count)
        {
            SqlParameter barCodeValue = new SqlParameter("@ID", SqlDbType.VarChar, 10);
            barCodeValue.Value = barCode;
            SqlParameter inStorageDateValue = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            inStorageDateValue.Value = inStorageDate;
            SqlParameter countValue = new SqlParameter("@Count", SqlDbType.Int);
            countValue.Value = count;
            // Only Count is written; barCode is the batch ID, inStorageDate must match the stored
            // value exactly, and the by-name binding makes the array order irrelevant.
            SqlParameter[] arrParam = { barCodeValue, inStorageDateValue, countValue };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_COUNT, arrParam); 
        }
	}
}
