/*
 * Records and reads payments made against a prescription in the ItemPayWayRetail table through
 * PS_DB and OleDb parameters. Insert adds one payment row stamped with today's date, and
 * GetPayWayItem returns every payment row stored under the same ID.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL.PS
{
    /// <summary>
    /// 按处方支付表
    /// </summary>
    public class PS_ItemPayWayRetailDAL
    {
        #region SQL语句

        /// <summary>
        /// 插入数据
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO [ItemPayWayRetail]
                                                   ([Pay],[PayDate],[Worker],[PayWayCode],[ID])
                                             VALUES
                                                   (@Pay,@PayDate,@Worker,@PayWayCode,@ID)";

        /// <summary>
        /// 查询数据
        /// </summary>
        private const string SQL_SELECT_ID = @"select * from [ItemPayWayRetail]
                                                  where id=@ID";

        #endregion

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="mid">处方ID</param>
        /// <param name="pay">金额</param>
        /// <param name="payCode">支付方式</param>
        /// <param name="worker">支付人</param>
        public int Insert(string mid, decimal pay, string payCode,string worker)
        {
            // The prescription ID is stored in the ID column, so several payments for one
            // prescription share it.
            OleDbParameter paraID = new OleDbParameter("@ID", OleDbType.VarChar, 18) { Value = mid };
            OleDbParameter paraPay = new OleDbParameter("@Pay", OleDbType.Decimal) { Value = pay };
            // The pay date is today's date on the calling machine with the time removed.
            OleDbParameter paraPayDate = new OleDbParameter("@PayDate", OleDbType.Date) { Value = DateTime.Now.Date };
            OleDbParameter paraWorker = new OleDbParameter("@Worker", OleDbType.VarChar, 20) { Value = worker };
            OleDbParameter paraPayCode = new OleDbParameter("@PayWayCode", OleDbType.VarChar, 8) { Value = payCode };
            // The order follows SQL_INSERT's VALUES list, which OleDb binds by position, so ID
            // goes last even though it was built first.
            OleDbParameter[] param = new OleDbParameter[] { paraPay, paraPayDate, paraWorker, paraPayCode, paraID };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, param);
        }

        /// <summary>
        /// 根据处方ID获取处方支付数据
        /// </summary>
        /// <param name="mid">处方ID</param>
        /// <returns>返回处方支付数据</returns>
        public DataTable GetPayWayItem(string mid)
        {
            // Returns all payment rows for the ID, one per stored payment. A null mid is sent as
            // an empty string.
            OleDbParameter paraID = new OleDbParameter("@ID", OleDbType.VarChar) { Value = mid ?? string.Empty };
            return PS_DB.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { paraID });
        }
    }
}
