using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NormeTra.RHPS;
using NormeTra.RHPS.Ctrl;
using RHPS.Tests.Data;
using Xunit;
using static RHPS.Tests.Main.MainTests;

namespace RHPS.Tests.Main
{
    /// <summary>The main window's status timer, saving notice and help, as they run under Mono.</summary>
    [Collection("Ctrl")]
    public class MainWindowMenuTests
    {
        // Runs the action on the window's thread while a timer closes each message box it opens; returns their texts.
        private static List<string> MessageBoxes(Action action)
        {
            List<string> seen = new List<string>();
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    seen.Add(box.Text);
                    box.Close();
                }
            };
            closer.Start();
            action();
            closer.Stop();
            return seen;
        }

        // Lets the window's thread handle its messages for the given time.
        private static void Idle(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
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
                Assert.Empty(MessageBoxes(() => Call(frm, "tmrStatic_Tick", null, EventArgs.Empty)));
            });
        }

        [Fact]
        public void TheSavingNoticeClosesAfterASave()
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
                MessageBoxes(() => Call(frm, "SaveAll", true));
                Idle(2000);
                Assert.NotEmpty(view.lblID.Text);
                Assert.Empty(Application.OpenForms.OfType<frmCurrentState>());
            });
        }

        [Fact]
        public void HelpOpensTheHelpFileBesideTheProgram()
        {
            JetDatabases.Local();
            Assert.True(SplashFrm.Login("admin", ""));
            string dir = Path.Combine(Path.GetTempPath(), "rhps-help-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "viewer", "#!/bin/sh\necho \"$1\" > " + dir + "opened\n");
            System.Diagnostics.Process.Start("chmod", "+x " + dir + "viewer").WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", dir + "viewer");
            try
            {
                OnUiThread(() => Call(NewMainWindow(), "tsmiHelp_Click", null, EventArgs.Empty));
                for (int i = 0; i < 50 && !File.Exists(dir + "opened"); i++) Thread.Sleep(100);
                Thread.Sleep(200);
                Assert.Equal("RHPS_Help.chm", File.ReadAllText(dir + "opened").Trim());
                string chm = Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RHPS_Help.chm")));
                Assert.Contains("/WelcomeRHPSHelp.htm", chm);
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
                Directory.Delete(dir, true);
            }
        }
    }
}
