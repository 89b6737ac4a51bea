/*
 * Installs the multi-workstation edition, points a new SQL Server connection at the install's data
 * file and logs in, then checks the program's work against that server. The checks cover the link
 * and rights, password changes, member cards, cash charges and stock, drug downloads, and, in the
 * hospital edition, prescriptions, fee items and fee lists for server patients. Login writes four
 * registry values under OnPharmacyKey, binds the local admin with the given user and password,
 * creates the CP_DB connection and only then logs in. Answer starts a UI timer that closes message
 * boxes and confirms cash dialogs while a handler runs modally, and each caller stops it
 * afterwards.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NormeTra.Ctrl.SM;
using NormeTra.RHPS;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Windows.Login;
using RHPS.Tests.Data;
using RHPS.Tests.Main;
using Xunit;

namespace RHPS.Tests.Server
{
    /// <summary>
    /// The pharmacy program's multi-workstation edition (SQL Server, through stubs/SqlClient), installed by
    /// stubs/BRIMETEC/setup.sh --edition Computers|HisComputers into a temp folder.
    /// </summary>
    [Collection("Ctrl")]
    public class ServerEditionTests
    {
        // Installs the edition, binds the local admin to the pharmacist (stored password given) and logs in;
        // the machine's registry key is put back afterwards.
        private static void Login(string edition, string pharmacyPassword)
        {
            // The shorter overload always binds to the pharmacist account.
            Login(edition, "药师", pharmacyPassword);
        }

        private static void Login(string edition, string pharmacyUser, string pharmacyPassword)
        {
            JetDatabases.Local();
            // A new folder is made on each call, since every test installs again.
            string dir = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"));
            // OnPharmacyKey covers exactly the four names that the SetValue calls below write.
            MainTests.OnPharmacyKey(new[] { "Path", "Version", "DBVersion", "VersionType" }, key =>
            {
                using (Process setup = Process.Start(new ProcessStartInfo("bash", Path.Combine(JetDatabases.Root(), "stubs", "BRIMETEC", "setup.sh") + " " + dir + " --edition " + edition) { UseShellExecute = false, RedirectStandardOutput = true }))
                {
                    // The output is drained before WaitForExit so the script cannot block on a
                    // full pipe. Its text is not used.
                    setup.StandardOutput.ReadToEnd();
                    setup.WaitForExit();
                    Assert.Equal(0, setup.ExitCode);
                }
                // The password is stored as given. Tests pass the encrypted form of 1 for a
                // working link, and the plain string wrong to make the link fail.
                UsersRHPSBLL.Instance.SaveMdcUser(1, pharmacyUser, pharmacyPassword);
                new CP_DB("Data Source=(local);Initial Catalog=" + Path.Combine(dir, "SQLData", "BRIMETEC_Data.mdf"));   // the program logs in once: a new server per test
                // Path ends with a slash, and VersionType is set to Computers for both editions.
                key.SetValue("Path", dir + "/");
                key.SetValue("Version", "3.0");
                key.SetValue("DBVersion", "3.0");
                key.SetValue("VersionType", "Computers");
                Assert.True(SplashFrm.Login("admin", ""));
            });
        }

        // Answers each message box the window opens with the given result.
        private static Timer Answer(DialogResult result)
        {
            // Each tick sets DialogResult on every open MessageBoxForm, which closes that modal
            // box with the result, and clicks OK on every PayCash form. The forms are copied to a
            // list first because closing them changes OpenForms.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm") f.DialogResult = result;
                    if (f is PayCash) ((Button)f.Controls.Find("btnOK", false)[0]).PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ABoundPharmacyUserLogsInOnTheServerWithItsRights()
        {
            // The bound user must log in with the edition name, the pharmacy user name and the pay
            // rights, and the server connection must answer.
            Login("Computers", SecurityDES.ConvertSecString("1"));
            Assert.True(Config.IsConnectBRIMETEC);
            Assert.Equal("多机版", Config.ConnectVer);
            Assert.Equal("Computers", UserLogin.LoginDBType);
            Assert.Equal("药师", UserLogin.MdcUserName);
            Assert.True(BRIMETEC_DB.IsUserPay);
            Assert.True(BRIMETEC_DB.IsConnect());

            // A second install with a wrong stored password still lets the admin in, but the link
            // flag must then read false.
            Login("Computers", "wrong");
            Assert.False(Config.IsConnectBRIMETEC);
        }

        [Fact]
        public void ThePharmacyPasswordIsChangedOnTheServerAndTheBindingFollows()
        {
            Login("Computers", SecurityDES.ConvertSecString("1"));
            MainTests.OnUiThread(() =>
            {
                // The form is opened for the bound user. The old password 1 is entered, then 2 as
                // the new password twice, and OK must close the form with DialogResult.OK.
                using (EditPasswordFrm frm = new EditPasswordFrm(UserLogin.MdcUserID))
                {
                    frm.Show();
                    frm.Controls.Find("txtPassworded", false)[0].Text = "1";
                    frm.Controls.Find("txtNewPassword", false)[0].Text = "2";
                    frm.Controls.Find("txtRePassword", false)[0].Text = "2";
                    ((Button)frm.Controls.Find("btnOK", false)[0]).PerformClick();
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                }
            });
            // Both the server's user 1 and the local admin binding must now hold the encrypted
            // form of 2.
            Assert.Equal(SecurityDES.ConvertSecString("2"), new UserBLL().GetPassword(1));
            Assert.Equal(SecurityDES.ConvertSecString("2"), UsersRHPSBLL.Instance.GetUser("admin").MdcUserPwd);
        }

        [Fact]
        public void AMemberCardIsFoundOnTheServer()
        {
            Login("Computers", SecurityDES.ConvertSecString("1"));
            DataRow card = new MainFCD().GetMemberCardInfo("M0001").Rows[0];
            // Discount comes back as the float 95, while the birthday and the state-change date
            // come back as strings, the latter empty.
            Assert.Equal(new object[] { "张三", "男", 95f, "1985-3-12", "" }, new[] { card["Name"], card["Sex"], card["Discount"], card["Birthday"], card["StateChangeDate"] });
        }

        [Fact]
        public void FeesOfAWesternPrescriptionChargedInCashAreRecordedOnTheServerAndTheStockGoesDown()
        {
            Login("Computers", SecurityDES.ConvertSecString("1"));
            MainTests.OnUiThread(() =>
            {
                frmMain frm = MainTests.NewMainWindow();
                MainTests.Field<TabControl>(frm, "tbcPrescription").SelectedTab = MainTests.Field<TabPage>(frm, "tbpMdcPrescription");
                MainTests.Call(frm, "tsbNew_Click", null, null);
                MdcPrescriptionView view = MainTests.Field<MdcPrescriptionView>(frm, "mdcPrescriptionView");
                view.txtName.Text = "张三";
                // AddRowData adds the drug by its bar code, and the Retail row below shows a count
                // of 1.
                view.AddRowData("6901234500011");
                MainTests.Call(frm, "SaveAll", false);
                // The timer answers the payment dialogs while btnPaying_Click runs, and it is
                // stopped straight after.
                Timer cashier = Answer(DialogResult.OK);
                MainTests.Call(frm, "btnPaying_Click", null, null);
                cashier.Stop();

                string id = view.lblID.Text;
                // Consumption, ConsumptionPay and Retail all carry the prescription ID from lblID.
                // The total of 12 is paid in a single row, and the batch count for that bar code
                // must read 99 after the sale.
                Assert.Equal(new object[] { id, 12f }, CP_DB.ExecuteDataTable("select ID, RealPay from Consumption").Rows[0].ItemArray);
                Assert.Equal(new object[] { id, "000001", 12f }, CP_DB.ExecuteDataTable("select ConsumptionID, PayWay, Pay from ConsumptionPay").Rows[0].ItemArray);
                Assert.Equal(new object[] { id, "6901234500011", 1 }, CP_DB.ExecuteDataTable("select ConsumptionID, BarCode, [Count] from Retail").Rows[0].ItemArray);
                Assert.Equal(99, CP_DB.ExecuteDataTable("select [Count] from MdcBatch where BarCode='6901234500011'").Rows[0][0]);
            });
        }

        [Fact]
        public void DownloadingDrugsCopiesTheServersDrugsAndHerbs()
        {
            Login("Computers", SecurityDES.ConvertSecString("1"));
            MainTests.OnUiThread(() =>
            {
                frmMain frm = MainTests.NewMainWindow();
                // Any message box that the two download handlers show is answered Yes.
                Timer yes = Answer(DialogResult.Yes);
                MainTests.Call(frm, "tsmiDownMdc_Click", null, null);
                MainTests.Call(frm, "tsmiDownMdcChs_Click", null, null);
                yes.Stop();
            });
            // The rows are sorted again in memory with the default string comparer, so the
            // expected order does not depend on how the database orders Chinese names.
            Assert.Equal(new[] { "布洛芬缓释胶囊", "氯化钠注射液", "阿莫西林胶囊" }, AccessSQLHelper.ExecuteDataTable("select Name from DictionaryMdc order by Name").Rows.Cast<DataRow>().Select(r => r[0]).OrderBy(n => n).ToArray());
            Assert.Equal(3, AccessSQLHelper.ExecuteDataTable("select Name from DictionaryMdcChs").Rows.Count);
        }

        [Fact]
        public void OnTheHospitalEditionADoctorsPrescriptionsAreSavedToTheServerAndFoundThere()
        {
            // On the hospital edition the admin is bound to the doctor account instead of the
            // pharmacist.
            Login("HisComputers", "王医师", SecurityDES.ConvertSecString("1"));
            Assert.Equal("HisComputers", UserLogin.LoginDBType);
            MainTests.OnUiThread(() =>
            {
                frmMain frm = MainTests.NewMainWindow();
                MainTests.Field<TabControl>(frm, "tbcPrescription").SelectedTab = MainTests.Field<TabPage>(frm, "tbpMdcPrescription");
                MainTests.Call(frm, "tsbNew_Click", null, null);
                MdcPrescriptionView view = MainTests.Field<MdcPrescriptionView>(frm, "mdcPrescriptionView");
                view.txtName.Text = "张三";
                view.AddRowData("6901234500011");
                MainTests.Call(frm, "SaveAll", false);
                MainTests.Field<TabControl>(frm, "tbcPrescription").SelectedTab = MainTests.Field<TabPage>(frm, "tbpMdcChsPrescription");
                MdcChsPrescriptionView chs = MainTests.Field<MdcChsPrescriptionView>(frm, "mdcChsPrescriptionView1");
                chs.txtChsName.Text = "张三";
                MdcChsPrescriptionRow herb = (MdcChsPrescriptionRow)chs.Controls.Find("mdcChsPrescriptionRow1", true)[0];
                herb.NameMdc = "黄芪";
                herb.Count = "10";
                MainTests.Call(frm, "SaveAll", false);
                string id = view.lblID.Text, chsID = chs.lblChsID.Text;
                // The join's rows are filtered in memory by the saved prescription ID, so other
                // patients in the server data do not change the result.
                Assert.Equal("张三", CP_DB.ExecuteDataTable("select PatientInfo.Name, PrescriptionInfo.ID from PatientInfo, PrescriptionInfo where PatientInfo.ID=PatientID").Select("ID='" + id + "'")[0]["Name"]);

                // The server history search finds the patient and opens it from the server.
                MainTests.Field<RadioButton>(frm, "rdoServer").Checked = true;
                MainTests.Field<CheckBox>(frm, "chkFindName").Checked = true;
                MainTests.Field<TextBox>(frm, "txtFindName").Text = "张三";
                MainTests.Call(frm, "btnFind_Click", null, null);
                // The label shows a zero count when nothing is found, so any other text means a
                // match.
                Assert.NotEqual("找到 0 个", MainTests.Field<Label>(frm, "lblFindMsg").Text);
                Assert.True(UserLogin.CurrentPatient.IsServer);
                // Each view is cleared and the saved prescription reopened by its ID, so the names
                // checked must come back from storage. The herb row control found earlier is
                // reused for the Chinese check.
                view.ClearText();
                view.OpenPrescription(id);
                Assert.Equal("张三", view.txtName.Text);
                Assert.Equal("阿莫西林胶囊", view.mdcPrescriptionRow1.NameMdc);
                chs.ClearTextChs();
                chs.OpenPrescriptionChs(chsID);
                Assert.Equal("黄芪", herb.NameMdc);
            });
        }

        [Fact]
        public void OnTheHospitalEditionAFeeItemAddedForAServerPatientIsKeptOnTheServer()
        {
            Login("HisComputers", "王医师", SecurityDES.ConvertSecString("1"));
            MainTests.OnUiThread(() =>
            {
                frmMain frm = MainTests.NewMainWindow();
                // The server search loads an existing server patient, and the fee query below uses
                // that patient's ID, 2401100001.
                MainTests.Field<RadioButton>(frm, "rdoServer").Checked = true;
                MainTests.Field<CheckBox>(frm, "chkFindName").Checked = true;
                MainTests.Field<TextBox>(frm, "txtFindName").Text = "王五";
                MainTests.Call(frm, "btnFind_Click", null, null);
                MainTests.Field<TextBox>(frm, "txtMPChsCode").Text = "ZJ";
                MainTests.Call(frm, "txtMPChsCode_KeyDown", null, new KeyEventArgs(Keys.Return));
                MainTests.Field<ComboBox>(frm, "cboMPChsCode").SelectedIndex = 0;
                MainTests.Call(frm, "cboMPChsCode_KeyDown", null, new KeyEventArgs(Keys.Return));
                // Adding the first match for ZJ must leave exactly one fee for that patient on the
                // server: item 002 at a price of 20.
                Assert.Equal(new object[] { "002", 20.0 }, new PrescriptionFeesBLL().GetPrescriptionFees("2401100001").Rows.Cast<DataRow>().Select(r => new[] { r["ItemID"], r["Price"] }).Single());

                DataGridView fees = MainTests.Field<DataGridView>(frm, "dgvInfos");
                // The grid is emptied and rebuilt from the stored fees by ShowDataHC_FeesRow, then
                // RePMCompute sums the single row to 20.00.
                fees.RowCount = 0;
                MainTests.Call(frm, "ShowDataHC_FeesRow");
                Assert.Equal("针灸", fees.Rows[0].Cells["Name"].Value);
                MainTests.Call(frm, "RePMCompute");
                Assert.Equal("20.00", MainTests.Field<TextBox>(frm, "nebSum").Text);
            });
        }

        [Fact]
        public void OnTheHospitalEditionTheFeeListOfAServerPatientListsTheFeesThePharmacyCharged()
        {
            // Here the pharmacist account is bound on the hospital edition.
            Login("HisComputers", SecurityDES.ConvertSecString("1"));
            MainTests.OnUiThread(() =>
            {
                frmMain frm = MainTests.NewMainWindow();
                MainTests.Field<RadioButton>(frm, "rdoServer").Checked = true;
                MainTests.Field<CheckBox>(frm, "chkFindName").Checked = true;
                MainTests.Field<TextBox>(frm, "txtFindName").Text = "王五";
                MainTests.Call(frm, "btnFind_Click", null, null);
                // The server search must have made the found patient current, since its ID opens
                // the fee list.
                Assert.Equal("2401100001", UserLogin.CurrentPatient.PaientID);
                using (FeesItemFrm fees = new FeesItemFrm(UserLogin.CurrentPatient.PaientID))
                {
                    fees.Show();
                    // The fee list for that patient must show one item totalling 5.00.
                    Assert.Equal("共 1 项，合计：5.00 元", fees.Controls.Find("lblSum", false)[0].Text);
                }
            });
        }
    }
}
