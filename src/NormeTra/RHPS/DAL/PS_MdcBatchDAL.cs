/*
 * Reads and writes MdcBatch rows, each one stocked batch of a product addressed by barcode plus
 * in-storage date. It joins those rows with MdcRoom product data and BaseInfo names to feed lookup
 * grids, price tags and scrap handling. SQL text sits in private constants. Each public method
 * either formats a constant with date or where text, or builds an OleDbParameter array, then hands
 * it to PS_DB.ExecuteDataTable for reads or PS_DB.ExecuteNonQuery for writes, returning a
 * DataTable or an affected-row count. OleDb binds parameters by position, so each array follows
 * the order its placeholders appear in the SQL; Insert and the full Update share GetParamArr
 * because both statements list the same eleven placeholders in the same order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;//Please add references
namespace  NormeTra.RHPS.DAL
{
	/// <summary>
	/// 数据访问类:PS_MdcBatchDAL
	/// </summary>
	public class PS_MdcBatchDAL
	{
        #region SQL 语句

        #region 查询 ----------------------------------------
        /// <summary>
        /// 产品库存查询 Where 需要传入查询条件
        /// </summary>
        /// <returns>库存查询数据</returns>
        private const string SQL_FIND = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                   iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate , InStorageDate,       
                                                    MdcRoom.Name,  MdcRoom.UnitCode,  MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,  MdcRoom.ProductionFactoryCode, 
                                                    MdcRoom.IsFraction,  MdcRoom.FractionBase,  MdcRoom.IsDiscount, MdcRoom.MaxStorage,MdcRoom.IsUnSell,
                                                    MdcRoom.Discount,  MdcBatch.InPrice,  MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber,  MdcBatch.SupplyFactoryCode, 
                                                    MdcBatch.[Count],  MdcRoom.ChsCode,InStorageDate,MdcRoom.MinStorage                                                  
                                            FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode  {0}
                                            ORDER BY  MdcRoom.TypeCode,  MdcRoom.BarCode";

        /// <summary>
        /// Batch rows for one exact barcode, used by GetScrapsMdcBatchByBarCode. The comma join
        /// keeps only batches whose barcode exists in MdcRoom, and not like '%*' drops any barcode
        /// ending in an asterisk. Per batch, ScrapsUnit and ScrapsCount come from the first
        /// InStorageHistory row stored under the barcode with '*' appended and the same
        /// InStorageDate. InStorageID comes from the first history row under the plain barcode.
        /// These subqueries yield null when no such row exists. Production and effective dates
        /// equal to 1753-01-01 read back as an empty string, other dates as text via cstr.
        /// </summary>
        private const string SQL_BATCH_BARCODE = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                   iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,       
                                                    MdcRoom.Name,  MdcRoom.UnitCode,  MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,  MdcRoom.ProductionFactoryCode, 
                                                    MdcRoom.IsFraction,  MdcRoom.FractionBase,  MdcRoom.IsDiscount, 
                                                    MdcRoom.Discount,  MdcBatch.InPrice,  MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber,  MdcBatch.SupplyFactoryCode, PriceCode,
                                                    MdcBatch.[Count],  MdcRoom.ChsCode,MdcBatch.InStorageDate,
                                                    (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                    ( select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=( select top 1 UnitCode from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate))) as ScrapsUnit,
                                                    (select top 1 [Count] from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate) as ScrapsCount,
                                                    ( select Top 1 InStorageID from InStorageHistory where BarCode=MdcBatch.BarCode and InStorageDate=MdcBatch.InStorageDate) as InStorageID
                                            FROM  MdcRoom , MdcBatch where  MdcRoom.BarCode =  MdcBatch.BarCode and  MdcBatch.BarCode=@BarCode and  MdcRoom.BarCode not like '%*'
                                            ORDER BY  MdcRoom.BarCode";

        /// <summary>
        /// Same columns as SQL_BATCH_BARCODE, but rows are chosen by LIKE on MdcRoom.ChsCode, with
        /// the '%' supplied by GetScrapsMdcBatchByChsCode. Although written as a RIGHT OUTER JOIN,
        /// the WHERE tests MdcRoom columns. A batch with no MdcRoom row has a null ChsCode and so
        /// never passes. Asterisk-suffixed barcodes are excluded, and 1753-01-01 dates are blanked
        /// the same way.
        /// </summary>
        private const string SQL_BATCH_CHSCODE = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                    iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate,InStorageDate ,       
                                                    MdcRoom.Name,  MdcRoom.UnitCode,  MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,  MdcRoom.ProductionFactoryCode, 
                                                    MdcRoom.IsFraction,  MdcRoom.FractionBase,  MdcRoom.IsDiscount, 
                                                    MdcRoom.Discount,  MdcBatch.InPrice,  MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber, MdcBatch.SupplyFactoryCode, 
                                                    MdcBatch.[Count],  MdcRoom.ChsCode, PriceCode,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=( select top 1 UnitCode from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate))) as ScrapsUnit,
                                                   (select top 1 [Count] from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate) as ScrapsCount,
                                                   ( select Top 1 InStorageID from InStorageHistory where BarCode=MdcBatch.BarCode and InStorageDate=MdcBatch.InStorageDate) as InStorageID                                           
                                                FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where  MdcRoom.ChsCode like @ChsCode and  MdcRoom.BarCode not like '%*'
                                            ORDER BY  MdcRoom.BarCode";


        #endregion

        #region 修改 ----------------------------------------
        /// <summary>
        /// 修改产品信息
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  MdcBatch SET InPrice=@InPrice,OutPrice=@OutPrice,[Count]=@Count,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,
                                              SupplyFactoryCode=@SupplyFactoryCode,InCount=@InCount,PriceCode=@PriceCode
                                              WHERE (InStorageDate=@InStorageDate AND BarCode=@BarCode)";

        /// <summary>
        /// 新增入库信息
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO MdcBatch(InPrice,OutPrice,[Count],BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InCount,PriceCode,InStorageDate,BarCode)
                                                                VALUES(@InPrice,@OutPrice,@Count,@BatchNumber,@ProductionDate,@EffectiveDate,@SupplyFactoryCode,@InCount,@PriceCode,@InStorageDate,@BarCode)";
        #endregion

        #region 删除 ----------------------------------------
        /// <summary>
        /// 根据入库时间+条码 删除入库药品
        /// </summary>
        private const string SQL_DELETE_CODE = @"delete  from  MdcBatch  WHERE (BarCode=@BarCode and InStorageDate=@InStorageDate)";

        /// <summary>
        /// 根据条码 删除入库药品
        /// </summary>
        private const string SQL_DELETE_BARCODE = @"delete  from  MdcBatch  WHERE (BarCode=@BarCode)";

        /// <summary>
        /// 根据条码 删除数量不大于0的入库药品
        /// </summary>
        private const string SQL_DELETE_INSTORAGE = @"delete  from  MdcBatch  WHERE (BarCode=@BarCode) and [Count]<=0";

        /// <summary>
        /// 删除全部入库药品
        /// </summary>
        private const string SQL_DELETE = @"delete  from  MdcBatch  ";
        #endregion

        #region 客户端接口 ----------------------------------------
        /// <summary>
        /// 根据条码 获取库存
        /// </summary>
        private const string SQL_SELECT_CODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                (select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=MdcBatch.PriceCode)) as PriceName,
                                                 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate , InStorageDate ,
                                                 BarCode,InPrice,OutPrice,[Count],SupplyFactoryCode,BatchNumber,InCount,PriceCode
                                               FROM MdcBatch  WHERE (BarCode=@BarCode) order by InStorageDate ";

        /// <summary>
        /// 根据条码、入库时间 获取库存
        /// </summary>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                 iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate ,InStorageDate,
                                                 BarCode,InPrice,OutPrice,[Count],SupplyFactoryCode,BatchNumber,InCount
                                               FROM MdcBatch  WHERE (BarCode=@BarCode and InStorageDate=@InStorageDate) ";

        /// <summary>
        ///  根据条码、批号 获取出厂价
        /// </summary>
        private const string SQL_SELECT_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                 iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate,
                                                 BarCode,InPrice,OutPrice,[Count],SupplyFactoryCode,InStorageDate,InCount
                                               FROM MdcBatch  WHERE (BarCode=@BarCode and BatchNumber=@BatchNumber)";

        /// <summary>
        ///  根据条码 获取批次库存（先进先出 药品管理用）
        /// </summary>
        private const string SQL_SELECT_OUTSELL = @"select * from MdcBatch  WHERE BarCode=@BarCode order by InStorageDate";


        #region parameters ----------------------------------------
        /// <summary>
        /// 参数 根据条码、入库时间 修改数量
        /// </summary>
        private const string SQL_EDIT_COUNT = @"UPDATE  MdcBatch SET [Count]=@Count
                                              WHERE (BarCode=@BarCode AND InStorageDate=@InStorageDate)";

        /// <summary>
        /// 参数 根据条码、入库时间 修改价格日期
        /// </summary>
        private const string SQL_EDIT_PRICE_DATE = @"UPDATE  MdcBatch SET PriceEditDate =@PriceEditDate 
                                              WHERE (InStorageDate=@InStorageDate AND BarCode=@BarCode)";


        /// <summary>
        /// 参数 根据条码 获取价格标签数据
        /// </summary>
        private const string SQL_PRICE_TAG_BAR = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                    InStorageDate ,       
                                                    MdcRoom.Name,    MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,    MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber, 
                                                    MdcBatch.[Count], 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm                                                   
                                                 
                                                FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   MdcRoom.BarCode =@BarCode
                                            ORDER BY  MdcRoom.BarCode";



        /// <summary>
        /// 参数 根据院内编码 获取价格标签数据
        /// </summary>
        private const string SQL_PRICE_TAG_CHS = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                    InStorageDate ,       
                                                    MdcRoom.Name,    MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,    MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber, 
                                                    MdcBatch.[Count], 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm                                                   
                                                 
                                                FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   MdcRoom.ChsCode like @ChsCode
                                            ";

        /// <summary>
        ///  根据价格修改时间 获取价格标签数据
        /// </summary>
        private const string SQL_PRICE_TAG_DATE = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                    InStorageDate ,       
                                                    MdcRoom.Name,    MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,    MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber, 
                                                    MdcBatch.[Count], 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm                                                   
                                                 
                                                FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   PriceEditDate >=cdate('{0}') and PriceEditDate <=cdate('{1}') 
                                            ";

        /// <summary>
        ///  根据入库时间 获取价格标签数据
        /// </summary>
        private const string SQL_PRICE_TAG_INSTR = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                    InStorageDate ,       
                                                    MdcRoom.Name,    MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,    MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber, 
                                                    MdcBatch.[Count], 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm                                                   
                                                 
                                                FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   InStorageDate >=cdate('{0}') and InStorageDate <=cdate('{1}') 
                                            ";
        #endregion
        #endregion
        #endregion
        /// <summary>
        /// 根据入库日期 获取价格标签
        /// </summary>
        /// <returns></returns>
        public DataTable GetBatchPriceInfoInStr(DateTime start, DateTime end)
        {
            // .Date drops the time part, so each bound is midnight of its day. The two values are
            // written as text, formatted by the current culture, into the cdate('{0}') and
            // cdate('{1}') slots, and both ends of the InStorageDate range are inclusive.
            string sql = string.Format(SQL_PRICE_TAG_INSTR, start.Date, end.Date);
            // The formatted SQL has no placeholders, so no parameters are passed. Each batch in
            // range comes back with its MdcRoom fields from the barcode join, with no ORDER BY.
            return PS_DB.ExecuteDataTable(sql, null);
        }

        /// <summary>
        /// 根据价格修改日期 获取价格标签
        /// </summary>
        /// <returns></returns>
        public DataTable GetBatchPriceInfo(DateTime start, DateTime end)
        {
            // Same bound handling as GetBatchPriceInfoInStr, but the range is tested against
            // PriceEditDate, the column UpdatePriceDate sets for one batch.
            string sql = string.Format(SQL_PRICE_TAG_DATE, start.Date, end.Date);
            // Returns one price-tag row per batch whose PriceEditDate falls in the range. The SQL
            // carries no ORDER BY, so row order is whatever the database gives.
            return PS_DB.ExecuteDataTable(sql, null);
        }

        /// <summary>
        /// 根据院内编码 获取价格标签
        /// </summary>
        /// <returns></returns>
        public DataTable GetBatchPriceInfoByChs(string chs)
        {
            #region 参数化
            // No Size is set on this VarChar parameter, unlike the barcode parameters, which are
            // sized 20.
            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // The appended '%' turns the LIKE into a prefix match: "AB" becomes "AB%" and matches
            // every ChsCode starting with AB. A null chs concatenates to just "%", which matches
            // every non-null ChsCode.
            paramChsCode.Value = chs + "%";
            // One element, because SQL_PRICE_TAG_CHS has a single placeholder.
            OleDbParameter[] paramArray = new OleDbParameter[] { paramChsCode };
            #endregion

            // Every batch of every matching product comes back, with no ORDER BY. Batches whose
            // barcode has no MdcRoom row fail the ChsCode test and are left out.
            return PS_DB.ExecuteDataTable(SQL_PRICE_TAG_CHS, paramArray);
        }

        /// <summary>
        /// 根据条码 获取价格标签
        /// </summary>
        /// <returns></returns>
        public DataTable GetBatchPriceInfo(string barCode)
        {
            #region 参数化
            // Barcode parameters across this class are VarChar of size 20.
            OleDbParameter paramCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            // A null barcode is sent as an empty string rather than as a null value, so the query
            // then looks for rows whose barcode is empty.
            paramCode.Value = barCode ?? string.Empty;
            // One element, matching the single @BarCode placeholder in SQL_PRICE_TAG_BAR.
            OleDbParameter[] paramArray = new OleDbParameter[] { paramCode };
            #endregion

            // Returns every batch of this barcode with product names resolved through BaseInfo.
            // The WHERE on MdcRoom.BarCode keeps only batches that have a product row.
            return PS_DB.ExecuteDataTable(SQL_PRICE_TAG_BAR, paramArray);
        }

        /// <summary>
        /// 根据条码、入库时间 修改价格日期
        /// </summary>
        /// <returns>影响行数</returns>
        public int UpdatePriceDate(string barCode, DateTime inDate, DateTime editDate)
        {
            #region 参数化
            // The barcode and in-storage date together locate the batch row; editDate is the only
            // value written.
            OleDbParameter paw_BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paw_BarCode.Value = barCode;
            // inDate is a lookup key here, not a stored value.
            OleDbParameter paw_InStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paw_InStorageDate.Value = inDate;

            // editDate is the value that GetBatchPriceInfo(DateTime, DateTime) later filters price
            // tags by.
            OleDbParameter paw_PriceEditDate = new OleDbParameter("@PriceEditDate", OleDbType.DBDate);
            paw_PriceEditDate.Value = editDate;

            // PriceEditDate comes first because SQL_EDIT_PRICE_DATE sets it before filtering on
            // InStorageDate and then BarCode. OleDb binds by position, so listing barCode first
            // would feed it into the PriceEditDate slot.
            OleDbParameter[] paramArray = new OleDbParameter[] {paw_PriceEditDate, paw_InStorageDate, paw_BarCode };
            #endregion

            // Returns the number of rows updated, 0 when no batch has this barcode and in-storage
            // date.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_PRICE_DATE, paramArray);
        }

       
        #region 通用查询接口 ----------------------------------------
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>数据</returns>
        public DataTable FindBatch(string where)
        {
            // The where text replaces {0} verbatim between the join and ORDER BY, so it must carry
            // its own WHERE keyword, e.g. "WHERE MdcBatch.[Count] > 0". An empty or null string
            // leaves the query unfiltered, because string.Format renders a null argument as empty.
            string sql = string.Format(SQL_FIND, where);
            // All filtering lives in the formatted text, so no parameters are passed. The right
            // outer join returns every batch, including those without an MdcRoom row, sorted by
            // TypeCode then BarCode.
            return PS_DB.ExecuteDataTable(sql, null);
        }
        #endregion

        #region 药品管理 接口 ----------------------------------------
        /// <summary>
        ///  药品管理：提供出库查询（排序）
        /// </summary>
        /// <returns>数据</returns>
        public DataTable GetOutSellGetMdcBatch(string barCode)
        {
            #region 参数化
            // The single @BarCode placeholder of SQL_SELECT_OUTSELL is filled here.
            OleDbParameter paramCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paramCode.Value = barCode;
            OleDbParameter[] paramArray = new OleDbParameter[] { paramCode };
            #endregion

            // Rows are sorted by InStorageDate ascending, so the first row is the oldest batch of
            // the barcode. A caller drawing stock out can walk the rows in order to use earlier
            // batches first. All MdcBatch columns come back raw, without the 1753-01-01 blanking
            // the other queries apply.
            return PS_DB.ExecuteDataTable(SQL_SELECT_OUTSELL, paramArray);
        }

        /// <summary>
        ///  药品管理  根据条码、入库时间获取批次
        /// </summary>
        /// <returns>数据</returns>
        public DataTable GetMdcBatch(string barCode, DateTime inDate)
        {
            #region 参数化
            // This overload and the ones taking only a barcode or a batch number differ only in
            // their key parameters and the SQL they run.
            OleDbParameter paramCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paramCode.Value = barCode;
            // The in-storage date is the second half of the batch key, next to the barcode.
            OleDbParameter paw_InStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paw_InStorageDate.Value = inDate;

            // BarCode then InStorageDate, the order of the WHERE in SQL_SELECT_ITEM.
            OleDbParameter[] paramArray = new OleDbParameter[] { paramCode, paw_InStorageDate };
            #endregion

            // Returns only the batch under this key, with InCount alongside Count and the supplier
            // name resolved. Production and effective dates of 1753-01-01 read back as empty
            // strings.
            return PS_DB.ExecuteDataTable(SQL_SELECT_ITEM, paramArray);
        }

        /// <summary>
        ///  药品管理  根据条码获取批次
        /// </summary>
        /// <returns>数据</returns>
        public DataTable GetMdcBatch(string barCode)
        {
            #region 参数化
            // Unlike GetBatchPriceInfo(string), a null barCode is passed on as it is, not replaced
            // by an empty string.
            OleDbParameter paramCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paramCode.Value = barCode;
            OleDbParameter[] paramArray = new OleDbParameter[] { paramCode };
            #endregion

            // SQL_SELECT_CODE returns every batch of the barcode, oldest in-storage date first. It
            // also resolves PriceCode to PriceName through BaseInfo entries of type 'C' and node
            // 'JG', while the supplier name uses 'X' and 'GY'.
            return PS_DB.ExecuteDataTable(SQL_SELECT_CODE, paramArray);
        }

        /// <summary>
        /// 生成批次新增、修改用的参数
        /// </summary>
        /// <param name="mdcBatch">批次</param>
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(Model.MdcBatch mdcBatch)
        {
            #region 参数化
            // Both prices are sent as OleDbType.Single, a single-precision floating-point value.
            OleDbParameter paramInPrice = new OleDbParameter("@InPrice", OleDbType.Single);
            paramInPrice.Value = mdcBatch.InPrice;
            OleDbParameter paramOutPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
            paramOutPrice.Value = mdcBatch.OutPrice;
            // Count is the current quantity and InCount a separate integer field; both are written
            // on every insert and full update.
            OleDbParameter paramCount = new OleDbParameter("@Count", OleDbType.Integer);
            paramCount.Value = mdcBatch.Count;
            // SupplyFactoryCode and PriceCode are VarChar of size 8, BatchNumber of size 40.
            OleDbParameter paramSupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            paramSupplyFactoryCode.Value = mdcBatch.SupplyFactoryCode;
            // InStorageDate and BarCode are created here but placed last in the array. In SQL_EDIT
            // they are the WHERE keys after nine SET values, and in SQL_INSERT they are the last
            // two VALUES.
            OleDbParameter paramInStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInStorageDate.Value = mdcBatch.InStorageDate;
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paramBarCode.Value = mdcBatch.BarCode;
            OleDbParameter paramBatchNumber = new OleDbParameter("@BatchNumber", OleDbType.VarChar, 40);
            paramBatchNumber.Value = mdcBatch.BatchNumber;
            // The production and effective dates go in as given by the model. The read queries
            // turn the value 1753-01-01 back into an empty string.
            OleDbParameter paramProductionDate = new OleDbParameter("@ProductionDate", OleDbType.DBDate);
            paramProductionDate.Value = mdcBatch.ProductionDate;
            OleDbParameter paramEffectiveDate = new OleDbParameter("@EffectiveDate", OleDbType.DBDate);
            paramEffectiveDate.Value = mdcBatch.EffectiveDate;
            OleDbParameter paramInCount = new OleDbParameter("@InCount", OleDbType.Integer);
            paramInCount.Value = mdcBatch.InCount;
            OleDbParameter paramPriceCode = new OleDbParameter("@PriceCode", OleDbType.VarChar, 8);
            paramPriceCode.Value = mdcBatch.PriceCode;

            // The order InPrice, OutPrice, Count, BatchNumber, ProductionDate, EffectiveDate,
            // SupplyFactoryCode, InCount, PriceCode, InStorageDate, BarCode matches the
            // placeholders of both SQL_INSERT and SQL_EDIT. Reordering either statement or this
            // array without the other shifts values into the wrong columns, since OleDb binds by
            // position.
            OleDbParameter[] paramArray = new OleDbParameter[] { paramInPrice, paramOutPrice, paramCount,
                                                                 paramBatchNumber, paramProductionDate, paramEffectiveDate,
                                                                 paramSupplyFactoryCode, paramInCount,paramPriceCode,paramInStorageDate,paramBarCode
                                                                 };
            #endregion
            // A fresh array of fresh parameter objects is built per call, so no parameter instance
            // is reused across commands.
            return paramArray;
        }

        /// <summary>
        /// 新增入库信息
        /// </summary>
        /// <param name="mdcBatch">批次</param>
        public int Insert(Model.MdcBatch mdcBatch)
        {
            // Inserts one batch row with all eleven fields from GetParamArr; PriceEditDate is not
            // among the inserted columns. Returns the affected-row count.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcBatch));
        }

        /// <summary>
        /// 删除数量不大于0的入库药品
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <returns>影响行数</returns>
        public int InStorageDelete(string barCode)
        {
            #region 参数化
            // Only the barcode is needed; the quantity test is fixed in the SQL.
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paramBarCode.Value = barCode;

            OleDbParameter[] paramArray = new OleDbParameter[] { paramBarCode };
            #endregion

            // Deletes only this barcode's batches whose Count is zero or below and keeps the rest.
            // With counts 0, -2 and 5 it removes the first two and returns 2.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_INSTORAGE, paramArray);
        }

        /// <summary>
        /// 修改产品信息（用作批次修改）
        /// </summary>
        /// <param name="mdcBatch">批次</param>
        /// <returns>影响行数</returns>
        public int Update(Model.MdcBatch mdcBatch)
        {
            // Finds the batch by mdcBatch.BarCode and mdcBatch.InStorageDate and overwrites all
            // nine other fields. A caller changing one field must first load the others into the
            // model. Because the key fields only appear in the WHERE, this cannot move a batch to
            // another barcode or date.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcBatch));
        }

        /// <summary>
        /// 根据入库时间+条码 删除入库药品
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <param name="inDate">入库时间</param>
        /// <returns>影响行数</returns>
        public int Delete(string barCode,DateTime inDate)
        {
            #region 参数化
            // Barcode and in-storage date together address exactly the batch to remove.
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paramBarCode.Value = barCode;
            OleDbParameter paramInStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInStorageDate.Value = inDate;

            // BarCode then InStorageDate, the order of the WHERE in SQL_DELETE_CODE.
            OleDbParameter[] paramArray = new OleDbParameter[]{paramBarCode,paramInStorageDate};
            #endregion
            // Returns the number of rows deleted, 0 when the key matches nothing.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_CODE, paramArray);
        }

        /// <summary>
        /// 删除全部入库药品
        /// </summary>
        /// <returns>影响行数</returns>
        public int Delete()
        {
            // The statement has no WHERE and no parameters, so every batch of every barcode is
            // removed. Returns how many rows went.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// 根据条码 删除入库药品
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <returns>影响行数</returns>
        public int Delete(string barCode)
        {
            #region 参数化
            // Only the barcode is bound; the in-storage date plays no part here.
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paramBarCode.Value = barCode;
            
            // One element for the single @BarCode placeholder.
            OleDbParameter[] paramArray = new OleDbParameter[] { paramBarCode};
            #endregion
            // Removes all batches of the barcode whatever their Count, unlike InStorageDelete,
            // which keeps those still holding stock.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BARCODE, paramArray);
        }

        /// <summary>
        ///  药品管理  根据条码、批号 获取出厂价
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <param name="batchNumber">批号</param>
        /// <returns>数据</returns>
        public DataTable GetMdcBatch(string barCode, string batchNumber)
        {
            #region 参数化
            // The barcode comes first, as in the WHERE of SQL_SELECT_BATCH.
            OleDbParameter paramCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paramCode.Value = barCode;
            // BatchNumber is VarChar of size 40, matching the size used in GetParamArr.
            OleDbParameter paramBatchNumber = new OleDbParameter("@BatchNumber", OleDbType.VarChar, 40);
            paramBatchNumber.Value = batchNumber;
            
            // BarCode then BatchNumber, the placeholder order in SQL_SELECT_BATCH.
            OleDbParameter[] paramArray = new OleDbParameter[] { paramCode, paramBatchNumber };
            #endregion

            // The batch number is not part of the row key, so every batch of this barcode carrying
            // the number comes back, e.g. two deliveries of one lot on different in-storage dates.
            return PS_DB.ExecuteDataTable(SQL_SELECT_BATCH, paramArray);
        }

        /// <summary>
        /// 根据条码、入库时间 修改数量
        /// </summary>
        /// <returns>影响行数</returns>
        public int Update(string barCode,DateTime inStorageDate,int count)
        {
            #region 参数化
            // The parameters are created in key-first order, but the array below is ordered to
            // match the SQL.
            OleDbParameter paw_BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paw_BarCode.Value = barCode;
            OleDbParameter paw_InStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paw_InStorageDate.Value = inStorageDate;

            // count is the new absolute quantity for the batch.
            OleDbParameter paw_Count = new OleDbParameter("@Count", OleDbType.Integer);
            paw_Count.Value = count;

            // Count comes first because SQL_EDIT_COUNT sets [Count] before its WHERE on BarCode
            // and then InStorageDate.
            OleDbParameter[] paramArray = new OleDbParameter[]{ paw_Count,paw_BarCode,paw_InStorageDate};
            #endregion

            // The count is stored as given, not added: passing 3 for a batch holding 10 leaves 3.
            // Returns the rows updated, 0 when the key matches nothing.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_COUNT, paramArray);
        }

        #endregion
  
        #region 【】1:报损 ----------------------------------------

        /// <summary>
        /// 参数 根据条码 获取报损药品数据
        /// </summary>
        /// <returns>数据</returns>
        public DataTable GetScrapsMdcBatchByBarCode(string barCode)
        {
            #region 参数化
            // Exact barcode match; no wildcard is added, unlike the ChsCode variant.
            OleDbParameter paw_BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 20);
            paw_BarCode.Value = barCode;
            
            // One element, since SQL_BATCH_BARCODE has a single @BarCode placeholder.
            OleDbParameter[] paramArray = new OleDbParameter[] { paw_BarCode };
            #endregion

            // Each batch row of the barcode comes with its scrap unit, scrap count and InStorageID
            // looked up in InStorageHistory by matching in-storage date. Asterisk-suffixed
            // barcodes never appear.
            return PS_DB.ExecuteDataTable(SQL_BATCH_BARCODE, paramArray);
        }

        /// <summary>
        /// 根据院内辅助码 获取报损药品数据
        /// </summary>
        /// <returns>数据</returns>
        public DataTable GetScrapsMdcBatchByChsCode(string chsCode)
        {
            #region 参数化
            // As in GetBatchPriceInfoByChs, no Size is set on this VarChar parameter.
            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Prefix match on ChsCode: "AB" becomes "AB%". A null chsCode becomes just "%", which
            // matches every product that has a non-null ChsCode.
            paramChsCode.Value = chsCode + "%";
            // One element for the single @ChsCode placeholder.
            OleDbParameter[] paramArray = new OleDbParameter[] { paramChsCode };
            #endregion

            // Rows for all matching products come back sorted by barcode. Each row carries the
            // same scrap columns as GetScrapsMdcBatchByBarCode.
            return PS_DB.ExecuteDataTable(SQL_BATCH_CHSCODE, paramArray);
        }

        #endregion
    }
}
