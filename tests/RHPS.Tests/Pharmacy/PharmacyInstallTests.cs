/*
 * Runs the pharmacy program's setup script in a throwaway home folder and loads the registry
 * values it writes into the test's registry key. It then drives the linked program through that
 * install: auto-login from the printed arguments, charging an outpatient fee with its receipt, the
 * close-time backup folder, member card lookups, and diagnosis typing through the insurance
 * plug-in. OnInstall owns the temp folder and deletes it even when a test fails. Each test calls
 * JetDatabases.Local first, and all but the auto-login test then call LoginAsPharmacist. The class
 * is in the Ctrl collection, so xUnit runs its tests one after another with that collection's
 * other classes rather than in parallel.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using NormeTra.Ctrl.SM;
using NormeTra.RHPS;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using RHPS.Tests.Data;
using RHPS.Tests.Main;
using Xunit;

namespace RHPS.Tests.Pharmacy
{
    /// <summary>The jobs that run on the pharmacy install made by stubs/BRIMETEC/setup.sh.</summary>
    [Collection("Ctrl")]
    public class PharmacyInstallTests
    {
        // setup.sh installs the given edition in a temp folder, its registry key under a temp HOME; the key is copied
        // into this process's registry while the test runs, then the machine's values are put back.
        // The test gets the install folder and the auto-login arguments that setup.sh prints.
        private static void OnInstall(string edition, Action<string, string[]> test)
        {
            // A new GUID folder on each call keeps installs apart. HOME points into it, so the
            // registry file read below is found under tmp/.mono rather than under the real home.
            string tmp = Path.Combine(Path.GetTempPath(), "brimetec-" + Guid.NewGuid().ToString("N"));
            string folder = Path.Combine(tmp, "BRIMETEC");
            var start = new ProcessStartInfo("bash") { UseShellExecute = false, RedirectStandardOutput = true };
            // The script path and the install folder are each wrapped in quotes so a path with
            // spaces stays one argument.
            start.Arguments = "\"" + Path.Combine(JetDatabases.Root(), "stubs", "BRIMETEC", "setup.sh") + "\" \"" + folder + "\" --edition " + edition;
            start.EnvironmentVariables["HOME"] = tmp;
            string output;
            using (Process setup = Process.Start(start))
            {
                // Standard output is read to the end before WaitForExit, because waiting first
                // could block once the script fills the pipe.
                output = setup.StandardOutput.ReadToEnd();
                setup.WaitForExit();
                // The script's whole output is the failure message, so a failed install shows what
                // it printed.
                Assert.True(setup.ExitCode == 0, output);
            }
            // Takes the last line holding a quoted argument that starts with login|, splits it on
            // spaces and strips the quotes. For example, the line "login|a|b|c" "d" gives {
            // login|a|b|c, d }. Last throws if no such line was printed.
            string[] login = output.Split('\n').Last(l => l.Contains("\"login|")).Trim().Split(' ').Select(a => a.Trim('"')).ToArray();
            // The values.xml file holds one value element per registry entry, with the entry's
            // name in the name attribute and its data as the element text.
            XElement values = XElement.Load(Path.Combine(tmp, ".mono", "registry", "CurrentUser", "software", "calmevik", "brimetec", "setup", "values.xml"));
            try
            {
                // The names of all values in the file are handed to OnPharmacyKey. Inside the
                // callback the test runs only after every value has been written.
                MainTests.OnPharmacyKey(values.Elements("value").Select(v => (string)v.Attribute("name")).ToArray(), key =>
                {
                    // Each value is written from the element text, so the key receives strings
                    // only.
                    foreach (XElement v in values.Elements("value")) key.SetValue((string)v.Attribute("name"), v.Value);
                    test(folder, login);
                });
            }
            finally
            {
                // The recursive delete sits in finally, so the install and the temp home go away
                // even when the test or the key handling throws.
                Directory.Delete(tmp, true);
            }
        }

        // The local admin bound to the install's pharmacist 药师 (password 1) and logged in, which links the program.
        private static void LoginAsPharmacist()
        {
            // The binding is saved before logging in so that the admin login that follows can use
            // it for the link. Either assertion fails the test if the login or the link does not
            // happen.
            UsersRHPSBLL.Instance.SaveMdcUser(1, "药师", SecurityDES.ConvertSecString("1"));
            Assert.True(SplashFrm.Login("admin", ""));
            Assert.True(Config.IsConnectBRIMETEC);
        }

        [Fact]
        public void TheAutoLoginArgumentsThatSetupPrintsLogTheAdministratorIn()
        {
            OnInstall("Person", (folder, login) =>
            {
                JetDatabases.Local();
                // Program.Login is private and static, so it is found by reflection in frmMain's
                // assembly and invoked with the whole argument array as its single parameter.
                MethodInfo autoLogin = typeof(frmMain).Assembly.GetType("NormeTra.RHPS.Program").GetMethod("Login", BindingFlags.Static | BindingFlags.NonPublic);
                bool loggedIn = false;
                // The call runs on the UI thread, and its bool result comes out through the
                // captured local.
                MainTests.OnUiThread(() => loggedIn = (bool)autoLogin.Invoke(null, new object[] { login }));
                Assert.True(loggedIn);
                Assert.True(Config.IsConnectBRIMETEC);
                // After auto-login, the bound user name is expected to be the administrator's
                // display name, not the pharmacist's.
                Assert.Equal("管理员", UserLogin.MdcUserName);
                // Without the stored password hash the arguments land on the login window.
                MainTests.OnUiThread(() => loggedIn = (bool)autoLogin.Invoke(null, new object[] { new[] { "login|person|0|", login[1] } }));
                Assert.False(loggedIn);
            });
        }

        [Fact]
        public void InTheOutpatientEditionAFeeFoundByPinyinIsChargedWithTheChosenDoctorAndItsReceiptFilledFromTheInstalledTemplate()
        {
            OnInstall("HisPerson", (folder, login) =>
            {
                JetDatabases.Local();
                LoginAsPharmacist();
                Assert.Equal("HisPerson", UserLogin.LoginDBType);
                MainTests.OnUiThread(() =>
                {
                    // IsMedicalRecord is set and saved before frmMain is created, so the new
                    // window starts with it on.
                    SysConfig.IsMedicalRecord = true;
                    SysConfig.Save();
                    frmMain frm = new frmMain();
                    // New and then Save with a patient name give the window a saved patient before
                    // any fee is added.
                    MainTests.Call(frm, "tsbNew_Click", null, null);
                    MainTests.Field<PatientInfoView>(frm, "patientInfoView1").txtName.Text = "赵六";
                    MainTests.Call(frm, "tsbSave_Click", null, null);
                    // Only the users of type 1 are listed as doctors.
                    ComboBox doctor = MainTests.Field<ComboBox>(frm, "cboDoctor");
                    Assert.Equal(new[] { "王医师" }, doctor.Items.Cast<object>().Select(o => doctor.GetItemText(o)).ToArray());
                    doctor.SelectedIndex = 0;

                    // Typing the code and pressing Return fills cboMPChsCode with matches. Closing
                    // its drop-down, picking index 0 and pressing Return adds that first match.
                    MainTests.Field<TextBox>(frm, "txtMPChsCode").Text = "ZJ";
                    MainTests.Call(frm, "txtMPChsCode_KeyDown", null, new KeyEventArgs(Keys.Return));
                    ComboBox found = MainTests.Field<ComboBox>(frm, "cboMPChsCode");
                    found.DroppedDown = false;
                    found.SelectedIndex = 0;
                    MainTests.Call(frm, "cboMPChsCode_KeyDown", null, new KeyEventArgs(Keys.Return));
                    MainTests.Field<DataGridView>(frm, "dgvInfos").Rows[0].Selected = true;
                    // Validating the count of 2 recomputes the sum. At the price of 20 that
                    // RetailFees shows below, 2 × 20 gives 40.00.
                    TextBox count = MainTests.Field<TextBox>(frm, "numCount");
                    count.Text = "2";
                    MainTests.Call(frm, "numCount_Validating", count, new CancelEventArgs());
                    Assert.Equal("40.00", MainTests.Field<Control>(frm, "nebSum").Text);

                    // Ticket printing is off while paying. The receipt is printed explicitly
                    // through PrintTicket later.
                    MainTests.Field<CheckBox>(frm, "chkIsPrintTicket").Checked = false;
                    // The cashier takes the amount due in the cash dialog; the receipt window is read and closed.
                    string receipt = null;
                    // This is a WinForms timer, so it ticks on the UI thread while btnPaying_Click
                    // and PrintTicket run their modal windows. Each tick clicks OK in every
                    // PayCash form and reads and closes any window whose title ends with
                    // Ticket.frx.
                    Timer cashier = new Timer { Interval = 100 };
                    cashier.Tick += delegate
                    {
                        // The open forms are copied to a list first, because clicking OK or
                        // closing a window changes Application.OpenForms during the loop.
                        foreach (PayCash pay in Application.OpenForms.OfType<PayCash>().ToList())
                        {
                            ((Button)pay.Controls.Find("btnOK", false)[0]).PerformClick();
                        }
                        foreach (Form shown in Application.OpenForms.Cast<Form>().Where(f => f.Text.EndsWith("Ticket.frx")).ToList())
                        {
                            // The receipt text is taken from the first TextBox on the ticket
                            // window.
                            receipt = shown.Controls.OfType<TextBox>().First().Text;
                            shown.Close();
                        }
                    };
                    cashier.Start();
                    MainTests.Call(frm, "btnPaying_Click", null, null);
                    // ItemFees must hold a payment of 40 (2 × 20) with the pay way the cash dialog
                    // recorded. RetailFees keeps item 002 with a count of 2 at 20 each.
                    Assert.Equal(new object[] { 40f, "000001" }, PS_DB.ExecuteDataTable("select Pay, PayWay from ItemFees").Rows[0].ItemArray);
                    Assert.Equal(new object[] { "002", 2, 20f }, PS_DB.ExecuteDataTable("select ItemID, [Count], Price from RetailFees").Rows[0].ItemArray);

                    // The ticket kept in lastFeesTicket is printed with true as the second
                    // argument. The timer, still running, captures the window's text before it is
                    // stopped.
                    MainTests.Call(frm, "PrintTicket", MainTests.Field<object>(frm, "lastFeesTicket"), true);
                    cashier.Stop();
                    // The receipt must name the doctor chosen above and show the fee line with
                    // count 2 and price 20.
                    Assert.Contains("医师：王医师", receipt);
                    Assert.Contains("针灸  2次 x 20", receipt);
                });
            });
        }

        [Fact]
        public void ClosingWhileLinkedBacksUpIntoAFolderBesideTheInstallsBackupPath()
        {
            OnInstall("Person", (folder, login) =>
            {
                JetDatabases.Local();
                LoginAsPharmacist();
                // The backup folder that frmMain_FormClosing makes from the pharmacy's BackUpPath.
                string backPath = Path.GetPathRoot(new SysDispositionBLL().GetBRIMETEC_SysDisposition("BackUpPath")) + "MIRIVEX_NetDiskBackUp\\";
                // Only the root of BackUpPath is kept, so every backup path on the same root maps
                // to the same folder. The call has to create the folder when it is missing for the
                // assertion to hold.
                AccessDataBase.CheckNetDiskBackUpFull(backPath);
                Assert.True(Directory.Exists(backPath));
            });
        }

        [Fact]
        public void AMemberCardIsFoundByNumberPhoneAndNameAndByItsHoldersIdentityCard()
        {
            OnInstall("Person", (folder, login) =>
            {
                JetDatabases.Local();
                LoginAsPharmacist();
                MainFCD main = new MainFCD();
                // One card is found by its number and another by a phone number, and a name
                // fragment must match exactly one card.
                Assert.Equal("李红", main.GetMemberCardInfo("M0002").Rows[0]["Name"]);
                Assert.Equal("M0001", main.GetMemberCardInfo("13800000001").Rows[0]["ID"]);
                Assert.Single(main.GetMemberCard("王"));
                // CurrentPatient is replaced with an empty one, so the MemberCardID checked below
                // can only come from the identity-card lookup.
                UserLogin.CurrentPatient = new PaientPass();
                Assert.True(main.GetCurrentPatientMember("110101198503120011", "张三"));
                Assert.Equal("M0001", UserLogin.CurrentPatient.MemberCardID);
            });
        }

        [Fact]
        public void WithAnInsurancePlugInADiagnosisIsTypedFromTheInsuranceLists()
        {
            OnInstall("Person", (folder, login) =>
            {
                JetDatabases.Local();
                LoginAsPharmacist();
                // The stand-in plug-in in PayDLL\ beside the program, as every build leaves it.
                string payDll = Path.Combine(Application.StartupPath, "PayDLL");
                Directory.CreateDirectory(payDll);
                // The plug-in is copied, overwriting any earlier copy, from the test output's
                // PayDLL folder into the one under the program's StartupPath.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PayDLL", "FilePay.dll"), Path.Combine(payDll, "FilePay.dll"), true);
                try
                {
                    MainTests.OnUiThread(() =>
                    {
                        frmMain frm = new frmMain();
                        // IsYBPay is expected to be true once the window has been created with the
                        // plug-in present.
                        Assert.True(NormeTra.BRIMETEC.PayBase.IPay.IsYBPay);
                        ComboxChsCode western = MainTests.Field<MdcPrescriptionView>(frm, "mdcPrescriptionView").txtClinicalDiagnosis;
                        // Typing a code into each diagnosis box fills its items, and the first
                        // item must contain the expected diagnosis.
                        western.Text = "JXSH";
                        Assert.Contains("急性上呼吸道感染", western.Items.Cast<object>().Select(o => western.GetItemText(o)).First());
                        ComboxChsCode chinese = MainTests.Field<MdcChsPrescriptionView>(frm, "mdcChsPrescriptionView1").txtChsClinicalDiagnosis;
                        chinese.Text = "FH";
                        Assert.Contains("风寒束表证", chinese.Items.Cast<object>().Select(o => chinese.GetItemText(o)).First());
                    });
                }
                finally
                {
                    // Every loaded plug-in is disposed and the list emptied before the folder is
                    // deleted, so later tests start with no plug-in loaded.
                    YB_Tool.PayDllList.Values.ToList().ForEach(pay => pay.Dispose());
                    YB_Tool.PayDllList.Clear();
                    Directory.Delete(payDll, true);
                }
            });
        }
    }
}
