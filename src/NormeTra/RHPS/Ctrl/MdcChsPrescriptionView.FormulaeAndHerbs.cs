/*
 * Adds and removes herbs on the 36 prescription row controls, which are found by the names
 * "mdcChsPrescriptionRow1" to "mdcChsPrescriptionRow36" and filled from row 1 onward, and handles
 * the keyboard and button events around them. AddCutFormulae reads a formula part and splits its
 * detail rows by IsCut. Rows to add go to AddRoomFormulae, which prices them from stock through
 * mainFCD, when Config.IsConnectBRIMETEC is set, and to AddLocalFormulae otherwise. Rows to remove
 * go to CutFormulae. Totals are then recomputed through SumChsPrescription and check1819. The
 * remaining handlers pick a formula or patient from search combo boxes, start or delete a
 * prescription, size the drop-down lists and keep the telephone box numeric.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using System.Collections.Generic;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;

namespace NormeTra.RHPS.Ctrl
{
    public partial class MdcChsPrescriptionView : UserControl
    {

      #region
        #region 方法

        /// <summary>
        /// 添加库房中药方剂库的方剂
        /// </summary>
        /// <param name="tblRows"></param>
        private void AddRoomFormulae( DataRow[] tblRows,int id)
        {
            foreach (DataRow tblRow in tblRows)
            {
                //验证相同药品
                if (IsExistChsMdc(tblRow["Name"].ToString()))
                {
                    continue;
                }

                // The scan stops at the first empty row, which receives the herb, or at an
                // occupied row that already holds it. Index 1 to 36 matches the numeric suffix of
                // the control names.
                for (int i = 1; i < 37; i++)
                {
                    string name = "mdcChsPrescriptionRow" + i;
                    MdcChsPrescriptionRow mdcRow = (MdcChsPrescriptionRow)this.Controls[name];

                    //关联码（库房方剂关系表里的ID）
                    string RelationID = tblRow["RelationID"].ToString();
                    DataTable tbl = new DataTable();
                    // An empty RelationID leaves tbl as an empty table, so the herb takes the
                    // branch without stock data.
                    if (!string.IsNullOrEmpty(RelationID))
                    {
                        tbl = mainFCD.GetSellMdcChsRoom(RelationID);
                    }
                    if (tbl.Rows.Count < 1)
                    {
                        if (string.IsNullOrEmpty(mdcRow.NameMdc))
                        {
                            // The row code is "F" plus the formula ID padded to five digits plus
                            // the detail ID padded to two. For example, formula 123 and detail 7
                            // give "F0012307". A detail ID of 100 or more adds a third digit, and
                            // a non-numeric ID makes Convert.ToInt32 throw.
                            mdcRow.ID = "F" +id.ToString("00000") + Convert.ToInt32(tblRow["ID"]).ToString("00");
                            mdcRow.NameMdc = tblRow["Name"].ToString();
                            mdcRow.Count = tblRow["Count"].ToString();
                            mdcRow.Unit = tblRow["Unit"].ToString();
                            mdcRow.UseWay = tblRow["UseWay"].ToString();
                            // With an empty RelationID, SumChsPrescription leaves this row out of
                            // the totals.
                            mdcRow.RelationID = "";
                            mdcRow.NameNo();
                            mdcRow.SetToolTip(NO_RELATION);
                            break;
                        }
                        else
                        {
                            // The herb is already on this occupied row, so the scan stops without
                            // placing a second copy.
                            if (tblRow["Name"].ToString().Equals(mdcRow.NameMdc))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(mdcRow.NameMdc))
                        {
                            DataRow dr = tbl.Rows[0];

                            // bool.Parse accepts only "True" or "False", ignoring case. A DBNull
                            // value becomes "" and throws a FormatException, which reaches the
                            // caller.
                            bool IsUnSell = bool.Parse(dr["IsUnSell"].ToString());
                            if (IsUnSell == true)
                            {
                                mdcRow.SetToolTip("该中药已经停售！");
                                mdcRow.NameNo();

                            }
                            else
                            {
                                mdcRow.NameDefault();
                            }
                              
                            // The row ID takes the detail's RelationID, and the row's RelationID
                            // takes the stock record ID. The check further down compares a later
                            // herb's RelationID against mdcRow.ID.
                            mdcRow.ID = RelationID;
                            mdcRow.NameMdc = dr["Name"].ToString();
                            mdcRow.Count = tblRow["Count"].ToString();
                            mdcRow.Unit = dr["Unit"].ToString();
                            mdcRow.UseWay = tblRow["UseWay"].ToString();
                            mdcRow.RelationID = dr["ID"].ToString();
                            mdcRow.UnitCode = dr["UnitCode"].ToString();
                            mdcRow.PriceCode = dr["PriceCode"].ToString();
                            mdcRow.InPrice = float.Parse(dr["InPrice"].ToString());
                            mdcRow.OutPrice = float.Parse(dr["OutPrice"].ToString());

                            mdcRow.MedicalInsuranceID = dr["MedicalInsuranceID"].ToString();


                            // The doctor discount applies only in prescribing mode and only when
                            // it is above zero. For example, a list price of 2.50 with a discount
                            // of 0.8 gives 2.00. A discount of zero or below keeps the list price.
                            if (BRIMETEC_DB.IsPrescribe)
                            {
                                if (BRIMETEC_DB.MdcChsDoctorDiscount > 0)
                                {
                                    mdcRow.OutPrice = float.Parse(dr["OutPrice"].ToString()) * BRIMETEC_DB.MdcChsDoctorDiscount;
                                }
                            }
                           
                            mdcRow.InStorageDate = Convert.ToDateTime(dr["InStorageDate"]);
                            mdcRow.CurCount = float.Parse(dr["Count"].ToString());

                            // float.Parse throws on an empty or non-numeric Count. Both sums are
                            // for one dose and are rounded to 4 decimals. For example, a count of
                            // 10 at 2.0 gives MdcSum 20, and SumChsPrescription multiplies it by
                            // the dose count later.
                            float count = float.Parse(mdcRow.Count);
                            mdcRow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * mdcRow.OutPrice), 4));
                            mdcRow.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * mdcRow.InPrice), 4));

                            // The zero-price check runs after the discount, so it tests the price
                            // the doctor will actually be charged.
                            if (mdcRow.OutPrice == 0f)
                            {
                                mdcRow.SetToolTip("该中药未定价！");
                                mdcRow.NameNoPrice();
                            }
                            else
                            {
                                mdcRow.NameDefaultPrice();
                            }

                            
                            break;
                        }
                        else
                        {
                            // An occupied row whose ID equals this RelationID already carries the
                            // same stock item, so the scan stops.
                            if (RelationID.ToString().Equals(mdcRow.ID))
                            {
                                break;
                            }
                        }
                    }
                }
               
            }
        }
        /// <summary>
        /// Scans all 36 rows and returns true at the first row whose NameMdc equals name exactly,
        /// using ordinal, case-sensitive string equality. It returns false when no row matches.
        /// Both add paths use it to skip herbs that are already on the prescription.
        /// </summary>
        public bool IsExistChsMdc(string name)
        {
            for (int j = 1; j < 37; j++)
            {
                string nameChs = "mdcChsPrescriptionRow" + j;
                MdcChsPrescriptionRow mdcRowChs = (MdcChsPrescriptionRow)this.Controls[nameChs];
                if (mdcRowChs.NameMdc == name)
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// 添加本地方剂库的方剂
        /// </summary>
        /// <param name="tblRows"></param>
        private void AddLocalFormulae(DataRow[] tblRows, int id)
        {
            foreach (DataRow tblRow in tblRows)
            {
                //验证相同药品
                if (IsExistChsMdc(tblRow["Name"].ToString()))
                {
                    continue;
                }

                for (int i = 1; i < 37; i++)
                {
                    string name = "mdcChsPrescriptionRow" + i;
                    MdcChsPrescriptionRow mdcRow = (MdcChsPrescriptionRow)this.Controls[name];
                    if (string.IsNullOrEmpty(mdcRow.NameMdc))
                    {
                        mdcRow.ID = "F" +id.ToString("00000") + Convert.ToInt32(tblRow["ID"]).ToString("00");
                        mdcRow.NameMdc = tblRow["Name"].ToString();
                        mdcRow.Count = tblRow["Count"].ToString();
                        mdcRow.Unit = tblRow["Unit"].ToString();
                        mdcRow.UseWay = tblRow["UseWay"].ToString();
                        mdcRow.RelationID = tblRow["RelationID"].ToString();


                        if (!string.IsNullOrEmpty(mdcRow.RelationID))
                        {
                            DataTable tbl = null;
                            //查中药方剂表
                            tbl = DictionaryMdcChsBLL.Instance.GetDictionaryMdcChsByID(mdcRow.RelationID);
                            if (tbl.Rows.Count > 0)
                            {
                                // DBNull turns into "" through ToString, so the empty-string test
                                // also covers database nulls. A missing price sets OutPrice to 0
                                // and leaves MdcSum untouched.
                                if (tbl.Rows[0]["Price"] == null || string.IsNullOrEmpty(tbl.Rows[0]["Price"].ToString()))
                                {
                                    mdcRow.OutPrice = 0;
                                }
                                else
                                {
                                    mdcRow.OutPrice = float.Parse(tbl.Rows[0]["Price"].ToString());
                                    // The sum here is rounded to 3 decimals. For example, a count
                                    // of "6" at 1.5 gives 9. float.Parse throws if Count is empty.
                                    mdcRow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(mdcRow.Count) * mdcRow.OutPrice), 3));
                                }
                            }


                        }

                        break;
                    }
                    else
                    {
                        if (tblRow["Name"].ToString().Equals(mdcRow.NameMdc))
                        {
                            break;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="tblRows"></param>
        private void CutFormulae(DataRow[] tblRows)
        {

            foreach (DataRow tblRow in tblRows)
            {
                for (int i = 1; i < 37; i++)
                {
                    string name = "mdcChsPrescriptionRow" + i;
                    MdcChsPrescriptionRow mdcRow = (MdcChsPrescriptionRow)this.Controls[name];
                    if (!string.IsNullOrEmpty(mdcRow.NameMdc))
                    {
                        if (tblRow["Name"].ToString().Equals(mdcRow.NameMdc))
                        {
                            mdcRow.ClearText();                              
                        }
                    }
                }

            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 增加方剂，并启动方剂，以后将单个药品称之为碎片
        /// </summary>
        /// <param name="id"></param>
        public void AddCutFormulae(int id)
        {
            ChsFormulaePartBLL fbll = new ChsFormulaePartBLL();
            ChsFormulaePartDetailBLL fdbll = new ChsFormulaePartDetailBLL();
            //得到方剂名
            DataTable tbl = fbll.GetChsFormulaePart(id);
            //IsCut=0代表碎片是增加新药品,=1代表是删除该药品
            int fID = 0;
            if (tbl.Rows.Count > 0)
            {
                fID = Convert.ToInt32(tbl.Rows[0]["ChsFormulaeID"]);
            }
                //得到这个方剂内的详细碎片
                DataTable tblPart = fdbll.GetChsFormulaePartList(id, false);
            if (Config.IsConnectBRIMETEC)
            {
                AddRoomFormulae(tblPart.Select("IsCut=0", "ID"), fID);
            }
            else
            {
                AddLocalFormulae(tblPart.Select("IsCut=0", "ID"), fID);
            }
            CutFormulae(tblPart.Select("IsCut=1", "ID"));

            if (Config.IsConnectBRIMETEC)
            {
                SumChsPrescription();
            }

            if (IsMdcChs9_18_PRO)
            {
                check1819.Check1819(this);
            }

        }

        #endregion


        #region 事件处理程序

        #region 处方号与名称事件
        private void cboChsCodeFormulae_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Return loads the selected formula and resets the search. DataSource must be
                // cleared before Items.Clear, because WinForms does not allow changing Items while
                // a data source is bound. Items that are not BindItem, and IDs of zero or below,
                // are ignored.
                if (e.KeyCode == Keys.Return)
                {
                      BindItem item = cboChsCodeFormulae.SelectedItem as BindItem;
                      if (item == null) return;
                      int id = Convert.ToInt32(item.Value);
                        if (id > 0)
                        {
                            GetFormulae(id);
                            cboChsCodeFormulae.DataSource = null;

                            cboChsCodeFormulae.Items.Clear();

                            cboChsCodeFormulae.Items.Add(ITEM_DEFAULT);

                            cboChsCodeFormulae.Text = "";
                            txtChsCodeFormulae.Text = "";
                            txtChsCodeFormulae.Focus();
                        }

                }

                // With the list closed, Up, Left and Right send focus back to the search text box
                // with the caret at the end, so typing continues where it stopped.
                if (e.KeyCode == Keys.Up)
                {
                    if (!cboChsCodeFormulae.DroppedDown)
                    {
                        txtChsCodeFormulae.SelectionStart = txtChsCodeFormulae.Text.Length;
                        txtChsCodeFormulae.Focus();
                    }
                }
                if (e.KeyCode == Keys.Left | e.KeyCode == Keys.Right)
                {
                    if (!cboChsCodeFormulae.DroppedDown)
                    {
                        txtChsCodeFormulae.SelectionStart = txtChsCodeFormulae.Text.Length;
                        txtChsCodeFormulae.Focus();
                    }
                }
                // Editing keys always return focus to the text box, whether or not the list is
                // open.
                if (e.KeyCode == Keys.Back | e.KeyCode == Keys.Escape | e.KeyCode == Keys.Delete)
                {
                    txtChsCodeFormulae.Focus();
                }
               
            }
            catch (Exception ex)
            {
                // Every exception from this handler is shown in a message box and goes no further.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        #endregion

        #region 中药行事件

        /// <summary>
        /// 主方剂自动跳转
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="e"></param>
        private void mdcChsPrescriptionRow22_MdcEntering(string barCode, System.ComponentModel.CancelEventArgs e)
        {
            for (int i = 1; i < 37; i++)
            {
                string name = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow mdcRow = (MdcChsPrescriptionRow)this.Controls[name];
                if (!string.IsNullOrEmpty(mdcRow.ID))
                {
                    if (mdcRow.ID == barCode.ToString())
                    {
                        mdcRow.Focus();
                        mdcRow.SetFoucsCount();
                        e.Cancel = true;
                        break;
                    }
                }

            }


        }

        /// <summary>
        /// Any validated herb row refreshes the prescription and cost totals.
        /// </summary>
        private void mdcChsPrescriptionRow22_MdcValidated(object sender, EventArgs e)
        {
            SumChsPrescription();
        }


        private void numAmount_Validated(object sender, EventArgs e)
        {
            SumChsPrescription();
        }

        #endregion

        #region 处方来源

        private void txtMdcChsChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Return searches patients by the typed code and shows the matches in the
                // drop-down list. An empty text box does nothing. No matches leaves only
                // ITEM_DEFAULT, so the combo box is never empty.
                if (e.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrEmpty(txtMdcChsChsCode.Text))
                    {
                        return;
                    }

                    cboMdcChsChsCode.Items.Clear();
                    cboMdcChsChsCode.Items.AddRange(mainFCD.GetPatientInfoByChsCode_G(txtMdcChsChsCode.Text));
                    cboMdcChsChsCode.ValueMember = "No";
                    cboMdcChsChsCode.DisplayMember = "Name";
                    cboMdcChsChsCode.SelectedItem = null;

                    if (cboMdcChsChsCode.Items.Count == 0)
                    {
                        cboMdcChsChsCode.Items.Clear();
                        cboMdcChsChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        // The list is opened to 120 pixels high so the matches are visible at
                        // once.
                        cboMdcChsChsCode.DropDownHeight = 120;
                       
                        cboMdcChsChsCode.DroppedDown = true;
                        Cursor = Cursors.Default;

                    }

                }
                // Down moves into the list and selects the first match, but only when a search
                // text is present.
                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(txtMdcChsChsCode.Text))
                    {
                        if (!cboMdcChsChsCode.DroppedDown)
                            cboMdcChsChsCode.DroppedDown = true;
                        if (cboMdcChsChsCode.Items.Count > 0)
                            cboMdcChsChsCode.SelectedIndex = 0;
                        cboMdcChsChsCode.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }

        private void cboMdcChsChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Return with a patient entry selected loads that patient through bind.Code. The
                // form fields are replaced only when a record is found, but lblPatientID takes the
                // code either way. Any other selection clears the search text and returns focus to
                // it.
                if (e.KeyCode == Keys.Return)
                {
                    Facade.Bind bind = cboMdcChsChsCode.SelectedItem as Facade.Bind;
                    if (bind!=null)
                    {
                        DataTable tbl = mainFCD.GetPatientInfoByID_G(bind.Code);
                        if (tbl.Rows.Count > 0)
                        {
                            ClearTextChs();

                                ShowPatientInfoChs(tbl);
                        }
                        lblPatientID.Text = bind.Code;

                        cboMdcChsChsCode.Items.Clear();
                        cboMdcChsChsCode.Items.Add(ITEM_DEFAULT);
                        cboMdcChsChsCode.Text = "";
                        txtMdcChsChsCode.Text = "";
                        mdcChsPrescriptionRow1.Focus();
                    }
                    else
                    {
                        txtMdcChsChsCode.Text = "";
                        txtMdcChsChsCode.Focus();
                    }

                }
                if (e.KeyCode == Keys.Up)
                {
                    if (!cboMdcChsChsCode.DroppedDown)
                    {
                        txtMdcChsChsCode.SelectionStart = txtMdcChsChsCode.Text.Length;
                        txtMdcChsChsCode.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Uses the same loading steps as Return in cboMdcChsChsCode_KeyDown. The DroppedDown guard
        /// means that index changes made while the list is open load nothing.
        /// </summary>
        private void cboMdcChsChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Facade.Bind bind = cboMdcChsChsCode.SelectedItem as Facade.Bind;
                if (bind != null)
                {
                    if (!cboMdcChsChsCode.DroppedDown)//当点击时，SelectedIndexChanged会执行2次，就会出现下拉框打不开的现象
                    {
                        DataTable tbl = mainFCD.GetPatientInfoByID_G(bind.Code);
                        if (tbl.Rows.Count > 0)
                        {
                            ClearTextChs();

                                ShowPatientInfoChs(tbl); 
                        }
                        lblPatientID.Text = bind.Code;

                        cboMdcChsChsCode.Items.Clear();
                        cboMdcChsChsCode.Items.Add(ITEM_DEFAULT);
                        cboMdcChsChsCode.Text = "";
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

      

        /// <summary>
        /// 输入下拉关闭检查文本框光标的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboChsCodeFormulae_DropDownClosed(object sender, EventArgs e)
        {
            if (!cboChsCodeFormulae.DroppedDown)
            {
                if (txtChsCodeFormulae.Text.Length > 0)
                {
                    txtChsCodeFormulae.SelectionStart = txtChsCodeFormulae.Text.Length;
                    txtChsCodeFormulae.Focus();
                }
                toolTip.Hide(this);
            }

        }

        /// <summary>
        /// Return moves forward to the formula search box and Up moves back to the address box.
        /// </summary>
        private void txtChsTelephone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtChsCodeFormulae.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                txtChsAddress.Focus();
            }
        }


        #region 按钮事件

        /// <summary>
        /// 保存处方
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnAddChs_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否还继续新建处方？",
                "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                  == DialogResult.Yes)
            {
                ClearMedicineChs();
                ModeEditMdcChs();
                cboChsSubject.Text = Facade.UserLogin.DoctorSubjectStudio;
                btnAddChs.Tag = "true";
                mdcChsPrescriptionRow1.Focus();

                if (string.IsNullOrEmpty(Facade.UserLogin.CurrentPatient.YBCardID))
                {
                    cboChsPayType.Text = "自费";
                }
                else
                {
                    cboChsPayType.Text = "医保";

                }
                NormeTra.RHPS.Facade.UserLogin.SaveSate.ChinesePrescription = false;

                if (NormeTra.RHPS.Common.SysConfig.IsMedicalRecord && (Config.LoginDBType.IndexOf("HisPerson") > -1))
                {
                    NormeTra.RHPS.Facade.UserLogin.CurrentPatient.VisitDate = System.DateTime.Now.ToString("yyyy-MM-dd");


                }
                if (PrescriptionAdd != null)
                {
                    PrescriptionAdd(sender, e);
                }
                txtChsMemo.Text = "";
                txtChsSum.Text = "0.00";

                SetPerson();
                return;
            }
            else
            {
                return;
            }

        }

        /// <summary>
        /// After confirmation, removes the prescription lblChsID shows. In the "多机版" setting, the
        /// G-prefixed server records go first, then the local herb rows and header. PrescriptionAdd
        /// is then raised with the ID string as sender and null arguments. When
        /// pagePrescription2.Open() returns less than 1, the delete button is disabled.
        /// </summary>
        private void btnDeleteChs_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否删除当前处方？",
                 "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                  == DialogResult.Yes)
            {
                if (Config.ConnectVer.Equals("多机版"))
                {
                    GPrescriptionInfoBLL gPrescriptionInfoBLL = new GPrescriptionInfoBLL();
                    GPrescriptionChineseMedicineBLL gPrescriptionChineseMedicineBLL = new GPrescriptionChineseMedicineBLL();
                    gPrescriptionChineseMedicineBLL.Delete(lblChsID.Text);
                    gPrescriptionChineseMedicineBLL.Delete(lblChsID.Text);
                    gPrescriptionInfoBLL.Delete(lblChsID.Text);
                }
                PrescriptionChineseMedicineBLL pm = new PrescriptionChineseMedicineBLL();
                pm.Delete(lblChsID.Text);
                prescriptionInfoBLL.Delete(lblChsID.Text);

                if (PrescriptionAdd != null)
                {
                    PrescriptionAdd(lblChsID.Text, null);
                }
                ClearMedicineChs();
                if (pagePrescription2.Open() < 1)
                {
                    btnDeleteChs.Enabled = false;
                }

                return;
            }
            else
            {
                return;
            }

        }

     



        #region
        #region 事件

        /// <summary>
        /// Passes a row's Enter event on to PrescriptionRowEnter subscribers, if there are any.
        /// </summary>
        private void mdcChsPrescriptionRow1_Enter(object sender, EventArgs e)
        {
            if (PrescriptionRowEnter != null)
            {
                PrescriptionRowEnter(sender, e);
            }

        } 
        #endregion

        #region 事件处理程序

        /// <summary>
        /// Return moves forward to the age box and Up moves back to the sex box.
        /// </summary>
        private void cboChsNation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtChsAge.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                cboChsSex.Focus();
            }
        }

        //9、18禁二联
        private void mdcChsPrescriptionRow_Leave(object sender, EventArgs e)
        {
            try
            {
                // The 9-18 check runs again only when the feature is on and the row being left has
                // a herb name.
                if (IsMdcChs9_18_PRO)
                {
                    MdcChsPrescriptionRow row = sender as MdcChsPrescriptionRow;
                    if (!string.IsNullOrEmpty(row.NameMdc))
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

        //9、18禁二联
        private void mdcChsPrescriptionRow_ClearingText(object sender, EventArgs e)
        {

            // Runs the 9-18 check again while a row clears its text, as long as the sender's
            // string form is not empty.
            if (IsMdcChs9_18_PRO)
            {
                if (!string.IsNullOrEmpty(sender.ToString()))
                {
                    check1819.Check1819(this);
                }
            }
        }
        #endregion

        #endregion

        #region 自动调整下拉框的宽度
        private void MdcChsPrescriptionView_Resize(object sender, EventArgs e)
        {
            Resize_cbo();
        }

        /// <summary>
        /// The patient list is as wide as the space the control has beyond the combo box's own
        /// width, and reaches down to the top of btnAddChs. For example, a control width of 800 and
        /// a combo width of 200 give 600. The formula list spans the control's full width and half
        /// the distance to row 36. For example, row 36 at 500 and the combo at 100 give 200.
        /// </summary>
        public void Resize_cbo()
        {
            // The patient list is resized only when the control is wider than the combo box, so
            // the width computed below is positive.
            if (this.Width > cboMdcChsChsCode.Width)
            {
                cboMdcChsChsCode.DropDownWidth = this.Width - cboMdcChsChsCode.Width;
                cboMdcChsChsCode.DropDownHeight = btnAddChs.Top - cboMdcChsChsCode.Top;
            }
           
            cboChsCodeFormulae.DropDownWidth = this.Width;

            if (mdcChsPrescriptionRow36.Top > cboChsCodeFormulae.Top)
            {
                cboChsCodeFormulae.DropDownHeight = (mdcChsPrescriptionRow36.Top - cboChsCodeFormulae.Top) / 2;
            }
            this.effectiveDate.SetAlign();
        }


        #endregion

        #region 只能输入数字

        /// <summary>
        /// 限制只能输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsTelephone_KeyPress(object sender, KeyPressEventArgs e)
        {
            //48==1,49==2,50==3,51==4,52==5,53==6,54==7,55==8,56==9,57==0,8==backsapce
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

        #endregion

        #region 得到焦点时全选

        /// <summary>
        /// Every spinner change recalculates the totals at once, not only when focus leaves the
        /// box.
        /// </summary>
        private void numAmount_ValueChanged(object sender, EventArgs e)
        {
            numAmount_Validated(null, null);
        }



        #endregion

        /// <summary>
        /// Passes the page's open request on to OpenPage subscribers, if there are any.
        /// </summary>
        private void pagePrescription2_OpenPage(string id)
        {
            if (OpenPage != null)
            {
                OpenPage(id);
            }
            
        }

        #region 手抖不取消
        /// <summary>
        /// Previews the selected formula's Discrip in a tooltip just below the visible list, and
        /// loads the formula only once the list is closed. Moving through an open list therefore
        /// previews without loading. The tooltip's vertical position is the item height times the
        /// item count, capped at DropDownHeight, plus 23. For example, a height of 12 with 10 items
        /// gives 120, capped at a DropDownHeight of 100, so the tooltip sits at Y + 123.
        /// </summary>
        private void cboChsCodeFormulae_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                BindItem item = cboChsCodeFormulae.SelectedItem as BindItem;
                if (item == null) return;
                int id = Convert.ToInt32(item.Value);
                if (id > 0)
                {

                    int h = cboChsCodeFormulae.ItemHeight * cboChsCodeFormulae.Items.Count;
                    if (cboChsCodeFormulae.DropDownHeight < h)
                    {
                        h = cboChsCodeFormulae.DropDownHeight;
                    }
                    toolTip.AutoPopDelay = 100;
                    toolTip.ToolTipTitle = "主治";
                    toolTip.Show(item.Discrip, this, cboChsCodeFormulae.Location.X, cboChsCodeFormulae.Location.Y + h + 23);

                    // Uses the same load and reset steps as Return in cboChsCodeFormulae_KeyDown.
                    if (!cboChsCodeFormulae.DroppedDown)
                    {


                        GetFormulae(id);
                        cboChsCodeFormulae.DataSource = null;

                        cboChsCodeFormulae.Items.Clear();

                        cboChsCodeFormulae.Items.Add(ITEM_DEFAULT);

                        cboChsCodeFormulae.Text = "";
                        txtChsCodeFormulae.Text = "";
                        txtChsCodeFormulae.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
      

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not during
        /// finalization. The base control is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
