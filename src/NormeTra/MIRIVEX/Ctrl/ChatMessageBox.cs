/*
 * A WinForms user control that shows a patient header (name, sex, age, diagnosis, visit and
 * effective dates) above a WebBrowser that hosts the chat page, and drives that page by calling
 * its JavaScript functions through InvokeScript. Open navigates to the HTML file and installs a
 * WebJsToFormProxy as the page's scripting object; the proxy's resend, load-more and open-file
 * callbacks are re-raised as this control's own events. SufferInfoShow fills the header and sets
 * the patient avatar path that left-side (patient) messages use, while right-side (doctor)
 * messages use PhotoDoctorPath from SetDoctorPhoto. SendFile uploads to FileServer, downloads the
 * stored copy into a CHART_FILE folder under the application directory, and renders success or
 * failure in the page. Most page calls go through Document?., so they do nothing while no document
 * is loaded.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace NormeTra.MIRIVEX.Ctrl
{
    /// <summary>
    /// 聊天框
    /// </summary>
    public class ChatMessageBox : UserControl
    { 
        /// <summary>
        /// 资源目录，存放头像数据
        /// </summary>
        public const string DIR = "Template/";
        /// <summary>
        /// 患者头像目录
        /// </summary>
        private const string PHOTO_DIR = "HeadPhoto/";

        /// <summary>
        /// 声声明事件
        /// </summary>
        public event SendHandler OnReSend;
        /// <summary>
        /// Raised through ReSend when the page's script proxy asks for a message to be sent again;
        /// handlers get the message ID and text exactly as the proxy passed them.
        /// </summary>
        public delegate void SendHandler(string msgID, string msg);

        /// <summary>
        /// Raised through OpenFile after the proxy reports a file action; the name, type and
        /// isOpenFile flag are passed on unchanged.
        /// </summary>
        public event OpenFileHandler OnOpenFile;
        public delegate void OpenFileHandler(string fileName, string type, bool isOpenFile);


        /// <summary>
        /// Raised through LoadMore with the two date-time strings the page supplies, so the host
        /// can fetch older messages and feed them back through MoreSuffer and MoreDoctor.
        /// </summary>
        public event LoadMoreHandler OnLoadMore;
        public delegate void LoadMoreHandler(string sdatetime, string rdatetime);


        /// <summary>
        /// Hosts the chat HTML; InitializeComponent turns off its context menu and browser
        /// shortcuts and hooks DocumentCompleted to SetHead.
        /// </summary>
        private WebBrowser wbMessage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblVisiteDate;
        private System.Windows.Forms.Label lblClinicalDiagnosis;
        private System.Windows.Forms.Label lblSex;
        private System.Windows.Forms.Label lblAge;
        private System.Windows.Forms.Label lblEffectDate;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Standard designer dispose: the components container is disposed only on an explicit
        /// dispose (disposing true) and only when the designer created it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panel1 is docked at the top with the caption labels and the Navy bold
        /// value labels, and panel2 fills the rest with the browser. The value labels start empty
        /// and are filled by SufferInfoShow and cleared by ClearInfo.
        /// </summary>
        private void InitializeComponent()
        {
            this.wbMessage = new System.Windows.Forms.WebBrowser();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblEffectDate = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblAge = new System.Windows.Forms.Label();
            this.lblSex = new System.Windows.Forms.Label();
            this.lblVisiteDate = new System.Windows.Forms.Label();
            this.lblClinicalDiagnosis = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wbMessage
            // 
            this.wbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbMessage.IsWebBrowserContextMenuEnabled = false;
            this.wbMessage.Location = new System.Drawing.Point(0, 0);
            this.wbMessage.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbMessage.Name = "wbMessage";
            this.wbMessage.Size = new System.Drawing.Size(688, 105);
            this.wbMessage.TabIndex = 0;
            this.wbMessage.WebBrowserShortcutsEnabled = false;
            this.wbMessage.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbMessage_DocumentCompleted);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(424, 7);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "就诊日期：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(208, 10);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "诊断：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 17);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "姓名：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblEffectDate);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lblAge);
            this.panel1.Controls.Add(this.lblSex);
            this.panel1.Controls.Add(this.lblVisiteDate);
            this.panel1.Controls.Add(this.lblClinicalDiagnosis);
            this.panel1.Controls.Add(this.lblName);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.panel1.Size = new System.Drawing.Size(692, 58);
            this.panel1.TabIndex = 2;
            // 
            // lblEffectDate
            // 
            this.lblEffectDate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEffectDate.ForeColor = System.Drawing.Color.Navy;
            this.lblEffectDate.Location = new System.Drawing.Point(487, 33);
            this.lblEffectDate.Name = "lblEffectDate";
            this.lblEffectDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblEffectDate.Size = new System.Drawing.Size(84, 17);
            this.lblEffectDate.TabIndex = 9;
            this.lblEffectDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(410, 32);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(79, 23);
            this.label4.TabIndex = 8;
            this.label4.Text = "有效日期：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAge
            // 
            this.lblAge.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAge.ForeColor = System.Drawing.Color.Navy;
            this.lblAge.Location = new System.Drawing.Point(164, 7);
            this.lblAge.Name = "lblAge";
            this.lblAge.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblAge.Size = new System.Drawing.Size(44, 33);
            this.lblAge.TabIndex = 7;
            this.lblAge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSex
            // 
            this.lblSex.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSex.ForeColor = System.Drawing.Color.Navy;
            this.lblSex.Location = new System.Drawing.Point(138, 11);
            this.lblSex.Name = "lblSex";
            this.lblSex.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblSex.Size = new System.Drawing.Size(25, 24);
            this.lblSex.TabIndex = 6;
            this.lblSex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVisiteDate
            // 
            this.lblVisiteDate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVisiteDate.ForeColor = System.Drawing.Color.Navy;
            this.lblVisiteDate.Location = new System.Drawing.Point(487, 8);
            this.lblVisiteDate.Name = "lblVisiteDate";
            this.lblVisiteDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblVisiteDate.Size = new System.Drawing.Size(79, 18);
            this.lblVisiteDate.TabIndex = 5;
            this.lblVisiteDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblClinicalDiagnosis
            // 
            this.lblClinicalDiagnosis.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblClinicalDiagnosis.ForeColor = System.Drawing.Color.Navy;
            this.lblClinicalDiagnosis.Location = new System.Drawing.Point(243, 9);
            this.lblClinicalDiagnosis.Name = "lblClinicalDiagnosis";
            this.lblClinicalDiagnosis.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblClinicalDiagnosis.Size = new System.Drawing.Size(175, 44);
            this.lblClinicalDiagnosis.TabIndex = 4;
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.ForeColor = System.Drawing.Color.Navy;
            this.lblName.Location = new System.Drawing.Point(33, 7);
            this.lblName.Name = "lblName";
            this.lblName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblName.Size = new System.Drawing.Size(147, 33);
            this.lblName.TabIndex = 3;
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.wbMessage);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 58);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(692, 109);
            this.panel2.TabIndex = 3;
            // 
            // ChatMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ChatMessageBox";
            this.Size = new System.Drawing.Size(692, 167);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Six-digit day code in yyMMdd form, sent as the daycode query value by SendFile. With a
        /// shown effective date its day is used; with an empty label (as after ClearInfo) the code
        /// is the current day plus 10. Convert.ToDateTime throws a FormatException if the label
        /// text cannot be parsed under the current culture.
        /// </summary>
        public string EffectCode
        {
            get
            {
                DateTime dt;
                string code;
                if (!string.IsNullOrEmpty(lblEffectDate.Text))
                {
                    dt = Convert.ToDateTime(lblEffectDate.Text);
                    code = dt.ToString("yyMMdd");
                }
                else
                {
                    dt = DateTime.Now;
                    dt = dt.AddDays(10);
                    code = dt.ToString("yyMMdd");
                }

                return code;
            }
        }

        /// <summary>
        /// Base URL joined by plain concatenation with "SaveFileHandler.ashx" in SendFile and
        /// "FILE/" in DownFile, so it must already end with a slash for those URLs to be well
        /// formed.
        /// </summary>
        private string fileServer;
        public string FileServer
        {
            get { return fileServer; }
            set { fileServer = value; }
        }

        /// <summary>
        /// Designer container; stays null unless the designer adds components, which is why Dispose
        /// checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 医生头像性别
        /// </summary>
        public bool DoctorSex = false;
        /// <summary>
        /// 当前患者ID
        /// </summary>
        public string SuffererID = "";
        /// <summary>
        /// 患者性别，年龄，及头像
        /// </summary>
        public string CurrentPhotoPath = "";
        /// <summary>
        /// 医生头像
        /// </summary>
        public string PhotoDoctorPath = PHOTO_DIR + "doctor.gif";


        /// <summary>
        /// Only builds the layout; no page is loaded until Open, so script calls made earlier have
        /// no document to act on.
        /// </summary>
        public ChatMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the page through its InitBody script without navigating again.
        /// </summary>
        public void ReOpen()
        {
            InitBody();
        }

        /// <summary>
        /// 设置医生头像
        /// </summary>
        /// <param name="sex"></param>
        public void SetDoctorPhoto(bool sex)
        {
            // Resets to the default doctor image first, so a later call with false switches back
            // from the alternate image; true selects "doctorw.gif".
            PhotoDoctorPath = PHOTO_DIR + "doctor.gif";
            DoctorSex = sex;
            if (sex)
            {
                PhotoDoctorPath = PHOTO_DIR + "doctorw.gif";
                DoctorSex = sex;
            }
        }

        /// <summary>
        /// 通过性别、年龄获取头像路径（相对路径）
        /// </summary>
        /// <param name="sex">男true</param>
        /// <param name="strAge">年龄，以年为单位</param>
        /// <returns></returns>
        public string GetPhotoPath(string strAge, string unitAge, bool sex)
        {
            // Any non-empty unit other than "岁" returns the youngest image "1.gif" at once,
            // without parsing strAge, so an age given in another unit never reaches the age bands.
            string dir = PHOTO_DIR;
            if (!string.IsNullOrEmpty(unitAge))
            {
                if (!unitAge.Equals("岁"))
                {
                    return dir + "1.gif";
                }
            }
            // Throws a FormatException for non-numeric text. Bands are checked in order: up to 1
            // gives "1.gif", up to 3 gives "3.gif", then 7, 15, 30, 60, 80 and above 80 pick a
            // sex-specific image. Example: "45" with "岁" and sex false falls in the up-to-60 band
            // and returns "HeadPhoto/40L.gif".
            int age = Convert.ToInt32(strAge);
            if (age <= 1)
            {
                return dir + "1.gif";
            }
            else if (age <= 3)
            {
                return dir + "3.gif";
            }
            else if (age <= 7)
            {
                // From this band on, sex true selects the "N" variant and false the "L" variant.
                if (sex)
                {
                    return dir + "5N.gif";
                }
                else
                    return dir + "5L.gif";
            }
            else if (age <= 15)
            {
                if (sex)
                {
                    return dir + "10N.gif";
                }
                else
                    return dir + "10L.gif";
            }
            else if (age <= 30)
            {
                if (sex)
                {
                    return dir + "20N.gif";
                }
                else
                    return dir + "20L.gif";
            }
            else if (age <= 60)
            {
                if (sex)
                {
                    return dir + "40N.gif";
                }
                else
                    return dir + "40L.gif";
            }
            else if (age <= 80)
            {
                if (sex)
                {
                    return dir + "60N.gif";
                }
                else
                    return dir + "60L.gif";
            }
            else if (age > 80)
            {
                if (sex)
                {
                    return dir + "80N.gif";
                }
                else
                    return dir + "80L.gif";
            }

            return dir + "80L.gif";
        }

        /// <summary>
        /// 本地文件名
        /// </summary>
        /// <param name="fileID"></param>
        /// <returns></returns>
        public string GetLocalFileName(string fileID)
        {
            // Maps a server file ID to a path under StartupPath\CHART_FILE: '=' becomes '.', the
            // ID is split on '_', the first part becomes a subfolder and the second and third are
            // rejoined with '_' as the file name. Example: "abc_12_x=png" gives
            // StartupPath\CHART_FILE\abc\12_x.png. Parts after the third are dropped; fewer than
            // three parts throws IndexOutOfRangeException.
            string rdmFileName = fileID.Replace("=", ".");
            string[] infos = rdmFileName.Split('_');
            string localfileName = string.Format("{0}\\{1}_{2}", Application.StartupPath + "\\CHART_FILE\\" + infos[0], infos[1], infos[2]);
            // The resolved path must stay inside the CHART_FILE folder; an ID whose parts resolve
            // elsewhere, such as a first part of "..", raises ArgumentException instead of
            // returning a path.
            string baseDir = Path.GetFullPath(Application.StartupPath + "\\CHART_FILE\\");
            // A trailing separator keeps the prefix test from accepting a sibling folder whose
            // name merely starts with CHART_FILE.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            string fullName = Path.GetFullPath(localfileName);
            if (!fullName.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file ID.", "fileID");
            }
            return localfileName;
        }

        /// <summary>
        /// 打开业务HTML
        /// </summary>
        /// <param name="fileName"></param>
        public void Open(string fileName)
        {
            //检测HTML文件资源
            HtmlChatFile.CheckHtmlFile(fileName);


            // Navigation is asynchronous; styles and scripts are injected later by SetHead on
            // DocumentCompleted. Each Open creates a new proxy whose callbacks are routed to this
            // control's private forwarders.
            wbMessage.Navigate(fileName);
            WebJsToFormProxy proxy = new WebJsToFormProxy();
            proxy.OnReSend += new WebJsToFormProxy.SendHandler(ReSend);
            proxy.OnLoadMore += new WebJsToFormProxy.LoadMoreHandler(LoadMore);
            proxy.OnOpenFile += new WebJsToFormProxy.OpenFileHandler(OpenFile);
            wbMessage.ObjectForScripting = proxy;
        }

        /// <summary>
        /// DoEvents lets pending window messages be processed before subscribers run; with no
        /// subscriber the callback is ignored.
        /// </summary>
        private void OpenFile(string fileName, string type, bool isOpenFile)
        {
            Application.DoEvents();

            if (OnOpenFile != null)
            {
                OnOpenFile(fileName, type, isOpenFile);
            }
        }

        /// <summary>
        /// Same pattern as OpenFile: pump messages, then forward the two date-time strings if
        /// anyone listens.
        /// </summary>
        private void LoadMore(string sdatetime, string rdatetime)
        {
            Application.DoEvents();
            if (OnLoadMore != null)
            {
                OnLoadMore(sdatetime, rdatetime);
            }
        }

        /// <summary>
        /// 发送信息成功
        /// </summary>
        /// <param name="msgID"></param>
        public void SendSucceed(string msgID)
        {
            // Tells the page the message with this ID was delivered.
            wbMessage.Document?.InvokeScript("SendSucceed", new string[] { msgID });
        }

        /// <summary>
        /// 重新发送
        /// </summary>
        /// <param name="msgID"></param>
        /// <param name="msg"></param>
        private void ReSend(string msgID, string msg)
        {
            // Forwards the proxy's resend request to OnReSend subscribers, if any.
            if (OnReSend != null)
            {
                OnReSend(msgID, msg);
            }
        }

        /// <summary>
        /// 收到别人的推送消息
        /// </summary>
        public void ReceiveShow(string msg, string sendDate, string msgID)
        {
            // Argument order (ID, text, patient avatar, time) must match the page's leftShow
            // function; an empty sendDate is replaced by the current time as "yyyy-MM-dd HH:mm".
            string[] args = new string[] {
                msgID,
                msg,
                CurrentPhotoPath,
                  string.IsNullOrEmpty(sendDate)?DateTime.Now.ToString("yyyy-MM-dd HH:mm"): sendDate
            };

            wbMessage.Document?.InvokeScript("leftShow", args);
        }

        public void SendShow(string msg, string sendDate)
        {
            // Synchronous variant with the fixed ID "0" and the doctor avatar; DoEvents afterwards
            // lets the browser repaint before the caller continues.
            string[] args = new string[] {
                "0",
                msg,
                PhotoDoctorPath,
                string.IsNullOrEmpty(sendDate)?DateTime.Now.ToString("yyyy-MM-dd HH:mm"): sendDate
            };

            wbMessage.Document?.InvokeScript("rightShow", args);
            Application.DoEvents();
        }

        /// <summary>
        /// 给医生信息
        /// </summary>
        /// <param name="msg"></param>
        public void SendShow(string msgID, string msg, string sendDate)
        {
            // The arguments are built on the calling thread, then the rendering is queued to the
            // thread pool, so this method returns before the message appears in the page.
            string[] args = new string[] {
                msgID,
                msg,
                PhotoDoctorPath,
                string.IsNullOrEmpty(sendDate)?DateTime.Now.ToString("yyyy-MM-dd HH:mm"): sendDate
            };

            System.Threading.WaitCallback d = new System.Threading.WaitCallback(SendShowAsync);
            System.Threading.ThreadPool.QueueUserWorkItem(d, args);
        }        

        private  void SendShowAsync(object args)
        {
            SendShowRightHandler t = new SendShowRightHandler(SendShowDelegate);
            // Invoke marshals back to the UI thread, which the WebBrowser requires, and blocks the
            // pool thread until SendShowDelegate finishes; it throws if the control's window
            // handle does not exist.
            this.Invoke(t, new object[] { args });
        }

        private void SendShowDelegate(object args)
        {
            // The first array element is the message ID; the same array is passed to rightShow,
            // then the ID alone to SendStart, so the bubble is drawn before its sending state is
            // set.
            string[] tmpObj = args as string[];
            string msgID = tmpObj[0];
            wbMessage.Document?.InvokeScript("rightShow", tmpObj);
            wbMessage.Document?.InvokeScript("SendStart", new string[] { msgID });
        }       

        /// <summary>
        /// Signature matches SendShowDelegate so it can be used with Invoke.
        /// </summary>
        delegate void SendShowRightHandler(object args);

        public void PlaySound()
        {
            // Asks the page to play its notification sound.
            wbMessage.Document?.InvokeScript("playSound");
        }

        /// <summary>
        /// 发送消息中
        /// </summary>
        /// <param name="msgID"></param>
        public void SendStart(string msgID)
        {
            // Marks the message with this ID as being sent in the page.
            wbMessage.Document?.InvokeScript("SendStart", new string[] { msgID });
        }

        /// <summary>
        /// Renders one older patient message when loading history. A null, empty or "0" infoType is
        /// plain text shown through moreLeftShow with createDate; any other value treats msg as a
        /// '|' separated file record and hands it to LeftShowFile with isMore true, where sendDate
        /// is passed on without the current-time substitution.
        /// </summary>
        public void MoreSuffer(string msg, string sendDate, string createDate, string infoType)
        {
            if (string.IsNullOrEmpty(infoType) || infoType.Equals("0"))
            {
                string[] args = new string[] {
                    msg,
                    CurrentPhotoPath,
                   string.IsNullOrEmpty( sendDate)?DateTime.Now.ToString("yyyy-MM-dd HH:mm") :sendDate,
                    createDate
                };
                wbMessage.Document?.InvokeScript("moreLeftShow", args);
            }
            else
            {
                LeftShowFile(msg, CurrentPhotoPath, sendDate, createDate, true);
            }
        }

        /// <summary>
        /// Doctor-side counterpart of MoreSuffer, using moreRightShow and RightShowFile with the
        /// doctor avatar.
        /// </summary>
        public void MoreDoctor(string msg, string sendDate, string createDate, string infoType)
        {
            if (string.IsNullOrEmpty(infoType) || (infoType.Equals("0")))
            {
                string[] args = new string[] {
                    msg,
                    PhotoDoctorPath,
                     string.IsNullOrEmpty(sendDate)?DateTime.Now.ToString("yyyy-MM-dd HH:mm"): sendDate,
                    createDate
                };
                wbMessage.Document?.InvokeScript("moreRightShow", args);
            }
            else
            {
                RightShowFile(msg, PhotoDoctorPath, sendDate, createDate, true);
            }
        }
        /// <summary>
        /// 显示更多
        /// </summary>
        public void LoadMoreShow()
        {

            // Shows the page's load-more control.
            wbMessage.Document?.InvokeScript("loadMoreShow");
        }

        /// <summary>
        /// 隐藏加载更多按钮
        /// </summary>
        public void LoadMoreHide()
        {
            // Hides the page's load-more control.
            wbMessage.Document?.InvokeScript("loadMoreHide");
        }

        public void InitBody()
        {
            // Calls the page's InitBody script; ReOpen uses this to reset the chat body.
            wbMessage.Document?.InvokeScript("InitBody");
        }

        public void HistoryMessageShow()
        {
            // Calls the page's HistoryMessageInfo script.
            wbMessage.Document?.InvokeScript("HistoryMessageInfo");
        }

        /// <summary>
        /// 医生向患者发送文件发送中的消息
        /// </summary>
        /// <param name="msgID"></param>
        public void RightShowFileInfo(string msgID)
        {
            // Draws the in-progress bubble for a file upload; SendFile calls this with its
            // generated ID before uploading. The time format here uses slashes and seconds, unlike
            // the other show calls.
            string[] args = new string[] 
            { 
                msgID ,
                PhotoDoctorPath,
                DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
            };
            wbMessage.Document?.InvokeScript("RightShowFileInfo", args);
        }

        /// <summary>
        /// msg is "type|name|temp name|size"; type "4" is an image. Example:
        /// "4|a.png|abc_12_x=png|2048" looks for the image at the path GetLocalFileName gives for
        /// "abc_12_x=png" and falls back to a placeholder image when no such file exists.
        /// </summary>
        public void LeftShowFile(string msg, string ico, string sendDate, string receiveDate, bool isMore)
        {
            string[] tmpObjs = msg.Split('|');          //文件类型，文件名，临时文件名，文件大小
            string html = "";
            string local = "";
            if (tmpObjs[0] == "4")
            {
                local = GetLocalFileName(tmpObjs[2]);
                if (!File.Exists(local))
                {
                    local = "chatPic\\ImgFailed.gif";
                }

                // The page builds and returns the image HTML; with no document loaded the whole
                // chain is skipped and html stays null.
                html = wbMessage.Document?.InvokeScript("SendSuccessImg", new string[] { local }).ToString();

                // Images narrower than 250 pixels lose the fileFrame class; a missing file counts
                // as framed.
                if (!IsLimiteFrame(local))
                {
                    html = html?.Replace("class='fileFrame'", "");
                }
            }
            else
            {
                // Other types are rendered as a file card with the name, size and local path, or
                // "none" when the file is not on disk.
                local = GetLocalFileName(tmpObjs[2]);

                if (!File.Exists(local))
                {
                    local = "none";
                }
                html = wbMessage.Document?.InvokeScript("ShowFileInfo",
                    new string[] { tmpObjs[1], tmpObjs[3], local }).ToString();
            }

            // The isMore flag is sent as lowercase "true" or "false" for the script; the last
            // argument is the current seconds value.
            string[] args = new string[]
            {
                html, ico, 
                sendDate
                , receiveDate,isMore.ToString().ToLower(),DateTime.Now.ToString("sss")
            };
            wbMessage.Document?.InvokeScript("leftShowFile", args);
        }

        /// <summary>
        /// Doctor-side mirror of LeftShowFile, differing only in the final rightShowFile call.
        /// </summary>
        public void RightShowFile(string msg, string ico, string sendDate, string receiveDate, bool isMore)
        {
            string[] tmpObjs = msg.Split('|');          //文件类型，文件名，临时文件名，文件大小
            string html = "";
            string local = "";
            if (tmpObjs[0] == "4")
            {
                local = GetLocalFileName(tmpObjs[2]);
                if (!File.Exists(local))
                {
                    local = "chatPic\\ImgFailed.gif";
                }

                html = wbMessage.Document?.InvokeScript("SendSuccessImg", new string[] { local }).ToString();

                if (!IsLimiteFrame(local))
                {
                    html = html?.Replace("class='fileFrame'", "");
                }
            }
            else
            {
                local = GetLocalFileName(tmpObjs[2]);
                if (!File.Exists(local))
                {
                    local = "none";
                }

                html = wbMessage.Document?.InvokeScript("ShowFileInfo",
                    new string[] { tmpObjs[1], tmpObjs[3], local }).ToString();
            }

            string[] args = new string[]
            {
                html, ico, 
                   sendDate
                , receiveDate,isMore.ToString().ToLower(),DateTime.Now.ToString("sss")
            };

            wbMessage.Document?.InvokeScript("rightShowFile", args);
        }

        /// <summary>
        /// Returns true for an empty name or a missing file; otherwise loads the image into a
        /// temporary PictureBox only to read its width. Both the image and the box are disposed in
        /// finally, and a load failure still propagates. Example: a 200-pixel-wide image returns
        /// false, 250 or wider returns true.
        /// </summary>
        private bool IsLimiteFrame(string fileName)
        {
            double width = 0;
            double height = 0;
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return true;
            }
            PictureBox pic = new PictureBox();
            try
            {
                pic.Load(fileName);
                width = pic.Image.Width;
            }
            finally
            {
                if (pic.Image != null)
                {
                    pic.Image.Dispose();
                }
                pic.Dispose();
            }

            if (width < 250)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 发送文件信息
        /// </summary>
        /// <param name="pathName"></param>
        public string[] SendFile(string pathName, byte[] fileBytes, string key)
        {
            // Returns four entries on success (server name, temp name, size, message ID) and two
            // on failure (error text, message ID), so callers must check the length.
            string[] fileInfo = null;
            string fileMsgID = "F" + DateTime.Now.ToString("HHmmsss");

            // The placeholder and DoEvents let the bubble render before the synchronous upload
            // blocks the UI thread.
            RightShowFileInfo(fileMsgID);

            Application.DoEvents();
            string urlStr = FileServer + @"SaveFileHandler.ashx?name=file1&daycode=" + EffectCode + "&key=" + key + "&t="
                + DateTime.Now.ToString("msss");
            string result = RHPS.Common.Tool.HttpUploadFile(urlStr, pathName, fileBytes);
            // The response must be JSON with IsSuccess and Result; Name and Size are also read on
            // success. A non-JSON reply makes Parse throw, and a missing field makes the ToString
            // call throw.
            Newtonsoft.Json.Linq.JObject jObj = Newtonsoft.Json.Linq.JObject.Parse(result);
            bool flag = Convert.ToBoolean(jObj["IsSuccess"].ToString());
            string msg = jObj["Result"].ToString();

            if (flag)
            {
                fileInfo = new string[4];          //文件名、临时文件名、文件大小、fileMsgID
                fileInfo[0] = jObj["Name"].ToString();
                fileInfo[1] = jObj["Result"].ToString();
                fileInfo[2] = jObj["Size"].ToString();
                fileInfo[3] = fileMsgID;

                string reMsg = "";
                // Computed from the temp name before downloading; DownFile derives the same path
                // from the same value.
                string localFile = GetLocalFileName(fileInfo[1]);

                if (RHPS.Common.Tool.IsImgFile(pathName))
                {
                    // Built in the "type|name|temp name|size" form that LeftShowFile and
                    // RightShowFile parse, with 4 for images and 1 otherwise. DownFile reports
                    // failure by returning false, so the existence check below decides whether the
                    // placeholder is used.
                    reMsg = string.Format("{0}|{1}|{2}|{3}", 4, fileInfo[0], fileInfo[1], fileInfo[2], fileInfo[3]);
                    DownFile(reMsg);
                    if (!File.Exists(localFile))
                    {
                        localFile = "chatPic\\ImgFailed.gif";
                    }
                    SuccessSendImg(fileMsgID, localFile, reMsg);
                }
                else
                {
                    reMsg = string.Format("{0}|{1}|{2}|{3}", 1, fileInfo[0], fileInfo[1], fileInfo[2], fileInfo[3]);
                    DownFile(reMsg);
                    if (!File.Exists(localFile))
                    {
                        localFile = "none";
                    }
                    SuccessSendFile(fileMsgID, fileInfo[0], fileInfo[2], localFile, reMsg);
                }
            }
            else
            {
                fileInfo = new string[2];
                fileInfo[0] = msg;
                fileInfo[1] = fileMsgID;

                if (RHPS.Common.Tool.IsImgFile(pathName))
                {
                    // Failure rendering is chosen by the original path's file type; the file
                    // variant shows only the file name, not the full path.
                    FailedSendImg(fileMsgID, msg);
                }
                else
                {
                    string fileName = Path.GetFileName(pathName);
                    FailedSendFile(fileMsgID, fileName, msg);
                }
            }

            return fileInfo;
        }

        /// <summary>
        /// Two steps: the page builds the image HTML, then FileLoadingShow receives the upload's
        /// message ID, that HTML and the file record.
        /// </summary>
        private void SuccessSendImg(string msgID, string url, string reMsg)
        {
            object res = wbMessage.Document?.InvokeScript("SendSuccessImg", new string[] { url });
            wbMessage.Document?.InvokeScript("FileLoadingShow", new string[] { msgID, res.ToString(), reMsg });
        }

        private void SuccessSendFile(string msgID, string fileName, string size, string url, string reMsg)
        {
            object res = wbMessage.Document?.InvokeScript("SendSuccessedFileInfo", new string[] { fileName, size, url });
            wbMessage.Document?.InvokeScript("FileLoadingShow", new string[] { msgID, res.ToString(), reMsg });
        }

        /// <summary>
        /// Failure variants pass only the ID and the page's HTML to FileLoadingShow, with no file
        /// record.
        /// </summary>
        private void FailedSendImg(string msgID, string errInfo)
        {
            object res = wbMessage.Document?.InvokeScript("SendFailedImg", new string[] { errInfo });
            wbMessage.Document?.InvokeScript("FileLoadingShow", new string[] { msgID, res.ToString() });
        }

        private void FailedSendFile(string msgID, string fileName, string error)
        {
            object res = wbMessage.Document?.InvokeScript("SendFailedFileInfo", new string[] { fileName, error });
            wbMessage.Document?.InvokeScript("FileLoadingShow", new string[] { msgID, res.ToString() });
        }

        /// <summary>
        /// Clears only the labels; SuffererID and the avatar paths keep their values, and
        /// EffectCode then falls back to the current day plus 10.
        /// </summary>
        public void ClearInfo()
        {
            lblName.Text = "";
            lblClinicalDiagnosis.Text = "";
            lblVisiteDate.Text = "";
            lblEffectDate.Text = "";
            lblSex.Text = "";
            lblAge.Text = "";
        }

        /// <summary>
        /// 患者信息显示
        /// </summary>
        public void SufferInfoShow(string sufferID, string name, string sex, string age, string ageUnit,
            string clinicalDiagnosis, string visiteDate,string effectDate)
        {
            // Sex counts as true only when it equals "男"; the age label joins age and unit as
            // given. GetPhotoPath throws for non-numeric age text when the unit is empty or "岁",
            // after the labels have already been set.
            this.SuffererID = sufferID;
            lblName.Text = name;
            lblClinicalDiagnosis.Text = clinicalDiagnosis;
            lblSex.Text = sex;
            lblEffectDate.Text = effectDate;
            lblVisiteDate.Text = visiteDate;
            lblAge.Text = age + ageUnit;
            CurrentPhotoPath = GetPhotoPath(age, ageUnit, Convert.ToInt32(sex == "男") == 1);

            CurrentPhotoPath = CurrentPhotoPath.Replace(DIR, "");
            PhotoDoctorPath = PhotoDoctorPath.Replace(DIR, "");
        }

        /// <summary>
        /// Runs on every completed document load so the injected styles and scripts are applied to
        /// each page opened by Open.
        /// </summary>
        private void wbMessage_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            SetHead();
        }

        private void SetHead()
        {
            // Only the first style and first script element are handed to HtmlChatFile; pages
            // without them are left as they are.
            HtmlElementCollection styleRoot = wbMessage.Document.GetElementsByTagName("style");
            if (styleRoot.Count > 0)
            {
                HtmlElement root = styleRoot[0];
                HtmlChatFile.SetStyleSheet(root);
            }

            HtmlElementCollection ecsRoot = wbMessage.Document.GetElementsByTagName("script");
            if (ecsRoot.Count > 0)
            {
                HtmlElement root = ecsRoot[0];
                HtmlChatFile.SetScript(root);
            }
        }

        /// <summary>
        /// message is "type|name|temp name|size"; the source URL is FileServer + "FILE/" + temp
        /// name and the target path comes from GetLocalFileName. Any exception, such as too few
        /// fields or an ID resolving outside CHART_FILE, yields false; otherwise the result of
        /// RHPS.Common.Tool.DownLoadFile is returned.
        /// </summary>
        public bool DownFile(string message)
        {
            try
            {
                string[] tmpObjs = message.Split('|');          //文件类型，文件名，文件大小
                string sourName = "";
                sourName = this.FileServer + @"FILE/" + tmpObjs[2];

                string localfileName = GetLocalFileName(tmpObjs[2]);

                return RHPS.Common.Tool.DownLoadFile(sourName, localfileName);
            }
            catch
            {
                return false;
            }
        }
    }
}
