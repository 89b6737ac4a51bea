/*
 * Holds the patch's static state: fixed values describing this patch and values loaded from the
 * Setup key under HKEY_CURRENT_USER\Software\CalmeVik\RHPS. GetRegeditValue fills the install path
 * and current versions that UpdateFrm uses for its title, database connection and copy target.
 * StartUpdate stores the database's own version in OldDBVer, which is compared with UPDATE_DB_VER,
 * and after the copy UpdateRegeditVer writes the patch's versions back. CreateRegedit writes the
 * full set of Setup values, and GetVerType turns the stored edition code into a display label.
 */
using System;
using System.Windows.Forms;

using Microsoft.Win32;

namespace UpdateBRIMETEC
{
    public class SetupInfo
    {

        /// <summary>
        /// 是否显示窗体
        /// </summary>
        public static bool ShowForm = true;

        /// <summary>
        /// 是否关闭升级程序
        /// </summary>
        public static Boolean IsCloseLive = true; 

        /// <summary>
        /// 升级类型
        /// </summary>
        public static String UPDATE_TYPE = "免费版本";
        /// <summary>
        /// 升级包支持的最低版本号
        /// </summary>
        public static float UPDATE_MIN_VER = 3.0f;

        /// <summary>
        /// 升级包版本号
        /// </summary>
        public static float UPDATE_VER = 4.0f;

        /// <summary>
        /// 升级包数据库版本号
        /// </summary>
        public static float UPDATE_DB_VER = 2.6f;

        /// <summary>
        /// 当前程序安装路径
        /// </summary>
        public static string CurSetupPath = "";

        /// <summary>
        /// 当前程序程序版本号
        /// </summary>
        public static float CurVerson = 0;
        
        /// <summary>
        /// 当前程序类型
        /// </summary>
        public static string CurVerType = "";
        /// <summary>
        /// 当前数据库版本号
        /// </summary>
        public static float CurDBVerson = 1;

        /// <summary>
        /// 旧数据库版本号，升级时检测比较
        /// </summary>
        public static float OldDBVer = 1;

        /// <summary>
        /// 获得注册表里面的值
        /// </summary>
        public static void GetRegeditValue()
        {
            // Reads from HKEY_CURRENT_USER; the overload below closes whatever key it is given
            // when it finishes.
            GetRegeditValue(Registry.CurrentUser);
        }

        /// <summary>
        /// 获得注册表里面的值
        /// </summary>
        public static void GetRegeditValue(RegistryKey curUserKey)
        {  
            // Any exception, such as a missing Path or VersionType value or an unparsable Version,
            // lands in the catch, which keeps fields already assigned and sets CurVerType to
            // "移动版".
            try
            {
                //注册表信息
                RegistryKey root = curUserKey.OpenSubKey("Software", false);
                RegistryKey subka = root.OpenSubKey("CalmeVik", false);
                if (subka == null)
                {
                    root.CreateSubKey("CalmeVik");
                    subka = root.OpenSubKey("CalmeVik", false); 
                }
                RegistryKey subka2 = subka.OpenSubKey("RHPS", false);
                if (subka2 == null)
                {
                    // A caller-supplied root without the RHPS key falls back to HKEY_CURRENT_USER
                    // once and returns; with HKEY_CURRENT_USER itself there is no further
                    // fallback.
                    if (curUserKey != Registry.CurrentUser)
                    {
                        GetRegeditValue(Registry.CurrentUser);
                        return;
                    }
                    else
                    {
                        subka.CreateSubKey("RHPS");
                        subka2 = subka.OpenSubKey("RHPS", false);
                    }
                }
                RegistryKey subka3 = subka2.OpenSubKey("Setup", false);
                if (subka3 == null)
                {
                    subka2.CreateSubKey("Setup");
                    subka3 = subka2.OpenSubKey("Setup", false);
                }
                // Path is required: if the value is absent, ToString on null throws and
                // CurSetupPath stays empty.
                CurSetupPath = subka3.GetValue("Path").ToString(); //当前安装路径
                // An empty Version leaves CurVerson at 0; a missing one throws as Path does.
                if (!subka3.GetValue("Version").ToString().Equals(""))
                    CurVerson = float.Parse(subka3.GetValue("Version").ToString()); //当前程序版本号
                // DBVersion is optional: absent or empty keeps CurDBVerson at its default of 1.
                if (subka3.GetValue("DBVersion") != null)
                {
                    if (!subka3.GetValue("DBVersion").ToString().Equals("")) //当前数据库版本号
                        CurDBVerson = float.Parse(subka3.GetValue("DBVersion").ToString());
                }
                CurVerType = subka3.GetValue("VersionType").ToString(); //当前程序类型
                // Closes the root passed in, which may be Registry.CurrentUser itself.
                curUserKey.Close();
            }
            catch
            {
                curUserKey.Close();
                CurVerType = "移动版";
            }
        }
        /// <summary>
        /// 创建注册表
        /// </summary>
        public static void CreateRegedit()
        {
            //注册表信息
            RegistryKey root = Registry.CurrentUser;
            // Opens each level writable and creates Software\CalmeVik\RHPS\Setup under the current
            // user where a level is missing.
            RegistryKey root2 = root.OpenSubKey("Software", true);
            RegistryKey subka = root2.OpenSubKey("CalmeVik", true);
            if (subka == null)
            {
                root2.CreateSubKey("CalmeVik");
                subka = root2.OpenSubKey("CalmeVik", true);
            }
            RegistryKey subka2 = subka.OpenSubKey("RHPS", true);
            if (subka2 == null)
            {
                subka.CreateSubKey("RHPS");
                subka2 = subka.OpenSubKey("RHPS", true);
            }
            RegistryKey subka3 = subka2.OpenSubKey("Setup", true);
            if (subka3 == null)
            {
                subka2.CreateSubKey("Setup");
                subka3 = subka2.OpenSubKey("Setup", true);
            }
            // Stores the patch's versions rather than the installed ones; float ToString drops
            // trailing zeros, so 4.0f is written as "4" and 2.6f as "2.6", which GetRegeditValue
            // parses back with float.Parse.
            subka3.SetValue("Path", CurSetupPath);
            subka3.SetValue("Version", UPDATE_VER.ToString());
            subka3.SetValue("VersionType", CurVerType);
            subka3.SetValue("DBVersion", UPDATE_DB_VER.ToString());
            subka3.Flush();
            root.Flush();
            root.Close();
        }

        /// <summary>
        /// 更新注册表中Version值
        /// </summary>
        public static void UpdateRegeditVer()
        {
            //注册表信息
            RegistryKey root = Registry.CurrentUser;
            // Unlike CreateRegedit this creates nothing: if any key in the chain is missing, the
            // null dereference is caught and the registry is left unchanged.
            try
            {
                RegistryKey root2 = root.OpenSubKey("Software", true);
                RegistryKey subka = root2.OpenSubKey("CalmeVik", true);
                if (subka == null)  //Vista里，系统默认当前登陆用户注册信息位置：HKEY_CURRENT_USER(或 HKCU)
                {
                    root = Registry.CurrentUser;
                    root2 = root.OpenSubKey("Software", true);
                    subka = root2.OpenSubKey("CalmeVik", true);
                }
                RegistryKey subka2 = subka.OpenSubKey("RHPS", true);
                RegistryKey subka3 = subka2.OpenSubKey("Setup", true);
                // Only Version and DBVersion change; Path and VersionType keep their values.
                subka3.SetValue("Version", UPDATE_VER.ToString());
                subka3.SetValue("DBVersion", UPDATE_DB_VER.ToString());
                subka3.Flush();
                root.Flush();
                root.Close();

            }
            catch
            {
                root.Close();
            }
        }
        
        /// <summary>
        /// 用户策略级别
        /// </summary>
        /// <returns></returns>
        public static String GetVerType()
        {
            // Maps stored edition codes to display labels; Person and DogPerson share a label, and
            // any unknown code, including an empty one or the "移动版" set after a failed read, gives
            // the default.
            switch(CurVerType)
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
                    return "软件狗单机批发版";
                case "DogComputers":
                    return "软件狗多机版";
                case "DogWS_Computers":
                    return "软件狗多机批发版";
                case "Free":
                    return "免费版";
                default:
                    return "可能早期版本";
            }
        }

    }
}
