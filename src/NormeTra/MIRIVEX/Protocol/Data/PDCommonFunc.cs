/*
 * Shared encoders and decoders for the protocol's binary packets and for WebSocket traffic. The
 * Get… methods and ConvertLength(int) turn IDs, dates, names and text into byte fields, most of
 * them fixed-width and padded with zero bytes. The Set… methods read those fields back by decoding
 * them and trimming the trailing zeros. Text fields use UTF-8 when the socket type is a web chat
 * type and Encoding.Default otherwise, so a writer and its reader must be given the same socket
 * type. The Web… and ToWebUI… methods answer the WebSocket upgrade request, unmask frames sent by
 * the browser and build unmasked text frames back. SplitBytesList cuts apart a buffer that holds
 * several length-prefixed packets.
 */
namespace NormeTra.MIRIVEX.Protocol.Data
{
    using NormeTra.Net.Unit;

    using System;
    using System.Text;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Security.Cryptography;

    /// <summary>
    /// Holds only static methods; the packet structs call them to fill and read their fields.
    /// </summary>
    public struct PDCommonFunc
    {
        /// <summary>
        /// Writes the ID's decimal text as UTF-8 into a 16-byte field with zero padding. For
        /// example, 12345 becomes five digit bytes followed by eleven zeros. Text longer than 16
        /// bytes makes Array.Copy throw. SetSuffererID reads the field back.
        /// </summary>
        public static byte[] GetSuffererIDBytes(Int64 sufferID)
        {
            byte[] returnByte = new byte[16];
            var sufferIDByte = Encoding.UTF8.GetBytes(sufferID.ToString());
            Array.Copy(sufferIDByte, returnByte, sufferIDByte.Length);
            return returnByte;
        }
        /// <param name="length">2bytes的長度</param>
        public static byte[] ConvertLength(int length)
        {
            // Two-byte big-endian length: 300 gives 0x01 then 0x2C. Values above 65535 or below
            // zero make Convert.ToByte throw OverflowException.
            byte[] returnByte = new byte[2];
            returnByte[0] = Convert.ToByte(length / 256);
            returnByte[1] = Convert.ToByte(length % 256);
            return returnByte;
        }

        /// <summary>
        /// Reads a big-endian two-byte length, so 0x01, 0x2C gives 300; only the first two bytes
        /// count. Input shorter than two bytes returns 1 instead of throwing.
        /// </summary>
        public static int ConvertLength(byte[] lengthBytes)
        {
            if (lengthBytes.Length < 2)
            {
                return 1;
            }
            int tempL = Convert.ToInt32(lengthBytes[0]) * 256;
            int tempR = Convert.ToInt32(lengthBytes[1]);
            return tempL + tempR;
        }

        /// <summary>
        /// Same 16-byte, zero-padded decimal layout as GetSuffererIDBytes; SetDoctorID reverses it.
        /// </summary>
        public static byte[] GetDoctorIDBytes(Int64 doctorID)
        {
            byte[] returnByte = new byte[16];
            var doctorIDByte = Encoding.UTF8.GetBytes(doctorID.ToString());
            Array.Copy(doctorIDByte, returnByte, doctorIDByte.Length);
            return returnByte;
        }

        /// <summary>
        /// Six-byte field holding the number's decimal text, zero padded. A value of 123456 fills
        /// it exactly, and a seven-digit or longer value makes Array.Copy throw.
        /// </summary>
        public static byte[] GetSufferEfficacyDateBytes(int sufferEfficacyDate)
        {
            byte[] returnByte = new byte[6];
            var sBytes = Encoding.UTF8.GetBytes(sufferEfficacyDate.ToString());
            Array.Copy(sBytes, returnByte, sBytes.Length);
            return returnByte;
        }

        /// <summary>
        /// Variable-length name field: UTF-8 only for WebChatClient and Encoding.Default for every
        /// other socket type. Null or empty input gives an empty array, so the field adds no bytes.
        /// Readers take the name as the rest of the packet.
        /// </summary>
        public static byte[] GetDoctorNameBytes(string doctorName,ClientSocketTypeEnum ClientSocketType)
        {
            byte[] returnByte = new byte[0];
            if (string.IsNullOrEmpty(doctorName))
            {
                return returnByte;
            }

            if (ClientSocketType==ClientSocketTypeEnum.WebChatClient)
            {
                returnByte = Encoding.UTF8.GetBytes(doctorName);
            }
            else
            {
                returnByte = Encoding.Default.GetBytes(doctorName);
            }
            return returnByte;
        }

        /// <summary>
        /// 取得顯示資訊
        /// </summary>
        /// <param name="strContent"></param> 
        /// <param name="ClientSocketType"></param>
        /// <returns></returns>
        public static byte[] GetBytes(string strContent, ClientSocketTypeEnum ClientSocketType)
        {
            // Unlike the name helpers, this also encodes WebChatSetting as UTF-8; SetString
            // applies the same rule when decoding.
            byte[] returnByte = new byte[0];
            if (string.IsNullOrEmpty(strContent))
            {
                return returnByte;
            }
            if (ClientSocketType==ClientSocketTypeEnum.WebChatClient || ClientSocketType==ClientSocketTypeEnum.WebChatSetting ) 
            {
                returnByte = Encoding.UTF8.GetBytes(strContent);
            }
            else
            {
                returnByte = Encoding.Default.GetBytes(strContent);
            }
            return returnByte;
        }

        /// <summary>
        /// 取得病患名稱資訊
        /// </summary>
        /// <param name="sufferName"></param> 
        /// <param name="ClientSocketType"></param>
        /// <returns></returns>
        public static byte[] GetSufferNameBytes(string sufferName, ClientSocketTypeEnum ClientSocketType)
        {
            // Fixed 40-byte field. Null or empty input gives 40 zero bytes, and encoded text
            // longer than 40 bytes is cut at 40.
            byte[] returnByte = new byte[40];

            byte[] messageByte = new byte[0];
            if (string.IsNullOrEmpty(sufferName))
            {
                return returnByte;
            }
            if (ClientSocketType == ClientSocketTypeEnum.WebChatClient)
            {
                messageByte = Encoding.UTF8.GetBytes(sufferName);
            }
            else
            {
                messageByte = Encoding.Default.GetBytes(sufferName);
            }
            Array.Copy(messageByte, returnByte, messageByte.Length > 40 ? 40 : messageByte.Length);
            return returnByte;
        }

        /// <summary>
        /// 取得病患就醫日期
        /// </summary>
        /// <param name="sufferMedicalLastDate"></param> 
        /// <param name="ClientSocketType"></param>
        /// <returns></returns>
        public static byte[] GetSufferMedicalLastDateBytes(string sufferMedicalLastDate, ClientSocketTypeEnum ClientSocketType)
        {
            // Fixed 16-byte field, zero padded. Unlike GetSufferNameBytes it does not truncate, so
            // encoded text over 16 bytes makes Array.Copy throw.
            byte[] returnByte = new byte[16];

            byte[] messageByte = new byte[0];
            if (string.IsNullOrEmpty(sufferMedicalLastDate))
            {
                return returnByte;
            }
            if (ClientSocketType == ClientSocketTypeEnum.WebChatClient)
            {
                messageByte = Encoding.UTF8.GetBytes(sufferMedicalLastDate);
            }
            else
            {
                messageByte = Encoding.Default.GetBytes(sufferMedicalLastDate);
            }
            Array.Copy(messageByte, returnByte, messageByte.Length);
            return returnByte;
        }

        /// <summary>
        /// 沒有TalkID,暫時用時間HHmmss
        /// </summary>
        /// <returns></returns>
        public static byte[] GetTalkIDBytes()
        {
            // Six UTF-8 digit bytes taken from the local clock, so two calls within the same
            // second give the same value.
            var returnByte = Encoding.UTF8.GetBytes(DateTime.Now.ToString("HHmmss"));
            return returnByte;
        }

        public static byte[] GetSendDate19(string sendDate)
        {
            // Fixed 19-byte field for the send date text, padded with zeros. The 14-character
            // yy-MM-dd HH:mm form from PD_FileInfo leaves five zero bytes, and longer text makes
            // Array.Copy throw.
            byte[] returnByte = new byte[19];
            byte[] sendBytes = Encoding.UTF8.GetBytes(sendDate);
            Array.Copy(sendBytes, returnByte, sendBytes.Length);
            return returnByte;
        }

        public static byte[] GetMessageBytes(string message, ClientSocketTypeEnum ClientSocketType)
        {
            // Only WebChatClient uses UTF-8 here; WebChatSetting falls to Encoding.Default, unlike
            // in GetBytes. SetMessageString decodes with the same rule.
            byte[] returnByte = new byte[0];
            if (ClientSocketType == ClientSocketTypeEnum.WebChatClient)
            {
                returnByte = Encoding.UTF8.GetBytes(message);
            }
            else
            {
                returnByte = Encoding.Default.GetBytes(message);
            }
            return returnByte;
        }



        /// <summary>
        /// 收到患者ID
        /// </summary>
        /// <returns></returns>
        public static Int64 SetSuffererID(byte[] sufferIDBytes)
        {
            // Strips the trailing zero padding added by GetSuffererIDBytes before the text is
            // parsed.
            var s = Encoding.UTF8.GetString(sufferIDBytes);
            return Converter.StrToLong(s.TrimEnd('\0'));
        }

        /// <summary>
        /// 收到醫生ID
        /// </summary>
        /// <returns></returns>
        public static Int64 SetDoctorID(byte[] doctorIDBytes)
        {
            // Reverse of GetDoctorIDBytes: decode, strip the zero padding, then parse.
            var s = Encoding.UTF8.GetString(doctorIDBytes);
            return Converter.StrToLong(s.TrimEnd('\0'));
        }

        public static string SetTalkIDString(byte[] talkid)
        {
            // Removes every zero byte, not only the trailing ones, and then trims whitespace.
            return Encoding.UTF8.GetString(talkid).Replace("\0", "").Trim();
        }

        /// <summary>
        /// 設定中文字串
        /// </summary>
        /// <returns></returns>
        public static string SetString(byte[] messageByte, ClientSocketTypeEnum ClientSocketType)
        {
            // Both web socket types decode as UTF-8, matching GetBytes; trailing zero padding is
            // stripped.
            if (ClientSocketType == ClientSocketTypeEnum.WebChatClient || ClientSocketType == ClientSocketTypeEnum.WebChatSetting)
            {
                return Encoding.UTF8.GetString(messageByte).TrimEnd('\0');
            }
            else
            {
                return Encoding.Default.GetString(messageByte).TrimEnd('\0');
            }
        }

        /// <summary>
        /// Only WebChatClient decodes as UTF-8, matching GetMessageBytes.
        /// </summary>
        public static string SetMessageString(byte[] messageByte, ClientSocketTypeEnum ClientSocketType)
        {
            if (ClientSocketType == ClientSocketTypeEnum.WebChatClient)
            {
                return Encoding.UTF8.GetString(messageByte).TrimEnd('\0');
            }
            else
            {
                return Encoding.Default.GetString(messageByte).TrimEnd('\0');
            }
        }

        /// <summary>
        /// Decoding rule matches GetDoctorNameBytes, so the socket type must be the one used when
        /// writing.
        /// </summary>
        public static string SetDoctorNameString(byte[] doctorBytes, ClientSocketTypeEnum clientSocketType)
        {
            if (clientSocketType == ClientSocketTypeEnum.WebChatClient)
            {
                return Encoding.UTF8.GetString(doctorBytes).TrimEnd('\0');
            }
            else
            {
                return Encoding.Default.GetString(doctorBytes).TrimEnd('\0');
            }
        }

        /// <summary>
        /// Decoding rule matches GetSufferNameBytes; stripping zeros removes the padding of the
        /// 40-byte field.
        /// </summary>
        public static string SetSufferNameString(byte[] sufferByte, ClientSocketTypeEnum clientSocketType)
        {
            if (clientSocketType == ClientSocketTypeEnum.WebChatClient)
            {
                return Encoding.UTF8.GetString(sufferByte).TrimEnd('\0');
            }
            else
            {
                return Encoding.Default.GetString(sufferByte).TrimEnd('\0');
            }
        }

        public static string SetSendDate19(byte[] sufferByte)
        {
            // Strips the padding that GetSendDate19 adds.
            return Encoding.UTF8.GetString(sufferByte).TrimEnd('\0');
        }

        public static int SetSufferEfficacyDate(byte[] sufferByte)
        {
            var sefficacy = Encoding.UTF8.GetString(sufferByte);
            // Reads the six-byte field written by GetSufferEfficacyDateBytes.
            return Converter.StrToInt(sefficacy.TrimEnd('\0'),0);
        }

        /// <summary>
        /// Builds the reply to a WebSocket upgrade request from the first length bytes of
        /// handShakeBytes. The Sec-WebSocket-Key value is appended to the protocol's fixed GUID,
        /// hashed with SHA-1 and Base64-encoded into Sec-WebSocket-Accept. If the header is
        /// missing, the key stays empty and a reply is still built from the GUID alone. Any
        /// exception is logged and an empty array is returned.
        /// </summary>
        public static byte[] WebPackageHandShakeData(byte[] handShakeBytes, int length)
        {
            try
            {
                string handShakeText = Encoding.UTF8.GetString(handShakeBytes, 0, length);

                string key = string.Empty;
                Regex reg = new Regex(@"Sec\-WebSocket\-Key:(.*?)\r\n");
                Match m = reg.Match(handShakeText);
                if (m.Value != "")
                {
                    // The lazy group captures everything after the colon up to the first CRLF, and
                    // Trim drops the leading space. The header name must match case exactly.
                    key = Regex.Replace(m.Value, @"Sec\-WebSocket\-Key:(.*?)\r\n", "$1").Trim();
                }
                byte[] secKeyBytes = SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11"));
                string secKey = Convert.ToBase64String(secKeyBytes);
                var responseBuilder = new StringBuilder();

                responseBuilder.Append("HTTP/1.1 101 Switching Protocols" + "\r\n");
                responseBuilder.Append("Upgrade: websocket" + "\r\n");
                responseBuilder.Append("Connection: Upgrade" + "\r\n");
                // The doubled CRLF produces the blank line that ends the HTTP headers; without it
                // the client keeps waiting for more headers.
                responseBuilder.Append("Sec-WebSocket-Accept: " + secKey + "\r\n\r\n");
                return Encoding.UTF8.GetBytes(responseBuilder.ToString());
            }
            catch (Exception ex)
            {
                NetLog.WriteSystemLog(LogLevel.Error,ex.Message);
            }
            return new byte[0];
        }

        /// <summary>
        /// Decodes one client-to-server WebSocket frame into UTF-8 text. Frames shorter than two
        /// bytes, or lacking the FIN bit or the mask bit, return an empty string. Any exception
        /// also returns an empty string and is logged. The opcode bits are not checked, so a close
        /// or ping frame is also unmasked and returned as text.
        /// </summary>
        public static string WebAnalyticData(byte[] recBytes, int recByteLength)
        {
            try
            {
                if (recByteLength < 2)
                {
                    return string.Empty;
                }
                bool fin = (recBytes[0] & 0x80) == 0x80;//1bytes
                if (!fin)
                {
                    return string.Empty;// 超過一次接收的資料量
                }
                bool mask_flag = (recBytes[1] & 0x80) == 0x80;// 是否需要解碼
                if (!mask_flag)
                {
                    return string.Empty;// 沒有mask = 不是client-to-server = 不解析
                }

                // The low seven bits of the second byte give the length. Below 126 it is the
                // length itself; 126 means a 16-bit length follows, and 127 means a 64-bit length
                // follows.
                int payload_len = recBytes[1] & 0x7F;// 0x7F=127 (8bits)
                if (payload_len < 126)
                {
                    if (recBytes.Length < payload_len - 6)
                    {
                        payload_len = recBytes.Length - 6;
                    }
                }
                byte[] masks = new byte[4];
                byte[] payload;

                // 16-bit case: the length is in bytes 2-3, big-endian, the mask in bytes 4-7, and
                // the payload starts at byte 8. For example, bytes 0x01, 0x2C give 300. A declared
                // length that runs past the buffer makes Array.Copy throw, which ends in the
                // catch.
                if (payload_len == 126)
                {//datalength(7+16=23)
                    Array.Copy(recBytes, 4, masks, 0, 4);
                    payload_len = (UInt16)(recBytes[2] << 8 | recBytes[3]); //uint16
                    payload = new byte[payload_len];
                    Array.Copy(recBytes, 8, payload, 0, payload_len);
                }
                else if (payload_len == 127)
                {//datalength(7+64=71)
                    // 64-bit case: the mask is in bytes 10-13 and the payload starts at byte 14.
                    // Length bytes 2-9 are big-endian, so they are copied in reverse before
                    // BitConverter reads them. A length beyond the received bytes returns an empty
                    // string.
                    Array.Copy(recBytes, 10, masks, 0, 4);
                    byte[] uInt64Bytes = new byte[8];
                    for (int i = 0; i < 8; i++)
                    {
                        uInt64Bytes[i] = recBytes[9 - i];
                    }
                    var len = BitConverter.ToUInt64(uInt64Bytes, 0);
                    if (recBytes.Length < 14 || len > (ulong)(recBytes.Length - 14))
                    {
                        return string.Empty;
                    }

                    payload = new byte[len];
                    for (ulong i = 0; i < len; i++)
                    {
                        payload[i] = recBytes[i + 14];// 14 = bytes[2~5]之後到payload之間有10個bytes
                    }
                }
                else
                {//datalength(7)
                    // Short case: the mask is in bytes 2-5 and the payload starts at byte 6.
                    Array.Copy(recBytes, 2, masks, 0, 4);
                    payload = new byte[payload_len];
                    Array.Copy(recBytes, 6, payload, 0, payload_len);
                }

                // XORs each payload byte with mask byte i mod 4, undoing the client's masking.
                for (var i = 0; i < payload.Length; i++)
                {
                    payload[i] = (byte)(payload[i] ^ masks[i % 4]);
                }

                return Encoding.UTF8.GetString(payload);
            }
            catch (Exception ex)
            {
                NetLog.WriteSystemLog(LogLevel.Error, ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Strips a frame header by buffer size rather than by reading it. Under 128 bytes it skips
        /// 2, under 65539 it skips 4, and otherwise it returns an empty string. For example, a
        /// 5-byte frame from ToWebUIBytes gives back its 3-byte text. No unmasking is done.
        /// </summary>
        public static string ToWebUIString(byte[] webBytes)
        {
            string s = "";
            if (webBytes.Length < 128)
            {
                s = Encoding.UTF8.GetString(webBytes.Skip(2).ToArray());
            }
            else if (webBytes.Length < 65539)
            {
                s = Encoding.UTF8.GetString(webBytes.Skip(4).ToArray());
            }
            return s;
        }


        /// <summary>
        /// Wraps the whole string in one final text frame, unmasked as server frames are; first
        /// byte 0x81 is FIN plus the text opcode. Lengths under 126 go in the second byte. Up to
        /// 65535, the second byte is 126 followed by a two-byte big-endian length, so 300 gives
        /// 126, 0x01, 0x2C.
        /// </summary>
        public static byte[] ToWebUIBytes(string webString)
        {
            byte[] data = null;
            byte[] temp = Encoding.UTF8.GetBytes(webString);

            if (temp.Length < 126)
            {
                data = new byte[temp.Length + 2];
                data[0] = 0x81;
                data[1] = (byte)temp.Length;

                Array.Copy(temp, 0, data, 2, temp.Length);
            }
            else if (temp.Length <= 0xFFFF)
            {
                data = new byte[temp.Length + 4];
                data[0] = 0x81;

                data[1] = 126;
                data[2] = (byte)(temp.Length >> 8 & 0xFF);
                data[3] = (byte)(temp.Length & 0xFF);

                Array.Copy(temp, 0, data, 4, temp.Length);
            }
            else
            {
                // Larger payloads use 127 followed by eight length bytes, highest byte first.
                data = new byte[temp.Length + 10];
                data[0] = 0x81;

                data[1] = 127;
                for (int k = 0; k < 8; k++)
                {
                    data[2 + k] = (byte)(((long)temp.Length >> (56 - 8 * k)) & 0xFF);
                }

                Array.Copy(temp, 0, data, 10, temp.Length);
            }
            return data;
        }

        /// <summary>
        /// Splits the UTF-8 text into chunks of sendMax bytes (default 250), or one chunk holding
        /// the whole text when sendMax is zero or less. Each chunk gets its own frame: the first
        /// carries the text opcode, later ones the continuation opcode, and only the last sets FIN.
        /// For example, 600 bytes with sendMax 250 give frames of 250, 250 and 100 bytes, whose
        /// first bytes are 0x01, 0x00 and 0x80. Text that fits one chunk gets 0x81, and an empty
        /// string yields an empty list.
        /// </summary>
        public static List<byte[]> ToWebUIBytes(string webString, int sendMax = 250)
        {
            List<byte[]> returnBytes = new List<byte[]>();
            byte[] temp = Encoding.UTF8.GetBytes(webString);
            byte[] data;
            bool no = true;
            var dataLength = sendMax > 0 ? sendMax : temp.Length;
            int i = 0;
            int total = 0;
            while (no)
            {
                data = null;
                var all = temp.Skip(i * dataLength).Take(dataLength).ToArray();
                total += all.Length;
                if (all.Length > 0)
                {
                    // Stays true while fewer bytes than the whole text have been framed; false
                    // marks this chunk as the last.
                    no = temp.Length > total;

                    if (all.Length < 126)
                    {
                        data = new byte[all.Length + 2];
                        data[0] = (byte)(i == 0 ? (no ? 1 : 0x81) : !no ? 0x80 : 0);
                        data[1] = (byte)all.Length;
                        Array.Copy(all, 0, data, 2, all.Length);
                    }
                    else if (all.Length < 0xFFFF)
                    {
                        data = new byte[all.Length + 4];
                        if (no == false && i == 0)
                        {
                            data[0] = 0x81;
                        }
                        else
                        {
                            data[0] = (byte)(i == 0 ? 1 : !no ? 0x80 : 0);
                        }
                        data[1] = 126;
                        // The two-byte length is written with the bytes in the reverse of
                        // BitConverter's order.
                        var ints = BitConverter.GetBytes((Int16)all.Length);
                        data[2] = ints[1];
                        data[3] = ints[0];

                        Array.Copy(all, 0, data, 4, all.Length);
                    }
                    else if (all.LongLength < Int64.MaxValue)
                    {
                        data = new byte[all.Length + 10];
                        if (no == false && i == 0)
                        {
                            data[0] = 0x81;
                        }
                        else
                        {
                            data[0] = (byte)(i == 0 ? 1 : !no ? 0x80 : 0);
                        }
                        data[1] = 127;
                        var ints = BitConverter.GetBytes((Int64)all.Length);
                        data[2] = ints[7];
                        data[3] = ints[6];
                        data[4] = ints[5];
                        data[5] = ints[4];
                        data[6] = ints[3];
                        data[7] = ints[2];
                        data[8] = ints[1];
                        data[9] = ints[0];

                        Array.Copy(all, 0, data, 10, all.Length);
                    }
                }
                else
                {
                    no = false;
                }

                try
                {
                    if (data != null)
                        returnBytes.Add(data);
                }
                catch (NullReferenceException)
                {
                    break;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                finally
                {
                    // Incrementing i in finally makes the next Skip start at the following chunk.
                    i++;
                }
            }
            return returnBytes;
        }

        /// <summary>
        /// Cuts apart a buffer of back-to-back packets, each starting with its own two-byte
        /// big-endian total length. Example, a 10-byte packet followed by an 8-byte one: the first
        /// prefix reads 10 and, since 18 &gt; 10, those 10 bytes are cut off. The next prefix reads
        /// 8, and 8 &gt; 8 fails, so the remaining 8 bytes are added as the last item. Whatever
        /// remains, complete or not, is always added last. A zero length stops the cutting, and
        /// buffers of three bytes or fewer give an empty list.
        /// </summary>
        public static List<byte[]> SplitBytesList(byte[] byteAll)
        {
            List<byte[]> returnBytes = new List<byte[]>();
            byte[] temp = byteAll;
            int lengthtemp;
            if (byteAll.Length > 3)
            {
                lengthtemp = ConvertLength(temp.Take(2).ToArray());
                while (temp.Length > lengthtemp && lengthtemp != 0)
                {
                    returnBytes.Add(temp.Take(lengthtemp).ToArray());
                    temp = temp.Skip(lengthtemp).ToArray();
                    lengthtemp = ConvertLength(temp.Take(2).ToArray());
                }
                returnBytes.Add(temp);
            }
            return returnBytes;
        }
    }
}
