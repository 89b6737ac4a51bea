/*
 * Drives a visit through the main window: patients and records, hold and pick up, screenshot
 * pictures, the formula library, injection groups, item prescriptions, barcodes and payment,
 * member cards, unique IDs in the schema, and copying prescriptions. MainWindow saves
 * SysConfig.IsMedicalRecord before constructing frmMain. The tests then select tab pages and call
 * private handlers by name through Call and Handler, because a form that was never shown raises no
 * tab or click events. Modal dialogs are answered by Windows Forms timers that are started before
 * the blocking call and stopped after it. After each SaveAll, the tests read
 * UserLogin.CurrentPatient for the saved IDs and check results by reading back through the BLL
 * classes or SQL.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NormeTra.Ctrl.SM;
using NormeTra.RHPS;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using RHPS.Tests.Ctrl;
using RHPS.Tests.Data;
using Xunit;
using static RHPS.Tests.Main.MainTests;

namespace RHPS.Tests.Main
{
    /// <summary>Records, formulas, prescriptions and fees of a visit, as the main window joins them.</summary>
    [Collection("Ctrl")]
    public class VisitInUseTests
    {
        private static frmMain MainWindow(bool medicalRecord)
        {
            // Set and saved before the window is constructed, so anything the window reads from
            // SysConfig while it is being built sees the chosen value.
            SysConfig.IsMedicalRecord = medicalRecord;
            SysConfig.Save();
            return new frmMain();
        }

        // SQL with its values as parameters of the program's own OleDb types (the Jet stand-in compiled into RHPS.exe).
        private static void Execute(Type helper, string sql, params object[] values)
        {
            // The parameter type is looked up in the helper's own assembly, so the array's type
            // matches the ExecuteNonQuery overload that helper declares.
            Type parameter = helper.Assembly.GetType("System.Data.OleDb.OleDbParameter");
            Array parameters = Array.CreateInstance(parameter, values.Length);
            // Parameters are named @p0, @p1 and so on in order. The SQL uses ? placeholders, which
            // OleDb binds by position, so the order of values must match the columns.
            for (int i = 0; i < values.Length; i++) parameters.SetValue(Activator.CreateInstance(parameter, "@p" + i, values[i]), i);
            // The overload is picked by its exact signature and invoked as static with a null
            // target. Any exception it throws comes back wrapped in a TargetInvocationException.
            helper.GetMethod("ExecuteNonQuery", new[] { typeof(CommandType), typeof(string), parameters.GetType() }).Invoke(null, new object[] { CommandType.Text, sql, parameters });
        }

        private static T Member<T>(object owner, string name)
        {
            // Reads a non-public instance field declared on the owner's own runtime type. A
            // missing name makes GetField return null, and the call then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // An event handler of a control, run as its event runs it (a form that was never shown raises no tab or click events).
        private static void Handler(object owner, string name)
        {
            // Passes the owner as sender along with EventArgs.Empty, so only handlers of the
            // (object, EventArgs) shape can be called this way.
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        private static void Select(frmMain frm, string tab)
        {
            // Only changes SelectedTab. Where a test needs the tab's SelectedIndexChanged handler,
            // it calls that handler itself.
            Field<TabControl>(frm, "tbcPrescription").SelectedTab = Field<TabPage>(frm, tab);
        }

        // A new patient saved on the patient page, then a record with the given complaint saved on the record page.
        private static void NewPatientWithRecord(frmMain frm, string name, string complaint)
        {
            Select(frm, "tbpPatientInfo");
            Call(frm, "tsbNew_Click", null, null);
            Field<PatientInfoView>(frm, "patientInfoView1").PatientName = name;
            // The first SaveAll stores the patient. The complaint is then set on the record
            // editor, and the second SaveAll stores the record.
            Call(frm, "SaveAll", false);
            Field<MedicalRecordsEdit>(frm, "medicalRecordsEdit1").IChiefComplaint = complaint;
            Call(frm, "SaveAll", false);
        }

        [Fact]
        public void EditingASavedRecordStoresAllItsFields()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(true);
                NewPatientWithRecord(frm, "王五", "头痛三天");
                MedicalRecordsEdit record = Field<MedicalRecordsEdit>(frm, "medicalRecordsEdit1");
                Select(frm, "tbpMedicalRecords");
                // The record is edited after its first save, so the second save must update the
                // stored row.
                record.IChiefComplaint = "头痛五天";
                Call(frm, "SaveAll", false);
                DataRow saved = new MedicalRecordsBLL().GetMedicalRecordsShared(UserLogin.CurrentPatient.PaientID, "").Rows[0];
                // Rows[0] of the patient's records must hold the edited complaint, not the first
                // one.
                Assert.Equal("头痛五天", saved["ChiefComplaint"]);
            });
        }

        [Fact]
        public void APatientReopenedFromTodaysListShowsTodaysRecord()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(true);
                NewPatientWithRecord(frm, "王五", "头痛三天");
                // The second patient becomes the current one, so the record editor now shows 赵六's
                // visit.
                NewPatientWithRecord(frm, "赵六", "咳嗽");
                DataGridView today = Field<DataGridView>(frm, "dgvToday");
                // Exactly the row for 王五 is selected before the double-click handler reopens it.
                foreach (DataGridViewRow row in today.Rows) row.Selected = row.Cells["Name"].Value.ToString() == "王五";
                Call(frm, "dgvToday_DoubleClick", null, null);
                // The record editor must show 王五's own complaint again, not 赵六's.
                Assert.Equal("头痛三天", Field<MedicalRecordsEdit>(frm, "medicalRecordsEdit1").IChiefComplaint);
            });
        }

        // 挂单 on the current tab, then 取单 from the hold list.
        private static void HoldAndPickUp(frmMain frm)
        {
            Call(frm, "tsbDelay_Click", null, null);
            DataGridView held = Field<DataGridView>(frm, "dgvDelay");
            // Clicks the Get cell of the first held row, so this picks up whatever was held first.
            // The tests hold only one visit.
            Call(frm, "dgvDelay_CellClick", held, new DataGridViewCellEventArgs(held.Columns["Get"].Index, 0));
        }

        [Fact]
        public void ANewVisitsRecordStartsEmptyAndIsSavedUnderANewMID()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(true);
                NewPatientWithRecord(frm, "孙三", "头痛三天");
                // The medical record ID of the first visit, kept to compare with the new one.
                string first = UserLogin.CurrentPatient.MedicalRecordID;
                // 新建, a name, the 病历记录 tab with 是 to saving the patient.
                Select(frm, "tbpPatientInfo");
                Call(frm, "tsbNew_Click", null, null);
                Field<PatientInfoView>(frm, "patientInfoView1").PatientName = "郑七";
                Call(frm, "IsSave", false);
                Select(frm, "tbpMedicalRecords");
                // Called by hand because the window was never shown and raises no selection
                // events.
                Call(frm, "tbcPrescription_SelectedIndexChanged", null, null);
                MedicalRecordsEdit record = Field<MedicalRecordsEdit>(frm, "medicalRecordsEdit1");
                // The new patient's record editor must start empty, with no complaint left over
                // from 孙三.
                Assert.Equal("", record.IChiefComplaint);
                record.IChiefComplaint = "咳嗽";
                Call(frm, "SaveAll", false);
                DataRow saved = new MedicalRecordsBLL().GetMedicalRecordsShared(UserLogin.CurrentPatient.PaientID, "").Rows[0];
                // The new record must be stored under a different MID than the first patient's
                // record, with RecordType 1.
                Assert.NotEqual(first, saved["MID"]);
                Assert.Equal(1, Convert.ToInt32(saved["RecordType"]));
            });
        }

        [Fact]
        public void AHeldNewPatientIsSavedUnderANewID()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(true);
                Select(frm, "tbpPatientInfo");
                Call(frm, "tsbNew_Click", null, null);
                Field<PatientInfoView>(frm, "patientInfoView1").PatientName = "吴桐";
                // The unsaved patient is held and picked up before the save, so the save works
                // from the picked-up state.
                HoldAndPickUp(frm);
                Call(frm, "SaveAll", false);
                string id = UserLogin.CurrentPatient.PaientID;
                // The new patient ID must start with today's date as yyMMdd followed by 0.
                Assert.StartsWith(DateTime.Now.ToString("yyMMdd") + "0", id);
                Assert.Equal("吴桐", new PatientInfoBLL().GetPatientInfoByID(id).Rows[0]["Name"]);
            });
        }

        [Fact]
        public void ASavedRecordEditedHeldAndPickedUpIsStoredWhole()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(true);
                NewPatientWithRecord(frm, "王五", "头痛三天");
                Select(frm, "tbpMedicalRecords");
                Field<MedicalRecordsEdit>(frm, "medicalRecordsEdit1").IChiefComplaint = "头痛五天";
                // The record is edited, then held and picked up before the save. The edited
                // complaint must survive that round trip.
                HoldAndPickUp(frm);
                Call(frm, "SaveAll", false);
                DataRow saved = new MedicalRecordsBLL().GetMedicalRecordsShared(UserLogin.CurrentPatient.PaientID, "").Rows[0];
                Assert.Equal("头痛五天", saved["ChiefComplaint"]);
            });
        }

        [Fact]
        public void APictureCutFromTheScreenForASavedRecordIsShownAgainWhenTheVisitIsReopenedAndReachesTheArchive()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(true);
                NewPatientWithRecord(frm, "王五", "头痛三天");
                MedicalRecordsEdit record = Field<MedicalRecordsEdit>(frm, "medicalRecordsEdit1");
                Select(frm, "tbpMedicalRecords");
                // The user, in 病历图片: 截图, drags out a part of 40 x 30, then 保存.
                Timer user = new Timer { Interval = 100 }, drag = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    foreach (AddMRPictureFrm dialog in Application.OpenForms.OfType<AddMRPictureFrm>().ToList())
                    {
                        // After the cut returns, the dialog is saved only if a picture was taken.
                        // Otherwise it is closed, so btnPicture_Click always returns.
                        Member<Button>(dialog, "btnCutPic").PerformClick();
                        if (Member<PictureBox>(dialog, "picView").Image != null) Member<Button>(dialog, "btnSave").PerformClick();
                        else dialog.Close();
                    }
                };
                drag.Tick += delegate
                {
                    foreach (PictureTool.FrmCapture capture in Application.OpenForms.OfType<PictureTool.FrmCapture>().ToList())
                        foreach (string step in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
                            typeof(PictureTool.FrmCapture).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(capture, new object[] { new MouseEventArgs(MouseButtons.Left, 1, step == "OnMouseDown" ? 10 : 50, step == "OnMouseDown" ? 10 : 40, 0) });
                };
                user.Start();
                drag.Start();
                // Blocks inside the picture dialog until the user timer saves or closes it. Both
                // timers are stopped as soon as it returns.
                Handler(record, "btnPicture_Click");
                user.Stop();
                drag.Stop();
                Call(frm, "SaveAll", false);
                // The IDs are read before the window reopens the visit, so they name the visit
                // that was just saved.
                string pid = UserLogin.CurrentPatient.PaientID, mid = UserLogin.CurrentPatient.MedicalRecordID;
                // Reopened from today's list (the test host's folder is longer than 100 characters, as the column is),
                // 病历图片 shows the picture, and 生成病案 gets it.
                Call(frm, "dgvToday_DoubleClick", null, null);
                Size shown = Size.Empty, made = Size.Empty;
                Timer look = new Timer { Interval = 100 };
                look.Tick += delegate
                {
                    foreach (AddMRPictureFrm dialog in Application.OpenForms.OfType<AddMRPictureFrm>().ToList())
                    {
                        // Records the size of any picture shown, then closes the dialog so the
                        // second handler call returns.
                        if (Member<PictureBox>(dialog, "picView").Image != null) shown = Member<PictureBox>(dialog, "picView").Image.Size;
                        dialog.Close();
                    }
                };
                look.Start();
                Handler(record, "btnPicture_Click");
                look.Stop();
                // The visit must have exactly one archive entry. Its MRPicture holds the bytes
                // that 生成病案 uses.
                byte[] picture = ClinicHistoryFCD.GetClinicHistoryList(pid, mid).Single().ClinicInitialVisit.MRPicture;
                // A null picture leaves made at Size.Empty, so the assertion below fails instead
                // of throwing here.
                if (picture != null) using (Image image = Image.FromStream(new MemoryStream(picture))) made = image.Size;
                // Pictures saved under this patient's ID are deleted before the asserts, so the
                // files are removed even when a check fails.
                Array.ForEach(Directory.GetFiles(Path.Combine(Application.StartupPath, "MRPicture"), pid + "_*"), File.Delete);
                Assert.Equal(new Size(40, 30), shown);
                Assert.Equal(new Size(40, 30), made);
            });
        }

        [Fact]
        public void AFormulaSelectedInTheLibraryIsShownAndEditedInPlace()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            new DirChsFormulaeBLL().Insert(new DirChsFormulae { ID = 1, ParentID = 0, Name = "解表剂", Type = "DR" });
            // The formula is given no ID. The fact reads it back as ID 1, and its detail row
            // points to FormulaeID 1.
            new ChsFormulaeBLL().Insert(new ChsFormulae { ParentID = 1, Name = "麻黄汤", ChsCode = "MHT", Function = "发汗解表", MainFunction = "外感风寒", Remark = "" });
            new ChsFormulaeDetailBLL().Insert(new ChsFormulaeDetail { ID = 1, FormulaeID = 1, RelationID = "", Name = "麻黄", Count = 9, Unit = "g", UseWay = "" });
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(false);
                Select(frm, "tbpMdcChsPrescription");
                TreeView tree = Field<TreeView>(frm, "tvwChsFormulae");
                // Find searches every level for the key FJ_1. Indexing [0] throws if no such node
                // exists.
                tree.SelectedNode = tree.Nodes.Find("FJ_1", true)[0];
                Call(frm, "tvwChsFormulae_AfterSelect", null, null);
                ChsMdcFormulae formula = Field<ChsMdcFormulae>(frm, "chsMdcFormulae1");
                Assert.Equal("麻黄汤", Member<TextBox>(formula, "txtName").Text);

                // Switches the formula view to editing. The main function is then changed and
                // saved through the view's own save handler.
                Call(frm, "tsmEditChsFormulae_Click", null, null);
                Member<TextBox>(formula, "txtMainFunction").Text = "外感风寒表实证";
                Handler(formula, "btnSave_Click");
                DataRow saved = new ChsFormulaeBLL().GetChsFormulaeByID(1).Rows[0];
                Assert.Equal("麻黄汤", saved["Name"]);
                Assert.Equal("外感风寒表实证", saved["MainFunction"]);
                // The formula's name is kept, its main function is updated, and its detail line is
                // still present after the edit.
                Assert.Equal("麻黄", new ChsFormulaeDetailBLL().GetChsFormulaeDetailByFormulaeID(1).Rows[0]["Name"]);
            });
        }

        [Fact]
        public void SaveOnTheGroupTabStoresTheShownGroups()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            PrescriptionTests.UseWays();
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(false);
                Select(frm, "tbpMdcPrescription");
                Call(frm, "tsbNew_Click", null, null);
                MdcPrescriptionView view = Field<MdcPrescriptionView>(frm, "mdcPrescriptionView");
                view.txtName.Text = "周八";
                view.mdcPrescriptionRow1.NameMdc = "阿莫西林胶囊";
                view.mdcPrescriptionRow1.Count = "1";
                view.mdcPrescriptionRow2.NameMdc = "氯化钠注射液";
                view.mdcPrescriptionRow2.Count = "1";
                // Both rows are saved first, so the injection tab works on a stored prescription.
                Call(frm, "SaveAll", false);
                view.tbcRP.SelectedTab = PrescriptionTests.Find<TabPage>(view, "tbpInjection");
                Handler(view, "tbcRP_SelectedIndexChanged");
                // Running the grouping handler must not move the view away from the injection tab.
                Handler(view, "btnInjection_Click");
                Assert.Equal("tbpInjection", view.tbcRP.SelectedTab.Name);
                Call(frm, "SaveAll", false);
                // Saving on the group tab must store one injection detail for each of the two
                // drugs shown.
                Assert.Equal(2, new InjectionDetailBLL().GetInjectionDetail(view.lblID.Text).Count);
            });
        }

        [Fact]
        public void AnItemSavedWithAnEmptyDayIsReadBackAsOneDay()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(false);
                Select(frm, "tbpItemPrescription");
                Call(frm, "tsbNew_Click", null, null);
                ItemPrescriptionView view = Field<ItemPrescriptionView>(frm, "itemPrescriptionView1");
                view.txtName.Text = "周琳";
                InjectionGroupList list = Member<InjectionGroupList>(view, "injectionGroupList1");
                // The list's Load handler is run by hand so that its groups and their first item
                // exist.
                Handler(list, "InjectionGroupList_Load");
                GroupItem item = (GroupItem)list.GroupList[0].ItemList[0];
                item.NameItem = "推拿";
                item.Count = "2";
                item.Day = "";
                Call(frm, "SaveAll", false);
                // An empty day must be stored as "1". It is read back from the SkinTest field of
                // the only detail row.
                Assert.Equal("1", new InjectionDetailBLL().GetInjectionDetail(view.lblID.Text).Single().SkinTest);
            });
        }

        [Fact]
        public void ADrugScannedTwiceIsShownSavedAndChargedAtItsCount()
        {
            JetDatabases.Local();
            LoginWithPharmacy(SecurityDES.ConvertSecString("1"));
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(false);
                Select(frm, "tbpMdcPrescription");
                Call(frm, "tsbNew_Click", null, null);
                MdcPrescriptionView view = Field<MdcPrescriptionView>(frm, "mdcPrescriptionView");
                view.txtName.Text = "孙七";
                view.AddRowData("6901234500028");
                view.AddRowData("6901234500028");
                // The same barcode scanned twice must be charged for both scans, a total of 31.60.
                Assert.Equal("31.60", view.txtSum.Text);
                Call(frm, "SaveAll", false);
                Timer cashier = new Timer { Interval = 100 };
                cashier.Tick += delegate
                {
                    foreach (PayCash pay in Application.OpenForms.OfType<PayCash>().ToList())
                        ((Button)pay.Controls.Find("btnOK", false)[0]).PerformClick();
                };
                cashier.Start();
                // Blocks in the PayCash dialog until the cashier timer clicks OK.
                Call(frm, "btnPaying_Click", null, null);
                cashier.Stop();
                Assert.Equal("31.60", new PrescriptionInfoBLL().GetPrescriptionInfoByID(view.lblID.Text).Rows[0]["Formal"]);
                // The payment lands in the Consumption table as the float 31.6 in RealPay, the
                // same amount as the prescription's Formal value.
                Assert.Equal(31.6f, PS_DB.ExecuteDataTable("select RealPay from Consumption").Rows[0][0]);
            });
        }

        [Fact]
        public void AMemberCardOfNoLocalPatientStaysShownOnTheNewVisit()
        {
            JetDatabases.Local();
            LoginWithPharmacy(SecurityDES.ConvertSecString("1"));
            // Five values bound in order to ID, Name, IdentityCard, Cash and Discount. The card
            // belongs to no patient in the local database.
            Execute(typeof(PS_DB), "insert into MemberCard(ID, Name, IdentityCard, Cash, Discount) values(?, ?, ?, ?, ?)", "M900", "钱九", "110101198005010011", 250f, 90f);
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(false);
                Call(frm, "MemberShow", "M900");
                Assert.Equal("M900", Field<TextBox>(frm, "txtMemberCardID").Text);
                // The cash of 250f must be shown as "250".
                Assert.Equal("250", Field<TextBox>(frm, "txtCach").Text);
            });
        }

        [Fact]
        public void TheShippedSchemaRefusesASecondRowWithTheSameID()
        {
            JetDatabases.Local();
            foreach (string table in new[] { "PatientInfo", "PrescriptionInfo", "SysDisposition" })
            {
                string insert = "insert into " + table + "(ID) values(?)";
                // The first insert of ID 9001 must succeed in each table. The same insert must
                // then be refused.
                Execute(typeof(AccessSQLHelper), insert, 9001);
                Exception refused = Assert.Throws<TargetInvocationException>(() => Execute(typeof(AccessSQLHelper), insert, 9001));
                // The inner exception is matched by type name, because this OleDbException type
                // comes from the helper's assembly.
                Assert.Equal("OleDbException", refused.InnerException.GetType().Name);
            }
        }

        // A visit's prescriptions, Western and Chinese, each with a 临床诊断 that is not in the list (typed free, or stored by the
        // linked program as name|type|code), opened again from 今日患者 of a new window (their first opening in its views) and copied into a new visit.
        [Fact]
        public void SavedPrescriptionsWithADiagnosisOpenAndAreCopiedIntoANewVisit()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            PrescriptionTests.UseWays();
            OnUiThread(() =>
            {
                frmMain frm = MainWindow(false);
                MdcPrescriptionView west = Field<MdcPrescriptionView>(frm, "mdcPrescriptionView");
                MdcChsPrescriptionView chs = Field<MdcChsPrescriptionView>(frm, "mdcChsPrescriptionView1");
                MdcChsPrescriptionRow herb = PrescriptionTests.Find<MdcChsPrescriptionRow>(chs, "mdcChsPrescriptionRow1");
                Select(frm, "tbpMdcPrescription");
                Call(frm, "tsbNew_Click", null, null);
                west.txtName.Text = "吴九";
                west.mdcPrescriptionRow1.NameMdc = "阿莫西林胶囊";
                west.mdcPrescriptionRow1.Count = "2";
                // At 3.5 each, a count of 2 gives 7.00 once ReComputer totals the rows. That is
                // the sum checked when the visit is reopened.
                west.mdcPrescriptionRow1.TempPrice = 3.5f;
                west.ReComputer();
                west.txtClinicalDiagnosis.Text = "颈椎病待查";
                Call(frm, "SaveAll", false);
                Select(frm, "tbpMdcChsPrescription");
                Call(frm, "tbcPrescription_SelectedIndexChanged", null, null);
                herb.NameMdc = "甘草";
                herb.Count = "6";
                herb.RelationID = "1";
                herb.MdcSum = 1.5f;
                chs.SumChsPrescription();   // times the default 剂数
                chs.txtChsClinicalDiagnosis.Text = "感冒|2|BNK010";
                // The Chinese total is kept so it can be compared after reopening, since it
                // depends on the default 剂数.
                string chsSum = chs.txtChsSum.Text;
                Call(frm, "SaveAll", false);

                // A new window is built, and every view is fetched again because the earlier
                // fields belong to the old instance.
                frm = MainWindow(false);
                west = Field<MdcPrescriptionView>(frm, "mdcPrescriptionView");
                chs = Field<MdcChsPrescriptionView>(frm, "mdcChsPrescriptionView1");
                herb = PrescriptionTests.Find<MdcChsPrescriptionRow>(chs, "mdcChsPrescriptionRow1");

                DataGridView today = Field<DataGridView>(frm, "dgvToday");
                string[] copied = new string[2];
                // Two rounds: i = 0 reopens and copies the Western prescription, and i = 1 the
                // Chinese one.
                for (int i = 0; i < 2; i++)
                {
                    foreach (DataGridViewRow row in today.Rows) row.Selected = row.Cells["Name"].Value.ToString() == "吴九";
                    Call(frm, "dgvToday_DoubleClick", null, null);
                    if (i == 0)
                    {
                        // After reopening, the Western view must show the name, drug, free-typed
                        // diagnosis and the sum 7.00.
                        Assert.Equal(new[] { "吴九", "阿莫西林胶囊", "颈椎病待查", "7.00" }, new[] { west.txtName.Text, west.mdcPrescriptionRow1.NameMdc, west.txtClinicalDiagnosis.Text, west.txtSum.Text });
                    }
                    else
                    {
                        Select(frm, "tbpMdcChsPrescription");
                        Call(frm, "tbcPrescription_SelectedIndexChanged", null, null);
                        // The Chinese view must show the name, herb and the diagnosis unchanged as
                        // name|type|code, with the same total as when it was saved.
                        Assert.Equal(new[] { "吴九", "甘草", "感冒|2|BNK010", chsSum }, new[] { chs.txtChsName.Text, herb.NameMdc, chs.txtChsClinicalDiagnosis.Text, chs.txtChsSum.Text });
                    }
                    // Copy, then start a new visit, give it a new patient name, paste and save, so
                    // the copy is stored under a new prescription ID.
                    Call(frm, "tsmCopyMdc_Click", null, null);
                    Call(frm, "tsbNew_Click", null, null);
                    (i == 0 ? west.txtName : chs.txtChsName).Text = i == 0 ? "郑十" : "冯十一";
                    Call(frm, "tsmPasteMdc_Click", null, null);
                    Call(frm, "SaveAll", false);
                    // Reads the first medicine name stored under the new prescription's ID, from
                    // the Western or the Chinese table depending on the round.
                    copied[i] = (i == 0 ? new PrescriptionMedicineBLL().GetPrescriptionMedicineByID(west.lblID.Text) : new PrescriptionChineseMedicineBLL().GetPrescriptionMedicineByID(chs.lblChsID.Text)).Rows[0]["Name"].ToString();
                }
                Assert.Equal(new[] { "阿莫西林胶囊", "甘草" }, copied);
            });
        }
    }
}
