/*
 * Carries a doctor's ID, name and online flag, either as a binary packet or as a text WebSocket
 * frame. ToBytes writes the header, a 16-byte ID, two zero bytes, one online byte and a
 * variable-length name, then puts the length bytes in front. SetDoctorInfoData reads the same
 * layout back from fixed offsets.
 */
namespace NormeTra.MIRIVEX.Protocol.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NormeTra.Net.Unit;

    public struct PD_DoctorInfo
    {
        public const string WebPD = "DoctorInfo:";
        public ProtocolHeader Header;
        public Int64 DoctorID;
        public string DoctorName;
        /// <summary>
        /// 0:離線 1:線上
        /// </summary>
        public int OnLine;

        public PD_DoctorInfo(bool isDoctor)
        {
            this.Header = new ProtocolHeader(isDoctor);
            this.Header.ProtocolDataType = ProtocolDataTypeEnum.DoctorInfo;
            this.DoctorID = 0;
            this.DoctorName = "";
            this.OnLine = 0;
        }

        /// <summary>
        /// 取得醫生資訊
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            List<byte> tempTotal = new List<byte>();
            tempTotal.AddRange(this.Header.ToNoLengthBytes());
            tempTotal.AddRange(PDCommonFunc.GetDoctorIDBytes(DoctorID));
            tempTotal.AddRange(new byte[2]);
            tempTotal.Add((byte)this.OnLine);
            tempTotal.AddRange(PDCommonFunc.GetDoctorNameBytes(this.DoctorName, this.Header.ClientSocketType));
            // The length is inserted last because the total is only known once every field is in;
            // the value passed is the gathered count plus 4.
            tempTotal.InsertRange(0, this.Header.GetLengthBytes(tempTotal.Count + 4));
            return tempTotal.ToArray();
        }

        public byte[] ToWebUIBytes(bool hasHeader)
        {
            // Text form is the prefix, the ID, a '#', the name, a '#' and the flag. For example,
            // ID 7, name A and online 1 give DoctorInfo:7#A#1.
            var tempS = string.Format("DoctorInfo:{0}#{1}#{2}", this.DoctorID, this.DoctorName, this.OnLine);
            var tempB = PDCommonFunc.ToWebUIBytes(tempS);

            // With hasHeader, the frame is placed after the binary header and length prefix, as
            // ToBytes does with the binary fields.
            if (hasHeader)
            {
                List<byte> tempTotal = new List<byte>();
                tempTotal.AddRange(this.Header.ToNoLengthBytes());
                tempTotal.AddRange(tempB);
                tempTotal.InsertRange(0, this.Header.GetLengthBytes(tempTotal.Count + 4));
                return tempTotal.ToArray();
            }
            else
            {
                return tempB;
            }
        }

        /// <summary>
        /// 收到醫生資訊
        /// </summary>
        /// <returns></returns>
        public PD_DoctorInfo SetDoctorInfoData(byte[] receiveBytes)
        {
            // Offsets assume the length bytes and header fill the first 24 bytes. The ID is at
            // 24-39, the two zero bytes are skipped, the flag is at 42 and the name runs from 43
            // to the end. As a struct method, this changes this value and returns a copy.
            this.Header.SetHeaderData(receiveBytes);
            this.DoctorID = PDCommonFunc.SetDoctorID(receiveBytes.Skip(24).Take(16).ToArray());
            this.OnLine = receiveBytes[42];
            this.DoctorName = PDCommonFunc.SetDoctorNameString(receiveBytes.Skip(43).ToArray(), this.Header.ClientSocketType);
            return this;
        }
    }
}
