/*
 * Builds a short signed code from a patient ID, a doctor ID and a date number. Each is written in
 * base 36, the three are joined by dots, and the first 4 bytes of an HMAC-MD5 over that text,
 * keyed with tkey, are appended as hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace NormeTra.Net.Unit
{
    /// <summary>
    /// 就诊指健码：患者、医生、有效日期（数字以36进制记），以医生的TKey签名；
    /// 短到连同网址（MIRIVEXUrl）放得进版本4的二维码（62字节）
    /// </summary>
    public static class DESA
    {
        public static string MakeCode(string patientId, string doctorId, int date, string tkey)
        {
            // long.Parse throws on text that is not an integer.
            string text = ToBase36(long.Parse(patientId)) + "." + ToBase36(long.Parse(doctorId)) + "." + ToBase36(date);
            using (HMACMD5 hmac = new HMACMD5(Encoding.UTF8.GetBytes(tkey ?? "")))
            {
                byte[] sign = hmac.ComputeHash(Encoding.UTF8.GetBytes(text));
                // BitConverter.ToString joins the bytes with dashes, which are removed to leave 8
                // uppercase hex digits.
                return text + "." + BitConverter.ToString(sign, 0, 4).Replace("-", "");
            }
        }

        private static string ToBase36(long value)
        {
            const string digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string text = "";
            do
            {
                // Digits are built from the least significant upward: 100 leaves remainder 28
                // ('S'), then 2, giving "2S". The do-while makes 0 come out as "0".
                text = digits[(int)(value % 36)] + text;
                value /= 36;
            }
            while (value > 0);
            return text;
        }
    }
}
