/*
 * Describes a file sent by a doctor, written as a binary packet whose tail is a '|'-separated text
 * and read back by SetFileData. After the 24 leading bytes come a 16-byte doctor ID, two zero
 * bytes, a 19-byte send date and a 6-byte effect date. The text starts at offset 67.
 * GetFileInfoString builds that text, and SetFileInfo splits it back into fields.
 */
namespace NormeTra.MIRIVEX.Protocol.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NormeTra.Net.Unit;

    public struct PD_FileInfo
    {
        public ProtocolHeader Header;
        /// <summary>
        /// 醫生ID
        /// </summary>
        public Int64 DoctorID;
        public FileClassEnum FileClass;
        /// <summary>
        /// 檔名
        /// </summary>
        public string Name;
        /// <summary>
        /// 檔案ID
        /// </summary>
        public string FileID;
        /// <summary>
        /// 檔案大小
        /// </summary>
        public string Size;
        /// <summary>
        /// 傳送時間
        /// </summary>
        public string SendDate;
        /// <summary>
        /// 該影片還可以觀看的日期
        /// </summary>
        public int EffectDate;

        /// <summary>
        /// Optional fifth text field; a text with only four fields leaves it unchanged.
        /// </summary>
        public string MessageID;


        public PD_FileInfo(bool isDoctor)
        {
            this.Header = new ProtocolHeader(isDoctor);
            this.Header.ProtocolDataType = ProtocolDataTypeEnum.FileInfo;
            this.DoctorID = 0;
            this.Name = "";
            this.FileID = "";
            this.Size = "";
            this.FileClass = FileClassEnum.Image;
            this.EffectDate = 0;
            // The default send date is 14 characters, so GetSendDate19 pads it with five zero
            // bytes.
            this.SendDate = DateTime.Now.ToString("yy-MM-dd HH:mm");
            this.MessageID = "";
        }

        public byte[] GetFileInfoBytes()
        {
            List<byte> tempTotal = new List<byte>();
            tempTotal.AddRange(this.Header.ToNoLengthBytes());
            tempTotal.AddRange(PDCommonFunc.GetDoctorIDBytes(DoctorID));
            tempTotal.AddRange(new byte[2]);
            tempTotal.AddRange(PDCommonFunc.GetSendDate19(this.SendDate));
            tempTotal.AddRange(PDCommonFunc.GetSufferEfficacyDateBytes(this.EffectDate));
            tempTotal.AddRange(PDCommonFunc.GetMessageBytes(this.GetFileInfoString(), this.Header.ClientSocketType));
            tempTotal.InsertRange(0, this.Header.GetLengthBytes(tempTotal.Count + 4));
            return tempTotal.ToArray();
        }

        public string GetFileInfoString()
        {
            // The class is written as its number. For example, an image named a.png with ID F1,
            // size 2048 and no message ID gives 4|a.png|F1|2048|.
            return string.Format("{0}|{1}|{2}|{3}|{4}", (int)this.FileClass, this.Name, this.FileID, this.Size, this.MessageID);
        }

        public void SetFileInfo(string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }
            string[] tempS = msg.Split('|');
            // With fewer than four fields, every field is left unchanged. A non-numeric first
            // field makes Convert.ToInt16 throw.
            if (tempS.Length > 3)
            {
                this.FileClass = (FileClassEnum)Convert.ToInt16(tempS[0]);
                this.Name = tempS[1];
                this.FileID = tempS[2];
                this.Size = tempS[3];
                if (tempS.Length > 4)
                {
                    this.MessageID = tempS[4];
                }
            }
        }

        public PD_FileInfo SetFileData(byte[] receiveBytes)
        {
            this.Header.SetHeaderData(receiveBytes);
            this.DoctorID = PDCommonFunc.SetDoctorID(receiveBytes.Skip(24).Take(16).ToArray());
            // Offsets 42, 61 and 67 follow from the two zero bytes after the ID and the 19- and
            // 6-byte fields written by GetFileInfoBytes.
            this.SendDate = PDCommonFunc.SetSendDate19(receiveBytes.Skip(42).Take(19).ToArray());
            this.EffectDate = PDCommonFunc.SetSufferEfficacyDate(receiveBytes.Skip(61).Take(6).ToArray());
            string temp = PDCommonFunc.SetMessageString(receiveBytes.Skip(67).ToArray(), this.Header.ClientSocketType);
            this.SetFileInfo(temp);
            return this;
        }

        /// <summary>
        /// The values are the numbers carried in the first text field.
        /// </summary>
        public enum FileClassEnum
        {
            File = 1,
            Image = 4
        }
    }
}
