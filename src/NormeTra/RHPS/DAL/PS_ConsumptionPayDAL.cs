/*
 * Keeps the split of each consumption's payment across pay ways in the ConsumptionPay table
 * through PS_DB and OleDb parameters. Rows are added, updated on consumption ID plus pay way, read
 * per consumption, summed per pay way, or deleted all at once. A separate group of calls backs up
 * rows of the consumptions listed in TempConsumption to TempConsumptionPay, appends them back, and
 * drops the copy. The backup table is created by SELECT INTO, so it must be dropped before
 * BackUpCurBatch runs again, and RestoreCurBatch works only between the backup and the drop.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 支付方式.
    /// </summary>
    public class PS_ConsumptionPayDAL
    {
        #region SQL语句

        /// <summary>
        /// 插入数据
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO ConsumptionPay(ConsumptionID,Pay,PayWay,KeyData) VALUES(@ConsumptionID,@Pay,@PayWay,@KeyData)";

        /// <summary>
        /// 修改数据
        /// </summary>
        private const string SQL_UPDATE = @"UPDATE  ConsumptionPay SET Pay=@Pay where ConsumptionID=@ConsumptionID and PayWay=@PayWay";

        /// <summary>
        /// 查询
        /// </summary>
        private const string SQL_SELECT = @"SELECT * FROM ConsumptionPay where ConsumptionID=@ConsumptionID order by PayWay";

        /// <summary>
        /// 删除
        /// </summary>
        private const string SQL_DELETE = @"delete  from ConsumptionPay";
        /// <summary>
        /// Each group is one pay way; its display name comes from a BaseInfo row filtered by fixed
        /// MdsType and NodeType codes, and its total is the sum of Pay. The {0} text sits between
        /// the join and GROUP BY, so it must be a full WHERE clause or empty, and may filter on
        /// Consumption columns.
        /// </summary>
        private const string SQL_PAY = @"SELECT (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=ConsumptionPay.PayWay)) as PayWayName,
                                         sum( ConsumptionPay.Pay) as PaySum
                                        FROM  Consumption INNER JOIN
                                               ConsumptionPay ON  Consumption.ID =  ConsumptionPay.ConsumptionID
                                       {0} group by ConsumptionPay.PayWay ";

        /// <summary>
        /// 备份当前批次的ConsumptionPay表内容到Temp临时表
        /// </summary>
        private const string SQL_BACKUP_CONPPAY = "SELECT distinct ConsumptionPay.* into TempConsumptionPay  FROM ConsumptionPay ,TempConsumption where   ConsumptionPay.ConsumptionID= TempConsumption.ID";

        /// <summary>
        /// 恢复临时表的当前批次到ConsumptionPay表
        /// </summary>
        private const string SQL_RESTORE_CONPPAY = "insert   into ConsumptionPay   select *  from TempConsumptionPay";

        /// <summary>
        /// 删除临时表
        /// </summary>
        private const string SQL_DROP_CONPPAY = "drop table TempConsumptionPay";
        
        #endregion

        /// <summary>
        /// 清空
        /// </summary>
        public int Delete()
        {
            // No WHERE clause, so every row of ConsumptionPay is removed.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        #region 构造sqlParameter

        /// <summary>
        /// 构造sqlParameter
        /// </summary>
        /// <param name="consumptionPay">支付对象</param>
        private OleDbParameter[] GetParamArr(ConsumptionPay consumptionPay)
        {
            OleDbParameter paraID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18) { Value = consumptionPay.ConsumptionID  };
            // Pay is sent as a single-precision float, the same type Update uses.
            OleDbParameter paraPay = new OleDbParameter("@Pay", OleDbType.Single) { Value = consumptionPay.Pay };
            OleDbParameter paraPayWay = new OleDbParameter("@PayWay", OleDbType.VarChar, 8) { Value = consumptionPay.PayWay };
            OleDbParameter paraKeyData = new OleDbParameter("@KeyData", OleDbType.VarChar, 50) { Value = consumptionPay.KeyData };
            // OleDb binds by position, so this order must match SQL_INSERT: ConsumptionID, Pay,
            // PayWay, KeyData.
            OleDbParameter[] param = new OleDbParameter[]{ paraID, paraPay, paraPayWay,paraKeyData };
            return param;
        }
        #endregion

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="consumptionID">消费ID</param>
        public DataTable GetConsumptionPayDAL(string consumptionID)
        {
            // Rows come back ordered by PayWay, one per pay way recorded for the consumption.
            OleDbParameter paraID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18) { Value = consumptionID };
            OleDbParameter[] param = new OleDbParameter[] { paraID };
            return PS_DB.ExecuteDataTable(SQL_SELECT, param);
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="consumptionPay">支付对象</param>
        /// <returns>更新成功的数量</returns>
        public int Insert(ConsumptionPay consumptionPay)
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(consumptionPay));
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="consumptionID">消费ID</param>
        /// <param name="pay">支付金</param>
        ///  <param name="payWay">支付方式</param>
        public int Update(string consumptionID,float pay,string payWay)
        {
            // The parameters are built in the method's argument order but placed in the array in
            // SQL order below.
            OleDbParameter paraID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18) { Value = consumptionID };
            OleDbParameter paraPay = new OleDbParameter("@Pay",  OleDbType.Single) { Value = pay };
            OleDbParameter paraPayWay = new OleDbParameter("@PayWay",  OleDbType.VarChar, 8) { Value = payWay };
            // Pay comes first, then ConsumptionID, then PayWay, matching the placeholders in
            // SQL_UPDATE, because OleDb ignores parameter names and binds by position.
            OleDbParameter[] param = new OleDbParameter[] { paraPay, paraID, paraPayWay };
            // Changes only the row matching both the consumption and the pay way; if none exists,
            // nothing is inserted and the result is 0.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_UPDATE,param );
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="where">条件</param>
        public DataTable GetPay(string where)
        {
            // Returns one row per pay way with its name and total over the matched consumptions.
            return PS_DB.ExecuteDataTable(string.Format(SQL_PAY, where), null);
        }
        

        /// <summary>
        /// 备份当前批次
        /// </summary>
        public int BackUpCurBatch()
        {
            // Copies into a new TempConsumptionPay table the payment rows of every consumption
            // listed in TempConsumption, with DISTINCT removing duplicate rows from the join.
            // TempConsumption must already exist, and TempConsumptionPay must not.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_CONPPAY, null);
        }
        
        /// <summary>
        /// 恢复当前批次
        /// </summary>
        public int RestoreCurBatch()
        {
            // Appends all backed-up rows to ConsumptionPay, matching columns by position, so it is
            // meant to follow the deletion of those rows; running it twice inserts them twice.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_CONPPAY, null);
        }

        /// <summary>
        /// 删除批次
        /// </summary>
        public int DropCurBatch()
        {
            // Removes the backup table so the next BackUpCurBatch can create it again.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DROP_CONPPAY, null);
        }
    }
}
