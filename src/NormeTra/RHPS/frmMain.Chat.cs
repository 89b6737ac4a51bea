/*
 * Handles the patient chat. One TalkClient, made at first login, raises callbacks that only queue
 * messages and online or offline notices under one lock. timerMsgArrived drains that queue on the
 * UI thread, storing each message and either showing it or marking it unread. Past and online
 * patients sit in two list groups built by AddSuffererItem. Unread flags loaded and cleared at
 * start are written back at exit by SaveChatMessageNotRead. History loads HISTORY_COUNT rows at a
 * time, keyed on the times of the earliest message shown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NormeTra.MIRIVEX.Ctrl;
using NormeTra.MIRIVEX.Protocol.Data;
using NormeTra.MIRIVEX.Talking;
using NormeTra.Net.Unit;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 患者在线反馈：登录在线就诊服务，在线患者列表，与患者收发文字、图片和文件
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// 在线咨询客户端，登录时创建
        /// </summary>
        TalkClient docServer = null;

        /// <summary>
        /// 接收线程收到、尚未在界面处理的消息和上下线通知
        /// </summary>
        readonly List<MessageDetail> msgArrived = new List<MessageDetail>();
        /// <summary>
        /// Patients reported online or offline since the last timer tick; both lists are guarded by
        /// the lock on msgArrived, not by their own.
        /// </summary>
        readonly List<ChatListSubItem> suffererOnLine = new List<ChatListSubItem>();
        readonly List<long> suffererOffLine = new List<long>();

        /// <summary>
        /// 收到未读的消息
        /// </summary>
        readonly List<MessageDetail> msgNotRead = new List<MessageDetail>();

        const int MSG_SEND = 1;     //医生发出
        const int MSG_RECEIVE = 0;  //患者发来
        /// <summary>
        /// Page size for history: the latest 20 messages of a conversation, each load-more step,
        /// and the count passed when listing past patients at login.
        /// </summary>
        const int HISTORY_COUNT = 20;
        /// <summary>
        /// Second-precision format that must match the times the chat page reports back, or
        /// EarlierMessage cannot recognise the row already shown.
        /// </summary>
        const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

        private void frmMainChatInit()
        {
            onLineGroup = new ChatListItem("在线患者");
            historyGroup = new ChatListItem("历史对话");
            chatListBox1.Items.Clear();
            chatListBox1.Items.Add(onLineGroup);
            chatListBox1.Items.Add(historyGroup);
            tbcPrescription.TabPages.Add(tbpMessage);
            chatMessageBox1.SetDoctorPhoto(UserLogin.MIRIVEXUserSex);
            // A resend reuses the bubble's id so SendText can mark that same bubble as sent.
            chatMessageBox1.OnReSend += delegate(string msgID, string msg) { SendText(msgID, msg); };
            chatMessageBox1.OnLoadMore += new ChatMessageBox.LoadMoreHandler(chatMessageBox1_OnLoadMore);
            chatMessageBox1.OnOpenFile += new ChatMessageBox.OpenFileHandler(chatMessageBox1_OnOpenFile);
            SendEnableState(false);
            //上次退出时未读的消息
            foreach (DataRow row in messageDetailBLL.GetNotReadMessageDetail().Rows)
            {
                // Unread messages from the last run go back into msgNotRead, and each sender gets
                // a blinking entry under past conversations.
                msgNotRead.Add(ToMessageDetail(row));
                AddSuffererItem(historyGroup, Converter.StrToLong(row["SufferID"].ToString(), 0), "").IsTwinkle = true;
            }
            // The stored unread flags are cleared only after they are in memory;
            // SaveChatMessageNotRead sets them again at exit for whatever is still unread.
            messageDetailBLL.MarkReadedMsg();
            chatListBox1.HasTwinkle = msgNotRead.Count > 0;
        }

        private void chatMessageBox1_Load(object sender, EventArgs e)
        {
            try
            {
                // The chat page lives in a folder under the program directory, created first so
                // that opening Chat.html there can succeed; failures are only logged.
                string dir = Application.StartupPath + "\\" + ChatMessageBox.DIR;
                Tool.CreatePath(dir);
                chatMessageBox1.Open(dir + "Chat.html");
            }
            catch (Exception ex)
            {
                NormeTra.Net.Unit.NetLog.WriteSystemLog(NormeTra.Net.Unit.LogLevel.Error, "chatMessageBox1_Load:" + ex.Message);
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The client and its three handlers are created once; later logins reuse it, so
                // the handlers are not attached twice.
                if (docServer == null)
                {
                    docServer = new TalkClient(true);
                    docServer.OnMessage += new TalkClient.MessageHandler(docServer_OnMessage);
                    docServer.OnFileInfo += new TalkClient.FileInfoHandler(docServer_OnFileInfo);
                    docServer.OnSuffererOnLine += new TalkClient.SuffererOnLineHandler(docServer_OnSuffererOnLine);
                }
                // A failed login returns from inside the try and skips the cursor reset at the
                // end, so the cursor is restored here first.
                if (!docServer.Login(txtLoginName.Text.Trim(), txtLoginPwd.Text))
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show("登录失败：" + docServer.ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only after a successful login are the account details copied to UserLogin and
                // stored, with the password and expiry date passed through SecurityDES.EncryptTo.
                UserLogin.MIRIVEXUserName = txtLoginName.Text.Trim();
                UserLogin.MIRIVEXUserPwd = txtLoginPwd.Text;
                UserLogin.DoctorID = docServer.DoctorID;
                UserLogin.MIRIVEXRealName = docServer.RealName;
                UserLogin.MIRIVEXUserSex = docServer.Sex;
                UserLogin.MIRIVEXEffectiveDate = docServer.EffectiveDate;
                UserLogin.MIRIVEXAuthenticationCode = docServer.AuthenticationCode;
                UsersRHPSBLL.Instance.SaveMIRIVEXUser(UserLogin.LoginID, UserLogin.MIRIVEXUserName, UserLogin.MIRIVEXRealName, SecurityDES.EncryptTo(UserLogin.MIRIVEXUserPwd),
                    UserLogin.DoctorID, UserLogin.UseType, SecurityDES.EncryptTo(UserLogin.MIRIVEXEffectiveDate.ToString("yyyy-MM-dd")), UserLogin.MIRIVEXUserSex);
                UsersRHPSBLL.Instance.SaveMIRIVEXAuthenticationCode(UserLogin.LoginID, UserLogin.MIRIVEXAuthenticationCode, UserLogin.TKey);
                chatMessageBox1.FileServer = docServer.FileServer;
                chatMessageBox1.SetDoctorPhoto(UserLogin.MIRIVEXUserSex);
                btnConnect.Enabled = false;
                btnLoginOut.Enabled = true;
                lblLastLoginDate.Text = "有效日期：" + UserLogin.MIRIVEXEffectiveDate.ToString("yyyy-MM-dd");
                //历史对话的患者
                foreach (DataRow row in messageDetailBLL.GetHistoryMessageSufferer(DateTime.Now.AddDays(1), HISTORY_COUNT, UserLogin.DoctorID).Rows)
                {
                    // Past conversation partners are listed up to tomorrow, so today is included;
                    // AddSuffererItem skips patients already listed.
                    AddSuffererItem(historyGroup, Converter.StrToLong(row["SufferID"].ToString(), 0), "");
                }
                timerMsgArrived.Enabled = true;
                // Sending opens at once only if a patient was already chosen before login.
                SendEnableState(!string.IsNullOrEmpty(chatMessageBox1.SuffererID));
                // This check runs last, so an expired account is logged out again at once.
                UseMIRIVEXTimeOver();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor = Cursors.Default;
        }

        private void btnLoginOut_Click(object sender, EventArgs e)
        {
            // The client is kept, not cleared, so the next login reuses it with its handlers.
            if (docServer != null)
            {
                docServer.LoginOut();
            }
            // Stopping the timer leaves any notices still queued for the first tick after the next
            // login.
            timerMsgArrived.Enabled = false;
            onLineGroup.SubItems.Clear();
            LoginOutHistorySuffererAll();
            btnConnect.Enabled = true;
            btnLoginOut.Enabled = false;
            SendEnableState(false);
        }

        /// <summary>
        /// 在线账号到期检查：即将到期时提示，过期后下线
        /// </summary>
        private void UseMIRIVEXTimeOver()
        {
            // State 1 only relabels the expiry date; state 2 logs out and warns; any other value
            // changes nothing here.
            int state = UserLogin.MIRIVEXEffectDateOverState();
            if (state == 1)
            {
                lblLastLoginDate.Text = "即将到期：" + UserLogin.MIRIVEXEffectiveDate.ToString("yyyy-MM-dd");
            }
            else if (state == 2)
            {
                btnLoginOut_Click(null, null);
                lblLastLoginDate.Text = "已过期：" + UserLogin.MIRIVEXEffectiveDate.ToString("yyyy-MM-dd");
                MessageBox.Show("在线账号已过期，请续费后再登录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnRegDoctor_Click(object sender, EventArgs e)
        {
            OpenMIRIVEXPage("MIRIVEXRegUrl");
        }

        private void lnkMIRIVEX_Click(object sender, EventArgs e)
        {
            OpenMIRIVEXPage("MIRIVEXIntroUrl");
        }

        private void lnkMIRIVEXUse_Click(object sender, EventArgs e)
        {
            OpenMIRIVEXPage("MIRIVEXUseUrl");
        }

        /// <summary>
        /// 打开在线服务网页（网址取程序配置）
        /// </summary>
        private void OpenMIRIVEXPage(string key)
        {
            try
            {
                // The address is read from the app settings by key; any exception from opening it
                // is shown to the user.
                OpenWithShell(ConfigurationManager.AppSettings[key]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 用系统关联的程序打开文件、文件夹或网址；Mono在Windows以外不转交桌面，交给xdg-open
        /// </summary>
        private static void OpenWithShell(string path)
        {
            // On Unix the path is quoted so that xdg-open receives it as one argument even when it
            // has spaces.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + path + "\"");
            }
            else
            {
                Process.Start(path);
            }
        }

        /// <summary>
        /// 发送按钮可用状态
        /// </summary>
        private void SendEnableState(bool state)
        {
            // The four controls change together here, so SendFile can test btnImgSend alone.
            txtSend.Enabled = btnSend.Enabled = btnImgSend.Enabled = btnFile.Enabled = state;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSend.Text.Trim()) || string.IsNullOrEmpty(chatMessageBox1.SuffererID))
            {
                return;
            }
            // The id only ties the shown bubble to SendSucceed or a resend; it is the time of day
            // as six digits, for example 143005 at 14:30:05.
            string msgID = DateTime.Now.ToString("HHmmss");
            // The bubble appears before the send; if sending fails it stays unconfirmed and can be
            // resent with the same id.
            chatMessageBox1.SendShow(msgID, txtSend.Text, DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            SendText(msgID, txtSend.Text);
            txtSend.Clear();
        }

        /// <summary>
        /// 发送文字并保存
        /// </summary>
        private void SendText(string msgID, string msg)
        {
            // Patient id and effect code come from the chat page as strings and are converted; the
            // message is stored and the bubble confirmed only when the client reports success.
            if (docServer.SendMessage(Converter.StrToLong(chatMessageBox1.SuffererID, 0), Converter.StrToInt(chatMessageBox1.EffectCode, 0), msg))
            {
                SaveMessage(chatMessageBox1.SuffererID, msg, MSG_SEND, 0, DateTime.Now);
                chatMessageBox1.SendSucceed(msgID);
            }
        }

        private void btnImgSend_Click(object sender, EventArgs e)
        {
            SendFile("图片(*.jpg;*.jpeg;*.png;*.gif;*.bmp)|*.jpg;*.jpeg;*.png;*.gif;*.bmp");
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            SendFile("所有文件(*.*)|*.*");
        }

        /// <summary>
        /// 上传文件到文件服务器，再通知患者
        /// </summary>
        private void SendFile(string filter)
        {
            // btnImgSend stands for all the send controls, which SendEnableState toggles together.
            if (!btnImgSend.Enabled || string.IsNullOrEmpty(chatMessageBox1.SuffererID))
            {
                return;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = filter;
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The whole file is read into memory and uploaded through the chat page; any
                // result other than four returned parts means nothing is sent to the patient.
                string[] info = chatMessageBox1.SendFile(ofd.FileName, File.ReadAllBytes(ofd.FileName), docServer.AuthenticationCode);
                if (info.Length == 4)
                {
                    // Class 4 marks images and 1 marks other files; the class leads the message,
                    // so an image becomes "4|" followed by the four upload parts joined with '|',
                    // and it is saved as the info type.
                    int fileClass = Tool.IsImgFile(ofd.FileName) ? 4 : 1;
                    string fileInfo = string.Format("{0}|{1}|{2}|{3}|{4}", fileClass, info[0], info[1], info[2], info[3]);
                    if (docServer.SendFile(Converter.StrToLong(chatMessageBox1.SuffererID, 0), Converter.StrToInt(chatMessageBox1.EffectCode, 0), fileInfo))
                    {
                        SaveMessage(chatMessageBox1.SuffererID, fileInfo, MSG_SEND, fileClass, DateTime.Now);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both callbacks only build a message and queue it, leaving database and display work to
        /// the UI timer; text gets the local arrival time, files the date sent with them.
        /// </summary>
        private void docServer_OnMessage(PD_WebChartInfo info, string message)
        {
            Arrived(info.Header.SuffererID, message, 0, DateTime.Now);
        }

        private void docServer_OnFileInfo(PD_FileInfo info)
        {
            Arrived(info.Header.SuffererID, info.GetFileInfoString(), (int)info.FileClass, Converter.StrToDateTime(info.SendDate));
        }

        private void Arrived(long suffererID, string message, int infoType, DateTime sendDate)
        {
            MessageDetail msg = NewMessage(suffererID.ToString(), message, MSG_RECEIVE, infoType, sendDate);
            // The lock on msgArrived also guards the two presence lists, so one snapshot in the
            // tick sees all three together.
            lock (msgArrived)
            {
                msgArrived.Add(msg);
            }
        }

        private void docServer_OnSuffererOnLine(long suffererID, string name, bool onLine)
        {
            lock (msgArrived)
            {
                if (onLine)
                {
                    suffererOnLine.Add(new ChatListSubItem(suffererID, name, ""));
                }
                else
                {
                    suffererOffLine.Add(suffererID);
                }
            }
        }

        /// <summary>
        /// 在界面线程中处理收到的消息和患者上下线
        /// </summary>
        private void timerMsgArrived_Tick(object sender, EventArgs e)
        {
            // Copying and clearing under the lock keeps it short; saving and drawing happen after
            // it is released, so callbacks are not held up by the database or the UI.
            MessageDetail[] msgs;
            ChatListSubItem[] onLines;
            long[] offLines;
            lock (msgArrived)
            {
                msgs = msgArrived.ToArray();
                onLines = suffererOnLine.ToArray();
                offLines = suffererOffLine.ToArray();
                msgArrived.Clear();
                suffererOnLine.Clear();
                suffererOffLine.Clear();
            }
            // Arrivals are handled before departures and both before messages, so a patient who
            // came and went within one tick ends up removed, and messages can flag an entry that
            // was just added.
            foreach (ChatListSubItem item in onLines)
            {
                //历史对话中的这位患者也用服务发来的名字；有未读消息的，在线患者中同样标记
                string name = AddSuffererItem(onLineGroup, item.ID, item.DisplayName).DisplayName;
                // Passing whether unread messages exist both sets and clears the blink on the
                // online entry.
                FindSuffererItem(onLineGroup, item.ID.ToString(), msgNotRead.Any(m => m.SuffererID == item.ID.ToString()));
                foreach (ChatListSubItem history in historyGroup.SubItems.Where(s => s.ID == item.ID))
                {
                    history.DisplayName = name;
                }
            }
            foreach (long id in offLines)
            {
                ChatListSubItem item = onLineGroup.SubItems.FirstOrDefault(s => s.ID == id);
                if (item != null)
                {
                    onLineGroup.SubItems.Remove(item);
                }
            }
            foreach (MessageDetail msg in msgs)
            {
                // Every received message is stored, whether it is shown now or not.
                messageDetailBLL.Insert(msg);
                // A message is shown at once only when it belongs to the open conversation and the
                // chat tab is in front; otherwise it counts as unread and the patient's list
                // entries blink.
                if (msg.SuffererID == chatMessageBox1.SuffererID && tbcPrescription.SelectedTab == tbpMessage)
                {
                    try
                    {
                        // A display failure is only logged, because the message is already saved.
                        ShowMessage(msg, false);
                        chatMessageBox1.PlaySound();
                    }
                    catch (Exception ex)
                    {
                        NetLog.WriteSystemLog(LogLevel.Error, "timerMsgArrived_Tick:" + ex.Message);
                    }
                }
                else
                {
                    msgNotRead.Add(msg);
                    AddSuffererItem(historyGroup, Converter.StrToLong(msg.SuffererID, 0), "").IsTwinkle = true;
                    FindSuffererItem(onLineGroup, msg.SuffererID, true);
                }
            }
            chatListBox1.HasTwinkle = msgNotRead.Count > 0;
        }

        /// <summary>
        /// 双击患者打开对话
        /// </summary>
        private void chatListBox1_DoubleClickSubItem(object sender, ChatListSubItem subItem)
        {
            try
            {
                chatListBox1.SelectSubItem = subItem;
                string pid = subItem.ID.ToString();
                DataTable dt = patientInfoBLL.GetPatientInfoByID(pid);
                // A patient in the local records is shown with the stored name, sex, age and
                // LoginDate, a stored true sex meaning 男; otherwise the list name is shown with
                // placeholder sex 男 and age 0 岁.
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    chatMessageBox1.SufferInfoShow(pid, row["Name"].ToString(), Converter.StrToBool(row["Sex"].ToString(), false) ? "男" : "女",
                        row["Age"].ToString(), row["AgeUnit"].ToString(), "", Convert.ToDateTime(row["LoginDate"]).ToString("yyyy-MM-dd"), "");
                }
                else
                {
                    chatMessageBox1.SufferInfoShow(pid, subItem.DisplayName, "男", "0", "岁", "", "", "");
                }
                // With the chat tab in front, later arrivals for this patient are shown directly
                // by the timer instead of counting as unread.
                tbcPrescription.SelectedTab = tbpMessage;
                LoadHistoryMessage();
                // Sending is allowed only with a client whose HasHandAuthentication is set.
                SendEnableState(docServer != null && docServer.HasHandAuthentication);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 当前患者的历史对话，再显示其未读消息
        /// </summary>
        private void LoadHistoryMessage()
        {
            if (string.IsNullOrEmpty(chatMessageBox1.SuffererID))
            {
                return;
            }
            try
            {
                // The page is reset before the latest HISTORY_COUNT messages are drawn into it.
                chatMessageBox1.ReOpen();
                DataTable dt = messageDetailBLL.GetMessageDetail(UserLogin.DoctorID.ToString(), chatMessageBox1.SuffererID, "", HISTORY_COUNT);
                ShowEarlierMessage(dt.Rows.Cast<DataRow>());
                // A full page suggests older messages exist: 20 rows show load-more, 19 do not.
                if (dt.Rows.Count >= HISTORY_COUNT)
                {
                    chatMessageBox1.LoadMoreShow();
                }
            }
            catch (Exception ex)
            {
                NetLog.WriteSystemLog(LogLevel.Error, "LoadHistoryMessage:" + ex.Message);
            }
            // This runs even if loading failed: opening a conversation marks all its queued
            // messages read and stops its blinking in both groups.
            msgNotRead.RemoveAll(m => m.SuffererID == chatMessageBox1.SuffererID);
            FindSuffererItem(onLineGroup, chatMessageBox1.SuffererID, false);
            FindSuffererItem(historyGroup, chatMessageBox1.SuffererID, false);
            chatListBox1.HasTwinkle = msgNotRead.Count > 0;
        }

        private void chatMessageBox1_OnLoadMore(string sdatetime, string rdatetime)
        {
            // The page passes the send and create times of the earliest message shown; the query
            // returns up to HISTORY_COUNT rows including that one.
            DataTable dt = messageDetailBLL.GetMessageDetailPre(UserLogin.DoctorID.ToString(), chatMessageBox1.SuffererID, "", sdatetime, rdatetime, HISTORY_COUNT);
            ShowEarlierMessage(EarlierMessage(dt, sdatetime, rdatetime));
            // The test uses the unfiltered count, so a full page keeps load-more visible.
            if (dt.Rows.Count < HISTORY_COUNT)
            {
                chatMessageBox1.LoadMoreHide();
            }
        }

        /// <summary>
        /// 最早显示的一条（页面记下它的发送、创建时间）之前的消息：查询含这一条本身，略去
        /// </summary>
        private IEnumerable<DataRow> EarlierMessage(DataTable dt, string sdatetime, string rdatetime)
        {
            // A row is dropped only when both its times, formatted with DATE_FORMAT, equal the
            // page's strings; every other row is kept.
            return dt.Rows.Cast<DataRow>().Where(row => Convert.ToDateTime(row["SendDate"]).ToString(DATE_FORMAT) != sdatetime
                || Convert.ToDateTime(row["CreateDate"]).ToString(DATE_FORMAT) != rdatetime);
        }

        /// <summary>
        /// 按时间倒序逐条显示在已显示的消息之上，带发送、创建时间（加载更多据此查询更早的消息）
        /// </summary>
        private void ShowEarlierMessage(IEnumerable<DataRow> rows)
        {
            foreach (DataRow row in rows)
            {
                // Times go to the page in DATE_FORMAT so that it can hand them back to the
                // load-more query.
                string type = row["InfoType"].ToString();
                string sendDate = Convert.ToDateTime(row["SendDate"]).ToString(DATE_FORMAT);
                string createDate = Convert.ToDateTime(row["CreateDate"]).ToString(DATE_FORMAT);
                if (Converter.StrToInt(row["Type"].ToString(), 0) == MSG_SEND)
                {
                    chatMessageBox1.MoreDoctor(row["MessageInfo"].ToString(), sendDate, createDate, type);
                }
                else
                {
                    // A received file, meaning any non-zero InfoType, is downloaded before it is
                    // added; rows the doctor sent are not downloaded.
                    if (Converter.StrToInt(type, 0) != 0)
                    {
                        chatMessageBox1.DownFile(row["MessageInfo"].ToString());
                    }
                    chatMessageBox1.MoreSuffer(row["MessageInfo"].ToString(), sendDate, createDate, type);
                }
            }
        }

        private void chatMessageBox1_OnOpenFile(string fileName, string type, bool isOpenFile)
        {
            try
            {
                //页面中的文件地址是本地路径，“\”记为“#”
                string local = Path.GetFullPath(fileName.Replace('#', '\\'));
                // For example "files#a.jpg" becomes the full path of files\a.jpg under the current
                // directory; isOpenFile opens that file, otherwise its folder.
                OpenWithShell(isOpenFile ? local : Path.GetDirectoryName(local));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 退出时保存未读的消息
        /// </summary>
        private void SaveChatMessageNotRead()
        {
            // The unread flag is set back on each message still unread, by its GU_ID, undoing for
            // those rows the clear done at start-up.
            foreach (MessageDetail msg in msgNotRead)
            {
                messageDetailBLL.MarkNotReadMsg(msg.GU_ID);
            }
            msgNotRead.Clear();
        }

        private void ShowMessage(MessageDetail msg, bool isHistory)
        {
            // Live messages show minutes only, unlike the second-precision history times.
            string sendDate = msg.SendDate.ToString("yyyy-MM-dd HH:mm");
            // A non-zero InfoType means a file: the doctor's files go right with the doctor photo,
            // while patient files are downloaded and go left; text is split by direction the same
            // way.
            if (msg.InfoType != 0)
            {
                if (msg.Type == MSG_SEND)
                    chatMessageBox1.RightShowFile(msg.MessageInfo, chatMessageBox1.PhotoDoctorPath, sendDate, sendDate, isHistory);
                else
                {
                    chatMessageBox1.DownFile(msg.MessageInfo);
                    chatMessageBox1.LeftShowFile(msg.MessageInfo, chatMessageBox1.CurrentPhotoPath, sendDate, sendDate, isHistory);
                }
            }
            else if (msg.Type == MSG_SEND)
            {
                chatMessageBox1.SendShow(msg.MessageInfo, sendDate);
            }
            else
            {
                chatMessageBox1.ReceiveShow(msg.MessageInfo, sendDate, msg.GU_ID);
            }
        }

        private void SaveMessage(string suffererID, string message, int type, int infoType, DateTime sendDate)
        {
            messageDetailBLL.Insert(NewMessage(suffererID, message, type, infoType, sendDate));
        }

        private MessageDetail NewMessage(string suffererID, string message, int type, int infoType, DateTime sendDate)
        {
            MessageDetail msg = new MessageDetail();
            // Each new message gets a fresh 32-hex-digit id without hyphens; ToMessageDetail
            // overwrites it with the stored one.
            msg.GU_ID = Guid.NewGuid().ToString("N");
            msg.DoctorID = UserLogin.DoctorID.ToString();
            msg.SuffererID = suffererID;
            // Chat messages are not tied to a medical record, so both fields stay empty.
            msg.MedicalRecordID = "";
            msg.MedicalType = "";
            msg.MessageInfo = message;
            msg.Type = type;
            msg.InfoType = infoType;
            msg.SendDate = sendDate;
            return msg;
        }

        private MessageDetail ToMessageDetail(DataRow row)
        {
            // Stored types are reduced modulo 50 before use, so 51 becomes 1 (MSG_SEND) and 50
            // becomes 0 (MSG_RECEIVE).
            MessageDetail msg = NewMessage(row["SufferID"].ToString(), row["MessageInfo"].ToString(), Converter.StrToInt(row["Type"].ToString(), 0) % 50,
                Converter.StrToInt(row["InfoType"].ToString(), 0), Convert.ToDateTime(row["SendDate"]));
            // Keeping the stored GU_ID lets MarkNotReadMsg at exit reach the same row.
            msg.GU_ID = row["GU_ID"].ToString();
            return msg;
        }

        /// <summary>
        /// 分组中找患者，没有则加入
        /// </summary>
        private ChatListSubItem AddSuffererItem(ChatListItem group, long id, string name)
        {
            // An existing entry is returned unchanged, whatever name is passed.
            ChatListSubItem item = group.SubItems.FirstOrDefault(s => s.ID == id);
            if (item == null)
            {
                DataTable dt = patientInfoBLL.GetPatientInfoByID(id.ToString());
                //头像与对话框中的相同
                string photo = chatMessageBox1.GetPhotoPath("0", "岁", true);
                // A new entry takes its name from the local record first, then the passed name,
                // then the online group, then the id itself; for example, unknown patient 1001
                // shows as "1001".
                if (dt.Rows.Count > 0)
                {
                    name = dt.Rows[0]["Name"].ToString();
                    // With a local record the photo is chosen by age, age unit and sex; otherwise
                    // the default for age 0 in 岁 with sex true is used.
                    photo = chatMessageBox1.GetPhotoPath(Converter.StrToInt(dt.Rows[0]["Age"].ToString(), 0).ToString(), dt.Rows[0]["AgeUnit"].ToString(), Converter.StrToBool(dt.Rows[0]["Sex"].ToString(), false));
                }
                else if (string.IsNullOrEmpty(name))
                {
                    //不在患者信息中：用在线列表中服务发来的名字
                    name = onLineGroup.SubItems.Where(s => s.ID == id).Select(s => s.DisplayName).FirstOrDefault();
                }
                item = new ChatListSubItem(id, string.IsNullOrEmpty(name) ? id.ToString() : name, Application.StartupPath + "\\" + ChatMessageBox.DIR + photo);
                group.SubItems.Add(item);
            }
            return item;
        }

        private void FindSuffererItem(ChatListItem group, string id, bool twinkle)
        {
            // Entries are matched by the string form of the id, and a missing entry is simply
            // skipped.
            ChatListSubItem item = group.SubItems.FirstOrDefault(s => s.ID.ToString() == id);
            if (item != null)
            {
                item.IsTwinkle = twinkle;
            }
        }
    }
}
