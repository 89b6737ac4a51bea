/*
 * Passes message operations straight to one MessageDetailDAL. These cover inserting a
 * MessageDetail, reading messages filtered by doctorID, sufferID and medicalRecordID, reading
 * earlier pages from given last send and receive dates, deleting by guid, changing read state, and
 * fetching unread or history rows. Nothing is validated or transformed here, so ids, counts and
 * dates reach the DAL exactly as the caller supplies them.
 */
using System;
using NormeTra.RHPS.DAL;
using System.Data;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.BLL
{
    public class MessageDetailBLL
    {
        private MessageDetailDAL messageDetailDAL = new MessageDetailDAL();
        public int Insert(MessageDetail msgDetail)
        {
            return messageDetailDAL.Insert(msgDetail);
        }
        public DataTable GetMessageDetail(string doctorID, string sufferID, string medicalRecordID, int returnCount)
        {
            return messageDetailDAL.GetMessageDetail(doctorID, sufferID, medicalRecordID, returnCount);
        }
        /// <summary>
        /// The two boundary dates stay strings with no parsing here, and returnCount is forwarded
        /// as is; any checking of their format or range is left to the DAL.
        /// </summary>
        public DataTable GetMessageDetailPre(string doctorID, string sufferID, string medicalRecordID, string lastSendDate, string lastReceiveDate, int returnCount)
        {
            return messageDetailDAL.GetMessageDetailPre(doctorID, sufferID, medicalRecordID, lastSendDate, lastReceiveDate, returnCount);
        }
        //删除消息
        public int Delete(string guid)
        {
            return messageDetailDAL.Delete(guid);
        }
        //标记某条为未读
        public int MarkNotReadMsg(string guid)
        {
            return messageDetailDAL.MarkMsgNotRead(guid);
        }
        //将所有的已接收到的消息置为已读
        public int MarkReadedMsg()
        {
            return messageDetailDAL.MarkMsgReaded();
        }
        //得到未读消息
        public DataTable GetNotReadMessageDetail()
        {
            return messageDetailDAL.GetNotReadMessageDetail();
        }
        //得到历史消息
        public DataTable GetHistoryMessageSufferer(DateTime lastDate, int top, long doctorID)
        {
            return messageDetailDAL.GetHistoryMessageSufferer(lastDate, top, doctorID);
        }
    }
}
