/*
 * Holds program-wide helpers: version values in static fields, lookups that map a
 * prescription-type index to colours and a label, a table of minimum versions keyed by database
 * type, and registry reading and writing under the current user's Software key. GetRegeditValue()
 * is the entry point. For the "移动版" connection it sets two Config flags and stops. Otherwise it
 * reads the Setup subkey, creating any missing subkey and seeding it through CreateRegedit_RHPS,
 * which writes the current static values. Values read back overwrite the static fields, so
 * Version, DBVersion and VerType reflect the registry only after that call.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Drawing.Printing;
using NormeTra.MIRIVEX.Talking;
using NormeTra.MIRIVEX.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 类: RHPS类
    /// 曾用: CommonTool类
    /// 功能：封装了系统中常用的处理方法
    /// </summary>

    public class CommonTool
    {
        #region 版本
        /// <summary>
        /// Default until GetRegeditValue replaces it with the registry value formatted to two
        /// decimals.
        /// </summary>
        static string strVersion = "4.0"; //版本
        static public string Version { get { return strVersion; } }
        /// <summary>
        /// Written to the registry by CreateRegedit_RHPS and read back with float.Parse.
        /// </summary>
        static float dbVersion = 2.5f; //数据版本
        static public float DBVersion { get { return dbVersion; } }
        static string strVerType = "Free"; //版本类型
        static public string VerType { get { return strVerType; } }
        #endregion
        #region 对象定义
        public static Color InfoColor = Color.FromArgb(255, 255, 225);
        #endregion
        #region 处方颜色
        /// <summary>
        /// 处方背景颜色
        /// </summary>
        /// <param name="index">颜色索引列表号</param>
        /// <returns>返回颜色</returns>
        public static Color BackColorPrescription(int index)
        {
            // Indexes 0 to 3 each map to a colour; any other index, including a negative one,
            // falls through to white, the same as index 0.
            Color cl = Color.White;
            switch (index)
            {
                case 0:
                    cl = Color.White;
                    break;
                case 1:
                    cl = Color.FromArgb(255, 255, 154);
                    break;
                case 2:
                    cl = Color.FromArgb(154, 255, 101);
                    break;
                case 3:
                    cl = Color.FromArgb(255, 154, 204);
                    break;
            }

            return cl;
        }

        /// <summary>
        /// 处方背景颜色
        /// </summary>
        /// <param name="index">颜色索引列表号</param>
        /// <returns>返回颜色文字</returns>
        public static string BackColorPrescriptionText(int index)
        {
            // Uses the same 0 to 3 index as BackColorPrescription and gives the label for that row
            // colour; unknown indexes return the index-0 label.
            string strResult = "普通";
            switch (index)
            {
                case 0:
                    strResult = "普通";
                    break;
                 case 1:
                    strResult = "急诊";
                   
                    break;
                case 2:
                    strResult = "儿科";
                    break;
                case 3:
                    strResult = "麻、精一";
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// 处方文字颜色
        /// </summary>
        /// <param name="index">颜色索引列表号</param>
        /// <returns>返回颜色</returns>
        public static Color FontColorPrescription(int index)
        {
            // Pairs with BackColorPrescription by index: for example, index 1 gives red text on
            // the (255, 255, 154) background, and unknown indexes give black.
            Color cl = Color.Black;
            switch (index)
            {
                case 0:
                    cl = Color.Black;
                    break;
                case 1:
                    cl = Color.Red;
                    break;
                case 2:
                    cl = Color.Green;
                    break;
                case 3:
                    cl = Color.Navy;
                    break;
            }

            return cl;
        }
        #endregion
        #region 门诊医生系统 相关

        /// <summary>
        /// 门诊医生系统连接电子病历最小版本
        /// </summary>
        /// <param name="verDBType">数据库版本类型</param>
        /// <returns>最小版本</returns>
        public static float ConnectBRIMETECMinVer(string verDBType)
        {
            // Stays 0 for any type string not listed, including null, because a null switch value
            // matches no case; for example, "Computers" returns 4.5 and "Person" returns 4.3.
            float minVer = 0;

            switch (verDBType)
            {
                case "HisComputers":
                    minVer = 2.4f;
                    break;
                case "HisPerson":
                    minVer = 2.2f;
                    break;
                case "Computers":
                    minVer = 4.5f;
                    break;
                case "WS_Person":
                    minVer = 4.1f;
                    break;
                case "Person":
                    minVer = 4.3f;
                    break;
            }

            return minVer;
        }
        #endregion

        #region 注册表信息

        /// <summary>
        /// 客户端注册表
        /// </summary>
        public static void GetRegeditValue()
        {
            // The "移动版" connection skips the registry entirely and sets two Config flags instead.
            if (Config.ConnectVer == "移动版")
            {
                Config.IsAutoLoginMdc = false;
                Config.IsConnectBRIMETEC = true;
                return;
            }
            RegistryKey rootKey = Registry.CurrentUser;
            GetRegeditValue(rootKey);
        }
        /// <summary>
        /// 创建注册表
        /// </summary>
        public static void CreateRegedit_RHPS()
        {
            // The trailing backslash lets the stored Path be joined directly with a file name.
            string curPath = System.Windows.Forms.Application.StartupPath + "\\";
            RegistryKey rootKey = Registry.CurrentUser;

            // Each level is opened writable; a missing subkey is created, closed and reopened with
            // write access, so the SetValue calls below can succeed.
            RegistryKey softKey = rootKey.OpenSubKey("Software", true);
            RegistryKey companyKey = softKey.OpenSubKey("CalmeVik", true);
            if (companyKey == null)
            {
                softKey.CreateSubKey("CalmeVik").Close();
                companyKey = softKey.OpenSubKey("CalmeVik", true);
            }

            RegistryKey productKey = companyKey.OpenSubKey("RHPS", true);
            if (productKey == null)
            {
                companyKey.CreateSubKey("RHPS").Close();
                productKey = companyKey.OpenSubKey("RHPS", true);
            }

            RegistryKey setupKey = productKey.OpenSubKey("Setup", true);
            if (setupKey == null)
            {
                productKey.CreateSubKey("Setup").Close();
                setupKey = productKey.OpenSubKey("Setup", true);
            }
            // Stores the current static values, so on a first run the defaults "4.0", 2.5 and
            // "Free" are what later reads return; the float DBVersion is kept by the registry in
            // its string form.
            setupKey.SetValue("Path", curPath);
            setupKey.SetValue("Version", Version);
            setupKey.SetValue("VersionType", VerType);
            setupKey.SetValue("DBVersion", DBVersion);
            setupKey.Flush();
            // Child keys are closed before their parents, and the root key is closed last.
            setupKey.Close(); productKey.Close(); companyKey.Close(); softKey.Close();

            rootKey.Flush();
            rootKey.Close();
        }

        /// <summary>
        /// 客户端注册表
        /// </summary>
        /// <param name="rootKey">要检查的注册表</param>
        public static void GetRegeditValue(RegistryKey rootKey)
        {
            // Declared outside the try so that finally can close whichever keys were opened.
            RegistryKey softKey = null, companyKey = null, productKey = null, setupKey = null;
            try
            {
                // Same early exit as the parameterless overload, for callers that pass a key
                // directly.
                if (Config.ConnectVer == "移动版")
                {
                    return;
                }

                softKey = rootKey.OpenSubKey("Software", true);
                companyKey = softKey.OpenSubKey("CalmeVik", true);
                // A missing vendor key means no settings have been written yet, so
                // CreateRegedit_RHPS seeds the full path under Registry.CurrentUser, whatever
                // rootKey is.
                if (companyKey == null)
                {
                    softKey.CreateSubKey("CalmeVik").Close();
                    companyKey = softKey.OpenSubKey("CalmeVik", true);

                    CreateRegedit_RHPS();
                }

                productKey = companyKey.OpenSubKey("RHPS", true);
                if (productKey == null)
                {
                    // When a root other than the current user lacks the product key, the method
                    // retries against Registry.CurrentUser and returns, so that hive supplies the
                    // values.
                    if (rootKey != Registry.CurrentUser)
                    {
                        GetRegeditValue(Registry.CurrentUser);
                        return;
                    }

                    companyKey.CreateSubKey("RHPS").Close();
                    productKey = companyKey.OpenSubKey("RHPS", true);

                    CreateRegedit_RHPS();
                }

                setupKey = productKey.OpenSubKey("Setup", true);
                if (setupKey == null)
                {
                    productKey.CreateSubKey("Setup").Close();
                    setupKey = productKey.OpenSubKey("Setup", true);
                }

                // Version is normalised to two decimals, so a stored "4" becomes "4.00", and an
                // empty value keeps the current field; a missing value throws at ToString and goes
                // to the catch.
                if (!setupKey.GetValue("Version").ToString().Equals(""))
                    strVersion = float.Parse(setupKey.GetValue("Version").ToString()).ToString("0.00");

                if (!setupKey.GetValue("DBVersion").ToString().Equals(""))
                {
                    dbVersion = float.Parse(setupKey.GetValue("DBVersion").ToString());
                }

                // VersionType is taken as stored, whether or not it is empty.
                strVerType = setupKey.GetValue("VersionType").ToString();
                setupKey.Close(); productKey.Close(); companyKey.Close(); softKey.Close();
                rootKey.Close();
            }
            catch
            {
                // Any exception, such as an unparsable number, ends reading here; fields already
                // assigned keep their new values, and the rest keep their earlier ones.
                rootKey.Close();
            }
            finally
            {
                // Runs after the early returns as well, closing whichever subkeys were opened.
                CloseKeys(setupKey, productKey, companyKey, softKey);
            }


        }

        /// <summary>
        /// Null entries are keys that were never opened, so they are skipped.
        /// </summary>
        private static void CloseKeys(params RegistryKey[] keys)
        {
            foreach (RegistryKey key in keys)
            {
                if (key != null)
                    key.Close();
            }
        }
        #endregion

    }
}
