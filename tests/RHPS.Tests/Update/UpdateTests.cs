/*
 * Tests that run the built patch installer and online updater as separate Mono processes against a
 * throwaway install, then check the database, files and registry values they leave behind. The
 * constructor saves the four Setup registry values and builds a test database holding DBVersion
 * 2.40 and an empty BaseInfo; Dispose puts the values back and deletes the folder. A test calls
 * Install to point the registry at dir/inst/, and WritePatch to lay out a patch folder where it
 * needs one. It then calls Run, which copies the binaries, compiles the driver and waits for the
 * program. Rows reopens the database to read the results.
 */
extern alias patch;

using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using Microsoft.CSharp;
using Microsoft.Win32;
using Xunit;
using Patch = patch::UpdateBRIMETEC.Tool;

namespace RHPS.Tests.Update
{
    /// <summary>
    /// The patch installer and the online updater find their files beside their own exe, so each test
    /// copies the built programs into a folder of its own and runs them there (with Mono) under a small
    /// driver that clicks their btnUpdate and closes their message boxes, logging each to Driver.log.
    /// </summary>
    [Collection("Ctrl")]   // with the other tests that use the registry
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// A 100 ms timer polls the open forms. Message boxes are found by Mono's internal type
        /// name and private text field, logged as "title:text" and closed. Each enabled btnUpdate
        /// is clicked through BeginInvoke, so the click runs after the tick, and once per caption:
        /// after a click on caption X, clicked holds "|X", so a new caption on the same button is
        /// clicked again. With a second argument, the process exits when lblMsg shows exactly that
        /// text. The program is then started through its entry point, given an empty args array if
        /// it takes one.
        /// </summary>
        private const string Driver = @"using System; using System.IO; using System.Reflection; using System.Windows.Forms;
static class Driver {
  [STAThread] static void Main(string[] a) {
    string clicked = """";
    Timer t = new Timer(); t.Interval = 100;
    t.Tick += delegate {
      foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) {
        if (f.GetType().Name == ""MessageBoxForm"") {
          File.AppendAllText(""Driver.log"", f.Text + "":"" + f.GetType().GetField(""msgbox_text"", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f) + ""\n"");
          f.Close();
          continue;
        }
        Control[] b = f.Controls.Find(""btnUpdate"", false), m = f.Controls.Find(""lblMsg"", false);
        if (a.Length > 1 && m.Length > 0 && clicked == """") m[0].TextChanged += delegate { if (m[0].Text == a[1]) Environment.Exit(0); };
        if (b.Length > 0 && b[0].Enabled && !clicked.Contains(""|"" + b[0].Text)) { clicked += ""|"" + b[0].Text; f.BeginInvoke(new MethodInvoker(((Button)b[0]).PerformClick)); }
      }
    };
    t.Start();
    MethodInfo main = Assembly.LoadFrom(a[0]).EntryPoint;
    main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { new string[0] });
  }
}";
        /// <summary>
        /// These are the Setup values the tests overwrite; saved holds their pre-test values, by
        /// the same index.
        /// </summary>
        private static readonly string[] names = { "Path", "Version", "DBVersion", "VersionType" };
        /// <summary>
        /// The trailing slash lets every path here be built by plain concatenation.
        /// </summary>
        private readonly string bin = AppDomain.CurrentDomain.BaseDirectory + "/";
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own fresh folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rhps-update-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly object[] saved = new object[names.Length];

        public UpdateTests()
        {
            // Passing null only reads, and a value that is missing reads as null.
            for (int i = 0; i < names.Length; i++)
                saved[i] = Setup(names[i], null);
            // The database starts as a zero-byte file, and its tables are then made through the
            // patch's own connection helpers.
            Directory.CreateDirectory(dir + "inst/RHPS_DB");
            File.WriteAllBytes(dir + "inst/RHPS_DB/RHPS_DB.mdb", new byte[0]);
            Patch.Connect(Patch.GetDBConnect(dir + "inst/"));
            Patch.RunSql("CREATE TABLE SysDisposition (ID int, KeyCode varchar(50), Name varchar(50), [Value] varchar(50))");
            // Starting at 2.40 gives the patch an upgrade to make: the passing test expects 2.60
            // afterwards.
            Patch.RunSql("INSERT INTO SysDisposition VALUES (1, 'DBVersion', '数据库版本', '2.40')");
            Patch.RunSql("CREATE TABLE BaseInfo (MdsType varchar(10), NodeType varchar(10), Code varchar(10), Name varchar(50), ChsCode varchar(50))");
            Patch.ConnectClose();
        }

        public void Dispose()
        {
            // A value that did not exist before the test becomes "", which deletes it, so the test
            // leaves no new values behind.
            for (int i = 0; i < names.Length; i++)
                Setup(names[i], saved[i] ?? "");
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Reads a value of the Setup key, or writes it when value is given (empty deletes it). Each
        /// call opens the key afresh: Mono reads the registry from disk only when no handle is open.
        /// </summary>
        private static object Setup(string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\CalmeVik\RHPS\Setup"))
            {
                if (value == null)
                    return key.GetValue(name);
                // Equals("") makes an empty string mean delete; the false argument lets
                // DeleteValue ignore a value that is missing.
                if (value.Equals(""))
                    key.DeleteValue(name, false);
                else
                    key.SetValue(name, value);
                // The flush puts the write on disk before a child process starts and reads it.
                key.Flush();
                return value;
            }
        }

        /// <summary>Registers the test install at dir/inst/ with the given program version.</summary>
        private void Install(string version)
        {
            Setup("Path", dir + "inst/");
            Setup("Version", version);
            Setup("DBVersion", "2.5");
            Setup("VersionType", "Free");
        }

        /// <summary>Copies the built programs to folder and runs one there under the driver; returns its Driver.log.</summary>
        private string Run(string folder, string exe, string stopAt)
        {
            Directory.CreateDirectory(folder);
            // Every file in bin is copied with overwrite, so the folder has the program, its
            // dependencies and its data files beside the exe.
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, folder + Path.GetFileName(file), true);
            CompilerParameters p = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll" }, folder + "Driver.exe");
            p.GenerateExecutable = true;
            CompilerResults r = new CSharpCodeProvider().CompileAssemblyFromSource(p, Driver);
            Assert.False(r.Errors.HasErrors);
            // When stopAt is empty, the driver gets only one argument, so no exit-on-label handler
            // is set and the run ends when the program's Main returns.
            ProcessStartInfo si = new ProcessStartInfo("mono", "Driver.exe \"" + exe + "\" " + stopAt);
            si.UseShellExecute = false;
            si.WorkingDirectory = folder;
            // This Mono setting ignores case and backslash differences in the programs' file
            // paths.
            si.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process run = Process.Start(si))
            {
                // The limit is 60 s; the process is killed before the assert so a hung program
                // does not outlive the test.
                bool exited = run.WaitForExit(60000);
                if (!exited)
                    run.Kill();
                Assert.True(exited);
            }
            // A missing log means no message box was shown.
            return File.Exists(folder + "Driver.log") ? File.ReadAllText(folder + "Driver.log") : "";
        }

        /// <summary>The rows of a query on the test install's database, each as its values joined by spaces.</summary>
        private string[] Rows(string sql)
        {
            Patch.Connect(Patch.GetDBConnect(dir + "inst/"));
            DataTable dt = Patch.RunSqlDataTable(sql);
            Patch.ConnectClose();
            // Select() with no filter returns every row; a BaseInfo row becomes, for example, "C
            // XM 000100 远程会诊 YCHZ".
            return Array.ConvertAll(dt.Select(), r => string.Join(" ", r.ItemArray));
        }

        private void WritePatch()
        {
            Directory.CreateDirectory(dir + "patch/UpdateDB");
            Directory.CreateDirectory(dir + "patch/UpdateFile/Help");
            Directory.CreateDirectory(dir + "patch/Res");
            File.WriteAllText(dir + "patch/Res/XW.txt", "气虚\r\n血虚\r\n");
            // The first entry has a trailing space and the file has no final newline. The script
            // already inserts 000100 for that name, so the top-up adds only the second entry, as
            // 000101.
            File.WriteAllText(dir + "patch/Res/ZLXM.txt", "远程会诊 \r\n针灸");
            File.WriteAllText(dir + "patch/UpdateDB/001.sql", "INSERT INTO BaseInfo VALUES ('C', 'XM', '000100', '远程会诊', 'YCHZ');");
            File.WriteAllText(dir + "patch/UpdateFile/Help/V4.txt", "V4.00");
        }

        [Fact]
        public void PatchAppliesItsScriptCopiesItsFileTopsUpBaseDataAndWritesTheNewVersion()
        {
            Install("3.5");
            WritePatch();
            string output = Run(dir + "patch/", "UpdateBRIMETEC.exe", "");
            // The log must hold exactly two message boxes, in this order.
            Assert.Equal("提示:当前数据库V2.4-->V2.6 升级成功，升级后请备份数据库！\n成功:系统升级成功！\n", output);
            Assert.Equal(new[] { "2.60" }, Rows("select [Value] from SysDisposition"));
            Assert.Equal(new[] { "C XM 000100 远程会诊 YCHZ", "C XM 000101 针灸 ZJ", "Z XW 000001 气虚 QX", "Z XW 000002 血虚 XX" },
                Rows("select * from BaseInfo order by MdsType, Code"));
            Assert.Equal("V4.00", File.ReadAllText(dir + "inst/Help/V4.txt"));
            Assert.Equal("4", Setup("Version", null));
            Assert.Equal("2.6", Setup("DBVersion", null));
        }

        [Fact]
        public void TheUpdaterInTheMainProgramSeesTheVersionThePatchWrote()
        {
            Install("3.5");
            // The main program reads its version before the patch runs, so a value cached at that
            // point could hide the patch's write.
            NormeTra.RHPS.CommonTool.GetRegeditValue();   // the main program reads its version at the start
            WritePatch();
            Run(dir + "patch/", "UpdateBRIMETEC.exe", "");
            CalmeVik.Windows.OnLineUpdate.Tool.GetRegeditValue();   // as OnUpdateFrm does once the patch has exited
            // CurVerson must parse the "4" that the patch wrote into the registry.
            Assert.Equal(4f, CalmeVik.Windows.OnLineUpdate.Tool.CurVerson);
        }

        [Theory]
        [InlineData("4.5", "该补丁版本较低！")]
        [InlineData("2.5", "该补丁需要在版本V3.00上运行。")]
        public void PatchRefusesAnInstallOutsideItsVersionRange(string version, string message)
        {
            // 4.5 lies above the patch's accepted range and 2.5 below it; in both cases the
            // database, files and registry must stay untouched.
            Install(version);
            WritePatch();
            string output = Run(dir + "patch/", "UpdateBRIMETEC.exe", "");
            // StartsWith is used because more message boxes may follow the warning.
            Assert.StartsWith("版本警告:" + message, output);
            Assert.Equal(new[] { "2.40" }, Rows("select [Value] from SysDisposition"));
            Assert.Empty(Rows("select * from BaseInfo"));
            Assert.False(File.Exists(dir + "inst/Help/V4.txt"));
            Assert.Equal(version, Setup("Version", null));
        }

        [Fact]
        public void UpdaterFindsTheNewVersionOnTheSiteAndDownloadsThePatch()
        {
            Install("3.5");
            CalmeVik.Windows.OnLineUpdate.ContactInfo.Read(bin + "ContactRHPS.xml");
            // The listener serves bin/site on the port taken from the first update URL in the
            // contact file.
            HttpListener site = UpdateSite.Site.Start(bin + "site", new Uri(CalmeVik.Windows.OnLineUpdate.ContactInfo.UpdateUrl[0]).Port);
            try
            {
                // The updater runs from inst/ and stops once lblMsg shows the given text.
                Run(dir + "inst/", "OnLineUpdate.exe", "开始安装升级！");
            }
            finally
            {
                // Stopping in finally frees the port even when Run fails an assert.
                site.Stop();
            }
            Assert.Equal(File.ReadAllBytes(bin + "site/Update/RHPS_4.00.exe"), File.ReadAllBytes(dir + "inst/Update/RHPS_4.00.exe"));
        }
    }
}
