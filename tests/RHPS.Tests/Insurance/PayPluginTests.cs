/*
 * Tests the insurance card plug-in as the main window loads and uses it. CardReadInMainWindow
 * prepares everything a test needs. It uses a fresh local database and a login linked to a
 * pharmacy whose stored password is the encrypted "1". It puts FilePay.dll in PayDLL beside the
 * program and writes a card file into the pharmacy's setup folder. It then builds the main window
 * on the UI thread, reads the card once and runs the test's job. Afterwards it always disposes and
 * forgets the loaded plug-ins and removes both files, because YB_Tool.PayDllList is static and
 * shared by later tests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NormeTra.BRIMETEC.PayBase;
using NormeTra.RHPS;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Facade;
using RHPS.Tests.Data;
using RHPS.Tests.Main;
using Xunit;

namespace RHPS.Tests.Insurance
{
    /// <summary>The stand-in insurance plug-in (stubs/PayPlugin) as the main window loads and uses it.</summary>
    [Collection("Ctrl")]
    public class PayPluginTests
    {
        // The plug-in in PayDLL\ beside the program and a card on its reader (a file in the pharmacy program's folder);
        // the main window opens after the login linked to the installed pharmacy program, and reads the card.
        private static void CardReadInMainWindow(bool medicalRecord, Action<frmMain> job)
        {
            JetDatabases.Local();
            MainTests.LoginWithPharmacy(SecurityDES.ConvertSecString("1"));
            string payDll = Path.Combine(Application.StartupPath, "PayDLL");
            string card = Path.Combine(BRIMETEC_DB.SetupPath, "YBCard.txt");
            Directory.CreateDirectory(payDll);
            // Overwriting lets a PayDLL folder left by an aborted run not make the copy throw.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PayDLL", "FilePay.dll"), Path.Combine(payDll, "FilePay.dll"), true);
            // The card is key=value lines; the first test checks that CardID becomes the patient's
            // HealthyID.
            File.WriteAllLines(card, new[] { "CardID=YB0001", "Name=李四", "Sex=男", "Age=40" });
            // The flag is saved before frmMain is built inside the UI-thread action, so the window
            // starts with it.
            SysConfig.IsMedicalRecord = medicalRecord;
            SysConfig.Save();
            try
            {
                MainTests.OnUiThread(() =>
                {
                    frmMain frm = new frmMain();
                    // The job starts on the western prescription tab; the payment test adds its
                    // row to that tab's view.
                    MainTests.Field<TabControl>(frm, "tbcPrescription").SelectedTab = MainTests.Field<TabPage>(frm, "tbpMdcPrescription");
                    ((dynamic)YB_Tool.PayDllList["医保卡"]).ReadCard();
                    job(frm);
                });
            }
            finally
            {
                // This runs in finally, so a failed job still leaves no plug-in loaded for the
                // next test's window.
                YB_Tool.PayDllList.Values.ToList().ForEach(pay => pay.Dispose());
                YB_Tool.PayDllList.Clear();
                Directory.Delete(payDll, true);
                File.Delete(card);
            }
        }

        [Fact]
        public void ACardReadRegistersANewPatientAndTheSameCardFindsHimAgain()
        {
            CardReadInMainWindow(true, frm =>
            {
                // The read in CardReadInMainWindow has already made the card's holder the current
                // patient.
                string id = UserLogin.CurrentPatient.PaientID;
                DataRow patient = (DataRow)Assert.Single(new PatientInfoBLL().GetPatientInfoByHealthyID("YB0001").Rows);
                // The new patient's ID, name and fees type ("医保") must match.
                Assert.Equal(new object[] { id, "李四", "医保" },
                    new[] { patient["ID"], patient["Name"], new PatientInfoMedicalBLL().GetPatientInfoByID(id).Rows[0]["FeesType"] });

                ((dynamic)YB_Tool.PayDllList["医保卡"]).ReadCard();
                // Reading the same card again reuses the patient and adds no second row.
                Assert.Equal(id, UserLogin.CurrentPatient.PaientID);
                Assert.Single(new PatientInfoBLL().GetPatientInfoByHealthyID("YB0001").Rows);

                // A deleted patient leaves his medical data; the patient of a new card gets his ID and takes it over.
                new PatientInfoBLL().Delete(id);
                // Only CardID changes, so the lookup by card finds no patient and a new one is
                // made.
                File.WriteAllLines(Path.Combine(BRIMETEC_DB.SetupPath, "YBCard.txt"), new[] { "CardID=YB0002", "Name=李四", "Sex=男", "Age=40" });
                ((dynamic)YB_Tool.PayDllList["医保卡"]).ReadCard();
                Assert.Equal(id, UserLogin.CurrentPatient.PaientID);
                Assert.Single(new PatientInfoMedicalBLL().GetPatientInfoByID(id).Rows);
            });
        }

        [Fact]
        public void AFeesTicketRefusedByTheInsuranceSettlementRecordsNoPayment()
        {
            CardReadInMainWindow(false, frm =>
            {
                // Without medical records, reading the card sets the payment way to the card.
                Assert.Equal("医保卡", MainTests.Field<ComboBox>(frm, "cboPayWay").Text);
                MainTests.Field<MdcPrescriptionView>(frm, "mdcPrescriptionView").AddRowData("6901234500011");
                // The click handler is private, so it is invoked by reflection with null sender
                // and arguments.
                MainTests.Call(frm, "btnPaying_Click", null, null);

                // The settlement's answer is shown on the plug-in's own tab.
                TabPage cardTab = MainTests.Field<TabControl>(frm, "tbcPrescriptionData").TabPages.Cast<TabPage>().Single(page => page.Name == "tbpYBCard");
                Assert.Equal("医保结算未付费。", cardTab.Controls.OfType<Label>().Single().Text);
                // Nothing reaches the pharmacy tables, and the prescription stays unpaid for the
                // patient today.
                Assert.Empty(PS_DB.ExecuteDataTable("select * from ConsumptionPay").Rows);
                Assert.Empty(PS_DB.ExecuteDataTable("select * from Consumption").Rows);
                Assert.Single(new PrescriptionInfoBLL().UnPayedPrescription(UserLogin.CurrentPatient.PaientID, DateTime.Now).Rows);
            });
        }
    }
}
