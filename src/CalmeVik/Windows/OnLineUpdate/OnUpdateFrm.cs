using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Text;

using Microsoft.VisualBasic.Devices;

namespace CalmeVik.Windows.OnLineUpdate
{
    public partial class OnUpdateFrm : Form
    {
       
        /// <summary>
        /// 程序版本目录。
        /// </summary>
        private const string UPDATE_VER = "Free/";
        /// <summary>
        /// 补丁文件下载目录
        /// </summary>
        private const string UPDATE_DIR = "Update/";
        private const string REL_UPDATE_INFO = "检测到：升级包共 {0} 个。";
        private const string REL_DOWN_INFO   = "检测到：升级包共 {0} 个，当前已下载 {1} 个。";
        private const string TITLE          = "   ==== <{0}>.文件补丁：{1} Ver.{2} ====";
        private const string PDW = "<MAIL_PASSWORD>";

        private bool IsRestart;

        DownLoadFile[] downFile = new DownLoadFile[0];
        public OnUpdateFrm(bool isReStart)
        {
            InitializeComponent();

            rchUpdateInfo.BackColor = Color.FromArgb(255, 255, 225);
            pgbUpdate.BackColor = Color.FromArgb(255, 255, 225);
            IsRestart = isReStart;
        }
        //初始化信息
        private void Init()
        {
            string filename =System.Environment.GetFolderPath(Environment.SpecialFolder.System)+ "/ContactRHPS.xml";
            if (!File.Exists(filename))
            {
                filename = Application.StartupPath + "\\" +"ContactRHPS.xml";
            }
            rchUpdateInfo.Text = "";
    
            Computer connCheck = new Computer();
            rchUpdateInfo.ReadOnly = true;
            rchUpdateInfo.BackColor = SystemColors.Info;

            if (connCheck.Network.IsAvailable)
            {
                rchUpdateInfo.ForeColor = Color.Blue;
                rchUpdateInfo.Text = "网络连接正常。\n检查版本:获取发布的最新版本！";
                btnUpdate.Enabled = true;
                btnUpdate.Text = "检查版本";
            }
            else
            {
                rchUpdateInfo.ForeColor = Color.Red;
                rchUpdateInfo.Text = "网络未连接，请连接正常后升级！";
                btnUpdate.Enabled = false;
                Thread.CurrentThread.IsBackground = true;;//可退出软件
            }

            if (File.Exists(filename))
            {
                ContactInfo.Read(filename);
            }
            else
            {
                rchUpdateInfo.ForeColor = Color.Red;
                rchUpdateInfo.Text = "升级所需文件丢失，请重新安装修复！";
                btnUpdate.Enabled = false;
                Thread.CurrentThread.IsBackground = true;;//可退出软件
            }
        }

        private static System.Threading.Timer autoTimeUpdate;
        /// <summary>
        /// 自动检测版本并显示，有升级包废弃。
        /// </summary>
        public void AutoUpdateNewVerson()
        {
            try
            {
                if (Tool.CurVerson < 1.0F)
                {
                    this.Close();
                    return;
                }
                Computer connCheck = new Computer();
                if (!connCheck.Network.IsAvailable)
                {
                    return;
                }
            
                UpdateConfig.Read();

                // 指定最新升级包下载日期加30天后到期
                if (UpdateConfig.LastDownDate.AddDays(30) < DateTime.Now)
                {
                    autoTimeUpdate = new System.Threading.Timer(new TimerCallback(isNewVersion), null, 10000, 900000);
                }
            }
            catch
            {            
            }
        }
        private static int CountTimes = 0;
        //检查是否有新版
        private void isNewVersion(object state)
        {
            Tool.CheckUpdateFile(Application.StartupPath + "\\" + UPDATE_DIR);
            CountTimes ++;
            // 15天内已下载过升级包或检测超过3次时停止定时检测
            if (UpdateConfig.LastDownDate.AddDays(15) > DateTime.Now || CountTimes > 2)
            {
                autoTimeUpdate.Dispose();
                return;
            }
            Form frm = Application.OpenForms["OnUpdateFrm"];
            if (frm != null)
            {
                return;
            }

            Tool.GetRegeditValue();
            
            Init();
            if (!GetHeadUpdateInfo())
            {
                return;
            }

            GetUpdateInfo();
            if (downFile.Length > 0)
            {
                lblMsg.Text = "确定升级？";
                ShowDialog();
            }
            else
            {
                Computer connCheck = new Computer();
                if (connCheck.Network.IsAvailable)
                {
                    UpdateConfig.LastDownDate = DateTime.Now;
                    UpdateConfig.Write();
                }
            }
        }


        //升级软件
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                btnUpdate.Enabled = false;

                Thread.CurrentThread.IsBackground = false; //不可退出软件

                rchUpdateInfo.ForeColor = Color.Blue;
                
                switch (btnUpdate.Text)
                {
                    case "现在重启":
                        Thread.CurrentThread.IsBackground = true;//可退出软件
                        Application.Exit();
                        Process.Start("OnLineUpdate.exe","ReStart");
                        break;
                    case "检查版本":
                        rchUpdateInfo.Text = "";

                        Tool.CheckUpdateFile(Application.StartupPath + "\\" + UPDATE_DIR);
                        lblMsg.Text = "正在连接服务器...";
                        Application.DoEvents();
                        
                        if (GetHeadUpdateInfo())
                        {
                            GetUpdateInfo();
                            if (downFile.Length > 1 & !(Application.ProductName.Equals("OnLineUpdate")))
                            {
                                Thread.CurrentThread.IsBackground = true;;//可退出软件
                                btnUpdate.Enabled = true;
                                btnUpdate.Text = "现在重启";
                                rchUpdateInfo.Text = string.Format("已经检测到最新版本文件。<在线升级>需要重新启动应用程序,然后直接升级！", Application.ProductName);
                            }
                            else
                            {
                                if (downFile.Length > 0)
                                {
                                    btnUpdate.Text = "开始升级";
                                }
                                pgbUpdate.Value = 0;
                                lblMsg.Text = "检测完毕！";
                                btnUpdate.Enabled = true;
                            }
                        }
                        else
                        {
                            rchUpdateInfo.ForeColor = Color.Red;
                            lblMsg.Text = "检查版本失败。";
                            pgbUpdate.Value = 0;
                            rchUpdateInfo.Text = "检查版本失败。\n未获取到最新发布信息！\n请确定本地计算机能连接到Internet。";
                            btnUpdate.Enabled = true;
                        };
                        break;
                    case "开始升级":
                        for (int i = 0; i < downFile.Length; i++)
                        {
                            lblCheckVer.Text = string.Format(REL_DOWN_INFO, downFile.Length, i);
                            lblMsg.Text = string.Format("正在下载升级文件 <{0}>，请稍后....", i + 1);
                            Application.DoEvents();
                            if (!Tool.DownLoadFile(UpdateInfoXML.UpdateFileInfo.URL + downFile[i].Name, Application.StartupPath + "\\" + UPDATE_DIR + downFile[i].UpdateName, pgbUpdate))
                            {
                                if (Thread.CurrentThread.IsBackground)
                                {
                                    return;
                                }
                                if (MessageBox.Show(downFile[i].UpdateName + " 补丁下载失败！是否重试？", "提示", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question) == DialogResult.Retry)
                                {
                                    i--;
                                }
                                else
                                {
                                    lblMsg.Text = "升级操作已取消！";
                                    pgbUpdate.Value = 0;
                                    btnUpdate.Enabled = true;
                                    return;
                                }
                            }
                        }
                        lblCheckVer.Text = string.Format(REL_DOWN_INFO, downFile.Length, downFile.Length);
                        lblMsg.Text = "开始安装升级！";
                        pgbUpdate.Maximum = downFile.Length;
                        Application.DoEvents();
                        btnUpdate.Enabled = false;
                        for (int i = 0; i < downFile.Length; i++)
                        {
                            pgbUpdate.Value = i;
                            using (Process pro = new Process())
                            {
                                pro.StartInfo.FileName = Application.StartupPath + "\\" + UPDATE_DIR + downFile[i].UpdateName;
                                pro.Start();
                                while (Tool.CurVerson < float.Parse(downFile[i].Ver))
                                {
                                    for (int j = 0; j < 30; j++)
                                    {
                                        if (Thread.CurrentThread.IsBackground)
                                        {
                                            return;
                                        }
                                        Application.DoEvents();
                                        Thread.Sleep(100);
                                        if (pro.HasExited)
                                        {
                                            Tool.GetRegeditValue();
                                            if (Tool.CurVerson >= float.Parse(downFile[i].Ver))
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                throw new Exception("安装过程中发生错误，升级程序终止！");
                                            }
                                        }
                                        Application.DoEvents();
                                    }
                                }
                            }
                        }
                        pgbUpdate.Value = downFile.Length;
                        Tool.CheckUpdateFile(Application.StartupPath + "\\" + UPDATE_DIR);
                        MessageBox.Show("升级安装完毕！", "在线升级", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Thread.CurrentThread.IsBackground = true;;//可退出软件
                        UpdateConfig.LastDownDate = DateTime.Now;
                        UpdateConfig.Write();
                        Close();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception E)
            {
                lblMsg.Text = "升级失败。";
                pgbUpdate.Value = 0;
                btnUpdate.Enabled = true;
                MessageBox.Show(E.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //关闭窗口
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        //分析升级信息
        private void GetUpdateInfo()
        {
            UpdateInfoXML.Read(Path.GetTempPath() + "UpdateInfo.xml");
            downFile = UpdateInfoXML.GetDownLoadFiles(Tool.CurVerson);
            StringBuilder upDateInfo = new StringBuilder();
            upDateInfo.AppendLine("[升级信息]  最新版本V" + UpdateInfoXML.UpdateFileInfo.Version);
            for (int i = 0; i < downFile.Length; i++)
            {
                DownLoadFile dFile = downFile[i];
                upDateInfo.AppendLine(" ");
                upDateInfo.AppendLine(string.Format(TITLE, i + 1, dFile.UpdateName, dFile.Ver.PadRight(5)));
                upDateInfo.Append(dFile.UpdateInfo);
            }           
            lblCheckVer.Text = string.Format(REL_UPDATE_INFO, downFile.Length);
            if (Tool.CurVerson >= float.Parse(UpdateInfoXML.UpdateFileInfo.Version))
            {
                rchUpdateInfo.Text = "目前版本已经最新，不用升级！";
                btnUpdate.Enabled = false;
                Thread.CurrentThread.IsBackground = true;;//可退出软件
            }
            else
            {
                rchUpdateInfo.Text = upDateInfo.ToString();
            }
        }
        //获取升级域名服务器
        private bool GetHeadUpdateInfo()
        {
            return GetHeadUpdateInfoByUrl();
        }

        //从Url服务器中获取信息
        private bool GetHeadUpdateInfoByUrl()
        {
            lblMsg.Text = "正在验证身份...";
            Application.DoEvents();
            for (int i = 0; i < ContactInfo.UpdateUrl.Length; i++)
            {
                if (Tool.DownLoadFile(ContactInfo.UpdateUrl[i], Path.GetTempPath() + "UpdateInfo.xml", pgbUpdate))
                {
                    return true;
                }
            }
            return false;
        }

#if MAILCLIENT // 邮件客户端库 CalmeVik.Net.EMail 不在，此路径不编译
        //从邮箱中获取信息
        private bool GetHeadUpdateInfoByEmail()
        {
            for (int i = 0; i < ContactInfo.MailServers.Length; i++)
            {
                MailServer mailSrv = ContactInfo.MailServers[i];
                CalmeVik.Net.EMail.MailClient mail = new CalmeVik.Net.EMail.MailClient();
                mail.Name = mailSrv.EmailName;
                mail.Server = mailSrv.Server;
                mail.Port = mailSrv.Port;
                mail.BelieveMalil = ContactInfo.MailUs;
                mail.Password = PDW;
                lblMsg.Text = "正在验证身份...";
                Application.DoEvents();
                if (mail.Connect())
                {
                    lblMsg.Text = "正在获取版本信息...";
                    Application.DoEvents();
                    if (mail.ReceiveEmailFile(mailSrv.FileName, Path.GetTempPath() + "UpdateInfo.xml"))
                    {
                        lblMsg.Text = "正在检测版本信息...";
                        Application.DoEvents();
                        return true;
                    }
                }
            }
            return false;
        }
#endif

        //绘制线条
        private void OnUpdateFrm_Paint(object sender, PaintEventArgs e)
        {
            using (Pen whitePen = new Pen(Color.White, 2.0F))
            using (Pen shadowPen = new Pen(SystemColors.ButtonShadow))
            {
                e.Graphics.DrawLine(whitePen, new Point(10, btnUpdate.Top - 10), new Point(this.Width - 18, btnUpdate.Top - 10));
                e.Graphics.DrawLine(shadowPen, new Point(10, btnUpdate.Top - 10), new Point(this.Width - 20, btnUpdate.Top - 10));
            }
        }

        private void lnkCalmeVik_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {           
        }
        //关闭窗口后结束程序
        private void OnUpdateFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Thread.CurrentThread.IsBackground = true;//可退出软件
        }

        //窗口正在关闭时  结束弹出框
        private void OnUpdateFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Thread.CurrentThread.IsBackground)
            {
                return;
            }
            if (MessageBox.Show("是否退出在线升级？", "在线升级", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                Thread.CurrentThread.IsBackground = true;//可退出软件
            }
        }

        //窗口弹出时初始化信息
        private void OnUpdateFrm_Shown(object sender, EventArgs e)
        {
            try
            {
                Tool.GetRegeditValue();
                if (IsRestart)
                {
                    Init();
                    GetUpdateInfo();
                    btnUpdate.Text = "开始升级";
                }
                else
                {
                    Init();                   
                }                
                lblCurVer.Text = string.Format("当前版本：{0}V{1}", Tool.VerType, Tool.CurVerson.ToString("0.00"));
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Thread.CurrentThread.IsBackground = true;//可退出软件
                Application.Exit();
            }
        }

        private void lnkCalmeVik_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(lnkCalmeVik.Text);
        }
    }
}
