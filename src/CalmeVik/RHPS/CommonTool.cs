/*
 * Holds the version information and the prescription display scheme. The version values start with
 * built-in defaults, and GetRegeditValue overwrites them from the Setup key under
 * Software\CalmeVik\RHPS in the registry; the properties return whatever the last successful read
 * left. Three lookups map the same prescription type index to a background colour, a caption and a
 * text colour. Indexes outside 0 to 3 fall back to the entries for 0.
 */
using System;
using Microsoft.Win32;
namespace CalmeVik.RHPS
{
    public class CommonTool
    {
        /// <summary>
        /// 系统版本号
        /// </summary>
        public static string Version
        {
            get { return strVersion; }
        }

        /// <summary>
        /// 业务版本号
        /// </summary>
        public static float DBVersion
        {
            get { return dbVersion; }
        }

        /// <summary>
        /// 版本类型(Full,Free)
        /// </summary>
        public static string VerType
        {
            get { return strVerType; }
        }


        /// <summary>
        /// These defaults are what the properties return until GetRegeditValue reads the registry.
        /// </summary>
        private static string strVersion = "2.0";
        private static float dbVersion = 1.4f;
        private static string strVerType = "Free";

        /// <summary>
        /// RGB 255, 255, 225, a pale yellow.
        /// </summary>
        public static System.Drawing.Color InfoColor = System.Drawing.Color.FromArgb(255, 255, 225);
         /// <summary>
        /// 处方背景颜色
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static System.Drawing.Color BackColorPrescription(int index)
        {
            System.Drawing.Color color = System.Drawing.Color.White;
            switch (index)
            {
                case 0:
                    color = System.Drawing.Color.White;
                    break;
                case 1:
                    color = System.Drawing.Color.FromArgb(255, 255, 154);
                    break;
                case 2:
                    color = System.Drawing.Color.FromArgb(154, 255, 101);
                    break;
                case 3:
                    color = System.Drawing.Color.FromArgb(255, 154, 204);
                    break;
            }
            return color;
        }

        /// <summary>
        /// Gives the caption for the same index that the two colour lookups use.
        /// </summary>
        public static string BackColorPrescriptionText(int index)
        {
            string strText = "普通";
            switch (index)
            {
                case 0:
                    strText = "普通";
                    break;
                case 1:
                    strText = "急诊";
                    break;
                case 2:
                    strText = "儿科";
                    break;
                case 3:
                    strText = "麻、精一";
                    break;
            }
            return strText;
        }

        /// <summary>
        /// 处方文字颜色
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static System.Drawing.Color FontColorPrescription(int index)
        {
            System.Drawing.Color color = System.Drawing.Color.Black;
            switch (index)
            {
                case 0:
                    color = System.Drawing.Color.Black;
                    break;
                case 1:
                    color = System.Drawing.Color.Red;
                    break;
                case 2:
                    color = System.Drawing.Color.Green;
                    break;
                case 3:
                    color = System.Drawing.Color.Navy;
                    break;
            }
            return color;
        }

        /// <summary>
        /// 获取版本号
        /// </summary>
        public static void GetRegeditValue()
        {
            RegistryKey rootKey = Registry.CurrentUser;
            GetRegeditValue(rootKey);

        }

        /// <summary>
        /// 获取版本号 （通过调用方法）
        /// </summary>
        /// <param name="rootKey"></param>
        public static void GetRegeditValue(RegistryKey rootKey)
        {
            RegistryKey key1 = null, key2 = null, key3 = null, key = null;
            try
            {

                key1 = rootKey.OpenSubKey("Software", false);
                key2 = key1.OpenSubKey("CalmeVik", false);
                if (key2 == null)
                {
                    key2 = key1.OpenSubKey("CalmeVik", false);
                }
                key3 = key2.OpenSubKey("RHPS", false);
                if (key3 == null)
                {
                    // When a root other than CurrentUser lacks the RHPS entry, the whole read is
                    // retried from CurrentUser and this call ends.
                    if (rootKey != Registry.CurrentUser)
                    {
                        GetRegeditValue(Registry.CurrentUser);
                        return;
                    }
                    key3 = key2.OpenSubKey("RHPS", false);
                }

                key = key3.OpenSubKey("Setup", false);
                if (key == null)
                {
                    key3.CreateSubKey("Setup");
                    key = key3.OpenSubKey("Setup", false);
                }
                // GetValue returns null for a missing value, so ToString throws and the catch
                // reports the install error; an empty string keeps the default.
                if (!key.GetValue("Version").ToString().Equals(""))
                {
                    // The version is normalised to two decimals; for example, "2" becomes "2.00".
                    strVersion = float.Parse(key.GetValue("Version").ToString()).ToString("0.00");
                }

                if (!key.GetValue("DBVersion").ToString().Equals(""))
                {
                    dbVersion = float.Parse(key.GetValue("DBVersion").ToString());
                }
                strVerType = key.GetValue("VersionType").ToString();
                rootKey.Close();
            }
            catch
            {
                // Any failure, such as a missing key or a value that float.Parse rejects, is
                // replaced by one exception with a fixed message, and the original exception is
                // not kept.
                rootKey.Close();
                throw new Exception("未安装千年健软件或原安装不正确！");
            }
            finally
            {
                // The subkeys are closed in the reverse order of opening, whether or not the read
                // succeeded.
                if (key != null) key.Close();
                if (key3 != null) key3.Close();
                if (key2 != null) key2.Close();
                if (key1 != null) key1.Close();
            }
        }
    }
}
