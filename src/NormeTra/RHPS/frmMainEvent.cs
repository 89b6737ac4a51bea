/*
 * Event handlers and tree-building helpers for the main form's prescription-template pages and its
 * patient-info page. On each template page, a tree's root node holds one child per
 * MoublePrescription, with the ID stored in the node's Name. A combo box holds the same objects in
 * the same order, so the handlers treat a child node's Index as the index of the matching combo
 * item. Create, edit and delete keep the tree and the combo in step, and delete also removes the
 * row through moublePrescriptionBLL. Other root nodes list base-info entries and are rebuilt by
 * the Refresh* helpers. Double-clicking one of those entries copies its text into the memo box or
 * into the row stored in the root's Tag on Enter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NormeTra.RHPS.Model;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.Windows.BaseInter;

using FastReport;

using NormeTra.Net.Unit;
using Newtonsoft.Json;

namespace NormeTra.RHPS
{
    public partial class frmMain
    {
        #region 事件

        #region 中药处方节点切换事件
        /// <summary>
        /// 中药处方节点切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboItemPrescriptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any failure, including a null SelectedItem, is caught and shown as an error dialog
            // instead of being allowed to reach the WinForms event loop.
            try
            {
                // The combo's items are MoublePrescription objects, so the cast yields the chosen
                // template. Unlike the other two type handlers, this one does not recolor the view
                // before syncing the tree.
                MoublePrescription mp = itemPrescriptionView1.cboPrescriptionType.SelectedItem as MoublePrescription;
                // Keeps the template tree's selection in line with the combo, then records the
                // template as the current one.
                FindNode(tvwItemMoublePrescription, mp.Name);
                CurMoublePrescription = mp;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 中医处方节点切换事件
        /// <summary>
        /// 中医处方节点切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPrescriptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The order is: apply the template's appearance, select its node in the tree, then
                // store it as CurMoublePrescription.
                MoublePrescription mp = mdcPrescriptionView.cboPrescriptionType.SelectedItem as MoublePrescription;
                RefreshMoublePrescription(mp);
                FindNode(tvwMdcMoublePrescription, mp.Name);
                CurMoublePrescription = mp;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 中医处方树右键,创建,编辑,删除
        /// <summary>
        /// Shows the shared context menu for this tree. Edit and delete are enabled only when the
        /// selected node is a direct child of the ROOT_TEXT root, which means it is a template
        /// node. The root itself and the use-way and memo entries leave both items disabled.
        /// </summary>
        private void tvwMdcMoublePrescription_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Both items are reset first, so that a state left over from an earlier
                // right-click never carries over.
                tsmEditPrescription.Enabled = false;
                tsmDeletePrescription.Enabled = false;
                if (tvwMdcMoublePrescription.SelectedNode != null)
                {
                    if (tvwMdcMoublePrescription.SelectedNode.Parent != null)
                    {
                        if (tvwMdcMoublePrescription.SelectedNode.Parent.Text == ROOT_TEXT)
                        {
                            tsmEditPrescription.Enabled = true;
                            tsmDeletePrescription.Enabled = true;
                        }
                    }
                }
                // Cursor.Position is in screen coordinates. PointToClient converts it into form
                // coordinates because the menu is shown relative to this form.
                cmdTreeView.Show(this, PointToClient(Cursor.Position));
            }
        }

        #region 创建
        /// <summary>
        /// The type code is picked from the active tab: 0 for tbpMdcChsPrescription, 2 for
        /// tbpItemPrescription, and otherwise 1. The code is passed to the create dialog. On OK,
        /// the new template is appended both as a tree node and as a combo item on the matching
        /// page, and then it is selected by name.
        /// </summary>
        private void tsmCreatePrescription_Click(object sender, EventArgs e)
        {
            try
            {
                int prescriptionType = 1;
                if (tbcPrescription.SelectedTab.Name == "tbpMdcChsPrescription")
                {
                    prescriptionType = 0;
                }
                if (tbcPrescription.SelectedTab.Name == "tbpItemPrescription")
                {
                    prescriptionType = 2;
                }
                frmCreateMoublePrescription frm = new frmCreateMoublePrescription(prescriptionType);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The node's Name stores the new ID so that later edit and delete can parse it
                    // back with int.Parse.
                    TreeNode node = new TreeNode(frm.MdcMoublePrescription.Name, 2, 0);
                    node.Name = frm.MdcMoublePrescription.ID.ToString();

                    // The tab can produce only 0, 1 or 2, so exactly one of the three branches
                    // runs and the single node object is added to exactly one tree.
                    if (Math.Abs(prescriptionType) == 1)//中药,中西药统一模板
                    {
                        tvwMdcMoublePrescription.Nodes["nodeRoot"].Nodes.Add(node);
                        mdcPrescriptionView.cboPrescriptionType.Items.Add(frm.MdcMoublePrescription);
                        // Setting Text to the new name selects the newly added item, which runs
                        // that page's type-change handler.
                        mdcPrescriptionView.cboPrescriptionType.Text = frm.MdcMoublePrescription.Name;
                    }
                    if (prescriptionType == 0)//中医药
                    {
                        tvwMdcChsMoublePrescription.Nodes["nodeChsRoot"].Nodes.Add(node);
                        mdcChsPrescriptionView1.cboChsPrescriptionType.Items.Add(frm.MdcMoublePrescription);
                        mdcChsPrescriptionView1.cboChsPrescriptionType.Text = frm.MdcMoublePrescription.Name;
                    }
                    if (prescriptionType == 2)//成药
                    {
                        tvwItemMoublePrescription.Nodes["nodeRoot"].Nodes.Add(node);
                        itemPrescriptionView1.cboPrescriptionType.Items.Add(frm.MdcMoublePrescription);
                        itemPrescriptionView1.cboPrescriptionType.Text = frm.MdcMoublePrescription.Name;
                    }
                }
                // The dialog is disposed whether it was confirmed or cancelled.
                frm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 编辑
        /// <summary>
        /// The edited template is looked up by the selected tree node's Index in the active page's
        /// combo Items. This depends on the combo and tree children being in the same order, as
        /// InitChsNode and the create handler keep them.
        /// </summary>
        private void tsmEditPrescription_Click(object sender, EventArgs e)
        {
            try
            {
                MoublePrescription mdcMoublePrescription = null;
                if (tbcPrescription.SelectedTab.Name == "tbpMdcChsPrescription")
                {
                    mdcMoublePrescription = mdcChsPrescriptionView1.cboChsPrescriptionType.Items[tvwMdcChsMoublePrescription.SelectedNode.Index] as MoublePrescription;
                }
                if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
                {
                    mdcMoublePrescription = mdcPrescriptionView.cboPrescriptionType.Items[tvwMdcMoublePrescription.SelectedNode.Index] as MoublePrescription;
                }
                if (tbcPrescription.SelectedTab.Name == "tbpItemPrescription")
                {
                    mdcMoublePrescription = itemPrescriptionView1.cboPrescriptionType.Items[tvwItemMoublePrescription.SelectedNode.Index] as MoublePrescription;
                }

                // Passing an existing template opens the same dialog in edit mode. The page to
                // update is then chosen from the returned object's IsMdc rather than from the tab.
                frmCreateMoublePrescription frm = new frmCreateMoublePrescription(mdcMoublePrescription);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Math.Abs makes an IsMdc of 1 or -1 update the standard page, while 2 must
                    // match exactly for the ready-made page.
                    if (Math.Abs(frm.MdcMoublePrescription.IsMdc) == 1)//中药
                    {
                        tvwMdcMoublePrescription.SelectedNode.Text = frm.MdcMoublePrescription.Name;
                        // The combo item at the node's index is replaced, so that the combo list
                        // shows the edited template.
                        mdcPrescriptionView.cboPrescriptionType.Items[tvwMdcMoublePrescription.SelectedNode.Index] = frm.MdcMoublePrescription;
                        RefreshMoublePrescription(frm.MdcMoublePrescription);
                    }
                    if (Math.Abs(frm.MdcMoublePrescription.IsMdc) == 0)//中医
                    {
                        tvwMdcChsMoublePrescription.SelectedNode.Text = frm.MdcMoublePrescription.Name;
                        mdcChsPrescriptionView1.cboChsPrescriptionType.Items[tvwMdcChsMoublePrescription.SelectedNode.Index] = frm.MdcMoublePrescription;
                        RefreshMoublePrescriptionChs(frm.MdcMoublePrescription);
                    }
                    if (frm.MdcMoublePrescription.IsMdc == 2)//成药
                    {
                        tvwItemMoublePrescription.SelectedNode.Text = frm.MdcMoublePrescription.Name;
                        itemPrescriptionView1.cboPrescriptionType.Items[tvwItemMoublePrescription.SelectedNode.Index] = frm.MdcMoublePrescription;
                        // If replacing the item leaves the combo with no selection, the first item
                        // is selected so the page still has a current template.
                        if (itemPrescriptionView1.cboPrescriptionType.SelectedIndex < 0)
                        {
                            itemPrescriptionView1.cboPrescriptionType.SelectedIndex = 0;
                        }
                        RefreshMoublePrescription(frm.MdcMoublePrescription);
                    }
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// Deletes the template selected in the active page's tree after confirmation. The tree
        /// node and the combo item are removed only when the BLL reports at least one deleted row.
        /// </summary>
        private void tsmDeletePrescription_Click(object sender, EventArgs e)
        {
            try
            {
                // The name stays empty if none of the three template tabs is active. In that case
                // the prompt shows an empty name and no branch below deletes anything.
                string name = "";
                if (tbcPrescription.SelectedTab.Name == "tbpMdcChsPrescription")
                {
                    name = tvwMdcChsMoublePrescription.SelectedNode.Text;
                }
                if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
                {
                    name = tvwMdcMoublePrescription.SelectedNode.Text;
                }
                if (tbcPrescription.SelectedTab.Name == "tbpItemPrescription")
                {
                    name = tvwItemMoublePrescription.SelectedNode.Text;
                }
                if (MessageBox.Show(string.Format("删除[ {0} ]处方模板后将不可恢复！是否确定删除？", name), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    int mpid;
                    if (tbcPrescription.SelectedTab.Name == "tbpMdcChsPrescription")
                    {
                        // The node's Name holds the template ID written at creation or load. A
                        // non-numeric Name throws, and the catch at the end shows the error.
                        mpid = int.Parse(tvwMdcChsMoublePrescription.SelectedNode.Name);
                        if (moublePrescriptionBLL.Delete(mpid) > 0)
                        {
                            // The combo item is removed before the node because its index is read
                            // from SelectedNode. Once the node is removed, that index is no longer
                            // available.
                            mdcChsPrescriptionView1.cboChsPrescriptionType.Items.RemoveAt(tvwMdcChsMoublePrescription.SelectedNode.Index);
                            tvwMdcChsMoublePrescription.Nodes.Remove(tvwMdcChsMoublePrescription.SelectedNode);
                            if (mdcChsPrescriptionView1.cboChsPrescriptionType.Items.Count > 0)
                            {
                                // Selecting the first remaining template reloads the page. When
                                // the list is empty, the selection is left unchanged.
                                mdcChsPrescriptionView1.cboChsPrescriptionType.SelectedIndex = 0;
                            }
                        }
                    }
                    if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
                    {
                        mpid = int.Parse(tvwMdcMoublePrescription.SelectedNode.Name);
                        if (moublePrescriptionBLL.Delete(mpid) > 0)
                        {
                            mdcPrescriptionView.cboPrescriptionType.Items.RemoveAt(tvwMdcMoublePrescription.SelectedNode.Index);
                            tvwMdcMoublePrescription.Nodes.Remove(tvwMdcMoublePrescription.SelectedNode);
                            if (mdcPrescriptionView.cboPrescriptionType.Items.Count > 0)
                            {
                                mdcPrescriptionView.cboPrescriptionType.SelectedIndex = 0;
                            }
                        }
                    }
                    if (tbcPrescription.SelectedTab.Name == "tbpItemPrescription")
                    {
                        mpid = int.Parse(tvwItemMoublePrescription.SelectedNode.Name);
                        if (moublePrescriptionBLL.Delete(mpid) > 0)
                        {
                            itemPrescriptionView1.cboPrescriptionType.Items.RemoveAt(tvwItemMoublePrescription.SelectedNode.Index);
                            tvwItemMoublePrescription.Nodes.Remove(tvwItemMoublePrescription.SelectedNode);
                            if (itemPrescriptionView1.cboPrescriptionType.Items.Count > 0)
                            {
                                itemPrescriptionView1.cboPrescriptionType.SelectedIndex = 0;
                            }
                        }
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

        #region 基础设置

        /// <summary>
        /// Opens the base-info dialog for the active template tab, using the selected node's text.
        /// The flag is true for the two standard pages and false for the traditional page. After
        /// the dialog closes, the matching base-info tree nodes are rebuilt. The patient tab only
        /// rebuilds its nodes and reloads the view, with no dialog.
        /// </summary>
        private void tsmBaseInfo_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm frm = null;
                switch (tbcPrescription.SelectedTab.Name)
                {
                    case "tbpMdcPrescription":
                        // With no node selected, nothing is opened; the return leaves the handler
                        // quietly.
                        if (tvwMdcMoublePrescription.SelectedNode == null)
                            return;
                        frm = new BaseInfoFrm(true, tvwMdcMoublePrescription.SelectedNode.Text);
                        // PercentComplete is subscribed for as long as the modal dialog runs, and
                        // the dialog is disposed right after ShowDialog returns.
                        frm.Completed += new BaseInfoFrm.CompleteHandler(PercentComplete);
                        frm.ShowDialog();
                        frm.Dispose();
                        // Rebuilding after the dialog picks up any base-info entries that were
                        // added or changed while it was open.
                        RefreshNode();
                        break;
                    case "tbpItemPrescription":
                        if (tvwItemMoublePrescription.SelectedNode == null)
                            return;
                        frm = new BaseInfoFrm(true, tvwItemMoublePrescription.SelectedNode.Text);
                        frm.Completed += new BaseInfoFrm.CompleteHandler(PercentComplete);
                        frm.ShowDialog();
                        frm.Dispose();
                        RefreshNode();
                        break;
                    case "tbpMdcChsPrescription":
                        if (tvwMdcChsMoublePrescription.SelectedNode == null)
                            return;
                        frm = new BaseInfoFrm(false, tvwMdcChsMoublePrescription.SelectedNode.Text);
                        frm.Completed += new BaseInfoFrm.CompleteHandler(PercentComplete);
                        frm.ShowDialog();
                        frm.Dispose();
                        RefreshNodeChs();
                        break;
                    case "tbpPatientInfo":
                        RefreshNodePatient();
                        patientInfoView1.InitLoad();
                        break;
                    case "tbpMedicalRecords":
                        break;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 中医处方模块

        /// <summary>
        /// Double-clicking a base-info entry copies its text into the prescription being edited. It
        /// does nothing while both the prescription and the group are in Browse mode. The parent
        /// node's text decides the target: memo text replaces the memo box, while a use way goes to
        /// the row held in useRoot.Tag or to the injection group in injRoot.Tag.
        /// </summary>
        private void tvwMdcMoublePrescription_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (mdcPrescriptionView.MdcPrescriptionModeState == ModeState.Browse && mdcPrescriptionView.MdcGroupModeState == ModeState.Browse)
                return;
            if (e.Node.Parent != null)
            {
                if (e.Node.Parent.Text == ROOT_MEMO)
                {
                    // The memo box is overwritten, not appended to. The traditional page's
                    // double-click handler appends instead.
                    mdcPrescriptionView.txtMemo.Text = e.Node.Text;
                }
                if (e.Node.Parent.Text == ROOT_USEWAY)
                {
                    // useRoot.Tag is whatever row last raised mdcPrescriptionRow1_Enter. If no row
                    // has entered yet, the cast gives null and the click is ignored.
                    MdcPrescriptionRow mdcPR = useRoot.Tag as MdcPrescriptionRow;
                    if (mdcPR != null)
                    {
                        mdcPR.UseWay = e.Node.Text;
                    }
                }
                if (e.Node.Parent.Text == ROOT_INJ_USEWAY)
                {
                    InjectionGroup ij = injRoot.Tag as InjectionGroup;
                    if (ij != null)
                    {
                        ij.UseWayGroup = e.Node.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Records the focused prescription row as the double-click target for use ways. It also
        /// expands only the use-way branch, so the tree shows the entries that apply to that row.
        /// </summary>
        private void mdcPrescriptionRow1_Enter(object sender, EventArgs e)
        {
            useRoot.Tag = sender;
            useRoot.ExpandAll();
            injRoot.Collapse();
            memoRoot.Collapse();
        }

        private void txtMemo_Enter(object sender, EventArgs e)
        {
            memoRoot.ExpandAll();
            useRoot.Collapse();
        }

        #endregion

        #region 病人信息模块

        /// <summary>
        /// Rebuilds the patient tree from scratch. A medical-record root gets one node per
        /// template, with the ID in Name. The same template array feeds the patient view's combo,
        /// displayed by Name. Then the work and occupation branches are appended, and the first
        /// template is selected when there is one.
        /// </summary>
        private void InitPatientNode()
        {

            TreeNode medicalNode = new TreeNode(ROOT_MEDICAL, 4, 4);
            medicalNode.Name = "MedicalRoot";
            // The tree is cleared before the root is added, so repeated calls never duplicate the
            // medical-record root.
            tvwPaientInfo.Nodes.Clear();
            tvwPaientInfo.Nodes.Add(medicalNode);
            medicalNode.Nodes.Clear();
            MoubleMedicalRecord[] mrs = moubleMedicalRecordBLL.ToMoubleMedicalRecord(moubleMedicalRecordBLL.Select());
            foreach (MoubleMedicalRecord mr in mrs)
            {
                TreeNode node = new TreeNode(mr.Name, 10, 0);
                node.Name = mr.ID.ToString();
                medicalNode.Nodes.Add(node);
            }

            this.patientInfoView1.cboMoubleMR.Items.Clear();
            this.patientInfoView1.cboMoubleMR.DisplayMember = "Name";
            this.patientInfoView1.cboMoubleMR.Items.AddRange(mrs);


            RefreshNodePatient();
            if (medicalNode.Nodes.Count > 0)
            {
                tvwPaientInfo.SelectedNode = medicalNode.Nodes[0];
            }
        }

        /// <summary>
        /// Removes the current work and occupation root nodes and rebuilds them from two base-info
        /// lists. Each DataRow's Name column becomes a child node's text. The new roots are added
        /// at the end of the tree, after the medical-record root.
        /// </summary>
        private void RefreshNodePatient()
        {
            tvwPaientInfo.Nodes.Remove(nodeWork);
            tvwPaientInfo.Nodes.Remove(nodeOccup);
            nodeWork = new TreeNode(ROOT_WORK, 5, 5);
            nodeWork.Name = "nodeWork";
            DataTable dtBaseInfo = baseInfoBLL.GetBaseInfos('C', "ZY");
            foreach (DataRow dr in dtBaseInfo.Rows)
            {
                string strName = dr["Name"].ToString();
                TreeNode node = new TreeNode(strName, 6, 0);
                nodeWork.Nodes.Add(node);
            }
            tvwPaientInfo.Nodes.Add(nodeWork);

            nodeOccup = new TreeNode(ROOT_OCCUP, 7, 7);
            nodeOccup.Name = "nodeOccup";
            dtBaseInfo = baseInfoBLL.GetBaseInfos('C', "GMS");
            foreach (DataRow dr in dtBaseInfo.Rows)
            {
                string strName = dr["Name"].ToString();
                TreeNode node = new TreeNode(strName, 8, 0);
                nodeOccup.Nodes.Add(node);
            }
            tvwPaientInfo.Nodes.Add(nodeOccup);
        }

        #endregion

        #region 中医处方模块第一版
        /// <summary>
        /// Loads every template of type 0 (the same code the create handler uses for the
        /// traditional tab) into a fresh ROOT_TEXT root. It then rebuilds the use-way and memo
        /// branches and fills the combo with the same array, in the same order as the tree
        /// children.
        /// </summary>
        private void InitChsNode()
        {
            TreeNode chsNode = new TreeNode(ROOT_TEXT, 1, 1);
            chsNode.Name = "nodeChsRoot";
            // The new root is filled before the tree is cleared, so a failing query throws before
            // the existing nodes are cleared.
            MoublePrescription[] mps = moublePrescriptionBLL.ToMoublePrescription(moublePrescriptionBLL.SelectType(0));
            foreach (MoublePrescription mp in mps)
            {
                TreeNode node = new TreeNode(mp.Name, 2, 0);
                node.Name = mp.ID.ToString();
                chsNode.Nodes.Add(node);
            }
            tvwMdcChsMoublePrescription.Nodes.Clear();
            tvwMdcChsMoublePrescription.Nodes.Add(chsNode);
            RefreshNodeChs();
            // The combo is filled after the tree and from the same array. Edit and delete depend
            // on this matching order to map node Index to item index.
            mdcChsPrescriptionView1.cboChsPrescriptionType.Items.Clear();
            mdcChsPrescriptionView1.cboChsPrescriptionType.DisplayMember = "Name";
            mdcChsPrescriptionView1.cboChsPrescriptionType.Items.AddRange(mps);

        }

        /// <summary>
        /// Removes the traditional page's use-way and memo roots and rebuilds them from two
        /// base-info lists, each DataRow's Name becoming a child node. The roots are appended after
        /// the template root. It also clears the clinical-diagnosis combo's items and text.
        /// </summary>
        private void RefreshNodeChs()
        {
            tvwMdcChsMoublePrescription.Nodes.Remove(useChsRoot);
            tvwMdcChsMoublePrescription.Nodes.Remove(memoChsRoot);
            useChsRoot = new TreeNode(ROOT_USEWAY_CHS, 11, 11);
            useChsRoot.Name = "nodeUseWayChs";
            DataTable dtBaseInfo = baseInfoBLL.GetBaseInfos('Z', "JF");
            foreach (DataRow dr in dtBaseInfo.Rows)
            {
                string strName = dr["Name"].ToString();
                TreeNode node = new TreeNode(strName, 12, 0);
                useChsRoot.Nodes.Add(node);
            }
            tvwMdcChsMoublePrescription.Nodes.Add(useChsRoot);

            memoChsRoot = new TreeNode(ROOT_MEMO, 9, 9);
            memoChsRoot.Name = "nodeMemoChs";
            dtBaseInfo = baseInfoBLL.GetBaseInfos('Z', "BZ");
            foreach (DataRow dr in dtBaseInfo.Rows)
            {
                string strName = dr["Name"].ToString();
                TreeNode node = new TreeNode(strName, 10, 0);
                memoChsRoot.Nodes.Add(node);
            }
            tvwMdcChsMoublePrescription.Nodes.Add(memoChsRoot);

            mdcChsPrescriptionView1.txtChsClinicalDiagnosis.Items.Clear();
            mdcChsPrescriptionView1.txtChsClinicalDiagnosis.Text = "";

        }

        /// <summary>
        /// Applies a template's colors to the traditional prescription view. The view and each
        /// prescription-row child take the background color. Text and combo boxes inside those
        /// rows, or placed directly on the view, take the font color.
        /// </summary>
        private void RefreshMoublePrescriptionChs(MoublePrescription selectMouble)
        {
            Color back = CommonTool.BackColorPrescription(selectMouble.BackColor);
            Color fore = CommonTool.FontColorPrescription(selectMouble.FontColor);
            mdcChsPrescriptionView1.BackColor = back;
            foreach (Control c in mdcChsPrescriptionView1.Controls)
            {
                // Full type names include a namespace, so a match returns a position above 0. For
                // example, IndexOf("TextBox") on "System.Windows.Forms.TextBox" returns 21, which
                // passes the > 0 test.
                if (c.GetType().ToString().IndexOf("MdcChsPrescriptionRow") > 0)
                {
                    c.BackColor = back;
                    // Only the direct children of a row are checked, one level deep. Controls
                    // nested further down keep their colors.
                    foreach (Control sub in c.Controls)
                    {
                        if (sub.GetType().ToString().IndexOf("TextBox") > 0 | (sub.GetType().ToString().IndexOf("ComboBox") > 0))
                        {
                            sub.ForeColor = fore;
                        }
                    }
                }
                else if (c.GetType().ToString().IndexOf("TextBox") > 0 | (c.GetType().ToString().IndexOf("ComboBox") > 0))
                {
                    c.ForeColor = fore;
                }
            }
        }
        #endregion

        #region 中医处方树右键,创建,编辑,删除第二版
        /// <summary>
        /// Same as the standard tree's right-click handler, but for the traditional tree. Edit and
        /// delete are enabled only for children of the ROOT_TEXT root, and the shared menu is shown
        /// at the cursor.
        /// </summary>
        private void tvwMdcChsMoublePrescription_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                tsmEditPrescription.Enabled = false;
                tsmDeletePrescription.Enabled = false;
                if (tvwMdcChsMoublePrescription.SelectedNode != null)
                {
                    if (tvwMdcChsMoublePrescription.SelectedNode.Parent != null)
                    {
                        if (tvwMdcChsMoublePrescription.SelectedNode.Parent.Text == ROOT_TEXT)
                        {
                            tsmEditPrescription.Enabled = true;
                            tsmDeletePrescription.Enabled = true;
                        }
                    }
                }
                cmdTreeView.Show(this, PointToClient(Cursor.Position));
            }
        }
        #endregion

        #region 中医模版处方模块
        /// <summary>
        /// Re-centres whichever picture box is visible in the panel after it resizes.
        /// </summary>
        private void splitContainer3_Panel2_Resize_1(object sender, EventArgs e)
        {
            if (picMdcFormulae.Visible)
            {
                SetAlignMid(spcChsMdc.Panel1, picMdcFormulae);
            }

            if (picMdcChsPrescription.Visible)
            {
                SetAlignMid(spcChsMdc.Panel1, picMdcChsPrescription);
            }
        }

        /// <summary>
        /// Stores the focused traditional prescription row in useChsRoot.Tag so a double-clicked
        /// use way is applied to it. It also expands the use-way branch and collapses the memo
        /// branch.
        /// </summary>
        private void mdcChsPrescriptionRow1_Enter(object sender, EventArgs e)
        {
            useChsRoot.Tag = sender;
            useChsRoot.ExpandAll();
            memoChsRoot.Collapse();
        }

        private void txtChsMemo_Enter(object sender, EventArgs e)
        {
            memoChsRoot.ExpandAll();
            useChsRoot.Collapse();
        }

        /// <summary>
        /// Switching to the formula tab sizes the formula picture box to the formula control's
        /// size, centres it, shows it instead of the prescription picture box, and disables every
        /// new, save, preview, print, create and copy command. Any other tab reverses each of these
        /// settings.
        /// </summary>
        private void tbcChsMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbcChsMdc.SelectedTab.Name == "tbcChsFormulae")
            {
                picMdcFormulae.Width = chsMdcFormulae1.GetWidth();
                picMdcFormulae.Height = chsMdcFormulae1.GetHeight();
                SetAlignMid(spcChsMdc.Panel1, picMdcFormulae);
                picMdcChsPrescription.Visible = false;
                picMdcFormulae.Visible = true;
                tsbNew.Enabled = false;
                tsbDelay.Enabled = false;
                tsbSave.Enabled = false;
                tsbPreview.Enabled = false;
                tsbPrint.Enabled = false;
                tsmiNew.Enabled = false;
                tsmiDelay.Enabled = false;
                tsmiSave.Enabled = false;
                tsmiPreview.Enabled = false;
                tsmiPrint.Enabled = false;
                tsmiCreate.Enabled = false;
                tsmCopyF.Enabled = false;
                tsmCopyMdc.Enabled = false;
            }
            else
            {
                SetAlignMid(spcChsMdc.Panel1, picMdcChsPrescription);
                picMdcChsPrescription.Visible = true;
                picMdcFormulae.Visible = false;
                tsbNew.Enabled = true;
                tsbDelay.Enabled = true;
                tsbSave.Enabled = true;
                tsbPreview.Enabled = true;
                tsbPrint.Enabled = true;
                tsmiNew.Enabled = true;
                tsmiDelay.Enabled = true;
                tsmiSave.Enabled = true;
                tsmiPreview.Enabled = true;
                tsmiPrint.Enabled = true;
                tsmiCreate.Enabled = true;
                tsmCopyF.Enabled = true;
                tsmCopyMdc.Enabled = true;
            }
        }
        #endregion

        #region 目录增删改
        /// <summary>
        /// Adds a directory under the selected node. When tbpMdcPrescription is the active tab, it
        /// uses the formula tree with a true flag; otherwise it uses the traditional formula tree
        /// with a false flag. The node built by the dialog is attached only when the dialog is
        /// confirmed with OK.
        /// </summary>
        private void tsmAddDir_Click(object sender, EventArgs e)
        {
            try
            {
                frmCreateChsDir frm = null;
                if (tbcPrescription.SelectedTab == tbpMdcPrescription)
                {
                    frm = new frmCreateChsDir(tvwFormulae.SelectedNode, true);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        tvwFormulae.SelectedNode.Nodes.Add(frm.TreeNodeNew);
                    }
                    frm.Dispose();
                }
                else
                {
                    frm = new frmCreateChsDir(tvwChsFormulae.SelectedNode, false);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        tvwChsFormulae.SelectedNode.Nodes.Add(frm.TreeNodeNew);
                    }
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Passes the selected directory's Name and its parent's text to the dialog. On OK only the
        /// node's displayed text is updated, and the node stays in place.
        /// </summary>
        private void tsmEditDir_Click(object sender, EventArgs e)
        {
            try
            {
                frmCreateChsDir frm = null;
                if (tbcPrescription.SelectedTab == tbpMdcPrescription)
                {
                    frm = new frmCreateChsDir(tvwFormulae.SelectedNode.Name, tvwFormulae.SelectedNode.Parent.Text, true);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        tvwFormulae.SelectedNode.Text = frm.TreeNodeNew.Text;
                    }
                    frm.Dispose();
                }
                else
                {
                    frm = new frmCreateChsDir(tvwChsFormulae.SelectedNode.Name, tvwChsFormulae.SelectedNode.Parent.Text, false);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        tvwChsFormulae.SelectedNode.Text = frm.TreeNodeNew.Text;
                    }
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //删除子节点
        private void Delete(TreeNode node)
        {
            //若有子节点，则把子节点递归删除
            foreach (TreeNode var in node.Nodes)
            {
                // Recursion first, so children are handled before their parent (post-order). The
                // loop only calls the database and never changes node.Nodes, so enumerating the
                // collection stays valid.
                Delete(var);
            }

            //反向回溯，先删子节点（反向）所引导的内容，最后删除其父亲节点
            if (tbcPrescription.SelectedTab == tbpMdcPrescription)//中医
            {
                // On the tbpMdcPrescription tab, every node in the subtree is treated as a
                // directory and deleted by the ID parsed from its Name.
                dirFormulaeBLL.Delete(int.Parse(node.Name));
            }
            else//中医模板，删除节点
            {
                // A new BLL instance is created for each visited node.
                ChsFormulaeBLL chsFormulaeBLL = new ChsFormulaeBLL();
                if (node.Tag != null)
                {
                  // A node with a Tag is a formula, so its record is updated with 0 using the
                  // Tag's ID rather than deleted. A node without a Tag is a directory and is
                  // deleted by Name. For example, for directory "3" holding formula Tag 17, the
                  // calls are Update(17, 0) and then Delete(3).
                  chsFormulaeBLL.Update(Convert.ToInt32(node.Tag),0);
                }
                else
                {
                    dirChsFormulaeBLL.Delete(int.Parse(node.Name));
                }
                
            }
        }

        /// <summary>
        /// Post-order removal of the records behind a medical-record directory subtree. It works
        /// the same way as Delete, and the tree nodes themselves are left in place.
        /// </summary>
        private void DeleteMR(TreeNode node)
        {
            //若有子节点，则把子节点递归删除
            foreach (TreeNode var in node.Nodes)
            {
                DeleteMR( var);
            }
            string strID;

            //反向回溯，先删子节点（反向）所引导的内容，最后删除其父亲节点
            if (node.Tag != null)//中医子节点
            {
                // Field nodes carry a "C_" prefix in their Name. For example, "C_42" becomes "42",
                // which is passed on as a string.
                strID = node.Name.Replace("C_", "");
                medicalRecordFieldBLL.Delete(strID);
            }
            else//中医父节点目录
            {
                dirMedicalRecordsBLL.Delete(int.Parse(node.Name));
            }
        }

        /// <summary>
        /// Post-order walk over a template-directory subtree. Only nodes without a Tag
        /// (directories) are deleted by their numeric Name, and tagged nodes are skipped.
        /// </summary>
        private void DeleteMM(TreeNode node)
        {
            //若有子节点，则把子节点递归删除
            foreach (TreeNode var in node.Nodes)
            {
                DeleteMM(var);
            }

            //反向回溯，先删子节点（反向）所引导的内容，最后删除其父亲节点
            if (node.Tag == null)//父节点目录
            {
                dirMedicalMoubleBLL.Delete(int.Parse(node.Name));
            }
        }

        #endregion

        #region TreeView 右键的组
        //双击新增项目（中医药,成药）
        private void tvwMdcChsMoublePrescription_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-clicking a base-info entry fills the traditional prescription, in any mode
            // except Browse. A memo entry is appended to the memo box, a use way is applied to the
            // row stored in useChsRoot.Tag, and an entry under ADDCUT_MDC adds a formula.
            if (mdcChsPrescriptionView1.MdcChsPrescriptionModeState == ModeState.Browse)
                return;
            if (e.Node.Parent != null)
            {
                if (e.Node.Parent.Text == ROOT_MEMO)
                {
                    if (string.IsNullOrEmpty(mdcChsPrescriptionView1.txtChsMemo.Text))
                    {
                        mdcChsPrescriptionView1.txtChsMemo.Text = e.Node.Text;
                    }
                    else
                    {
                        // A full-width semicolon separates appended memos. For example, "A"
                        // followed by a double-click on "B" gives "A；B".
                        mdcChsPrescriptionView1.txtChsMemo.Text += "；" + e.Node.Text;
                    }
                }
                if (e.Node.Parent.Text == ROOT_USEWAY_CHS)
                {
                    MdcChsPrescriptionRow mdcPR = useChsRoot.Tag as MdcChsPrescriptionRow;
                    if (mdcPR != null)
                    {
                        mdcPR.UseWay = e.Node.Text;
                    }
                }
                // This branch is matched on the parent's Name, not its Text. For example, the node
                // name "ADD_5" becomes "5" and then 5, which is passed to AddCutFormulae.
                if(e.Node.Parent.Name == ADDCUT_MDC) {
                    string num = e.Node.Name.Replace("ADD_", "");
                    mdcChsPrescriptionView1.AddCutFormulae(Converter.StrToInt(num));
                }
            }
        }
        //重载事件（中医药,成药）
        private void tvwMdcChsMoublePrescription_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting a template node fills the template combo only while a new prescription is
            // being written. In other modes, selection leaves the combo alone.
            if (e.Node.Parent != null)
            {
                if (e.Node.Parent.Text == ROOT_TEXT)
                {
                    if (mdcChsPrescriptionView1.MdcChsPrescriptionModeState == ModeState.New)
                    {
                        // When the text matches an item, setting it moves the combo's selection to
                        // that template.
                        mdcChsPrescriptionView1.cboChsPrescriptionType.Text = e.Node.Text;
                    }

                }
            }
        }

        //中医药,成药模板重载
        private void cboChsPrescriptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Order of steps: recolor the view for the chosen template, select its tree node,
                // then store it as the current template.
                MoublePrescription mp = mdcChsPrescriptionView1.cboChsPrescriptionType.SelectedItem as MoublePrescription;

                RefreshMoublePrescriptionChs(mp);
                FindNode(tvwMdcChsMoublePrescription, mp.Name);
                CurMoublePrescription = mp;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #endregion
    }
}
