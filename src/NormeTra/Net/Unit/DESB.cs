/*
 * Encrypts a string's UTF-8 bytes with DES through a CryptoStream and returns Base64; Decrypto
 * reverses each step. Key and IV are fixed fields, so text encrypted by one instance decrypts with
 * any other.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NormeTra.Net.Unit
{
    /// <summary>
    /// 字符串DES加解密（Base64文本）
    /// </summary>
    public class DESB
    {
        private readonly byte[] key = { 0x6D, 0x76, 0x15, 0x11, 0x69, 0x1D, 0x6D, 0x68 };
        private readonly byte[] iv = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        public string Encrypto(string source)
        {
            byte[] data = Encoding.UTF8.GetBytes(source ?? "");
            return Convert.ToBase64String(Transform(data, true));
        }

        public string Decrypto(string source)
        {
            // Input that is not valid Base64 throws FormatException; null is treated as empty.
            byte[] data = Convert.FromBase64String(source ?? "");
            return Encoding.UTF8.GetString(Transform(data, false));
        }

        private byte[] Transform(byte[] data, bool encrypt)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                // Only the key and IV are given, so the provider's default mode and padding apply.
                ICryptoTransform transform = encrypt ? des.CreateEncryptor(key, iv) : des.CreateDecryptor(key, iv);
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                    // FlushFinalBlock writes the last padded block; reading ms before this call
                    // would lose the tail of the output.
                    cs.FlushFinalBlock();
                    return ms.ToArray();
                }
            }
        }
    }
}
