// Sets up the stand-in of the pharmacy management program's (BRIMETEC) single-workstation install
// in a folder, with what that program's install leaves for the clinic program to find
// (011_NormeTra/src/NormeTra/RHPS/Common/BRIMETEC_DB.cs, SettingsXml.cs, SysConfig.cs):
//   <folder>/GBHMS_DB/GBHMS_Data.mdb   its database (SQLite under the Access name, from GBHMS_Data.sql;
//                                       kept when it exists, unless --reset)
//   <folder>/BaseInfo.dll              its settings (XML: DataPath, StringConnect ...)
//   <folder>/BRIMETEC.exe.Config       its POS settings (appSettings)
//   HKCU\Software\CalmeVik\BRIMETEC\Setup  Path (<folder>/), Version, DBVersion, VersionType=Person
//                                       (Mono keeps HKCU under ~/.mono/registry)
// Run by setup.sh: mono Setup.exe <stubs/BRIMETEC folder> <install folder> [--reset]
using System;
using System.IO;
using System.Security;
using System.Text;
using Microsoft.Win32;
using Mono.Data.Sqlite;

static class Setup
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: Setup.exe <stubs/BRIMETEC folder> <install folder> [--reset]");
            return 2;
        }
        string source = Path.GetFullPath(args[0]);
        string folder = Path.GetFullPath(args[1]).TrimEnd('/');
        bool reset = Array.IndexOf(args, "--reset") >= 0;

        string dbDir = Path.Combine(folder, "GBHMS_DB");
        string db = Path.Combine(dbDir, "GBHMS_Data.mdb");
        Directory.CreateDirectory(dbDir);
        if (reset || !File.Exists(db))
        {
            string tmp = db + ".tmp";
            if (File.Exists(tmp)) File.Delete(tmp);
            using (var c = new SqliteConnection("Data Source=" + tmp))
            {
                c.Open();
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = File.ReadAllText(Path.Combine(source, "GBHMS_Data.sql"), Encoding.UTF8);
                    cmd.ExecuteNonQuery();
                }
            }
            if (File.Exists(db)) File.Delete(db);
            File.Move(tmp, db);
            Console.WriteLine("database   " + db);
        }
        else
        {
            Console.WriteLine("database   " + db + " (kept)");
        }

        const string connect = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";
        File.WriteAllText(Path.Combine(folder, "BaseInfo.dll"),
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<configuration>\n" +
            "  <DataPath>" + SecurityElement.Escape(db) + "</DataPath>\n" +
            "  <StringConnect>" + SecurityElement.Escape(connect) + "</StringConnect>\n" +
            "  <Server>(local)</Server>\n" +
            "  <Database>BRIMETEC</Database>\n" +
            "  <User>sa</User>\n" +
            "</configuration>\n", new UTF8Encoding(false));
        File.WriteAllText(Path.Combine(folder, "BRIMETEC.exe.Config"),
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<configuration>\n" +
            "  <appSettings>\n" +
            "    <add key=\"IsMdcFees\" value=\"false\" />\n" +
            "    <add key=\"MdcFees\" value=\"药品费\" />\n" +
            "    <add key=\"MdcChsFees\" value=\"中草药\" />\n" +
            "    <add key=\"TicketStyle\" value=\"Ticket.frx\" />\n" +
            "  </appSettings>\n" +
            "</configuration>\n", new UTF8Encoding(false));
        Console.WriteLine("settings   " + Path.Combine(folder, "BaseInfo.dll") + ", " + Path.Combine(folder, "BRIMETEC.exe.Config"));

        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\CalmeVik\BRIMETEC\Setup"))
        {
            key.SetValue("Path", folder + "/");
            key.SetValue("Version", "3.0");
            key.SetValue("DBVersion", "3.0");
            key.SetValue("VersionType", "Person");
        }
        Console.WriteLine(@"registry   HKCU\Software\CalmeVik\BRIMETEC\Setup: Path=" + folder + "/, Version=3.0, DBVersion=3.0, VersionType=Person");
        Console.WriteLine("auto-login arguments for the clinic program (pharmacy administrator, user 0, empty password):");
        Console.WriteLine("  \"login|person|0|\" \"" + string.Format(connect, db, "x").Replace(" ", "$") + "\"");
        return 0;
    }
}
