/*
 * Wraps raw WebSocket bytes in a binary packet so they can be passed on with a doctor ID and an
 * effect date. The layout is the 24 leading bytes, a 16-byte doctor ID, a 6-byte effect date and
 * then the web bytes. There is no zero pad after the ID, so SetWebChartData reads at offsets 24,
 * 40 and 46.
 */
namespace NormeTra.MIRIVEX.Protocol.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NormeTra.Net.Unit;

    public struct PD_WebChartInfo
    {
        public ProtocolHeader Header;
        /// <summary>
        /// 醫生ID
        /// </summary>
        public Int64 DoctorID;
        /// <summary>
        /// 該影片還可以觀看的日期
        /// </summary>
        public int EffectDate;

        public byte[] WebBytes;

        public PD_WebChartInfo(bool isDoctor)
        {
            this.Header = new ProtocolHeader(isDoctor);
            this.Header.ProtocolDataType = ProtocolDataTypeEnum.WebChartInfo;
            // The socket type is set to WebChatClient whatever isDoctor is.
            this.Header.ClientSocketType = ClientSocketTypeEnum.WebChatClient;
            this.WebBytes = new byte[0];
            this.DoctorID = 0;
            this.EffectDate = 0;
        }

        public byte[] ToWebChartBytes()
        {
            List<byte> tempTotal = new List<byte>();
            tempTotal.AddRange(this.Header.ToNoLengthBytes());
            tempTotal.AddRange(PDCommonFunc.GetDoctorIDBytes(DoctorID));
            tempTotal.AddRange(PDCommonFunc.GetSufferEfficacyDateBytes(this.EffectDate));
            tempTotal.AddRange(this.WebBytes);
            tempTotal.InsertRange(0, this.Header.GetLengthBytes(tempTotal.Count + 4));
            return tempTotal.ToArray();
        }

        /// <summary>
        /// Same layout as ToWebChartBytes, but takes the payload as an argument and leaves WebBytes
        /// untouched.
        /// </summary>
        public byte[] AddHeadBytes(byte[] webBytes)
        {
            List<byte> tempTotal = new List<byte>();
            tempTotal.AddRange(this.Header.ToNoLengthBytes());
            tempTotal.AddRange(PDCommonFunc.GetDoctorIDBytes(DoctorID));
            tempTotal.AddRange(PDCommonFunc.GetSufferEfficacyDateBytes(this.EffectDate));
            tempTotal.AddRange(webBytes);
            tempTotal.InsertRange(0, this.Header.GetLengthBytes(tempTotal.Count + 4));
            return tempTotal.ToArray();
        }


        public PD_WebChartInfo SetWebChartData(byte[] receiveBytes)
        {

            this.Header.SetHeaderData(receiveBytes);
            this.DoctorID = PDCommonFunc.SetDoctorID(receiveBytes.Skip(24).Take(16).ToArray());
            this.EffectDate = PDCommonFunc.SetSufferEfficacyDate(receiveBytes.Skip(40).Take(6).ToArray());
            // Everything after the effect date is kept as the payload.
            this.WebBytes = receiveBytes.Skip(46).ToArray();
            return this;
        }
    }
}
