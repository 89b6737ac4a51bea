/*
 * Keeps database settings in static fields shared by the whole process. Read loads an XML file
 * whose root element is configuration and overwrites a field only when its child element exists.
 * Elements that are missing keep the defaults or the values from an earlier Read. ConnectionStr
 * has no default and stays null until a file supplies StringConnect.
 */
using System.Xml;
using System.Windows.Forms;

namespace NormeTra.RHPS.Common
{
	internal class SettingsXml
	{
		private static string strFileName = null;
		private static XmlDocument xmlFile = null;
		private const string CONN = "StringConnect";
		private const string DATAPATH = "DataPath";
		private const string CONNECT = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";
		private const string PATH = @"D:\BRIMETEC_DATA\BRIMETEC_Data.MDF";
		private	static string strPath = null;
		
		private static string strConn = null;
        private const string SERVER="Server"; 
		private const string DATABASE="Database"; 
		private const string USER="User"; 
		private const string PASSWORD="Password";
        
        /// <summary>
        /// These defaults apply until a Read finds the matching element.
        /// </summary>
        private static string strServer = "(local)";
        private static string strDatabase = "BRIMETEC";
        private static string strUser = "sa";
        private static string strPassword = "<database-password>";
        
        //数据库路径
		public static string DataPath
		{
			get {return strPath;}
			set {strPath = value;}
		}
		//连接字符串
		public static string ConnectionStr
		{
			get {return strConn;}
		}
		public static string Server
		{
			get {return strServer;}
			set {strServer = value;}
		}
		public static string Database
		{
			get {return strDatabase;}
			set {strDatabase = value;}
		}
		public static string User
		{
			get {return strUser;}
			set {strUser = value;}
		}
		public static string Password
		{
			get {return strPassword;}
			set {strPassword = value;}
		}
		//读取配置文件信息
		public static void Read(string  fileName)
		{
			// Load throws on a missing file or malformed XML. Because it runs before any field is
			// assigned, the earlier values survive such a failure, except strFileName.
			xmlFile = new XmlDocument();
			strFileName = fileName;
			xmlFile.Load(fileName);			
			
			// The paths are case-sensitive and require the root element to be named exactly
			// configuration.
			XmlNode nodeAuthor = xmlFile.SelectSingleNode("configuration/DataPath");
			if (nodeAuthor != null)
				strPath = nodeAuthor.InnerText;

			nodeAuthor = xmlFile.SelectSingleNode("configuration/StringConnect");
			if (nodeAuthor != null)
				strConn = nodeAuthor.InnerText;
            
			nodeAuthor = xmlFile.SelectSingleNode("configuration/Server");
			if (nodeAuthor != null)
				strServer = nodeAuthor.InnerText;

			nodeAuthor = xmlFile.SelectSingleNode("configuration/Database");
			if (nodeAuthor != null)
				strDatabase = nodeAuthor.InnerText;

			nodeAuthor = xmlFile.SelectSingleNode("configuration/User");
			if (nodeAuthor != null)
				strUser = nodeAuthor.InnerText;

			nodeAuthor = xmlFile.SelectSingleNode("configuration/Password");
			if (nodeAuthor != null)
				strPassword = nodeAuthor.InnerText;
		}
	}
}
