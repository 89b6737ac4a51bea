/*
 * Drives the main window, frmMain, through its private handlers and menu items, one scenario per
 * fact: the status timer, the exit question, Delete on today's patient list, the saving notice,
 * opening help, and importing an old database twice. MessageBoxes and Idle are the shared helpers.
 * MessageBoxes answers the modal boxes that a blocking call opens, and Idle pumps the message loop
 * so timers and deferred work can run. Each fact first calls JetDatabases.Local, and all window
 * work goes through OnUiThread. The "Ctrl" collection keeps xUnit from running these facts in
 * parallel with others in that collection, which matters because they share Application.OpenForms
 * and process-wide settings such as environment variables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NormeTra.RHPS;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Ctrl;
using RHPS.Tests.Data;
using Xunit;
using static RHPS.Tests.Main.MainTests;

namespace RHPS.Tests.Main
{
    /// <summary>The main window's status timer, saving notice, help, 退出 and Delete on its patient list, as they run under Mono.</summary>
    [Collection("Ctrl")]
    public class MainWindowMenuTests
    {
        // Runs the action on the window's thread while a timer answers each message box it opens; returns their titles.
        private static List<string> MessageBoxes(Action action, DialogResult answer = DialogResult.Cancel)
        {
            List<string> seen = new List<string>();
            // The closer is a Windows Forms timer, so its Tick is raised by whatever loop is
            // pumping messages on this thread. A modal message box runs its own loop, so the tick
            // still fires while action() is blocked inside the box.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += delegate
            {
                // Boxes are matched by the runtime type name MessageBoxForm rather than by a
                // public type. ToList takes a copy because answering a box closes it and changes
                // OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    seen.Add(box.Text);
                    // Setting DialogResult on a modal form ends its dialog loop, so the call that
                    // opened the box returns with this answer.
                    box.DialogResult = answer;
                }
            };
            closer.Start();
            action();
            // Stopped as soon as the action returns, so that boxes opened by later steps are not
            // answered with this call's answer.
            closer.Stop();
            return seen;
        }

        // Lets the window's thread handle its messages for the given time.
        private static void Idle(int milliseconds)
        {
            // Uses the wall clock, so Idle(2000) runs roughly 40 rounds of DoEvents followed by a
            // 50 ms sleep. The sleep keeps the loop from spinning.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                // DoEvents handles pending messages, including ticks of Windows Forms timers such
                // as the one that closes the saving notice.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void TheStatusTimerShowsNoErrorWhenNoChatClientIsLoggedIn()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = NewMainWindow();
                Field<Button>(frm, "btnConnect").Enabled = false;   // as while a modal dialog is open under Mono
                // The tick handler is called directly with a null sender. The assertion is that no
                // message box opened at all, whatever answer MessageBoxes would have given.
                Assert.Empty(MessageBoxes(() => Call(frm, "tmrStatic_Tick", null, EventArgs.Empty)));
            });
        }

        [Fact]
        public void ExitAsksAndClosesTheProgramOnlyOnOk()
        {
            JetDatabases.Local();
            // The results are kept in outer variables because the assertions run after OnUiThread
            // returns, once the message loop has ended.
            List<string> cancelled = null, confirmed = null;
            bool keptOnCancel = false;
            OnUiThread(() =>
            {
                // Logged in through the login window, which stays open hidden behind the main window.
                SplashFrm login = new SplashFrm();
                // The work runs in Shown, so the loop started by Application.Run is already
                // pumping when the menu clicks open their message boxes.
                login.Shown += delegate
                {
                    ((Button)login.AcceptButton).PerformClick();   // admin, empty password
                    // Single fails the test here if the login opened no main window or more than
                    // one.
                    frmMain frm = Application.OpenForms.OfType<frmMain>().Single();
                    ToolStripMenuItem exit = Field<ToolStripMenuItem>(frm, "tsmExit");
                    // With the default answer Cancel, exactly one 提示 box is expected, and the
                    // window must still be visible afterwards.
                    cancelled = MessageBoxes(exit.PerformClick);
                    keptOnCancel = frm.Visible;
                    // With OK the program closes. Only the first title is checked, so any boxes
                    // that open later on the way out do not affect the result.
                    confirmed = MessageBoxes(exit.PerformClick, DialogResult.OK);
                };
                Application.Run(login);   // returns once both windows are closed
                // Cleared once Run has returned, so later facts in the collection start with
                // AccessDataBase.IsExit false.
                AccessDataBase.IsExit = false;
            });
            Assert.Equal(new[] { "提示" }, cancelled);
            Assert.True(keptOnCancel);
            Assert.Equal("提示", confirmed.First());
        }

        [Fact]
        public void DeleteOnTodaysPatientsDeletesOnlyAConfirmedPatientWithoutPrescriptions()
        {
            JetDatabases.Local();
            // Two patients registered today: 张三 as P0001 and 李四 as P0002.
            foreach (string name in new[] { "张三", "李四" })
                new PatientInfoBLL().Insert(new PatientInfo { ID = name == "张三" ? "P0001" : "P0002", Name = name, AgeUnit = "岁", Age = 30, LoginDate = DateTime.Now.Date, Nation = "汉族", PersonID = "", HealthyID = "", Address = "", Telephone = "" });
            // Only P0001 gets a prescription, R0001, so only 张三 should be refused.
            new PrescriptionInfoBLL().Insert(new PrescriptionInfo { ID = "R0001", PatientID = "P0001", MID = "", MedicalRecordID = "", RecordType = 1, SubjectType = "", FeesType = "0", PrescriptionType = "普通", InjectionType = "", ClinicalDiagnosis = "", Remark = "", PrescriptionDate = DateTime.Today, PrescribingDoctor = "", ReviewDoctor = "", Formal = "", AllocateDruggist = "", ReviewDruggist = "", DruggistSender = "", Recipes = 1, EffectiveCode = "", Cost = 0f });
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = NewMainWindow();
                frm.Show();
                DataGridView today = Field<DataGridView>(frm, "dgvToday");
                // Selects exactly one row by name, then invokes the protected
                // DataGridView.OnKeyDown with Keys.Delete through reflection. This raises the
                // grid's KeyDown as a key press would, without the grid needing focus.
                Func<string, DialogResult, List<string>> delete = (name, answer) =>
                {
                    today.ClearSelection();
                    // Single throws if the name is missing or appears twice, so each delete acts
                    // on exactly one patient.
                    today.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Name"].Value.ToString() == name).Selected = true;
                    MethodInfo keyDown = typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                    return MessageBoxes(() => keyDown.Invoke(today, new object[] { new KeyEventArgs(Keys.Delete) }), answer);
                };
                // Names are sorted so the comparisons do not depend on the grid's row order.
                Func<string[]> names = () => today.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value.ToString()).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "提示" }, delete("张三", DialogResult.Yes));   // 已存在处方记录，不能删除！
                // Answering No to the question for 李四 must leave both names in the list.
                Assert.Equal(new[] { "提示" }, delete("李四", DialogResult.No));
                Assert.Equal(new[] { "张三", "李四" }.OrderBy(n => n), names());
                // Answering Yes now deletes 李四, so only 张三 is left in the grid.
                Assert.Equal(new[] { "提示" }, delete("李四", DialogResult.Yes));
                Assert.Equal(new[] { "张三" }, names());
                // The database is checked as well: only P0001 remains in PatientInfo, and 张三's row
                // was not touched.
                Assert.Equal(new[] { "P0001" }, AccessSQLHelper.ExecuteDataTable("select ID from PatientInfo").Rows.Cast<DataRow>().Select(r => r["ID"]));
            });
        }

        [Fact]
        public void TheSavingNoticeClosesAfterASave()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                // NewVisit is given the name of the prescription tab page to work on.
                frmMain frm = NewVisit("tbpMdcPrescription");
                MdcPrescriptionView view = Field<MdcPrescriptionView>(frm, "mdcPrescriptionView");
                view.txtName.Text = "张三";
                view.mdcPrescriptionRow1.NameMdc = "阿莫西林胶囊";
                view.mdcPrescriptionRow1.Count = "2";
                // SaveAll is called with true. Any boxes it opens are closed with Cancel, and
                // their titles are ignored.
                MessageBoxes(() => Call(frm, "SaveAll", true));
                // The notice is closed through window messages, so the loop must run for a while
                // before the check.
                Idle(2000);
                // A non-empty lblID shows that the save happened. After that, no frmCurrentState
                // may still be open.
                Assert.NotEmpty(view.lblID.Text);
                Assert.Empty(Application.OpenForms.OfType<frmCurrentState>());
            });
        }

        [Fact]
        public void HelpOpensTheHelpFileBesideTheProgram()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            // A unique folder per run. The trailing slash lets later paths be formed by plain
            // concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "rhps-help-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            // The viewer is a shell script that writes its first argument into a file named
            // opened, so the test can see which file help asked to open.
            File.WriteAllText(dir + "viewer", "#!/bin/sh\necho \"$1\" > " + dir + "opened\n");
            // chmod makes the script executable. WaitForExit ensures this is done before the
            // handler can start the script.
            System.Diagnostics.Process.Start("chmod", "+x " + dir + "viewer").WaitForExit();
            // The fact relies on the help handler launching the program named by MONO_HELP_VIEWER
            // with the help file as its argument.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", dir + "viewer");
            try
            {
                OnUiThread(() => Call(NewMainWindow(), "tsmiHelp_Click", null, EventArgs.Empty));
                // The viewer runs as a separate process, so the test polls up to 50 times at 100
                // ms, about five seconds, for the file. The extra 200 ms lets the write finish.
                for (int i = 0; i < 50 && !File.Exists(dir + "opened"); i++) Thread.Sleep(100);
                Thread.Sleep(200);
                // The viewer must receive the bare file name, not a full path.
                Assert.Equal("RHPS_Help.chm", File.ReadAllText(dir + "opened").Trim());
                // The .chm beside the test host is read as ASCII text, just to confirm it contains
                // the welcome page's path.
                string chm = Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RHPS_Help.chm")));
                Assert.Contains("/WelcomeRHPSHelp.htm", chm);
            }
            finally
            {
                // The finally block removes the variable and the folder even when an assertion
                // fails, so later facts do not launch the script.
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AnOldDatabaseImportedTwiceAddsEachRowOnce()
        {
            // The old database: a copy of a program database with a base parameter, a patient, a record and a
            // prescription whose two lines carry no drug ID (drugs typed by hand), all as the DALs write them.
            JetDatabases.Local();
            // Takes the second ';'-separated item of the connection string and strips "Data
            // Source=". For example, "Provider=X;Data Source=/tmp/a.mdb" yields "/tmp/a.mdb". This
            // only works while Data Source is the second item.
            Func<string> localFile = () => AccessSQLHelper.ConnectionStringLocalTransaction.Split(';')[1].Substring("Data Source=".Length);
            // old keeps the path of the first database, which the inserts below fill and which is
            // later imported from.
            string old = localFile();
            new BaseInfoBLL().Insert(new BaseInfo { MdsType = "C", NodeType = "ZY", Code = "000005", Name = "医生", ChsCode = "YS" });
            new PatientInfoBLL().Insert(new PatientInfo { ID = "P0001", Name = "张三", AgeUnit = "岁", Age = 30, LoginDate = DateTime.Today, Nation = "汉族", PersonID = "", HealthyID = "", Address = "", Telephone = "" });
            new PatientInfoMedicalBLL().Insert(new PatientInfoMedical { ID = "P0001", AllergiesHistory = "青霉素", FeesType = "普通", UnitName = "" });
            new MedicalRecordsBLL().Insert(new MedicalRecords { PID = "P0001", MID = "M0001", RecordType = 1, ChiefComplaint = "咳嗽三天" });
            BRIMETEC_DB.IsUserPay = false;
            new PrescriptionInfoBLL().Insert(new PrescriptionInfo { ID = "R0001", PatientID = "P0001", MID = "M0001", MedicalRecordID = "M0001", RecordType = 1, SubjectType = "", FeesType = "0", PrescriptionType = "普通", InjectionType = "", ClinicalDiagnosis = "", Remark = "", PrescriptionDate = DateTime.Today, PrescribingDoctor = "", ReviewDoctor = "", Formal = "", AllocateDruggist = "", ReviewDruggist = "", DruggistSender = "", Recipes = 1, EffectiveCode = "", Cost = 0f });
            // Both lines have an empty RelationID. Together with the parameter, patient, medical
            // data, record and prescription, that makes the seven rows expected below.
            foreach (string drug in new[] { "川贝枇杷膏", "止咳糖浆" })
                new PrescriptionMedicineBLL().Insert(new Medicine { ID = "R0001", RelationID = "", DrugName = drug, Standards = "", Count = "1", Unit = "瓶", Usage = "口服", SkinTest = "", UnitCode = "", MedicalInsuranceID = "" });

            // A fresh program database where the program keeps it, imported into twice.
            AccessDataBase adb = new AccessDataBase();
            // Any program database already at DataPath is moved aside to .kept and restored in
            // finally.
            string kept = adb.DataPath + ".kept";
            if (File.Exists(adb.DataPath)) File.Move(adb.DataPath, kept);
            Directory.CreateDirectory(Path.GetDirectoryName(adb.DataPath));
            // A second JetDatabases.Local gives a fresh database. Its file is copied to where the
            // program keeps its own database.
            JetDatabases.Local();
            File.Copy(localFile(), adb.DataPath);
            try
            {
                // From here on, every BLL call goes to the copy at DataPath, not to old.
                AccessSQLHelper.Connect(string.Format(adb.CONN_STR, adb.DataPath, ""));
                Assert.Equal(7, adb.ImportOld_DB(old));   // the parameter, patient, its medical data, record, prescription and its two lines
                // Rows the program changes afterwards are still the ones held, by their keys.
                new BaseInfoBLL().Update(new BaseInfo { MdsType = "C", NodeType = "ZY", Code = "000005", Name = "医师", ChsCode = "YS" });
                new PatientInfoMedicalBLL().Update(new PatientInfoMedical { ID = "P0001", AllergiesHistory = "无", FeesType = "普通", UnitName = "" });
                // The second import must add nothing, even though two of the held rows were
                // changed in the meantime, because rows are matched by their keys.
                Assert.Equal(0, adb.ImportOld_DB(old));
                // The BaseInfo count must still be 49 after both imports, so the parameter was not
                // added a second time.
                Assert.Equal(49, AccessSQLHelper.ExecuteDataTable("select * from BaseInfo").Rows.Count);
                Assert.Single(new PatientInfoMedicalBLL().GetPatientInfoByID("P0001").Rows);
                Assert.Single(new MedicalRecordsBLL().GetMedicalRecords("P0001").Rows);
                Assert.Equal(2, new PrescriptionMedicineBLL().GetPrescriptionMedicineByID("R0001").Rows.Count);
                Assert.True(SplashFrm.Login("admin", ""));
                OnUiThread(() =>
                {
                    TreeNode occupations = Field<TreeNode>(NewMainWindow(), "nodeWork");
                    // The occupations node must show the updated 医师 once, alongside the other four
                    // names. The old 医生 must not come back from the second import.
                    Assert.Equal(new[] { "工人", "农民", "医师", "教师", "学生" }.OrderBy(n => n), occupations.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));
                });
            }
            finally
            {
                // The copy is deleted first, so the original database can move back to the same
                // path.
                File.Delete(adb.DataPath);
                if (File.Exists(kept)) File.Move(kept, adb.DataPath);
            }
        }
    }
}
