/*
 * Drives the whole patch from one button. StartUpdate kills the running client and, if configured,
 * the online updater, then connects to the database found through the install path and reads its
 * version. It runs the scripts from the UpdateDB folder beside the patch, copies everything from
 * the UpdateFile folder into the install folder, and finally rewrites the version values in the
 * registry. One progress bar is shared by these steps: its maximum starts at the file count, grows
 * by the script count, and each script and file advances it by one. Errors in any step are
 * rewrapped with a stage prefix and shown by btnUpdate_Click, and after success base-data
 * refreshes are chosen from the database version read before the scripts ran.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace UpdateBRIMETEC
{
    public partial class UpdateFrm : Form
    {
        /// <summary>
        /// Format strings that take the patch's startup folder; the trailing backslash matters
        /// because CopyFile strips the whole UpdateFile prefix, backslash included, from each
        /// source path.
        /// </summary>
        const string UPDATE_DB = "{0}\\UpdateDB\\";
        const string UPDATE_FILE = "{0}\\UpdateFile\\";

        /// <summary>
        /// Any file whose full path contains this fragment after its first character is routed to
        /// CopySpecialFile instead of the install folder.
        /// </summary>
        const string SPECIAL_DIR = "Specially\\"; //特殊路径

        /// <summary>
        /// Stamps the new database version into the SysDisposition table; Update_SQL runs it after
        /// all scripts, including ones that failed.
        /// </summary>
        const string SQL_UPDATE_DB_VER = "update SysDisposition  set [Value]='{0}' where KeyCode= 'DBVersion'";
        public UpdateFrm()
        {
            InitializeComponent();
            // Versions show two decimals, e.g. CurVerson 3.5 and UPDATE_VER 4.0 give "V3.50" and
            // "V4.00"; CurVerson shows 0.00 unless the registry values were read before the form
            // is built.
            this.Text = "升级补丁好好医医生端V" + SetupInfo.UPDATE_VER.ToString("0.00") + SetupInfo.UPDATE_TYPE;
            lblUpdateInfo.Text = "好好医医生端V" + SetupInfo.CurVerson.ToString("0.00") + SetupInfo.UPDATE_TYPE + " = = =>升级到 V" + SetupInfo.UPDATE_VER.ToString("0.00");
        }

        /// <summary>
        /// 复制特殊文件(该文件不能复制和只 能 移动和删除)
        /// </summary>
        private void CopySpecialFile(string fileName)
        {
            // Only a path containing Specially\system32 is copied here, flat into the system
            // folder under its own file name, so any subfolders below that point are dropped;
            // other Specially paths get no copy from this method.
            if (fileName.IndexOf("Specially\\system32") > 0)
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\" + Path.GetFileName(fileName);//拷贝到system32目录下
                File.Copy(fileName, path, true);
            }
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="source"></param>
        private void CopyFile(FileInfo[] source, string toPath)
        {   
            try
            {
                for (int i = 0; i < source.Length; i++)
                {
                    FileInfo fi = source[i];

                    if (IsSpecialFile(fi.FullName))
                        CopySpecialFile(fi.FullName); //拷贝特殊文件
                    else  
                    {
                        // Maps the source into the install folder by replacing the UpdateFile
                        // prefix with toPath, so toPath must end in a backslash: with startup
                        // folder C:\P and toPath D:\App\, C:\P\UpdateFile\bin\a.dll becomes
                        // D:\App\bin\a.dll.
                        string fileName = fi.FullName.Replace(Path.GetFullPath(string.Format(UPDATE_FILE, Application.StartupPath)), toPath);
                        Tool.CreateDir(fileName);
                        lblMsg.Text = "正在升级文件：" + fileName;
                        // Lets the label repaint, since the copy loop runs on the UI thread.
                        Application.DoEvents();
                        // Overwrites existing files; a file that can't be replaced throws here and
                        // aborts the remaining copies.
                        File.Copy(fi.FullName, fileName, true);                        
                    }
                    // The guard keeps Value within Maximum if more steps arrive than were counted.
                    if (prgUpdate.Value < prgUpdate.Maximum) prgUpdate.Value += 1;
                }           
            }
            catch (Exception ex)
            {
                // Rethrows with a stage prefix; only the message survives, which is all
                // btnUpdate_Click displays.
                throw new Exception("文件升级：\n" + ex.Message);
            }
        }

        /// <summary>
        /// 判断是否是需要创建文件到默认文件夹下的文件
        /// Eg:如\Specially\system32,\Specially\media
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool IsSpecialFile(string fileName)
        {
            if (fileName.IndexOf(SPECIAL_DIR) > 0)  
                return true;
            return false;
        }

        /// <summary>
        /// 升级数据库
        /// </summary>
        /// <param name="strSql"></param>
        private void Update_SQL(string[] strSql)
        {
            try
            {
                // An empty script list also skips the version stamp and the success message.
                if (strSql.Length > 0)
                {
                    // Strict comparison: StartUpdate also calls in when the versions are equal,
                    // and then nothing runs.
                    if (SetupInfo.OldDBVer < SetupInfo.UPDATE_DB_VER)
                    {
                        // Adds the script count to the file count set in StartUpdate: 10 files and
                        // 4 scripts give a maximum of 14, with the scripts filling the first 4
                        // steps.
                        prgUpdate.Maximum = prgUpdate.Maximum + strSql.Length;

                        for (int i = 0; i < strSql.Length; i++)
                        {
                            try
                            {
                                Tool.RunSql(strSql[i]);
                            }
                            catch
                            {
                            }
                            //升级数据库内容时出现个别错误是可以预料的，忽略错误继续执行
                            prgUpdate.Value += 1;
                        }
                        // Runs after the loop however many scripts failed; 2.6 is written as
                        // "2.60".
                        Tool.RunSql(string.Format(SQL_UPDATE_DB_VER, SetupInfo.UPDATE_DB_VER.ToString("0.00")));
                        Tool.ConnectClose();
                        MessageBox.Show(string.Format("当前数据库V{0}-->V{1} 升级成功，升级后请备份数据库！", SetupInfo.OldDBVer.ToString("0.0"), SetupInfo.UPDATE_DB_VER.ToString("0.0")), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("数据库升级：\n" + ex.Message);
            }
        }

        /// <summary>
        /// 强制关闭系统
        /// </summary>
        private void Kill_BRIMETEC()
        {
            // Ends every process named RHPS, warning once beforehand if any exist; unsaved data in
            // them is lost.
            Process[] p = Process.GetProcessesByName("RHPS");
            if (p.Length > 0) MessageBox.Show("升级程序检测到好好医端软件正在运行，升级程序要强制关闭系统。\n注意保存数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            foreach (Process pr in p)
            {
                pr.Kill();
            }
            // Short pause so the killed processes release their files before CopyFile overwrites
            // them.
            Thread.Sleep(500);
        }

        /// <summary>
        /// 强制关闭升级程序
        /// （如果该补丁包里有升级补丁，在升级时为了使新的补丁生效，要先关闭原有的升级程序）
        /// </summary>
        private void Kill_OnLive()
        {
            // Called only when SetupInfo.IsCloseLive is set, so that an updater shipped in the
            // patch can be overwritten.
            Process[] p = Process.GetProcessesByName("OnLineUpdate");
            if (p.Length > 0) MessageBox.Show("该补丁包含升级程序，现在要关闭升级程序！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            foreach (Process pr in p)
            {
                pr.Kill();
            }
            Thread.Sleep(500);
        }

        /// <summary>
        /// 开始升级
        /// </summary>
        public void StartUpdate()
        {
            string strCurPath = Application.StartupPath + "\\";

            // Processes must be gone before any file is replaced, so killing comes first.
            Kill_BRIMETEC(); //结束系统
            if (SetupInfo.IsCloseLive) Kill_OnLive(); //结束升级程序
            Application.DoEvents();
            // The connection comes from the install path loaded from the registry, so CurSetupPath
            // must be filled before this runs.
            Tool.Connect(Tool.GetDBConnect(SetupInfo.CurSetupPath));

            // Read before any script runs; btnUpdate_Click later relies on this pre-update value
            // to choose base-data refreshes.
            SetupInfo.OldDBVer = Tool.GetBRIMETECVerDB(); //读取数据库中的DB版本号
            
            string[] strSql = Tool.GetDB_SQL(string.Format(UPDATE_DB, strCurPath));
            FileInfo[] fi = Tool.GetFiles(string.Format(UPDATE_FILE, strCurPath));
            prgUpdate.Maximum = fi.Length; //文件总数

            // A database already newer than the patch is left untouched, but the files are still
            // copied and the registry versions still rewritten.
            if (SetupInfo.OldDBVer <= SetupInfo.UPDATE_DB_VER)
            {
                lblMsg.Text = "正在升级数据库......";
                Application.DoEvents();
                Update_SQL(strSql);
            }
 
            lblMsg.Text = "正在升级文件......";
            Application.DoEvents();
            CopyFile(fi, SetupInfo.CurSetupPath);

            //更新注册表中的CoYo\RHPS\Setup中的Version
            SetupInfo.UpdateRegeditVer();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                prgUpdate.Visible = true;
                lblMsg.Visible = true;
                StartUpdate();

                // OldDBVer is the version from before the scripts ran; 1.8f widened to double is
                // just under 1.8, so a stored 1.8 qualifies for the offer.
                if (SetupInfo.OldDBVer <= 1.8)
                {
                    if (MessageBox.Show("是否需要升级基础资料的临床诊断？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        lblMsg.Text = "正在升级基础资料";
                        DynamicsUpdateDB.UpdateBaseInfo(prgUpdate);
                    }
                }
                // Databases at 2.4 or below always get both refreshes without being asked.
                if (SetupInfo.OldDBVer <= 2.4f)
                {
                    DynamicsUpdateDB.UpdateBaseZY_XW(prgUpdate);
                    DynamicsUpdateDB.UpdateBaseZY_XM(prgUpdate);
                }
                lblMsg.Text = "完成！";
                MessageBox.Show("系统升级成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Marks the thread so UpdateFrm_FormClosing skips its exit prompt while
                // Application.Exit closes the form.
                System.Threading.Thread.CurrentThread.IsBackground = true;
                Application.Exit();
                prgUpdate.Visible = false;
                lblMsg.Visible = true;
            }
            catch (Exception ex)
            {
                // On failure the form stays open for a retry or cancel; steps that already ran are
                // not undone.
                lblMsg.Text = "";
                prgUpdate.Visible = false;
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void UpdateFrm_Paint(object sender, PaintEventArgs e)
        {
            // Draws an etched separator 10 pixels above the buttons: a 2-pixel white line overlaid
            // by a 1-pixel shadow line two pixels shorter.
            using (Pen whitePen = new Pen(Color.White, 2))
                e.Graphics.DrawLine(whitePen, new Point(10, btnUpdate.Top - 10), new Point(this.Width - 18, btnUpdate.Top - 10));
            using (Pen shadowPen = new Pen(SystemColors.ButtonShadow))
                e.Graphics.DrawLine(shadowPen, new Point(10, btnUpdate.Top - 10), new Point(this.Width - 20, btnUpdate.Top - 10));
        }

        private void UpdateFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is set only after a successful update; otherwise every close, including the
            // Cancel button, asks for confirmation, and No keeps the form open.
            if (System.Threading.Thread.CurrentThread.IsBackground) return;
            if (MessageBox.Show("是否退出升级补丁？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

    }
}
