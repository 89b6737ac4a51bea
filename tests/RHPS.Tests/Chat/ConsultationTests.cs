/*
 * Drives the main window's online consultation against the fixture's chat server on the UI thread.
 * A frmMain is logged in as the fixture's doctor, and each TalkClient patient records the texts
 * and file names it receives. Until pumps the message loop and the window's timer handler, then
 * asserts the condition. Item finds a patient in group 0 (online) or group 1 (history), and Open
 * double-clicks that entry. The tests cover sending, opening a received file through a script
 * placed first on PATH, paging back through history, and the blinking red unread mark read from
 * rendered pixels. They also cover when that mark clears, and a separate class checks the visit QR
 * code for two doctor IDs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using NormeTra.MIRIVEX.Ctrl;
using NormeTra.MIRIVEX.Talking;
using NormeTra.RHPS;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using RHPS.Tests.Data;
using RHPS.Tests.Main;
using Xunit;

namespace RHPS.Tests.Chat
{
    /// <summary>
    /// The online consultation in the main window, as under Mono: the message view has no browser engine (no Document).
    /// </summary>
    [Collection("Ctrl")]
    public class ConsultationTests : IClassFixture<ChatServerFixture>
    {
        private readonly ChatServerFixture server;

        public ConsultationTests(ChatServerFixture server)
        {
            this.server = server;
        }

        // The main window logged in to the chat stand-in with the fixture's paid account.
        private static frmMain LoggedIn()
        {
            // Each call builds a new window. The databases and admin login are prepared before the
            // constructor runs.
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            frmMain frm = new frmMain();
            MainTests.Field<TextBox>(frm, "txtLoginName").Text = "doctor";
            MainTests.Field<TextBox>(frm, "txtLoginPwd").Text = "123456";
            MainTests.Call(frm, "btnConnect_Click", null, null);
            return frm;
        }

        /// <summary>
        /// Texts and file names go into one collection, so a test can wait for either with
        /// Contains.
        /// </summary>
        private TalkClient Patient(long id, string name, BlockingCollection<string> received)
        {
            TalkClient patient = server.Client(false);
            patient.OnMessage += (info, text) => received.Add(text);
            patient.OnFileInfo += info => received.Add(info.Name);
            Assert.True(patient.Login(id, name, 100001), patient.ErrorMessage);
            return patient;
        }

        // The window's timer and message loop run until the condition holds.
        private static void Until(frmMain frm, Func<bool> done)
        {
            // This allows up to 100 rounds of 100 ms. Because the test holds the UI thread,
            // DoEvents is what lets queued window messages run between ticks.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
                MainTests.Call(frm, "timerMsgArrived_Tick", null, null);
            }
            // Unlike ChatTests.TimerTicksUntil, this fails right here if the condition never held.
            Assert.True(done());
        }

        private static ChatListSubItem Item(ChatListBox list, int group, long id)
        {
            // Returns null when the patient is not in that group; Items[group] throws if the group
            // does not exist.
            return list.Items[group].SubItems.FirstOrDefault(s => s.ID == id);
        }

        private static void Open(frmMain frm, int group, long id)
        {
            ChatListBox list = MainTests.Field<ChatListBox>(frm, "chatListBox1");
            // Online notices arrive asynchronously, so the entry is awaited before the
            // double-click looks it up again.
            Until(frm, () => Item(list, group, id) != null);
            MainTests.Call(frm, "chatListBox1_DoubleClickSubItem", null, Item(list, group, id));
        }

        [Fact]
        public void TheDoctorSendsTextsAPictureAndAFileWhileTheViewShowsNothing()
        {
            BlockingCollection<string> received = new BlockingCollection<string>();
            MainTests.OnUiThread(() =>
            {
                frmMain frm = LoggedIn();
                ChatMessageBox box = MainTests.Field<ChatMessageBox>(frm, "chatMessageBox1");
                // Reading Handle creates the control's window before any message reaches it.
                Assert.NotEqual(IntPtr.Zero, box.Handle);
                TalkClient patient = Patient(200011, "钱九", received);
                Open(frm, 0, 200011);
                TextBox txtSend = MainTests.Field<TextBox>(frm, "txtSend");
                // Each text goes through the Send button. The test then waits for the patient to
                // receive it and checks that the input box was emptied.
                foreach (string text in new[] { "多喝水", "明天复诊" })
                {
                    txtSend.Text = text;
                    MainTests.Call(frm, "btnSend_Click", null, null);
                    Until(frm, () => received.Contains(text));
                    Assert.Equal("", txtSend.Text);
                }
                // Both sent texts must be stored: two rows.
                Assert.Equal(2, new MessageDetailBLL().GetMessageDetail("100001", "200011", "", 20).Rows.Count);

                // An 8×8 blank PNG with a unique name stands in as the picture.
                string picture = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
                using (Bitmap bmp = new Bitmap(8, 8))
                {
                    bmp.Save(picture, ImageFormat.Png);
                }
                // The window's own session key authorises the uploads.
                string key = MainTests.Field<TalkClient>(frm, "docServer").AuthenticationCode;
                // SendFile returns four strings, and info[1] names the local copy, which must
                // equal the source bytes. For the text file, info[0] is the name and info[2] the
                // size as text: "3" for three bytes.
                string[] info = box.SendFile(picture, File.ReadAllBytes(picture), key);
                Assert.Equal(4, info.Length);
                Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(box.GetLocalFileName(info[1])));
                info = box.SendFile("医嘱.txt", new byte[] { 1, 2, 3 }, key);
                Assert.Equal(new[] { "医嘱.txt", "3" }, new[] { info[0], info[2] });
                patient.LoginOut();
                MainTests.Call(frm, "btnLoginOut_Click", null, null);
            });
        }

        [Fact]
        public void AReceivedFileOpensFromTheAddressInThePage()
        {
            // This folder is put first on PATH, so an opener started by the window resolves to the
            // script below.
            string bin = Path.Combine(Path.GetTempPath(), "rhps-open-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            string opened = Path.Combine(bin, "opened");
            // the desktop's opener, recording what it is handed
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s' \"$1\" > '" + opened + "'\n");
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // The script must be executable before the window tries to run it; WaitForExit ensures
            // chmod has finished.
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"").WaitForExit();
            MainTests.OnUiThread(() =>
            {
                frmMain frm = LoggedIn();
                ChatMessageBox box = MainTests.Field<ChatMessageBox>(frm, "chatMessageBox1");
                TalkClient patient = Patient(200012, "吴十", new BlockingCollection<string>());
                // This uploads a single byte, which is why the notice below gives the size as 1.
                JObject reply = JObject.Parse(Tool.HttpUploadFile(patient.FileServer + "SaveFileHandler.ashx?name=file1&daycode=270101&key="
                    + patient.AuthenticationCode, "化验单.txt", new byte[] { 7 }));
                Assert.True(patient.SendFile(200012, 270101, "1|化验单.txt|" + reply["Result"] + "|1|F1"));
                // The test waits until the file message is stored, then opens the patient from
                // group 1.
                Until(frm, () => new MessageDetailBLL().GetMessageDetail("100001", "200012", "", 20).Rows.Count > 0);
                Open(frm, 1, 200012);
                string local = box.GetLocalFileName((string)reply["Result"]);
                // The received file must already be on disk once the chat has been opened.
                Assert.True(File.Exists(local));

                // The handler gets the path with each backslash written as '#'; a path without
                // backslashes passes through unchanged.
                MainTests.Call(frm, "chatMessageBox1_OnOpenFile", local.Replace('\\', '#'), "1", true);
                // The opener runs as a separate process, so its output file is polled for up to 5
                // s.
                for (int i = 0; i < 50 && !File.Exists(opened); i++)
                {
                    Thread.Sleep(100);
                }
                // The opener must have been handed the full path of the local copy.
                Assert.Equal(Path.GetFullPath(local), File.ReadAllText(opened));
                patient.LoginOut();
                MainTests.Call(frm, "btnLoginOut_Click", null, null);
            });
            Directory.Delete(bin, true);
        }

        [Fact]
        public void LoadMoreGivesTheMessagesBeforeTheOldestShown()
        {
            MainTests.OnUiThread(() =>
            {
                frmMain frm = LoggedIn();
                DateTime start = new DateTime(2026, 12, 17, 10, 0, 0);
                // This stores 25 messages, 2 s apart, with Type alternating 0 and 1 (i % 2).
                for (int i = 0; i < 25; i++)
                {
                    new MessageDetailBLL().Insert(new MessageDetail { GU_ID = "m" + i, Type = i % 2, MedicalType = "", MedicalRecordID = "", DoctorID = "100001",
                        SuffererID = "200013", MessageInfo = "第" + i + "条", SendDate = start.AddSeconds(2 * i) });
                }
                // CreateDate is set equal to SendDate on every row, so both dates handed to the
                // query agree with the stored ones.
                AccessSQLHelper.ExecuteNonQuery("UPDATE MessageDetail SET CreateDate = SendDate");
                // the 20 newest are shown; the page holds the oldest one's send and creation dates (seconds included)
                string oldest = start.AddSeconds(10).ToString("yyyy-MM-dd HH:mm:ss");
                DataTable dt = new MessageDetailBLL().GetMessageDetailPre("100001", "200013", "", oldest, oldest, 20);
                // The private EarlierMessage is reached through reflection and given the table and
                // both dates.
                IEnumerable<DataRow> earlier = (IEnumerable<DataRow>)typeof(frmMain).GetMethod("EarlierMessage", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(frm, new object[] { dt, oldest, oldest });
                // Expected are the five messages before message 5, newest first; message 5 itself
                // is excluded.
                Assert.Equal(new[] { "第4条", "第3条", "第2条", "第1条", "第0条" }, earlier.Select(r => r["MessageInfo"].ToString()));
                MainTests.Call(frm, "btnLoginOut_Click", null, null);
            });
        }

        /// <summary>
        /// Renders the list into a 200×200 bitmap and returns true at the first strongly red pixel
        /// (R &gt; 200, G &lt; 100, B &lt; 100); at worst all 40,000 pixels are scanned.
        /// </summary>
        private static bool DrawsRed(ChatListBox list)
        {
            using (Bitmap bmp = new Bitmap(200, 200))
            {
                list.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 200));
                for (int x = 0; x < 200; x++)
                    for (int y = 0; y < 200; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.R > 200 && c.G < 100 && c.B < 100)
                            return true;
                    }
            }
            return false;
        }

        [Fact]
        public void AnUnreadPatientBlinksRedUnderTheNameTheServiceSent()
        {
            MainTests.OnUiThread(() =>
            {
                frmMain frm = LoggedIn();
                ChatListBox list = MainTests.Field<ChatListBox>(frm, "chatListBox1");
                // The list's size matches the bitmap DrawsRed renders into.
                list.Size = new Size(200, 200);
                // 200015, not in PatientInfo, wrote before: at the next login the history lists him by ID until the service names him
                new MessageDetailBLL().Insert(new MessageDetail { GU_ID = "h15", MedicalType = "", MedicalRecordID = "", DoctorID = "100001",
                    SuffererID = "200015", MessageInfo = "上次", SendDate = DateTime.Now.AddDays(-1) });
                // Logging out and back in rebuilds the list from stored history, including the row
                // just inserted.
                MainTests.Call(frm, "btnLoginOut_Click", null, null);
                MainTests.Call(frm, "btnConnect_Click", null, null);
                // With no PatientInfo row, the history entry shows the ID as text.
                Assert.Equal("200015", Item(list, 1, 200015).DisplayName);
                // Once this patient logs in, the name the server reports replaces the ID (asserted
                // below).
                TalkClient earlier = Patient(200015, "冯十二", new BlockingCollection<string>());
                TalkClient patient = Patient(200014, "郑十一", new BlockingCollection<string>());
                Until(frm, () => Item(list, 0, 200014) != null && Item(list, 0, 200015) != null);
                Assert.Equal("冯十二", Item(list, 1, 200015).DisplayName);

                Assert.True(patient.SendMessage(200014, 270101, "在吗"));
                // the window's own timer takes the message in; the mark then turns red, hidden, red again
                for (int i = 0; i < 50 && (Item(list, 1, 200014) == null || !Item(list, 1, 200014).IsTwinkle); i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                Assert.Equal("郑十一", Item(list, 1, 200014).DisplayName);
                // again needs a frame without red followed by a later red frame; up to 30 frames
                // are checked, 100 ms apart. For example, frames red, none, red set hidden on
                // frame 2 and again on frame 3.
                bool hidden = false, again = false;
                for (int i = 0; i < 30 && !again; i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                    bool red = DrawsRed(list);
                    // again is computed before hidden is updated, so a single non-red frame cannot
                    // satisfy both in one step.
                    again = hidden && red;
                    hidden |= !red;
                }
                Assert.True(again, "the unread mark does not blink red");
                earlier.LoginOut();
                patient.LoginOut();
                MainTests.Call(frm, "btnLoginOut_Click", null, null);
            });
        }

        // Each patient's entries in both groups: marked or not.
        private static void Marked(ChatListBox list, long id, bool unread)
        {
            // Both group entries must exist, or Item returns null and the property read throws.
            Assert.Equal(new[] { unread, unread }, new[] { Item(list, 0, id).IsTwinkle, Item(list, 1, id).IsTwinkle });
        }

        [Fact]
        public void BackOnTheChatTabTheOpenPatientIsNoLongerMarked()
        {
            MainTests.OnUiThread(() =>
            {
                frmMain frm = LoggedIn();
                ChatListBox list = MainTests.Field<ChatListBox>(frm, "chatListBox1");
                TabControl tabs = MainTests.Field<TabControl>(frm, "tbcPrescription");
                // Reading Handle creates the tab control's window before its tabs are switched.
                Assert.NotEqual(IntPtr.Zero, tabs.Handle);
                TalkClient patient = Patient(200016, "陈十三", new BlockingCollection<string>());
                TalkClient other = Patient(200017, "褚十四", new BlockingCollection<string>());
                Open(frm, 0, 200016);
                // While patient info is shown, the open patient's new message marks him as unread.
                tabs.SelectedTab = MainTests.Field<TabPage>(frm, "tbpPatientInfo");
                Assert.True(patient.SendMessage(200016, 270101, "药吃完了"));
                Assert.True(other.SendMessage(200017, 270101, "在吗"));
                Until(frm, () => Item(list, 1, 200016) != null && Item(list, 1, 200017) != null);
                Marked(list, 200016, true);

                // Returning to the chat tab clears only the open patient's mark; the other patient
                // stays marked.
                tabs.SelectedTab = MainTests.Field<TabPage>(frm, "tbpMessage");
                Marked(list, 200016, false);
                Marked(list, 200017, true);
                patient.LoginOut();
                other.LoginOut();
                MainTests.Call(frm, "btnLoginOut_Click", null, null);
            });
        }

        [Fact]
        public void APatientWhoComesBackOnlineUnreadIsMarkedInBothGroups()
        {
            MainTests.OnUiThread(() =>
            {
                frmMain frm = LoggedIn();
                ChatListBox list = MainTests.Field<ChatListBox>(frm, "chatListBox1");
                TalkClient patient = Patient(200018, "卫十五", new BlockingCollection<string>());
                Until(frm, () => Item(list, 0, 200018) != null);
                Assert.True(patient.SendMessage(200018, 270101, "头还疼"));
                Until(frm, () => Item(list, 1, 200018) != null);
                patient.LoginOut();
                // After logout the online entry goes away, while the history entry remains.
                Until(frm, () => Item(list, 0, 200018) == null);

                // His message was never read, so on coming back both his online and history
                // entries must be marked.
                patient = Patient(200018, "卫十五", new BlockingCollection<string>());
                Until(frm, () => Item(list, 0, 200018) != null);
                Marked(list, 200018, true);
                patient.LoginOut();
                MainTests.Call(frm, "btnLoginOut_Click", null, null);
            });
        }
    }

    [Collection("Ctrl")]
    public class VisitQRCodeTests
    {
        [Fact]
        public void TheVisitQRImageIsMadeForBothKindsOfDoctor()
        {
            // The static patient is set for QR generation. UserLogin.IsOrganDoctor is read after
            // each DoctorID is assigned, to cover both kinds named by the test.
            UserLogin.CurrentPatient = new PaientPass { PaientID = "261218003001" };
            try
            {
                foreach (long doctor in new[] { 100001L, 200001L })
                {
                    UserLogin.DoctorID = doctor;
                    string url = ConstTool.MIRIVEXUrl + UserLogin.GetVisitFingerQRCode(DateTime.Today.AddDays(10));
                    // The URL must start with the configured local address followed by /Visit/.
                    Assert.StartsWith("http://127.0.0.1:19101/Visit/", url);
                    Assert.NotNull(UserLogin.GetVisitFingerQRImage(url, UserLogin.IsOrganDoctor));
                }
            }
            finally
            {
                // DoctorID is reset so later tests in the collection do not inherit a doctor.
                UserLogin.DoctorID = 0;
            }
        }
    }
}
