/*
 * Reads and writes prescription registrations in the RegisterPrescribe table, with ConsumptionID
 * as the key, through the CP_DB helper. Insert and Update share one parameter builder. The lookups
 * put the id straight into the SQL text after doubling its single quotes. BackUpCurBatch,
 * RestoreCurBatch and DropCurBatch work as a set around the TempRegisterPrescribe table. The
 * backup creates that table with SELECT INTO, and SQL Server rejects that when the table already
 * exists, so DropCurBatch has to run before a second backup. RestoreCurBatch needs the table to
 * still exist.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 登记处方 DAL 成品
    /// </summary>
    public class CP_RegisterPrescribeDAL
    {

        /// <summary>
        /// {0} is filled in by string.Format inside quotes, so the value must go through
        /// EscapeQuotes first or a quote in it would end the literal.
        /// </summary>
        private const string SQL_SELECT_ID ="SELECT * from RegisterPrescribe where ConsumptionID='{0}'";
      
        /// <summary>
        /// Uses fourteen named placeholders. GetParamArr supplies exactly these names, and
        /// SqlClient binds by name, so the order of the array does not matter here.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO RegisterPrescribe(Illness,Checker,Taker,Doctor,RegPartType,RegAddress,RegDate,Address,Telephone,[Memo],Age,Sex,Name,ConsumptionID)
                                                                VALUES(@Illness,@Checker,@Taker,@Doctor,@RegPartType,@RegAddress,@RegDate,@Address,@Telephone,@Memo,@Age,@Sex,@Name,@ConsumptionID)";

        /// <summary>
        /// Sets every column except ConsumptionID, which picks the row. It reuses the insert
        /// parameter array, so the same model object drives both statements.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE RegisterPrescribe SET Illness=@Illness,Checker=@Checker,Taker=@Taker,Doctor=@Doctor,RegPartType=@RegPartType,RegAddress=@RegAddress,RegDate=@RegDate,Address=@Address,Telephone=@Telephone,[Memo]=@Memo,Age=@Age,Sex=@Sex,Name=@Name where ConsumptionID=@ConsumptionID";

        /// <summary>
        /// Removes every prescription row that carries the given ConsumptionID, whether there is
        /// none, one or several.
        /// </summary>
        private const string SQL_DEL = @"Delete from RegisterPrescribe where ConsumptionID=@ConsumptionID";

        /// <summary>
        /// Joins Retail to InStorageHistory on BarCode plus InStorageDate. It turns the unit,
        /// production factory and supply factory codes into names through BaseInfo rows with
        /// MdsType 'X' and NodeType DW, SC or GY. Standards comes from a top 1 subquery so it
        /// yields one value per row. DISTINCT folds joined rows that come out identical.
        /// </summary>
        private const  string SQL_FINDBATCH = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,                                             
                                               Retail.BarCode,   Retail.[Count], 
                                               Retail.UnitCode,  Retail.InPrice,  Retail.OutPrice,  Retail.Discount, ConsumptionID,
                                               Retail.RetailDate,  InStorageHistory.TypeCode,  InStorageHistory.Name, 
                                               InStorageHistory.LicenseTitle,   InStorageHistory.BatchNumber,
                                              (select top 1   Standards from   InStorageHistory where Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate ) as Standards,
                                               InStorageHistory.ProductionFactoryCode,
                                               InStorageHistory.ProductionFactoryCode,Retail.InStorageDate                                              
                                        FROM   Retail, InStorageHistory where  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate and ConsumptionID='{0}'";

        /// <summary>
        /// Follows the same pattern for RetailChs and InChsStorageHistory, joined on InStorageDate
        /// and ChsMdcID. Names come from BaseInfo with MdsType 'Z' and NodeType DW, FL, CD or GY.
        /// There is no DISTINCT, so duplicate joined rows are kept.
        /// </summary>
        private const string SQL_FIND_CHSBATCH = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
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
        /// Has no WHERE clause, so it empties the whole RegisterPrescribe table.
        /// </summary>
        private const string SQL_DELETE = @"Delete from RegisterPrescribe";

        /// <summary>
        /// Copies the prescriptions whose ConsumptionID appears as an ID in TempConsumption.
        /// DISTINCT stops a repeated ID in TempConsumption from copying a row twice. The INTO
        /// clause creates the table, which is why it must not already exist.
        /// </summary>
        private const string SQL_BACKUP_INSTORAGE_BATCH = "SELECT distinct RegisterPrescribe.* into TempRegisterPrescribe FROM RegisterPrescribe,TempConsumption where RegisterPrescribe.ConsumptionID=TempConsumption.ID";

        /// <summary>
        /// 恢复指定指定销售也的处方
        /// </summary>       
        private const string SQL_RESTORE_INSTORAGE_BATCH = @"insert   into RegisterPrescribe  select *  from TempRegisterPrescribe";

        /// <summary>
        /// Checks sysobjects first, so when the temp table is absent the statement does nothing
        /// instead of failing.
        /// </summary>
        private const string SQL_DROP_RETAIL_BATCH = @"if exists(select   *   from  sysobjects  where   name='TempRegisterPrescribe') drop table TempRegisterPrescribe";

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Doubling each quote keeps the value inside a quoted SQL literal; for example O'Neil
            // becomes O''Neil. A null comes back unchanged as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 备份待删除销售批次的处方
        /// </summary>             
        public int BackUpCurBatch()
        {
            // Takes no parameters because the statement has none. TempConsumption must already
            // hold the ids of the batch before this call.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_INSTORAGE_BATCH, null);
        }

        /// <summary>
        /// 恢复指定指定销售也的处方
        /// </summary>       
        public int RestoreCurBatch()
        {
            // TempRegisterPrescribe was built from RegisterPrescribe.*, so its columns match in
            // order, and the positional insert of SELECT * lines up column for column.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_INSTORAGE_BATCH, null);
        }
        /// <summary>
        /// 删除处方备份临时表
        /// </summary>             
        public int DropCurBatch()
        {
            // Can be called before a backup and after a restore; running it twice in a row does
            // nothing the second time.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DROP_RETAIL_BATCH, null);
        }

        /// <summary>
        /// 处方_清除数据库数据
        /// </summary>
                
        public int Delete()
        {
            // Clears the whole table, unlike Delete(string), which removes one ConsumptionID.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// 获取登记处方参数集
        /// </summary>       
        private SqlParameter[] GetParamArr(Model.RegisterPrescribe registerPrescribe)
        {
            // Each string parameter carries a size; SqlClient cuts a longer string to that size
            // when it sends it.
            SqlParameter pIllness = new SqlParameter
                ("@Illness", SqlDbType.VarChar, 50); pIllness.Value = registerPrescribe.Illness;
            SqlParameter pChecker = new SqlParameter
                ("@Checker", SqlDbType.VarChar, 20); pChecker.Value = registerPrescribe.Checker;
            SqlParameter pTaker = new SqlParameter
                ("@Taker", SqlDbType.VarChar, 20); pTaker.Value = registerPrescribe.Taker;
            SqlParameter pDoctor = new SqlParameter
                ("@Doctor", SqlDbType.VarChar, 20); pDoctor.Value = registerPrescribe.Doctor;
            SqlParameter pRegPartType = new SqlParameter
                ("@RegPartType", SqlDbType.VarChar, 40); pRegPartType.Value = registerPrescribe.RegPartType;
            SqlParameter pRegAddress = new SqlParameter
                ("@RegAddress", SqlDbType.VarChar, 30); pRegAddress.Value = registerPrescribe.RegAddress;
            // RegDate is sent as DateTime, so the model's date goes across as a date, not as text.
            SqlParameter pRegDate = new SqlParameter
                ("@RegDate", SqlDbType.DateTime); pRegDate.Value = registerPrescribe.RegDate;
            SqlParameter pAddress = new SqlParameter
                ("@Address", SqlDbType.VarChar, 30); pAddress.Value = registerPrescribe.Address;
            SqlParameter pTelephone = new SqlParameter
                ("@Telephone", SqlDbType.VarChar, 16); pTelephone.Value = registerPrescribe.Telephone;
            SqlParameter pMemo = new SqlParameter
                ("@Memo", SqlDbType.VarChar, 100); pMemo.Value = registerPrescribe.Memo;
            SqlParameter pAge = new SqlParameter
                ("@Age", SqlDbType.Int); pAge.Value = registerPrescribe.Age;
            // Sex is a bit column, so the model value is stored as 0 or 1.
            SqlParameter pSex = new SqlParameter
                ("@Sex", SqlDbType.Bit); pSex.Value = registerPrescribe.Sex;
            SqlParameter pName = new SqlParameter
                ("@Name", SqlDbType.VarChar, 20); pName.Value = registerPrescribe.Name;
            SqlParameter pConsumptionID = new SqlParameter
                ("@ConsumptionID", SqlDbType.VarChar, 20); pConsumptionID.Value = registerPrescribe.ConsumptionID;
            // The same fourteen parameters serve both statements. Insert uses all of them. Update
            // uses thirteen in SET and ConsumptionID in WHERE.
            return new SqlParameter[] { pIllness, pChecker, pTaker, pDoctor, pRegPartType, 
                    pRegAddress, pRegDate, pAddress, pTelephone, pMemo, pAge, pSex, pName ,pConsumptionID};
        }

        /// <summary>
        /// 增加记录至数据库
        /// </summary>
        /// <param name="registerPrescribe">处方_VO</param>
        /// <returns></returns>
        public int Insert(Model.RegisterPrescribe registerPrescribe)
        {
            // Returns the value from CP_DB.ExecuteNonQuery for a single-row insert.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(registerPrescribe));
        }

        /// <summary>
        /// 修改数据库指定记录
        /// </summary>
        /// <param name="registerPrescribe">处方_VO</param>
        /// <returns></returns>
        public int Update(Model.RegisterPrescribe registerPrescribe)
        {
            // Matches on ConsumptionID. An id with no row updates nothing and never inserts one.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(registerPrescribe));
        }
        /// <summary>
        ///  按批次查找处方登记
        /// </summary>   
        public DataTable GetRegisterPrescribe(string id)
        {
            // The escaped id is put straight into the SQL text rather than passed as a parameter.
            return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_ID,  EscapeQuotes(id)));
        }
        /// <summary>
        ///  按批次删除指定成品销售处方
        /// </summary>   
        public int Delete(string id)
        {
            // A null id becomes DBNull. Under SQL Server's default null handling,
            // ConsumptionID=NULL matches no row, so nothing is deleted.
            SqlParameter pConsumptionID = new SqlParameter
                ("@ConsumptionID", SqlDbType.VarChar); pConsumptionID.Value = (object)id ?? DBNull.Value;
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DEL, new SqlParameter[] { pConsumptionID });
        }

        /// <summary>
        /// 按序号查找统方批次
        /// </summary>       
        public DataTable GetRetailBatch (string consumptionID)
        {
            // Returns the Western-medicine retail lines of one consumption, with code columns
            // already turned into names.
            return CP_DB.ExecuteDataTable(string.Format(SQL_FINDBATCH, EscapeQuotes(consumptionID)));
        }
        /// <summary>
        /// 按批次查找中药销售明细
        /// </summary>       
        public DataTable GetRetailChsBatch(string consumptionID)
        {
            // Returns the herbal retail lines of one consumption, joined on both the storage date
            // and ChsMdcID.
            return CP_DB.ExecuteDataTable(string.Format(SQL_FIND_CHSBATCH, EscapeQuotes(consumptionID)));
        }
    }
}
