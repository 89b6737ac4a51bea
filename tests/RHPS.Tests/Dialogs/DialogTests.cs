/*
 * Opens the dialogs of the main window one by one, types into their controls found by name,
 * presses their buttons, and checks what reaches the database or the shared static settings. Most
 * tests start from a fresh program or pharmacy database through JetDatabases. Report templates
 * that some dialogs require are copied beside the program by BesideProgram for the length of a
 * using block. Dialogs that report progress are checked through their Completed event, and a
 * report form is closed from a timer so its text can be read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NormeTra.Ctrl.SM;
using NormeTra.RHPS;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Windows.BaseInter;
using NormeTra.RHPS.Windows.Login;
using RHPS.Tests.Data;
using Xunit;

namespace RHPS.Tests.Dialogs
{
    /// <summary>The dialogs the main window opens, each driven through its own controls on a fresh database.</summary>
    [Collection("Ctrl")]
    public class DialogTests
    {
        /// <summary>
        /// Shown first so its buttons are visible and enabled, which PerformClick requires before
        /// it raises Click.
        /// </summary>
        private static T Show<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        private static void Set(Form form, string name, string text)
        {
            // Sets the first control with that name anywhere in the form; a missing name throws.
            form.Controls.Find(name, true)[0].Text = text;
        }

        /// <summary>
        /// PerformClick validates the active control first, and a cancelled validation stops the
        /// click. The result read afterwards is whatever the handler left, and a dialog that
        /// refused to close has not set OK.
        /// </summary>
        private static DialogResult Ok(Form form, string button = "btnOK")
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            return form.DialogResult;
        }

        /// <summary>A shipped file put beside the program (Application.StartupPath) for the test, removed again after it.</summary>
        internal sealed class BesideProgram : IDisposable
        {
            private readonly string file;
            private readonly bool madeDir;

            public BesideProgram(string relative)
            {
                // The copy is placed under Application.StartupPath and taken from the same
                // relative path under the test's base directory. An existing file of that name is
                // overwritten.
                file = Path.Combine(Application.StartupPath, relative);
                // Recorded before CreateDirectory so that Dispose removes the folder only if this
                // object made it.
                madeDir = !Directory.Exists(Path.GetDirectoryName(file));
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative), file, true);
            }

            public void Dispose()
            {
                File.Delete(file);
                // Directory.Delete without recursion succeeds only on an empty folder.
                if (madeDir) Directory.Delete(Path.GetDirectoryName(file));
            }
        }

        private static int Rows(DataTable table, string filter)
        {
            // Counts the rows matching a DataTable filter expression, so each assertion can pin
            // one row by several columns.
            return table.Select(filter).Length;
        }

        [Fact]
        public void AFolderMadeInTheFormulaTreeAppearsUnderItsParentAndNamesStayUnique()
        {
            JetDatabases.Local();
            // The parent node's Name "FJ" is passed in. The new node's Name then holds the
            // database ID, which the filter below uses as both ParentID and ID.
            frmCreateChsDir make = Show(new frmCreateChsDir(new TreeNode("方剂") { Name = "FJ" }, false));
            Set(make, "txtName", "解表剂");
            Assert.Equal(DialogResult.OK, Ok(make));
            frmCreateChsDir child = Show(new frmCreateChsDir(make.TreeNodeNew, false));
            Set(child, "txtName", "辛温解表");
            Assert.Equal(DialogResult.OK, Ok(child));
            DataTable dirs = new DirChsFormulaeBLL().GetDirChsFormulaeByType("DR");
            Assert.Equal(1, Rows(dirs, "Name='辛温解表' AND ParentID=" + make.TreeNodeNew.Name + " AND ID=" + child.TreeNodeNew.Name));

            // A second top-level folder with the same name is refused, and so is a name made only
            // of a space.
            frmCreateChsDir again = Show(new frmCreateChsDir(new TreeNode("方剂") { Name = "FJ" }, false));
            Set(again, "txtName", "解表剂");
            Assert.NotEqual(DialogResult.OK, Ok(again));
            Set(again, "txtName", " ");
            Assert.NotEqual(DialogResult.OK, Ok(again));
            // This constructor edits an existing folder by its ID.
            frmCreateChsDir rename = Show(new frmCreateChsDir(child.TreeNodeNew.Name, "解表剂", false));
            Set(rename, "txtName", "辛凉解表");
            Assert.Equal(DialogResult.OK, Ok(rename));
            Assert.Equal("辛凉解表", new DirChsFormulaeBLL().GetDirChsFormulaeByID(child.TreeNodeNew.Name).Rows[0]["Name"]);
            // Renaming leaves two folders in this table, and none reached the DirFormulae table.
            Assert.Equal(2, new DirChsFormulaeBLL().GetDirChsFormulaeByType("DR").Rows.Count);
            Assert.Empty(new DirFormulaeBLL().GetDirFormulaeByType("DR").Rows);
        }

        [Fact]
        public void ARecordFolderAndAPhraseAreSavedUnderTheirSection()
        {
            JetDatabases.Local();
            // The parent node's Name "-2" becomes the saved ParentID.
            frmCreateMedicalRecordDir dir = Show(new frmCreateMedicalRecordDir(new TreeNode("主诉") { Name = "-2" }, false));
            Set(dir, "txtName", "发热");
            Assert.Equal(DialogResult.OK, Ok(dir));
            Assert.Equal(1, Rows(new DirMedicalRecordsBLL().GetDirMedicalRecordsByType("DR"), "Name='发热' AND ParentID=-2"));
            Assert.Empty(new DirMedicalMoubleBLL().GetDirMedicalMoubleByType("DR").Rows);

            frmCreateFields field = Show(new frmCreateFields(dir.TreeNodeNew));
            Set(field, "txtName", "高热");
            Assert.NotEqual(DialogResult.OK, Ok(field));   // no content yet
            Set(field, "txtContent", "发热三天，体温39℃。");
            Assert.Equal(DialogResult.OK, Ok(field));
            // The saved content becomes the node's tooltip, and the node's Name is "C_" followed
            // by the row ID.
            Assert.Equal("发热三天，体温39℃。", field.TreeNodeNew.ToolTipText);
            DataRow saved = new MedicalRecordFieldBLL().GetMedicalRecordFieldByParentID(dir.TreeNodeNew.Name).Rows[0];
            Assert.Equal("C_" + saved["ID"], field.TreeNodeNew.Name);

            // Opened by node name, the dialog loads the saved name back into txtName.
            frmCreateFields edit = Show(new frmCreateFields(field.TreeNodeNew.Name, "发热"));
            Assert.Equal("高热", edit.Controls.Find("txtName", true)[0].Text);
            Set(edit, "txtContent", "发热两天。");
            Assert.Equal(DialogResult.OK, Ok(edit));
            Assert.Equal("发热两天。", new MedicalRecordFieldBLL().GetMedicalRecordField(saved["ID"].ToString()).Rows[0]["Content"]);
        }

        [Fact]
        public void APrescriptionTemplateNeedsAFreeNameAndAnExistingReport()
        {
            JetDatabases.Local();
            using (new BesideProgram("TemplateReport/Prescription.frx"))
            {
            // The report file exists beside the program only inside this using block. The dialog
            // is built with 1, and the saved row has IsMdc 1.
            frmCreateMoublePrescription create = Show(new frmCreateMoublePrescription(1));
            Set(create, "txtName", "西药处方");   // seeded
            Set(create, "cboReport", "Prescription.frx");
            // Refused because the name is already taken.
            Assert.NotEqual(DialogResult.OK, Ok(create));
            Set(create, "txtName", "急诊处方");
            Set(create, "cboReport", "None.frx");
            // Refused because no report of that name is beside the program.
            Assert.NotEqual(DialogResult.OK, Ok(create));
            Set(create, "cboReport", "Prescription.frx");
            ((ComboBox)create.Controls.Find("cboBackColor", true)[0]).SelectedIndex = 1;
            // Background choice index 1 is saved as BackColor 1.
            Assert.Equal(DialogResult.OK, Ok(create));
            MoublePrescription saved = new MoublePrescriptionBLL().ToMoublePrescription(new MoublePrescriptionBLL().Select(create.MdcMoublePrescription.ID))[0];
            Assert.Equal("急诊处方", saved.Name);
            Assert.Equal(1, saved.BackColor);
            Assert.Equal(1, saved.IsMdc);
            }
        }

        [Fact]
        public void ARecordPrintTemplateAndALibraryRecordAreSaved()
        {
            JetDatabases.Local();
            using (new BesideProgram("TemplateClinicHistory/MedicalRecord.frx"))
            {
                frmCreateMoubleMedicalRecord create = Show(new frmCreateMoubleMedicalRecord());
                Set(create, "txtName", "复诊病历");
                Set(create, "cboPrescriptionReport", "MedicalRecord.frx");
                ((ComboBox)create.Controls.Find("cboType", true)[0]).SelectedIndex = 1;
                // Type index 1 is saved as the text "完整打印".
                Assert.Equal(DialogResult.OK, Ok(create));
                Assert.Equal("完整打印", new MoubleMedicalRecordBLL().Select(create.MdcMoublePrescription.ID).Rows[0]["Type"]);
                // A second dialog with the same name, with focus on that box, is still hidden when
                // Close is pressed. DoEvents lets the close finish before Visible is read.
                frmCreateMoubleMedicalRecord again = Show(new frmCreateMoubleMedicalRecord());
                Set(again, "txtName", "复诊病历");
                again.ActiveControl = again.Controls.Find("txtName", true)[0];
                Ok(again, "btnClose");
                Application.DoEvents();
                Assert.False(again.Visible);
            }
            // This part runs after the template file is removed and needs none of it.
            new DirMedicalMoubleBLL().Insert(new DirMedicalRecords { ParentID = 0, Name = "内科", Type = "DR" });
            string dir = new DirMedicalMoubleBLL().GetDirMedicalMoubleByType("DR").Rows[0]["ID"].ToString();
            AddMedicalMoubleRecordsFrm add = Show(new AddMedicalMoubleRecordsFrm(new MedicalRecords { ChiefComplaint = "咳嗽", ClinicalDiagnosis = "感冒" }));
            TreeView tree = (TreeView)add.Controls.Find("tvwDirMedical", true)[0];
            // The library record's folder is chosen by selecting the tree node whose Name is the
            // folder ID.
            tree.SelectedNode = tree.Nodes.Find(dir, true)[0];
            Set(add, "txtName", "感冒");
            Assert.Equal(DialogResult.OK, Ok(add, "btnSave"));
            DataRow saved = new MedicalMoubleRecordsBLL().GetMedicalMoubleRecords().Rows[0];
            Assert.Equal("咳嗽", saved["ChiefComplaint"]);
            Assert.Equal(dir, saved["ParentID"].ToString());
        }

        [Fact]
        public void AUserAddedByTheAdministratorCanLogInAndTheAdministratorStays()
        {
            JetDatabases.Local();
            // LoginID 1 is the seeded administrator, who may add users.
            UserLogin.LoginID = 1;
            frmUsers users = Show(new frmUsers());
            Ok(users, "btnNew");
            Set(users, "txtLoginName", "admin");
            Ok(users, "btnSave");
            Assert.Equal(1, new UsersRHPSBLL().GetUser().Rows.Count);   // name taken
            Set(users, "txtLoginName", "李医生");
            Set(users, "txtPwd", "123");
            Set(users, "txtRePwd", "124");
            Ok(users, "btnSave");
            Assert.Equal(1, new UsersRHPSBLL().GetUser().Rows.Count);   // passwords differ
            Set(users, "txtRePwd", "123");
            ((ComboBox)users.Controls.Find("cboSubject", true)[0]).SelectedValue = "000001";
            // With matching passwords and a subject chosen, the user is saved and the password is
            // stored in its ConvertSecString form.
            Ok(users, "btnSave");
            Users doctor = new UsersRHPSBLL().GetUser("李医生");
            Assert.Equal(SecurityDES.ConvertSecString("123"), doctor.LoginPwd);
            Assert.Equal("000001", doctor.DoctorSubjectStudioCode);

            DataGridView grid = (DataGridView)users.Controls.Find("dgvUsers", true)[0];
            // Selects the administrator's row by its first cell and tries to delete it; the count
            // stays at 2.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "admin").Cells[0];
            Ok(users, "btnDelete");
            Assert.Equal(2, new UsersRHPSBLL().GetUser().Rows.Count);

            // Logged in as the new user, the dialog disables New and lists only that user's row.
            UserLogin.LoginID = doctor.ID;
            frmUsers own = Show(new frmUsers());
            Assert.False(own.Controls.Find("btnNew", true)[0].Enabled);
            Assert.Equal(1, ((DataGridView)own.Controls.Find("dgvUsers", true)[0]).Rows.Count);
        }

        [Fact]
        public void ThePharmacyPasswordChangesOnlyWithTheOldOne()
        {
            JetDatabases.Pharmacy();
            // Gives pharmacy user 1 a known old password, "1", first.
            new UserBLL().UpdatePassword(1, SecurityDES.ConvertSecString("1"));
            EditPasswordFrm edit = Show(new EditPasswordFrm(1));
            Set(edit, "txtPassworded", "2");
            Set(edit, "txtNewPassword", "abc");
            Set(edit, "txtRePassword", "abc");
            // Refused for a wrong old password, then refused for a mismatched repeat.
            Assert.NotEqual(DialogResult.OK, Ok(edit));
            Set(edit, "txtPassworded", "1");
            Set(edit, "txtRePassword", "abd");
            Assert.NotEqual(DialogResult.OK, Ok(edit));
            Set(edit, "txtRePassword", "abc");
            Assert.Equal(DialogResult.OK, Ok(edit));
            // The new password is then accepted by the pharmacy login check.
            Assert.True(LoginFCD.Instance.IsLogin(1, "abc"));
        }

        [Fact]
        public void OptionsAreSavedAndTheOpeningConnectionIsKeptForCancel()
        {
            JetDatabases.Local();
            // Both static settings are given known values before the dialog opens.
            Config.IsConnectBRIMETEC = false;
            Config.ConnectVer = "单机版";
            frmSysDisposition options = Show(new frmSysDisposition());
            Set(options, "txtOrgan", "仁和诊所");
            ((NumericUpDown)options.Controls.Find("numMdcEffectDay", true)[0]).Value = 7;
            ((ComboBox)options.Controls.Find("cboConnectVer", true)[0]).SelectedItem = "多机版";
            UserLogin.MdcUserName = "";
            CheckBox connect = (CheckBox)options.Controls.Find("chkConnect", true)[0];
            connect.Checked = true;
            // With the connection box ticked and no pharmacy user name, OK is refused and the
            // connection flag stays off.
            Assert.NotEqual(DialogResult.OK, Ok(options));   // no pharmacy user bound at login
            Assert.False(Config.IsConnectBRIMETEC);
            connect.Checked = false;
            Assert.Equal(DialogResult.OK, Ok(options));
            Assert.Equal("仁和诊所", SysConfig.Organ);
            Assert.Equal(7, SysConfig.MdcEffectDay);
            Assert.Equal("多机版", Config.ConnectVer);
            // Config.ConnectVer takes the new choice, while ConnectTypeVer keeps the one in force
            // when the dialog opened.
            Assert.Equal("单机版", options.ConnectTypeVer);
            // The options are written to SysConfig.txt beside the program, including the line
            // Organ:仁和诊所. The file is deleted and ConnectVer reset for later tests.
            string saved = Path.Combine(Application.StartupPath, "SysConfig.txt");
            Assert.Contains("Organ:仁和诊所", File.ReadAllLines(saved));
            File.Delete(saved);
            Config.ConnectVer = "单机版";
        }

        private static void Visit(string pid, DateTime date, string complaint)
        {
            // Each call adds a patient and one initial-visit record with MID "M" plus the patient
            // ID, both dated the given day.
            new PatientInfoBLL().Insert(new PatientInfo { ID = pid, Name = "王" + pid, Sex = true, Age = 40, AgeUnit = "岁", PersonID = "", Address = "", HealthyID = "", Nation = "汉族", Telephone = "", LoginDate = date });
            new MedicalRecordsBLL().Insert(new MedicalRecords { PID = pid, MID = "M" + pid, RecordType = 1, VisitDate = date, Subject = "内科", Doctor = "李医生", ChiefComplaint = complaint, ClinicalDiagnosis = "感冒", PresentIllnessHistory = "", PastHistory = "", PersonalHistory = "", FamillyHistory = "", MenorrheaChildbearingHistory = "", PhysicalExamination = "", LaboratoryFindings = "", TherapeuticObservations = "", Explain = "", MRPicturePath = "" });
        }

        [Fact]
        public void HistoryBeforeTheDateIsClearedAndLaterVisitsStay()
        {
            JetDatabases.Local();
            Visit("P1", DateTime.Today.AddYears(-2), "咳嗽");
            Visit("P2", DateTime.Today, "头痛");
            // Cutoff one year back: P1's two-year-old visit goes along with the patient, while
            // P2's visit from today stays.
            frmDeleteHistory delete = Show(new frmDeleteHistory());
            ((DateTimePicker)delete.Controls.Find("dtpDate", true)[0]).Value = DateTime.Today.AddYears(-1);
            Assert.Equal(DialogResult.OK, Ok(delete));
            Assert.Empty(new PatientInfoBLL().GetPatientInfoByID("P1").Rows);
            Assert.Empty(new MedicalRecordsBLL().GetMedicalRecords("P1").Rows);
            Assert.Single(new PatientInfoBLL().GetPatientInfoByID("P2").Rows);
            Assert.Single(new MedicalRecordsBLL().GetMedicalRecords("P2").Rows);
        }

        [Fact]
        public void TheArchiveShowsTheSelectedRecordsOfThePeriodInTheTemplate()
        {
            JetDatabases.Local();
            // Static login state is set to known values before the dialog is built.
            UserLogin.CurrentPatient.IsServer = false;
            UserLogin.MdcUserName = "";
            Visit("P1", DateTime.Today, "咳嗽三天");
            Visit("P2", DateTime.Today.AddDays(-10), "头痛");
            frmMakeMR make = Show(new frmMakeMR());
            List<int> progress = new List<int>();
            make.Completed += progress.Add;
            Ok(make, "btnFind");
            DataGridView grid = (DataGridView)make.Controls.Find("dgvMR", true)[0];
            // Only P1's visit from today is listed; P2's visit is ten days old.
            Assert.Equal(1, grid.Rows.Count);
            string shown = null;
            // If the report is shown modally, the click does not return until it closes. A Windows
            // Forms timer keeps ticking inside that loop, so every 200 ms it looks for the form
            // titled "病案", copies its first text box and closes it.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form report = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "病案");
                if (report == null) return;
                timer.Stop();
                shown = report.Controls.OfType<TextBox>().First().Text;
                report.Close();
            };
            timer.Start();
            using (new BesideProgram("TemplateClinicHistory/MedicalRecord.frx"))
            {
                // The template exists only while the report is made.
                Ok(make, "btnMake");
            }
            Assert.Contains("主诉：咳嗽三天", shown);
            Assert.Contains("姓名：王P1", shown);
            // Progress is reported once, at 100.
            Assert.Equal(new[] { 100 }, progress);
        }

        [Fact]
        public void CashTenderedShowsTheChangeAndTooLittleIsRefused()
        {
            // Amount due is 12.50, so tendering 20 gives change of 20 − 12.50 = 7.50.
            PayCash pay = Show(new PayCash("12.50", false));
            Set(pay, "txtCash", "20");
            Assert.Equal("7.50", pay.Controls.Find("lblChange", true)[0].Text);
            // Both amounts are drawn: some pixel of each label differs from its background.
            foreach (Control label in new[] { pay.Controls.Find("lblSum", true)[0], pay.Controls.Find("lblChange", true)[0] })
            {
                using (Bitmap drawn = new Bitmap(label.Width, label.Height))
                {
                    label.DrawToBitmap(drawn, new Rectangle(0, 0, label.Width, label.Height));
                    // Index i runs over width × height pixels with x = i % width and y = i /
                    // width. The check passes at the first pixel whose colour differs from the
                    // label's background.
                    Assert.Contains(Enumerable.Range(0, label.Width * label.Height), i => drawn.GetPixel(i % label.Width, i / label.Width).ToArgb() != label.BackColor.ToArgb());
                }
            }
            Set(pay, "txtCash", "10");
            // Too little cash and text that is not a number are both refused; exactly the amount
            // due is accepted.
            Assert.NotEqual(DialogResult.OK, Ok(pay));
            Set(pay, "txtCash", "abc");
            Assert.NotEqual(DialogResult.OK, Ok(pay));
            Set(pay, "txtCash", "12.5");
            Assert.Equal(DialogResult.OK, Ok(pay));
        }

        [Fact]
        public void ABaseParameterGetsTheNextCodeAndDrugsAreImportedOnce()
        {
            JetDatabases.Local();
            BaseInfoFrm form = Show(new BaseInfoFrm(true, "科别"));
            Set(form, "txtName", "内科");
            Set(form, "txtChsCode", "");
            Ok(form, "btnAdd");
            // The seeded codes end at 000004, and the second addition below still gets 000005. So
            // this addition created no row, and the name is present exactly once.
            Assert.Single(new BaseInfoBLL().GetBaseInfos('C', "KB").Select("Name='内科'"));
            Set(form, "txtName", "皮肤科");
            Set(form, "txtChsCode", "");
            Ok(form, "btnAdd");
            DataRow added = new BaseInfoBLL().GetBaseInfos('C', "KB").Select("Name='皮肤科'")[0];
            Assert.Equal("000005", added["Code"]);
            // With the short-code box left empty, a code is filled in; "PFK" is expected for this
            // name.
            Assert.Equal("PFK", added["ChsCode"]);

            TreeView types = (TreeView)form.Controls.Find("tvwType", true)[0];
            types.SelectedNode = types.Nodes.Cast<TreeNode>().First(n => n.Text == "药品库");
            string file = Path.GetTempFileName();
            // Four lines: a drug, a blank line, the same drug again, and a drug with empty maker
            // and barcode. Only two drugs are imported, so the blank line and the repeat are
            // skipped.
            File.WriteAllLines(file, new[] { "阿莫西林胶囊,0.25g*24粒,盒,华北制药,6901234500011", "", "阿莫西林胶囊,0.25g*24粒,盒,华北制药,6901234500011", "布洛芬片,0.1g*100片,瓶,,"});
            List<int> progress = new List<int>();
            form.Completed += progress.Add;
            // ImportMdc is non-public, so it is called by reflection with the file path; it
            // returns the number of drugs imported.
            int count = (int)typeof(BaseInfoFrm).GetMethod("ImportMdc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { file });
            Assert.Equal(2, count);
            DataTable drugs = new DictionaryMdcBLL().GetDictionaryMdc();
            Assert.Equal(2, drugs.Rows.Count);
            Assert.Equal("AMXLJN", drugs.Select("Name='阿莫西林胶囊'")[0]["ChsCode"]);
            Assert.Equal(100, progress.Last());
        }

        [Fact]
        public void FormulaHerbsAreLinkedByNameToThePharmacyHerbs()
        {
            JetDatabases.Local();
            // Both static connections are set up: the program database holds the formula herbs and
            // the pharmacy database holds the herbs they are matched to.
            JetDatabases.Pharmacy();
            new ChsFormulaeDetailBLL().Insert(new ChsFormulaeDetail { ID = 1, FormulaeID = 1, Name = "黄芪", Count = 10, Unit = "g", UseWay = "", RelationID = "" });
            new ChsFormulaeDetailBLL().Insert(new ChsFormulaeDetail { ID = 2, FormulaeID = 1, Name = "甘草", Count = 6, Unit = "g", UseWay = "", RelationID = "" });
            MdcFormulaeRelation relation = Show(new MdcFormulaeRelation());
            List<int> progress = new List<int>();
            relation.Completed += progress.Add;
            // The automatic link matches 黄芪 to pharmacy herb Z000001 and leaves 甘草 unmatched.
            // Progress is reported per herb: 1 of 2 is 50 and 2 of 2 is 100.
            Ok(relation, "btnAuto");
            Assert.Equal("Z000001", new ChsFormulaeDetailBLL().GetFormulaeMdcRelation().Select("Name='黄芪'")[0]["RelationID"]);
            Assert.Single(new ChsFormulaeDetailBLL().GetFormulaeMdcNoRelation().Select("Name='甘草'"));
            Assert.Equal(new[] { 50, 100 }, progress);
        }

        [Fact]
        public void APatientsFeesAreListedWithTheirTotal()
        {
            JetDatabases.Pharmacy();
            new ItemFeesBLL().Insert(new ItemFees { ID = "M2412180100001", PatientID = "P1", PatientName = "王P1", Pay = 30, PayDate = DateTime.Today, PayWay = "000001", Worker = "药师" });
            new ItemFeesBLL().Insert(new ItemFees { ID = "M2412180100002", PatientID = "P2", PatientName = "王P2", Pay = 9, PayDate = DateTime.Today, PayWay = "000001", Worker = "药师" });
            DataTable items = new HP_OutPatientsFeesBLL().GetOutPatientsFees();
            // The first seeded fee item is used for both patients' charges.
            string code = items.Rows[0]["Code"].ToString();
            new RetailFeesBLL().Insert(new RetailFees { FeesID = "M2412180100001", ItemID = code, Count = 2, Discount = 100, Price = 15, PayDate = DateTime.Today, PayWayCode = "000001", KeyData = "" });
            new RetailFeesBLL().Insert(new RetailFees { FeesID = "M2412180100002", ItemID = code, Count = 1, Discount = 100, Price = 9, PayDate = DateTime.Today, PayWayCode = "000001", KeyData = "" });
            FeesItemFrm fees = Show(new FeesItemFrm("P1"));
            // Only P1's charge is listed, and its total is 2 × 15 = 30.00 at discount 100.
            Assert.Equal(1, ((DataGridView)fees.Controls.Find("dgvFees", true)[0]).Rows.Count);
            Assert.Contains("合计：30.00", fees.Controls.Find("lblSum", true)[0].Text);
        }
    }
}
