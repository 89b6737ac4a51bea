/*
 * Tests shared helpers in NormeTra.RHPS.Common. These cover saving and loading SysConfig settings,
 * a DES encrypt-decrypt round trip and reading the pharmacy install from the current user's
 * registry and a settings file. They also cover capital-numeral amounts, pinyin codes, display
 * widths and age calculation. Tests that touch the settings file or the registry record the old
 * values first and restore them in finally.
 */
using System;
using System.IO;
using Microsoft.Win32;
using NormeTra.RHPS.Common;
using Xunit;

namespace RHPS.Tests.Common
{
    [Collection("Ctrl")]   // with the other tests that use the settings file, the registry and the static connections
    public class CommonTests
    {
        [Fact]
        public void SysConfigSavesAndLoadsThePrescriptionSettings()
        {
            // The current values are kept so the finally block can put them back.
            int count = SysConfig.MdcChsUseCount;
            bool isMdcChs = SysConfig.IsMdcChs;
            string doctor = SysConfig.ExamineDoctor;
            try
            {
                SysConfig.MdcChsUseCount = 7;
                SysConfig.IsMdcChs = false;
                SysConfig.ExamineDoctor = "张三";
                // Saving and then overwriting in memory before Load means the asserted values can
                // only come from the saved file.
                SysConfig.Save();
                SysConfig.MdcChsUseCount = 10;
                SysConfig.IsMdcChs = true;
                SysConfig.ExamineDoctor = "";
                SysConfig.Load();
                Assert.Equal(7, SysConfig.MdcChsUseCount);
                Assert.False(SysConfig.IsMdcChs);
                Assert.Equal("张三", SysConfig.ExamineDoctor);
            }
            finally
            {
                SysConfig.MdcChsUseCount = count;
                SysConfig.IsMdcChs = isMdcChs;
                SysConfig.ExamineDoctor = doctor;
                // Saving after restoring puts the file on disk back as well.
                SysConfig.Save();
            }
        }

        [Fact]
        public void StoredOnlineAccountValuesDecryptBack()
        {
            string secret = SecurityDES.EncryptTo("2027-01-31");
            // The encrypted form must differ from the input and decrypt back to it.
            Assert.NotEqual("2027-01-31", secret);
            Assert.Equal("2027-01-31", SecurityDES.DecryptTo(secret));
        }

        [Fact]
        public void PharmacyInstallIsReadFromItsRegistryKeyAndSettingsFile()
        {
            // The trailing separator lets the later string concatenations form file paths.
            string dir = Path.Combine(Path.GetTempPath(), "rhps-ps-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // The settings file is XML text; the test requires StringConnect's {0} to be filled
            // with the DataPath.
            File.WriteAllText(dir + "BaseInfo.dll", "<configuration><DataPath>" + dir + "PS.mdb</DataPath>"
                + "<StringConnect>Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}</StringConnect></configuration>");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\CalmeVik\BRIMETEC\Setup"))
            {
                // GetValue gives null for an absent value, and finally uses that null to choose
                // between deleting and restoring.
                object[] saved = { key.GetValue("Path"), key.GetValue("Version"), key.GetValue("DBVersion"), key.GetValue("VersionType") };
                try
                {
                    key.SetValue("Path", dir);
                    key.SetValue("Version", "3.2");
                    key.SetValue("DBVersion", "");
                    key.SetValue("VersionType", "DogComputers");
                    BRIMETEC_DB db = new BRIMETEC_DB();
                    Assert.Equal("多机版", db.VersionType);
                    // Version "3.2" comes back with two decimals, as "3.20".
                    Assert.Equal("3.20", BRIMETEC_DB.Version);
                    Assert.Contains("Data Source=" + dir + "PS.mdb", db.GetConnectString_PS());

                    key.SetValue("VersionType", "HisPerson");
                    Assert.Equal("门诊单机版", new BRIMETEC_DB().VersionType);

                    key.DeleteValue("Version");
                    // Without a Version value, the constructor throws a plain Exception carrying
                    // this message.
                    Exception ex = Assert.Throws<Exception>(() => new BRIMETEC_DB());
                    Assert.Equal("未安装管理系统或原安装不正确！", ex.Message);
                }
                finally
                {
                    string[] names = { "Path", "Version", "DBVersion", "VersionType" };
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (saved[i] != null)
                            key.SetValue(names[i], saved[i]);
                        else
                            key.DeleteValue(names[i], false);
                    }
                }
            }
        }

        [Fact]
        public void ReceiptAmountsAreWrittenInCapitalNumerals()
        {
            // The cases are zero, whole yuan, an inner zero digit, fen only after a round large
            // sum, and zeros in both the integer and the fraction.
            Assert.Equal("零元整", Tool.GetLargeMoney(0));
            Assert.Equal("壹拾贰元整", Tool.GetLargeMoney(12));
            Assert.Equal("壹仟零伍元伍角", Tool.GetLargeMoney(1005.5));
            Assert.Equal("壹拾万元零柒分", Tool.GetLargeMoney(100000.07));
            Assert.Equal("叁万零肆拾元零伍分", Tool.GetLargeMoney(30040.05));
        }

        [Fact]
        public void PinyinCodesAndDisplayWidthsFollowTheChineseText()
        {
            // Digits and the space survive in the code. PadRightFaxed counts each CJK character as
            // width 2, so the two characters take 4 and two spaces pad the result to 6.
            Assert.Equal("AMXL", Tool.ToChsCode("阿莫西林"));
            Assert.Equal("DG10", Tool.ToChsCode("当归10"));
            Assert.Equal("GS TBKWP", Tool.ToChsCode("刮痧 头孢克肟片"));
            Assert.Equal("当归  |", Tool.PadRightFaxed("当归", 6, ' ') + "|");
            Assert.Equal("ABC123", Tool.ToStrDBC("ＡＢＣ１２３"));
        }

        [Fact]
        public void AgeIsTakenFromTheIdNumberOrGrowsFromTheVisit()
        {
            DateTime today = DateTime.Today;
            // The ID has 18 characters: 6, then a birth date exactly 30 years back, then 4. Its
            // birth date wins over the stated age "5", giving 30.
            string id = "110101" + today.AddYears(-30).ToString("yyyyMMdd") + "0011";
            Assert.Equal("30", Tool.GetAge("5", id, today, "岁"));
            // With no ID and unit 岁, 40 recorded two years ago grows to 42; with 月 the age stays
            // 6.
            Assert.Equal("42", Tool.GetAge("40", "", today.AddYears(-2), "岁"));
            Assert.Equal("6", Tool.GetAge("6", "", today.AddYears(-2), "月"));
        }
    }
}
