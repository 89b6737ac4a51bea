/*
 * Writes charge rows to the Consumption table and links consumption IDs to a guider in
 * GuideRecord. It also backs up, restores and drops the rows of the current batch. Insert and
 * ReturnConsumption add or reduce one row by ID, and GetMaxID reads the highest existing ID under
 * a prefix. The batch methods move rows through the temporary tables TempConsumption and
 * TempGuideRecord: a backup creates or fills a temp table from the IDs listed in tempRetail or
 * tempRetailChs, a restore copies all of it back, and a drop removes it so the next SELECT INTO
 * backup can create it again. Every statement goes through PS_DB with OleDb parameters, which are
 * bound by position, not by name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    public class PS_ConsumptionDAL
    {
        /// <summary>
        /// The column list here and the array from GetParamArr must stay in the same order, because
        /// OleDb fills the @ placeholders by position.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe)
                                                                VALUES(@ID,@Cost,@RealPay,@PayDate,@Amount,@Worker,@IsPrescribe)";
        /// <summary>
        /// LIKE with the prefix plus % keeps only the IDs that start with that prefix, and max
        /// compares those IDs as text.
        /// </summary>
        private const string SQL_SELECT_MAXID = @"select max(ID) as MaxID from Consumption where ID like @SubPreID";
        //更新病人退药的一条收费信息
        private const string SQL_UPDATE_RETURN = @"UPDATE  Consumption SET Cost=Cost-@Cost,RealPay=RealPay-@RealPay,Amount=Amount-@Amount where ID=@ID ";

        //Consumption表操作

        #region Consumption表操作
        private const string SQL_DELETE = @"delete  from Consumption";

        /// <summary>
        /// Removes every row of Consumption, since the statement has no WHERE clause.
        /// </summary>
        public int Delete()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// Builds the seven insert parameters in the column order of SQL_INSERT, with ID sized to
        /// 18 characters, Worker to 20, and Amount sent as a SmallInt.
        /// </summary>
        private OleDbParameter[] GetParamArr(Consumption consumption)
        {
            OleDbParameter ID = new OleDbParameter("@ID", OleDbType.VarChar, 18); ID.Value = consumption.ID;
            OleDbParameter Cost = new OleDbParameter("@Cost", OleDbType.Single); Cost.Value = consumption.Cost;
            OleDbParameter RealPay = new OleDbParameter("@RealPay", OleDbType.Single); RealPay.Value = consumption.RealPay;
            OleDbParameter PayDate = new OleDbParameter("@PayDate", OleDbType.DBDate); PayDate.Value = consumption.PayDate;
            OleDbParameter Amount = new OleDbParameter("@Amount", OleDbType.SmallInt); Amount.Value = consumption.Amount;
            OleDbParameter Worker = new OleDbParameter("@Worker", OleDbType.VarChar, 20); Worker.Value = consumption.Worker;
            OleDbParameter ISPrescribe = new OleDbParameter("@IsPrescribe", OleDbType.Boolean); ISPrescribe.Value = consumption.IsPrescribe;
            OleDbParameter[] oleParams = { ID, Cost, RealPay, PayDate, Amount, Worker, ISPrescribe };
            return oleParams;
        }

        /// <summary>
        /// Example: subPreID "AB12" becomes "AB12%", so an ID such as "AB120003" is counted and
        /// "AC990001" is not. The table holds one MaxID column, which is NULL when no ID has the
        /// prefix.
        /// </summary>
        public DataTable GetMaxID(string subPreID)
        {
            OleDbParameter SubPreID = new OleDbParameter("@SubPreID", OleDbType.VarChar); SubPreID.Value = subPreID + "%";
            OleDbParameter[] oleParams = { SubPreID };
            return PS_DB.ExecuteDataTable(SQL_SELECT_MAXID, oleParams);
        }

        public int Insert(Consumption consumption)
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(consumption));
        }

        /// <summary>
        /// Subtracts the given Cost, RealPay and Amount from the existing row with the same ID. For
        /// example, a row with Cost 30 and Amount 3 that is returned with Cost 10 and Amount 1 is
        /// left with Cost 20 and Amount 2.
        /// </summary>
        public int ReturnConsumption(Consumption consumption)
        {
            OleDbParameter ID = new OleDbParameter("@ID", OleDbType.VarChar, 18); ID.Value = consumption.ID;
            OleDbParameter Cost = new OleDbParameter("@Cost", OleDbType.Single); Cost.Value = consumption.Cost;
            OleDbParameter RealPay = new OleDbParameter("@RealPay", OleDbType.Single); RealPay.Value = consumption.RealPay;
            OleDbParameter Amount = new OleDbParameter("@Amount", OleDbType.SmallInt); Amount.Value = consumption.Amount;
            // ID comes last because it is the last placeholder in SQL_UPDATE_RETURN, and any other
            // order would bind the values to the wrong columns.
            OleDbParameter[] oleParams = { Cost, RealPay, Amount, ID };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_RETURN, oleParams);
        }

        /// <summary>
        /// SELECT ... INTO creates TempConsumption, so this backup fails if that table already
        /// exists.
        /// </summary>
        private const string SQL_BACKUP_CONP = "SELECT distinct Consumption.* into TempConsumption"
                                                + "  FROM Consumption"
                                                + "  where ID in (select distinct ConsumptionID "
                                                + "from  tempRetail)";

        /// <summary>
        /// Unlike SQL_BACKUP_CONP, this inserts into TempConsumption, so that table must already
        /// exist, and it takes its IDs from tempRetailChs.
        /// </summary>
        private const string SQL_BACKUP_CHS_CONP = "insert   into TempConsumption select Consumption.* "
                                              + "FROM Consumption"
                                              + "  where ID in (select distinct ConsumptionID "
                                              + "from  tempRetailChs)";

        /// <summary>
        /// When isMdc is true, this creates TempConsumption from the IDs in tempRetail. When it is
        /// false, it appends the rows whose IDs are listed in tempRetailChs to an existing
        /// TempConsumption.
        /// </summary>
        public int BackUpCurBatch(bool isMdc)
        {
            if (isMdc)
            {
                return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_CONP, null);
            }
            else
            {
                return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_CHS_CONP, null);
            }
        }
        private const string SQL_RESTORE_CONP = "insert"
                                               + "   into"
                                               + " Consumption"
                                               + "   select"
                                               + " *"
                                               + "  from"
                                               + " TempConsumption";

        /// <summary>
        /// Copies every row of TempConsumption into Consumption without checking for rows already
        /// there, and leaves the temp table in place until DropCurBatch runs.
        /// </summary>
        public int RestoreCurBatch()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_CONP, null);
        }

        private const string SQL_DROP_CONP = @"drop table TempConsumption";

        /// <summary>
        /// Dropping TempConsumption lets the next isMdc backup create it again with SELECT INTO.
        /// </summary>
        public int DropCurBatch()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DROP_CONP, null);
        }

        #endregion

        //GuideRecord操作

        #region GuideRecord表操作

        private const string ISERT_STR = "Insert Into GuideRecord(ConsumptionID,Guider) VALUES(@ConsumptionID,@Guider) ";

        /// <summary>
        /// A null ConsumptionID is stored as an empty string, and guider is stored as an integer.
        /// </summary>
        public int InsertGuideRecord(string ConsumptionID, int guider)
        {
            OleDbParameter consumptionIDParam = new OleDbParameter("@ConsumptionID", OleDbType.VarChar); consumptionIDParam.Value = ConsumptionID ?? string.Empty;
            OleDbParameter guiderParam = new OleDbParameter("@Guider", OleDbType.Integer); guiderParam.Value = guider;
            OleDbParameter[] oleParams = { consumptionIDParam, guiderParam };
            return PS_DB.ExecuteNonQuery(CommandType.Text, ISERT_STR, oleParams);
        }

        private const string DELETE_STR = @"delete from GuideRecord";
        /// <summary>
        /// Removes every GuideRecord row, since the statement has no filter.
        /// </summary>
        public int DeleteGuideRecord()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, DELETE_STR, null);
        }

        private const string SQL_BACKUP_GUIDE = "select distinct GuideRecord.* into TempGuideRecord"
                                                  + " from GuideRecord"
                                                  + " where ConsumptionID in (select distinct ConsumptionID "
                                                  + "from  tempRetail)";

        /// <summary>
        /// Creates TempGuideRecord with SELECT INTO from the guide rows whose ConsumptionID appears
        /// in tempRetail, so DropCurBatchGuideRecord has to run before the next backup.
        /// </summary>
        public int BackUpCurBatchGuideRecord()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_GUIDE, null);
        }

        private const string SQL_DROP_GUIDE = @" drop table TempGuideRecord";
        public int DropCurBatchGuideRecord()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DROP_GUIDE, null);
        }

        private const string SQL_RESTORE_GUIDE = "insert"
                                               + "   into"
                                               + " GuideRecord"
                                               + "   select"
                                               + " *"
                                               + "  from"
                                               + " TempGuideRecord";

        /// <summary>
        /// Copies all TempGuideRecord rows back into GuideRecord, and the temp table remains until
        /// DropCurBatchGuideRecord runs.
        /// </summary>
        public int RestoreCurBatchGuideRecord()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_GUIDE, null);
        }
        #endregion
    }
}
