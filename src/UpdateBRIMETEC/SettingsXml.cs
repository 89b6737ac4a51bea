/*
 * Keeps database connection settings in static fields with built-in defaults and syncs them with
 * an XML file whose elements sit directly under a configuration root. Read loads the file and
 * replaces each default whose element exists. It must run before Save, because it sets the
 * document and file name that Save writes back to. Save calls Write, which uses WriteNode to
 * update or append each element, then saves the whole document.
 */
using System;
using System.Xml;

namespace UpdateBRIMETEC
{
    public class SettingsXml
    {
        /// <summary>
        /// Jet OLE DB template with {0} for the database file and {1} for its password; Write may
        /// switch its provider.
        /// </summary>
        private static string CONNECT = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";

        private static string strFileName = null;
        private static XmlDocument xmlFile = null;
        /// <summary>
        /// Default DataPath, used when the config file has no DataPath element.
        /// </summary>
        private static string strPath = @"\RHPS_DB\RHPS_DB.mdb";
        /// <summary>
        /// Starts as the unfilled template and is replaced by the StringConnect element's text when
        /// that element exists.
        /// </summary>
        private static string strConn = CONNECT;
        private static string strServer = "(local)";
        private static string strDatabase = "BRIMETEC";
        private static string strUser = "sa";
        private static string strPassword = "YOUR_DB_PASSWORD";
         
 
        private const string CONN = "StringConnect";
        private const string SERVER = "Server";
        private const string DATABASE = "Database";
        private const string USER = "User";
        private const string PASSWORD = "Password";
        private const string DATAPATH = "DataPath";
        private const string PATH = @"\RHPS_DB\RHPS_DB.mdb";

        public static string DataPath
        {
            get { return strPath; }
            set { strPath = value; }
        }

        /// <summary>
        /// Read-only: only the config file changes the connection string.
        /// </summary>
        public static string ConnectionStr
        {
            get { return strConn; }
        }

        public static string Server
        {
            get { return strServer; }
            set { strServer = value; }
        }
        public static string Database
        {
            get { return strDatabase; }
            set { strDatabase = value; }
        }

        public static string User
        {
            get { return strUser; }
            set { strUser = value; }
        }

        public static string Password
        {
            get { return strPassword; }
            set { strPassword = value; }
        }


        /// <summary>
        /// 读取Config文件
        /// </summary>
        /// <param name="fileName"></param>
        public static void Read(string fileName)
        {
            // A missing or malformed file throws from Load after xmlFile and strFileName have
            // already been replaced; the settings fields keep their earlier values.
            xmlFile = new XmlDocument();
            strFileName = fileName;
            xmlFile.Load(fileName);

            XmlNode node = xmlFile.SelectSingleNode("configuration/" + DATAPATH);
            if (node != null) strPath = node.InnerText;

            XmlNode node2 = xmlFile.SelectSingleNode("configuration/" + CONN);
            if (node2 != null) strConn = node2.InnerText;

            XmlNode node3 = xmlFile.SelectSingleNode("configuration/" + SERVER);
            if (node3 != null) strServer = node3.InnerText;

            XmlNode node4 = xmlFile.SelectSingleNode("configuration/" + DATABASE);
            if (node4 != null) strDatabase = node4.InnerText;

            XmlNode node5 = xmlFile.SelectSingleNode("configuration/" + USER);
            if (node5 != null) strUser = node5.InnerText;

            XmlNode node6 = xmlFile.SelectSingleNode("configuration/" + PASSWORD);
            if (node6 != null) strPassword = node6.InnerText;
        }


        /// <summary>
        /// 写Node内容
        /// </summary>
        private static void WriteNode(string node, string value)
        {
            // Needs a configuration root: a missing element is appended under it, and an existing
            // one has its text replaced.
            XmlNode configNode = xmlFile.SelectSingleNode("configuration");
            XmlNode node2 = xmlFile.SelectSingleNode("configuration/" + node);
            if (node2 == null)
            {
                XmlElement subN = xmlFile.CreateElement(node);
                subN.InnerText = value;
                configNode.AppendChild(subN);
            }
            else
            {
                node2.InnerText = value;
            }
        }

        /// <summary>
        /// 写XML
        /// </summary>
        private static void Write()
        {
            WriteNode(DATAPATH, strPath);
            if (strConn == null)
            {
                // Reached only when strConn is null; when Tool.Is64System reports true the
                // provider becomes ACE 12.0, and the static CONNECT keeps that change for later
                // calls.
                if (Tool.Is64System())
                    CONNECT = CONNECT.Replace("Microsoft.Jet.OLEDB.4.0", "Microsoft.Ace.OleDb.12.0");
                WriteNode(CONN, CONNECT);
            }
            // Password is not written back; only path, server, database and user are, plus the
            // template when strConn is null.
            WriteNode(SERVER, strServer);
            WriteNode(DATABASE, strDatabase);
            WriteNode(USER, strUser);
        }

        /// <summary>
        /// 保存至XML
        /// </summary>
        public static void Save()
        {
            // Needs a prior Read: without it xmlFile is null and Write fails before anything is
            // saved.
            Write();
            xmlFile.Save(strFileName);
        }
    }
}
