/*
 * Holds process-wide settings for the clinic system in static fields. Building an instance reads
 * the install path, the program and database versions and the edition code from the current user's
 * registry, and the static properties then expose those values. Connect and IsConnect pick CP_DB
 * or PS_DB according to Config.ConnectVer. GetConnectString_PS reads its settings file from
 * SetupPath, so an instance must be constructed before it is called.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.Common
{
	public class BRIMETEC_DB
	{
        /// <summary>
        /// Holds the edition code; it stays "Person" until the registry read replaces it.
        /// </summary>
        public static string strVerType = "Person";
		private static string strVersion = "3.0";
		private static float dbVersion = 0f;
		private static string setupPath = "";

        public static bool IsUserConnect = false;
        public static bool IsUserUpdate = false;
        public static bool IsUserPay = false;
        public static bool IsShared = false;
        public static bool IsPrescribe = false;
        #region 西药中药医生统一配置的折扣
        private static float mdcChsDoctorDiscount=1;//西药费与中药费用配置的医生统一折扣，用于挂号与重新计价（此前挂号实收金额只有中药需用此折扣）
        /// <summary>
        /// The getter maps 0 to 1, so a discount stored as 0 reads back as 1, while 0.85 reads back
        /// as 0.85.
        /// </summary>
        public static float MdcChsDoctorDiscount
        {
            set
            {
                mdcChsDoctorDiscount = value;
            }
            get
            {
                return mdcChsDoctorDiscount == 0 ? 1 : mdcChsDoctorDiscount;
            }
        }
		#endregion
		/// <summary>
		/// 构造函数
		/// </summary>
		public BRIMETEC_DB()
		{
			// Construction is what loads the static registry values, and it throws when the
			// registry data is absent.
			GetRegeditPSValue();
		}

		public static string SetupPath
		{
			get{return setupPath;}
		}

		/// <summary>
		/// Any exception from either backend becomes false here, whereas IsConnect below has no
		/// catch and lets exceptions propagate.
		/// </summary>
		public static bool Connect()
		{
			try
			{
                // Only the exact multi-workstation label selects CP_DB; every other value,
                // including the single-workstation label, goes to PS_DB.
                if (Config.ConnectVer.Equals("多机版"))
                {
                    return CP_DB.Connect();
                }
                else
                    return PS_DB.Connect();
			}
			catch
			{
                return false;
			}
		}

		public static bool IsConnect()
		{
            if (Config.ConnectVer.Equals("多机版"))
            {
                return CP_DB.TestConnect();
            }
            else
                return PS_DB.TestConnect();
		}
		
		public static string Version
		{
			get{return strVersion;}
		}

        public static float DBVersion
		{
			get{return dbVersion;}
		}

		/// <summary>
		/// Codes with the Dog prefix map to the same labels as their plain counterparts, and any
		/// unknown code falls to the default label.
		/// </summary>
		private string GetDBType(string dbTypeCode)
		{
			switch(dbTypeCode)
			{
				case "Person":
					return "单机版";
				case "WS_Person":
					return "单机批发版";
				case "Computers":
					return "多机版";
				case "WS_Computers":
					return "多机批发版";
				case "DogPerson":
					return "单机版";
				case "DogWS_Person":
					return "单机批发版";
				case "DogComputers":
					return "多机版";
				case "DogWS_Computers":
					return "多机批发版";
                case "HisComputers":
                    return "医院门诊版";
                case "HisPerson":
                    return "门诊单机版";
				default:
					return "可能早期版本";
			}
		}
    
        public string VersionType
        {
            get{return GetDBType(strVerType);}
        }

		//读取管理系统安装时写入的注册表信息（程序路径,程序版本）
		private void GetRegeditPSValue()
		{
			// The walk opens or creates Software\CalmeVik\BRIMETEC\Setup with write access. A freshly
			// created Setup key has no values, so GetValue returns null, ToString throws, and the
			// catch turns that into the install error.
			RegistryKey rootRegKeyCurrentUser = Registry.CurrentUser;
			
			try
			{
				RegistryKey regCurrentUser = rootRegKeyCurrentUser.OpenSubKey("Software",true);
                RegistryKey regCurrentUserCalmeVik = regCurrentUser.OpenSubKey("CalmeVik", true);
                if (regCurrentUserCalmeVik == null)
                {
                    regCurrentUser.CreateSubKey("CalmeVik");
                    regCurrentUserCalmeVik = regCurrentUser.OpenSubKey("CalmeVik", true);
                }
                RegistryKey regCurrentUserMdc = regCurrentUserCalmeVik.OpenSubKey("BRIMETEC", true);
                if (regCurrentUserMdc == null)
                {
                    regCurrentUserCalmeVik.CreateSubKey("BRIMETEC");
                    regCurrentUserMdc = regCurrentUserCalmeVik.OpenSubKey("BRIMETEC", true);
                }
                RegistryKey regCurrentUserMdcSetup = regCurrentUserMdc.OpenSubKey("Setup", true);
                if (regCurrentUserMdcSetup == null)
                {
                    regCurrentUserMdc.CreateSubKey("Setup");
                    regCurrentUserMdcSetup = regCurrentUserMdc.OpenSubKey("Setup", true);
                }

                // An empty Path keeps the previous setupPath. The value is joined directly to a
                // file name later, so it must end with a separator.
                if (!regCurrentUserMdcSetup.GetValue("Path").ToString().Equals("")) setupPath = regCurrentUserMdcSetup.GetValue("Path").ToString();

                // float.Parse uses the current culture, and the result is reformatted to two
                // decimals, so "3.2" becomes "3.20".
                if (!regCurrentUserMdcSetup.GetValue("Version").ToString().Equals("")) strVersion = float.Parse(regCurrentUserMdcSetup.GetValue("Version").ToString()).ToString("0.00");
                if (!regCurrentUserMdcSetup.GetValue("DBVersion").ToString().Equals(""))
				{
					dbVersion = float.Parse(regCurrentUserMdcSetup.GetValue("DBVersion").ToString());
				}

                // VersionType has no empty check, so an empty value leaves strVerType empty and
                // GetDBType returns its default label.
                strVerType = regCurrentUserMdcSetup.GetValue("VersionType").ToString();

				rootRegKeyCurrentUser.Close();
			}
			catch
			{
				rootRegKeyCurrentUser.Close();
				// The original exception is discarded and replaced by a generic one carrying the
				// install message.
				throw new Exception("未安装管理系统或原安装不正确！");
			}
		}

        public string GetConnectString_PS()
        {
            string connect = "";
            // The settings file is parsed as XML even though its name ends in .dll.
            SettingsXml.Read(setupPath + "BaseInfo.dll");
            

            // The template's {0} receives the data path and {1} the password. If the file has no
            // StringConnect element, ConnectionStr is null and string.Format throws.
            connect = string.Format(SettingsXml.ConnectionStr, SettingsXml.DataPath, "<database-password>");
            // When AccessSQLHelper.Is64System reports true, the Jet 4.0 provider, which 64-bit
            // processes cannot load, is swapped for ACE 12.0. Replace is case-sensitive, so only
            // that exact provider text is changed.
            if (AccessSQLHelper.Is64System())
            {
                connect = connect.Replace("Microsoft.Jet.OLEDB.4.0", "Microsoft.Ace.OleDb.12.0");
            }
            return connect;
        }

		/// <summary>
		/// Returns 1 when any listed token occurs, detected by comparing the length before and
		/// after removal. Input is lowercased first, so matching ignores case. For "select * from
		/// t", removing " * " shortens the text, so the result is 1. Tokens without spaces, such as
		/// "price", also match inside longer words.
		/// </summary>
		private int FilterSql(string sSql)
		{

			int ilength,ilengthnow;
			int iret=0; //no error
			sSql=sSql.ToLower().Trim();
			ilength = sSql.Length;
			sSql = sSql.Replace("exec ","");
			sSql = sSql.Replace("delete ","");
			sSql = sSql.Replace("master ","");
			sSql = sSql.Replace("truncate ","");
            sSql = sSql.Replace(" declare ", "");
			sSql = sSql.Replace("drop ","");
			sSql = sSql.Replace("update ","");
			sSql = sSql.Replace("alert ","");
			sSql = sSql.Replace("insert ","");
			sSql = sSql.Replace("into ","");
			sSql = sSql.Replace("create ","");
			sSql = sSql.Replace("xp_","");
			sSql = sSql.Replace("execute ","");
			sSql = sSql.Replace("cost","");
			sSql = sSql.Replace("realpay","");
			sSql = sSql.Replace("price","");
			sSql = sSql.Replace(" * ","");
			sSql = sSql.Replace("*.","");
			sSql = sSql.Replace(".* ","");
			ilengthnow =sSql.Length;

			if (ilength != ilengthnow)
				iret = 1;

			return iret;

		}

		/// <summary>
		/// Writes the table to a sheet named Sheet1.
		/// </summary>
		public void ToExcel(DataTable dataTable, string fileName)
		{
			ExportToExcel save = new ExportToExcel();
			save.SaveExcel(dataTable,"",fileName,"Sheet1");
		}

		public void ToExcel(DataTable dataTable, string fileName, string sheetName)
		{
			ExportToExcel save = new ExportToExcel();
			save.SaveExcel(dataTable,"",fileName,sheetName);
		}
	}
}
