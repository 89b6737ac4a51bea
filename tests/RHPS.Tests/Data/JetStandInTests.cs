/*
 * Creates fresh databases from the SQL scripts kept in the repository and checks, through the
 * program's own DAL and BLL classes, the Jet SQL behaviour those classes rely on. This covers
 * seeded rows, positional parameters, identity after insert, how dates, yes/no and single values
 * read back, Jet functions such as TOP, CInt, IsNull, Format and Mid, parenthesised joins and
 * SELECT INTO backups. JetDatabases finds the repository root, splits each script into statements
 * and runs them on the static AccessSQLHelper or PS_DB connection. Each test therefore starts by
 * calling Local or Pharmacy and works on whatever that call left connected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;
using Xunit;

namespace RHPS.Tests.Data
{
    /// <summary>
    /// Fresh databases made from the shipped scripts, through the Jet stand-in (stubs/OleDb) itself:
    /// the program's own (RHPS_DB.sql) on AccessSQLHelper and the pharmacy's (stubs/BRIMETEC/GBHMS_Data.sql) on PS_DB.
    /// </summary>
    internal static class JetDatabases
    {
        /// <summary>
        /// Walks up from the test's base directory one folder at a time until it finds a folder
        /// holding RHPS.sln. Reaching the top of the drive leaves null and throws.
        /// </summary>
        internal static string Root()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "RHPS.sln"))) dir = Path.GetDirectoryName(dir);
            if (dir == null) throw new InvalidOperationException("RHPS.sln not found above " + AppDomain.CurrentDomain.BaseDirectory);
            return dir;
        }

        // The script's statements: whole-line comments dropped, split at ';' outside quotes.
        private static IEnumerable<string> Statements(string script)
        {
            var text = new StringBuilder();
            // Only lines whose first non-blank characters are "--" are dropped; a comment after
            // code on the same line stays in the statement.
            foreach (string line in File.ReadAllLines(script, Encoding.UTF8))
                if (!line.TrimStart().StartsWith("--")) text.AppendLine(line);
            var sb = new StringBuilder();
            bool quoted = false;
            foreach (char c in text.ToString())
            {
                // Every apostrophe flips the state, so a doubled '' inside a literal flips twice
                // and leaves it quoted. A ';' within a string therefore does not end the
                // statement.
                if (c == '\'') quoted = !quoted;
                if (c == ';' && !quoted)
                {
                    // The ';' itself is not kept, and fragments that are only whitespace, such as
                    // blank lines between statements, are skipped.
                    if (sb.ToString().Trim().Length > 0) yield return sb.ToString();
                    sb.Clear();
                }
                else sb.Append(c);
            }
            // A final statement without a closing ';' is still returned.
            if (sb.ToString().Trim().Length > 0) yield return sb.ToString();
        }

        private static string NewFile()
        {
            // A unique temp name on each call, so no test's database holds rows from an earlier
            // test.
            string file = Path.Combine(Path.GetTempPath(), "jet-" + Guid.NewGuid().ToString("N") + ".mdb");
            File.WriteAllBytes(file, new byte[0]);   // an empty SQLite database
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
        }

        public static void Local()
        {
            // Replaces whatever AccessSQLHelper was connected to. A failing script statement
            // throws and stops the test.
            AccessSQLHelper.Connect(NewFile());
            foreach (string sql in Statements(Path.Combine(Root(), "src", "NormeTra", "RHPS", "DBUtility", "RHPS_DB.sql")))
                AccessSQLHelper.ExecuteNonQuery(sql);
        }

        public static void Pharmacy()
        {
            // ConnectVer is a static setting and is set before PS_DB is connected.
            Config.ConnectVer = "单机版";
            PS_DB.Connect(NewFile());
            foreach (string sql in Statements(Path.Combine(Root(), "stubs", "BRIMETEC", "GBHMS_Data.sql")))
                PS_DB.ExecuteNonQuery(sql);
        }
    }

    /// <summary>The Jet behaviour the DALs' SQL depends on, through the DALs themselves.</summary>
    [Collection("Ctrl")]   // with the other tests that use the static AccessSQLHelper / PS_DB connections
    public class JetStandInTests
    {
        [Fact]
        public void TheProgramDatabaseStartsWithTheAdministratorAndTheBaseParameters()
        {
            JetDatabases.Local();
            // User 1 is the seeded administrator. Its password is compared through
            // ConvertSecString, so the test does not depend on the encrypted form.
            Users admin = new UsersRHPSBLL().GetUser(1);
            Assert.Equal(1, admin.ID);
            Assert.Equal("admin", admin.LoginName);
            Assert.Equal(SecurityDES.ConvertSecString(""), admin.LoginPwd);
            Assert.Equal("2.5", new SysDispositionBLL().GetSysDisposition("DBVersion").Rows[0]["Value"]);
            // @nodeType is a VarChar(2) parameter: OleDb sends two characters, so "YFXM" finds the 'YF' rows.
            Assert.NotEmpty(new BaseInfoBLL().GetBaseInfos('C', "YFXM").Rows);
            Assert.NotEmpty(new BaseInfoBLL().GetBaseInfos('X', "YF").Rows);
            // SelectType(1) must return exactly one seeded row.
            Assert.Single(new MoublePrescriptionBLL().SelectType(1).Rows);
        }

        [Fact]
        public void ParametersAreBoundByPositionWhateverTheirNames()
        {
            JetDatabases.Local();
            // The parameter for @UnitCode is named "@Unit"; the order is what counts.
            new FormulaeMdcDetailDAL().Insert(new FormulaeMdcDetail { ID = 1, FormulaeID = 7, Name = "阿莫西林胶囊", Count = 2, Unit = "盒", UseWay = "口服", SkinTest = "", Standards = "0.25g", RelationID = "" });
            // Reading the unit back shows it landed in the unit column even though the parameter
            // names differ.
            Assert.Equal("盒", new FormulaeMdcDetailDAL().GetFormulaeMdcDetail(7).Rows[0]["Unit"]);
            // VALUES(ParentID, Name, Type, Description): names Jet cannot resolve are parameters; the fifth (@ID) is not used.
            Assert.Equal(1, new DirMedicalRecordsDAL().Insert(new DirMedicalRecords { ParentID = 0, Name = "内科", Type = "DR", Description = "" }));
            Assert.Equal("内科", new DirMedicalRecordsDAL().GetDirMedicalRecordsByType("DR").Rows[0]["Name"]);
        }

        [Fact]
        public void AnInsertIsFollowedByItsAutoNumberThroughIdentity()
        {
            JetDatabases.Local();
            // Each database is new, so the first insert returns 1 and the next returns 2.
            Assert.Equal(1, new FormulaeDAL().Insert(new Formulae { Name = "感冒方", ClinicalDiagnosis = "感冒", Remark = "" }));
            Assert.Equal(2, new FormulaeDAL().Insert(new Formulae { Name = "咳嗽方", ClinicalDiagnosis = "咳嗽", Remark = "" }));
        }

        [Fact]
        public void DatesYesNoAndSinglesReadBackAsJetGivesThem()
        {
            JetDatabases.Local();
            DateTime today = DateTime.Today;
            new PatientInfoDAL().Insert(new PatientInfo { ID = "P001", Name = "张三", Sex = true, Age = 30, AgeUnit = "岁", Weight = 60.5f, PersonID = "", Address = "", HealthyID = "", Nation = "汉族", Telephone = "", LoginDate = today });
            DataRow row = new PatientInfoDAL().GetPatientInfoByID("P001").Rows[0];
            // The date comes back equal to today's midnight value, Sex as a boolean and Weight as
            // a float. 60.5 is exact in single precision, so the float equality holds.
            Assert.Equal(today, row["LoginDate"]);
            Assert.Equal(true, row["Sex"]);
            Assert.Equal(60.5f, row["Weight"]);
            // cdate('<date as the culture writes it>'), iif(Sex=true, ...), cstr(Age)+AgeUnit
            DataRow listed = new PatientInfoDAL().GetPatientToday(today).Rows[0];
            Assert.Equal("男", listed["Sex"]);
            // Age 30 with unit "岁" is listed as one string, and a true Sex as "男".
            Assert.Equal("30岁", listed["Age"]);
            // IsPrescribe is written as the text True (string.Format) and found again with IsPrescribe=-1.
            BRIMETEC_DB.IsUserPay = false;
            new PrescriptionInfoBLL().Insert(new PrescriptionInfo { ID = "R001", PatientID = "P001", MID = "M001", MedicalRecordID = "M001", RecordType = 1, SubjectType = "", FeesType = "0", PrescriptionType = "普通", InjectionType = "", ClinicalDiagnosis = "", Remark = "", PrescriptionDate = today, PrescribingDoctor = "", ReviewDoctor = "", Formal = "", AllocateDruggist = "", ReviewDruggist = "", DruggistSender = "", Recipes = 1, EffectiveCode = "", Cost = 12f });
            // The same prescription is found when the third argument is true and is not found by
            // the two-argument call.
            Assert.Single(new PrescriptionInfoBLL().UnPayedPrescription("P001", today, true).Rows);
            Assert.Empty(new PrescriptionInfoBLL().UnPayedPrescription("P001", today).Rows);
        }

        [Fact]
        public void TopCIntIsNullAndDateWorkAsInJet()
        {
            JetDatabases.Local();
            // The seeded codes for this type end at "000004".
            Assert.Equal("000004", new BaseInfoDal().GetLastCode('C', "KB").Rows[0]["Code"]);   // TOP 1 ... ORDER BY CInt(Code) DESC
            // On an empty table the maximum is null, and the query turns it into 0.
            Assert.Equal(0, new DictionaryMdcDAL().GetDictionaryMdcMaxNo().Rows[0]["MaxNo"]);     // iif(IsNull(max([No])), 0, max([No]))
            new ChsFormulaePartDAL().Insert(5, "加石膏");                                         // UpdateDate=date()
            Assert.Equal(DateTime.Today, new ChsFormulaePartDAL().GetChsFormulaePartList(5).Rows[0]["UpdateDate"]);
        }

        [Fact]
        public void APharmacySaleIsRecordedAndReadBackThroughFormatMidAndParenthesisedJoins()
        {
            JetDatabases.Pharmacy();
            // The seeded pharmacy stock holds 100 of this drug under its short code.
            DataTable stock = new PS_MdcRoomDAL().GetMdcRoomByChsCode("AMX", "");
            Assert.Equal("阿莫西林胶囊", stock.Rows[0]["Name"]);
            Assert.Equal(100, Convert.ToInt32(stock.Rows[0]["Count"]));

            string id = "XR" + DateTime.Today.ToString("yyMMdd") + "000001";
            new PS_ConsumptionDAL().Insert(new Consumption { ID = id, Cost = 24f, RealPay = 24f, PayDate = DateTime.Now, Amount = 2, Worker = "药师", IsPrescribe = true });
            // Selling 2 by barcode takes the stock from 100 to 98.
            new MdcBatchBLL().OutSell("6901234500011", 2, new Retail { BarCode = "6901234500011", UnitCode = "000001", InPrice = 8.5f, OutPrice = 12f, ConsumptionID = id, Discount = 100, RetailDate = DateTime.Now, PriceCode = "000001", SNO = "01" });
            Assert.Equal(98, Convert.ToInt32(new PS_MdcRoomDAL().GetMdcRoomByChsCode("AMX", "").Rows[0]["Count"]));
            DataRow sold = new PS_RetailDAL().GetRetailList(id).Rows[0];   // FROM ((Retail INNER JOIN Consumption ...) LEFT OUTER JOIN MdcRoom ...)
            Assert.Equal("阿莫西林胶囊", sold["Name"]);
            // SellSum is 2, the quantity just sold.
            Assert.Equal(2, Convert.ToInt32(new PS_RetailDAL().GetSumRetail("6901234500011", new DateTime(2024, 1, 10, 9, 0, 0), "XR").Rows[0]["SellSum"]));
            Assert.NotEmpty(new PS_RetailDAL().FindSell("").Rows);          // format(ProductionDate,'YYYY-MM-DD'), cstr(...), three nested joins
            Assert.Empty(new PS_RetailDAL().FindOutStorage("").Rows);       // '0000'+Mid(Consumption.ID,3,2), RIGHT OUTER JOIN; no CX (delivery) sales
        }

        [Fact]
        public void SelectIntoBacksUpABatchAndMSysObjectsListsTheTable()
        {
            JetDatabases.Pharmacy();
            string id = "XR" + DateTime.Today.ToString("yyMMdd") + "000002";
            new PS_ConsumptionDAL().Insert(new Consumption { ID = id, Cost = 15.8f, RealPay = 15.8f, PayDate = DateTime.Now, Amount = 1, Worker = "药师", IsPrescribe = false });
            new MdcBatchBLL().OutSell("6901234500028", 1, new Retail { BarCode = "6901234500028", UnitCode = "000001", InPrice = 10.2f, OutPrice = 15.8f, ConsumptionID = id, Discount = 100, RetailDate = DateTime.Now, PriceCode = "000001", SNO = "01" });
            var retail = new PS_RetailDAL();
            // One row is copied into TempRetail, which the system catalogue then lists.
            Assert.Equal(1, retail.BackUpCurBatch());                       // select distinct Retail.* into TempRetail ...
            Assert.Single(new PS_UserInfoDAL().IsExistTable("TempRetail").Rows);
            // Retail is emptied and refilled from the backup, so the price read at the end comes
            // through the restore.
            retail.Delete();
            Assert.Equal(1, retail.RestoreCurBatch());                      // insert into Retail select * from TempRetail
            retail.DropCurBatch();
            Assert.Empty(new PS_UserInfoDAL().IsExistTable("TempRetail").Rows);
            Assert.Equal(15.8f, new PS_RetailDAL().GetRetailList(id).Rows[0]["OutPrice"]);
        }
    }
}
