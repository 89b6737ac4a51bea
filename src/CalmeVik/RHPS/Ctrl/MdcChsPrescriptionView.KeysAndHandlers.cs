/*
 * Drives keyboard navigation, formula lookup, patient lookup, barcode positioning and button
 * actions for a Chinese-medicine prescription control. In the header fields, Return moves focus
 * forward and Up moves it back, so these handlers set the keyboard order directly. To add a
 * formula, the user types a code and presses Return: cboChsCodeFormulae fills with BindItems built
 * by ToFormulae, and picking one calls GetFormulae, which puts each formula item into the first
 * free row among mdcChsPrescriptionRow1 to mdcChsPrescriptionRow36. Patient lookup follows the
 * same text-box-then-combo pattern. Several handlers re-run check1819.Check1819 when
 * IsMdcChs9_18_PRO is set.
 */
using CalmeVik.RHPS.Common;
using CalmeVik.RHPS.Facade;
using CalmeVik.RHPS.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CalmeVik.RHPS.Ctrl
{
    /// <summary>中药处方。
    /// </summary>
    public partial class MdcChsPrescriptionView : UserControl
    {
        #region 委托
        /// <summary>
        /// Both delegates take the (sender, EventArgs) pair that WinForms handlers receive, so a
        /// handler here can pass its own arguments straight through.
        /// </summary>
        public delegate void MdcAddPrescriptionHandler(object sender, EventArgs e);

        public delegate void MdcPrescriptionRowEnter(object sender, System.EventArgs e);
        #endregion

        #region 无关系属性
        /// <summary>
        /// Each header field's KeyDown calls Focus on the next field for Return and, where handled,
        /// on the previous field for Up, so these handlers rather than TabIndex define the
        /// Return/Up order.
        /// </summary>
        private void cboChsAgeUnit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsWeight.Focus();
            }
        }
        /// <summary>
        /// Up goes back to txtChsAge, not to cboChsAgeUnit, so the age-unit box is reached only
        /// forward from the age field.
        /// </summary>
        private void txtChsWeight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.cboChsSubject.Focus();
            }

            if (e.KeyCode.Equals(Keys.Up))
            {
                this.txtChsAge.Focus();
            }
        }
        private void cboChsSubject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsPatientNo.Focus();
            }
        }
        private void txtChsPatientNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsPersonNo.Focus();
            }
            if (e.KeyCode.Equals(Keys.Up))
            {
                this.txtChsWeight.Focus();
            }
        }
        private void txtChsPersonNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsClinicalDiagnosis.Focus();
            }
            if (e.KeyCode.Equals(Keys.Up))
            {
                this.txtChsPatientNo.Focus();
            }
        }
        private void txtChsClinicalDiagnosis_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsAddress.Focus();
            }
            if (e.KeyCode.Equals(Keys.Up))
            {
                this.txtChsPersonNo.Focus();
            }
        }
        /// <summary>
        /// Return leads to txtChsTelephone, whose handler sends Return on to the formula search
        /// box, so the header chain flows into formula entry.
        /// </summary>
        private void txtChsAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsTelephone.Focus();
            }
            if (e.KeyCode.Equals(Keys.Up))
            {
                this.txtChsClinicalDiagnosis.Focus();
            }
        }
        /// <summary>
        /// Second Return chain: prescription doctor, examining doctor, sum, allocating druggist,
        /// checking druggist, then sending druggist, where Return has no handled action.
        /// </summary>
        private void txtChsPrescriptionDoctor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsExamineDoctor.Focus();
            }
        }
        private void txtChsExamineDoctor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsSum.Focus();
            }
        }
        private void txtChsSum_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsAllocationDruggist.Focus();
            }
        }
        private void txtChsAllocationDruggist_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsCheckDruggist.Focus();
            }
        }
        private void txtChsCheckDruggist_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsSendDruggist.Focus();
            }
        }
        private void txtChsSendDruggist_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Clears every direct child whose full type name (namespace included) contains
        /// MdcChsPrescriptionRow, then recomputes totals.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            MdcChsPrescriptionRow ctrl;
            foreach (Control c in this.Controls)
            {
                if (c.GetType().ToString().IndexOf("MdcChsPrescriptionRow")>0)
                {
                    ctrl = c as MdcChsPrescriptionRow;
                    ctrl.ClearText();                    
                }
            }
            // Run after all rows are cleared so the totals reflect the emptied rows.
            this.SumChsPrescription();
        }
        #endregion

        #region 方剂查询显示
        /// <summary>方剂查询
        /// </summary>
        /// <param name="tbl"></param>
        /// <returns></returns>
        private BindItem[] ToFormulae(DataTable tbl)
        {
            // Builds one BindItem per table row, in table order; an empty table gives an empty
            // array.
            BindItem[] its = new BindItem[tbl.Rows.Count];
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                DataRow row = tbl.Rows[i];

                its[i] = new BindItem();
                // Display text is the formula name passed through Tool.PadRightFaxed with width 20
                // and a space, then "|功效：" and the Function column, so the function texts of the
                // listed items start at the same offset.
                its[i].Name = Tool.PadRightFaxed(row["Name"].ToString(), 20, ' ') + "|功效：" + row["Function"].ToString();
                // Discrip holds MainFunction passed through Tool.ToLineString with 25; it is the
                // tooltip text shown in cboChsCodeFormulae_SelectedIndexChanged.
                its[i].Discrip = Tool.ToLineString(25, row["MainFunction"].ToString());
                // Value must be numeric text, because both selection handlers read it with
                // Convert.ToInt32 and ignore results of 0 or less.
                its[i].Value = row["ID"].ToString();
            }
            return its;
        }

        private void txtChsCodeFormulae_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode.Equals(Keys.Return))
                {
                    // An empty search box returns before the list is cleared, so the previous
                    // results stay.
                    if (string.IsNullOrEmpty(this.txtChsCodeFormulae.Text)) { return; }
                    this.cboChsCodeFormulae.Items.Clear();
                    this.cboChsCodeFormulae.Items.AddRange(this.ToFormulae(chsFormulaeBLL.GetChsFormulaeByChsCode("%" + this.txtChsCodeFormulae.Text.Trim())));
                    this.cboChsCodeFormulae.ValueMember = "Value";
                    this.cboChsCodeFormulae.DisplayMember = "Name";
                    // Clearing the selection raises SelectedIndexChanged with a null item, which
                    // that handler ignores, so refilling the list never loads a formula by itself.
                    this.cboChsCodeFormulae.SelectedItem = null;
                    // With no matches, the combo holds only ITEM_DEFAULT and does not open.
                    if (this.cboChsCodeFormulae.Items.Count == 0)
                    {
                        this.cboChsCodeFormulae.Items.Clear();
                        this.cboChsCodeFormulae.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        this.cboChsCodeFormulae.DroppedDown = true;
                        this.Cursor = Cursors.Default;//设定鼠标指针呈现
                    }
                }
                //上下键选择
                if (e.KeyCode.Equals(Keys.Down))
                {
                    if (!string.IsNullOrEmpty(this.txtChsCodeFormulae.Text))
                    {
                        if (!this.cboChsCodeFormulae.DroppedDown)
                            this.cboChsCodeFormulae.DroppedDown = true;
                        // The count check keeps SelectedIndex = 0 from throwing on an empty list.
                        // The list is already open here, so the selection change only shows the
                        // tooltip and does not load the formula.
                        if (this.cboChsCodeFormulae.Items.Count > 0)
                            this.cboChsCodeFormulae.SelectedIndex = 0;

                        this.cboChsCodeFormulae.Focus();
                    }
                    else
                    {
                        mdcChsPrescriptionRow1.Focus();
                    }
                }
                //方剂中按上键后返回
                if (e.KeyCode.Equals(Keys.Up))
                {
                    // Up from formula search returns to the telephone field, mirroring Return
                    // there.
                    this.txtChsTelephone.Focus();
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including those from the business-layer query, end in a message box
                // and are not rethrown.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Serves two roles. While the list is open, moving the selection only shows that formula's
        /// MainFunction tooltip below the list. Once the list is closed, for example after a mouse
        /// click, the same event loads the formula and resets the search.
        /// </summary>
        private void cboChsCodeFormulae_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                BindItem item = this.cboChsCodeFormulae.SelectedItem as BindItem;
                if (item == null) return;
                int id = Convert.ToInt32(item.Value);
                if (id > 0)
                {
                    // The tooltip sits below the visible list. The list height is ItemHeight times
                    // the item count, capped at DropDownHeight. Example: 15 × 10 = 150, capped to
                    // a DropDownHeight of 106, so the tooltip Y is Location.Y + 106 + 23.
                    int height = this.cboChsCodeFormulae.ItemHeight * this.cboChsCodeFormulae.Items.Count;
                    if (this.cboChsCodeFormulae.DropDownHeight < height)
                    {
                        height = this.cboChsCodeFormulae.DropDownHeight;
                    }
                    this.toolTip.AutoPopDelay = 100;
                    this.toolTip.ToolTipTitle = "主治";
                    this.toolTip.Show(item.Discrip, this, this.cboChsCodeFormulae.Location.X, this.cboChsCodeFormulae.Location.Y + height + 23);
                    // The DroppedDown check separates previewing while browsing from committing a
                    // choice.
                    if (!this.cboChsCodeFormulae.DroppedDown)
                    {
                        //加载中药方剂明细
                        GetFormulae(id);

                        //设置方剂查询重新加载方剂列表
                        this.cboChsCodeFormulae.DataSource = null;
                        // DataSource is set to null first because WinForms does not allow Items to
                        // be changed while a DataSource is bound. The list is then reset to
                        // ITEM_DEFAULT and both boxes are emptied for the next search.
                        this.cboChsCodeFormulae.Items.Clear();
                        this.cboChsCodeFormulae.Items.Add(ITEM_DEFAULT);
                        this.cboChsCodeFormulae.Text = "";
                        this.txtChsCodeFormulae.Text = "";

                        this.txtChsCodeFormulae.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 方剂操作
        /// <summary>
        /// Stock-aware formula loading. For each detail row, it scans rows 1 to 36 in order, fills
        /// the first empty row, or stops early if an earlier row already holds the same medicine.
        /// If no row is free and none matches, the detail row is not placed. The check for "same
        /// medicine" differs by case: by name when there is no stock, by relation ID when there is
        /// stock.
        /// </summary>
        private void GetFormulaeRoom(int id)
        {
            this.toolTip.Hide(this);
            //加载中药方剂明细
            CalmeVik.RHPS.BLL.ChsFormulaeDetailBLL cfd = new CalmeVik.RHPS.BLL.ChsFormulaeDetailBLL();
            DataTable formulaeDetailTBL = cfd.GetChsFormulaeDetailByFormulaeID(id);

            foreach (DataRow formulaeDetailRow in formulaeDetailTBL.Rows)
            {
                for (int i = 1; i < 37; i++)
                {
                    string controlName = "mdcChsPrescriptionRow" + i;
                    // Rows are looked up by name among direct children, so rows 1 to 36 must exist
                    // with these exact names. A missing row gives null and an exception that the
                    // calling handler reports.
                    MdcChsPrescriptionRow rowShow = this.Controls[controlName] as MdcChsPrescriptionRow;


                    string mdcDicRelationID = formulaeDetailRow["RelationID"].ToString();
                    DataTable roomMdcTBL = new DataTable();
                    // An empty RelationID leaves roomMdcTBL as a new empty table, so the item
                    // takes the no-stock branch.
                    if (!string.IsNullOrEmpty(mdcDicRelationID))
                    {
                        roomMdcTBL = mainFCD.GetSellMdcChsRoom(mdcDicRelationID);
                    }
                    //没有药品
                    if (roomMdcTBL.Rows.Count < 1)
                    {
                        if (string.IsNullOrEmpty(rowShow.NameMdc))
                        {
                            // Items with no stock get a synthetic ID: "F", the formula id padded
                            // to five digits, then the detail ID padded to two. Example: formula
                            // 12, detail 3 gives "F0001203". These rows carry no price data, are
                            // marked with NameNo and get the NO_RELATION tooltip.
                            rowShow.ID = "F" + id.ToString("00000") + System.Convert.ToInt32(formulaeDetailRow["ID"]).ToString("00");
                            rowShow.NameMdc = formulaeDetailRow["Name"].ToString();
                            rowShow.Count = formulaeDetailRow["Count"].ToString();
                            rowShow.Unit = formulaeDetailRow["Unit"].ToString();
                            rowShow.UseWay = formulaeDetailRow["UseWay"].ToString();
                            rowShow.RelationID = "";
                            rowShow.NameNo();
                            rowShow.SetToolTip(NO_RELATION);
                            break;
                        }
                        else if (formulaeDetailRow["Name"].ToString().Equals(rowShow.NameMdc))
                        {
                            break;
                        }
                    }
                    else//库房有药
                    {
                        if (string.IsNullOrEmpty(rowShow.NameMdc))
                        {
                            // Only the first stock row returned is used.
                            DataRow dr = roomMdcTBL.Rows[0];

                            // IsUnSell must be text that bool.Parse accepts ("True"/"False"). A
                            // stopped medicine is still placed in the row but is marked with
                            // NameNo and a tooltip.
                            bool IsUnSell = bool.Parse(dr["IsUnSell"].ToString());
                            if (IsUnSell)
                            {
                                rowShow.SetToolTip("该中药已经停售！");
                                rowShow.NameNo();
                            }
                            else
                            {
                                rowShow.NameDefault();
                            }


                            // ID gets the dictionary relation ID, which the duplicate check below
                            // compares against. RelationID gets the stock row's own ID.
                            rowShow.ID = mdcDicRelationID;
                            rowShow.NameMdc = dr["Name"].ToString();
                            rowShow.Count = formulaeDetailRow["Count"].ToString();
                            rowShow.Unit = dr["Unit"].ToString();
                            rowShow.UseWay = formulaeDetailRow["UseWay"].ToString();
                            rowShow.RelationID = dr["ID"].ToString();
                            rowShow.UnitCode = dr["UnitCode"].ToString();
                            rowShow.PriceCode = dr["PriceCode"].ToString();
                            rowShow.InPrice = float.Parse(dr["InPrice"].ToString());
                            rowShow.OutPrice = float.Parse(dr["OutPrice"].ToString());

                            // Applies the doctor discount only when IsPrescribe is set and the
                            // discount is positive. Example: OutPrice 2.0 × 0.8 gives 1.6. InPrice
                            // is never discounted.
                            if (BRIMETEC_DB.IsPrescribe)
                            {
                                if ((BRIMETEC_DB.MdcChsDoctorDiscount) > 0)
                                {
                                    //中药折扣
                                    rowShow.OutPrice = float.Parse(dr["OutPrice"].ToString()) * BRIMETEC_DB.MdcChsDoctorDiscount;
                                }
                            }
                            rowShow.InStorageDate = System.Convert.ToDateTime(dr["InStorageDate"]);
                            rowShow.CurCount = float.Parse(dr["Count"].ToString());

                            // Count must parse as a float. Both totals are rounded to four
                            // decimals. Example: count 10 at 1.6 gives MdcSum 16; at an InPrice of
                            // 1.2 it gives MdcCostSum 12.
                            float countChs = float.Parse(rowShow.Count);
                            rowShow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble((countChs * rowShow.OutPrice)), 4));
                            rowShow.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble((countChs * rowShow.InPrice)), 4));


                            // This styling call runs after the sale-state call above. A zero
                            // OutPrice, whether undiscounted or unchanged by a positive discount,
                            // is flagged as unpriced.
                            if (rowShow.OutPrice == 0)
                            {
                                rowShow.SetToolTip("该中药未定价！");
                                rowShow.NameNoPrice();
                            }
                            else
                            {
                                rowShow.NameDefaultPrice();
                            }
                            break;
                        }
                        else if (mdcDicRelationID.ToString().Equals(rowShow.ID))
                        {
                            break;
                        }
                    }
                }
            }
            // Runs once, after every detail row has been placed.
            if (IsMdcChs9_18_PRO)
            {
                check1819.Check1819(this);
            }
        }
        /// <summary>方剂加载
        /// </summary>
        /// <param name="id"></param>
        private void GetFormulae(int id)
        {
            // With Config.IsConnectBRIMETEC set, loads with stock and prices, then recomputes
            // totals. Otherwise it copies only the formula's text fields into free rows, detecting
            // duplicates by name, with no pricing and no SumChsPrescription call.
            if (Config.IsConnectBRIMETEC)
            {
                GetFormulaeRoom(id);
                SumChsPrescription();
            }
            else
            {
                this.toolTip.Hide(this);
                //加载中药方剂明细
                CalmeVik.RHPS.BLL.ChsFormulaeDetailBLL cfd = new CalmeVik.RHPS.BLL.ChsFormulaeDetailBLL();
                DataTable formulaeDetailTBL = cfd.GetChsFormulaeDetailByFormulaeID(id);

                foreach (DataRow formulaeDetailRow in formulaeDetailTBL.Rows)
                {
                    for (int i = 1; i < 37; i++)
                    {
                        string controlName = "mdcChsPrescriptionRow" + i;
                        MdcChsPrescriptionRow rowShow = this.Controls[controlName] as MdcChsPrescriptionRow;

                        if (string.IsNullOrEmpty(rowShow.NameMdc))
                        {
                            // Uses the same "F" + five-digit + two-digit ID as the no-stock case
                            // of the connected path, but keeps the detail row's RelationID instead
                            // of blanking it.
                            rowShow.ID = "F" + id.ToString("00000") + System.Convert.ToInt32(formulaeDetailRow["ID"]).ToString("00");
                            rowShow.NameMdc = formulaeDetailRow["Name"].ToString();
                            rowShow.Count = formulaeDetailRow["Count"].ToString();
                            rowShow.Unit = formulaeDetailRow["Unit"].ToString();
                            rowShow.UseWay = formulaeDetailRow["UseWay"].ToString();
                            rowShow.RelationID = formulaeDetailRow["RelationID"].ToString();
                            break;
                        }
                        else if (formulaeDetailRow["Name"].ToString().Equals(rowShow.NameMdc))
                        {
                            break;
                        }
                    }
                }

                if (IsMdcChs9_18_PRO)
                {
                    check1819.Check1819(this);
                }
            }
        }

        /// <summary>
        /// Return commits the selected item just as closing the list does in SelectedIndexChanged.
        /// Up, Left and Right return focus to the search box, with the caret at the end, only when
        /// the list is closed, so they still navigate inside an open list. Back, Escape and Delete
        /// always return focus.
        /// </summary>
        private void cboChsCodeFormulae_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode.Equals(Keys.Return))
                {
                    BindItem item = this.cboChsCodeFormulae.SelectedItem as BindItem;
                    if (item == null) return;
                    int id = Convert.ToInt32(item.Value);
                    if (id > 0)
                    {
                        //加载中药方剂明细
                        GetFormulae(id);

                        //设置方剂查询重新加载方剂列表
                        this.cboChsCodeFormulae.DataSource = null;
                        this.cboChsCodeFormulae.Items.Clear();
                        this.cboChsCodeFormulae.Items.Add(ITEM_DEFAULT);
                        this.cboChsCodeFormulae.Text = "";
                        this.txtChsCodeFormulae.Text = "";
                        this.txtChsCodeFormulae.Focus();
                    }
                }
                //上键向上键框内，返回查询框
                if (e.KeyCode.Equals(Keys.Up))
                {
                    if (!this.cboChsCodeFormulae.DroppedDown)
                    { this.txtChsCodeFormulae.SelectionStart = this.txtChsCodeFormulae.Text.Length; this.txtChsCodeFormulae.Focus(); }
                }
                //左右键跳出
                if (e.KeyCode.Equals(Keys.Left) | e.KeyCode.Equals(Keys.Right))
                {
                    if (!this.cboChsCodeFormulae.DroppedDown)
                    { this.txtChsCodeFormulae.SelectionStart = this.txtChsCodeFormulae.Text.Length; this.txtChsCodeFormulae.Focus(); }
                }
                //安ESC和删除键跳出
                if (e.KeyCode.Equals(Keys.Back) | e.KeyCode.Equals(Keys.Escape) | e.KeyCode.Equals(Keys.Delete))
                {
                    this.txtChsCodeFormulae.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 条码
        /// <summary>
        /// Finds the first of rows 1 to 36 whose ID equals the scanned code. That ID is the
        /// relation ID for stocked items, or the "F" code for items without stock. On a match it
        /// focuses that row's count field and sets e.Cancel for the raising row. With no match, e
        /// is left unchanged.
        /// </summary>
        private void mdcChsPrescriptionRow22_MdcEntering(string barCode, System.ComponentModel.CancelEventArgs e)
        {
            for (int i = 1; i < 37; i++)
            {
                string controlName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow rowMdc = this.Controls[controlName] as MdcChsPrescriptionRow;
                if (!string.IsNullOrEmpty(rowMdc.ID) && rowMdc.ID == barCode.ToString())
                {
                    //判断药品对应的行是否与条码相符，相符则定位
                    rowMdc.Focus();
                    rowMdc.SetFoucsCount();
                    e.Cancel = true;
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// A validated row and a validated amount both recompute totals, so the sums follow every
        /// committed edit.
        /// </summary>
        private void mdcChsPrescriptionRow22_MdcValidated(object sender, EventArgs e)
        {
            this.SumChsPrescription();
        }
        private void numAmount_Validated(object sender, EventArgs e)
        {
            this.SumChsPrescription();
        }

        #region 患者选择
        /// <summary>
        /// Patient lookup mirrors formula lookup. Return fills cboMdcChsChsCode from
        /// mainFCD.GetPatientInfoByChsCode_G and opens it at a fixed height of 120, which overrides
        /// the height that Resize_cbo sets. Down preselects the first item and moves focus into the
        /// list; with empty text, Down does nothing.
        /// </summary>
        private void txtMdcChsChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode.Equals(Keys.Return))
                {
                    if (string.IsNullOrEmpty(this.txtMdcChsChsCode.Text)) { return; }
                    //对接 加载病人
                    this.cboMdcChsChsCode.Items.Clear();
                    this.cboMdcChsChsCode.Items.AddRange(mainFCD.GetPatientInfoByChsCode_G(txtMdcChsChsCode.Text));

                    this.cboMdcChsChsCode.ValueMember = "No";
                    this.cboMdcChsChsCode.DisplayMember = "Name";
                    this.cboMdcChsChsCode.SelectedItem = null;
                    if (this.cboMdcChsChsCode.Items.Count == 0)
                    {
                        this.cboMdcChsChsCode.Items.Clear();
                        this.cboMdcChsChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        this.cboMdcChsChsCode.DropDownHeight = 120;
                        this.cboMdcChsChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;//设定鼠标指针呈现
                    }
                }
                if (e.KeyCode.Equals(Keys.Down))
                {
                    if (!string.IsNullOrEmpty(this.txtMdcChsChsCode.Text))
                    {
                        if (!this.cboMdcChsChsCode.DroppedDown)
                            this.cboMdcChsChsCode.DroppedDown = true;
                        if (this.cboMdcChsChsCode.Items.Count > 0)
                            this.cboMdcChsChsCode.SelectedIndex = 0;

                        this.cboMdcChsChsCode.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Return reads the selection as a Bind and loads the patient by its Code. The form is
        /// cleared and refilled only if rows come back, but lblPatientID is set either way. If the
        /// selection is not a Bind, only the search text is reset.
        /// </summary>
        private void cboMdcChsChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode.Equals(Keys.Return))
                {
                    Bind bind = this.cboMdcChsChsCode.SelectedItem as Bind;

                    if (bind != null)
                    {
                        //加载患者信息
                        DataTable dtbl = mainFCD.GetPatientInfoByID_G(bind.Code);
                        if (dtbl.Rows.Count > 0)
                        {
                            //清除病人信息
                            this.ClearTextChs();

                            this.ShowPatientInfoChs(dtbl);
                        }
                        this.lblPatientID.Text = bind.Code;
                        this.cboMdcChsChsCode.Items.Clear();
                        this.cboMdcChsChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboMdcChsChsCode.Text = "";
                        this.txtMdcChsChsCode.Text = "";
                        this.mdcChsPrescriptionRow1.Focus();
                    }
                    else
                    {
                        this.txtMdcChsChsCode.Text = "";
                        this.txtMdcChsChsCode.Focus();
                    }
                }
                if (e.KeyCode.Equals(Keys.Up))
                {
                    if (!this.cboMdcChsChsCode.DroppedDown)
                    { this.txtMdcChsChsCode.SelectionStart = this.txtMdcChsChsCode.Text.Length; this.txtMdcChsChsCode.Focus(); }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles a selection committed with the list closed, such as a mouse pick, the same way
        /// as Return. Preselecting through Down happens while the list is open and so does not load
        /// anything.
        /// </summary>
        private void cboMdcChsChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Bind bind = this.cboMdcChsChsCode.SelectedItem as Bind;
                if (bind != null)
                {
                    if (!this.cboMdcChsChsCode.DroppedDown)
                    {
                        //加载患者信息
                        DataTable dtbl = mainFCD.GetPatientInfoByID_G(bind.Code);
                        if (dtbl.Rows.Count > 0)
                        {
                            //清除病人信息
                            this.ClearTextChs();

                            this.ShowPatientInfoChs(dtbl);
                        }

                        lblPatientID.Text = bind.Code;
                        this.cboMdcChsChsCode.Items.Clear();
                        this.cboMdcChsChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboMdcChsChsCode.Text = "";
                        txtMdcChsChsCode.Text = "";
                        mdcChsPrescriptionRow1.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        private void cboChsCodeFormulae_DropDownClosed(object sender, EventArgs e)
        {
            // Focus returns to the search box only when it still holds text. The formula tooltip
            // is hidden either way, so a preview never outlives the list.
            if (!this.cboChsCodeFormulae.DroppedDown)
            {
                if (this.txtChsCodeFormulae.Text.Length > 0)
                {
                    this.txtChsCodeFormulae.SelectionStart = this.txtChsCodeFormulae.Text.Length;
                    this.txtChsCodeFormulae.Focus();
                }
                this.toolTip.Hide(this);
            }
        }
        #region 新增
        /// <summary>电话校验
        /// </summary>
        private void txtChsTelephone_KeyDown(object sender, KeyEventArgs e)
        {
            // Return hands off to formula search, which links the header chain to the medicine
            // entry area.
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsCodeFormulae.Focus();
            }
            if (e.KeyCode.Equals(Keys.Up))
            {
                this.txtChsAddress.Focus();
            }
        }
        public void btnAddChs_Click(object sender, EventArgs e)
        {
            // After confirmation, clears the medicines, switches to edit mode, marks btnAddChs.Tag
            // with the string "true" and resets the ChinesePrescription save flag. It then raises
            // y with the button's arguments, but only when y is set.
            if (MessageBox.Show("是否还继续新建处方？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.ClearMedicineChs();
                this.ModeEditMdcChs();
                this.btnAddChs.Tag = "true";
                this.mdcChsPrescriptionRow1.Focus();
                Facade.UserLogin.SaveSate.ChinesePrescription = false;

                if (this.y != null)
                {
                    this.y(sender, e);
                }
            }
        }
        /// <summary>删除处方
        /// </summary>
        private void btnDeleteChs_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否删除当前处方？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The "多机版本" configuration also deletes through GPrescriptionChineseMedicineBLL.
                // Every deletion is keyed by lblChsID.Text, so that label must hold the current
                // prescription's ID.
                if (Config.ConnectVer.Equals("多机版本"))
                {
                    CalmeVik.RHPS.BLL.GPrescriptionChineseMedicineBLL g = new CalmeVik.RHPS.BLL.GPrescriptionChineseMedicineBLL();
                    g.Delete(lblChsID.Text);
                    g.Delete(lblChsID.Text);
                }

                CalmeVik.RHPS.BLL.PrescriptionChineseMedicineBLL pcm = new CalmeVik.RHPS.BLL.PrescriptionChineseMedicineBLL();
                pcm.Delete(lblChsID.Text);
                prescriptionInfoBLL.Delete(lblChsID.Text);

                this.ClearMedicineChs();

                // Disables the delete button when pagePrescription2.Open() returns less than 1.
                if (pagePrescription2.Open() < 1)
                {
                    btnDeleteChs.Enabled = false;
                }
            }
        }

        private void mdcChsPrescriptionRow1_Enter(object sender, System.EventArgs e)
        {
            // Raises x with the entering row's arguments only when x is set.
            if (this.x != null)
            {
                this.x(sender, e);
            }
        }
        /// <summary>
        /// Return moves from nation to age; Up goes back to sex.
        /// </summary>
        private void cboChsNation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.txtChsAge.Focus();
            }
            if (e.KeyCode.Equals(Keys.Up))
            {
                this.cboChsSex.Focus();
            }
        }
        #endregion

        /// <summary>编辑光标离开触发
        /// </summary>
        private void mdcChsPrescriptionRow_Leave(object sender, EventArgs e)
        {
            try
            {
                // Re-runs the check when IsMdcChs9_18_PRO is set and the row being left has a
                // medicine name, so leaving an empty row costs nothing.
                if (IsMdcChs9_18_PRO)
                {
                    MdcChsPrescriptionRow mdcRow = sender as MdcChsPrescriptionRow;
                    if (!string.IsNullOrEmpty(mdcRow.NameMdc))
                    {
                        check1819.Check1819(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>清空触发
        /// </summary>
        private void mdcChsPrescriptionRow_ClearingText(object sender, EventArgs e)
        {
            if (IsMdcChs9_18_PRO)
            {
                // The check runs only when the sender's string form is non-empty.
                if (!string.IsNullOrEmpty(sender.ToString()))
                {
                    check1819.Check1819(this);
                }
            }
        }

        /// <summary>窗体调整大小触发
        /// </summary>
        private void MdcChsPrescriptionView_Resize(object sender, EventArgs e)
        {
            Resize_cbo();
        }

        /// <summary>调整combox大小
        /// </summary>
        public void Resize_cbo()
        {
            // The patient list is as wide as the control minus the combo's width, and as tall as
            // the gap from the combo's top to btnAddChs's top.
            this.cboMdcChsChsCode.DropDownWidth = this.Width - cboMdcChsChsCode.Width;
            this.cboMdcChsChsCode.DropDownHeight = this.btnAddChs.Top - cboMdcChsChsCode.Top;

            this.cboChsCodeFormulae.DropDownWidth = this.Width;
            // The formula list spans the control's width and half the gap to row 36. Example:
            // combo top 100 and row 36 top 500 give 200. This height also caps the tooltip offset
            // in cboChsCodeFormulae_SelectedIndexChanged.
            this.cboChsCodeFormulae.DropDownHeight = (mdcChsPrescriptionRow36.Top - cboChsCodeFormulae.Top) / 2;

            effectiveDate.SetAlign();

        }
        /// <summary>限制为数字
        /// </summary>
        private void txtChsTelephone_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0 to 9, backspace (8) and carriage return (13) reach the box.
            // Marking any other character Handled drops it, so Return still works and the KeyDown
            // chain continues.
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar == 8 || e.KeyChar == 13)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }
    }
}
