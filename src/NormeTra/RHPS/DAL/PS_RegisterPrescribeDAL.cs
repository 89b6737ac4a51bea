/*
 * Reads and writes RegisterPrescribe rows keyed by ConsumptionID through PS_DB. Insert and Update
 * bind one shared parameter array, and its order must follow the placeholder order in each
 * statement. Lookups paste the ConsumptionID into SQL text after QuoteText doubles its single
 * quotes. The batch queries join retail rows to their stock history and turn code columns into
 * names through BaseInfo. The three backup methods share the TempRegisterPrescribe table, so they
 * must run in the order back up, restore, then drop.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    public class PS_RegisterPrescribeDAL
    {
        #region Sql语句
       
        /// <summary>
        /// The '{0}' sits inside a quoted literal, so callers must pass the id through QuoteText
        /// first, which the methods below do.
        /// </summary>
        private const string SQL_SELECT_ID=@"SELECT * from RegisterPrescribe where ConsumptionID='{0}'";

        /// <summary>
        /// OleDb binds these placeholders by position, not by name, so GetParamArr must produce the
        /// parameters in exactly this column order.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO RegisterPrescribe(Illness,Checker,Taker,Doctor,RegPartType,RegAddress,RegDate,Address,Telephone,[Memo],Age,Sex,Name,ConsumptionID)
                                                                VALUES(@Illness,@Checker,@Taker,@Doctor,@RegPartType,@RegAddress,@RegDate,@Address,@Telephone,@Memo,@Age,@Sex,@Name,@ConsumptionID)";
        /// <summary>
        /// ConsumptionID is the only key in the WHERE clause and comes last. That matches the
        /// position of the last entry in GetParamArr, so the same array serves both Insert and
        /// Update. If no row has that ConsumptionID, nothing is changed.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE RegisterPrescribe SET Illness=@Illness,Checker=@Checker,Taker=@Taker,Doctor=@Doctor,RegPartType=@RegPartType,RegAddress=@RegAddress,RegDate=@RegDate,Address=@Address,Telephone=@Telephone,[Memo]=@Memo,Age=@Age,Sex=@Sex,Name=@Name where ConsumptionID=@ConsumptionID";

        private const string SQL_DEL = @"Delete from RegisterPrescribe where ConsumptionID=@ConsumptionID";
        
        /// <summary>
        /// Each scalar subquery turns a code column into a display name by matching BaseInfo on
        /// MdsType, NodeType and Code. Standards uses top 1, so one value is returned even when
        /// several history rows share the same BarCode and InStorageDate. DISTINCT collapses
        /// identical rows that the join produces.
        /// </summary>
        private const string SQL_FINDBATCH=@"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,                                             
                                               Retail.BarCode,   Retail.[Count], 
                                               Retail.UnitCode,  Retail.InPrice,  Retail.OutPrice,  Retail.Discount, ConsumptionID,
                                               Retail.RetailDate,  InStorageHistory.TypeCode,  InStorageHistory.Name, 
                                               InStorageHistory.LicenseTitle, InStorageHistory.BatchNumber,
                                               (select top 1   Standards from   InStorageHistory where Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate ) as Standards,
                                               InStorageHistory.ProductionFactoryCode,
                                               InStorageHistory.ProductionFactoryCode,Retail.InStorageDate                                              
                                        FROM   Retail, InStorageHistory where  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate and ConsumptionID='{0}'";
        /// <summary>
        /// Builds the same kind of result for the RetailChs and InChsStorageHistory tables. These
        /// rows are matched on ChsMdcID and InStorageDate, and their names come from BaseInfo rows
        /// with MdsType 'Z'. This query has no DISTINCT, so each matching join row comes back.
        /// </summary>
        private const string SQL_FIND_CHSBATCH=@"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea, 
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                         RetailChs.ChsMdcID,   InChsStorageHistory.TypeCode, 
                                               InChsStorageHistory.Name,  InChsStorageHistory.Standards, 
                                               InChsStorageHistory.ProductionAreaCode, RetailChs.InStorageDate,
                                               InChsStorageHistory.SupplyFactoryCode,  RetailChs.UnitCode, 
                                               RetailChs.InPrice,  RetailChs.OutPrice,  RetailChs.Discount, 
                                               RetailChs.RetailDate,  RetailChs.[Count],ConsumptionID
                                        FROM  RetailChs ,InChsStorageHistory where
                                               RetailChs.InStorageDate =  InChsStorageHistory.InStorageDate AND 
                                               RetailChs.ChsMdcID =  InChsStorageHistory.ChsMdcID and
                                               RetailChs.ConsumptionID='{0}'";
        /// <summary>
        /// Has no WHERE clause, so it empties RegisterPrescribe completely.
        /// </summary>
        private const string SQL_DELETE = @"Delete from RegisterPrescribe";
         #region bakup
        /// <summary>
        /// Copies into TempRegisterPrescribe the RegisterPrescribe rows whose ConsumptionID appears
        /// in TempConsumption. It must run before RestoreCurBatch, which reads that table.
        /// </summary>
        public int BackUpCurBatch()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text,SQL_BACKUP_INSTORAGE_BATCH,null);
        }
        /// <summary>
        /// Appends every row saved in TempRegisterPrescribe back into RegisterPrescribe. Running it
        /// twice without backing up again inserts the same rows twice.
        /// </summary>
        public int RestoreCurBatch()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text,SQL_RESTORE_INSTORAGE_BATCH,null);
        }
        /// <summary>
        /// Removes TempRegisterPrescribe once it is no longer needed. After this, RestoreCurBatch
        /// has nothing to read until BackUpCurBatch runs again.
        /// </summary>
        public int DropCurBatch()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text,SQL_DROP_INSTORAGE_BATCH,null);
        }
        /// <summary>
        /// SELECT INTO creates the target table from the result. DISTINCT keeps a RegisterPrescribe
        /// row from being copied more than once when TempConsumption holds its ID more than once.
        /// </summary>
        private const string SQL_BACKUP_INSTORAGE_BATCH = @"SELECT distinct RegisterPrescribe.* into TempRegisterPrescribe FROM RegisterPrescribe,TempConsumption where RegisterPrescribe.ConsumptionID=TempConsumption.ID";

        private const string SQL_DROP_INSTORAGE_BATCH = @"drop table TempRegisterPrescribe";

        /// <summary>
        /// INSERT with SELECT * maps columns by position. This lines up because BackUpCurBatch
        /// built the temporary table from RegisterPrescribe.*.
        /// </summary>
        private const string SQL_RESTORE_INSTORAGE_BATCH = @"insert   into RegisterPrescribe  select *  from TempRegisterPrescribe";
        #endregion
        #endregion

        #region 方法
        /// <summary>
        /// 清空表
        /// </summary>
        public int Delete()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        /// <summary>
        /// 得到输入参数
        /// </summary>
        private OleDbParameter[] GetParamArr(RegisterPrescribe registerPrescribe)
        {
            // Builds one OleDbParameter per column. The sizes given to the VarChar parameters set
            // the length passed for each value.
            OleDbParameter Illness = new OleDbParameter("@Illness", OleDbType.VarChar, 50);
            Illness.Value = registerPrescribe.Illness;

            OleDbParameter Checker = new OleDbParameter("@Checker", OleDbType.VarChar,20);
            Checker.Value = registerPrescribe.Checker;

            OleDbParameter Taker = new OleDbParameter("@Taker", OleDbType.VarChar,20 );
            Taker.Value = registerPrescribe.Taker;

            OleDbParameter Doctor = new OleDbParameter("@Doctor", OleDbType.VarChar,20);
            Doctor.Value = registerPrescribe.Doctor;

            OleDbParameter RegPartType = new OleDbParameter("@RegPartType", OleDbType.VarChar,40);
            RegPartType.Value = registerPrescribe.RegPartType;

            OleDbParameter RegAddress = new OleDbParameter("@RegAddress", OleDbType.VarChar,30);
            RegAddress.Value = registerPrescribe.RegAddress;

            // RegDate is bound as a date-only type, so only the date part of
            // registerPrescribe.RegDate is meant to be sent.
            OleDbParameter RegDate = new OleDbParameter("@RegDate", OleDbType.DBDate);
            RegDate.Value = registerPrescribe.RegDate;

            OleDbParameter Address = new OleDbParameter("@Address", OleDbType.VarChar,30);
            Address.Value = registerPrescribe.Address;

            OleDbParameter Telephone = new OleDbParameter("@Telephone", OleDbType.VarChar,16);
            Telephone.Value = registerPrescribe.Telephone;

            OleDbParameter Memo = new OleDbParameter("@Memo", OleDbType.VarChar,100);
            Memo.Value = registerPrescribe.Memo;

            // Sex is stored as a Boolean column and Age as an integer, so both go in as typed
            // values rather than text.
            OleDbParameter Age = new OleDbParameter("@Age", OleDbType.Integer);
            Age.Value = registerPrescribe.Age;
            OleDbParameter Sex = new OleDbParameter("@Sex", OleDbType.Boolean);
            Sex.Value = registerPrescribe.Sex;
            OleDbParameter Name = new OleDbParameter("@Name", OleDbType.VarChar,20);
            Name.Value = registerPrescribe.Name;
            OleDbParameter ConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 20);
            ConsumptionID.Value = registerPrescribe.ConsumptionID;

            // This order matches both SQL_INSERT and SQL_EDIT, with ConsumptionID last in each. If
            // a field is added, it must go into both statements at the same position.
            OleDbParameter[] arr = { Illness, Checker, Taker, Doctor, RegPartType, RegAddress, RegDate, Address, Telephone, Memo, Age, Sex, Name, ConsumptionID };
            return arr;
        }

        /// <summary>
        /// 插入一个对象
        /// </summary>
        public int Insert(RegisterPrescribe registerPrescribe)
        {
            // Shares its parameter array with Update, so a change to GetParamArr affects both
            // statements.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(registerPrescribe));
            
        }
        /// <summary>
        ///编辑一个对象
        /// </summary>
        public int Update(RegisterPrescribe registerPrescribe)
        {
            // Finds the target row by registerPrescribe.ConsumptionID, and every other column is
            // overwritten from the object.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(registerPrescribe));
        }

        /// <summary>
        /// 检索一条记录
        /// </summary>
        public DataTable GetRegisterPrescribe(string id)
        {
            // The id is quoted and formatted into the SQL text. A null id becomes an empty string,
            // so it matches rows whose ConsumptionID is ''.
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_ID, QuoteText(id)));
        }

        private static string QuoteText(string value)
        {
            // Doubles each single quote so the value stays inside the surrounding SQL literal. For
            // example, ab'c becomes ab''c, which Access reads back as ab'c. A null value is
            // returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public int Delete(string id)
        {
            // A null id is bound as an empty string, so it deletes rows whose ConsumptionID is ''
            // rather than failing.
            OleDbParameter ConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar);
            ConsumptionID.Value = id ?? string.Empty;
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DEL, new OleDbParameter[] { ConsumptionID });
        }
        #endregion

        public DataTable GetRetailBatch(string consumptionID)
        {
            // Returns the retail rows of one ConsumptionID with their stock-history details, built
            // by SQL_FINDBATCH.
            return PS_DB.ExecuteDataTable(string.Format(SQL_FINDBATCH, QuoteText(consumptionID)));
        }

        public DataTable GetRetailChsBatch(string consumptionID)
        {
            // Returns the RetailChs rows of one ConsumptionID with their history details, built by
            // SQL_FIND_CHSBATCH.
            return PS_DB.ExecuteDataTable(string.Format(SQL_FIND_CHSBATCH, QuoteText(consumptionID)));
        }
    }
 }
