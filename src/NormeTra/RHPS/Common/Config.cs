/*
 * Holds process-wide settings as mutable static fields that other code reads directly. For
 * example, ConnectVer set to "多机版" switches the batch sales to the CP_ data access classes. A
 * lookup of installed input languages is also provided.
 */
using System.Windows.Forms;

namespace NormeTra.RHPS.Common
{
    /// <summary>
    /// 运行时设置：与药店管理系统的连接方式
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// 药店管理系统版本："单机版"、"多机版"、"移动版"
        /// </summary>
        public static string ConnectVer = "单机版";

        /// <summary>
        /// 是否连接药店管理系统
        /// </summary>
        public static bool IsConnectBRIMETEC = false;

        /// <summary>
        /// 药店管理系统数据库类型（系统参数 DBType）：HisComputers、HisPerson、Computers、Person
        /// </summary>
        public static string LoginDBType = "";

        /// <summary>
        /// 是否自动登录药店管理系统
        /// </summary>
        public static bool IsAutoLoginMdc = false;

        /// <summary>
        /// 临床诊断目录是否允许维护
        /// </summary>
        public static bool IsTypeClinicalDiagnosis = false;

        /// <summary>
        /// 按名称取已安装的输入法，找不到时返回默认输入法
        /// </summary>
        public static InputLanguage GetUserLanguage(string name)
        {
            foreach (InputLanguage language in InputLanguage.InstalledInputLanguages)
            {
                // The layout name must match exactly, case included; with no match, the system
                // default input language is returned instead.
                if (language.LayoutName == name)
                    return language;
            }
            return InputLanguage.DefaultInputLanguage;
        }
    }
}
