/*
 * Stores and queries MessageDetail rows, each identified by GU_ID and tied to a doctor, a sufferer
 * and a medical record ID. The Type column also serves as a read flag. MarkMsgNotRead adds 50 to
 * it, GetNotReadMessageDetail lists rows with Type above 9, and MarkMsgReaded sets all of those
 * rows back to 0. The listing queries take an optional TOP count that is pasted into the SQL.
 * GetHistoryMessageSufferer also pastes dates and the doctor id into the text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 线上通讯安全 消息明细表 DAL
    /// </summary>
    public class MessageDetailDAL
    {
        #region sql global
        /// <summary>
        /// The placeholders run GU_ID, Type, MedicalType, MedicalRecordID, DoctorID, SufferID,
        /// MessageInfo, SendDate, CreateDate, InfoType, and Insert's array must follow this order.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO MessageDetail(GU_ID,Type,MedicalType,MedicalRecordID,DoctorID,SufferID,MessageInfo,SendDate,CreateDate,InfoType) VALUES(@GU_ID,@Type,@MedicalType,@MedicalRecordID,@DoctorID,@SufferID,@MessageInfo,@SendDate,@CreateDate,@InfoType)";
        /// <summary>
        /// {0} is either empty or ' top N'. Parameters bind as MedicalRecordID, SufferID, DoctorID.
        /// Rows come newest CreateDate first, then newest SendDate.
        /// </summary>
        private const string SQL_SELECT = "select distinct {0} * from MessageDetail where MedicalRecordID=@MedicalRecordID and SufferID=@SufferID and DoctorID=@DoctorID order by CreateDate desc, SendDate desc";
        /// <summary>
        /// Here DoctorID comes before SufferID, the reverse of SQL_SELECT, so the two parameter
        /// arrays differ in order. Both date bounds are inclusive and arrive as text for cdate.
        /// </summary>
        private const string SQL_SELECT_DATE = "select distinct  {0} * from MessageDetail where MedicalRecordID=@MedicalRecordID and DoctorID=@DoctorID and SufferID=@SufferID and SendDate<=cdate(@LastSendDate)  and CreateDate<=cdate(@LastReceiveDate) order by CreateDate desc,SendDate desc";
        
        private const string SQL_DELETE = "delete from MessageDetail where GU_ID=@GU_ID";
        /// <summary>
        /// Adds 50 to Type, so a Type of 3 becomes 53, which the Type&gt;9 tests treat as unread.
        /// Calling it twice gives 103.
        /// </summary>
        private const string SQL_NOT_READ = "update MessageDetail set Type=50+Type where GU_ID=@GU_ID ";
        /// <summary>
        /// Resets every unread row to 0 at once, so the earlier Type (3 in the 53 example) is not
        /// kept.
        /// </summary>
        private const string SQL_READ = "update MessageDetail set Type=0 where Type>9 ";
        /// <summary>
        /// Any row with a Type above 9 counts as unread, including one inserted with such a Type.
        /// </summary>
        private const string SQL_NOTREAD = "select distinct * from MessageDetail  where Type>9 order by SufferID ";

        /// <summary>
        /// {0} is the top clause, {1} the upper date, {2} the lower date and {3} the doctor id. The
        /// inner query finds sufferers with a message from this doctor after the lower date. It
        /// pairs each with their latest CreateDate with this doctor over all time. The outer query
        /// keeps those whose latest date is before the upper date, newest first. A sufferer with
        /// any message at or after the upper date is left out entirely.
        /// </summary>
        private const string SQL_HIS_SUFFERID = "select distinct {0} * from ( select  distinct m.SufferID, (select max(d.CreateDate) from MessageDetail as d where  d.SufferID=m.SufferID and d.DoctorID=m.DoctorID) as  CreateDate from  MessageDetail as m  where m.CreateDate>cdate('{2}') and m.DoctorID='{3}') temp  where  CreateDate<cdate('{1}') order by CreateDate desc ";
        /// <summary>
        /// 获取历史消息病人
        /// </summary>
        /// <param name="lastDate"></param>
        /// <param name="top"></param>
        /// <param name="doctorID"></param>
        /// <returns></returns>
        public DataTable GetHistoryMessageSufferer(DateTime lastDate, int top,long doctorID)
        { 
             // A top of zero or less adds no TOP clause, so every matching sufferer is returned.
             string toprecords ="";
            if (top > 0)
            {
                toprecords = " top " + top.ToString();
            }
            // The lower bound is eight months before lastDate. doctorID is written as digits
            // inside quotes, so 12 gives DoctorID='12', which is compared as text.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_HIS_SUFFERID, toprecords, lastDate.ToString("yyyy-MM-dd HH:mm:sss"), lastDate.AddMonths(-8).ToString("yyyy-MM-dd HH:mm:sss"),doctorID));
        }
        #endregion

        #region 插入一条数据

        /// <summary>
        /// 插入一条数据
        /// </summary>
        /// <param name="msgDetail"></param>
        /// <returns></returns>
        public int Insert(MessageDetail msgDetail)
        {
            // GU_ID is given no size, so OleDb infers its length from the value.
            OleDbParameter parmGUID = new OleDbParameter("@GU_ID", OleDbType.VarChar);
            parmGUID.Value = msgDetail.GU_ID;

            OleDbParameter parmType = new OleDbParameter("@Type", OleDbType.Integer);
            parmType.Value = msgDetail.Type;

            OleDbParameter parmMedicalType = new OleDbParameter("@MedicalType", OleDbType.VarChar, 2);
            parmMedicalType.Value = msgDetail.MedicalType;

            OleDbParameter parmMedicalRecordID = new OleDbParameter("@MedicalRecordID", OleDbType.VarChar, 20);
            parmMedicalRecordID.Value = msgDetail.MedicalRecordID;

            OleDbParameter parmSufferID = new OleDbParameter("@SufferID", OleDbType.VarChar, 20);
            parmSufferID.Value = msgDetail.SuffererID;

            OleDbParameter parmDoctorID = new OleDbParameter("@DoctorID", OleDbType.VarChar, 20);
            parmDoctorID.Value = msgDetail.DoctorID;

            OleDbParameter parmMessageInfo = new OleDbParameter("@messageInfoParm", OleDbType.VarChar, 2000);
            parmMessageInfo.Value = msgDetail.MessageInfo;

            OleDbParameter parmSendDate = new OleDbParameter("@SendDate", OleDbType.Date);
            parmSendDate.Value = msgDetail.SendDate;

            OleDbParameter parmCreateDate = new OleDbParameter("@CreateDate", OleDbType.Date);
            // CreateDate is set to the local time of the insert, whatever the object holds. The
            // dated queries and the history query compare against it.
            parmCreateDate.Value = System.DateTime.Now;

            OleDbParameter parmInfoType = new OleDbParameter("@InfoType", OleDbType.Integer);
            parmInfoType.Value = msgDetail.InfoType;

            // Values go into the array in SQL_INSERT order, not the order they are declared above;
            // SufferID is declared before DoctorID but bound after it. Binding is by position, so
            // names such as @messageInfoParm need not match the SQL.
            OleDbParameter[] parmMessageDetail = { parmGUID, parmType, parmMedicalType, parmMedicalRecordID, parmDoctorID, parmSufferID, parmMessageInfo, parmSendDate, parmCreateDate, parmInfoType };

            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, MessageDetailDAL.SQL_INSERT, parmMessageDetail);

        }
        #endregion

        #region 获取消息记录
        /// <summary>
        /// 获取消息记录
        /// </summary>
        /// <param name="doctorID"></param>
        /// <param name="sufferID"></param>
        /// <param name="medicalRecordID"></param>
        /// <param name="returnCount"></param>
        /// <returns></returns>
        public DataTable GetMessageDetail(string doctorID, string sufferID, string medicalRecordID, int returnCount)
        {
            try
            {
                string toprecords = "";
                // A positive returnCount such as 20 adds ' top 20'. Access's TOP may still return
                // more rows when the last sort values tie.
                if (returnCount > 0)
                {
                    toprecords = " top " + returnCount.ToString();
                }
                // The order MedicalRecordID, SufferID, DoctorID matches SQL_SELECT.
                OleDbParameter[] parms = {
                                             new OleDbParameter("@MedicalRecordID", medicalRecordID ?? string.Empty),
                                             new OleDbParameter("@SufferID", sufferID ?? string.Empty),
                                             new OleDbParameter("@DoctorID", doctorID ?? string.Empty)
                                         };
                return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT, toprecords), parms);
            }
            catch
            {
                // throw; rethrows the same exception with its stack trace, so errors reach the
                // caller just as they would with no try block.
                throw;
            }
        }
        /// <summary>
        /// 获取指定时间前的消息记录
        /// </summary>
        /// <param name="doctorID"></param>
        /// <param name="sufferID"></param>
        /// <param name="medicalRecordID"></param>
        /// <param name="lastSendDate"></param>
        /// <param name="lastReceiveDate"></param>
        /// <param name="returnCount"></param>
        /// <returns></returns>
        public DataTable GetMessageDetailPre(string doctorID, string sufferID, string medicalRecordID, string lastSendDate, string lastReceiveDate, int returnCount)
        {
            try
            {
                string toprecords = "";
                if (returnCount > 0)
                {
                    toprecords = " top " + returnCount.ToString();
                }
                // The order MedicalRecordID, DoctorID, SufferID, LastSendDate, LastReceiveDate
                // matches SQL_SELECT_DATE. A null date string is passed to cdate as empty text.
                OleDbParameter[] parms = {
                                             new OleDbParameter("@MedicalRecordID", medicalRecordID ?? string.Empty),
                                             new OleDbParameter("@DoctorID", doctorID ?? string.Empty),
                                             new OleDbParameter("@SufferID", sufferID ?? string.Empty),
                                             new OleDbParameter("@LastSendDate", lastSendDate ?? string.Empty),
                                             new OleDbParameter("@LastReceiveDate", lastReceiveDate ?? string.Empty)
                                         };
                return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_DATE, toprecords), parms);
            }
            catch
            {
                // Any failure, including a date string that cdate cannot convert, returns an empty
                // table. Callers cannot tell this apart from having no earlier messages.
                return new DataTable();
            }
        }
        #endregion

        #region Delete 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public int Delete(string guid)
        {
            // Removes the rows with this GU_ID. A null guid becomes an empty string.
            OleDbParameter[] parms = { new OleDbParameter("@GU_ID", guid ?? string.Empty) };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, parms);


        }
        #endregion

        #region Delete 标记消息未读
        /// <summary>
        /// 标记消息未读
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public int MarkMsgNotRead(string guid)
        {
            // The +50 is applied to each row sharing this GU_ID.
            OleDbParameter[] parms = { new OleDbParameter("@GU_ID", guid ?? string.Empty) };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_NOT_READ, parms);
        }
        #endregion

        #region 标记消息已读

        /// <summary>
        /// 标记消息已读
        /// </summary>
        /// <returns></returns>
        public int MarkMsgReaded()
        {
            // Takes no id and clears the unread state of every message in the table.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_READ);
        }


        #endregion

        #region 查询未读消息
        /// <summary>
        /// 查询未读消息
        /// </summary>
        /// <returns></returns>
        public DataTable GetNotReadMessageDetail()
        {
            // Unread rows are sorted by SufferID, so each sufferer's messages come together.
            return AccessSQLHelper.ExecuteDataTable(SQL_NOTREAD);
        }
        #endregion
    }
}
