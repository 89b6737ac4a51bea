using System;
using System.Security.Cryptography;
using System.Text;

namespace NormeTra.Net.Unit
{
    /// <summary>
    /// 就诊指健码：患者、医生、有效日期，以医生的TKey签名
    /// </summary>
    public static class DESA
    {
        public static string MakeCode(string patientId, string doctorId, int date, string tkey)
        {
            string text = patientId + "|" + doctorId + "|" + date;
            using (HMACMD5 hmac = new HMACMD5(Encoding.UTF8.GetBytes(tkey ?? "")))
            {
                byte[] sign = hmac.ComputeHash(Encoding.UTF8.GetBytes(text));
                return text + "|" + BitConverter.ToString(sign, 0, 8).Replace("-", "");
            }
        }
    }
}
