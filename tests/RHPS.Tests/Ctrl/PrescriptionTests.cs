/*
 * Builds prescription controls in memory and checks the sums and marks they compute: Western drug
 * totals against the pack count, a short-stock mark while the pharmacy connection flag is on, the
 * grouping of injection rows, and the validity choices and limits tied to the account type. Find
 * and UseWays are shared with the other control tests. UseWays must run before a view is
 * constructed so that its rows have a usage table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NormeTra.RHPS;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using Xunit;

namespace RHPS.Tests.Ctrl
{
    [Collection("Ctrl")]
    public class PrescriptionTests
    {
        /// <summary>
        /// Searches all descendants, not only direct children, and takes the first match. With no
        /// match, indexing the empty array throws; a match of another type throws on the cast.
        /// </summary>
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// One empty table with a single Name column is shared by the static BindUseInfo of all
        /// three row types. It is returned so a caller could add usage names.
        /// </summary>
        internal static DataTable UseWays()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            MdcPrescriptionRow.BindUseInfo = MdcChsPrescriptionRow.BindUseInfo = InjectionGroupItem.BindUseInfo = table;
            return table;
        }

        /// <summary>
        /// MdcCostSum is fixed at 1 for every row, so the cost label counts rows times packs.
        /// CurCount is the stock that the needed count is compared with.
        /// </summary>
        private static MdcPrescriptionRow Drug(MdcPrescriptionView view, int row, string name, string count, float sum, string relationID, float stock)
        {
            MdcPrescriptionRow drug = Find<MdcPrescriptionRow>(view, "mdcPrescriptionRow" + row);
            drug.NameMdc = name;
            drug.Count = count;
            drug.MdcSum = sum;
            drug.MdcCostSum = 1f;
            drug.RelationID = relationID;
            drug.CurCount = stock;
            return drug;
        }

        [Fact]
        public void WesternTotalIsTheRowSumsTimesThePackCount()
        {
            UseWays();
            MdcPrescriptionView view = new MdcPrescriptionView();
            Drug(view, 1, "阿莫西林胶囊", "2", 3.5f, "", 0);
            Drug(view, 2, "维生素C片", "1", 1.25f, "", 0);
            // The totals are read after the pack count is set. The sum is (3.5 + 1.25) × 3 = 14.25
            // and the cost is (1 + 1) × 3 = 6.00, so MdcSum acts as the row's whole amount and
            // Count enters neither total.
            Find<NumericUpDown>(view, "numPackCount").Value = 3;
            Assert.Equal("14.25", view.txtSum.Text);
            Assert.Equal("6.00", Find<Label>(view, "lblCost").Text);
        }

        [Fact]
        public void ConnectedToThePharmacyAShortStockCountIsMarked()
        {
            UseWays();
            // A static flag, reset in the finally block so later tests in the collection see it
            // off again.
            Config.IsConnectBRIMETEC = true;
            try
            {
                MdcPrescriptionView view = new MdcPrescriptionView();
                MdcPrescriptionRow shortRow = Drug(view, 1, "阿莫西林胶囊", "2", 3.5f, "B01", 5);
                MdcPrescriptionRow enough = Drug(view, 2, "维生素C片", "2", 1f, "B02", 6);
                // Row 1 needs 2 × 3 = 6 against a stock of 5 and is marked. Row 2 needs 6 against
                // 6 and is not, so a stock equal to the need counts as enough.
                Find<NumericUpDown>(view, "numPackCount").Value = 3;
                Assert.Equal(Color.Red, Find<TextBox>(shortRow, "txtCount").BackColor);
                Assert.NotEqual(Color.Red, Find<TextBox>(enough, "txtCount").BackColor);
            }
            finally
            {
                Config.IsConnectBRIMETEC = false;
            }
        }

        private static ClinicInjection Injection(string group, string name, string count, float price, string usage)
        {
            ClinicInjection item = new ClinicInjection();
            item.GroupID = group;
            item.DrugName = name;
            item.Count = count;
            item.OutPrice = price;
            item.Usage = usage;
            return item;
        }

        [Fact]
        public void InjectionRowsOfOneGroupStayTogetherAndGroupsAreRenumbered()
        {
            UseWays();
            InjectionGroupList list = Find<InjectionGroupList>(new MdcPrescriptionView(), "injectionGroupList1");
            // Two rows share group "1" and one is in group "3", so the gap in the group numbers
            // must be closed.
            list.ShowData(new List<ClinicInjection> {
                Injection("1", "葡萄糖注射液", "1", 3.5f, "静滴"),
                Injection("1", "维生素C注射液", "2", 1.25f, "静滴"),
                Injection("3", "青霉素", "1", 8f, "肌注") });
            List<ClinicInjection> rows = list.ToGroupItemInjectionList();

            Assert.Equal(2, list.GroupList.Count);
            // Groups become 1 and 2 in order. DisplayIndex restarts at 1 in each group, and only
            // the first row of a group carries the circled group number. rows[1].MdcSum is count 2
            // × price 1.25 = 2.5.
            Assert.Equal(new[] { "1", "1", "2" }, rows.Select(r => r.GroupID));
            Assert.Equal(new[] { 1, 2, 1 }, rows.Select(r => r.DisplayIndex));
            Assert.Equal(new[] { "①", "", "②" }, rows.Select(r => r.GroupName));
            Assert.Equal(new[] { "静滴", "静滴", "肌注" }, rows.Select(r => r.Usage));
            Assert.Equal(2.5f, rows[1].MdcSum);
        }

        private static ComboBox ValidityChoices(int useType)
        {
            // UserLogin.UseType is static and is set before the control is built, so the choices
            // read back belong to that type. It stays at the last value set.
            UserLogin.UseType = useType;
            return Find<ComboBox>(new EffectiveDate(), "cboSetDate");
        }

        [Fact]
        public void ValidityChoicesGrowWithTheAccountType()
        {
            // Type 0 offers only the one-week choice; each higher type ends on a longer period.
            Assert.Equal(new object[] { "1周" }, ValidityChoices(0).Items.Cast<object>());
            Assert.Equal("3月", ValidityChoices(1).Items.Cast<object>().Last());
            Assert.Equal("6月", ValidityChoices(2).Items.Cast<object>().Last());
            Assert.Equal("1年", ValidityChoices(3).Items.Cast<object>().Last());
        }

        [Fact]
        public void AValidityBeyondTheAccountsLimitIsCutBack()
        {
            UserLogin.UseType = 0;
            EffectiveDate validity = new EffectiveDate();
            // Two months ahead is beyond the one-week limit of type 0. Validation pulls the date
            // back to today plus seven days, which GetDate returns as yyMMdd.
            Find<DateTimePicker>(validity, "dtpDate").Value = DateTime.Now.Date.AddMonths(2);
            validity.ValidateChildren();
            Assert.Equal(DateTime.Now.Date.AddDays(7).ToString("yyMMdd"), validity.GetDate());

            // A date in the past fails validation instead of being adjusted.
            Find<DateTimePicker>(validity, "dtpDate").Value = DateTime.Now.Date.AddDays(-1);
            Assert.False(validity.ValidateChildren());
        }
    }
}
