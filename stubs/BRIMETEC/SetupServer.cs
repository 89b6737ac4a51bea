// Sets up the stand-in of the pharmacy management program's (BRIMETEC) multi-workstation install:
// its server database (SQL Server; here an SQLite file read through stubs/SqlClient) and what the
// clinic program reads to find it (011 BRIMETEC_DB.cs, SettingsXml.cs; 009 SplashFrm.ConnectBRIMETEC):
//   <folder>/SQLData/BRIMETEC_Data.mdf  the server database, from GBHMS_Data.sql and Server_Data.sql
//                                        (kept when it exists, unless --reset); each run sets its DBType to
//                                        the edition: HisComputers (医院门诊版) or Computers, and an empty
//                                        BackUpPath to <folder>/BackUp/ (the exit backup goes beside its root)
//   <folder>/BaseInfo.dll               Server (local), Database (the file above), User, Password
//   HKCU\Software\CalmeVik\BRIMETEC\Setup  Path, Version, DBVersion, VersionType=Computers
// Built with Setup.cs (its MakeDatabase, Exec, SetEdition). Run by setup.sh: mono SetupServer.exe <stubs/BRIMETEC folder> [install folder] --edition Computers|HisComputers [--reset]
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using Microsoft.Win32;
using Mono.Data.Sqlite;

static class SetupServer
{
    static int Main(string[] args)
    {
        string source = Path.GetFullPath(args[0]);
        string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "BRIMETEC");
        string edition = "Computers";
        bool reset = false;
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "--reset") reset = true;
            else if (args[i] == "--edition" && i + 1 < args.Length) edition = args[++i];
            else folder = args[i];
        }
        folder = Path.GetFullPath(folder).TrimEnd('/');
        string dataDir = Path.Combine(folder, "SQLData");
        string db = Path.Combine(dataDir, "BRIMETEC_Data.mdf");
        Directory.CreateDirectory(dataDir);
        Setup.MakeDatabase(db, reset, c =>
        {
            Setup.Exec(c, File.ReadAllText(Path.Combine(source, "GBHMS_Data.sql"), Encoding.UTF8));
            Setup.Exec(c, File.ReadAllText(Path.Combine(source, "Server_Data.sql"), Encoding.UTF8));
            // SQL Server's bit is 1/0: the shared sample data's Yes/No -1 becomes 1.
            var bits = new List<string>();
            foreach (string table in Names(c, "SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!'"))
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA table_info(\"" + table + "\")";
                    using (SqliteDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                            if (string.Equals(Convert.ToString(r["type"]), "BIT", StringComparison.OrdinalIgnoreCase))
                                bits.Add("UPDATE \"" + table + "\" SET \"" + r["name"] + "\" = 1 WHERE \"" + r["name"] + "\" <> 0;");
                }
            Setup.Exec(c, string.Join("\n", bits.ToArray()));
        });
        // Each run installs the edition it is given, on a kept database too.
        using (var c = new SqliteConnection("Data Source=" + db))
        {
            c.Open();
            Setup.SetEdition(c, folder, edition);
        }

        File.WriteAllText(Path.Combine(folder, "BaseInfo.dll"),
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<configuration>\n" +
            "  <Server>(local)</Server>\n" +
            "  <Database>" + SecurityElement.Escape(db) + "</Database>\n" +
            "  <User>sa</User>\n" +
            "  <Password></Password>\n" +
            "</configuration>\n", new UTF8Encoding(false));
        Console.WriteLine("settings   " + Path.Combine(folder, "BaseInfo.dll"));

        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\CalmeVik\BRIMETEC\Setup"))
        {
            key.SetValue("Path", folder + "/");
            key.SetValue("Version", "3.0");
            key.SetValue("DBVersion", "3.0");
            key.SetValue("VersionType", "Computers");
        }
        Console.WriteLine(@"registry   HKCU\Software\CalmeVik\BRIMETEC\Setup: Path=" + folder + "/, Version=3.0, DBVersion=3.0, VersionType=Computers");
        return 0;
    }

    static List<string> Names(SqliteConnection c, string sql)
    {
        var list = new List<string>();
        using (SqliteCommand cmd = c.CreateCommand())
        {
            cmd.CommandText = sql;
            using (SqliteDataReader r = cmd.ExecuteReader())
                while (r.Read()) list.Add(r.GetString(0));
        }
        return list;
    }
}
