/*
 * Entry point that loads setup info, works out the install path if the registry has none, and
 * refuses to run outside the allowed version range. It then either shows the update form or runs
 * the update directly without it.
 */
using System;
using System.Windows.Forms;

namespace UpdateBRIMETEC
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                SetupInfo.GetRegeditValue();
                if (SetupInfo.CurSetupPath == "")
                {
                    SetupInfo.CurSetupPath = Application.StartupPath;
                    // Looks for "update" in the last 10 characters of the path; if found, the 7
                    // characters of "\Update" are cut off to reach the parent folder.
                    if (Application.StartupPath.Substring(Application.StartupPath.Length - 10).ToLower().IndexOf("update") > -1)
                    {
                        SetupInfo.CurSetupPath = SetupInfo.CurSetupPath.Substring(0, SetupInfo.CurSetupPath.Length - 7);
                    }
                    // The trailing backslash lets later code join file names directly onto this
                    // path.
                    SetupInfo.CurSetupPath += @"\";

                    // A path containing "appdata" after its first character stops the program with
                    // a warning.
                    if (SetupInfo.CurSetupPath.ToLower().IndexOf("appdata") > 0)
                    {
                        MessageBox.Show("未安装升级包请与开发商联系升级！QQ:10000000", "版本警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // Refuses to run when the installed version is newer than UPDATE_VER.
                if (SetupInfo.CurVerson > SetupInfo.UPDATE_VER)
                {
                    MessageBox.Show("该补丁版本较低！", "版本警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (SetupInfo.CurVerson < SetupInfo.UPDATE_MIN_VER && SetupInfo.CurVerType != "移动版")
                {
                    MessageBox.Show(string.Format("该补丁需要在版本V{0}上运行。\n请先将好好医端处方软件升级到V{0}版本后，再使用本补丁升级！", SetupInfo.UPDATE_MIN_VER.ToString("0.00")), "版本警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                UpdateFrm form1 = new UpdateFrm();
                if (SetupInfo.ShowForm)
                    Application.Run(form1);
                else
                {
                    // Without the form, StartUpdate runs synchronously with no message loop, and
                    // then the program exits.
                    form1.StartUpdate();
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                // Any exception during setup or the update is shown as a message box, and the
                // program ends.
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
