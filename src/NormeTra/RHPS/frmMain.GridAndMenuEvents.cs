/*
 * Handles the main window's events that tie together the prescription editors, the fee grid, the
 * template trees and the patient lists. Editors report added or removed prescriptions. While the
 * fee tab sits inside the patient tab, fee grid rows keyed by prescription code are updated or
 * removed to match. Doctor and pay-way choices are pushed into editors that are still in Add mode,
 * and totals are recomputed. Right-clicking a tree enables context menu items by node position,
 * double-clicking loads a template into an editor, and patient rows can only be deleted when no
 * prescription or record exists. Insurance payment libraries are disposed when the form closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using NormeTra.BRIMETEC.Model;
using NormeTra.BRIMETEC.PayBase;
using NormeTra.MIRIVEX.Ctrl;
using Newtonsoft.Json;
using NormeTra.BRIMETEC.PayBase.Billing;
namespace NormeTra.RHPS
{
    public partial class frmMain : Form
    {
        #region 处方
        /// <summary>
        /// Editors raise this event with null args to signal a removal, passing the prescription
        /// code as the sender. Non-null args mean a prescription was added, so the template list
        /// for the selected prescription type is refreshed instead.
        /// </summary>
        private void mdcPrescriptionView_PrescriptionAdd(object sender, EventArgs e)
        {
            if (e == null)
            {
                // Fee rows are only kept in step while the fee tab page is attached to the patient
                // tab; otherwise a removal does nothing here.
                if (!(tbpFees.Parent == tabPatient)) return;
                RemoveItemPrescription(sender as string);
                return;                  
            }
            RefreshMoublePrescription(mdcPrescriptionView.cboPrescriptionType.SelectedItem as MoublePrescription);          
        }

        /// <summary>
        /// Uses the same null-args protocol as the Western editor handler, but for the Chinese
        /// editor and its own prescription type list.
        /// </summary>
        private void mdcChsPrescriptionView1_PrescriptionAdd(object sender, EventArgs e)
        {
            if (e == null)
            {
                if (!(tbpFees.Parent == tabPatient)) return;
                RemoveItemPrescription(sender as string);
                return;
            }
            RefreshMoublePrescriptionChs(mdcChsPrescriptionView1.cboChsPrescriptionType.SelectedItem as MoublePrescription); 
        }

        private void tsmiUser_Click(object sender, EventArgs e)
        {
            frmUsers fu = new frmUsers();
            fu.ShowDialog();
        }

        private void tsmiLoginPdw_Click(object sender, EventArgs e)
        {
            NormeTra.RHPS.Windows.Login.EditLoginPasswordFrm frm = new Windows.Login.EditLoginPasswordFrm();
            frm.ShowDialog();
        }

        private void tsmImportOld_Click(object sender, EventArgs e)
        {
            // Any failure during the import is shown to the user in a message box rather than
            // thrown, so the main window stays open.
            try
            {
                AccessDataBase adb = new AccessDataBase();
                adb.ImportOld_DB(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        private void lnkExpand_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Grows the panel to show everything down to the server radio button plus a 25-pixel
            // margin. Hiding the link makes the expansion one-way, and the clinic-log button moves
            // up to the phone row.
            panel1.Height = rdoServer.Top + 25;
            lnkExpand.Visible = false;
            btnClinicLog.Top = txtPhone.Top;
        }
        
        private void btnPaying_Click(object sender, EventArgs e)
        {
            // Everything is saved before fees are settled. DoEvents lets pending UI messages such
            // as repaints run before payment starts.
            SaveAll(false);
            System.Windows.Forms.Application.DoEvents();
            PayedAll();
        }

        private void dgvInfos_DoubleClick(object sender, EventArgs e)
        {
            if (dgvInfos.SelectedRows.Count > 0)
            {
                // Codes are matched by substring: XR opens the Western editor, MR the
                // treatment-item editor and ZR the Chinese editor, and each then writes its total
                // back into this row. The three checks are separate, and a code containing none of
                // them does nothing.
                string prescriptionID = dgvInfos.SelectedRows[0].Cells["Code"].Value.ToString();
                if (prescriptionID.IndexOf("XR") >= 0)
                {
                    tbcPrescription.SelectedTab = tbpMdcPrescription;
                    mdcPrescriptionView.OpenPrescription(prescriptionID);
                    EditPrescriptionItem(prescriptionID, mdcPrescriptionView.txtSum.Text);
                }
                if (prescriptionID.IndexOf("MR") >= 0)
                {
                    tbcPrescription.SelectedTab = tbpItemPrescription;
                    itemPrescriptionView1.OpenPrescription(prescriptionID);
                    EditPrescriptionItem(prescriptionID, itemPrescriptionView1.txtSum.Text);
                }
                if (prescriptionID.IndexOf("ZR") >= 0)
                {
                    tbcPrescription.SelectedTab = tbpMdcChsPrescription;
                    mdcChsPrescriptionView1.OpenPrescriptionChs(prescriptionID);
                    EditPrescriptionItem(prescriptionID, mdcChsPrescriptionView1.txtChsSum.Text);
                }
            }
        }
        
        private void cboDoctor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is a pipe-separated string. With at least three parts, part 1 becomes
            // the studio code and part 2 the studio name, so "x|S05|Clinic" gives S05 and Clinic.
            // With fewer parts the previous studio values stay.
            string strValue = cboDoctor.SelectedValue as string;
            string[] values = strValue.Split('|');
            if (values.Length > 2)
            {
                UserLogin.DoctorSubjectStudioCode = values[1];
                UserLogin.DoctorSubjectStudio = values[2];
            }
            UserLogin.MIRIVEXRealName = cboDoctor.Text;
            // Only editors in Add mode take the new doctor and subject, so prescriptions and
            // records already opened keep their current doctor and subject.
            if (mdcChsPrescriptionView1.MdcChsPrescriptionModeState == ModeState.Add)
            {
                mdcChsPrescriptionView1.txtChsPrescriptionDoctor.Text = cboDoctor.Text;
                mdcChsPrescriptionView1.cboChsSubject.Text = UserLogin.DoctorSubjectStudio;
            }
            if (mdcPrescriptionView.MdcPrescriptionModeState == ModeState.Add)
            {
                mdcPrescriptionView.txtPrescriptionDoctor.Text = cboDoctor.Text;
                mdcPrescriptionView.cboSubject.Text = UserLogin.DoctorSubjectStudio; 
            }
            if (medicalRecordsEdit1.State == ModeState.Add)
            {
                medicalRecordsEdit1.txtPrescriptionDoctor.Text = cboDoctor.Text;
                medicalRecordsEdit1.cboSubject.Text = UserLogin.DoctorSubjectStudio; 
            }
            if (itemPrescriptionView1.MdcPrescriptionModeState == ModeState.Add)
            {
                itemPrescriptionView1.txtPrescriptionDoctor.Text = cboDoctor.Text;
                itemPrescriptionView1.cboSubject.Text = UserLogin.DoctorSubjectStudio; 
            }
        }

        private void dgvInfos_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (dgvInfos.SelectedRows.Count > 0)
            {
                // The row being deleted is passed to DeleteHC_FeesRow first. For codes containing
                // R, which covers every XR, MR and ZR prescription code, the grid's own deletion
                // is then cancelled; other rows are left for the grid to remove.
                DeleteHC_FeesRow(e.Row);
                string prescriptionID = e.Row.Cells["Code"].Value.ToString();
                if (prescriptionID.IndexOf("R") > -1)
                {
                    e.Cancel = true;
                }
            }
        }

        // Mono's DataGridView removes the selected rows on Delete without raising UserDeletingRow: run the list's
        // handler here as .NET does, and unselect each row it keeps, so that Mono removes only the others.
        private void dgv_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (e.KeyCode != Keys.Delete || !dgv.AllowUserToDeleteRows || Type.GetType("Mono.Runtime") == null)
                return;
            DataGridViewRowCancelEventHandler deleting = dgv == dgvToday ? dgvToday_UserDeletingRow : dgv == dgvInfos ? (DataGridViewRowCancelEventHandler)dgvInfos_UserDeletingRow : dgvHistoryMdc_UserDeletingRow;
            foreach (DataGridViewRow row in dgv.SelectedRows.Cast<DataGridViewRow>().ToList())
            {
                DataGridViewRowCancelEventArgs args = new DataGridViewRowCancelEventArgs(row);
                deleting(dgv, args);
                row.Selected = !args.Cancel;
            }
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Each payment library held in YB_Tool.PayDllList is disposed and the list is
                // emptied. Any exception is swallowed, so closing the form never shows an error.
                foreach (IPay item in YB_Tool.PayDllList.Values)
                {
                    item.Dispose();
                }
                YB_Tool.PayDllList.Clear();
            }
            catch
            {
            }
        }

        private void btnChsSetPrescription_Click(object sender, EventArgs e)
        {
            // The flag is false here and true in the Western handler below, pairing each settings
            // dialog with its editor. The editor reloads its person fields only when the dialog
            // returns OK.
            SetParamPrescriptionFrm frm = new SetParamPrescriptionFrm(false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                mdcChsPrescriptionView1.SetPerson();
            }
        }

        private void btnSetPrescription_Click(object sender, EventArgs e)
        {
             SetParamPrescriptionFrm frm = new SetParamPrescriptionFrm(true);
             if (frm.ShowDialog() == DialogResult.OK)
             {
                 mdcPrescriptionView.SetPerson();
             }
        }

        private void EditPrescriptionItem(string prescriptionID, string price)
        {
            // Does nothing unless the fee tab is shown inside the patient tab, and nothing if no
            // row's Code equals the ID exactly. Only the first matching row changes, with Price
            // and Sum both set to the given total text.
            if (!(tbpFees.Parent == tabPatient)) return;
            var fo = from DataGridViewRow row in dgvInfos.Rows where row.Cells["Code"].Value.ToString() == prescriptionID select row;
            var ro = fo.ToList();
            DataGridViewRow dr = null;
            if (ro.Count > 0)
            {
                dr = ro[0];
                dr.Cells["Price"].Value = price;                
                dr.Cells["Sum"].Value = price;
            }
        }

        private void btnPrintPreTicket_Click(object sender, EventArgs e)
        {            
            // Reprints the ticket kept in lastFeesTicket.
            PrintTicket(lastFeesTicket,false);
        }

        private void cboPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // After the pay way changes, the editor must recompute before its total is read, or
            // the fee row would get the previous sum. RePMCompute runs only after the row has been
            // updated.
            MdcPrescriptionView.PayWay = cboPayWay.Text ;
            mdcPrescriptionView.ReComputer();
            EditPrescriptionItem(mdcPrescriptionView.lblID.Text, mdcPrescriptionView.txtSum.Text);
            RePMCompute();
        }

        private void mdcPrescriptionView_OpenPage(string id)
        {
             // Keeps the fee row and the overall computation in step with whichever prescription
             // page the Western editor has just opened.
             EditPrescriptionItem(id, mdcPrescriptionView.txtSum.Text);
             RePMCompute();
        }
               
        /// <summary>
        /// 查看患者已收费项目
        /// </summary>        
        private void tsmPatientFees_Click(object sender, EventArgs e)
        {
            // Viewing charged items needs a back-end connection, which is detected by LoginDBType
            // containing His.
            if (Config.LoginDBType.IndexOf("His") < 0)
            {
                MessageBox.Show("未对接后台管理软件，无法查看。\n请在菜单[系统]-〉[选项]中，对接绑定后台管理软件。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            } 
            string PatientId = "";
            // The patient comes from the selected row of whichever patient list tab is active.
            // With no selection the ID stays empty and the user is told.
            if (tbcPrescriptionData.SelectedTab == tbpTodayMdc)
            {
                if (dgvToday.SelectedRows.Count > 0)
                {
                    PatientId = dgvToday.SelectedRows[0].Cells["PatientID"].Value.ToString();
                }
            }
            if (tbcPrescriptionData.SelectedTab == tbpHistoryMdc)
            {
                if (dgvHistoryMdc.SelectedRows.Count > 0)
                {
                    PatientId = dgvHistoryMdc.SelectedRows[0].Cells["PatientID"].Value.ToString();
                }
            }
            if (string.IsNullOrEmpty(PatientId))
            {
                MessageBox.Show("未选中要查看的患者。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            FeesItemFrm fiFrm = new FeesItemFrm(PatientId);
            fiFrm.ShowDialog();
        }

        private void dgvHistoryMdc_MouseDown(object sender, MouseEventArgs e)
        {
            // The context menu opens at the cursor, with the position converted to form
            // coordinates because the menu is shown relative to the form.
            if (e.Button == MouseButtons.Right)
            {
                cmdPatient.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void dgvToday_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {                
                cmdPatient.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void dgvHistoryMdc_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Rows with no PatientID are deleted without checks. For other rows the deletion is
            // cancelled whenever DeletePatient returns true.
            if (e.Row.Cells["PatientID"].Value != null)
            {
                string PatientId = e.Row.Cells["PatientID"].Value.ToString();
                string PatientName = e.Row.Cells["Name"].Value.ToString();
                e.Cancel = DeletePatient(PatientId, PatientName);
            }
        }

        /// <summary>
        /// Returns true to mean cancel: when the patient already has prescriptions or medical
        /// records, or when the user answers No. Returns false only after the patient has been
        /// deleted through patientInfoBLL, which lets the grid remove the row.
        /// </summary>
        private bool DeletePatient(string pid, string name)
        {
            //检查是否已开处方或医案
            if (prescriptionInfoBLL.GetPrescriptionInfo(pid).Rows.Count > 0)
            {
                MessageBox.Show("已存在处方记录，不能删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            MedicalRecordsBLL bll = new MedicalRecordsBLL();
            if (bll.GetMedicalRecords(pid).Rows.Count > 0)
            {
                MessageBox.Show("已存在病历记录，不能删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            if (MessageBox.Show(string.Format("是否删除患者[{0}]记录？", name), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                patientInfoBLL.Delete(pid);
                return false;
            }
            return true;
        }

        private void dgvToday_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Applies the same rule as the history list, so today's patients can only be removed
            // when they have no prescriptions or records.
            if (e.Row.Cells["PatientID"].Value != null)
            {
                string PatientId = e.Row.Cells["PatientID"].Value.ToString();
                string PatientName = e.Row.Cells["Name"].Value.ToString();
                e.Cancel = DeletePatient(PatientId, PatientName);
            }
        }

        private void tvwFormulae_MouseDown(object sender, MouseEventArgs e)
        {
             if (e.Button == MouseButtons.Right)
             {
                 // Starts from a default where only adding a folder is allowed and the relation
                 // item is hidden; a root node gets just that.
                 tsmAddChsFormulae.Enabled = true;
                 tsmAddDir.Enabled = true;
                 tsmEditDir.Enabled = false;
                 tsmDeleteDir.Enabled = false;
                 tsmEditChsFormulae.Enabled = false;
                 tsmDeleteChsFormulae.Enabled = false;
                 tsmAddChsFormulae.Enabled = false;
                 tsmChsFormulaeRelation.Visible = false;
                 if (tvwFormulae.SelectedNode != null)
                 {
                     // Child nodes can have their folder edited or deleted. A formula may be added
                     // unless the parent is FORM_ROOT_CODE, and deleted only when the parent is
                     // BACK_ROOT_CODE.
                     if (tvwFormulae.SelectedNode.Parent != null)
                     {
                         tsmEditDir.Enabled = true;
                         tsmDeleteDir.Enabled = true;
                         if (tvwFormulae.SelectedNode.Parent.Name != FORM_ROOT_CODE)
                         {
                             tsmAddChsFormulae.Enabled = true;
                         }
                         if (tvwFormulae.SelectedNode.Parent.Name == BACK_ROOT_CODE)
                         {
                             tsmDeleteChsFormulae.Enabled = true;
                         }
                         else
                         {
                             tsmDeleteChsFormulae.Enabled = false;
                         }
                     }
                     // A node with a Tag overrides the folder rules above: only editing and
                     // deleting the formula stay enabled.
                     if (tvwFormulae.SelectedNode.Tag != null)
                     {
                         tsmAddChsFormulae.Enabled = false;
                         tsmEditChsFormulae.Enabled = true;
                         tsmDeleteChsFormulae.Enabled = true;
                         tsmAddDir.Enabled = false;
                         tsmEditDir.Enabled = false;
                         tsmDeleteDir.Enabled = false;
                     }
                 }
                 cmdTVWChsFormulae.Show(this, this.PointToClient(Control.MousePosition));
             }
        }

        private void tvwFormulae_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // On collapse the node's image swaps from index 3 to 2, and AfterExpand does the
            // reverse. Nodes that use other images are left untouched.
            if (e.Node.SelectedImageIndex == 3)
            {
                e.Node.ImageIndex = 2;
                e.Node.SelectedImageIndex = 2;
            }
        }

        private void tvwFormulae_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.SelectedImageIndex == 2)
            {
                e.Node.ImageIndex = 3;
                e.Node.SelectedImageIndex = 3;
            }
        }

        private void tsmAddFormulae_Click(object sender, EventArgs e)
        {
            // The formula dialog starts from the Western editor's current prescription. The tree
            // is reloaded after the dialog closes, whatever its result.
            Prescription p = mdcPrescriptionView.ToUIPrescription();
            AddFormuleaFrm formulaeFrm = new AddFormuleaFrm(p);
            formulaeFrm.ShowDialog();
            //刷新经典方剂
            InitNodeFormulae();
        }

        private void btnFindFormulae_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtFormulaeFind.Text))
            {
                MessageBox.Show("查找内容不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Matches are handed to FindNodeFormulae to show in the tree. An empty result only
            // shows a message and leaves the tree as it was.
            DataTable dt = formulaeBLL.FindFormulae(txtFormulaeFind.Text);
            if (dt.Rows.Count > 0)
            {
                FindNodeFormulae(dt);
            }
            else
            {
                MessageBox.Show("未找到记录。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clearing the search reloads the full formula tree.
            txtFormulaeFind.Text = "";
            InitNodeFormulae();
        }

        private void tvwFormulae_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking loads the selected node into the Western editor.
            mdcPrescriptionView.ShowFormuleaData(tvwFormulae.SelectedNode);
        }

        private void tbcMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbcMdc.SelectedTab == tbpFormulae)
            {
                // Switching to the formula tab pre-fills the search box with the clinical
                // diagnosis, so a search can run straight away.
                txtFormulaeFind.Text = mdcPrescriptionView.txtClinicalDiagnosis.Text ;
            }
        }

        private void btnMedicalClear_Click(object sender, EventArgs e)
        {
            txtMedicalFind.Text = "";
            InitNodeMedicalMouble();
        }

        private void tvwDirMedical_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // All items start disabled, so a click with no node selected shows a menu with
                // nothing enabled. A root node only allows adding a folder. A child without a Tag
                // gets the folder actions plus adding an item; a child with a Tag can only be
                // edited or deleted.
                tsmDirMR.Enabled = false;
                tsmEditDirMR.Enabled = false;
                tsmDeleteDirMR.Enabled = false;
                tsmAddItem.Enabled = false;
                tsmEditItem.Enabled = false;
                tsmDeleteItem.Enabled = false;
                if (tvwDirMedical.SelectedNode != null)
                {
                    if (tvwDirMedical.SelectedNode.Parent == null)
                    {
                        tsmDirMR.Enabled = true;
                    }
                    else
                    {
                        if (tvwDirMedical.SelectedNode.Tag == null)
                        {
                            tsmDirMR.Enabled = true;
                            tsmEditDirMR.Enabled = true;
                            tsmDeleteDirMR.Enabled = true;
                            tsmAddItem.Enabled = true;
                        }
                        else
                        {
                            tsmEditItem.Enabled = true;
                            tsmDeleteItem.Enabled = true;
                        }
                    }
                }
                cmdTVMedicalRecord.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void tvwDirMedical_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.SelectedImageIndex == 3)
            {
                e.Node.ImageIndex = 2;
                e.Node.SelectedImageIndex = 2;
            }
        }

        private void tvwDirMedical_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.SelectedImageIndex == 2)
            {
                e.Node.ImageIndex = 3;
                e.Node.SelectedImageIndex = 3;
            }
        }

        private void tsmAddMedicalMoubleRecords_Click(object sender, EventArgs e)
        {
            // The template dialog starts from the record currently in the editor. The template
            // tree is reloaded afterwards, whatever the dialog returned.
            MedicalRecords p = medicalRecordsEdit1.ToUIMedicalRecords();
            AddMedicalMoubleRecordsFrm formulaeFrm = new AddMedicalMoubleRecordsFrm(p);
            formulaeFrm.ShowDialog();
            //刷新病历模版
            InitNodeMedicalMouble();
        }

        private void tvwDirMedical_DoubleClick(object sender, EventArgs e)
        {
            medicalRecordsEdit1.ShowMedicalRecordsData(tvwDirMedical.SelectedNode);
        }

        private void btnMedicalFind_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtMedicalFind.Text))
            {
                MessageBox.Show("查找内容不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Follows the same search flow as formulas, but against the medical record templates.
            DataTable dt = medicalMoubleRecordsBLL.FindMedicalMoubleRecords(txtMedicalFind.Text);
            if (dt.Rows.Count > 0)
            {
                FindNodeMedicalMouble(dt);
            }
            else
            {
                MessageBox.Show("未找到记录。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void txtMedicalFind_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter runs the search. The click handler never reads its arguments, so
            // passing nulls has no effect on it.
            if (e.KeyData == Keys.Enter)
            {
                btnMedicalFind_Click(null, null);
            }
        }

        private void txtFormulaeFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                btnFindFormulae_Click(null, null);
            }
        }

        private void tsmQJXX_Click(object sender, EventArgs e)
        {
            // Each insurance form is opened by number through YB_Tool.FormShow, with the patient
            // ID and medical record ID joined by a pipe. This form also gets a trailing "|0".
            string para1 = UserLogin.CurrentPatient.PaientID + "|" + UserLogin.CurrentPatient.MedicalRecordID;
            YB_Tool.FormShow(1, para1 + "|0");
        }

        private void tsmJZLGSSXX_Click(object sender, EventArgs e)
        {
            string para1 = UserLogin.CurrentPatient.PaientID + "|" + UserLogin.CurrentPatient.MedicalRecordID;
            YB_Tool.FormShow(3, para1);
        }

        private void tsmSXXX_Click(object sender, EventArgs e)
        {
            string para1 = UserLogin.CurrentPatient.PaientID + "|" + UserLogin.CurrentPatient.MedicalRecordID;
            YB_Tool.FormShow(4, para1);
        }

        private void tsmHLCZCL_Click(object sender, EventArgs e)
        {
            string para1 = UserLogin.CurrentPatient.PaientID + "|" + UserLogin.CurrentPatient.MedicalRecordID;           
            // The diagnosis string needs at least three pipe parts. Parts 0 and 2 are appended and
            // part 1 is skipped, so "A|B|C" sends the IDs followed by "|A|C".
            string[] ds = medicalRecordsEdit1.IClinicalDiagnosis.Split('|');
            if (ds.Length < 3)
            {
                MessageBox.Show("未填写临床诊断。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            YB_Tool.FormShow(2, para1 + "|" + ds[0] + "|" + ds[2]);
        }

        private void tvwItemMoublePrescription_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Edit and delete are enabled only for nodes directly under the ROOT_TEXT node;
                // every other node, including the root, gets both disabled.
                tsmEditPrescription.Enabled = false;
                tsmDeletePrescription.Enabled = false;
                if (tvwItemMoublePrescription.SelectedNode != null)
                {                   
                    if (tvwItemMoublePrescription.SelectedNode.Parent != null)
                    {
                        if (tvwItemMoublePrescription.SelectedNode.Parent.Text == ROOT_TEXT)
                        {
                                tsmEditPrescription.Enabled = true;
                                tsmDeletePrescription.Enabled = true;
                        }
                    }
                }
                cmdTreeView.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void tvwItemMoublePrescription_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Selecting a child of the ROOT_TEXT node sets the prescription type, but only
                // while the item editor is adding a new prescription.
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Text == ROOT_TEXT)
                    {
                        if (itemPrescriptionView1.MdcPrescriptionModeState == ModeState.Add)
                        {
                            itemPrescriptionView1.cboPrescriptionType.Text = e.Node.Text ;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }     
        }

        private void tvwItemMoublePrescription_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-clicks are ignored in View mode. The text of a child of the "项目用法" node
            // becomes the UseWayGroup of the InjectionGroup stored in useItemRoot.Tag; if no
            // InjectionGroup is stored there, nothing changes.
            if (itemPrescriptionView1.MdcPrescriptionModeState == ModeState.View) return;
            if (e.Node.Parent != null)
            {
                if (e.Node.Parent.Text == "项目用法")
                {
                    var wgn = useItemRoot.Tag as InjectionGroup;
                    if (wgn != null)
                    {
                        wgn.UseWayGroup = e.Node.Text;
                    }
                }
            }
        }
        
        /// <summary>
        /// 进入项目组
        /// </summary>        
        private void itemPrescriptionView1_GroupEntering(object sender, EventArgs e)
        {
            // The group passed as sender is kept in useItemRoot.Tag for the double-click handler
            // to update, so that handler depends on this event having fired first. Expanding
            // useItemRoot shows its child nodes.
            useItemRoot.Tag = sender;
            useItemRoot.ExpandAll();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit dispose, then lets the base
            // form finish.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
