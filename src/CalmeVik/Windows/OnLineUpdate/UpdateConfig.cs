/*
 * Keeps one timestamp in UpdateConfig.txt beside the executable. Read loads it when the file
 * exists, and Write saves it as yyyy-MM-dd HH:mm:ss.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CalmeVik.Windows.OnLineUpdate
{
    /// <summary>
    /// 在线升级的本地记录（程序目录下 UpdateConfig.txt）：最近一次下载升级包或确认无新版的时间
    /// </summary>
    public class UpdateConfig
    {
        public static DateTime LastDownDate = DateTime.MinValue;

        private static string FileName
        {
            get { return Application.StartupPath + "\\UpdateConfig.txt"; }
        }

        public static void Read()
        {
            // Without the file, LastDownDate stays at MinValue. Unparsable text makes
            // DateTime.Parse throw.
            if (File.Exists(FileName))
                LastDownDate = DateTime.Parse(File.ReadAllText(FileName));
        }

        public static void Write()
        {
            File.WriteAllText(FileName, LastDownDate.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
