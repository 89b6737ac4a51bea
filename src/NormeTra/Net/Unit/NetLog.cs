/*
 * Appends timestamped lines to a file under a Log folder beside the executable, starting a new
 * file each calendar day.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace NormeTra.Net.Unit
{
    public enum LogLevel
    {
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// 系统日志，写入程序目录下 Log\yyyyMMdd.log
    /// </summary>
    public static class NetLog
    {
        public static void WriteSystemLog(LogLevel level, string message)
        {
            // Every exception is swallowed, so a call made from a catch block cannot throw again.
            try
            {
                string dir = Path.Combine(Application.StartupPath, "Log");
                Directory.CreateDirectory(dir);
                // The level prints as its name, for example "[Error]".
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    DateTime.Now.ToString("HH:mm:ss") + " [" + level + "] " + message + Environment.NewLine);
            }
            catch
            {
            }
        }
    }
}
