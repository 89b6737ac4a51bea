using System;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 医患消息
    /// </summary>
    public class MessageDetail
    {
        public string GU_ID;
        public string DoctorID;
        public string SuffererID;
        public string MedicalRecordID;
        public string MedicalType;
        public string MessageInfo;
        public int Type;
        public int InfoType;
        public DateTime SendDate;
    }
}
