/*
 * Keeps the application's settings in static fields and saves them to a text file beside the
 * executable, one "Key:Value" line per field. Load reads that file line by line, splits each line
 * at its first colon and assigns the value to the field whose key matches. If the file is absent,
 * Load writes the current initial values instead. Save rewrites the whole file from the fields, so
 * a new setting must be added both to Save and to Load's switch to survive a restart.
 * BRIMETEC_POSConfig reads a separate .NET configuration file through its appSettings section.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NormeTra.Net.Unit;
using System.Configuration; 

namespace NormeTra.RHPS.Common
{
    /// <summary>
    /// All members are static and shared by the whole process. Each field holds its initializer
    /// value until Load overwrites it.
    /// </summary>
    public class SysConfig
    {
        /// <summary>
        /// Resolved against Application.StartupPath, so the settings belong to the install
        /// directory and not to the working directory.
        /// </summary>
        const string fileName = "SysConfig.txt";

        public static string SubjectType = "";
        public static string SubjectTypeChs = "";
        public static string PrescriptionDoctor = "";
        public static string PrescriptionDoctorChs = "";
        public static string MoubleMdc = "";
        public static string MoubleMdcChs = "";
        public static bool IsMdc = true;
        public static bool IsMdcChs = true;
        public static bool SavedPinting = false;
        public static bool MdcChs9_18 = true;

        public static bool IsMedicalRecord = true;
        public static string SubjectTypeMR = "";
        public static string MRDoctor = "";
        public static string MoubleMR = "";

        public static string InputLanguage = "";

        public static string ClinicLog = "ClinicLog.frx";

        public static bool IsAutoWidth = true;

        public static int MdcChsAmount = 2;     //中草药处方行默认显示2行
        public static string InjectionGroupType = "①-⑨";     //注射单分组默认为①-⑨
        public static string MoubleInjection = "注射单分组";     //注射单分组报表名
        /// <summary>
        /// Load passes this same default of 10 to StrToInt for this key. Keep the two values in
        /// step if the default changes.
        /// </summary>
        public static int MdcChsUseCount = 10;     //中草药剂数默认10剂
        public static int MdcEffectDay = 3;  //医嘱有效日期默认3天
        public static int MdcChsEffectDay = 3; //中草药剂数默认3天

        public static string Organ = "";

        public static string ExamineDoctorChs = "";
        public static string AllocationDruggistChs = "";
        public static string CheckDruggistChs = "";
        public static string SendDruggistChs = "";
        public static string ExamineDoctor = "";
        public static string AllocationDruggist = "";
        public static string CheckDruggist = "";
        public static string SendDruggist = "";

        /// <summary>
        /// Save and Load treat this as one opaque string and do not check or split the two numbers.
        /// </summary>
        public static string SplitterDistance = "";//字符串：两个数值 顺序一次为 主面板高 左侧分割面板宽

        /// <summary>
        /// Creates or truncates the file and writes every field in a fixed order. Order does not
        /// matter to Load, which matches lines by key.
        /// </summary>
        public static void Save()
        {
            string f = Application.StartupPath + "\\" + fileName;
            // This StreamWriter constructor replaces any existing content and writes UTF-8, which
            // the StreamReader in Load reads by default.
            StreamWriter sw = new StreamWriter(f);

            // For example, ExamineDoctorChs = "abc" becomes the line "ExamineDoctorChs:abc". A
            // value containing a colon reads back intact, but a value containing a line break
            // would be read back as separate lines.
            sw.WriteLine(string.Format("ExamineDoctorChs:{0}", ExamineDoctorChs));
            sw.WriteLine(string.Format("AllocationDruggistChs:{0}", AllocationDruggistChs));
            sw.WriteLine(string.Format("CheckDruggistChs:{0}", CheckDruggistChs));
            sw.WriteLine(string.Format("SendDruggistChs:{0}", SendDruggistChs));

            sw.WriteLine(string.Format("ExamineDoctor:{0}", ExamineDoctor));
            sw.WriteLine(string.Format("AllocationDruggist:{0}", AllocationDruggist));
            sw.WriteLine(string.Format("CheckDruggist:{0}", CheckDruggist));
            sw.WriteLine(string.Format("SendDruggist:{0}", SendDruggist));


            sw.WriteLine(string.Format("SubjectType:{0}", SubjectType));
            sw.WriteLine(string.Format("SubjectTypeChs:{0}", SubjectTypeChs));
            sw.WriteLine(string.Format("PrescriptionDoctor:{0}", PrescriptionDoctor));
            sw.WriteLine(string.Format("PrescriptionDoctorChs:{0}", PrescriptionDoctorChs));
            sw.WriteLine(string.Format("MoubleMdc:{0}", MoubleMdc));
            sw.WriteLine(string.Format("MoubleMdcChs:{0}", MoubleMdcChs));
            // Booleans are formatted as "True" or "False", which is the text Load hands to
            // Converter.StrToBool.
            sw.WriteLine(string.Format("IsMdc:{0}", IsMdc));
            sw.WriteLine(string.Format("IsMdcChs:{0}", IsMdcChs));
            sw.WriteLine(string.Format("SavedPinting:{0}", SavedPinting));
            sw.WriteLine(string.Format("MdcChs9_18:{0}", MdcChs9_18));

            sw.WriteLine(string.Format("IsMedicalRecord:{0}", IsMedicalRecord));
            sw.WriteLine(string.Format("SubjectTypeMR:{0}", SubjectTypeMR));
            sw.WriteLine(string.Format("MRDoctor:{0}", MRDoctor));
            sw.WriteLine(string.Format("MoubleMR:{0}", MoubleMR));

            sw.WriteLine(string.Format("InputLanguage:{0}", InputLanguage));
            sw.WriteLine(string.Format("ClinicLog:{0}", ClinicLog));
            sw.WriteLine(string.Format("IsAutoWidth:{0}", IsAutoWidth));

            sw.WriteLine(string.Format("MdcChsAmount:{0}", MdcChsAmount));
            sw.WriteLine(string.Format("InjectionGroupType:{0}", InjectionGroupType));
            sw.WriteLine(string.Format("MoubleInjection:{0}", MoubleInjection)); 
            sw.WriteLine(string.Format("MdcChsUseCount:{0}", MdcChsUseCount));
            sw.WriteLine(string.Format("MdcEffectDay:{0}", MdcEffectDay));
            sw.WriteLine(string.Format("MdcChsEffectDay:{0}", MdcChsEffectDay));
            sw.WriteLine(string.Format("Organ:{0}", Organ));
            sw.WriteLine(string.Format("SplitterDistance:{0}", SplitterDistance));

            // Flush and Close push the buffered lines to disk. Until then the file may be empty or
            // partial.
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// The whole body sits in a try with an empty catch. On any I/O or read error, fields
        /// already assigned keep their new values and the rest keep their old ones.
        /// </summary>
        public static void Load()
        {
            try
            {
                string f = Application.StartupPath + "\\" + fileName;
                // First run: Save writes the initializer values to create the file, and the fields
                // stay unchanged.
                if (!File.Exists(f))
                {
                    Save();
                    return;
                }

                StreamReader sr = new StreamReader(f);
                // ReadLine returns null at end of file, which ends the loop.
                string line = sr.ReadLine();
                while (line != null)
                {
                    // The count of 2 splits only at the first colon. "Organ:A:B" gives ["Organ",
                    // "A:B"], "Organ:" gives ["Organ", ""] and assigns an empty string, and a line
                    // with no colon gives one element and is skipped.
                    string[] s = line.Split(new char[] { ':' }, 2);
                    if (s.Length == 2)
                    {
                        // Keys match exactly and case-sensitively. Unknown keys are ignored, and
                        // if a key appears twice the later line wins.
                        switch (s[0])
                        {
                            case "ExamineDoctorChs":
                                ExamineDoctorChs = s[1];
                                break;
                            case "AllocationDruggistChs":
                                AllocationDruggistChs = s[1];
                                break;
                            case "CheckDruggistChs":
                                CheckDruggistChs = s[1];
                                break;
                            case "SendDruggistChs":
                                SendDruggistChs = s[1];
                                break;

                            case "ExamineDoctor":
                                ExamineDoctor = s[1];
                                break;
                            case "AllocationDruggist":
                                AllocationDruggist = s[1];
                                break;
                            case "CheckDruggist":
                                CheckDruggist = s[1];
                                break;
                            case "SendDruggist":
                                SendDruggist = s[1];
                                break;

                            case "SubjectType":
                                SubjectType = s[1];
                                break;
                            case "SubjectTypeChs":
                                SubjectTypeChs = s[1];
                                break;
                            case "PrescriptionDoctor":
                                PrescriptionDoctor = s[1];
                                break;
                            case "PrescriptionDoctorChs":
                                PrescriptionDoctorChs = s[1];
                                break;
                            case "MoubleMdc":
                                MoubleMdc = s[1];
                                break;
                            case "MoubleMdcChs":
                                MoubleMdcChs = s[1];
                                break;
                            case "IsMdc":
                                // The second argument to StrToBool equals this field's initializer
                                // (true).
                                IsMdc = Converter.StrToBool(s[1], true);
                                break;
                            case "IsMdcChs":
                                IsMdcChs = Converter.StrToBool(s[1], true);
                                break;
                            case "SavedPinting":
                                // The second argument here is false, matching SavedPinting's
                                // initializer rather than the true used for the other flags.
                                SavedPinting = Converter.StrToBool(s[1], false);
                                break;
                            case "MdcChs9_18":
                                MdcChs9_18 = Converter.StrToBool(s[1], true);
                                break;

                            case "IsMedicalRecord":
                                IsMedicalRecord = Converter.StrToBool(s[1], true);
                                break;
                            case "SubjectTypeMR":
                                SubjectTypeMR = s[1];
                                break;
                            case "MRDoctor":
                                MRDoctor = s[1];
                                break;
                            case "MoubleMR":
                                MoubleMR = s[1];
                                break;

                            case "InputLanguage":
                                InputLanguage = s[1];
                                break;
                            case "ClinicLog":
                                ClinicLog = s[1];
                                break;
                            case "IsAutoWidth":
                                IsAutoWidth = Converter.StrToBool(s[1], true);
                                break;

                            case "MdcChsAmount":
                                // The second argument to StrToInt matches the initializer, 2.
                                MdcChsAmount = Converter.StrToInt(s[1], 2);
                                break;
                            case "InjectionGroupType":
                                InjectionGroupType = (s[1]);
                                break;
                            case "MoubleInjection":
                                MoubleInjection = (s[1]);
                                break;
                            case "MdcChsUseCount":
                                MdcChsUseCount = Converter.StrToInt(s[1], 10);
                                break;
                            case "MdcEffectDay":
                                MdcEffectDay = Converter.StrToInt(s[1], 3);
                                break;
                            case "MdcChsEffectDay":
                                MdcChsEffectDay = Converter.StrToInt(s[1], 3);
                                break;
                            case "Organ":
                                Organ = s[1];
                                break;
                            case "SplitterDistance":
                                SplitterDistance = s[1];
                                break;
                        }
                    }
                    // Advance before the loop test, so that every line, including skipped ones, is
                    // consumed.
                    line = sr.ReadLine();
                }
                sr.Close();
            }
            catch (Exception) { }

        }
    }
    /// <summary>
    /// 医保MMS系统用POS参数文件
    /// </summary>
    public  class BRIMETEC_POSConfig
    {
        /// <summary>
        /// These static defaults stay in effect until Load finds the matching appSettings keys.
        /// </summary>
        public static string TicketStyle = "";
        public static bool IsMdcFees = false;
        public static string MdcFees = "药品费";
        public static string MdcChsFees = "中草药";
        public static string TicketPrinter = "";

        /// <summary>
        /// 读取收费系统用POS参数文件
        /// </summary>
        public static void Load(string posConfigFile)
        {
            // Any failure inside this block is replaced by the exception thrown in the catch
            // below.
            try
            {

                // Mapping ExeConfigFilename lets a caller-supplied path be opened as if it were an
                // executable's .config file.
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = posConfigFile;

                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                // With no appSettings entries, every field keeps its current value.
                if (config.AppSettings.Settings.Count == 0)
                {
                    return;
                }

                // IsMdcFees changes only when the key exists with non-empty text.
                // Convert.ToBoolean accepts "true" or "false" in any case, and any other text
                // throws and ends up in the catch.
                if (config.AppSettings.Settings["IsMdcFees"] != null && !string.IsNullOrEmpty(config.AppSettings.Settings["IsMdcFees"].Value))
                {
                    IsMdcFees = Convert.ToBoolean(config.AppSettings.Settings["IsMdcFees"].Value);//是否有药品费
                }
                // These keys are copied whenever present, even when the value is empty, so an
                // empty MdcFees entry clears the "药品费" default.
                if (config.AppSettings.Settings["MdcFees"] != null) MdcFees = config.AppSettings.Settings["MdcFees"].Value;//药品费
                if (config.AppSettings.Settings["MdcChsFees"] != null) MdcChsFees = config.AppSettings.Settings["MdcChsFees"].Value;//中草药
                if (config.AppSettings.Settings["TicketStyle"] != null) TicketStyle = config.AppSettings.Settings["TicketStyle"].Value;

            }
            catch
            {
                // Every failure is rethrown as a plain Exception carrying this message, without
                // the original attached as inner exception. Fields assigned before the failure
                // keep their new values.
                throw new Exception("获取POSConfig系统配置参数出错！系统恢复默认参数，请重新配置！");
            }
        }

    }
}
