/*
 * Handles the main form's formula-tree menus, form load, opening a patient from today's queue or a
 * history search, parking unfinished prescriptions, and the reset behind the New button. Two trees
 * sit side by side: tvwFormulae serves the tbpMdcPrescription tab and tvwChsFormulae serves the
 * other tab, and most handlers pick one by checking tbcPrescription.SelectedTab. Opening a visit
 * first runs IsSave(true), IsPayed() and the member and card clears, and only then replaces
 * UserLogin.CurrentPatient, so the previous patient is checked before it is dropped.
 * SysConfig.IsMedicalRecord, IsMdc and IsMdcChs decide which tab a visit lands on, and
 * UserLogin.SaveSate flags go back to false whenever a tab is cleared for new input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using System.Data.Common;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Ctrl;
using NormeTra.MIRIVEX.Ctrl;
using CalmeVik.Windows.OnLineUpdate;
using System.IO.IsolatedStorage;

namespace NormeTra.RHPS
{
    public partial class frmMain : Form
    {
        #region 目录
        /// <summary>
        /// Removes the selected directory from whichever formula tree matches the current tab,
        /// after an OK/Cancel confirmation. If no node is selected, SelectedNode is null and the
        /// resulting exception is caught and shown in the error box.
        /// </summary>
        private void tsmDeleteDir_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcPrescription.SelectedTab == tbpMdcPrescription)
                {
                    if (MessageBox.Show(string.Format("删除目录后，所属[ {0} ]目录的所有处方将放到回收站。\n是否确定删除？", tvwFormulae.SelectedNode.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Delete gets the node while it is still selected and in the tree. The
                        // tree node is removed only after that, because Remove also goes through
                        // SelectedNode.
                        Delete(tvwFormulae.SelectedNode);
                        tvwFormulae.Nodes.Remove(tvwFormulae.SelectedNode);
                    }
                }
                else
                {
                    if (MessageBox.Show(string.Format("删除目录后，所属[ {0} ]目录的所有方剂将放到回收站。\n是否确定删除？", tvwChsFormulae.SelectedNode.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        Delete(tvwChsFormulae.SelectedNode);
                        tvwChsFormulae.Nodes.Remove(tvwChsFormulae.SelectedNode);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds the context-menu state for a right-click. The states follow SelectedNode, not the
        /// node under the pointer. The baseline leaves add-formula disabled, because it is set true
        /// and then false below. Add-directory is enabled and every edit and delete item is
        /// disabled.
        /// </summary>
        private void tvwChsFormulae_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                tsmAddChsFormulae.Enabled = true;
                tsmAddDir.Enabled = true;
                tsmEditDir.Enabled = false;
                tsmDeleteDir.Enabled = false;
                tsmEditChsFormulae.Enabled = false;
                tsmDeleteChsFormulae.Enabled = false;
                tsmAddChsFormulae.Enabled = false;
                tsmChsFormulaeRelation.Visible = true;
                // A non-root node enables directory edit and delete. It also enables add-formula
                // unless its parent is FORM_ROOT_CODE. Formula delete is allowed only when the
                // parent is BACK_ROOT_CODE.
                if (tvwChsFormulae.SelectedNode != null)
                {
                    if (tvwChsFormulae.SelectedNode.Parent != null)
                    {
                        tsmEditDir.Enabled = true;
                        tsmDeleteDir.Enabled = true;
                        if (tvwChsFormulae.SelectedNode.Parent.Name != FORM_ROOT_CODE)
                        {
                            tsmAddChsFormulae.Enabled = true;
                        }
                        if (tvwChsFormulae.SelectedNode.Parent.Name == BACK_ROOT_CODE)
                        {
                            tsmDeleteChsFormulae.Enabled = true;
                        }
                        else
                        {
                            tsmDeleteChsFormulae.Enabled = false;
                        }
                    }
                    // A Tag marks a formula leaf. For a leaf, the directory items are switched off
                    // again and only formula edit and delete stay on, overriding the checks above.
                    if (tvwChsFormulae.SelectedNode.Tag != null)
                    {
                        tsmAddChsFormulae.Enabled = false;
                        tsmEditChsFormulae.Enabled = true;
                        tsmDeleteChsFormulae.Enabled = true;
                        tsmAddDir.Enabled = false;
                        tsmEditDir.Enabled = false;
                        tsmDeleteDir.Enabled = false;
                    }
                }               
                // Control.MousePosition is in screen coordinates, so it is converted to this
                // form's client coordinates before the menu is shown with the form as owner.
                cmdTVWChsFormulae.Show(this, this.PointToClient(Control.MousePosition));
            }
        }
        #endregion
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // These three styles together turn on double-buffered painting for the form.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // Setting SelectedIndex to 0 on an empty combo throws ArgumentOutOfRangeException, so
            // the first item is picked only when one exists.
            if (mdcPrescriptionView.cboPrescriptionType.Items.Count > 0)
            {
                mdcPrescriptionView.cboPrescriptionType.SelectedIndex = 0;
            }
            if (mdcChsPrescriptionView1.cboChsPrescriptionType.Items.Count > 0)
            {
                mdcChsPrescriptionView1.cboChsPrescriptionType.SelectedIndex = 0;
            }
            ClearFees();
        }
        #region 自动更新
        /// <summary>
        /// 自动更新
        /// </summary>
        private void AutoUpdateNewVerson()
        {
            // Any exception from the update check is swallowed, so a failed update never reaches
            // the caller.
            try
            {
                OnUpdateFrm onUpdateFrm = new OnUpdateFrm(true);
                onUpdateFrm.AutoUpdateNewVerson();
            }
            catch
            {
            }
        }
        #endregion
        #region 方剂
        /// <summary>
        /// On the tbpMdcPrescription tab this opens AddFormuleaFrm modally for the selected
        /// directory node. On the other tab the inline chsMdcFormulae1 editor is put into edit mode
        /// first and then given the selected node.
        /// </summary>
        private void tsmAddChsFormulae_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcPrescription.SelectedTab == tbpMdcPrescription)
                {
                    AddFormuleaFrm addFormuleaFrm = new AddFormuleaFrm(tvwFormulae.SelectedNode);
                    addFormuleaFrm.ShowDialog();
                }
                else
                {
                    chsMdcFormulae1.ModeEdit();
                    chsMdcFormulae1.OpenFormulae(tvwChsFormulae.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// The tbpMdcPrescription tab reuses the same AddFormuleaFrm dialog as adding. The other
        /// tab only switches chsMdcFormulae1 to edit mode, so the editor keeps the formula that
        /// AfterSelect already loaded.
        /// </summary>
        private void tsmEditChsFormulae_Click(object sender, EventArgs e)
        {
            if (tbcPrescription.SelectedTab == tbpMdcPrescription)
            {
                AddFormuleaFrm addFormuleaFrm = new AddFormuleaFrm(tvwFormulae.SelectedNode);
                addFormuleaFrm.ShowDialog();
            }
            else
            {
                chsMdcFormulae1.ModeEdit();
            }
        }

        /// <summary>
        /// Formula delete works in two stages, keyed on the parent node. Outside BACK_ROOT_CODE the
        /// BLL Update is called with the code and 0, and the node leaves the tree. Under
        /// BACK_ROOT_CODE the confirmation asks for complete deletion, and both the header and the
        /// detail rows are deleted.
        /// </summary>
        private void tsmDeleteChsFormulae_Click(object sender, EventArgs e)
        {
            try
            {
                string code = "";
                if (tbcPrescription.SelectedTab == tbpMdcPrescription)
                {
                    FormulaeBLL fbLL = new FormulaeBLL();
                    FormulaeMdcDetailBLL fdmBLL = new FormulaeMdcDetailBLL();
                    // The node Tag holds the formula code as a string. int.Parse throws
                    // FormatException when the Tag is not numeric, and a directory node with no
                    // Tag gives null; both end in the catch below.
                    code = tvwFormulae.SelectedNode.Tag as string;
                    if (tvwFormulae.SelectedNode.Parent.Name != BACK_ROOT_CODE)
                    {
                        if (MessageBox.Show(string.Format("是否删除[ {0} ]方剂？", tvwFormulae.SelectedNode.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            fbLL.Update(int.Parse(code), 0);
                            tvwFormulae.Nodes.Remove(tvwFormulae.SelectedNode);
                        }
                    }
                    else
                    {
                        if (MessageBox.Show(string.Format("是否彻底删除[ {0} ]方剂？", tvwFormulae.SelectedNode.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            fbLL.Delete(code);
                            fdmBLL.Delete(int.Parse(code));
                            tvwFormulae.Nodes.Remove(tvwFormulae.SelectedNode);
                        }
                    }
                }
                else
                {
                    // This branch mirrors the one above but uses the ChsFormulae BLL classes on
                    // tvwChsFormulae.
                    ChsFormulaeBLL chsBLL = new ChsFormulaeBLL();
                    ChsFormulaeDetailBLL chsdBLL = new ChsFormulaeDetailBLL();
                    code = tvwChsFormulae.SelectedNode.Tag as string;
                    if (tvwChsFormulae.SelectedNode.Parent.Name != BACK_ROOT_CODE)
                    {
                        if (MessageBox.Show(string.Format("是否删除[ {0} ]方剂？", tvwChsFormulae.SelectedNode.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            chsBLL.Update(int.Parse(code), 0);
                            tvwChsFormulae.Nodes.Remove(tvwChsFormulae.SelectedNode);
                        }
                    }
                    else
                    {
                        if (MessageBox.Show(string.Format("是否彻底删除[ {0} ]方剂？", tvwChsFormulae.SelectedNode.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            chsBLL.Delete(code);
                            chsdBLL.Delete(int.Parse(code));
                            // The editor is cleared and returned to view mode so it no longer
                            // shows a formula that has just been deleted.
                            chsMdcFormulae1.ClearText();
                            chsMdcFormulae1.ModeView();
                            tvwChsFormulae.Nodes.Remove(tvwChsFormulae.SelectedNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// A formula is loaded only for leaf nodes that have a Tag, and only while the editor is in
        /// View mode. While it is in edit mode, selecting another node leaves the editor's contents
        /// untouched.
        /// </summary>
        private void tvwChsFormulae_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (tvwChsFormulae.SelectedNode.Tag != null)
                {
                    if (chsMdcFormulae1.State == ModeState.View)
                    {
                        chsMdcFormulae1.ClearText();
                        chsMdcFormulae1.OpenFormulae(tvwChsFormulae.SelectedNode);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        #endregion
        #region 方剂
        /// <summary>
        /// Rebuilds whichever formula tree matches the current tab.
        /// </summary>
        private void tsmReFresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcPrescription.SelectedTab == tbpMdcPrescription)
                {
                    InitNodeFormulae();
                }
                else
                {
                    InitNodeChsFormulae();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 登记处方
        /// <summary>
        /// 打开队列查询选中的患者
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvToday_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // These checks and clears run before CurrentPatient is replaced, so they still
                // apply to the previous patient.
                IsSave(true);
                IsPayed();
                ClearMemberInfo();
                YB_Tool.YBCardTabInfoClear();

                // With no row selected, only the clearing above happens and no patient is opened.
                if (dgvToday.SelectedRows.Count > 0)
                {
                    UserLogin.CurrentPatient = new PaientPass();
                    UserLogin.CurrentPatient.PaientID = dgvToday.SelectedRows[0].Cells["PatientID"].Value.ToString();
                    // VisitDate is always today here. The history grid instead takes the date from
                    // the row's LoginDate.
                    UserLogin.CurrentPatient.VisitDate = DateTime.Now.ToString("yyyy-MM-dd");
                    UserLogin.CurrentPatient.PatientName = dgvToday.SelectedRows[0].Cells["Name"].Value.ToString();
                    
                    UnPayedPrescriptionShow();
                    ShowDataHC_FeesRow();
                    // Tab priority: medical-record mode goes to the patient info tab and stops.
                    // Otherwise the tbpMdcPrescription page is tried if IsMdc is set, then the
                    // Chinese page if IsMdcChs is set. The first page whose Open reports more than
                    // 0 is selected, and its ID and sum go to EditPrescriptionItem.
                    if (Common.SysConfig.IsMedicalRecord)
                    {

                        medicalRecordsEdit1.State = Ctrl.ModeState.Add;
                        patientInfoView1.Open();
                        medicalRecordsEdit1.Open();
                        tbcPrescription.SelectedTab = tbpPatientInfo;
                        if (!string.IsNullOrEmpty(Common.SysConfig.MoubleMR))
                        {
                            patientInfoView1.cboMoubleMR.Text = Common.SysConfig.MoubleMR;
                        }

                        RePMCompute();
                        return;
                    }
                    if (Common.SysConfig.IsMdc)
                    {
                        if (mdcPrescriptionView.PageOpen() > 0)
                        {
                            tbcPrescription.SelectedTab = tbpMdcPrescription;
                            EditPrescriptionItem(mdcPrescriptionView.lblID.Text, mdcPrescriptionView.txtSum.Text);
                           
                            RePMCompute();
                            return;
                        }
                        else
                        {
                            // With nothing to page through, a blank prescription is opened and
                            // control falls through, so the Chinese page may still be tried when
                            // IsMdcChs is also set.
                            mdcPrescriptionView.OpenPrescription("");
                        }
                    }
                    if (Common.SysConfig.IsMdcChs)
                    {
                        if (mdcChsPrescriptionView1.pagePrescription2.Open() > 0)
                        {
                            tbcPrescription.SelectedTab = tbpMdcChsPrescription;
                            EditPrescriptionItem(mdcChsPrescriptionView1.lblChsID.Text, mdcChsPrescriptionView1.txtChsSum.Text);

                            RePMCompute();
                            return;
                        }
                        else
                        {
                            mdcChsPrescriptionView1.OpenPrescriptionChs("");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region 治疗记录登记处方
        /// <summary>
        /// Builds a SQL WHERE fragment from the checked filters and loads matching history into
        /// dgvHistoryMdc. The first condition has no leading "and" and each later one is joined
        /// with "and". With name "Li" and phone "138" checked, the text becomes " Name like '%Li%'
        /// and Telephone like '%138%' ".
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {

            try
            {
                PrescriptionInfoBLL pi = new PrescriptionInfoBLL();
                GPrescriptionInfoBLL gp = new GPrescriptionInfoBLL();
                string txtWhere = "";
                if (chkFindName.Checked)
                {
                    // Single quotes are doubled, so a name such as O'Neil becomes O''Neil inside
                    // the quoted literal.
                    txtWhere = string.Format(" Name like '%{0}%'  ", txtFindName.Text.Replace("'", "''"));
                }
                if (chkFindPhone.Checked)
                {
                    if (txtWhere.Length > 0)
                    {
                        txtWhere += string.Format(" and Telephone like '%{0}%' ", txtFindPhone.Text.Replace("'", "''"));
                    }
                    else
                    {
                        txtWhere = string.Format("  Telephone like '%{0}%' ", txtFindPhone.Text.Replace("'", "''"));
                    }
                }
                if (chkSex.Checked)
                {
                    // Sex stays 0 unless "男" is chosen. "男" maps to -1 when rdoLocal is checked
                    // and to 1 when it is not.
                    int Sex = 0;
                    if (cboFindSex.Text.Equals("男"))
                    {
                        if (rdoLocal.Checked)
                        {
                            Sex = -1;
                        }
                        else
                        {
                            Sex = 1;
                        }
                    }
                    if (txtWhere.Length > 0)
                    {
                        txtWhere += string.Format(" and Sex={0} ", Sex);
                    }
                    else
                    {
                        txtWhere = string.Format("  Sex={0} ", Sex);
                    }
                }
                if (chkClinicalDiagnosis.Checked)
                {
                    if (txtWhere.Length > 0)
                    {
                        txtWhere += string.Format(" and ClinicalDiagnosis like '%{0}%' ", txtFindClinicalDiagnosis.Text.Replace("'", "''"));
                    }
                    else
                    {
                        txtWhere = string.Format("  ClinicalDiagnosis like '%{0}%' ", txtFindClinicalDiagnosis.Text.Replace("'", "''"));
                    }
                }
                // When both pickers show the same day, a single equality on the date part is used.
                // Otherwise the range runs from the start date at midnight to the end picker's
                // full value, time included. The local source wraps values in cdate(), and the
                // server source compares plain quoted text.
                if (chkDate.Checked)
                {
                    if (rdoLocal.Checked)
                    {
                        if (dtpStart.Value.ToString("yyyyMMdd").Equals(dtpEnd.Value.ToString("yyyyMMdd")))
                        {
                            if (txtWhere.Length > 0)
                            {
                                txtWhere += string.Format(" and LoginDate =cdate('{0}') ", dtpStart.Value.Date);
                            }
                            else
                            {
                                // When the text is still empty, += behaves like =, so this gives
                                // the same result as the assigning branches above.
                                txtWhere += string.Format("  LoginDate =cdate('{0}') ", dtpEnd.Value.Date);
                            }
                        }
                        else
                        {
                            if (txtWhere.Length > 0)
                            {
                                txtWhere += string.Format(" and LoginDate >=cdate('{0}') and LoginDate <=cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value);
                            }
                            else
                            {
                                txtWhere += string.Format("  LoginDate >=cdate('{0}') and LoginDate <=cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value);
                            }
                        }
                    }
                    else
                    {
                        if (dtpStart.Value.ToString("yyyyMMdd").Equals(dtpEnd.Value.ToString("yyyyMMdd")))
                        {
                            if (txtWhere.Length > 0)
                            {
                                txtWhere += string.Format(" and LoginDate ='{0}' ", dtpStart.Value.Date);
                            }
                            else
                            {
                                txtWhere += string.Format("  LoginDate ='{0}' ", dtpEnd.Value.Date);
                            }
                        }
                        else
                        {
                            if (txtWhere.Length > 0)
                            {
                                txtWhere += string.Format(" and LoginDate >='{0}' and LoginDate <='{1}' ", dtpStart.Value.Date, dtpEnd.Value);
                            }
                            else
                            {
                                txtWhere += string.Format("  LoginDate >='{0}' and LoginDate <='{1}' ", dtpStart.Value.Date, dtpEnd.Value);
                            }
                        }

                    }
                }
                // With no filter checked, " 1=1 " keeps the fragment a valid condition that
                // matches every row.
                if (txtWhere.Length == 0)
                {
                    txtWhere = " 1=1 ";
                }
                if (rdoLocal.Checked)
                {
                    dgvHistoryMdc.DataSource = pi.GetPrescriptionInfoHistory(txtWhere);
                }
                else
                {
                    // Server-side history is read through the gPrescriptionInfoBLL field.
                    dgvHistoryMdc.DataSource = gPrescriptionInfoBLL.GetPrescriptionInfoHistory(txtWhere);
                }
                // Columns["Sex"] and Columns["Age"] return null when the result has no such
                // column. The property access then throws, and the exception lands in the catch.
                dgvHistoryMdc.Columns["Sex"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                dgvHistoryMdc.Columns["Age"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                lblFindMsg.Text = string.Format("找到 {0} 个", dgvHistoryMdc.RowCount);
                if (dgvHistoryMdc.RowCount > 0)
                {
                    // Opening with null arguments reuses the double-click handler for whatever row
                    // the grid has selected after binding.
                    dgvHistoryMdc_DoubleClick(null, null);
                }
                else
                {
                    if (tbcPrescription.Contains(tbpPatientInfo))
                    {
                        tbcPrescription.SelectedTab = tbpPatientInfo;
                    }
                    // With no matches, a new record is started and the searched name is carried
                    // over into the patient form. The null arguments make tsbNew_Click skip the
                    // card-info clear.
                    tsbNew_Click(null, null);
                    patientInfoView1.PatientName = txtFindName.Text;
                }
                // The search panel collapses to 60 pixels, and lnkExpand is shown so the user can
                // open it again.
                panel1.Height = 60;
                lnkExpand.Visible = true;
                btnClinicLog.Top = txtFindClinicalDiagnosis.Top;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        #region 治疗记录双击选择处方
        /// <summary>
        /// Opens the history visit for the selected row. It follows the same clear-then-replace
        /// order as the queue handler but also empties all three prescription views first.
        /// </summary>
        private void dgvHistoryMdc_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                IsSave(true);
                IsPayed();
                ClearMemberInfo();
                YB_Tool.YBCardTabInfoClear();
                mdcPrescriptionView.ClearText();
                mdcChsPrescriptionView1.ClearTextChs();
                itemPrescriptionView1.ClearText();
                if (dgvHistoryMdc.SelectedRows.Count > 0)
                {
                    UserLogin.CurrentPatient = new PaientPass();
                    UserLogin.CurrentPatient.PaientID = dgvHistoryMdc.SelectedRows[0].Cells["PatientID"].Value.ToString();
                    // VisitDate comes from the row's LoginDate rather than from today.
                    UserLogin.CurrentPatient.VisitDate = dgvHistoryMdc.SelectedRows[0].Cells["LoginDate"].Value.ToString();
                    UserLogin.CurrentPatient.PatientName = dgvHistoryMdc.SelectedRows[0].Cells["Name"].Value.ToString();
                    ShowDataHC_FeesRow();
                    UnPayedPrescriptionShow();
                    // IsServer is set only when results came from the server option.
                    if (rdoServer.Checked)
                    {
                        UserLogin.CurrentPatient.IsServer = true;
                    }
                    if (Common.SysConfig.IsMedicalRecord)
                    {
                        medicalRecordsEdit1.State = Ctrl.ModeState.Add;
                        patientInfoView1.Open();
                        tbcPrescription.SelectedTab = tbpPatientInfo;
                        // The medical-records tab is inserted at index 1, right after the patient
                        // info tab, only if it is not already present.
                        if (!tbcPrescription.TabPages.Contains(tbpMedicalRecords))
                        {
                            tbcPrescription.TabPages.Insert(1, tbpMedicalRecords);
                            spcMedicalRecords.Panel2.RightToLeft = RightToLeft.No;
                        }
                        if (!string.IsNullOrEmpty(Common.SysConfig.MoubleMR))
                        {
                            patientInfoView1.cboMoubleMR.Text = Common.SysConfig.MoubleMR;
                        }
                        RePMCompute();
                        return;
                    }
                    else
                    {
                        if (Common.SysConfig.IsMdc)
                        {
                            if (mdcPrescriptionView.PageOpen() > 0)
                            {
                                tbcPrescription.SelectedTab = tbpMdcPrescription;
                                RePMCompute();
                                return;
                            }
                            else
                            {
                                mdcPrescriptionView.OpenPrescription("");
                            }

                        }
                        // The Chinese page is tried here whenever medical-record mode is off and
                        // the tbpMdcPrescription page did not return, whatever the IsMdcChs
                        // setting.
                        if (mdcChsPrescriptionView1.pagePrescription2.Open() > 0)
                        {
                            tbcPrescription.SelectedTab = tbpMdcChsPrescription;
                            RePMCompute();
                        }
                        else
                        {
                            mdcChsPrescriptionView1.OpenPrescriptionChs("");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        #region 延迟处方按钮
        private void dgvDelay_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells report -1 for row or column, so clicks on them are ignored.
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                {
                    if (dgvDelay.Columns[e.ColumnIndex].Name == "Get")
                    {
                        // The patient ID is read before the row is removed, because the row
                        // holding it is gone afterwards.
                        string PatientID = dgvDelay.Rows[e.RowIndex].Cells["PatientID"].Value.ToString();

                        RemoveDelayPatient(PatientID);
                        dgvDelay.Rows.RemoveAt(e.RowIndex);

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region 方树显示
        private void tvwChsFormulae_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Image 2 is swapped for 3 on expand, and 3 back to 2 on collapse below. Only nodes
            // already showing one of these two images change, so other node icons are left alone.
            if (e.Node.SelectedImageIndex == 2)
            {
                e.Node.ImageIndex = 3;
                e.Node.SelectedImageIndex = 3;
            }
        }
        private void tvwChsFormulae_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.SelectedImageIndex == 3)
            {
                e.Node.ImageIndex = 2;
                e.Node.SelectedImageIndex = 2;
            }
        }
        #endregion
        #region labslips保存暂存处方
        /// <summary>
        /// Parks the current form contents as a delayed prescription and then resets the form. The
        /// patient's identity fields are copied from CurrentPatient first, and the content captured
        /// depends on the active tab. If the required name is empty, the method returns without
        /// parking anything.
        /// </summary>
        private void tsbDelay_Click(object sender, EventArgs e)
        {
            try
            {
                PrescriptionDelay pdelay = new PrescriptionDelay();
                pdelay.PaientPass.PaientID = UserLogin.CurrentPatient.PaientID;
                pdelay.PaientPass.MedicalRecordID = UserLogin.CurrentPatient.MedicalRecordID;
                pdelay.PaientPass.MedicalType = UserLogin.CurrentPatient.MedicalType;
                pdelay.PaientPass.VisitDate = UserLogin.CurrentPatient.VisitDate;
                pdelay.PaientPass.IsServer = UserLogin.CurrentPatient.IsServer;
                switch (tbcPrescription.SelectedTab.Name)
                {
                    case "tbpPatientInfo":
                        // The same patient object is stored both as Patient and inside
                        // PatientMedicalRecord.
                        pdelay.Patient = pdelay.PatientMedicalRecord.PatientInfo = patientInfoView1.ToUIPatientInfo();
                        if (string.IsNullOrEmpty(pdelay.Patient.Name))
                        {
                            return;
                        }
                        pdelay.PatientMedicalRecord.PatientInfoMedical = patientInfoView1.ToUIPatientInfoMedical();
                        break;
                    // Unlike the other tabs, this one has no name check, so it always parks.
                    case "tbpMedicalRecords":
                        pdelay.Patient = patientInfoView1.ToUIPatientInfo();
                        pdelay.MedicalRecord.MedicalRecords = medicalRecordsEdit1.ToUIMedicalRecords();
                        pdelay.MedicalRecord.TypeCode = medicalRecordsEdit1.TypeCode;

                        break;
                    case "tbpMdcPrescription":
                        if (!string.IsNullOrEmpty(mdcPrescriptionView.txtName.Text))
                        {
                            // ToUIPrescription is called twice, once to extract patient info and
                            // once to extract prescription info.
                            pdelay.Patient = mdcPrescriptionView.ToPrescriptionPatientInfo(mdcPrescriptionView.ToUIPrescription());
                            pdelay.Prescription = mdcPrescriptionView.ToPrescriptionPrescriptionInfo(mdcPrescriptionView.ToUIPrescription());
                            pdelay.MedicineDetail = mdcPrescriptionView.ToUIMedicineList();
                            // btnAdd.Tag holds "true" when tsbNew_Click prepared a new
                            // prescription, so the parked entry records whether it was an add.
                            pdelay.IsPrescriptionAdd = mdcPrescriptionView.btnAdd.Tag as string;
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case "tbpMdcChsPrescription":
                        if (!string.IsNullOrEmpty(mdcChsPrescriptionView1.txtChsName.Text))
                        {
                            pdelay.Patient = mdcChsPrescriptionView1.ToPrescriptionPatientInfo(mdcChsPrescriptionView1.ToUIChinesePrescription());
                            pdelay.Prescription = mdcChsPrescriptionView1.ToPrescriptionPrescriptionInfo(mdcChsPrescriptionView1.ToUIChinesePrescription());
                            pdelay.ChineseMedicineDetail = mdcChsPrescriptionView1.ToUIChineseMedicineList();
                            pdelay.IsPrescriptionAdd = mdcChsPrescriptionView1.btnAddChs.Tag as string;
                        }
                        else
                        {
                            return;
                        }
                        break;
                }
                // Switching to the patient info tab before tsbNew_Click makes the reset below take
                // its tbpPatientInfo branch.
                if (SysConfig.IsMedicalRecord)
                {
                    tbcPrescription.SelectedTab = tbpPatientInfo;
                }
                AddDelayPatient(pdelay);
                tsbNew_Click(null, null);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// 点击编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbNew_Click(object sender, EventArgs e)
        {
            try
            {
                IsPayed();
                // The check is true when LoginDBType contains "HisPerson"; only then are fees
                // cleared and the doctor prefilled.
                if (!(UserLogin.LoginDBType.IndexOf("HisPerson") < 0))
                {
                    ClearFees();
                    if (!string.IsNullOrEmpty(UserLogin.MdcUserName))
                    {
                        cboDoctor.Text = UserLogin.MdcUserName;
                    }
                }
                // Only a real click, with both arguments set, clears the card info. Internal
                // callers pass nulls to keep it.
                if (sender != null && e != null)
                {
                    YB_Tool.YBCardTabInfoClear();
                }
                // Both add tags are cleared and both pagers hidden before any tab-specific setup.
                // The branches below then set the tag back to "true" only for the tab being
                // prepared.
                mdcPrescriptionView.btnAdd.Tag = mdcChsPrescriptionView1.btnAddChs.Tag = null;
                mdcPrescriptionView.pagePrescription1.Visible = mdcChsPrescriptionView1.pagePrescription2.Visible = false;
                // Outside medical-record mode the patient is dropped and both prescription views
                // cleared. In that mode the patient info tab is forced instead, and the doctor
                // defaults to SysConfig.MRDoctor unless MIRIVEXRealName is set.
                if (!SysConfig.IsMedicalRecord)
                {
                    UserLogin.CurrentPatient = new PaientPass();
                    mdcPrescriptionView.ClearText();
                    mdcChsPrescriptionView1.ClearTextChs();
                }
                else
                {
                    tbcPrescription.SelectedTab = tbpPatientInfo;
                    medicalRecordsEdit1.IDoctor = Common.SysConfig.MRDoctor;
                    if (!string.IsNullOrEmpty(UserLogin.MIRIVEXRealName))
                    {
                        medicalRecordsEdit1.IDoctor = UserLogin.MIRIVEXRealName;
                    }
                }

                tsbSPInfo.Visible = false;
                pnlPM.Enabled = false;
                // Each case clears the other views, puts its own view into edit or add state, and
                // sets its SaveSate flag to false to mark unsaved input. tsbSPInfo becomes visible
                // only when IsConnectBRIMETEC is on and BRIMETEC_DB.IsUserPay is true.
                switch (tbcPrescription.SelectedTab.Name)
                {
                    case "tbpMdcPrescription":
                        mdcChsPrescriptionView1.ClearTextChs();
                        itemPrescriptionView1.ClearText();
                        mdcPrescriptionView.ClearText();
                        mdcPrescriptionView.ModeEditMdc();
                        mdcPrescriptionView.btnAdd.Tag = "true";
                        if (Config.IsConnectBRIMETEC)
                        {
                            tsbSPInfo.Visible = BRIMETEC_DB.IsUserPay;
                        }
                        UserLogin.SaveSate.Prescription = false;
                        UserLogin.SaveSate.Injection = false;

                        break;
                    case "tbpItemPrescription":
                        mdcChsPrescriptionView1.ClearTextChs();
                        mdcPrescriptionView.ClearText();
                        itemPrescriptionView1.ClearText();
                        itemPrescriptionView1.ModeEditMdc();
                        itemPrescriptionView1.btnAdd.Tag = "true";
                        if (Config.IsConnectBRIMETEC)
                        {
                            tsbSPInfo.Visible = BRIMETEC_DB.IsUserPay;
                        }

                        UserLogin.SaveSate.Item = false;
                        break;
                    case "tbpMdcChsPrescription":
                        mdcPrescriptionView.ClearText();
                        itemPrescriptionView1.ClearText();
                        //任务窗体属性清空
                        mdcChsPrescriptionView1.ClearTextChs();
                        mdcChsPrescriptionView1.ModeEditMdcChs();
                        mdcChsPrescriptionView1.btnAddChs.Tag = "true";
                        if (Config.IsConnectBRIMETEC)
                        {
                            tsbSPInfo.Visible = BRIMETEC_DB.IsUserPay;
                        }

                        //窗体状态清空
                        UserLogin.SaveSate.ChinesePrescription = false;
                        break;
                    case "tbpPatientInfo":
                        IsPayed();
                        UserLogin.CurrentPatient = new PaientPass();
                        medicalRecordsEdit1.State = Ctrl.ModeState.Add;
                        patientInfoView1.Clear();
                        mdcChsPrescriptionView1.ClearTextChs();
                        mdcPrescriptionView.ClearText();
                        itemPrescriptionView1.ClearText();
                        patientInfoView1.ModeEdit();
                        patientInfoView1.cboMoubleMR.Text = Common.SysConfig.MoubleMR;
                        // Focus goes to the code field when LoginDBType contains "HisComputers",
                        // and to the name field otherwise.
                        if (!(UserLogin.LoginDBType.IndexOf("HisComputers") < 0))
                        {
                            patientInfoView1.txtMdcChsCode.Focus();
                        }
                        else
                        {
                            patientInfoView1.txtName.Focus();
                        }
                        UserLogin.SaveSate.PatientInfo = false;
                        break;
                    case "tbpMedicalRecords":
                        medicalRecordsEdit1.InitialVisit();
                        UserLogin.SaveSate.MedicalRecords = false;
                        break;
                }

                // The payment way is reset to cash (现金) after every tab branch.
                cboPayWay.Text = "现金";
                ClearMemberInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #region 第四界面数据保存
        /// <summary>
        /// 其他处方内容保存
        /// </summary>
        /// <returns></returns>
        private bool ItemPrescriptionSave(Model.Prescription prescrip, bool isOnlySave)
        {
            //保存状态
            UserLogin.SaveSate.Item = true;
            //保存后打印
            if (SysConfig.SavedPinting && !isOnlySave)
            {
                // Printing runs before itemPrescriptionView1.Save, and only when SavedPinting is
                // on and isOnlySave is false.
                tsbPrint_Click(null, null);
            }
            // The Item save flag is already true by this point. The method returns true whenever
            // Save returns, and any exception from Save propagates to the caller.
            itemPrescriptionView1.Save(prescrip);
            return true;
        }
        #endregion
    }
}
