// Sets up the stand-in of the pharmacy management program's (BRIMETEC) single-workstation install
// in a folder, with what that program's install leaves for the clinic program to find
// (src/NormeTra/RHPS/Common/BRIMETEC_DB.cs, SettingsXml.cs, SysConfig.cs):
//   <folder>/GBHMS_DB/GBHMS_Data.mdb   its database (SQLite under the Access name, from GBHMS_Data.sql;
//                                       kept when it exists, unless --reset; SysDisposition DBType set to
//                                       the edition, an empty BackUpPath set to <folder>/BackUp/)
//   <folder>/GBHMS_DB/YB_Data.mdb      the insurance lists (from YB_Data.sql; kept the same way)
//   <folder>/TemplateReport/Ticket.frx the receipt template named by TicketStyle (the one in
//                                       src/NormeTra/RHPS/TemplateReport)
//   <folder>/BaseInfo.dll              its settings (XML: DataPath, StringConnect ...)
//   <folder>/BRIMETEC.exe.Config       its POS settings (appSettings)
//   HKCU\Software\CalmeVik\BRIMETEC\Setup  Path (<folder>/), Version, DBVersion, VersionType=<edition>
//                                       (Mono keeps HKCU under ~/.mono/registry)
// Editions: Person (单机版, the default) and HisPerson (门诊单机版).
// Run by setup.sh: mono Setup.exe <stubs/BRIMETEC folder> <install folder> [--reset] [--edition Person|HisPerson]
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
            Console.Error.WriteLine("usage: Setup.exe <stubs/BRIMETEC folder> <install folder> [--reset] [--edition Person|HisPerson]");
            return 2;
        }
        string source = Path.GetFullPath(args[0]);
        string folder = Path.GetFullPath(args[1]).TrimEnd('/');
        bool reset = Array.IndexOf(args, "--reset") >= 0;
        int e = Array.IndexOf(args, "--edition");
        string edition = e >= 0 && e + 1 < args.Length ? args[e + 1] : "Person";
        if (edition != "Person" && edition != "HisPerson")
        {
            Console.Error.WriteLine("unknown edition " + edition + " (Person or HisPerson)");
            return 2;
        }

        string dbDir = Path.Combine(folder, "GBHMS_DB");
        string db = Path.Combine(dbDir, "GBHMS_Data.mdb");
        Directory.CreateDirectory(dbDir);
        MakeDatabase(db, reset, c => Exec(c, File.ReadAllText(Path.Combine(source, "GBHMS_Data.sql"), Encoding.UTF8)));
        MakeDatabase(Path.Combine(dbDir, "YB_Data.mdb"), reset, c => Exec(c, File.ReadAllText(Path.Combine(source, "YB_Data.sql"), Encoding.UTF8)));
        string adminPassword;
        using (var c = new SqliteConnection("Data Source=" + db))
        {
            c.Open();
            SetEdition(c, folder, edition);
            using (SqliteCommand cmd = new SqliteCommand("SELECT [Password] FROM UserInfo WHERE ID=0", c))
            {
                adminPassword = Convert.ToString(cmd.ExecuteScalar());
            }
        }

        const string ticketStyle = "Ticket.frx";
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
            "    <add key=\"TicketStyle\" value=\"" + ticketStyle + "\" />\n" +
            "  </appSettings>\n" +
            "</configuration>\n", new UTF8Encoding(false));
        Console.WriteLine("settings   " + Path.Combine(folder, "BaseInfo.dll") + ", " + Path.Combine(folder, "BRIMETEC.exe.Config"));
        string templates = Path.Combine(folder, "TemplateReport");
        Directory.CreateDirectory(templates);
        File.Copy(Path.Combine(source, "..", "..", "src", "NormeTra", "RHPS", "TemplateReport", ticketStyle),
            Path.Combine(templates, ticketStyle), true);
        Console.WriteLine("receipt    " + Path.Combine(templates, ticketStyle));

        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\CalmeVik\BRIMETEC\Setup"))
        {
            key.SetValue("Path", folder + "/");
            key.SetValue("Version", "3.0");
            key.SetValue("DBVersion", "3.0");
            key.SetValue("VersionType", edition);
        }
        Console.WriteLine(@"registry   HKCU\Software\CalmeVik\BRIMETEC\Setup: Path=" + folder + "/, Version=3.0, DBVersion=3.0, VersionType=" + edition);
        // The pharmacy program starts the clinic program with its user's ID and stored password hash.
        Console.WriteLine("auto-login arguments for the clinic program (pharmacy administrator, user 0, empty password):");
        Console.WriteLine("  \"login|" + edition.ToLower() + "|0|" + adminPassword + "\" \"" + string.Format(connect, db, "x").Replace(" ", "$") + "\"");
        return 0;
    }

    // Makes an SQLite file (under the Access or SQL Server name) filled by fill, unless it exists and reset is not asked for.
    internal static void MakeDatabase(string db, bool reset, Action<SqliteConnection> fill)
    {
        if (!reset && File.Exists(db))
        {
            Console.WriteLine("database   " + db + " (kept)");
            return;
        }
        string tmp = db + ".tmp";
        if (File.Exists(tmp)) File.Delete(tmp);
        using (var c = new SqliteConnection("Data Source=" + tmp))
        {
            c.Open();
            fill(c);
        }
        if (File.Exists(db)) File.Delete(db);
        File.Move(tmp, db);
        Console.WriteLine("database   " + db);
    }

    internal static void Exec(SqliteConnection c, string sql)
    {
        using (SqliteCommand cmd = c.CreateCommand())
        {
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }
    }

    // The edition the install is given (DBType), and an empty BackUpPath set to <folder>/BackUp/, which it creates.
    internal static void SetEdition(SqliteConnection c, string folder, string edition)
    {
        string backUp = Path.Combine(folder, "BackUp") + "/";
        Directory.CreateDirectory(backUp);
        Execute(c, "UPDATE SysDisposition SET [Value]=@v WHERE KeyCode='DBType'", edition);
        Execute(c, "UPDATE SysDisposition SET [Value]=@v WHERE KeyCode='BackUpPath' AND IFNULL([Value],'')=''", backUp);
        Console.WriteLine("edition    " + edition + "; backup folder " + backUp);
    }

    static void Execute(SqliteConnection c, string sql, string value)
    {
        using (SqliteCommand cmd = new SqliteCommand(sql, c))
        {
            cmd.Parameters.AddWithValue("@v", value);
            cmd.ExecuteNonQuery();
        }
    }
}
