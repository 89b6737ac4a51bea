using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NormeTra.Ctrl.SM;
using NormeTra.RHPS;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using RHPS.Tests.Data;
using Xunit;

namespace RHPS.Tests.Main
{
    /// <summary>
    /// The tests log in unlinked unless they install a pharmacy of their own (<see cref="MainTests.OnPharmacyKey"/>), so the
    /// machine's pharmacy install (its registry values, as the README's start writes them) is hidden while they run and put back after.
    /// </summary>
    [CollectionDefinition("Ctrl")]
    public sealed class MachinePharmacyHidden : IDisposable, ICollectionFixture<MachinePharmacyHidden>
    {
        private static readonly string[] names = { "Path", "Version", "DBVersion", "VersionType" };
        private readonly object[] saved;

        public MachinePharmacyHidden()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\CalmeVik\BRIMETEC\Setup"))
            {
                saved = Array.ConvertAll(names, n => key.GetValue(n));
                foreach (string name in names) key.DeleteValue(name, false);
            }
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\CalmeVik\BRIMETEC\Setup"))
            {
                MainTests.PutBack(key, names, saved);
            }
        }
    }

    /// <summary>The start (SplashFrm) and the main window on fresh test databases.</summary>
    [Collection("Ctrl")]
    public class MainTests
    {
        // Window code runs on its own STA thread, so a message box it opens fails the test instead of hanging the run;
        // the thread has the Chinese culture the program is written for (it parses dates such as "26-12-21").
        internal static void OnUiThread(Action action)
        {
            Exception error = null;
            Thread thread = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.CurrentCulture = new CultureInfo("zh-CN");
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(60000))
            {
                // The message boxes it waits on are named and closed, so the next tests' windows don't wait behind them.
                string boxes = "";
                for (int i = 0; i < 100 && thread.IsAlive; i++)
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        boxes += " " + box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.BeginInvoke(new MethodInvoker(box.Close));
                    }
                    thread.Join(100);
                }
                throw new TimeoutException("the window waits for a dialog" + boxes);
            }
            if (error != null) throw new Exception(error.Message, error);
        }

        internal static T Field<T>(frmMain frm, string name)
        {
            return (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
        }

        internal static void Call(frmMain frm, string name, params object[] args)
        {
            typeof(frmMain).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, args);
        }

        // The pharmacy program installed in a temp folder (registry key and settings file) on a fresh pharmacy database;
        // the local admin is bound to its pharmacist with the given stored password. Logs in, then puts the machine's key back.
        internal static void LoginWithPharmacy(string pharmacyPassword)
        {
            JetDatabases.Pharmacy();
            string db = PS_DB.ConnectionStringLocalTransaction.Split(';')[1].Substring("Data Source=".Length);
            string dir = Path.GetDirectoryName(db) + Path.DirectorySeparatorChar;
            File.WriteAllText(dir + "BaseInfo.dll", "<configuration><DataPath>" + db + "</DataPath>"
                + "<StringConnect>Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}</StringConnect></configuration>");
            UsersRHPSBLL.Instance.SaveMdcUser(1, "药师", pharmacyPassword);
            OnPharmacyKey(new[] { "Path", "Version", "DBVersion", "VersionType" }, key =>
            {
                key.SetValue("Path", dir);
                key.SetValue("Version", "3.0");
                key.SetValue("DBVersion", "3.0");
                key.SetValue("VersionType", "Person");
                Assert.True(SplashFrm.Login("admin", ""));
            });
        }

        // Runs the action on the pharmacy program's registry key, then puts the machine's values of the named entries back.
        internal static void OnPharmacyKey(string[] names, Action<RegistryKey> action)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\CalmeVik\BRIMETEC\Setup"))
            {
                object[] saved = Array.ConvertAll(names, n => key.GetValue(n));
                try
                {
                    action(key);
                }
                finally
                {
                    PutBack(key, names, saved);
                }
            }
        }

        // Puts the saved values of the named entries back; an entry that had none is deleted.
        internal static void PutBack(RegistryKey key, string[] names, object[] saved)
        {
            for (int i = 0; i < names.Length; i++)
            {
                if (saved[i] == null) key.DeleteValue(names[i], false); else key.SetValue(names[i], saved[i]);
            }
        }

        // Without the medical-record pages a new visit starts on the prescription tabs.
        internal static frmMain NewMainWindow()
        {
            SysConfig.IsMedicalRecord = false;
            SysConfig.Save();
            return new frmMain();
        }

        [Fact]
        public void LoginChecksTheUserAndPassword()
        {
            JetDatabases.Local();
            Assert.False(SplashFrm.Login("admin", "1"));
            Assert.False(SplashFrm.Login("nobody", ""));
            Assert.True(SplashFrm.Login("admin", ""));
            Assert.Equal("admin", UserLogin.LoginName);
        }

        [Fact]
        public void LoginLinksToTheInstalledPharmacyWithTheBoundUsersRights()
        {
            JetDatabases.Local();
            LoginWithPharmacy(SecurityDES.ConvertSecString("1"));
            Assert.True(Config.IsConnectBRIMETEC);
            Assert.Equal("药师", UserLogin.MdcUserName);
            Assert.True(BRIMETEC_DB.IsUserPay);

            LoginWithPharmacy("wrong");
            Assert.False(Config.IsConnectBRIMETEC);
        }

        [Fact]
        public void TheMainWindowOpensWithItsTreesAndTodaysPatients()
        {
            JetDatabases.Local();
            new PatientInfoBLL().Insert(new PatientInfo { ID = "P0001", Name = "张三", AgeUnit = "岁", Age = 30, LoginDate = DateTime.Now.Date, Nation = "汉族", PersonID = "", HealthyID = "", Address = "", Telephone = "" });
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = NewMainWindow();
                Assert.NotEmpty(Field<TreeView>(frm, "tvwMdcMoublePrescription").Nodes);
                Assert.NotEmpty(Field<TreeView>(frm, "tvwMdcChsMoublePrescription").Nodes);
                Assert.Equal("共 1 个", Field<Label>(frm, "lblTodayMsg").Text);
            });
        }

        // A new visit on the given prescription tab of a new main window, for the patient 张三.
        internal static frmMain NewVisit(string tab)
        {
            frmMain frm = NewMainWindow();
            Field<TabControl>(frm, "tbcPrescription").SelectedTab = Field<TabPage>(frm, tab);
            Call(frm, "tsbNew_Click", null, null);
            return frm;
        }

        [Fact]
        public void ANewVisitWithAWesternPrescriptionIsSavedAndReopened()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = NewVisit("tbpMdcPrescription");
                MdcPrescriptionView view = Field<MdcPrescriptionView>(frm, "mdcPrescriptionView");
                view.txtName.Text = "张三";
                view.mdcPrescriptionRow1.NameMdc = "阿莫西林胶囊";
                view.mdcPrescriptionRow1.Count = "2";
                view.mdcPrescriptionRow1.MdcSum = 7f;
                Call(frm, "SaveAll", false);
                string id = view.lblID.Text;
                Assert.Equal("共 1 个", Field<Label>(frm, "lblTodayMsg").Text);

                view.ClearText();
                view.OpenPrescription(id);
                Assert.Equal("张三", view.txtName.Text);
                Assert.Equal("阿莫西林胶囊", view.mdcPrescriptionRow1.NameMdc);
            });
        }

        [Fact]
        public void AChinesePrescriptionIsSaved()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            OnUiThread(() =>
            {
                frmMain frm = NewVisit("tbpMdcChsPrescription");
                MdcChsPrescriptionView view = Field<MdcChsPrescriptionView>(frm, "mdcChsPrescriptionView1");
                view.txtChsName.Text = "张三";
                MdcChsPrescriptionRow herb = (MdcChsPrescriptionRow)view.Controls.Find("mdcChsPrescriptionRow1", true)[0];
                herb.NameMdc = "甘草";
                herb.Count = "6";
                Call(frm, "SaveAll", false);
                DataTable herbs = new PrescriptionChineseMedicineBLL().GetPrescriptionMedicineByID(view.lblChsID.Text);
                Assert.Equal("甘草", herbs.Rows[0]["Name"]);
            });
        }

        [Fact]
        public void FeesOfASavedWesternPrescriptionChargedInCashAreRecordedInThePharmacy()
        {
            JetDatabases.Local();
            LoginWithPharmacy(SecurityDES.ConvertSecString("1"));
            OnUiThread(() =>
            {
                frmMain frm = NewVisit("tbpMdcPrescription");
                MdcPrescriptionView view = Field<MdcPrescriptionView>(frm, "mdcPrescriptionView");
                view.txtName.Text = "张三";
                view.AddRowData("6901234500011");
                Call(frm, "SaveAll", false);
                // The cashier takes the amount due in the cash dialog that the payment opens.
                System.Windows.Forms.Timer cashier = new System.Windows.Forms.Timer { Interval = 100 };
                cashier.Tick += delegate
                {
                    foreach (PayCash pay in Application.OpenForms.OfType<PayCash>().ToList())
                    {
                        ((Button)pay.Controls.Find("btnOK", false)[0]).PerformClick();
                    }
                };
                cashier.Start();
                Call(frm, "btnPaying_Click", null, null);
                cashier.Stop();

                string id = view.lblID.Text;
                Assert.Equal(new object[] { id, 12f }, PS_DB.ExecuteDataTable("select ID, RealPay from Consumption").Rows[0].ItemArray);
                Assert.Equal(new object[] { id, "000001", 12f }, PS_DB.ExecuteDataTable("select ConsumptionID, PayWay, Pay from ConsumptionPay").Rows[0].ItemArray);
                Assert.Equal(new object[] { id, "6901234500011", 1 }, PS_DB.ExecuteDataTable("select ConsumptionID, BarCode, [Count] from Retail").Rows[0].ItemArray);
                Assert.Equal(99, PS_DB.ExecuteDataTable("select BarCode, [Count] from MdcBatch").Select("BarCode='6901234500011'")[0]["Count"]);
                Assert.Empty(new PrescriptionInfoBLL().UnPayedPrescription(UserLogin.CurrentPatient.PaientID, DateTime.Now).Rows);
            });
        }
    }
}
