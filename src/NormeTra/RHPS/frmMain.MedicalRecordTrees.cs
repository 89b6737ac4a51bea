/*
 * Handles the main form's events for two medical-record trees and the search, clipboard,
 * member-lookup and report controls around them. A tab control decides which tree an add, edit,
 * delete or refresh acts on: the parameter tree tvwMedicalRecords, backed by
 * medicalRecordFieldBLL, or the folder tree tvwDirMedical, backed by medicalMoubleRecordsBLL.
 * Double-clicking a parameter node appends its tooltip text to a field of medicalRecordsEdit1, and
 * the node's top-level ancestor chooses the field. Record templates are held both as nodes under
 * MedicalRoot in tvwPaientInfo and as items in patientInfoView1.cboMoubleMR, and each add, edit
 * and delete here updates both. Copy and paste share state through the CurPasteBoard field, and
 * the clinic log builds a filter string for a FastReport report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;

using System.Windows.Forms;
using NormeTra.MIRIVEX.Net;
using NormeTra.MIRIVEX.Talking;
using NormeTra.Net.Unit;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;

using Newtonsoft.Json.Linq;
using Bind = NormeTra.RHPS.Facade.Bind;

namespace NormeTra.RHPS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// 删除病历参数目录
        /// </summary>
        private void tsmDeleteDirMR_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected tab picks the tree: the parameter tab works on tvwMedicalRecords,
                // and any other tab works on tvwDirMedical.
                if (tbcMedicalRecords.SelectedTab == tbpMedicalParm)
                {
                    // If no node is selected, reading SelectedNode.Text throws, and the catch
                    // below shows the message.
                    if (MessageBox.Show(string.Format("删除目录后，所属[ {0} ]目录的所有参数内容都删除。\n确定删除吗？", tvwMedicalRecords.SelectedNode.Text), "提示",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // The stored data is deleted before the node is removed, so if DeleteMR
                        // throws, the Remove is never reached and the node stays visible.
                        DeleteMR(tvwMedicalRecords.SelectedNode);
                        tvwMedicalRecords.Nodes.Remove(tvwMedicalRecords.SelectedNode);
                    }
                }
                else
                {
                    if (MessageBox.Show(string.Format("删除文件夹后，所属[ {0} ]文件夹的所有病历内容都删除。\n确定删除吗？", tvwDirMedical.SelectedNode.Text), "提示",
                       MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // The order matches the parameter branch: DeleteMM runs first, then the
                        // node leaves the tree.
                        DeleteMM(tvwDirMedical.SelectedNode);
                        tvwDirMedical.Nodes.Remove(tvwDirMedical.SelectedNode);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 添加项和目录
        /// </summary>
        private void tsmAddItem_Click(object sender, EventArgs e)
        {
            try
            {
                // On the template tab the dialog gets the selected folder node, and nothing in the
                // tree is changed here after it closes, whatever it returns.
                if (tbcMedicalRecords.SelectedTab == tbpMedicalMouble)
                {
                    AddMedicalMoubleRecordsFrm from = new AddMedicalMoubleRecordsFrm(tvwDirMedical.SelectedNode);
                    from.ShowDialog();
                }
                else
                {
                    // The dialog is given the selected node. On OK the node it built, TreeNodeNew,
                    // is added as a child of that selection.
                    frmCreateFields f8 = new frmCreateFields(tvwMedicalRecords.SelectedNode);
                    if (f8.ShowDialog() == DialogResult.OK)
                    {
                        tvwMedicalRecords.SelectedNode.Nodes.Add(f8.TreeNodeNew);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// 编辑项和目录
        /// </summary>
        private void tsmEditItem_Click(object sender, EventArgs e)
        {
            try
            {

                // Edit on the template tab opens the same dialog with the same argument as add, so
                // the dialog alone decides what changes.
                if (tbcMedicalRecords.SelectedTab == tbpMedicalMouble)
                {
                    AddMedicalMoubleRecordsFrm from = new AddMedicalMoubleRecordsFrm(tvwDirMedical.SelectedNode);
                    from.ShowDialog();
                }
                else
                {
                    // The edit constructor takes the node's Name and its parent's Text. On a
                    // top-level node Parent is null, so this line throws and the catch reports it.
                    frmCreateFields f8 = new frmCreateFields(tvwMedicalRecords.SelectedNode.Name, tvwMedicalRecords.SelectedNode.Parent.Text);
                    if (f8.ShowDialog() == DialogResult.OK)
                    {
                        // Only Text, ToolTipText and Tag are copied from the dialog's node, so the
                        // existing node keeps its Name, children and position in the tree.
                        tvwMedicalRecords.SelectedNode.Text = f8.TreeNodeNew.Text;
                        tvwMedicalRecords.SelectedNode.ToolTipText = f8.TreeNodeNew.ToolTipText;
                        tvwMedicalRecords.SelectedNode.Tag = f8.TreeNodeNew.Tag;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inserts a parameter's text into the record editor. It does nothing while the editor is
        /// in Normal state, so text only goes into a record that is being edited.
        /// </summary>
        private void tvwMedicalRecords_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (medicalRecordsEdit1.State == ModeState.Normal)
                return;

            // FullPath joins ancestor texts with the tree's PathSeparator. Splitting on a
            // backslash assumes the default separator, and element 0 is the top-level section,
            // e.g. a path 主诉\X selects the 主诉 case.
            string[] strings = e.Node.FullPath.Split('\\');
            // A top-level name that matches no case falls through, and nothing is inserted.
            switch (strings[0])
            {
                case "主诉":
                    medicalRecordsEdit1.IChiefComplaint += e.Node.ToolTipText;
                    break;
                case "现病史":
                    medicalRecordsEdit1.IPresentIllnessHistory += e.Node.ToolTipText;
                    break;
                case "既往史":
                    // For the history fields a value of exactly 无 is replaced instead of appended
                    // to, so the placeholder does not stay in front of the inserted text. Equals
                    // on a null field would throw.
                    if (medicalRecordsEdit1.IPastHistory.Equals("无"))
                    {
                        medicalRecordsEdit1.IPastHistory = e.Node.ToolTipText;
                    }
                    else
                    {
                        medicalRecordsEdit1.IPastHistory += e.Node.ToolTipText;
                    }
                    break;
                case "个人史":
                    if (medicalRecordsEdit1.IPersonalHistory.Equals("无"))
                    {
                        medicalRecordsEdit1.IPersonalHistory = e.Node.ToolTipText;
                    }
                    else
                    {
                        medicalRecordsEdit1.IPersonalHistory += e.Node.ToolTipText;
                    }
                    break;
                case "家族史":
                    if (medicalRecordsEdit1.IFamillyHistory.Equals("无"))
                    {
                        medicalRecordsEdit1.IFamillyHistory = e.Node.ToolTipText;
                    }
                    else
                    {
                        medicalRecordsEdit1.IFamillyHistory += e.Node.ToolTipText;
                    }
                    break;
                case "婚育史":
                    if (medicalRecordsEdit1.IMenorrheaChildbearingHistory.Equals("无"))
                    {
                        medicalRecordsEdit1.IMenorrheaChildbearingHistory = e.Node.ToolTipText;
                    }
                    else
                    {
                        medicalRecordsEdit1.IMenorrheaChildbearingHistory += e.Node.ToolTipText;
                    }
                    break;
                case "体格检查":
                    medicalRecordsEdit1.IPhysicalExamination += e.Node.ToolTipText;
                    break;
                case "临床诊断":
                    // Diagnoses are comma-separated. An empty or null field takes the text as is;
                    // otherwise "," and the text are appended, e.g. A followed by B gives A,B.
                    if (string.IsNullOrEmpty(medicalRecordsEdit1.IClinicalDiagnosis))
                    {
                        medicalRecordsEdit1.IClinicalDiagnosis = e.Node.ToolTipText;
                    }
                    else
                    {
                        medicalRecordsEdit1.IClinicalDiagnosis += "," + e.Node.ToolTipText;
                    }
                    break;
                case "辅助检查":
                    medicalRecordsEdit1.ILaboratoryFindings += e.Node.ToolTipText;
                    break;
                case "治疗意见":
                    medicalRecordsEdit1.ITherapeuticObservations += e.Node.ToolTipText;
                    break;
            }

        }

        private void tsmDeleteItem_Click(object sender, EventArgs e)
        {
            try
            {
                string Code = "";
                if (tbcMedicalRecords.SelectedTab == tbpMedicalParm)
                {
                    // Only this branch checks for a missing selection; with none, nothing is
                    // deleted and no prompt appears.
                    if (tvwMedicalRecords.SelectedNode != null)
                    {
                        if (MessageBox.Show(string.Format("确定删除[{0}]参数内容吗？\n[内容]\n{1}", tvwMedicalRecords.SelectedNode.Text, tvwMedicalRecords.SelectedNode.ToolTipText), "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            // Parameter node names carry a C_ prefix, and stripping it gives the
                            // code passed to Delete. Replace removes every occurrence, not only a
                            // leading one.
                            Code = tvwMedicalRecords.SelectedNode.Name.Replace("C_", "");
                            medicalRecordFieldBLL.Delete(Code);
                            tvwMedicalRecords.Nodes.Remove(tvwMedicalRecords.SelectedNode);
                        }
                    }
                }
                else
                {
                    // Folder nodes keep their code as a string in Tag. It must parse as an int for
                    // the Update call below, or int.Parse throws into the catch.
                    Code = tvwDirMedical.SelectedNode.Tag as string;

                    // Nodes whose parent is not BACK_ROOT_CODE get Update(id, 0) and leave the
                    // tree. Only nodes already under that parent reach the permanent Delete. A
                    // node without a parent throws here.
                    if (tvwDirMedical.SelectedNode.Parent.Name != BACK_ROOT_CODE)
                    {
                        if (MessageBox.Show(string.Format("确定删除[{0}]病历库吗？", tvwDirMedical.SelectedNode.Text), "删除提示",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            medicalMoubleRecordsBLL.Update(int.Parse(Code), 0);
                            tvwDirMedical.Nodes.Remove(tvwDirMedical.SelectedNode);
                        }
                        // This return skips the permanent-delete prompt whether or not the user
                        // confirmed the first one.
                        return;
                    }

                    if (MessageBox.Show(string.Format("是否彻底删除[ {0} ]病历库？", tvwDirMedical.SelectedNode.Text), "提示",
                      MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        medicalMoubleRecordsBLL.Delete(Code);
                        tvwDirMedical.Nodes.Remove(tvwDirMedical.SelectedNode);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        private void tsmRefreshMR_Click(object sender, EventArgs e)
        {
            try
            {
                // Refresh rebuilds only the tree of the current tab; the other tree keeps what it
                // shows.
                if (tbcMedicalRecords.SelectedTab == tbpMedicalParm)
                {
                    InitNodeMedicalRecord();
                }
                else
                {
                    InitNodeMedicalMouble();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tvwMedicalRecords_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Collapse switches image index 3 back to 2, and expand switches 2 to 3. Nodes showing
            // any other index are left alone, so their icons stay as they were set.
            if (e.Node.SelectedImageIndex == 3)
            {
                e.Node.ImageIndex = 2;
                e.Node.SelectedImageIndex = 2;
            }
        }

        private void tvwMedicalRecords_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.SelectedImageIndex == 2)
            {
                e.Node.ImageIndex = 3;
                e.Node.SelectedImageIndex = 3;
            }
        }

        #region 查询

        private void btnFindP_Click(object sender, EventArgs e)
        {
            try
            {
                PrescriptionInfoBLL prescriptionInfoBLL = new PrescriptionInfoBLL();
                // Today's date, formatted as yyyy-MM-dd, is used as both the start and the end of
                // the range, so only today's prescriptions matching the typed name are listed.
                dgvToday.DataSource = prescriptionInfoBLL.GetPrescriptionInfoHistory(txtFindPName.Text, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                lblTodayMsg.Text = String.Format("找到 {0} 个", dgvToday.RowCount);
                // A single hit is opened at once by calling the grid's double-click handler with
                // null arguments, so that handler must not use sender or e.
                if (dgvToday.RowCount == 1)
                {
                    dgvToday_DoubleClick(null, null);
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void txtFindPName_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so Shift+Enter or Ctrl+Enter does not start the
            // search. The card and phone boxes below compare KeyCode and react to those too.
            if (e.KeyData == Keys.Return)
            {
                btnFindP_Click(null, null);
            }
        }

        private void chkFindName_CheckedChanged(object sender, EventArgs e)
        {
            // Each toggle enables or disables the box and always clears it, so an old name never
            // reaches the next clinic-log filter.
            txtFindName.Enabled = chkFindName.Checked;
            txtFindName.Text = "";
            txtFindName.Focus();
        }
        private void chkClinicalDiagnosis_CheckedChanged(object sender, EventArgs e)
        {
            txtFindClinicalDiagnosis.Enabled = chkClinicalDiagnosis.Checked;
            txtFindClinicalDiagnosis.Text = "";
            txtFindClinicalDiagnosis.Focus();
        }
        private void chkDate_CheckedChanged(object sender, EventArgs e)
        {
            // Both date pickers are enabled together, and their values are kept when disabled. The
            // filter ignores them unless chkDate is checked.
            dtpStart.Enabled = dtpEnd.Enabled = chkDate.Checked;
        }

        private void txtFindName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                btnFind_Click(null, null);
            }
        }
        private void txtFindClinicalDiagnosis_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                btnFind_Click(null, null);
            }
        }

        private void chkSex_CheckedChanged(object sender, EventArgs e)
        {
            cboFindSex.Enabled = chkSex.Checked;
            // Every toggle resets the combo to 女, checked or not.
            cboFindSex.Text = "女";
        }

        private void tvwPaientInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {

                // Edit and delete start disabled. They are enabled only when the selected node's
                // parent text equals ROOT_MEDICAL, that is, for a template node.
                tsmEditMoubleMR.Enabled = false;
                tsmDeleteMoubleMR.Enabled = false;
                if (tvwPaientInfo.SelectedNode != null)
                {
                    if (tvwPaientInfo.SelectedNode.Parent != null)
                    {
                        if (tvwPaientInfo.SelectedNode.Parent.Text == ROOT_MEDICAL)
                        {
                            tsmEditMoubleMR.Enabled = true;
                            tsmDeleteMoubleMR.Enabled = true;
                        }
                    }
                }
                // MousePosition is in screen coordinates. PointToClient converts it because the
                // menu is shown relative to this form.
                cmdMedicalRecord.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void tsmAddMoubleMR_Click(object sender, EventArgs e)
        {
            try
            {
                frmCreateMoubleMedicalRecord frm = new frmCreateMoubleMedicalRecord();
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The constructor's second and third arguments are the image index and the
                    // selected image index.
                    TreeNode root = new TreeNode(frm.MdcMoublePrescription.Name, 10, 0);
                    // Name holds the template ID as text; the delete handler parses it back with
                    // int.Parse.
                    root.Name = frm.MdcMoublePrescription.ID.ToString();

                    // The string indexer looks up a root by Name. If none is named MedicalRoot it
                    // returns null, Add throws, and the combo below is not updated.
                    tvwPaientInfo.Nodes["MedicalRoot"].Nodes.Add(root);



                    // The model object itself is added to the combo, which is why edit and delete
                    // can cast SelectedItem back to MoubleMedicalRecord.
                    patientInfoView1.cboMoubleMR.Items.Add(frm.MdcMoublePrescription);
                    patientInfoView1.cboMoubleMR.Text = frm.MdcMoublePrescription.Name;

                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void tsmEditMoubleMR_Click(object sender, EventArgs e)
        {
            try
            {
                MoubleMedicalRecord oldMdc = null;
                // The template to edit comes from the combo, not the tree.
                // tvwPaientInfo_AfterSelect keeps the two aligned by copying a template node's
                // text into the combo.
                oldMdc = patientInfoView1.cboMoubleMR.SelectedItem as MoubleMedicalRecord;

                frmCreateMoubleMedicalRecord frm = new frmCreateMoubleMedicalRecord(oldMdc);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tvwPaientInfo.SelectedNode.Text = frm.MdcMoublePrescription.Name;
                    // The combo entry is replaced at SelectedIndex. With no selection the index is
                    // -1, and the assignment throws into the catch.
                    patientInfoView1.cboMoubleMR.Items[patientInfoView1.cboMoubleMR.SelectedIndex] = frm.MdcMoublePrescription;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsmDeleteMoubleMR_Click(object sender, EventArgs e)
        {
            try
            {
                String name = "";
                name = tvwPaientInfo.SelectedNode.Text;
                if (MessageBox.Show(String.Format("删除[ {0} ]病历模板后将不可恢复！是否确定删除？", name), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    int id = int.Parse(tvwPaientInfo.SelectedNode.Name);
                    // UI entries are removed only when Delete reports more than zero affected
                    // rows.
                    if (moubleMedicalRecordBLL.Delete(id) > 0)
                    {
                        // The combo item is removed at the node's Index before the node itself,
                        // because Index is read from the node while it is still in the tree. This
                        // relies on the combo items and the MedicalRoot children being in the same
                        // order.
                        patientInfoView1.cboMoubleMR.Items.RemoveAt(tvwPaientInfo.SelectedNode.Index);
                        tvwPaientInfo.Nodes.Remove(tvwPaientInfo.SelectedNode);
                        // If any templates remain, the first is selected so the combo does not go
                        // blank.
                        if (patientInfoView1.cboMoubleMR.Items.Count > 0)
                        {
                            patientInfoView1.cboMoubleMR.SelectedIndex = 0;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tvwPaientInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Parent != null)
                {
                    // Only template nodes, whose parent text is ROOT_MEDICAL, push their text into
                    // the combo; other nodes leave the selection alone.
                    if (e.Node.Parent.Text == ROOT_MEDICAL)
                    {
                        patientInfoView1.cboMoubleMR.Text = e.Node.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsmBaseInfoMR_Click(object sender, EventArgs e)
        {
            tsbBase_Click(null, null);
        }
        #endregion

        private void tsmMakeMR_Click(object sender, EventArgs e)
        {
            frmMakeMR futMakeHard = new frmMakeMR();
            // The handler is attached before ShowDialog, so PercentComplete receives Completed
            // while the modal form is open.
            futMakeHard.Completed += this.PercentComplete;
            futMakeHard.ShowDialog();
        }

        private void tsmiCreateMR_Click(object sender, EventArgs e)
        {
            try
            {
                // This does exactly what tsmAddMoubleMR_Click does: one dialog, then a tree node
                // and a combo item for the new template.
                frmCreateMoubleMedicalRecord frm = new frmCreateMoubleMedicalRecord();
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    TreeNode root = new TreeNode(frm.MdcMoublePrescription.Name, 10, 0);
                    root.Name = frm.MdcMoublePrescription.ID.ToString();

                    tvwPaientInfo.Nodes["MedicalRoot"].Nodes.Add(root);



                    patientInfoView1.cboMoubleMR.Items.Add(frm.MdcMoublePrescription);
                    patientInfoView1.cboMoubleMR.Text = frm.MdcMoublePrescription.Name;

                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbMakeMR_Click(object sender, EventArgs e)
        {
            tsmMakeMR_Click(null, null);
        }



        private void Main_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Copy and paste start disabled and are switched on only for the two prescription
                // tabs below.
                tsmPasteMdc.Enabled = false;
                tsmCopyMdc.Enabled = false;
                if (tbcPrescription.SelectedTab == tbpMdcPrescription)
                {
                    tsmCopyMdc.Enabled = true;
                    // Paste is offered only when the paste board holds items of the kind that
                    // matches the current tab.
                    if (CurPasteBoard.MedicineList.Count > 0)
                    {
                        tsmPasteMdc.Enabled = true;
                    }
                    else
                    {
                        tsmPasteMdc.Enabled = false;
                    }
                }
                if (tbcPrescription.SelectedTab == tbpMdcChsPrescription)
                {
                    // On the Chinese-medicine tab, copy and paste stay disabled while the inner
                    // tab named tbcChsFormulae is selected.
                    if (tbcChsMdc.SelectedTab.Name != "tbcChsFormulae")
                    {
                        tsmCopyMdc.Enabled = true;
                        if (CurPasteBoard.ChineseMedicineList.Count > 0)
                        {
                            tsmPasteMdc.Enabled = true;
                        }
                        else
                        {
                            tsmPasteMdc.Enabled = false;
                        }
                    }

                }

                // These two items are reset on each right click, then enabled only on their own
                // tab: the records tab or the western prescription tab.
                tsmAddFormulae.Enabled = false;
                tsmAddMedicalMoubleRecords.Enabled = false;
                if (tbcPrescription.SelectedTab == tbpMedicalRecords)
                {
                    tsmAddMedicalMoubleRecords.Enabled = true;
                }

                if (tbcPrescription.SelectedTab == tbpMdcPrescription)
                {
                    tsmAddFormulae.Enabled = true;
                }

                cmsMain.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void spcPatientInfo_Panel1_MouseDown(object sender, MouseEventArgs e)
        {
            Main_MouseDown(sender, e);
        }

        private void tsmCopyMdc_Click(object sender, EventArgs e)
        {
            // Each copy replaces the whole paste board, so copying on one tab drops what was
            // copied on the other.
            CurPasteBoard = new PasteBoard();
            if (tbcPrescription.SelectedTab == tbpMdcPrescription)
            {
                CurPasteBoard.MedicineList = mdcPrescriptionView.ToUIMedicineList();
                tsmPasteF.Enabled = true;
            }

            if (tbcPrescription.SelectedTab == tbpMdcChsPrescription)
            {

                CurPasteBoard.ChineseMedicineList = mdcChsPrescriptionView1.ToUIChineseMedicineList();
                tsmPasteF.Enabled = true;
            }
        }

        private void tsmPasteMdc_Click(object sender, EventArgs e)
        {
            try
            {

                if (tbcPrescription.SelectedTab == tbpMdcPrescription)
                {
                    // Paste only fills a view that is in Edit state; in any other state nothing
                    // happens and no message is shown.
                    if (mdcPrescriptionView.MdcPrescriptionModeState == ModeState.Edit)
                    {
                        mdcPrescriptionView.ShowData(CurPasteBoard.MedicineList);
                    }
                }
                if (tbcPrescription.SelectedTab == tbpMdcChsPrescription)
                {
                    if (mdcChsPrescriptionView1.MdcChsPrescriptionModeState == ModeState.Edit)
                    {
                        mdcChsPrescriptionView1.ShowData(CurPasteBoard.ChineseMedicineList);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void rdoServer_CheckedChanged(object sender, EventArgs e)
        {
            // Switching source clears the history grid so old rows are not shown against the new
            // source. Choosing the server hides the clinic log button.
            dgvHistoryMdc.DataSource = null;
            if (rdoServer.Checked)
            {
                btnClinicLog.Visible = false;
            }
        }

        private void btnClinicLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Conditions are joined with "and" as each checked box adds its own; the first one
                // goes in without a prefix.
                string sWhere = "";
                if (chkFindName.Checked)
                {
                    // Single quotes are doubled so the typed name stays inside the quoted literal.
                    sWhere = string.Format(" Name like '%{0}%' ", txtFindName.Text.Replace("'", "''"));
                }
                if (chkSex.Checked)
                {
                    // sex stays 0 for any text other than 男. For 男 it becomes -1 when rdoLocal is
                    // checked and 1 otherwise, so the two sources get different codes.
                    int sex = 0;
                    if (cboFindSex.Text.Equals("男"))
                    {
                        if (rdoLocal.Checked)
                        {
                            sex = -1;
                        }
                        else
                        {
                            sex = 1;
                        }
                    }
                    if (sWhere.Length > 0)
                    {
                        sWhere += string.Format(" and Sex={0} ", sex);
                    }
                    else
                    {
                        sWhere = string.Format("  Sex={0} ", sex);

                    }

                }
                if (chkClinicalDiagnosis.Checked)
                {
                    if (sWhere.Length > 0)
                    {
                        sWhere += string.Format(" and ClinicalDiagnosis like '%{0}%' ", txtFindClinicalDiagnosis.Text.Replace("'", "''"));
                    }
                    else
                    {
                        sWhere = string.Format("  ClinicalDiagnosis like '%{0}%' ", txtFindClinicalDiagnosis.Text.Replace("'", "''"));

                    }
                }
                if (chkDate.Checked)
                {
                    if (sWhere.Length > 0)
                    {
                        // The end date gets one day added and the comparison is strict, so the
                        // whole end day is included, e.g. 1st to 3rd becomes >= the 1st and < the
                        // 4th. The dates are formatted by the current culture.
                        sWhere += string.Format(" and VisitDate >=cdate('{0}') and VisitDate <cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date.AddDays(1));
                    }
                    else
                    {
                        // sWhere is empty here, so += has the same effect as =.
                        sWhere += string.Format("  VisitDate >=cdate('{0}') and VisitDate <cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date.AddDays(1));
                    }
                }
                // With no boxes checked, the filter becomes 1=1, so it is never empty.
                if (sWhere.Length == 0)
                {
                    sWhere = " 1=1 ";
                }
                MedicalRecordsBLL medicalRecordsBLL = new MedicalRecordsBLL();

                FastReport.Report clinicLog = new FastReport.Report();

                FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.VisualStudio2010;
                DataSet ds = new DataSet();
                DataTable dt = medicalRecordsBLL.GetClinicLog(sWhere);
                // The table name must equal the name given to RegisterData below so the report can
                // find its data.
                dt.TableName = "ClinicLog";
                ds.Tables.Add(dt);
                // The report layout is loaded from the SysReport folder under the startup path,
                // and SysConfig.ClinicLog gives the file name.
                clinicLog.Load(Application.StartupPath + "\\SysReport\\" + SysConfig.ClinicLog);
                clinicLog.RegisterData(ds, "ClinicLog");
                clinicLog.SetParameterValue("Organ", SysConfig.Organ);
                // DoublePass makes FastReport prepare the report twice before it is shown.
                clinicLog.DoublePass = true;
                clinicLog.Show();
                clinicLog.Dispose();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void rdoLocal_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoLocal.Checked)
            {
                // Choosing local shows the clinic log button only when SysConfig.IsMedicalRecord
                // is set.
                btnClinicLog.Visible =  SysConfig.IsMedicalRecord;
            }

        }

        private void txtCardID_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyCode ignores modifiers, so Enter with any modifier looks up the member by the
            // typed card ID.
            if (e.KeyCode == Keys.Return)
            {
                MemberShow(txtCardID.Text);
            }
        }

        private void txtPhone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                MemberShow(txtPhone.Text);
            }
        }

        private void txtDrugName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // An empty box returns before the combo is touched, so the previous results
                    // stay in place.
                    if (string.IsNullOrEmpty(txtDrugName.Text))
                        return;
                    cboMemberDrugName.Items.Clear();
                    // Results of GetMemberCard replace the list, and ValueMember and DisplayMember
                    // make each item show its Name and carry its Code.
                    cboMemberDrugName.Items.AddRange(mainFCD.GetMemberCard(txtDrugName.Text));
                    cboMemberDrugName.ValueMember = "Code";
                    cboMemberDrugName.DisplayMember = "Name";
                    cboMemberDrugName.SelectedItem = null;
                    // With no results, ITEM_DEFAULT_NAME is added so the combo is not left empty.
                    if (cboMemberDrugName.Items.Count == 0)
                    {
                        cboMemberDrugName.Items.Clear();
                        cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);
                    }
                    else
                    {
                        cboMemberDrugName.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                // Down opens the list, selects the first item and moves focus there. The list is
                // already dropped down, so the selection change does not load a member yet.
                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(txtDrugName.Text))
                    {
                        if (!cboMemberDrugName.DroppedDown)
                            cboMemberDrugName.DroppedDown = true;
                        if (cboMemberDrugName.Items.Count > 0)
                            cboMemberDrugName.SelectedIndex = 0;
                        cboMemberDrugName.Focus();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboMemberDrugName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // This acts only on a Bind item with the list closed, so moving through an open
                // list loads nothing. A pick made with the list closed loads the member by Code,
                // then resets the combo to the placeholder and clears both texts.
                Bind b = cboMemberDrugName.SelectedItem as Bind;
                if (b != null)
                {
                    if (!cboMemberDrugName.DroppedDown)
                    {
                        MemberShow(b.Code);
                        cboMemberDrugName.Items.Clear();
                        cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);
                        cboMemberDrugName.Text = "";
                        txtDrugName.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void cboMemberDrugName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter loads the selected member. With no Bind selected, it clears the search
                    // box and sends focus back so a new name can be typed.
                    Bind b = cboMemberDrugName.SelectedItem as Bind;
                    if (b != null)
                    {
                        MemberShow(b.Code);
                        cboMemberDrugName.Items.Clear();
                        cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);
                        cboMemberDrugName.Text = "";
                        txtDrugName.Text = "";
                    }
                    else
                    {
                        txtDrugName.Text = "";
                        txtDrugName.Focus();
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    // Up goes back to the search box only while the list is closed, with the caret
                    // at the end of the text; inside an open list Up keeps moving the selection.
                    if (!cboMemberDrugName.DroppedDown)
                    {
                        txtDrugName.SelectionStart = txtDrugName.Text.Length;
                        txtDrugName.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tbcPrescription_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                // IsSave runs before every tab change. This handler never sets e.Cancel, so the
                // change always goes ahead.
                IsSave(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsmiChsDB_Click(object sender, EventArgs e)
        {

            // Selecting the outer tab first makes tbcChsMdc visible before its inner formulae tab
            // is chosen.
            tbcPrescription.SelectedTab = tbpMdcChsPrescription;
            tbcChsMdc.SelectedTab = tbcChsFormulae;

        }


        /// <summary>
        /// 清除费用
        /// </summary>
        private void ClearFees()
        {
            // The total and the fee rows are cleared on every call. A new fee ID is fetched only
            // when LoginDBType contains HisPerson and tabPatient holds the fees tab.
            nebSum.Text = "0.00";
            dgvInfos.Rows.Clear();
            if (UserLogin.LoginDBType.IndexOf("HisPerson") < 0)
            {
                return;
            }
            if (tabPatient.Contains(tbpFees))
            {
                lblFeesID.Text = GetItemFeesNewID();
            }
        }



    }
}
