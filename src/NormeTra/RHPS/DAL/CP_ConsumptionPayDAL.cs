/*
 * Stores and reads payment rows for consumption records in the ConsumptionPay table, one row per
 * consumption and payment way, through CP_DB with parameterized commands. Insert binds all four
 * columns from a ConsumptionPay model. Update rewrites only the amount of one consumption and
 * payment way. GetPay totals amounts per payment way over a caller-built filter. The three batch
 * methods work on a TempConsumptionPay table: backup copies the rows whose consumption ID appears
 * in TempConsumption, restore appends them back, and drop removes the temporary table. SELECT INTO
 * creates its target table, so DropCurBatch has to run before a second BackUpCurBatch.
 */
using System.Data.SqlClient;
using System.Data;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
   public class CP_ConsumptionPayDAL
    {
        #region SQL
        /// <summary>
        /// The column list follows the four parameters built by GetParamArr, which bind by name.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO ConsumptionPay(ConsumptionID,Pay,PayWay,KeyData) VALUES(@ConsumptionID,@Pay,@PayWay,@KeyData)";
        /// <summary>
        /// Rows are matched on both consumption ID and payment way, so each payment way of a
        /// consumption is changed on its own; when no row matches, nothing is updated and no row is
        /// added.
        /// </summary>
        private const string SQL_UPDATE = "UPDATE  ConsumptionPay SET Pay=@Pay where ConsumptionID=@ConsumptionID and PayWay=@PayWay";
        /// <summary>
        /// Ordering by PayWay returns the payments of one consumption in a stable order of
        /// payment-way code.
        /// </summary>
        private const string SQL_SELECT = "SELECT * FROM ConsumptionPay where ConsumptionID=@ConsumptionID order by PayWay";
        private const string SQL_DELETE = "truncate table ConsumptionPay";
        /// <summary>
        /// GetPay fills {0}, which sits between the join and the GROUP BY, so it must be empty or a
        /// complete WHERE clause. The payment-way name comes from BaseInfo entries with MdsType 'C'
        /// and NodeType 'JS'. isnull turns a sum of only null amounts into 0.
        /// </summary>
        private const string SQL_PAY = @"SELECT (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=ConsumptionPay.PayWay)) as PayWayName,
                                         isnull(sum(dbo.ConsumptionPay.Pay),0) as PaySum
                                        FROM dbo.Consumption INNER JOIN
                                              dbo.ConsumptionPay ON dbo.Consumption.ID = dbo.ConsumptionPay.ConsumptionID
                                       {0} group by ConsumptionPay.PayWay ";

        /// <summary>
        /// DISTINCT keeps a payment row from being copied more than once when its consumption ID
        /// appears on several TempConsumption rows.
        /// </summary>
        private const string SQL_BACKUP_CONPPAY = @"SELECT distinct ConsumptionPay.* into TempConsumptionPay  FROM ConsumptionPay ,TempConsumption where   ConsumptionPay.ConsumptionID= TempConsumption.ID";
        /// <summary>
        /// SELECT * relies on TempConsumptionPay having ConsumptionPay's column order, which holds
        /// because the backup built it from ConsumptionPay.*.
        /// </summary>
        private const string SQL_RESTORE_CONPPAY = @"insert   into ConsumptionPay   select *  from TempConsumptionPay";
        /// <summary>
        /// The sysobjects check lets the drop run without error when the temporary table does not
        /// exist.
        /// </summary>
        private const string SQL_DROP_CONPPAY = @"if exists(select   *   from  sysobjects  where   name='TempConsumptionPay') drop table TempConsumptionPay";
        #endregion


        /// <summary>
        /// TRUNCATE empties the whole table, not just the rows of one consumption.
        /// </summary>
        public int Delete()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        /// <summary>
        /// The sizes given here (18 for the consumption ID, 8 for the payment way, 50 for the key
        /// data) are the lengths sent for each value.
        /// </summary>
        private SqlParameter[] GetParamArr(ConsumptionPay consumptionPay)
        {
            SqlParameter paraConsumptionID = new SqlParameter("@ConsumptionID", SqlDbType.VarChar, 18);
            paraConsumptionID.Value = consumptionPay.ConsumptionID;
            SqlParameter paraPay = new SqlParameter("@Pay", SqlDbType.Float);
            paraPay.Value = consumptionPay.Pay;
            SqlParameter paraPayWay = new SqlParameter("@PayWay", SqlDbType.VarChar, 8);
            paraPayWay.Value = consumptionPay.PayWay;
            SqlParameter paraKeyData = new SqlParameter("@KeyData", SqlDbType.VarChar, 50);
            paraKeyData.Value = consumptionPay.KeyData;
            SqlParameter[] paraArr = new SqlParameter[] {paraConsumptionID,
                                                         paraPay,
                                                         paraPayWay,
                                                         paraKeyData
                                                        };
            return paraArr;
        }
        /// <summary>
        /// Returns every payment row of one consumption, each payment way on its own row.
        /// </summary>
        public DataTable GetConsumptionPayDAL(string consumptionID)
        {
            SqlParameter paraConsumptionID = new SqlParameter("@ConsumptionID", SqlDbType.VarChar, 18);
            paraConsumptionID.Value = consumptionID;
            SqlParameter[] paraArr = new SqlParameter[] { paraConsumptionID };
            return CP_DB.ExecuteDataTable(SQL_SELECT, paraArr);
        }
        public int Insert(ConsumptionPay consumptionPay)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(consumptionPay));
        }
        /// <summary>
        /// The pay value is sent as a SQL float.
        /// </summary>
        public int Update(string consumptionID,float pay,string payWay)
        {
            SqlParameter paraConsumptionID = new SqlParameter("@ConsumptionID", SqlDbType.VarChar, 18);
            paraConsumptionID.Value = consumptionID;
            SqlParameter paraPay = new SqlParameter("@Pay", SqlDbType.Float);
            paraPay.Value = pay;
            SqlParameter paraPayWay = new SqlParameter("@PayWay", SqlDbType.VarChar, 8);
            paraPayWay.Value = payWay;

            SqlParameter[] paraArr = new SqlParameter[] { paraConsumptionID, paraPay, paraPayWay };

            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, paraArr);
        }
        /// <summary>
        /// The where text is inserted verbatim. For example, an empty string gives totals per
        /// payment way over every joined consumption.
        /// </summary>
        public DataTable GetPay(string where)
        {
            string sql = string.Format(SQL_PAY, where);
            return CP_DB.ExecuteDataTable(sql, null);
        }
        /// <summary>
        /// Must be called after TempConsumption is filled, because the copy keeps only payments
        /// whose consumption is in that table.
        /// </summary>
        public int BackUpCurBatch()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_CONPPAY, null);
        }
        /// <summary>
        /// Appends without checking for duplicates, so restoring twice adds the same rows twice.
        /// </summary>
        public int RestoreCurBatch()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_CONPPAY, null);
        }
        public int DropCurBatch()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DROP_CONPPAY, null);
        }
    }
}
