/*
 * Builds, parses and displays a doctor's request for a patient's record. The constructor tags the
 * header with the Doctor2Sufferer type. GetDoctor2SuffererInfoBytes writes the fields after the
 * header and inserts length values once the body size is known. SetDoctor2SuffererData reads the
 * same fields back from fixed offsets. The string fields are encoded and decoded with
 * Header.ClientSocketType.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeTra.MIRIVEX.Protocol.Data
{
    /// <summary>
    /// 医生请求病患者信息
    /// </summary>
    public struct PD_Doctor2Sufferer
    {
        /// <summary>
        /// Prefix that opens every string ToWebUIString returns.
        /// </summary>
        public const string WebPD = "Doctor2Sufferer:";

        /// <summary>
        /// 包头
        /// </summary>
        public ProtocolHeader Header;
        /// <summary>
        /// 医生用户ID
        /// </summary>
        public Int64 DoctorID; 
        /// <summary>
        /// 病患 - 用户名称
        /// </summary>
        public string SufferName;
        /// <summary>
        /// 病患 - 上次就诊日期
        /// </summary>
        public string SufferMedicalLastDate;
        /// <summary>
        /// 病患 - 诊断记录
        /// </summary>
        public string ClinicalDiagnosis;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isDoctor"></param>
        public PD_Doctor2Sufferer(bool isDoctor)
        {
            this.Header = new ProtocolHeader(isDoctor);
            this.Header.ProtocolDataType = ProtocolDataTypeEnum.Doctor2Sufferer;
            this.DoctorID = 0;
            // The text fields start as empty strings, not null.
            this.SufferName = "";
            this.SufferMedicalLastDate = "";
            this.ClinicalDiagnosis = "";
        }

        #region 获得医生请求病患者资料

        /// <summary>
        /// 生成医生请求病患者资料的发送数据
        /// </summary>
        /// <returns></returns>
        public byte[] GetDoctor2SuffererInfoBytes()
        {
            List<byte> sendBytes = new List<byte>();

            sendBytes.AddRange(this.Header.ToNoLengthBytes());

            // Marks the end of the header so the 4-byte length can go in here once the body size
            // is known.
            int iIndex = sendBytes.Count;

            sendBytes.AddRange(PDCommonFunc.GetDoctorIDBytes(DoctorID));
            // Two zero bytes after the 16-byte doctor ID; the parser skips them, reading the date
            // at 28+18=46 rather than 44.
            sendBytes.AddRange(new byte[2]);
            sendBytes.AddRange(PDCommonFunc.GetSufferMedicalLastDateBytes(SufferMedicalLastDate, this.Header.ClientSocketType));
            sendBytes.AddRange(PDCommonFunc.GetSufferNameBytes(SufferName, this.Header.ClientSocketType));
            sendBytes.AddRange(PDCommonFunc.GetBytes(ClinicalDiagnosis, this.Header.ClientSocketType));

            // Count+4 includes the four bytes of this length value itself.
            sendBytes.InsertRange(iIndex, BitConverter.GetBytes(sendBytes.Count + 4));
            // The full length goes in front of everything, again adding 4 to the current count.
            sendBytes.InsertRange(0, this.Header.GetLengthBytes(sendBytes.Count + 4));

            return sendBytes.ToArray();
        }

        /// <summary>
        /// 获得医生请求病患者资料
        /// </summary>
        /// <param name="receiveBytes"></param>
        /// <returns></returns>
        public PD_Doctor2Sufferer SetDoctor2SuffererData(byte[] receiveBytes)
        {
            this.Header.SetHeaderData(receiveBytes);

            // Offsets start at 28, after the 24-byte header and 4-byte length: ID at 28 (16
            // bytes), date at 46 (16), name at 62 (40), diagnosis from 102.
            this.DoctorID = PDCommonFunc.SetDoctorID(receiveBytes.Skip(24 + 4).Take(16).ToArray());  //4字节数据ID + 24字节包头 + 16字节 = 44
            this.SufferMedicalLastDate = PDCommonFunc.SetSendDate19(receiveBytes.Skip(24 + 4 + 18).Take(16).ToArray());
            this.SufferName = PDCommonFunc.SetSufferNameString(receiveBytes.Skip(24 + 4 + 34).Take(40).ToArray(), this.Header.ClientSocketType);
            // The diagnosis has no length field and takes every byte left in the buffer.
            this.ClinicalDiagnosis = PDCommonFunc.SetString(receiveBytes.Skip(24 + 4 + 74).ToArray(), this.Header.ClientSocketType);
            // Because this is a struct, the caller gets a copy of the updated value.
            return this;
        }

        #endregion

        #region WebUI输出

        /// <summary>
        /// 输出Web显示的医生对病患的反馈描述
        /// </summary>
        /// <returns></returns>
        public byte[] ToWebUIBytes()
        {
            return PDCommonFunc.ToWebUIBytes(this.ToWebUIString());
        }
        /// <summary>
        /// 输出Web显示的医生对病患的反馈描述
        /// 用于辅助测试播放接收到的字符串格式是否正确
        /// </summary>
        /// <returns></returns>
        public string ToWebUIString()
        {
            // Gives e.g. "Doctor2Sufferer:7#3#date#name#text", with the header's patient ID first
            // and '#' between fields.
            return string.Format("{0}{1}#{2}#{3}#{4}#{5}",
                WebPD,
                this.Header.SuffererID,
                DoctorID,
                SufferMedicalLastDate,
                SufferName,
                ClinicalDiagnosis
            );
        }
        #endregion
    }
}
