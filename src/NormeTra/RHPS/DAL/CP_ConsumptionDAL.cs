/*
 * Stores and reverses sales records in the SQL Server Consumption table, and keeps batch backups
 * of them and of GuideRecord rows. Every command goes through CP_DB with SqlClient parameters. New
 * sales go in through Insert, which takes its values from GetParamArr. ReturnConsumption subtracts
 * a returned part from an existing row, and GetMaxID reports the largest ID under a prefix. The
 * backup methods work as a cycle: BackUpCurBatch or BackUpCurBatchGuideRecord copies the rows
 * named by tempRetail or tempRetailChs into a temp table, the Restore methods copy them back, and
 * the Drop methods remove the temp table.
 */
using System;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
using System.Data;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    public class CP_ConsumptionDAL
    {
        #region SQL 语句

        private const string SQL_INSERT = @"INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe)
                                                                VALUES(@ID,@Cost,@RealPay,@PayDate,@Amount,@Worker,@IsPrescribe)";

        /// <summary>
        /// MAX over a varchar ID compares text, so the largest ID is chosen by character order.
        /// When no ID matches, the single returned row has a NULL MaxID.
        /// </summary>
        private const string SQL_SELECT_MAXID = "select max(ID) as MaxID from Consumption where ID like @SubPreID";

        /// <summary>
        /// Subtracts rather than overwrites: a row with Cost 100, RealPay 90 and Amount 5, updated
        /// with 20, 18 and 1, ends at 80, 72 and 4.
        /// </summary>
        private const string SQL_UPDATE_RETURN="UPDATE  Consumption SET Cost=Cost-@Cost,RealPay=RealPay-@RealPay,Amount=Amount-@Amount where ID=@ID ";
        #endregion

        #region 删除数据库语句对象
        //清空消费表
        private const string SQL_DELETE="truncate table Consumption";
        public int Delete()
        {


                     // TRUNCATE removes every row of Consumption at once; GuideRecord rows are
                     // left in place and are cleared separately by DeleteGuideRecord.
                     return CP_DB.ExecuteNonQuery(CommandType.Text,  SQL_DELETE, null);

        
        }
        #endregion
        #region 插入更新数据库语句对象
        //插入更新数据库语句对象

        private SqlParameter[] GetParamArr(Consumption consumption)
        {

            // Each name matches a placeholder in SQL_INSERT, and SqlClient binds parameters by
            // name, so the order of the array does not matter here.
            SqlParameter spam1 = new SqlParameter("@ID", SqlDbType.VarChar, 18);
            spam1.Value = consumption.ID;
            SqlParameter spam2 = new SqlParameter("@Cost", SqlDbType.Float);
            spam2.Value = consumption.Cost;
            SqlParameter spam3 = new SqlParameter("@RealPay", SqlDbType.Float);
            spam3.Value = consumption.RealPay;
            SqlParameter spam4 = new SqlParameter("@PayDate", SqlDbType.DateTime);
            spam4.Value = consumption.PayDate;
            SqlParameter spam5 = new SqlParameter("@Amount", SqlDbType.SmallInt);
            spam5.Value = consumption.Amount;
            SqlParameter spam6 = new SqlParameter("@Worker", SqlDbType.VarChar, 20);
            spam6.Value = consumption.Worker;
            SqlParameter spam7 = new SqlParameter("@IsPrescribe", SqlDbType.Bit);
            spam7.Value = consumption.IsPrescribe;

            SqlParameter[] cmdParms = 
			{
                    spam1, spam2, spam3, spam4, spam5, spam6,spam7
				};

            return cmdParms;
        
        }
        #endregion

        #region 根据消费类型获取最大消费已编号
        /// <summary>
        /// 根据消费类型获取已编号最大
        /// </summary>
        public DataTable GetMaxID(string subPreID)
        {
            SqlParameter spam1 = new SqlParameter("@SubPreID", SqlDbType.VarChar);
            // The prefix gets a trailing % so that LIKE matches any ID starting with it; for
            // example "AB" becomes "AB%" and matches "AB0001". A % or _ inside subPreID also acts
            // as a wildcard, and a null prefix gives "%", which matches every ID.
            spam1.Value = subPreID + "%";
            return CP_DB.ExecuteDataTable(SQL_SELECT_MAXID, new SqlParameter[] { spam1 });
   
        
        }
        #endregion

        #region 插入消费记录
        /// <summary>
        /// 插入消费记录
        /// </summary>
        public int Insert(Consumption consumption)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(consumption));
        }
        #endregion

        #region 退货
        /// <summary>
        /// 退货
        /// </summary>
        public int ReturnConsumption(Consumption consumption)
        {

            // Only ID, Cost, RealPay and Amount are used from the argument, and they hold the
            // returned portion, not the new totals. If no row has this ID, nothing changes.
            SqlParameter spam1 = new SqlParameter("@ID", SqlDbType.VarChar, 18);
            spam1.Value = consumption.ID;
            SqlParameter spam2 = new SqlParameter("@Cost", SqlDbType.Float);
            spam2.Value = consumption.Cost;
            SqlParameter spam3 = new SqlParameter("@RealPay", SqlDbType.Float);
            spam3.Value = consumption.RealPay;
            SqlParameter spam5 = new SqlParameter("@Amount", SqlDbType.SmallInt);
            spam5.Value = consumption.Amount;

            SqlParameter[] cmdParms = 
			{
                    spam1, spam2, spam3, spam5
				};
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_RETURN, cmdParms);
        
        }
        #endregion
        #region 备份恢复消费记录
        /// <summary>
        /// SELECT ... INTO creates TempConsumption, so it fails if that table already exists;
        /// DropCurBatch has to run first.
        /// </summary>
        private const string SQL_BACKUP_CONP = @"SELECT distinct Consumption.* into TempConsumption  FROM Consumption  where ID in (select distinct ConsumptionID from  tempRetail)";
        /// <summary>
        /// Unlike SQL_BACKUP_CONP, this appends with INSERT INTO, so TempConsumption must already
        /// exist when BackUpCurBatch is called with false.
        /// </summary>
        private const string SQL_BACKUP_CHS_CONP = @"insert   into TempConsumption select Consumption.* FROM Consumption  where ID in (select distinct ConsumptionID from  tempRetailChs)";
        /// <summary>
        /// Columns are copied back by position, which lines up because TempConsumption was built
        /// from Consumption.*.
        /// </summary>
        private const string SQL_RESTORE_CONP = "insert   into Consumption   select *  from TempConsumption";
        /// <summary>
        /// Looks the table up in sysobjects by name, so the drop is skipped instead of failing when
        /// the table is absent.
        /// </summary>
        private const string SQL_DROP_CONP = "if exists(select   *   from  sysobjects  where   name='TempConsumption') drop table TempConsumption";

        #region 备份业务数据
        //对上一业务临时数据表操作
        public int BackUpCurBatch(bool isMdc)
        {
            // With true, the consumption IDs come from tempRetail; with false, they come from
            // tempRetailChs.
            if (isMdc)
            {

                return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_CONP, null);
            }
            else
            {
                return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_CHS_CONP, null);
            }
        }
        //对上一业务临时数据表操作
        public int RestoreCurBatch()
        {

            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_CONP, null);
        }

        public int DropCurBatch()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DROP_CONP, null);
        }
        #endregion
        //向导诊登记表插入数据
        private const string ISERT_STR = "Insert Into GuideRecord(ConsumptionID,Guider) VALUES(@ConsumptionID,@Guider) ";
        public int InsertGuideRecord(string ConsumptionID, int guider)
        {
            SqlParameter spam1 = new SqlParameter("@ConsumptionID", SqlDbType.VarChar);
            // A null consumption ID is stored as an empty string.
            spam1.Value = ConsumptionID ?? string.Empty;
            SqlParameter spam2 = new SqlParameter("@Guider", SqlDbType.Int);
            spam2.Value = guider;

            return CP_DB.ExecuteNonQuery(CommandType.Text, ISERT_STR, new SqlParameter[] { spam1, spam2 });
        }

        const string DELETE_STR = "delete from GuideRecord";
        public int DeleteGuideRecord()
        {

            // There is no WHERE clause, so every GuideRecord row is deleted.
            return CP_DB.ExecuteNonQuery(CommandType.Text, DELETE_STR, null);
        }

        #region 备份所有业务往来信息
        /// <summary>
        /// 备份信息例 出诊人员，消费记录等
        /// </summary>
        const string SQL_BACKUP_GUIDE = "select distinct GuideRecord.* into TempGuideRecord from GuideRecord where ConsumptionID in (select distinct ConsumptionID from  tempRetail)";
        const string SQL_DROP_GUIDE = "if exists(select   *   from  sysobjects  where   name='TempGuideRecord') drop table TempGuideRecord";
        const string SQL_RESTORE_GUIDE = "insert   into GuideRecord   select *  from TempGuideRecord";

        /// <summary>
        /// 对上一次上传数据备份
        /// </summary>
        public int BackUpCurBatchGuideRecord()
        {

            // Creates TempGuideRecord from the rows whose ConsumptionID is in tempRetail only, not
            // tempRetailChs. TempGuideRecord must not exist beforehand, so DropCurBatchGuideRecord
            // comes first.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_GUIDE, null);
        }
        /// <summary>
        /// 对上一次上传数据恢复
        /// </summary>
        public int RestoreCurBatchGuideRecord()
        {

            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_GUIDE, null);
        }
        /// <summary>
        /// 对上一次上传数据删除
        /// </summary>
        public int DropCurBatchGuideRecord()
        {

            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DROP_GUIDE, null);
        }
        #endregion
        #endregion
    }
}
