/*
 * Handles the main window's system menu: backing up report folders, patient pictures and the
 * database to a user-chosen folder; restoring or optimizing the database by quitting and
 * relaunching the same executable with a pipe-separated command argument; confirming exit with an
 * automatic zipped backup; clearing history; and reapplying settings after the options dialog. The
 * static AccessDataBase.IsExit flag ties these together. Restore, optimize and a confirmed close
 * set it before Application.Exit, so the FormClosing handler, reached again during shutdown, skips
 * its prompt and backup. The options handler rebuilds tabs, menus and fee controls from SysConfig,
 * Config, UserLogin and BRIMETEC_DB, and later blocks override visibility set by earlier ones.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;
using System.Diagnostics;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Common;
using System.IO;
using NormeTra.Net;
using NormeTra.RHPS.Ctrl;
using System.Linq;

namespace NormeTra.RHPS
{
    public partial class frmMain : Form
    {
        #region 菜单
        /// <summary>
        /// The file name chosen in the save dialog is used as the root folder of the backup rather
        /// than as a single file: report folders, patient picture subfolders and a dated .bak file
        /// are all written beneath it. Files with the same names are overwritten, so repeating a
        /// backup into the same folder on the same day replaces the earlier copies.
        /// </summary>
        private void tsmiBackUp_Click(object sender, EventArgs e)
        {
            try
            {
                // yyMMdd gives six digits, two each for year, month and day, so the suggested name
                // changes once a day.
                string filename = "RHPS备份" + DateTime.Now.ToString("yyMMdd");
                string path = filename;
                sfdBackUp.Title = "数据备份到";
                sfdBackUp.FileName = path;
                sfdBackUp.RestoreDirectory = true;
                // Cancelling the dialog returns before anything is written to disk.
                if (sfdBackUp.ShowDialog() == DialogResult.OK)
                {
                    path = sfdBackUp.FileName;
                }
                else
                    return;
                // Lets the closed dialog repaint away before the long copy begins under the wait
                // cursor.
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;
                // The directory constants are joined straight onto the chosen path and then onto
                // file names, so they must begin and end with a path separator for the copies to
                // land inside these folders.
                string reportpath = sfdBackUp.FileName + REPORT_DIR;
                string chspath = sfdBackUp.FileName + REPORT_DIR_CHS;
                string mrpath = sfdBackUp.FileName + REPORT_DIR_MR;
                string picpath = sfdBackUp.FileName + "\\SysPatientPicture\\";
                // Target folders are prepared before any copy, since File.Copy does not create
                // missing directories.
                Tool.CreatePath(reportpath);
                Tool.CreatePath(chspath);
                Tool.CreatePath(mrpath);
                FileInfo[] files = Tool.GetFiles(Application.StartupPath + REPORT_DIR);
                foreach (FileInfo f in files)
                {
                    File.Copy(f.FullName, reportpath + f.Name, true);
                }
                files = Tool.GetFiles(Application.StartupPath + REPORT_DIR_CHS);
                foreach (FileInfo f in files)
                {
                    File.Copy(f.FullName, chspath + f.Name, true);
                }
                files = Tool.GetFiles(Application.StartupPath + REPORT_DIR_MR);
                foreach (FileInfo f in files)
                {
                    File.Copy(f.FullName, mrpath + f.Name, true);
                }

                // Each patient's picture subfolder is mirrored one level deep; files lying
                // directly in SysPatientPicture and any deeper nesting are not copied.
                DirectoryInfo[] dirs = Tool.GetDirectoryInfo(Application.StartupPath + "\\SysPatientPicture\\");
                foreach (DirectoryInfo d in dirs)
                {
                    Tool.PathExist(picpath + d.Name + "\\");
                    files = d.GetFiles();
                    foreach (FileInfo f in files)
                    {
                        File.Copy(f.FullName, picpath + d.Name + "\\" + f.Name, true);
                    }
                }

                // The database backup runs last, only after all file copies succeeded; the form is
                // passed along, and the file gets the same six-digit stamp, as DB plus the stamp
                // plus .bak inside the chosen folder.
                sqlDatabase.Backup(sqlDatabase.DataPath, path + "\\DB" + DateTime.Now.ToString("yyMMdd") + ".bak", this);
                this.Cursor = Cursors.Default;
            }
            catch (Exception ie)
            {
                // A failure can strike mid-progress, so progress is driven to 100 before the
                // message box to leave the progress display complete rather than stuck partway.
                PercentComplete(100);
                this.Cursor = Cursors.Default;
                MessageBox.Show(ie.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The restore itself is not done in this process: after validating the chosen file, the
        /// handler quits and starts a new copy of the executable, handing it the source file and
        /// the current data path as a single argument.
        /// </summary>
        private void tsmiRestore_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("在还原数据库前，建议备份当前数据库。\n是否确定还原数据库？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel) return;
                ofdRestore.RestoreDirectory = true;
                if (ofdRestore.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // IsEffective screens the chosen file first, so a file that fails the check
                    // never triggers the restart.
                    if (!sqlDatabase.IsEffective(ofdRestore.FileName))
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("该文件不是系统有效数据库文件！\n如为V3.0以下版本数据库，可使用菜单[病历处方]-〉[旧版本数据导入]功能导入", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (MessageBox.Show("还原数据库需要重新启动应用程序。\n是否重新启动应用程序？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Fields are joined with '|', as Restore|<chosen file>|<data path>;
                        // neither path may contain '|' if the fields are to stay apart.
                        string cmd = "Restore|" + ofdRestore.FileName + "|" + sqlDatabase.DataPath;
                        // Set before Application.Exit so that FormClosing skips the exit prompt
                        // and zip backup while the application closes.
                        AccessDataBase.IsExit = true;
                        Application.Exit();
                        // Application.Exit only asks the message loops to end and this method
                        // still runs to completion, so the new instance is launched from here
                        // afterwards.
                        System.Diagnostics.Process.Start(System.Reflection.Assembly.GetExecutingAssembly().Location, cmd);
                    }
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ie)
            {
                this.Cursor = Cursors.Default;
                // Exceptions whose message contains 密码 (password) are swallowed with no message
                // box; every other message is shown.
                if (ie.Message.IndexOf("密码") > -1)
                {
                }
                else
                    MessageBox.Show(ie.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs twice on a confirmed exit. The first call comes from the user with IsExit false: it
        /// asks, saves and backs up. The second comes from Application.Exit with IsExit true, and
        /// then only unread chat messages are saved. Answering Cancel sets e.Cancel and keeps the
        /// window open.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (AccessDataBase.IsExit == false)
            {
                if (MessageBox.Show("是否确定退出？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    try
                    {
                        SaveChatMessageNotRead();
                        IsSave(true);
                        // Setting IsExit here makes the Application.Exit below pass straight
                        // through the second FormClosing call.
                        AccessDataBase.IsExit = true;
                        if (Config.IsConnectBRIMETEC)
                        {
                            SysDispositionBLL bll = new SysDispositionBLL();
                            // Only the drive root of the configured BackUpPath is kept: a
                            // BackUpPath of D:\data\bak gives D:\MIRIVEX_NetDiskBackUp\.
                            string backPath = Path.GetPathRoot(bll.GetBRIMETEC_SysDisposition("BackUpPath")) + "MIRIVEX_NetDiskBackUp\\";
                            // CheckNetDiskBackUpFull is called on the folder before each zip
                            // backup into it, in both branches.
                            AccessDataBase.CheckNetDiskBackUpFull(backPath);
                            sqlDatabase.BackUpZipNetDisk(backPath);
                        }
                        else
                        {
                            // Without the BRIMETEC connection the zip backup goes under the
                            // application folder instead.
                            string backPath = Application.StartupPath + "\\MIRIVEX_NetDiskBackUp\\";
                            AccessDataBase.CheckNetDiskBackUpFull(backPath);
                            sqlDatabase.BackUpZipNetDisk(backPath);
                        }
                    }
                    catch (Exception ie)
                    {
                        MessageBox.Show(ie.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // This sits outside the try, so the layout is saved even when the backup
                    // fails. The four splitter positions are stored as one underscore-joined
                    // string, such as 250_300_280_310, in the order splitContainer1,
                    // spMdcPrescription, spcChsMdc, spItemPrescription; any reader must split them
                    // in that order.
                    SysConfig.SplitterDistance = splitContainer1.SplitterDistance + "_" + spMdcPrescription.SplitterDistance + "_" + spcChsMdc.SplitterDistance + "_" + spItemPrescription.SplitterDistance;
                    SysConfig.Save();
                    Application.Exit();
                }
                else
                    e.Cancel = true;
            }
            else
                SaveChatMessageNotRead();
        }

        private void tsmExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so exiting from the menu gets the same prompt and backup.
            Close();
        }

        /// <summary>
        /// Like restore, optimization happens in a fresh instance started with the argument
        /// Optimize|&lt;data path&gt;; this process only sets IsExit and quits.
        /// </summary>
        private void tsmOptimize_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("优化数据库需要重新启动应用程序。\n是否重新启动应用程序？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    AccessDataBase.IsExit = true;
                    Application.Exit();
                    Process.Start(System.Reflection.Assembly.GetExecutingAssembly().Location, "Optimize|" + sqlDatabase.DataPath);
                }
            }
            catch (Exception ie)
            {
                MessageBox.Show(ie.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsmDeleteHistory_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid refresh and view clears run only after an OK result, that is, after
                // records were removed.
                frmDeleteHistory fd = new frmDeleteHistory();
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    MessageBox.Show("清除历史记录完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    RefreshGrid();
                    mdcPrescriptionView.ClearText();
                    mdcChsPrescriptionView1.ClearTextChs();
                    patientInfoView1.Clear();
                    medicalRecordsEdit1.Clear();
                }
            }
            catch (Exception ie)
            {
                MessageBox.Show(ie.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            frmAbout af = new frmAbout();
            af.ShowDialog();
        }

        private void tsmiUpdate_Click(object sender, EventArgs e)
        {
            CalmeVik.Windows.OnLineUpdate.OnUpdateFrm form = new CalmeVik.Windows.OnLineUpdate.OnUpdateFrm(false);
            form.ShowDialog();
        }

        /// <summary>
        /// The part inside the OK branch reapplies settings to the prescription views, rebuilds the
        /// prescription tabs and starts a new record. Everything after the if/else runs whether or
        /// not the dialog was confirmed, recomputing login-type, fee, date-label and payment
        /// controls from the current Config and UserLogin state.
        /// </summary>
        private void tsmiOption_Click(object sender, EventArgs e)
        {
            try
            {
                frmSysDisposition fsd = new frmSysDisposition();
                if (fsd.ShowDialog() == DialogResult.OK)
                {
                    // IsSave(true) runs before the new settings are pushed into the views; the
                    // views are cleared and a new record started further down.
                    IsSave(true);
                    UserLogin.CurrentPatient.IsServer = false;
                    ClearFees();
                    mdcPrescriptionView.EffectDay = SysConfig.MdcEffectDay;
                    mdcChsPrescriptionView1.EffectDay = SysConfig.MdcChsEffectDay;
                    mdcChsPrescriptionView1.IsMedicalRecord_PRO = SysConfig.IsMedicalRecord;
                    mdcChsPrescriptionView1.pagePrescription2.IsMedicalRecord = SysConfig.IsMedicalRecord;
                    mdcPrescriptionView.IsMedicalRecord_PRO = SysConfig.IsMedicalRecord;
                    mdcPrescriptionView.pagePrescription1.IsMedicalRecord = SysConfig.IsMedicalRecord;
                    mdcPrescriptionView.InjectionGroupCharType = SysConfig.InjectionGroupType;
                    mdcChsPrescriptionView1.IsMdcChs9_18_PRO = SysConfig.MdcChs9_18;

                    mdcPrescriptionView.IsMedicalRecord_PRO = mdcChsPrescriptionView1.IsMedicalRecord_PRO = SysConfig.IsMedicalRecord;
                    mdcChsPrescriptionView1.IsMdcChs9_18_PRO = SysConfig.MdcChs9_18;

                    mdcPrescriptionView.PrescriptionDoctor_PRO = SysConfig.PrescriptionDoctor;
                    mdcPrescriptionView.SubjectType_PRO = UserLogin.DoctorSubjectStudio;
                    mdcPrescriptionView.MoubleMdc_PRO = SysConfig.MoubleMdc;
                    mdcPrescriptionView.MoubleInjection_PRO = SysConfig.MoubleInjection; 

                    mdcChsPrescriptionView1.PrescriptionDoctor_PRO = SysConfig.PrescriptionDoctorChs;
                    mdcChsPrescriptionView1.SubjectType_PRO = UserLogin.DoctorSubjectStudio;
                    itemPrescriptionView1.SubjectType_PRO = UserLogin.DoctorSubjectStudio;
                    mdcChsPrescriptionView1.MoubleMdc_PRO = SysConfig.MoubleMdcChs;
                    mdcChsPrescriptionView1.MdcChsAmount = SysConfig.MdcChsAmount;
                    mdcChsPrescriptionView1.MdcChsUseCount = SysConfig.MdcChsUseCount;

                    // The configured input language is applied to the whole application's text
                    // input.
                    InputLanguage.CurrentInputLanguage = Config.GetUserLanguage(SysConfig.InputLanguage);

                    // Tabs are collected in a fixed order: tbpPatientInfo, tbpMedicalRecords,
                    // tbpMdcPrescription, tbpMdcChsPrescription, tbpItemPrescription, tbpMessage.
                    // The message tab is always added, so with every module off only that tab
                    // remains.
                    List<TabPage> tbp = new List<TabPage>();
                    if (SysConfig.IsMedicalRecord)
                    {
                        tbp.Add(tbpPatientInfo);
                        tbp.Add(tbpMedicalRecords);
                        tsmMakeMR.Visible = true;
                        toolStripMenuItem10.Visible = true;
                        tsmiCreateMR.Visible = true;
                        tsbMakeMR.Visible = true;
                        tsmMake.Visible = true;
                        toolStripMenuItem12.Visible = true;
                        medicalRecordsEdit1.InitLoad();
                        patientInfoView1.InitLoad();

                        // While medical records are on, the picture areas start disabled; the
                        // tab-change handler later enables each one only when its view has a name
                        // filled in.
                        picMdcChsPrescription.Enabled = false;
                        picMdcPrescription.Enabled = false;
                        tbcMedicalRecords.SelectedIndex = 0;
                    }
                    else
                    {
                        tsmMakeMR.Visible = false;
                        toolStripMenuItem10.Visible = false;
                        tsmiCreateMR.Visible = false;
                        tsbMakeMR.Visible = false;
                        tsmMake.Visible = false;
                        toolStripMenuItem12.Visible = false;

                        picMdcChsPrescription.Enabled = true;
                        picMdcPrescription.Enabled = true;
                    }
                    if (SysConfig.IsMdc)
                    {
                        tbp.Add(tbpMdcPrescription);
                        tsmiDownMdc.Visible = true;
                        tbcMdc.SelectedIndex = 0;
                    }
                    // The Chinese DB menu follows IsMdcChs in both directions, whereas the
                    // download items are only ever switched on here.
                    tsmiChsDB.Enabled = tsmiChsDB.Visible = SysConfig.IsMdcChs;
                    if (SysConfig.IsMdcChs)
                    {
                        tbp.Add(tbpMdcChsPrescription);
                        tbp.Add(tbpItemPrescription);
                        tsmiDownMdcChs.Visible = true;
                    }
                    tbp.Add(tbpMessage);

                    // Clearing and re-adding the whole set, rather than toggling pages, keeps the
                    // order above. The pages live on in their fields, so removed ones can return
                    // on a later change.
                    tbcPrescription.TabPages.Clear();
                    tbcPrescription.TabPages.AddRange(tbp.ToArray());

                    mdcPrescriptionView.pagePrescription1.IsMedicalRecord = mdcChsPrescriptionView1.pagePrescription2.IsMedicalRecord = SysConfig.IsMedicalRecord;

                    // When UserLogin.MdcUserName is empty, both views fall back to
                    // SysConfig.PrescriptionDoctor as prescribing doctor and the download and
                    // password menus are disabled; otherwise the user name is used.
                    if (string.IsNullOrEmpty(UserLogin.MdcUserName))
                    {
                        mdcPrescriptionView.PrescriptionDoctor_PRO = mdcChsPrescriptionView1.PrescriptionDoctor_PRO = SysConfig.PrescriptionDoctor;
                        tsmiDown.Enabled = false;
                        tsmEditPassword.Enabled = false;
                    }
                    else
                    {
                        tsmiDown.Enabled = true; mdcPrescriptionView.PrescriptionDoctor_PRO = mdcChsPrescriptionView1.PrescriptionDoctor_PRO = UserLogin.MdcUserName;
                        tsmiChsFormulaeRelation.Enabled = SysConfig.IsMdcChs;
                        tsmEditPassword.Enabled = true;
                    }
                    // tsbNew_Click is invoked with null arguments to start a blank record under
                    // the new settings before the views are cleared.
                    tsbNew_Click(null, null);
                    btnClinicLog.Visible = SysConfig.IsMedicalRecord;
                    medicalRecordsEdit1.Clear();
                    patientInfoView1.Clear();
                    mdcPrescriptionView.ClearText();
                    mdcChsPrescriptionView1.ClearTextChs();
                }
                else
                {
                    // On cancel the dialog's connection flag and version are still copied into
                    // Config, so the code below acts on them either way.
                    Config.IsConnectBRIMETEC = fsd.IsConnectBRIMETEC;
                    Config.ConnectVer = fsd.ConnectTypeVer;
                }

                // A LoginDBType containing HisComputers shows the code lookup fields in both
                // prescription views and the local/server choice; in both branches rdoLocal ends
                // up checked.
                if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                {
                    mdcChsPrescriptionView1.lblMdcChsChsCodeMsg.Visible = mdcPrescriptionView.lblMdcChsCodeMsg.Visible = true;
                    mdcChsPrescriptionView1.txtMdcChsChsCode.Visible = mdcPrescriptionView.txtMdcChsCode.Visible = true;
                    mdcChsPrescriptionView1.cboMdcChsChsCode.Visible = mdcPrescriptionView.cboMdcChsCode.Visible = true;
 
                    rdoLocal.Checked = true;
                    rdoLocal.Visible = true;
                    rdoServer.Visible = true;
                }
                else
                {
                    mdcChsPrescriptionView1.lblMdcChsChsCodeMsg.Visible = mdcPrescriptionView.lblMdcChsCodeMsg.Visible = false;
                    mdcChsPrescriptionView1.txtMdcChsChsCode.Visible = mdcPrescriptionView.txtMdcChsCode.Visible = false;
                    mdcChsPrescriptionView1.cboMdcChsChsCode.Visible = mdcPrescriptionView.cboMdcChsCode.Visible = false;

                    rdoLocal.Checked = true;
                    rdoLocal.Visible = false;
                    rdoServer.Visible = false;
                }
                if (Config.IsConnectBRIMETEC)
                {
                    tsmDelay.Visible = false;
                    tsbDelay.Visible = false;
                    tsmiDelay.Visible = false;
                    lblPayWay.Visible = true;
                    cboPayWay.Visible = true;
                    // With the BRIMETEC connection the temporary patient tab gives way to the fees
                    // tab; the Contains check keeps tbpFees from being added twice on repeated
                    // option changes.
                    tabPatient.TabPages.Remove(tabTempPatient);
                    if (!tabPatient.TabPages.Contains(tbpFees))
                    {
                        tabPatient.TabPages.Add(tbpFees);

                    }
                    if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0 || UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                    {
                        lblFeesID.Visible = true;
                        label28.Visible = true;
                        txtMPChsCode.Visible = true;
                        cboMPChsCode.Visible = true;
                        numCount.Visible = true;
                        label32.Visible = true;
                        cboDoctor.Visible = true;
                        lblDoctor.Visible = true;
                        HP_OutPatientsFeesBLL bll = new HP_OutPatientsFeesBLL();
                        cboDoctor.ValueMember = "Value";
                        cboDoctor.DisplayMember = "Key";
                        BindingSource bs = new BindingSource();
                        Dictionary<string, string> dic = bll.GetUserInfoSubjectType(true);
                        // SelectedIndex = 0 needs at least one item, so the doctor list (Key
                        // displayed, Value stored) is bound only when the dictionary is non-empty;
                        // an empty result leaves the combo box as it was.
                        if (dic.Count > 0)
                        {
                            bs.DataSource = dic;
                            cboDoctor.DataSource = bs;
                            cboDoctor.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        lblFeesID.Visible = false;
                        label28.Visible = false;
                        txtMPChsCode.Visible = false;
                        cboMPChsCode.Visible = false;
                        numCount.Visible = false;
                        label32.Visible = false;
                        cboDoctor.Visible = false;
                        lblDoctor.Visible = false;
                        lblPayWay.Visible = false;
                        cboPayWay.Visible = false;
                        chkIsPrintTicket.Visible = false;
                        btnPrintPreTicket.Visible = false;
                    }
                    InitGridOutPatientsFees();
                    ClearFees();
                    loginFCD.GetPermission();
                    // The POS config is loaded from SetupPath joined directly with the file name,
                    // and only for the HisPerson version.
                    if (BRIMETEC_DB.strVerType == "HisPerson")
                    {
                        BRIMETEC_POSConfig.Load(BRIMETEC_DB.SetupPath + "BRIMETEC.exe.Config");
                    }
                }
                else
                {
                    // Without the connection the swap is reversed; the delay buttons are shown
                    // again only when the temporary tab had to be added back.
                    if (!tabPatient.TabPages.Contains(tabTempPatient))
                    {
                        tabPatient.TabPages.Add(tabTempPatient);
                        tsmDelay.Visible = true;
                        tsbDelay.Visible = true;
                        tsmiDelay.Visible = true;
                    }
                    tabPatient.TabPages.Remove(tbpFees);
                    ClearFees();
                }
                DateTime dt = DateTime.Now.Date;
                ChineseCalendar cc = new ChineseCalendar(dt);
                // The label shows the short date, then in brackets the Chinese calendar month-day
                // and the solar term. On days with an empty ChineseTwentyFourDay the shorter form
                // below drops the term.
                string dateString = string.Format("{0} ({1}  {2})", cc.DateShortString, cc.ChineseDateStringMD, cc.ChineseTwentyFourDay);
                if (string.IsNullOrEmpty(cc.ChineseTwentyFourDay))
                {
                    dateString = string.Format("{0} ({1})", cc.DateShortString, cc.ChineseDateStringMD);
                }
                if (Config.IsConnectBRIMETEC)
                {
                    tsbLblLogin.Text = dateString + string.Format("    当前用户：{0}  ({1})", UserLogin.LoginName, string.IsNullOrEmpty(UserLogin.MdcUserName) ? "未绑定药房用户" : UserLogin.MdcUserName);
                    if (!tbcPrescriptionData.TabPages.Contains(tabMember))
                    {
                        tbcPrescriptionData.TabPages.Add(tabMember);
                    }
                }
                else
                {
                    tbcPrescriptionData.TabPages.Remove(tabMember);
                    tsbLblLogin.Text = dateString + "    当前用户：" + UserLogin.LoginName + "(未绑定药房)";
                }

                tsbLblLogin.ToolTipText = cc.DateMessage;

                // This block runs after the HisPerson/HisComputers block above, so IsUserPay has
                // the last word on the doctor and pay-way controls.
                if (Config.IsConnectBRIMETEC)
                {
                    btnPaying.Visible = BRIMETEC_DB.IsUserPay;
                    cboDoctor.Visible = BRIMETEC_DB.IsUserPay;
                    lblDoctor.Visible = BRIMETEC_DB.IsUserPay;
                    lblPayWay.Visible = BRIMETEC_DB.IsUserPay;
                    cboPayWay.Visible = BRIMETEC_DB.IsUserPay;
                    PayDllLoad();
                    PayDllInit();
                    if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
                    {
                        // For HisPerson, the ticket-printing check box is ticked when IPay.IsYBPay
                        // is set and otherwise left as it was.
                        if (NormeTra.BRIMETEC.PayBase.IPay.IsYBPay)
                        {
                            chkIsPrintTicket.Checked = true;
                        }
                        chkIsPrintTicket.Visible = true;
                        btnPrintPreTicket.Visible = true;
                    }
                }
                else
                {
                    btnPaying.Visible = false;
                    PayDallClear();
                    cboDoctor.Visible = false;
                    lblDoctor.Visible = false;
                    lblPayWay.Visible = false;
                    cboPayWay.Visible = false;
                }

                // ConnectVer is compared with the literal 多机版; only that value hides the two set
                // panels.
                if (Config.ConnectVer.Equals("多机版"))
                {
                    pnlSetChsPrescription.Visible = false;
                    pnlSetPrescription.Visible = false;
                }
                else
                {
                    pnlSetChsPrescription.Visible = true;
                    pnlSetPrescription.Visible = true;
                }
            }
            catch (Exception ie)
            {
                MessageBox.Show(ie.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }

}
