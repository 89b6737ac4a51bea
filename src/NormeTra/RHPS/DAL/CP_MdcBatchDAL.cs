/*
 * Reads, writes and deletes rows of the MdcBatch table, where each row is one stock batch of an
 * item, keyed by BarCode plus InStorageDate. The read queries join MdcRoom for item details and
 * turn supply, unit, category, factory and form codes into names through correlated lookups on
 * BaseInfo. Every call goes straight to the static CP_DB helper, either ExecuteDataTable for reads
 * or ExecuteNonQuery for writes. No state is kept between calls, and each method builds its own
 * parameter array.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// Stateless data access class for batch rows; an instance holds no fields, so one can be
    /// shared or created per call, and every method only forwards SQL text and parameters to CP_DB.
    /// </summary>
    public class CP_MdcBatchDAL
    {
        #region“药品批次”SQL语句集
        /// <summary>
        /// Template for FindBatch: the {0} slot sits after the join and before ORDER BY, so it must
        /// hold a complete clause such as a WHERE, or be empty. Each of the three dates comes back
        /// as text: a stored 1753-01-01, the lowest SQL Server datetime, becomes an empty string,
        /// and any other value is built from unpadded year, month and day, so month 3 and day 5
        /// appear as "-3-5". The RIGHT OUTER JOIN keeps batch rows that have no matching MdcRoom
        /// row, with those columns null.
        /// </summary>
        private const string SQL_FIND = @"SELECT  dbo.MdcRoom.BarCode, dbo.MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                   ProductionDate=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                                   EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,
                                                   InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar (4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end ,       
                                                   dbo.MdcRoom.Name, dbo.MdcRoom.UnitCode, dbo.MdcRoom.LicenseTitle, 
                                                   dbo.MdcRoom.Standards, dbo.MdcRoom.ProductionFactoryCode, 
                                                   dbo.MdcRoom.IsFraction, dbo.MdcRoom.FractionBase, dbo.MdcRoom.IsDiscount, dbo.MdcRoom.MinStorage,dbo.MdcRoom.MaxStorage,dbo.MdcRoom.IsUnSell,
                                                   dbo.MdcRoom.Discount, dbo.MdcBatch.InPrice, dbo.MdcBatch.OutPrice, 
                                                   dbo.MdcBatch.BatchNumber, dbo.MdcBatch.SupplyFactoryCode, 
                                                   dbo.MdcBatch.[Count], dbo.MdcRoom.ChsCode,InStorageDate                                                   
                                            FROM dbo.MdcRoom RIGHT OUTER JOIN
                                                  dbo.MdcBatch ON dbo.MdcRoom.BarCode = dbo.MdcBatch.BarCode  {0}
                                            ORDER BY dbo.MdcRoom.TypeCode, dbo.MdcRoom.BarCode";
        /// <summary>
        /// Batch rows for one exact barcode. Besides the shared item columns, it adds PriceCode,
        /// the drug form name, and three values from InStorageHistory matched on the same
        /// InStorageDate: unit name and count from a row whose barcode is this barcode with '*'
        /// appended, and InStorageID from a row with the plain barcode. The NOT LIKE '%*' test
        /// rejects starred barcodes, and because a null MdcRoom.BarCode fails it as well, unmatched
        /// batch rows are dropped despite the outer join.
        /// </summary>
        private const string SQL_BATCH_BARCODE = @"SELECT  dbo.MdcRoom.BarCode, dbo.MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                   ProductionDate=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                                   EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,
                                                   InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar (4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end ,       
                                                   dbo.MdcRoom.Name, dbo.MdcRoom.UnitCode, dbo.MdcRoom.LicenseTitle, 
                                                   dbo.MdcRoom.Standards, dbo.MdcRoom.ProductionFactoryCode, 
                                                   dbo.MdcRoom.IsFraction, dbo.MdcRoom.FractionBase, dbo.MdcRoom.IsDiscount, 
                                                   dbo.MdcRoom.Discount, dbo.MdcBatch.InPrice, dbo.MdcBatch.OutPrice, 
                                                   dbo.MdcBatch.BatchNumber, dbo.MdcBatch.SupplyFactoryCode, PriceCode,
                                                   dbo.MdcBatch.[Count], dbo.MdcRoom.ChsCode,
                                                    (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                    ( select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=( select top 1 UnitCode from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate))) as ScrapsUnit,
                                                    (select top 1 Count from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate) as ScrapsCount,
                                                    ( select Top 1 InStorageID from InStorageHistory where BarCode=MdcBatch.BarCode and InStorageDate=MdcBatch.InStorageDate) as InStorageID
                                            FROM dbo.MdcRoom RIGHT OUTER JOIN
                                                  dbo.MdcBatch ON dbo.MdcRoom.BarCode = dbo.MdcBatch.BarCode where dbo.MdcBatch.BarCode=@BarCode and dbo.MdcRoom.BarCode not like '%*'
                                            ORDER BY dbo.MdcRoom.BarCode";
        private const string SQL_BATCH_CHSCODE = @"SELECT  dbo.MdcRoom.BarCode, dbo.MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                   ProductionDate=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                                   EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,
                                                   InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar (4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end ,       
                                                   dbo.MdcRoom.Name, dbo.MdcRoom.UnitCode, dbo.MdcRoom.LicenseTitle, 
                                                   dbo.MdcRoom.Standards, dbo.MdcRoom.ProductionFactoryCode, 
                                                   dbo.MdcRoom.IsFraction, dbo.MdcRoom.FractionBase, dbo.MdcRoom.IsDiscount, 
                                                   dbo.MdcRoom.Discount, dbo.MdcBatch.InPrice, dbo.MdcBatch.OutPrice, 
                                                   dbo.MdcBatch.BatchNumber,dbo.MdcBatch.SupplyFactoryCode, PriceCode,
                                                   dbo.MdcBatch.[Count], dbo.MdcRoom.ChsCode,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=( select top 1 UnitCode from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate))) as ScrapsUnit,
                                                   (select top 1 Count from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate) as ScrapsCount,
                                                    ( select Top 1 InStorageID from InStorageHistory where BarCode=MdcBatch.BarCode and InStorageDate=MdcBatch.InStorageDate) as InStorageID
                                            FROM dbo.MdcRoom RIGHT OUTER JOIN
                                                  dbo.MdcBatch ON dbo.MdcRoom.BarCode = dbo.MdcBatch.BarCode where dbo.MdcRoom.ChsCode like @ChsCode+'%' and dbo.MdcRoom.BarCode not like '%*'
                                            ORDER BY dbo.MdcRoom.BarCode";
        /// <summary>
        /// Overwrites every editable field of one batch. BarCode and InStorageDate only identify
        /// the row in the WHERE clause, so this statement cannot change a batch's key; to move a
        /// batch to another date, delete it and insert it again.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  MdcBatch SET InPrice=@InPrice,OutPrice=@OutPrice,Count=@Count,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,
                                              SupplyFactoryCode=@SupplyFactoryCode,InCount=@InCount,PriceCode=@PriceCode
                                              WHERE (BarCode=@BarCode AND InStorageDate=@InStorageDate)";
        /// <summary>
        /// Inserts one batch using the full set of eleven parameters from GetParamArr; BarCode
        /// together with InStorageDate is the pair that later updates and deletes use to find the
        /// row.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO MdcBatch(BarCode,Count,InCount,SupplyFactoryCode,BatchNumber,ProductionDate,EffectiveDate,InPrice,PriceCode,OutPrice,InStorageDate)
                                                                VALUES(@BarCode,@Count,@InCount,@SupplyFactoryCode,@BatchNumber,@ProductionDate,@EffectiveDate,@InPrice,@PriceCode,@OutPrice,@InStorageDate)";
        /// <summary>
        /// Removes the single batch identified by barcode and in-storage date.
        /// </summary>
        private const string SQL_DELETE_CODE = @"DELETE MdcBatch  WHERE (BarCode=@BarCode and InStorageDate=@InStorageDate)";
        /// <summary>
        /// Removes every batch of a barcode, whatever its date or count.
        /// </summary>
        private const string SQL_DELETE_BARCODE = @"DELETE MdcBatch  WHERE (BarCode=@BarCode)";
        /// <summary>
        /// Removes only the batches of a barcode whose Count is zero or negative, so batches with
        /// stock left stay untouched.
        /// </summary>
        private const string SQL_DELETE_INSTORAGE = @"DELETE MdcBatch  WHERE (BarCode=@BarCode) and Count<=0";
        /// <summary>
        /// TRUNCATE empties the whole MdcBatch table in one statement, with no filter and no
        /// per-row delete.
        /// </summary>
        private const string SQL_DELETE = @"truncate table MdcBatch  ";
        /// <summary>
        /// All batches of one barcode, with supply factory and price names resolved; the price name
        /// comes from BaseInfo entries of a different MdsType than the other lookups. ORDER BY
        /// names the table column MdcBatch.InStorageDate, not the text alias, so rows sort by real
        /// date and not by the unpadded string.
        /// </summary>
        private const string SQL_SELECT_CODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=MdcBatch.PriceCode)) as PriceName,
                                                 ProductionDate=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                                 EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,
                                                 InStorageDate=case InStorageDate when '1753-01-01 00:00:00.000' then '' else cast( year(InStorageDate) as varchar (4) )+'-'+ cast( month(InStorageDate) as varchar (2))+ '-'+ cast( day(InStorageDate) as varchar (2))  end ,
                                                 BarCode,InPrice,OutPrice,Count,SupplyFactoryCode,BatchNumber,InCount,PriceCode
                                               FROM MdcBatch  WHERE (BarCode=@BarCode) order by MdcBatch.InStorageDate ";
        /// <summary>
        /// One batch by its key. ProductionDate and EffectiveDate are formatted as text, while
        /// InStorageDate comes back as the raw datetime column so a caller can pass it back into
        /// updates.
        /// </summary>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                 ProductionDate=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                                 EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,
                                                 BarCode,InPrice,OutPrice,Count,SupplyFactoryCode,BatchNumber,InCount,InStorageDate
                                               FROM MdcBatch  WHERE (BarCode=@BarCode and InStorageDate=@InStorageDate) ";
        /// <summary>
        /// Batches of a barcode that carry a given batch number; more than one row can match when
        /// the same number was stocked on several dates, and InStorageDate is returned raw to tell
        /// them apart.
        /// </summary>
        private const string SQL_SELECT_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                 ProductionDate=case ProductionDate when '1753-01-01 00:00:00.000' then '' else cast( year(ProductionDate) as varchar (4) )+'-'+ cast( month(ProductionDate) as varchar (2))+ '-'+ cast( day(ProductionDate) as varchar (2))  end ,
                                                 EffectiveDate=case EffectiveDate when '1753-01-01 00:00:00.000' then '' else cast( year(EffectiveDate) as varchar (4) )+'-'+ cast( month(EffectiveDate) as varchar (2))+ '-'+ cast( day(EffectiveDate) as varchar (2))  end ,
                                                 BarCode,InPrice,OutPrice,Count,SupplyFactoryCode,InStorageDate,InCount
                                               FROM MdcBatch  WHERE (BarCode=@BarCode and BatchNumber=@BatchNumber)";
        /// <summary>
        /// Raw batch rows of a barcode in ascending InStorageDate order, oldest first; SELECT *
        /// returns real datetime values with no text formatting or name lookups.
        /// </summary>
        private const string SQL_SELECT_OUTSELL = @"select * from MdcBatch  WHERE BarCode=@BarCode order by InStorageDate";
        /// <summary>
        /// Changes only Count on one batch, leaving prices, dates and codes as they are.
        /// </summary>
        private const string SQL_EDIT_COUNT = @"UPDATE  MdcBatch SET Count=@Count
                                              WHERE (BarCode=@BarCode AND InStorageDate=@InStorageDate)";
        /// <summary>
        /// Stamps PriceEditDate on one batch; SQL_PRICE_TAG_DATE later selects rows by this column.
        /// </summary>
        private const string SQL_EDIT_PRICE_DATE = @"UPDATE  MdcBatch SET PriceEditDate =@PriceEditDate 
                                              WHERE (InStorageDate=@InStorageDate AND BarCode=@BarCode)";

        /// <summary>
        /// Price tag rows for one barcode. Unlike the other item queries, InStorageDate is returned
        /// as the raw column and no fraction, discount or cost fields are included; every batch of
        /// the barcode gives its own row.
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
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   MdcRoom.ChsCode like @ChsCode+'%'
                                            ORDER BY  MdcRoom.BarCode";
        /// <summary>
        /// Price tag rows whose PriceEditDate lies in a half-open range: {0} is the inclusive start
        /// and {1} the exclusive end, both filled in by GetBatchPriceInfo as text inside quotes.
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
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   PriceEditDate >='{0}' and PriceEditDate <'{1}' 
                                            ORDER BY  MdcRoom.BarCode";
        /// <summary>
        /// Price tag rows whose InStorageDate lies in the half-open range {0} inclusive to {1}
        /// exclusive, filled in by GetBatchPriceInfoInStr.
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
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   InStorageDate >='{0}' and InStorageDate <'{1}' 
                                            ORDER BY  MdcRoom.BarCode";
        #endregion
        #region 查询
        /// <summary>
        /// Returns price tag rows for batches stocked from the start day through the whole of the
        /// end day.
        /// </summary>
        public DataTable GetBatchPriceInfoInStr(DateTime start, DateTime end)
        {
            // Times are dropped with .Date and one day is added to the end, so the exclusive bound
            // falls at midnight after the end day: start day 10 at 15:00 and end day 12 at 08:00
            // become >= day 10 00:00 and < day 13 00:00, which covers all of days 10, 11 and 12.
            return CP_DB.ExecuteDataTable(string.Format(SQL_PRICE_TAG_INSTR, start.Date, end.Date.AddDays(1)), null);
        }
        /// <summary>
        /// Same day-range rule as GetBatchPriceInfoInStr, applied to PriceEditDate, so it finds
        /// batches whose price stamp from UpdatePriceDate falls within the chosen days.
        /// </summary>
        public DataTable GetBatchPriceInfo(DateTime start, DateTime end)
        {
            // end.Date.AddDays(1) makes the whole end day count; equal start and end give exactly
            // one day.
            return CP_DB.ExecuteDataTable(string.Format(SQL_PRICE_TAG_DATE, start.Date, end.Date.AddDays(1)), null);
        }
        /// <summary>
        /// Price tag rows for items whose ChsCode begins with chs.
        /// </summary>
        public DataTable GetBatchPriceInfoByChs(string chs)
        {
            SqlParameter param1 = new SqlParameter("@ChsCode", SqlDbType.VarChar);
            // A null prefix becomes an empty string, which makes the LIKE pattern '%' and returns
            // tags for every item with a non-null ChsCode.
            param1.Value = chs ?? string.Empty;
            SqlParameter[] arrParam = new SqlParameter[] { param1 };
            return CP_DB.ExecuteDataTable(SQL_PRICE_TAG_CHS, arrParam);
        }
        /// <summary>
        /// Price tag rows for one exact barcode, one per batch.
        /// </summary>
        public DataTable GetBatchPriceInfo(string barCode)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            // A null barcode becomes an empty string, which the equality test will match only if a
            // row has an empty barcode.
            param1.Value = barCode ?? string.Empty;
            SqlParameter[] arrParam = new SqlParameter[] { param1 };
            return CP_DB.ExecuteDataTable(SQL_PRICE_TAG_BAR, arrParam);
        }


        /// <summary>
        /// Records editDate as the price change time of the batch given by barCode and inDate, so
        /// later GetBatchPriceInfo date searches can find it.
        /// </summary>
        public int UpdatePriceDate(string barCode, DateTime inDate, DateTime editDate)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param1.Value = barCode;
            SqlParameter param2 = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            param2.Value = inDate;
            SqlParameter param3 = new SqlParameter("@PriceEditDate", SqlDbType.DateTime);
            param3.Value = editDate;
            // SqlClient binds text command parameters by name, so the order in this array does not
            // have to follow the order they appear in the UPDATE.
            SqlParameter[] arrParam = new SqlParameter[] { param3, param2, param1 };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_PRICE_DATE, arrParam);
        }
        /// <summary>
        /// Runs SQL_FIND with where placed at its {0} slot exactly as given, so the text must be a
        /// full SQL clause starting with its keyword, for example "where dbo.MdcBatch.Count &gt;
        /// 0", or an empty string to list every batch ordered by category and barcode.
        /// </summary>
        public DataTable FindBatch(string where)
        {
            return CP_DB.ExecuteDataTable(string.Format(SQL_FIND, where), null);
        }

        /// <summary>
        /// Every batch of a barcode, oldest first, with raw column values; the ascending
        /// InStorageDate order lets a caller walk batches from the earliest stock onward.
        /// </summary>
        public DataTable GetOutSellGetMdcBatch(string barCode)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param1.Value = barCode;           
            SqlParameter[] arrParam = new SqlParameter[] { param1 };
            return CP_DB.ExecuteDataTable(SQL_SELECT_OUTSELL, arrParam);
        }

        /// <summary>
        /// The single batch identified by barcode and in-storage date, or an empty table when the
        /// pair does not exist.
        /// </summary>
        public DataTable GetMdcBatch(string barCode, DateTime inDate)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param1.Value = barCode;
            SqlParameter param2 = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            param2.Value = inDate;
            SqlParameter[] arrParam = new SqlParameter[] { param1, param2 };
            return CP_DB.ExecuteDataTable(SQL_SELECT_ITEM, arrParam);
        }
        /// <summary>
        /// All batches of a barcode with supplier and price names resolved, ordered by
        /// InStorageDate.
        /// </summary>
        public DataTable GetMdcBatch(string barCode)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param1.Value = barCode;
            SqlParameter[] arrParam = new SqlParameter[] { param1 };
            return CP_DB.ExecuteDataTable(SQL_SELECT_CODE, arrParam);
        }
        /// <summary>
        /// Builds the eleven parameters shared by Insert and Update from one MdcBatch. Both
        /// SQL_INSERT and SQL_EDIT use every name in this set, so adding a column means adding its
        /// parameter here and its placeholder in both statements. Sizes follow the declared
        /// columns: 20 characters for BarCode, 40 for BatchNumber, 8 for both codes.
        /// </summary>
        private SqlParameter[] GetParamArr(MdcBatch mdcBatch)
        {
            SqlParameter param1 = new SqlParameter("@InPrice", SqlDbType.Float);
            param1.Value = mdcBatch.InPrice;
            SqlParameter param2 = new SqlParameter("@OutPrice", SqlDbType.Float);
            param2.Value = mdcBatch.OutPrice;
            SqlParameter param3 = new SqlParameter("@Count", SqlDbType.Int);
            param3.Value = mdcBatch.Count;            
            SqlParameter param4 = new SqlParameter("@SupplyFactoryCode", SqlDbType.VarChar, 8);
            param4.Value = mdcBatch.SupplyFactoryCode;
            SqlParameter param5 = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            param5.Value = mdcBatch.InStorageDate;            
            SqlParameter param6 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param6.Value = mdcBatch.BarCode;
            SqlParameter param7 = new SqlParameter("@BatchNumber", SqlDbType.VarChar, 40);
            param7.Value = mdcBatch.BatchNumber;
            SqlParameter param8 = new SqlParameter("@ProductionDate", SqlDbType.DateTime);
            param8.Value = mdcBatch.ProductionDate;
            SqlParameter param9 = new SqlParameter("@EffectiveDate", SqlDbType.DateTime);
            param9.Value = mdcBatch.EffectiveDate;
            SqlParameter param10 = new SqlParameter("@InCount", SqlDbType.Int);
            param10.Value = mdcBatch.InCount;
            SqlParameter param11 = new SqlParameter("@PriceCode", SqlDbType.VarChar, 8);
            param11.Value = mdcBatch.PriceCode;
            // The array order differs from the order of creation, but SqlClient matches parameters
            // by name, so only the names must agree with the placeholders.
            SqlParameter[] arrParam = new SqlParameter[] { param1, param2, param3, param4, param5, param6, param7, param8, param11, param9, param10 };
            return arrParam;
        }
        /// <summary>
        /// Adds one new batch row; the barcode and InStorageDate of mdcBatch become the key used by
        /// later updates and deletes.
        /// </summary>
        public int Insert(MdcBatch mdcBatch)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcBatch));
        }
        /// <summary>
        /// Clears out the emptied batches of a barcode, those with Count at or below zero, while
        /// keeping any batch that still holds stock.
        /// </summary>
        public int InStorageDelete(string barCode)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param1.Value = barCode;
            SqlParameter[] arrParam = new SqlParameter[] { param1 };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_INSTORAGE, arrParam);
        }
        /// <summary>
        /// Rewrites every field of the batch whose BarCode and InStorageDate match mdcBatch; if no
        /// row has that pair, nothing changes.
        /// </summary>
        public int Update(MdcBatch mdcBatch)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcBatch));
        }

        /// <summary>
        /// Deletes exactly one batch, found by barcode and in-storage date.
        /// </summary>
        public int Delete(string barCode, DateTime inDate)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param1.Value = barCode;
            SqlParameter param2 = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            param2.Value = inDate;
            SqlParameter[] arrParam = new SqlParameter[] { param1, param2 };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_CODE, arrParam);
        }
        /// <summary>
        /// Empties the whole MdcBatch table for every barcode through SQL_DELETE, passing no
        /// parameters.
        /// </summary>
        public int Delete()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        /// <summary>
        /// Deletes every batch of the barcode regardless of stock count; compare InStorageDelete,
        /// which keeps batches that still have stock.
        /// </summary>
        public int Delete(string barCode)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param1.Value = barCode;
            SqlParameter[] arrParam = new SqlParameter[] { param1 };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BARCODE, arrParam);
        }
        /// <summary>
        /// Batches of a barcode with a given batch number, returning InStorageDate raw so each
        /// matching row can then be updated or deleted by its key.
        /// </summary>
        public DataTable GetMdcBatch(string barCode, string batchNumber)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param1.Value = barCode;
            SqlParameter param2 = new SqlParameter("@BatchNumber", SqlDbType.VarChar, 40);
            param2.Value = batchNumber;
            SqlParameter[] arrParam = new SqlParameter[] { param1, param2 };
            return CP_DB.ExecuteDataTable(SQL_SELECT_BATCH, arrParam);
        }
        /// <summary>
        /// Sets only the stock count of one batch; prices, dates and codes stay unchanged, unlike
        /// Update(MdcBatch), which rewrites every field.
        /// </summary>
        public int Update(string barCode, DateTime inStorageDate, int count)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param1.Value = barCode;
            SqlParameter param2 = new SqlParameter("@InStorageDate", SqlDbType.DateTime);
            param2.Value = inStorageDate;
            SqlParameter param3 = new SqlParameter("@Count", SqlDbType.Int);
            param3.Value = count;
            SqlParameter[] arrParam = new SqlParameter[] { param1, param2, param3 };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_COUNT, arrParam);
        }

        /// <summary>
        /// Batch rows for one barcode together with the matching InStorageHistory values for the
        /// starred barcode and the InStorageID of the batch; starred barcodes themselves are never
        /// returned.
        /// </summary>
        public DataTable GetScrapsMdcBatchByBarCode(string barCode)
        {
            SqlParameter param1 = new SqlParameter("@BarCode", SqlDbType.VarChar, 20);
            param1.Value = barCode;
            SqlParameter[] arrParam = new SqlParameter[] { param1 };
            return CP_DB.ExecuteDataTable(SQL_BATCH_BARCODE, arrParam);
        }
        /// <summary>
        /// Same result shape as GetScrapsMdcBatchByBarCode, but items are chosen by ChsCode prefix
        /// instead of exact barcode.
        /// </summary>
        public DataTable GetScrapsMdcBatchByChsCode(string chsCode)
        {
            SqlParameter param1 = new SqlParameter("@ChsCode", SqlDbType.VarChar);
            // A null prefix becomes an empty string, so the pattern is '%' and every item with a
            // non-null ChsCode and an unstarred barcode is returned.
            param1.Value = chsCode ?? string.Empty;
            SqlParameter[] arrParam = new SqlParameter[] { param1 };
            return CP_DB.ExecuteDataTable(SQL_BATCH_CHSCODE, arrParam);
        }
        #endregion
    }
}
