/*
 * Builds and parses the 24-byte packet header. Senders call ToNoLengthBytes for the bytes from
 * offset 4 onward, append the body, then prefix GetLengthBytes with the final total. Receivers
 * call SetHeaderData on a whole packet.
 */
namespace NormeTra.MIRIVEX.Protocol.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 包头，24字节：
    /// 0-1 包长度(高位在前)，2-3 保留，4 数据类型，5 连接类型，6 客户端类别，7 保留，8-23 患者ID(医生包为对方患者ID)
    /// </summary>
    public struct ProtocolHeader
    {
        public const int Length = 24;

        public ProtocolDataTypeEnum ProtocolDataType;
        public ClientSocketTypeEnum ClientSocketType;
        public ClientProtocolClassEnum ClientProtocolClass;
        public Int64 SuffererID;

        public ProtocolHeader(bool isDoctor)
        {
            this.ProtocolDataType = ProtocolDataTypeEnum.Login;
            this.ClientSocketType = ClientSocketTypeEnum.SocketClient;
            this.ClientProtocolClass = isDoctor ? ClientProtocolClassEnum.Doctor : ClientProtocolClassEnum.Suffer;
            this.SuffererID = 0;
        }

        /// <summary>
        /// 包头中长度之后的20字节
        /// </summary>
        public byte[] ToNoLengthBytes()
        {
            List<byte> bytes = new List<byte>();
            // Each enum is cast to a single byte, so only values up to 255 survive intact; all the
            // defined values fit.
            bytes.Add((byte)this.ProtocolDataType);
            bytes.Add((byte)this.ClientSocketType);
            bytes.Add((byte)this.ClientProtocolClass);
            bytes.Add(0);
            // The layout needs this call to yield 16 bytes, because SetHeaderData reads the ID
            // from offsets 8 through 23.
            bytes.AddRange(PDCommonFunc.GetSuffererIDBytes(this.SuffererID));
            return bytes.ToArray();
        }

        /// <summary>
        /// 包头开头的4字节：整包长度及保留位
        /// </summary>
        public byte[] GetLengthBytes(int totalLength)
        {
            // Yields the two length bytes followed by two zero bytes. The caller passes the length
            // of the whole packet, including these four bytes.
            return PDCommonFunc.ConvertLength(totalLength).Concat(new byte[2]).ToArray();
        }

        public void SetHeaderData(byte[] receiveBytes)
        {
            // Byte values outside an enum's defined members are still cast without error; Receive
            // then matches no case and the packet is dropped.
            this.ProtocolDataType = (ProtocolDataTypeEnum)receiveBytes[4];
            this.ClientSocketType = (ClientSocketTypeEnum)receiveBytes[5];
            this.ClientProtocolClass = (ClientProtocolClassEnum)receiveBytes[6];
            this.SuffererID = PDCommonFunc.SetSuffererID(receiveBytes.Skip(8).Take(16).ToArray());
        }
    }
}
