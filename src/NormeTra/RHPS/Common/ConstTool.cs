/*
 * Shares fixed values: a patient picture folder segment wrapped in backslashes, and a URL prefix
 * read once from app settings that is empty when the setting is missing.
 */
using System.Configuration;
namespace NormeTra.RHPS.Common
{
    public class ConstTool
    {
        public const string SysPatientPicture = "\\SysPatientPicture\\";

        /// <summary>
        /// 在线就诊二维码的网址前缀（程序配置 MIRIVEXUrl）
        /// </summary>
        public static readonly string MIRIVEXUrl = ConfigurationManager.AppSettings["MIRIVEXUrl"] ?? "";
    }
}
