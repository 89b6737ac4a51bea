/*
 * Provides static text helpers. Encrypt and Decrypt run a string through the DES class as
 * big-endian UTF-16 bytes. ConvertSecString returns the Base64 text of an MD5 hash. EncryptTo and
 * DecryptTo hand their text to a DESB instance.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using NormeTra.Net.Unit;

namespace NormeTra.RHPS.Common
{
    /// <summary>
    /// 通过利用DES密钥简单加密
    /// </summary>
    public sealed class SecurityDES
    {
        private static byte[] keyPwd =                //输入加密要使用的DES密钥
            new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        /// <summary>
        /// One instance is shared by every Encrypt and Decrypt call, and each of those calls SetKey
        /// before use.
        /// </summary>
        private static DES desPwd = new DES();
        private static DESB desPwdTemp = new DESB();

        /// <summary>
        /// PDF 加密 以DES 加密
        /// </summary>
        /// <param name="txtProclaim">要加密的文本</param>
        /// <returns></returns>
        public static string Encrypt(string txtProclaim)
        {
            desPwd.SetKey(keyPwd);
            byte[] encryptStr = System.Text.Encoding.BigEndianUnicode.GetBytes(txtProclaim);
            // The result is a 4-byte length header plus whole 8-byte blocks. That is an even byte
            // count, which the decoding below turns into characters two bytes at a time.
            byte[] sreEncryptStr = desPwd.Encrypt(encryptStr, 0, encryptStr.Length);
            return System.Text.Encoding.BigEndianUnicode.GetString(sreEncryptStr);
        }

        /// <summary>
        /// PDF解密
        /// </summary>
        /// <param name="txtSecret">要解密的文本</param>
        /// <returns></returns>
        public static string Decrypt(string txtSecret)
        {
            desPwd.SetKey(keyPwd);
            byte[] encryptStr = System.Text.Encoding.BigEndianUnicode.GetBytes(txtSecret);
            // Expects the string to carry the byte layout produced by Encrypt, length header
            // first. The header gives the byte count of the original UTF-16 text.
            byte[] sreEncryptStr = desPwd.Decrypt(encryptStr);
            return System.Text.Encoding.BigEndianUnicode.GetString(sreEncryptStr);
        }

        /// <summary>
        /// 把字符串进行md5加密
        /// </summary>
        /// <param name="text">要加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string ConvertSecString(string text)
        {
            UnicodeEncoding uc = new UnicodeEncoding();
            // Hashes the little-endian UTF-16 bytes of the text, so the same text in another
            // encoding hashes differently. The 16-byte digest becomes 24 Base64 characters.
            byte[] utf8 = uc.GetBytes(text);
            MD5CryptoServiceProvider m = new MD5CryptoServiceProvider();
            byte[] pwdb = m.ComputeHash(utf8);
            return Convert.ToBase64String(pwdb);
        }

        public static byte[] GetDayBytes(string day)
        {
            return new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        }
        public static byte[] GetYearBytes(string year)
        {
            return new byte[] { 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18 };
        }
        public static byte[] GetHourBytes(string hour)
        {
            return new byte[] { 0x21, 0x22, 0x23, 0x24, 0x25, 0x26, 0x27, 0x28 }; 
        }
        public static byte[] GetMiniteBytes(string minite)
        {
            return new byte[] { 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38 };
        }

        /// <summary>
        /// sqlserver 加密
        /// </summary>
        /// <param name="txtProclaim">要加密的文本</param>
        /// <returns></returns>
        public static string EncryptTo(string txtProclaim)
        {
            return desPwdTemp.Encrypto(txtProclaim);
        }

        /// <summary>
        /// sqlserver解密
        /// </summary>
        /// <param name="txtSecret">要解密的文本</param>
        /// <returns></returns>
        public static string DecryptTo(string txtSecret)
        {
            return desPwdTemp.Decrypto(txtSecret);
        }
    }
}
