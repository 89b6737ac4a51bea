/*
 * Starts the update window, passing true only when the first command-line argument is exactly
 * ReStart, so it installs an already-detected package.
 */
using System;
using System.Windows.Forms;

namespace CalmeVik.Windows.OnLineUpdate
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。参数 ReStart：重新启动后直接升级已检测到的升级包。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new OnUpdateFrm(args.Length > 0 && args[0] == "ReStart"));
        }
    }
}
