/*
 * Prints from the main window's toolbar and checks the PDF that results using the pdftotext,
 * pdfimages, pdftoppm and zbarimg command-line tools. PrintToPdf notes the files already in the
 * user's PDF folder, clicks print, and then polls for up to 60 seconds for a new PDF whose text
 * holds a given string. NewVisit saves the medical-record setting, shows a new frmMain on the
 * chosen tab and starts a new visit there. Each test logs in as admin on the local databases and
 * does its work inside DialogTests.BesideProgram with the report template it prints.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NormeTra.RHPS;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.Facade;
using RHPS.Tests.Data;
using RHPS.Tests.Dialogs;
using RHPS.Tests.Main;
using Xunit;

namespace RHPS.Tests.Print
{
    /// <summary>
    /// The toolbar's 打印 on the default printer: the PDF printer of cups-pdf, which .ci/run sets up (see the README);
    /// it writes each job as a PDF file into ~/PDF of the user that prints.
    /// </summary>
    [Collection("Ctrl")]
    public class PrintTests
    {
        /// <summary>
        /// Runs a program without the shell and returns all of its standard output. The exit code
        /// is not looked at.
        /// </summary>
        private static string Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                // The output is read before WaitForExit so that a full pipe cannot block the wait.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        // cups-pdf writes into the PDF folder of the home that the system gives the user, whatever HOME says.
        private static string PdfFolder()
        {
            // The home directory is the sixth colon-separated field of the /etc/passwd line whose
            // first field is the current user name. First throws if the user has no line there.
            string home = File.ReadAllLines("/etc/passwd").Select(line => line.Split(':')).First(f => f[0] == Environment.UserName)[5];
            return Path.Combine(home, "PDF");
        }

        // Prints the open tab from the toolbar and waits for the PDF that holds the given text (a prescription's ID).
        private static string PrintToPdf(frmMain frm, string prescriptionID)
        {
            string folder = PdfFolder();
            // Files present before printing are left out later, so an older PDF holding the same
            // text cannot be taken for this job.
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            MainTests.Call(frm, "tsbPrint_Click", null, null);
            // Polls every 500 ms for 60 seconds. The sleep is the loop's step, so continue waits
            // there while the folder does not exist yet.
            for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end; Thread.Sleep(500))
            {
                if (!Directory.Exists(folder)) continue;
                foreach (string pdf in Directory.GetFiles(folder, "*.pdf").Except(before))
                {
                    // A new PDF is accepted only when its extracted text contains the given
                    // string, so other print jobs that land in the folder are passed over.
                    if (Run("pdftotext", "\"" + pdf + "\" -").Contains(prescriptionID)) return pdf;
                }
            }
            // Reached only when no matching PDF appeared within the 60 seconds.
            throw new TimeoutException("no PDF of " + prescriptionID + " in " + folder);
        }

        private static frmMain NewVisit(string tab, bool medicalRecord = false)
        {
            // The setting is saved before frmMain is created, so the window is built with it.
            SysConfig.IsMedicalRecord = medicalRecord;
            SysConfig.Save();
            frmMain frm = new frmMain();
            frm.Show();
            // The tab is selected before tsbNew_Click, so the new visit starts on that tab.
            MainTests.Field<TabControl>(frm, "tbcPrescription").SelectedTab = MainTests.Field<TabPage>(frm, tab);
            MainTests.Call(frm, "tsbNew_Click", null, null);
            return frm;
        }

        [Fact]
        public void AWesternPrescriptionPrintedFromTheToolbarReachesThePrinterWithoutAQRCode()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            using (new DialogTests.BesideProgram("TemplateReport/Prescription.frx"))
            {
                MainTests.OnUiThread(() =>
                {
                    frmMain frm = NewVisit("tbpMdcPrescription");
                    MdcPrescriptionView view = MainTests.Field<MdcPrescriptionView>(frm, "mdcPrescriptionView");
                    view.txtName.Text = "张三";
                    view.mdcPrescriptionRow1.NameMdc = "阿莫西林胶囊";
                    view.mdcPrescriptionRow1.Count = "2";
                    // SaveAll comes before printing, so the ID shown in lblID is the one
                    // PrintToPdf searches for in the PDF text.
                    MainTests.Call(frm, "SaveAll", false);
                    string pdf = PrintToPdf(frm, view.lblID.Text);
                    string text = Run("pdftotext", "\"" + pdf + "\" -");
                    Assert.Contains("张三", text);
                    Assert.Contains("阿莫西林胶囊", text);
                    // pdfimages -list prints one row per image, each with the type column image.
                    // No such row means the page carries no QR code picture.
                    Assert.DoesNotContain(" image ", Run("pdfimages", "-list \"" + pdf + "\""));
                });
            }
        }

        [Fact]
        public void ThePatientsRecordPrintsThroughThePrintDialogAndTheStatusTimerStaysQuietMeanwhile()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            using (new DialogTests.BesideProgram("TemplateClinicHistory/MedicalRecord.frx"))
            {
                MainTests.OnUiThread(() =>
                {
                    frmMain frm = NewVisit("tbpPatientInfo", true);
                    MainTests.Field<PatientInfoView>(frm, "patientInfoView1").Controls.Find("txtName", true)[0].Text = "张三";
                    MainTests.Call(frm, "SaveAll", false);
                    MainTests.Field<TabControl>(frm, "tbcPrescription").SelectedTab = MainTests.Field<TabPage>(frm, "tbpMedicalRecords");
                    MedicalRecordsEdit record = MainTests.Field<MedicalRecordsEdit>(frm, "medicalRecordsEdit1");
                    record.IChiefComplaint = "咳嗽三天";
                    record.ISubject = "内科";
                    MainTests.Call(frm, "SaveAll", false);
                    MainTests.Field<TabControl>(frm, "tbcPrescription").SelectedTab = MainTests.Field<TabPage>(frm, "tbpPatientInfo");
                    // While the print dialog is open the status timer ticks (under Mono the window reads disabled then); the user then presses OK.
                    bool ticked = false;
                    // The print dialog is modal, so a WinForms timer acts as the user. It waits
                    // for a visible window titled Print, calls tmrStatic_Tick once while that
                    // window is up, and then presses its accept button.
                    System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 500 };
                    user.Tick += delegate
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Print" && f.Visible);
                        if (dialog == null) return;
                        if (!ticked) MainTests.Call(frm, "tmrStatic_Tick", null, EventArgs.Empty);
                        ticked = true;
                        ((Button)dialog.AcceptButton).PerformClick();
                    };
                    user.Start();
                    // The chief complaint is used as the search text because it appears in the
                    // printed record.
                    string pdf = PrintToPdf(frm, "咳嗽三天");
                    user.Stop();
                    Assert.True(ticked);
                    Assert.Contains("张三", Run("pdftotext", "\"" + pdf + "\" -"));
                    // No message box may be left open by the status tick made while printing.
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.GetType().Name.Contains("MessageBox"));
                });
            }
        }

        [Fact]
        public void APaidChatDoctorsChinesePrescriptionPrintsTheVisitQRCode()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            // The doctor ID and the paid-until date are static login state, so they are saved here
            // and restored in finally for the tests that follow.
            long doctorID = UserLogin.DoctorID;
            DateTime paidUntil = UserLogin.MIRIVEXEffectiveDate;
            UserLogin.DoctorID = 200016;
            // A doctor ID set here and a date 30 days ahead give the login the paid state that
            // this test's name describes.
            UserLogin.MIRIVEXEffectiveDate = DateTime.Now.Date.AddDays(30);
            try
            {
                using (new DialogTests.BesideProgram("ChinaTemplateReport/ChsPrescription.frx"))
                {
                    MainTests.OnUiThread(() =>
                    {
                        frmMain frm = NewVisit("tbpMdcChsPrescription");
                        MdcChsPrescriptionView view = MainTests.Field<MdcChsPrescriptionView>(frm, "mdcChsPrescriptionView1");
                        view.txtChsName.Text = "张三";
                        MdcChsPrescriptionRow herb = (MdcChsPrescriptionRow)view.Controls.Find("mdcChsPrescriptionRow1", true)[0];
                        herb.NameMdc = "甘草";
                        herb.Count = "6";
                        MainTests.Call(frm, "SaveAll", false);
                        string pdf = PrintToPdf(frm, view.lblChsID.Text);
                        string png = Path.Combine(Path.GetTempPath(), "rhps-qr");
                        // The first page is rendered at 150 dpi to rhps-qr.png, because pdftoppm
                        // adds the .png suffix itself. zbarimg with -q --raw prints only the
                        // decoded text.
                        Run("pdftoppm", "-r 150 -png -singlefile \"" + pdf + "\" \"" + png + "\"");
                        string code = Run("zbarimg", "-q --raw \"" + png + ".png\"").Trim();
                        File.Delete(png + ".png");
                        // effectiveDate is a private field, so it is read by reflection. The
                        // expected code is the URL prefix from ConstTool followed by the visit
                        // code that GetVisitFingerQRCode builds from that date.
                        EffectiveDate effective = (EffectiveDate)typeof(MdcChsPrescriptionView).GetField("effectiveDate", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(view);
                        Assert.Equal(ConstTool.MIRIVEXUrl + UserLogin.GetVisitFingerQRCode(effective.Value), code);
                    });
                }
            }
            finally
            {
                UserLogin.DoctorID = doctorID;
                UserLogin.MIRIVEXEffectiveDate = paidUntil;
            }
        }
    }
}
