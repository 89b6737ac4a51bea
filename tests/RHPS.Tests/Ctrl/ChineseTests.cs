/*
 * Exercises the Chinese-prescription controls in a live WinForms message loop. Herb rows are found
 * by control name inside an MdcChsPrescriptionView. The contraindication check marks clashing rows
 * by turning their name box red, and the count box rewrites what is typed when it loses focus or
 * is validated. A formula variant saved through its dialog into a fresh Jet database is applied
 * back onto the view. Each test first calls PrescriptionTests.UseWays so the rows have a usage
 * table to bind.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NormeTra.RHPS;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.DBUtility;
using Xunit;

namespace RHPS.Tests.Ctrl
{
    /// <summary>
    /// Tests in the "Ctrl" collection run one after another rather than in parallel. These tests
    /// need that because they share static state such as BindUseInfo and the AccessSQLHelper
    /// connection.
    /// </summary>
    [Collection("Ctrl")]
    public class ChineseTests
    {
        /// <summary>
        /// Rows are numbered from 1 in their control names. A number with no matching row makes the
        /// lookup throw rather than return null.
        /// </summary>
        private static MdcChsPrescriptionRow Herb(Control view, int row)
        {
            return PrescriptionTests.Find<MdcChsPrescriptionRow>(view, "mdcChsPrescriptionRow" + row);
        }

        /// <summary>
        /// Uses Color equality, so only a box set to the named Color.Red counts; a red built from
        /// ARGB values would not compare equal.
        /// </summary>
        private static bool Warned(Control view, int row)
        {
            return PrescriptionTests.Find<TextBox>(Herb(view, row), "txtName").BackColor == Color.Red;
        }

        private static void RunCheck(ChsContraindication check, Control view)
        {
            check.Check1819(view);
            // Always pumps the message queue for the full three seconds, sleeping 20 ms between
            // passes. Any marking the check leaves to queued messages or timers is therefore
            // applied before the caller asserts, and each call costs about three seconds.
            for (DateTime end = DateTime.Now.AddSeconds(3); DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
        }

        [Fact]
        public void ClashingHerbsAreMarkedAndTheMarkClearsWhenOneGoes()
        {
            PrescriptionTests.UseWays();
            MdcChsPrescriptionView view = new MdcChsPrescriptionView();
            // Rows 1 and 2 hold a pair the check flags and rows 3 and 4 do not, so the first check
            // must mark exactly the first two.
            Herb(view, 1).NameMdc = "炙甘草";
            Herb(view, 2).NameMdc = "海藻";
            Herb(view, 3).NameMdc = "人参";
            Herb(view, 4).NameMdc = "丹参";
            ChsContraindication check = new ChsContraindication();
            RunCheck(check, view);
            Assert.True(Warned(view, 1) && Warned(view, 2));
            Assert.False(Warned(view, 3) || Warned(view, 4));

            // Clearing row 2 leaves row 1 without its partner, and the herb put in row 5 is
            // flagged together with row 3. Reusing the same check object shows that earlier marks
            // are removed, not only new ones added.
            Herb(view, 2).ClearText();
            Herb(view, 5).NameMdc = "五灵脂";
            RunCheck(check, view);
            Assert.False(Warned(view, 1));
            Assert.True(Warned(view, 3) && Warned(view, 5));
        }
        [Fact]
        public void AHerbCountTypedWithoutItsLeadingZeroKeepsItsValue()
        {
            PrescriptionTests.UseWays();
            // The view is built only to reach the count box of its first row.
            TextBox count = PrescriptionTests.Find<TextBox>(Herb(new MdcChsPrescriptionView(), 1), "txtCount");
            count.Text = ".5";
            // OnLeave is protected, so it is called by reflection to raise the Leave handlers as a
            // focus change would; ".5" must come back as "0.5".
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(count, new object[] { EventArgs.Empty });
            Assert.Equal("0.5", count.Text);
            // A count of eight significant digits keeps them when the box is validated.
            count.Text = "12.345678";
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(count, new object[] { new System.ComponentModel.CancelEventArgs() });
            Assert.Equal("12.345678", count.Text);
        }

        [Fact]
        public void AFormulaVariantAddsItsHerbsAndCutsTheOnesItRemoves()
        {
            PrescriptionTests.UseWays();
            // A zero-length file with a random name is opened through the Jet provider string, so
            // each run gets its own database.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");
            File.WriteAllBytes(file, new byte[0]);
            AccessSQLHelper.Connect("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
            AccessSQLHelper.ExecuteNonQuery("CREATE TABLE ChsFormulaeDetail (ID INTEGER, FormulaeID INTEGER, Name VARCHAR(20), [Count] SINGLE, Unit VARCHAR(8), UseWay VARCHAR(50), RelationID VARCHAR(25))");
            AccessSQLHelper.ExecuteNonQuery("CREATE TABLE ChsFormulaePart (ID INTEGER PRIMARY KEY, ChsFormulaeID INTEGER, [Function] VARCHAR(50), UpdateDate DATETIME)");
            // The variant table stores Count as INTEGER while the formula table stores it as
            // SINGLE. Each table gets only the columns this test touches.
            AccessSQLHelper.ExecuteNonQuery("CREATE TABLE ChsFormulaePartDetail (ID INTEGER, FormulaePartID INTEGER, Name VARCHAR(20), [Count] INTEGER, Unit VARCHAR(8), IsCut BIT, UseWay VARCHAR(50), RelationID VARCHAR(25))");
            string[] formula = { "麻黄", "桂枝", "甘草" };
            MdcChsPrescriptionView view = new MdcChsPrescriptionView();
            // Formula 7 gets the same three herbs, each at 9 g, that fill view rows 1 to 3, so
            // applying the variant can be checked against both.
            for (int i = 0; i < formula.Length; i++)
            {
                AccessSQLHelper.ExecuteNonQuery(string.Format("INSERT INTO ChsFormulaeDetail VALUES ({0}, 7, '{1}', 9, 'g', '', '')", i + 1, formula[i]));
                Herb(view, i + 1).NameMdc = formula[i];
            }

            // The second argument matches the formula ID 7 used in the inserts.
            AddPartChsMdcFormulae dialog = new AddPartChsMdcFormulae(0, 7);
            PrescriptionTests.Find<TextBox>(dialog, "txtFunction").Text = "去甘草加石膏";
            Herb(dialog, 1).NameMdc = "石膏";
            Herb(dialog, 1).Count = "30";
            CheckedListBox cut = PrescriptionTests.Find<CheckedListBox>(dialog, "clbCut");
            // IndexOf gives -1 if the dialog did not list the herb, and SetItemChecked then
            // throws. This step therefore also checks that the formula's herbs were loaded into
            // the cut list.
            cut.SetItemChecked(cut.Items.IndexOf("甘草"), true);
            dialog.Save();
            // Reads the first part saved for formula 7. The summary string lists the added herb
            // before the cut one.
            int partID = Convert.ToInt32(new ChsFormulaePartBLL().GetChsFormulaePartList(7).Rows[0]["ID"]);
            Assert.Equal("+[石膏] -[甘草]", new ChsFormulaePartDetailBLL().GetChsFormulaePartListString(partID));

            view.AddCutFormulae(partID);
            // The cut herb's row is emptied in place rather than the rows being closed up, and the
            // added herb goes into the next row, row 4.
            Assert.Equal(new[] { "麻黄", "桂枝", "", "石膏" }, new[] { Herb(view, 1).NameMdc, Herb(view, 2).NameMdc, Herb(view, 3).NameMdc, Herb(view, 4).NameMdc });
            Assert.Equal("30", Herb(view, 4).Count);
            Assert.Equal("F0000701", Herb(view, 4).ID);
        }
    }
}
