/*
 * Reads the installed version number and edition code from the current user's registry key, maps
 * the code to a display label, and downloads files while showing progress on a ProgressBar. The
 * static constructor fills these fields on first use and swallows any error, which leaves
 * CurVerson at 0 and VerType empty. Calling GetRegeditValue directly refreshes the values and lets
 * the exception through.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CalmeVik.Windows.OnLineUpdate
{
    /// <summary>
    /// 在线升级工具：已安装程序的版本（注册表 CalmeVik\RHPS\Setup），下载文件
    /// </summary>
    public class Tool
    {
        /// <summary>
        /// 当前程序版本号
        /// </summary>
        public static float CurVerson = 0;

        /// <summary>
        /// 当前程序类型（显示用）
        /// </summary>
        public static string VerType = "";

        /// <summary>
        /// Raw edition code from the registry. GetVerType returns it unchanged, while VerType holds
        /// its display label.
        /// </summary>
        private static string verTypeCode = "";

        static Tool()
        {
            try
            {
                GetRegeditValue();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 读取注册表中的版本号和程序类型
        /// </summary>
        public static void GetRegeditValue()
        {
            // Throws when the key or the Version value is missing, or when the text is not a
            // number in the current culture.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\CalmeVik\RHPS\Setup"))
            {
                CurVerson = float.Parse(key.GetValue("Version").ToString());
                verTypeCode = key.GetValue("VersionType", "").ToString();
            }
            // The dongle and plain single-machine codes share one label. Any unlisted code,
            // including the empty default, falls to the early-version label.
            switch (verTypeCode)
            {
                case "Person":
                case "DogPerson":
                    VerType = "单机版";
                    break;
                case "WS_Person":
                    VerType = "单机批发版";
                    break;
                case "Computers":
                    VerType = "多机版";
                    break;
                case "WS_Computers":
                    VerType = "多机批发版";
                    break;
                case "DogWS_Person":
                    VerType = "软件狗单机批发版";
                    break;
                case "DogComputers":
                    VerType = "软件狗多机版";
                    break;
                case "DogWS_Computers":
                    VerType = "软件狗多机批发版";
                    break;
                case "Free":
                    VerType = "免费版";
                    break;
                default:
                    VerType = "可能早期版本";
                    break;
            }
        }

        /// <summary>
        /// 程序类型代码（Person、WS_Person、Computers、WS_Computers…）
        /// </summary>
        public static string GetVerType()
        {
            return verTypeCode;
        }

        /// <summary>
        /// 确保补丁下载目录存在
        /// </summary>
        public static void CheckUpdateFile(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// 下载文件，进度显示在进度条上；失败返回 false
        /// </summary>
        public static bool DownLoadFile(string url, string fileName, ProgressBar pgb)
        {
            try
            {
                using (WebResponse res = WebRequest.Create(url).GetResponse())
                using (Stream rs = res.GetResponseStream())
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    pgb.Value = 0;
                    // ContentLength is -1 when the server sends no length, and Math.Max keeps
                    // Maximum at 1 or more.
                    pgb.Maximum = (int)Math.Max(res.ContentLength, 1);
                    byte[] buf = new byte[8192];
                    int n;
                    while ((n = rs.Read(buf, 0, buf.Length)) > 0)
                    {
                        fs.Write(buf, 0, n);
                        // Clamped because more bytes can arrive than Maximum allows, e.g. an
                        // unknown length gives Maximum 1.
                        pgb.Value = Math.Min(pgb.Maximum, pgb.Value + n);
                        // Pumps the message loop so the bar repaints during the blocking read.
                        Application.DoEvents();
                    }
                }
                return true;
            }
            catch
            {
                // Any network, file or progress-bar error yields false. A partly written file can
                // remain.
                return false;
            }
        }
    }
}
