/*
 * Keeps the outpatient fee grid dgvInfos on the main form: it lays out the columns, looks up fee
 * items by the code typed into txtMPChsCode and picked from cboMPChsCode, then adds a new row or
 * raises the count of a row that already holds that item. Each row's amount is price × count ×
 * discount / 100. RePMCompute re-prices every row for the chosen pay way and writes the rounded
 * total into nebSum. When the login database type contains "HisComputers" and the current patient
 * ID is not "0", row changes are also written through PrescriptionFeesBLL, and ShowDataHC_FeesRow
 * reloads the saved fees into the grid. The shared flag oneTime stops FindMPCode from running
 * twice at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NormeTra.Net.Unit;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using CalmeVik.CSharp.Ctrl;
using System.Data;
using Bind = NormeTra.RHPS.Facade.Bind;

namespace NormeTra.RHPS
{
    public partial class frmMain : Form
    {
        #region 病人列表

        /// <summary>
        /// 初始化门诊病人费用DataGridView
        /// </summary>
        private void InitGridOutPatientsFees()
        {
            // Clearing the columns first lets the method run again without adding duplicates. With
            // AutoGenerateColumns off, only the columns added here appear.
            dgvInfos.Columns.Clear();
            dgvInfos.AutoGenerateColumns = false;
            dgvInfos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // Each column's Name equals its DataPropertyName. The rest of the file reads and
            // writes cells by these names (for example Cells["Count"]), so renaming one here
            // breaks those lookups at run time.
            var colId = new DataGridViewTextBoxColumn() { HeaderText = "序号", DataPropertyName = "ID", Name = "ID", SortMode = DataGridViewColumnSortMode.NotSortable };
            dgvInfos.Columns.Add(colId);
            var colCode = new DataGridViewTextBoxColumn() { HeaderText = "编号", DataPropertyName = "Code", Name = "Code" };
            dgvInfos.Columns.Add(colCode);
            var colName = new DataGridViewTextBoxColumn() { HeaderText = "收费项目", DataPropertyName = "Name", Name = "Name", SortMode = DataGridViewColumnSortMode.NotSortable };
            dgvInfos.Columns.Add(colName);
            var colChsCode = new DataGridViewTextBoxColumn() { HeaderText = "拼音码", DataPropertyName = "ChsCode", Name = "ChsCode" };
            dgvInfos.Columns.Add(colChsCode);
            var colUnit = new DataGridViewTextBoxColumn() { HeaderText = "单位", DataPropertyName = "Unit", Name = "Unit", SortMode = DataGridViewColumnSortMode.NotSortable };
            dgvInfos.Columns.Add(colUnit);
            var colPrice = new DataGridViewTextBoxColumn() { HeaderText = "单价", DataPropertyName = "Price", Name = "Price", SortMode = DataGridViewColumnSortMode.NotSortable };
            dgvInfos.Columns.Add(colPrice);
            var colCount = new DataGridViewTextBoxColumn() { HeaderText = "数量", DataPropertyName = "Count", Name = "Count", SortMode = DataGridViewColumnSortMode.NotSortable };
            dgvInfos.Columns.Add(colCount);
            // Discount and PeopleDiscount hold percentages: AddMPRow and ShowDataHC_FeesRow store
            // "100", and ComputePMRow divides by 100, so 100 leaves the price unchanged.
            var colDiscount = new NumEditDataGridViewColumn() { HeaderText = "折扣", DataPropertyName = "Discount", Name = "Discount", DecimalLength = 2, SortMode = DataGridViewColumnSortMode.NotSortable };
            dgvInfos.Columns.Add(colDiscount);
            var colPeopleDiscount = new NumEditDataGridViewColumn() { HeaderText = "大众折扣", DataPropertyName = "PeopleDiscount", Name = "PeopleDiscount", DecimalLength = 2, SortMode = DataGridViewColumnSortMode.NotSortable };
            dgvInfos.Columns.Add(colPeopleDiscount);
            // This column is filled from the fee item but is hidden, and no calculation in this
            // file reads it.
            var colIsMemberDiscount = new DataGridViewTextBoxColumn() { HeaderText = "是否折扣", DataPropertyName = "IsMemberDiscount", Name = "IsMemberDiscount" };
            dgvInfos.Columns.Add(colIsMemberDiscount);
            var colSubjectStudioCode = new DataGridViewTextBoxColumn() { HeaderText = "科室代码", DataPropertyName = "SubjectStudioCode", Name = "SubjectStudioCode" };
            dgvInfos.Columns.Add(colSubjectStudioCode);
            var colSubjectStudio = new DataGridViewTextBoxColumn() { HeaderText = "科室", DataPropertyName = "SubjectStudio", Name = "SubjectStudio" };
            dgvInfos.Columns.Add(colSubjectStudio);

            var colTypeCode = new DataGridViewTextBoxColumn() { HeaderText = "类别代码", DataPropertyName = "TypeCode", Name = "TypeCode" };
            dgvInfos.Columns.Add(colTypeCode);
            var colType = new DataGridViewTextBoxColumn() { HeaderText = "费用类别", DataPropertyName = "Type", Name = "Type" };
            dgvInfos.Columns.Add(colType);
            // When a row is added, its MedicalInsuranceID is passed to YB_Tool.YBPriceLimited to
            // get the insurance price and XJFS.
            var colMedicalInsuranceID = new DataGridViewTextBoxColumn() { HeaderText = "医保目录", DataPropertyName = "MedicalInsuranceID", Name = "MedicalInsuranceID", Width = 60, SortMode = DataGridViewColumnSortMode.NotSortable };
            dgvInfos.Columns.Add(colMedicalInsuranceID);
            
            var colSUM = new NumEditDataGridViewColumn { HeaderText = "金额", DataPropertyName = "SUM", Name = "SUM", DecimalLength = 2, SortMode = DataGridViewColumnSortMode.NotSortable };
            dgvInfos.Columns.Add(colSUM);

            //医保专用
            var colXJFS = new DataGridViewTextBoxColumn() { HeaderText = "限价方式", DataPropertyName = "XJFS", Name = "XJFS" };
            // XJFS and YBPrice are filled together by one YBPriceLimited call in AddMPRow.
            // RePMCompute uses YBPrice in place of Price when the pay way is the insurance card.
            dgvInfos.Columns.Add(colXJFS);
            var colYBPrice = new DataGridViewTextBoxColumn() { HeaderText = "医保单价", DataPropertyName = "YBPrice", Name = "YBPrice" };
            dgvInfos.Columns.Add(colYBPrice);
            // TempPrice keeps the item's list price, so RePMCompute can put Price back after an
            // insurance price was used.
            var colTempPrice = new DataGridViewTextBoxColumn() { HeaderText = "暂存单价", DataPropertyName = "TempPrice", Name = "TempPrice" };
            dgvInfos.Columns.Add(colTempPrice);

            // The column order and visibility are set only after every column exists, because the
            // sort method looks columns up by name and would throw on a missing one.
            GridOutPatientsFeesColumnsSort();
        }

        /// <summary>
        /// 门诊费用列头排序
        /// </summary>
        private void GridOutPatientsFeesColumnsSort()
        {
            dgvInfos.RowHeadersWidth = 25;
            // DisplayIndex changes only the visible order. Column indexes stay in the order the
            // columns were added, which RePMCompute relies on when it reads Cells[1] as the Code
            // column.
            dgvInfos.Columns["ID"].DisplayIndex = 0;
            dgvInfos.Columns["Code"].DisplayIndex = 1;
            dgvInfos.Columns["Name"].DisplayIndex = 2;
            dgvInfos.Columns["SubjectStudio"].DisplayIndex = 3;
            dgvInfos.Columns["Unit"].DisplayIndex = 4;
            dgvInfos.Columns["Price"].DisplayIndex = 5;
            dgvInfos.Columns["Count"].DisplayIndex = 6;
            dgvInfos.Columns["Discount"].DisplayIndex = 7;
            dgvInfos.Columns["SUM"].DisplayIndex = 8;

            // Hidden columns still hold values. Code, Discount and PeopleDiscount are still read
            // when rows are saved and computed.
            dgvInfos.Columns["ID"].Visible = false;
            dgvInfos.Columns["ChsCode"].Visible = false;
            dgvInfos.Columns["Type"].Visible = false;
            dgvInfos.Columns["TypeCode"].Visible = false;
            dgvInfos.Columns["SubjectStudioCode"].Visible = false;
            dgvInfos.Columns["Code"].Visible = false;
            dgvInfos.Columns["PeopleDiscount"].Visible = false;
            dgvInfos.Columns["IsMemberDiscount"].Visible = false;
            dgvInfos.Columns["SubjectStudio"].Visible = false;
            dgvInfos.Columns["SubjectStudio"].Visible = false;
            dgvInfos.Columns["Discount"].Visible = false;
            dgvInfos.Columns["ID"].Width = 30;
           
            dgvInfos.Columns["Discount"].Width = 60;
            dgvInfos.Columns["Count"].Width = 20;
            dgvInfos.Columns["Code"].Width = 40;
            dgvInfos.Columns["ChsCode"].Width = 80;
            dgvInfos.Columns["Price"].Width = 40;
            dgvInfos.Columns["Unit"].Width = 20;
            dgvInfos.Columns["Type"].Width = 80;
            dgvInfos.Columns["SubjectStudio"].Width = 80;

        }

        #endregion

        #region 处方明细选择

        /// <summary>
        /// 回车输入药品条形码
        /// </summary>
        private void txtMPChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs a lookup by the typed code and opens the drop-down with the matches. Down
            // moves to the already loaded list and selects its first entry, so the keyboard can
            // carry on there.
            try
            {
                // oneTime is reset on every key press, so a guard left set by an earlier lookup
                // cannot block the next FindMPCode.
                oneTime = false;
                if (e.KeyCode == Keys.Return)
                {
                    // An empty box does nothing, and the previous drop-down contents stay in
                    // place.
                    if (string.IsNullOrEmpty(txtMPChsCode.Text)) return;

                    cboMPChsCode.Items.Clear();

                    // The results are added to Items, not bound. Both combo handlers later cast
                    // SelectedItem to Bind and use its Code, so entries of any other type are
                    // ignored.
                    cboMPChsCode.Items.AddRange(mainFCD.GetOutPatientsFeesByChsCode(txtMPChsCode.Text));
                    cboMPChsCode.ValueMember = "No";
                    cboMPChsCode.DisplayMember = "Name";
                    // With no selection, cboMPChsCode_SelectedIndexChanged finds no Bind item and
                    // does not add anything until the user picks an entry.
                    cboMPChsCode.SelectedItem = null;

                    // With no matches, only the ITEM_DEFAULT placeholder is shown and the
                    // drop-down stays closed.
                    if (cboMPChsCode.Items.Count == 0)
                    {
                        cboMPChsCode.Items.Clear();
                        cboMPChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        cboMPChsCode.DropDownHeight = 260;
                        cboMPChsCode.DroppedDown = true;
                        Cursor = Cursors.Default;
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(txtMPChsCode.Text))
                    {
                        // Down does not run a new lookup; it only shows what the last Enter
                        // loaded.
                        if (!cboMPChsCode.DroppedDown) cboMPChsCode.DroppedDown = true;
                        if (cboMPChsCode.Items.Count > 0) cboMPChsCode.SelectedIndex = 0;
                        cboMPChsCode.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Raises the Count of the first selected row by one, for example "2" becomes 3. It copies
        /// the new value into numCount and saves the row as an update. It relies on IsExistMPCode
        /// having just selected the matching row. SUM is not recomputed here; the combo handlers
        /// run RePMCompute after FindMPCode returns true.
        /// </summary>
        private void UpdateMPRow()
        {
            var value = float.Parse(dgvInfos.SelectedRows[0].Cells["Count"].Value.ToString());
            value++;
            numCount.Text = value.ToString();
            dgvInfos.SelectedRows[0].Cells["Count"].Value = value;
            SaveHC_FeesRow(dgvInfos.SelectedRows[0],false);
        }


        //当挂了号看完该病人退出时。把挂号日期的病历状态改过来.
        private void LoginPatientVissit()
        {
            // VisitDate is compared as text with today's date in yyyy-MM-dd form. If they differ
            // and a real patient is loaded, a visit for today with State 1 is recorded.
            // SaveHC_FeesRow calls this before every save.
            string visitZero = UserLogin.CurrentPatient.VisitDate;
            if (visitZero != DateTime.Now.ToString("yyyy-MM-dd") && UserLogin.CurrentPatient.PaientID != "0")
            {
                var info = patientInfoView1.ToUIPatientInfoG();
                var bll = new GPatientInfoBLL();
                info.LoginDate = DateTime.Now.Date;
                info.State = 1;
                bll.LoginVissitHC(info);
            }
        }

        /// <summary>
        /// 显示费用
        /// </summary>
        private void ShowDataHC_FeesRow()
        {
            // The entry panel is enabled for every patient. Saved fees are reloaded only for the
            // HisComputers database type with a real patient.
            pnlPM.Enabled = true;
            
            if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0 && UserLogin.CurrentPatient.PaientID != "0")
            {
                
                var bll = new PrescriptionFeesBLL();
                var dt = bll.GetPrescriptionFees(UserLogin.CurrentPatient.PaientID);
                // The loop runs backwards so that RemoveAt does not shift rows that are still to
                // be checked. Saved fees whose ItemID no longer matches any fee item are dropped.
                for (int k = dt.Rows.Count - 1; k >= 0; k--)
                    if (new HP_OutPatientsFeesBLL().GetOutPatientsFeesByCode(dt.Rows[k]["ItemID"].ToString()).Rows.Count == 0) dt.Rows.RemoveAt(k);
                if (dt.Rows.Count > 0)
                {
                    // Setting RowCount gives the grid exactly one row per remaining saved fee, and
                    // the loop then fills those rows by index.
                    dgvInfos.RowCount = dt.Rows.Count;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var row = dt.Rows[i];
                        var id = row["ItemID"].ToString();
                        var itemBLL = new HP_OutPatientsFeesBLL();
                        // Each item is looked up a second time. Rows[0] always exists here because
                        // the filter above removed every fee with no match.
                        var dtItem = itemBLL.GetOutPatientsFeesByCode(id);
                        var rowItem = dtItem.Rows[0];
                        dgvInfos.Rows[i].Cells["ID"].Value = i + 1;
                        dgvInfos.Rows[i].Cells["Code"].Value = rowItem["Code"];
                        dgvInfos.Rows[i].Cells["Name"].Value = rowItem["Name"];
                        dgvInfos.Rows[i].Cells["ChsCode"].Value = rowItem["ChsCode"];
                        dgvInfos.Rows[i].Cells["Unit"].Value = rowItem["Unit"];
                        dgvInfos.Rows[i].Cells["Price"].Value = rowItem["Price"];
                        // Only Count comes from the saved fee. Price, name and the other fields
                        // come from the current item table, so a changed item price shows up on
                        // reload.
                        dgvInfos.Rows[i].Cells["Count"].Value = row["Count"].ToString();
                        dgvInfos.Rows[i].Cells["SubjectStudioCode"].Value = rowItem["SubjectStudioCode"];
                        dgvInfos.Rows[i].Cells["SubjectStudio"].Value = rowItem["SubjectStudio"];
                        dgvInfos.Rows[i].Cells["MedicalInsuranceID"].Value = rowItem["MedicalInsuranceID"];
                        dgvInfos.Rows[i].Cells["TypeCode"].Value = rowItem["TypeCode"];
                        dgvInfos.Rows[i].Cells["Type"].Value = rowItem["Type"];
                        // Unlike AddMPRow, YBPrice and XJFS are not filled here. For these rows,
                        // ybPrice reads as 0 under the insurance card and RePMCompute leaves Price
                        // unchanged.
                        dgvInfos.Rows[i].Cells["Discount"].Value = "100";
                        dgvInfos.Rows[i].Cells["PeopleDiscount"].Value = "100";
                        dgvInfos.Rows[i].Cells["IsMemberDiscount"].Value = rowItem["IsMemberDiscount"];
                        dgvInfos.Rows[i].Cells["TempPrice"].Value = rowItem["Price"];
                        ComputePMRow(dgvInfos.Rows[i]);
                    }
                    // This runs only when at least one saved fee remains after filtering.
                    UnPayedPrescriptionShow();
                }
            }
        }
        /// <summary>
        /// 保存费用
        /// </summary>
        /// <param name="curRow"></param>
        private void SaveHC_FeesRow(DataGridViewRow curRow,bool isAdd=true)
        {
            // The saved record carries only the item code, count, discount and price from the row;
            // the other fields are empty strings or 0. With isAdd left at its default of true the
            // record is inserted, and with false it is updated.
            if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0 && UserLogin.CurrentPatient.PaientID != "0")
            {
                LoginPatientVissit();
                try
                {
                    var info = new PrescriptionFees();
                    info.FeesID = "";
                    info.Count = Converter.ObjectToFloat(curRow.Cells["Count"].Value);
                    info.Discount = Converter.ObjectToFloat(curRow.Cells["Discount"].Value);
                    // If the Code cell is null, ToString throws here. The catch below then shows
                    // the message and nothing is saved.
                    info.ItemID = curRow.Cells["Code"].Value.ToString();
                    info.KeyData = "";
                    info.MID = "";
                    info.PatientID = UserLogin.CurrentPatient.PaientID;
                    info.PayWayCode = "";
                    info.Price = Converter.ObjectToFloat(curRow.Cells["Price"].Value);
                    info.State = 0;
                    var bll = new PrescriptionFeesBLL();
                    if (isAdd)
                    {
                        bll.Insert(info);
                    }
                    else
                    {
                        bll.Update(info);
                    }

                }
                catch (Exception ex)
                {
                    // oneTime is cleared so a failed save during FindMPCode cannot leave the guard
                    // set. FindMPCode itself continues after this method returns.
                    MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    oneTime = false;
                }
            }
        }
        /// <summary>
        /// Deletes the patient's saved fee for the row's item code. It is skipped without a message
        /// when the row or its Code cell is null.
        /// </summary>
        private void DeleteHC_FeesRow(DataGridViewRow curRow)
        {
            if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0 && UserLogin.CurrentPatient.PaientID != "0")
            {
                try
                {
                    var bll = new PrescriptionFeesBLL();
                    if (curRow != null)
                    {
                        if (curRow.Cells["Code"].Value != null)
                        {
                            var code = curRow.Cells["Code"].Value.ToString();
                            bll.Delete(UserLogin.CurrentPatient.PaientID, code);
                        }
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
            
        /// <summary>
        /// 添加行
        /// </summary>
        private void AddMPRow(DataRow curRow)
        {
            // 添加行
            int index = dgvInfos.RowCount;
            // The index is taken before RowCount grows, so the new row sits at the old count and
            // its ID is the new count. For example, with 3 rows, index is 3 and ID is 4.
            dgvInfos.RowCount += 1;

            dgvInfos.Rows[index].Cells["ID"].Value = dgvInfos.RowCount;
            dgvInfos.Rows[index].Cells["Code"].Value = curRow["Code"];
            dgvInfos.Rows[index].Cells["Name"].Value = curRow["Name"];
            dgvInfos.Rows[index].Cells["ChsCode"].Value = curRow["ChsCode"];
            dgvInfos.Rows[index].Cells["Unit"].Value = curRow["Unit"];
            dgvInfos.Rows[index].Cells["Price"].Value = curRow["Price"];
            // A new item starts at count 1, and the quantity box shows the same value.
            numCount.Text = "1";
            dgvInfos.Rows[index].Cells["Count"].Value = numCount.Text;
            dgvInfos.Rows[index].Cells["SubjectStudioCode"].Value = curRow["SubjectStudioCode"];
            dgvInfos.Rows[index].Cells["SubjectStudio"].Value = curRow["SubjectStudio"];
            dgvInfos.Rows[index].Cells["MedicalInsuranceID"].Value = curRow["MedicalInsuranceID"];
            dgvInfos.Rows[index].Cells["TypeCode"].Value = curRow["TypeCode"];
            dgvInfos.Rows[index].Cells["Type"].Value = curRow["Type"];
            dgvInfos.Rows[index].Cells["Discount"].Value = "100";
            dgvInfos.Rows[index].Cells["PeopleDiscount"].Value = "100";
            dgvInfos.Rows[index].Cells["IsMemberDiscount"].Value = curRow["IsMemberDiscount"];
            string xjfs = "";
            // YBPriceLimited returns the insurance price and fills xjfs through its out parameter;
            // both come from the item's MedicalInsuranceID.
            dgvInfos.Rows[index].Cells["YBPrice"].Value = YB_Tool.YBPriceLimited(curRow["MedicalInsuranceID"].ToString(),out xjfs);
            dgvInfos.Rows[index].Cells["XJFS"].Value = xjfs;
            dgvInfos.Rows[index].Cells["TempPrice"].Value = curRow["Price"];
            // The row is saved before its amount is computed. The saved record holds no SUM, so
            // this order does not change what is stored.
            SaveHC_FeesRow(dgvInfos.Rows[index]);
            // 行计算
            ComputePMRow(dgvInfos.Rows[index]);
        }

        /// <summary>
        /// 行计算
        /// </summary>
        /// <param name="curRow"></param>
        private void ComputePMRow(DataGridViewRow curRow)
        {
            // Discount is overwritten from PeopleDiscount on every call, so PeopleDiscount is the
            // value that counts. Worked example: price 12.5, count 2, discount 100 gives 12.5 × 2
            // × 1.00 = 25.
            curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
            var price = 0.0f;
            // An empty Price or Count counts as 0. Non-numeric text, or an empty Discount, makes
            // float.Parse throw.
            if (curRow.Cells["Price"].Value.ToString() != "") price = float.Parse(curRow.Cells["Price"].Value.ToString());
            var count = 0.0f;
            if (curRow.Cells["Count"].Value.ToString() != "") count = float.Parse(curRow.Cells["Count"].Value.ToString());
            var discount = float.Parse(curRow.Cells["Discount"].Value.ToString()) / 100;
            curRow.Cells["SUM"].Value = price * count * discount;
        }

        /// <summary>
        /// 判断输入药品条形码是否已添加
        /// </summary>
        private bool IsExistMPCode(string code)
        {
            // Scans the rows in order. On the first match it selects that row's Name cell and
            // returns true, ignoring any exception from the selection.
            string dgvCode;
            foreach (DataGridViewRow rw in dgvInfos.Rows)
            {
                dgvCode = rw.Cells["Code"].Value.ToString();
                if (code == dgvCode)
                {
                    if (!rw.Cells["Name"].Selected)
                    {
                        try
                        {
                            rw.Cells["Name"].Selected = true;
                        }
                        catch
                        {
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 查找收费项目
        /// </summary>
        private bool FindMPCode(string code)
        {
            // oneTime is a guard against running twice: while one lookup is in progress, a second
            // call returns false at once. Every exit path below sets it back to false.
            if (oneTime) return false;
            oneTime = true;
            // Only the first matching row is used.
            var dt = mainFCD.GetOutPatientsFeesByCode(code);
            if (dt.Rows.Count > 0)
            {
                var price = 0.0f;
                if (dt.Rows[0]["Price"].ToString() != "") price = float.Parse(dt.Rows[0]["Price"].ToString());
                // An item with an empty or zero price is rejected with a warning, and focus goes
                // to the medicine code box instead.
                if (price == 0.0f)
                {
                    MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mdcPrescriptionView.txtMdcChsCode.Focus();
                    oneTime = false;
                    return false;
                }
                // An item already in the grid gets its count raised. Otherwise a new row is added,
                // starting at count 1.
                if (IsExistMPCode(code)) UpdateMPRow();
                else
                {
                    AddMPRow(dt.Rows[0]);
                }

                try
                {
                    oneTime = false;
                }
                catch
                {
                    oneTime = false; 
                    return true;
                }
            }
            else
            {
                MessageBox.Show("未找到该条形码的药品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                oneTime = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 重新计算费用
        /// </summary>
        private void RePMCompute()
        {
            // Every row is renumbered from 1. With the insurance card, YBPrice replaces Price only
            // when it is above 0. With any other pay way, Price is reset to TempPrice, or to 0 if
            // that does not parse. For example, with TempPrice 30 and YBPrice 25, the card gives
            // 25 and cash gives 30. Running this again after the pay way changes switches back.
            foreach (DataGridViewRow rw in dgvInfos.Rows)
            {
                // Rows whose Code contains "R" are skipped: they are neither renumbered nor
                // re-priced here.
                if (rw.Cells[1].Value.ToString().IndexOf("R")>=0) continue;
                int i = dgvInfos.Rows.IndexOf(rw) + 1;
                rw.Cells["ID"].Value = i;
                if (cboPayWay.Text == "医保卡")
                {
                    var ybPrice = Converter.StrToFloat(rw.Cells["YBPrice"].Value, 0.0f);
                    if (ybPrice > 0.0f)
                    {
                        rw.Cells["Price"].Value = ybPrice;
                    }
                }
                else
                {
                    var tempPrice = Converter.StrToFloat(rw.Cells["TempPrice"].Value, 0.0f);
                    rw.Cells["Price"].Value = tempPrice;
                }
                ComputePMRow(rw);
            }
            // The grid total from mainFCD.GetSum is rounded to 2 decimals and shown as "0.00", for
            // example 37.456 becomes "37.46".
            var sum = Math.Round((decimal)mainFCD.GetSum(dgvInfos), 2);
            nebSum.Text = sum.ToString("0.00");
        }

        /// <summary>
        /// 从Combox搜索收费项目
        /// </summary>
        private void cboMPChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only when the drop-down is closed, so moving through an open list does not add
            // an item on each step.
            var selItem = cboMPChsCode.SelectedItem as Bind;
            if (selItem != null)
            {
                if (!cboMPChsCode.DroppedDown)
                {
                    // FindFeesItemRelation runs whatever FindMPCode returns.
                    bool isFind = FindMPCode(selItem.Code);
                    FindFeesItemRelation(selItem.Code);
                    // DataSource is cleared before Items is changed, because Items cannot be
                    // edited while the combo is bound.
                    cboMPChsCode.DataSource = null;
                    cboMPChsCode.Items.Clear();
                    cboMPChsCode.Items.Add(ITEM_DEFAULT);
                    cboMPChsCode.Text = "";
                    txtMPChsCode.Text = "";
                    // On success, focus moves to numCount so the quantity can be typed next. On
                    // failure it goes back to the code box.
                    if (isFind)
                    {
                        RePMCompute();
                        numCount.Focus();
                    }
                    else
                    {
                        txtMPChsCode.Focus();
                    }
                }
            } 
        }

        /// <summary>
        /// 从combox搜索项目条形码
        /// </summary>
        private void cboMPChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter behaves like a selection, but it does not clear the combo text and does
                // not move focus on success. With nothing selected, the code box is cleared and
                // focused.
                if (e.KeyCode == Keys.Return)
                {
                    var selItem = cboMPChsCode.SelectedItem as Bind;
                    if (selItem != null)
                    {
                        bool isFind = FindMPCode(selItem.Code);
                        FindFeesItemRelation(selItem.Code);
                        cboMPChsCode.DataSource = null;
                        cboMPChsCode.Items.Clear();
                        cboMPChsCode.Items.Add(ITEM_DEFAULT);
                        txtMPChsCode.Text = "";
                        if (isFind)
                        {
                            RePMCompute();
                        }
                        else
                        {
                            txtMPChsCode.Focus();
                        }
                    }
                    else
                    {
                        txtMPChsCode.Text = "";
                        txtMPChsCode.Focus();
                    }
                }
                // Up with the list closed returns to the code box, with the caret placed after the
                // existing text.
                if (e.KeyCode == Keys.Up)
                {
                    if (!cboMPChsCode.DroppedDown)
                    {
                        txtMPChsCode.SelectionStart = txtMPChsCode.Text.Length;
                        txtMPChsCode.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 删除明细行
        /// </summary>
        private void dgvInfos_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // After a row is removed, IDs are renumbered and the total is refreshed. The saved fee
            // record is not deleted here.
            RePMCompute();
        }

        /// <summary>
        /// 验证收费项目数量
        /// </summary>
        private void numCount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Rows whose Code contains "R" always keep the quantity box at 1, and the row is
                // neither changed nor saved.
                error.Clear();
                if (dgvInfos.SelectedRows.Count > 0)
                {
                    var curRow = dgvInfos.SelectedRows[0];
                    if (curRow.Cells["Code"].Value.ToString().IndexOf("R")>=0)
                    {
                        numCount.Text = "1";
                        return;
                    }
                    // int.Parse throws on text such as "1.5" or an empty box. The catch shows a
                    // message but does not cancel validation, so focus can still leave.
                    int i = int.Parse(numCount.Text);
                    // Negative counts set the error marker and cancel validation, which keeps
                    // focus on numCount. Zero is accepted.
                    if (i < 0)
                    {
                        error.SetError(numCount, "不能录入负数！");
                        e.Cancel = true;
                        return;
                    }

                    // The new count is written to the row, saved as an update, and then every row
                    // and the total are recomputed.
                    curRow.Cells["Count"].Value = i;
                    SaveHC_FeesRow(curRow,false);
                    RePMCompute();
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 验证收费项目数量
        /// </summary>
        private void numCount_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends focus back to the code box. With default validation settings, leaving
            // numCount this way raises numCount_Validating.
            error.Clear();
            if (e.KeyCode == Keys.Return)
            {
                txtMPChsCode.Focus();
            }
        }

        #endregion

        #region 面板

        private void tsbOnlineUpdate_Click(object sender, EventArgs e)
        {
            tsmiUpdate_Click(sender, e);
        }

        private void Panel1_Click(object sender, EventArgs e)
        {
            // Gives focus to the control that was clicked.
            var ctrl = sender as Control;
            ctrl.Focus();
        }

        private void txtFindPhone_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0–9, backspace (character 8) and Enter get through; every other key
            // is suppressed. For example, 'a' is dropped and '5' is kept.
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar == 8 || e.KeyChar == '\r')
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        private void chkFindPhone_CheckedChanged(object sender, EventArgs e)
        {
            // The phone box is cleared each time the check box changes and can only be typed in
            // while it is checked.
            txtFindPhone.Text = "";
            txtFindPhone.Enabled = chkFindPhone.Checked;
        }

        private void txtFindPhone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                // The search is started with a null sender and null event arguments.
                btnFind_Click(null, null);
            }
        }

        #endregion

        #region 处方教材

        private void mdcPrescriptionView_GroupEntering(object sender, EventArgs e)
        {
            // The sender is stored in injRoot.Tag. The injection node is expanded and the usage
            // and memo nodes are collapsed.
            injRoot.Tag = sender;
            injRoot.ExpandAll();
            useRoot.Collapse();
            memoRoot.Collapse();
        }

        private void mdcPrescriptionView_TabChange(TabPage page, EventArgs e)
        {
            // The "tbpRP" tab switches the tree and the prescription type to the medicine side;
            // any other tab switches them to the injection side. Both branches call IsSave(true)
            // and switch a list-mode view to ModeViewMdc, but each branch checks a different mode
            // state.
            if (page.Name == "tbpRP")
            {
                this.IsSave(true);
                injRoot.Collapse();
                useRoot.ExpandAll();
                mdcPrescriptionView.cboPrescriptionType.Text = mdcPrescriptionView.CurrentMoubleMdc;
                if (mdcPrescriptionView.MdcPrescriptionModeState == ModeState.List)
                {
                    mdcPrescriptionView.ModeViewMdc();
                }
            }
            else
            {
                this.IsSave(true);
                injRoot.ExpandAll();
                useRoot.Collapse();
                mdcPrescriptionView.cboPrescriptionType.Text = mdcPrescriptionView.CurrentMoubleInjection;
                if (mdcPrescriptionView.MdcGroupModeState == ModeState.List)
                {
                    mdcPrescriptionView.ModeViewMdc();
                }
            }
        }

        #endregion

        #region 药品教材

        private void RemoveItemPrescription(string pid)
        {
            // Only the first row whose Code equals pid is removed. The totals are recomputed even
            // when nothing matched.
            var selectItem = dgvInfos.Rows.Cast<DataGridViewRow>().Where(b => b.Cells["Code"].Value.ToString() == pid).ToList();
            if (selectItem.Count > 0) dgvInfos.Rows.Remove(selectItem[0]);
            RePMCompute();
        }

        private void itemPrescriptionView_PrescriptionAdd(object sender, EventArgs e)
        {
            // A non-null e refreshes from the selected MoublePrescription. A null e means removal,
            // with sender carrying the item code as a string, and it is ignored when the fees tab
            // is not shown.
            if (e != null)
            {
                RefreshMoublePrescription(itemPrescriptionView1.cboPrescriptionType.SelectedItem as MoublePrescription);
            }
            else
            {
                if (!tabPatient.TabPages.Contains(tbpFees)) return;
                RemoveItemPrescription(sender as string);
            }
        }

        #endregion
    }
}
