/*
 * Runs the chat tests against a ChatServer.exe process that the fixture launches under mono, with
 * an accounts file written into a fresh temp folder; xUnit shares one fixture, and so one server,
 * across the tests of the class. Tests log TalkClient doctors and patients in and push what their
 * events raise into BlockingCollections. Next drains those collections in arrival order with a
 * ten-second limit, so asynchronous deliveries can be asserted in sequence. Window tests run on
 * the UI thread and call the main window's timer handler by hand. A nested ChatListBox subclass
 * feeds in mouse events directly.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using NormeTra.MIRIVEX.Ctrl;
using NormeTra.MIRIVEX.Protocol.Data;
using NormeTra.MIRIVEX.Talking;
using NormeTra.RHPS;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using RHPS.Tests.Data;
using RHPS.Tests.Main;
using Xunit;

namespace RHPS.Tests.Chat
{
    /// <summary>
    /// Runs the chat stand-in (stubs/ChatServer) for the chat tests on the loopback ports of their settings (App.config).
    /// </summary>
    public class ChatServerFixture : IDisposable
    {
        /// <summary>
        /// int.Parse throws if MIRIVEXServerPort is absent or not a number, which fails the fixture
        /// before any test runs.
        /// </summary>
        public readonly int Port = int.Parse(ConfigurationManager.AppSettings["MIRIVEXServerPort"]);
        /// <summary>
        /// The server's HTTP side is started on the port named in the MIRIVEXFileServer URL, so it
        /// matches that setting.
        /// </summary>
        public readonly int HttpPort = new Uri(ConfigurationManager.AppSettings["MIRIVEXFileServer"]).Port;
        /// <summary>
        /// A GUID in "N" form (32 hex digits, no dashes) gives each fixture its own folder, so runs
        /// share neither accounts nor received files; Dispose deletes it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rhps-chat-" + Guid.NewGuid().ToString("N"));
        private Process server;

        public ChatServerFixture()
        {
            Directory.CreateDirectory(dir);
            // Tab-separated columns: login, password, ID, real name, a 0/1 flag and an expiry
            // date. DoctorLogsIn asserts the first line's ID and name. The expiry is thirty days
            // ahead for "doctor" and yesterday for "old", which the refusal test relies on.
            File.WriteAllText(Path.Combine(dir, "accounts.txt"),
                "doctor\t123456\t100001\t王医生\t0\t" + DateTime.Today.AddDays(30).ToString("yyyy-MM-dd") + "\n" +
                "old\t123456\t100002\t李医生\t1\t" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "\n");
            // Starting in the constructor means the server is up before the first test of the
            // class connects.
            Start();
        }

        /// <summary>
        /// The compiler fills source with this file's path at build time, so the stubs folder is
        /// located three levels above Chat/ in the source tree, not relative to the working
        /// directory.
        /// </summary>
        public void Start([CallerFilePath] string source = "")
        {
            string bin = Path.Combine(Path.GetDirectoryName(source), "..", "..", "..", "stubs", "ChatServer", "bin");
            // Searches every build-configuration folder and takes the most recently written
            // ChatServer.exe; Last throws if none has been built.
            string exe = Directory.GetFiles(bin, "ChatServer.exe", SearchOption.AllDirectories).OrderBy(File.GetLastWriteTime).Last();
            // {1} appears twice: once for the accounts file and once as the -files folder.
            // UseShellExecute must be false to redirect standard output.
            server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}/accounts.txt\" -port {2} -http {3} -files \"{1}\"",
                exe, dir, Port, HttpPort)) { UseShellExecute = false, RedirectStandardOutput = true });
            // The server's first output line is the ready signal, so no test connects before it
            // listens; if the process exits silently, ReadLine returns null and Start returns
            // anyway.
            server.StandardOutput.ReadLine();
        }

        /// <summary>
        /// ConnectStateLogsInAgainAfterTheConnectionDrops calls Stop and then Start. WaitForExit
        /// makes sure the old process has ended before a new one binds the same ports.
        /// </summary>
        public void Stop()
        {
            server.Kill();
            server.WaitForExit();
        }

        public void Dispose()
        {
            Stop();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Each call makes a new, unconnected client; isDoctor chooses the doctor side or the
        /// patient side.
        /// </summary>
        public TalkClient Client(bool isDoctor)
        {
            return new TalkClient(isDoctor);
        }
    }

    /// <summary>
    /// The Ctrl collection keeps this class from running in parallel with the other classes that
    /// share static window and database state.
    /// </summary>
    [Collection("Ctrl")]
    public class ChatTests : IClassFixture<ChatServerFixture>
    {
        private readonly ChatServerFixture server;

        public ChatTests(ChatServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// TryTake waits up to 10000 ms and fails with "nothing arrived" instead of hanging the
        /// run.
        /// </summary>
        private static T Next<T>(BlockingCollection<T> queue)
        {
            T value;
            Assert.True(queue.TryTake(out value, 10000), "nothing arrived");
            return value;
        }

        private TalkClient Doctor()
        {
            TalkClient doctor = server.Client(true);
            // ErrorMessage is the assert's message, so a failed login shows the server's reason.
            Assert.True(doctor.Login("doctor", "123456"), doctor.ErrorMessage);
            return doctor;
        }

        private TalkClient Patient(long id, string name)
        {
            TalkClient patient = server.Client(false);
            // The third argument, 100001, is the ID the accounts file gives the doctor.
            Assert.True(patient.Login(id, name, 100001), patient.ErrorMessage);
            return patient;
        }

        // The main window's timer takes in what its chat client has received, until the condition holds.
        private static void TimerTicksUntil(frmMain frm, Func<bool> done)
        {
            // This runs at most 100 rounds of 100 ms, about ten seconds. It does not assert
            // afterwards, so a timeout surfaces at the caller's next assertion.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(100);
                MainTests.Call(frm, "timerMsgArrived_Tick", null, null);
            }
        }

        [Fact]
        public void APatientsMessageToTheDoctorsOpenChatIsStoredByTheMainWindow()
        {
            // The databases and the admin login are prepared before frmMain is constructed.
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            MainTests.OnUiThread(() =>
            {
                frmMain frm = new frmMain();
                MainTests.Field<TextBox>(frm, "txtLoginName").Text = "doctor";
                MainTests.Field<TextBox>(frm, "txtLoginPwd").Text = "123456";
                MainTests.Call(frm, "btnConnect_Click", null, null);
                TalkClient patient = Patient(200005, "孙七");
                // Items[0] is the list's first group. The patient who just logged in should appear
                // there once a timer tick has taken in the online notice.
                ChatListItem online = MainTests.Field<ChatListBox>(frm, "chatListBox1").Items[0];
                TimerTicksUntil(frm, () => online.SubItems.Count > 0);
                // Double-clicking the entry must bring tbcPrescription to tbpMessage, as the next
                // assert checks.
                MainTests.Call(frm, "chatListBox1_DoubleClickSubItem", null, online.SubItems[0]);
                Assert.Same(MainTests.Field<TabPage>(frm, "tbpMessage"), MainTests.Field<TabControl>(frm, "tbcPrescription").SelectedTab);

                Assert.True(patient.SendMessage(200005, 270101, "还咳嗽"));
                DataTable stored = null;
                // Each tick re-queries up to 20 stored rows for this doctor and patient; stored
                // keeps the last result so the following assert can read it.
                TimerTicksUntil(frm, () => (stored = new MessageDetailBLL().GetMessageDetail("100001", "200005", "", 20)).Rows.Count > 0);
                Assert.Equal("还咳嗽", stored.Rows[0]["MessageInfo"]);
                patient.LoginOut();
                MainTests.Call(frm, "btnLoginOut_Click", null, null);
            });
        }

        [Fact]
        public void DoctorLogsInAndSeesWhichPatientsAreOnline()
        {
            // The patient logs in before the doctor, so the doctor must learn of an
            // already-waiting patient during login.
            TalkClient waiting = Patient(200001, "张三");
            BlockingCollection<string> online = new BlockingCollection<string>();
            TalkClient doctor = server.Client(true);
            // The handler is attached before Login so the notice sent during login is not lost. A
            // bool concatenates as "True" or "False".
            doctor.OnSuffererOnLine += (id, name, onLine) => online.Add(id + name + onLine);
            Assert.True(doctor.Login("doctor", "123456"));
            Assert.True(doctor.HasHandAuthentication);
            Assert.Equal(100001, doctor.DoctorID);
            Assert.Equal("王医生", doctor.RealName);
            Assert.Equal("200001张三True", Next(online));

            TalkClient later = Patient(200002, "李四");
            Assert.Equal("200002李四True", Next(online));
            waiting.LoginOut();
            // The logout notice carries no name, so only the ID and False remain.
            Assert.Equal("200001False", Next(online));
            later.LoginOut();
            doctor.LoginOut();
            Assert.False(doctor.HasHandAuthentication);
        }

        [Fact]
        public void MessagesGoBothWaysBetweenDoctorAndPatient()
        {
            TalkClient doctor = Doctor();
            BlockingCollection<string> toDoctor = new BlockingCollection<string>();
            // The asserts show that EffectDate echoes the second argument of SendMessage.
            doctor.OnMessage += (info, text) => toDoctor.Add(info.Header.SuffererID + ":" + info.EffectDate + ":" + text);
            TalkClient patient = Patient(200003, "王五");
            BlockingCollection<string> toPatient = new BlockingCollection<string>();
            patient.OnMessage += (info, text) => toPatient.Add(info.DoctorID + ":" + text);

            Assert.True(patient.SendMessage(200003, 270101, "头疼三天了"));
            Assert.Equal("200003:270101:头疼三天了", Next(toDoctor));
            Assert.True(doctor.SendMessage(200003, 270101, "多喝水"));
            Assert.Equal("100001:多喝水", Next(toPatient));
            // Sixty copies of one CJK character make 180 bytes in UTF-8, and the whole text must
            // arrive intact.
            string longReply = new string('药', 60);
            Assert.True(doctor.SendMessage(200003, 270101, longReply));
            Assert.Equal("100001:" + longReply, Next(toPatient));
            patient.LoginOut();
            doctor.LoginOut();
        }

        [Fact]
        public void FileSentByAPatientIsFetchedIntoTheChatFolder()
        {
            TalkClient doctor = Doctor();
            BlockingCollection<PD_FileInfo> files = new BlockingCollection<PD_FileInfo>();
            doctor.OnFileInfo += files.Add;
            TalkClient patient = Patient(200004, "赵六");
            // The GUID makes the content unique, so the byte comparison cannot pass on a file left
            // by an earlier run.
            byte[] data = Encoding.UTF8.GetBytes("化验单 " + Guid.NewGuid());

            // The JSON reply carries IsSuccess, Name, Result and Size. Result serves as the assert
            // text on failure and goes into the file notice on success.
            JObject reply = JObject.Parse(Tool.HttpUploadFile(patient.FileServer + "SaveFileHandler.ashx?name=file1&daycode=270101&key="
                + patient.AuthenticationCode, "化验单.txt", data));
            Assert.True((bool)reply["IsSuccess"], (string)reply["Result"]);
            // The notice is pipe-separated: "1", name, Result, size, "F1".
            Assert.True(patient.SendFile(200004, 270101, "1|" + reply["Name"] + "|" + reply["Result"] + "|" + reply["Size"] + "|F1"));
            PD_FileInfo info = Next(files);
            Assert.Equal("化验单.txt", info.Name);
            // A fresh ChatMessageBox aimed at the doctor's file server downloads by the notice
            // string. The file lands at GetLocalFileName(FileID), is compared byte for byte and is
            // then deleted.
            ChatMessageBox box = new ChatMessageBox();
            box.FileServer = doctor.FileServer;
            Assert.True(box.DownFile(info.GetFileInfoString()));
            Assert.Equal(data, File.ReadAllBytes(box.GetLocalFileName(info.FileID)));
            File.Delete(box.GetLocalFileName(info.FileID));
            patient.LoginOut();
            doctor.LoginOut();
        }

        [Fact]
        public void WrongPasswordOrExpiredAccountIsRefused()
        {
            TalkClient doctor = server.Client(true);
            Assert.False(doctor.Login("doctor", "654321"));
            Assert.False(doctor.HasHandAuthentication);
            Assert.Equal("账号或密码错误", doctor.ErrorMessage);
            // Without an authenticated session, sending is refused.
            Assert.False(doctor.SendMessage(200001, 0, "不该发出"));
            // The password is right, but this account's expiry date was yesterday.
            Assert.False(doctor.Login("old", "123456"));
            Assert.Equal("账号已过期", doctor.ErrorMessage);
        }

        [Fact]
        public void ConnectStateLogsInAgainAfterTheConnectionDrops()
        {
            TalkClient doctor = Doctor();
            server.Stop();
            // The loop waits up to 5 s (50 × 100 ms) for the client to notice the dropped
            // connection.
            for (int i = 0; i < 50 && doctor.HasHandAuthentication; i++)
            {
                Thread.Sleep(100);
            }
            Assert.False(doctor.HasHandAuthentication);
            server.Start();
            // After the restart, ConnectState must both reconnect and authenticate again. After
            // LoginOut it returns false.
            Assert.True(doctor.ConnectState());
            Assert.True(doctor.HasHandAuthentication);
            doctor.LoginOut();
            Assert.False(doctor.ConnectState());
        }

        /// <summary>
        /// The subclass reaches the protected mouse handlers; x is fixed at 10 and only y varies.
        /// </summary>
        private class ListBox : ChatListBox
        {
            public void Click(int y)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 10, y, 0));
            }

            public void DoubleClick(int y)
            {
                OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, 10, y, 0));
            }
        }

        [Fact]
        public void DoubleClickOnAPatientOpensHisChatAndStopsTheTwinkle()
        {
            ListBox box = new ListBox();
            ChatListItem online = new ChatListItem("在线患者");
            ChatListItem history = new ChatListItem("历史对话");
            box.Items.Add(online);
            box.Items.Add(history);
            online.SubItems.Add(new ChatListSubItem(1, "张三", ""));
            ChatListSubItem li = new ChatListSubItem(2, "李四", "");
            li.IsTwinkle = true;
            history.SubItems.Add(li);
            ChatListSubItem opened = null;
            box.DoubleClickSubItem += (sender, subItem) => opened = subItem;

            // y 100 falls on the second group's entry. Double-clicking must raise
            // DoubleClickSubItem with li and clear its twinkle.
            box.DoubleClick(100);
            Assert.Same(li, opened);
            Assert.False(li.IsTwinkle);
            // After the click at y 10, the click at y 60 must leave li selected.
            box.Click(10);
            box.Click(60);
            Assert.Same(li, box.SelectSubItem);
        }
    }
}
