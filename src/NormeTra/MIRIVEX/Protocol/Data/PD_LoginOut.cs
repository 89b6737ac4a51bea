/*
 * Logout notice carrying one ID. The binary form is only the header, with the ID carried in the
 * header's SuffererID field. That is the sufferer's ID for a Suffer client class and the doctor's
 * ID for a Doctor class. The web form is the text LoginOut: followed by the ID, in a single
 * WebSocket frame.
 */
namespace NormeTra.MIRIVEX.Protocol.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NormeTra.Net.Unit;

    public struct PD_LoginOut
    {
        public const string WebPD = "LoginOut:";
        public ProtocolHeader Header;
        /// <summary>
        /// 醫生ID
        /// </summary>
        public Int64 DoctorID;
        /// <summary>
        /// 患者ID
        /// </summary>
        public Int64 SuffererID;

        public PD_LoginOut(bool isDoctor)
        {
            this.Header = new ProtocolHeader(isDoctor);
            this.Header.ProtocolDataType = ProtocolDataTypeEnum.LoginOut;
            this.DoctorID = 0;
            this.SuffererID = 0;
        }

        /// <summary>
        /// 取得登出的編碼
        /// </summary>
        /// <returns></returns>
        public byte[] GetLoginOutBytes()
        {
            List<byte> tempTotal = new List<byte>();

            // Must run before ToNoLengthBytes so the chosen ID is in the header when it is
            // written; for any other class the header ID is left as it was.
            if (this.Header.ClientProtocolClass == ClientProtocolClassEnum.Suffer)
            {
                this.Header.SuffererID = this.SuffererID;
            }

            if (this.Header.ClientProtocolClass == ClientProtocolClassEnum.Doctor)
            {
                this.Header.SuffererID = this.DoctorID;
            }

            tempTotal.AddRange(this.Header.ToNoLengthBytes());
            tempTotal.InsertRange(0, this.Header.GetLengthBytes(tempTotal.Count + 4));
            return tempTotal.ToArray();
        }

        public byte[] GetWebLoginOut()
        {
            var s = WebPD + SuffererID.ToString();
            // The Doctor class sends DoctorID and every other class sends SuffererID, giving text
            // such as LoginOut:42.
            if (this.Header.ClientProtocolClass == ClientProtocolClassEnum.Doctor)
            {
                s = WebPD + DoctorID.ToString();
            }
            return PDCommonFunc.ToWebUIBytes(s);
        }

        /// <summary>
        /// 收到登出
        /// </summary>
        /// <returns></returns>
        public PD_LoginOut SetLoginOutData(byte[] receiveBytes)
        {
            this.Header.SetHeaderData(receiveBytes);
            // Maps the header field back the same way GetLoginOutBytes filled it.
            if (this.Header.ClientProtocolClass == ClientProtocolClassEnum.Suffer)
            {
                this.SuffererID = this.Header.SuffererID;
            }

            if (this.Header.ClientProtocolClass == ClientProtocolClassEnum.Doctor)
            {
                this.DoctorID = this.Header.SuffererID;
            }

            return this;
        }

        public string ToWebUIString()
        {
            // Always uses SuffererID, whatever the client class, unlike GetWebLoginOut.
            return WebPD + SuffererID.ToString();
        }

    }
}
