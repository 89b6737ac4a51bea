/*
 * Stores three status fields in a file as one '!'-joined UTF-16 string encrypted by the shared
 * desPwd, which is keyed from contBytes on each call, and reads them back the same way. Any
 * failure after the file is opened is caught, the file is closed and nothing is reported, so a
 * failed Read leaves the fields as they were.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace CalmeVik.Windows.OnLineUpdate
{
    /// <summary>
    /// 存储系统本地信息
    /// </summary>
  public  sealed class VerifiFile
    {
        /// <summary>
        /// 加密写入档案证文件(Desource/Info/Mark)
        /// </summary>
        public static void Write(string fileName,byte[] contBytes)
        {
            // A '!' inside any field would break the three-way split in Read.
            string contWrite = string.Format("{0}!{1}!{2}",ArchivesID,ValidDate,State);
            FileStream wFile = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
            try
            {
                byte[] cont = Encoding.Unicode.GetBytes(contWrite);
                // desPwd is shared, so each call sets its key before use.
                desPwd.SetKey(contBytes);
                byte[] cCont = desPwd.Encrypt(cont, 0, cont.Length);
                wFile.Write(cCont, 0, cCont.Length);
                wFile.Flush();
                wFile.Close();
            }
            catch
            {
                wFile.Close();
            }
        }

        /// <summary >
        /// 读取文件
        /// </summary >
        /// <param name="fileName">档案证文件(Desource/Info/Mark)</param>
        /// <param name="contBytes">解密密钥</param>
        public static void Read(string fileName, byte[] contBytes)
        {
            FileStream rFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                // The whole file is read as a single ciphertext.
                byte[] cCont = new byte[rFile.Length];
                rFile.Read(cCont, 0, Convert.ToInt32(rFile.Length));

                desPwd.SetKey(contBytes);
                byte[] cont = desPwd.Decrypt(cCont);

                string s = Encoding.Unicode.GetString(cont);
                string[] ss = s.Split('!');
                // Fields change only if exactly three parts come back; otherwise they stay as
                // before, with ValidDate defaulting to today's date.
                if (ss.Length == 3)
                {
                    ArchivesID = ss[0];
                    ValidDate = ss[1];
                    State = ss[2];
                }
                rFile.Close();
            }
            catch
            {
                rFile.Close();
            }
        }
        //使用Des加密文件
        private static DES desPwd = new DES();

        //档案证ID
        public static string ArchivesID = "";
        //到期日
        public static string ValidDate = DateTime.Now.ToString("yyyy-MM-dd");
        //是否合法
        public static string State = "";
    }
}
