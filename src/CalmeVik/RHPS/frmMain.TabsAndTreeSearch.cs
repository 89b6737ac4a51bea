/*
 * Event handlers for the main form's prescription, patient-record and template areas, plus a text
 * search over the formula tree tvwChsFormulae. The search pairs FindNode and FindParet walk that
 * tree in pre-order, starting just after the selected node: first into the first child, then to
 * the next sibling, then climbing to the nearest ancestor that has a next sibling. One overload
 * pair matches by substring of the node text, and the other matches by exact text plus a string
 * Tag id. Right-click handlers enable context-menu items according to whether the selected node is
 * a root, a directory (null Tag) or an item (non-null Tag). The menu handlers open dialogs and
 * then update tree nodes, combo box items and business-layer records in step. Double-click
 * handlers copy node text or tooltip text into the patient and medical-record editors unless those
 * editors are in read mode, and many handlers report any exception in a message box instead of
 * letting it escape the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.Ctrl;
using CalmeVik.RHPS.Common;

using OnLineUpdate;
using Microsoft.Win32;

namespace CalmeVik.RHPS
{
    public partial class frmMain : Form
    {
        #region 处方处理窗口

        /// <summary>
        /// 重新刷新当前处方信息列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbcPrescriptionData_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the today tab triggers a reload, so switching to any other tab leaves its
                // data as it was; a failure in RefreshGrid is shown in a message box rather than
                // thrown out of the event.
                if (tbcPrescriptionData.SelectedTab == tbpTodayMdc)
                {
                    RefreshGrid();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 按下回车键光标到年龄输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboNation_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves the caret to the age box; every other key keeps its normal behaviour in
            // the combo box.
            if (e.KeyCode == Keys.Enter)
            {
                txtAge.Focus();
            }
        }

        /// <summary>
        /// 判断是否是选中按钮，并将其它精确输入框清空禁用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoChsDir_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled follows the radio state, and the text is cleared on both check and uncheck,
            // so switching search mode empties the box of the mode being left and also the box of
            // the mode being entered.
            this.txtChsFormulaeDir.Enabled = rdoChsDir.Checked;
            this.txtChsFormulaeDir.Text = "";
        }

        /// <summary>
        /// 判断是否是选中按钮，并将其它精确输入框清空禁用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoChsFunction_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the directory radio button: the box is enabled only while its mode is
            // checked, and it is emptied on every change.
            this.txtChsFormulaeFunction.Enabled = rdoChsFunction.Checked;
            this.txtChsFormulaeFunction.Text = "";
        }

        /// <summary>
        /// Continues a pre-order search once selectNode has no children and no next sibling. It
        /// tries the parent's next sibling, first testing that node's own text and then searching
        /// onward through FindNode; failing that it tries the grandparent's next sibling, or else
        /// recurses on the parent to climb further. Matching is by substring: Text.IndexOf(name)
        /// &gt; -1. Example: with Root &gt; A &gt; (A1, A2) and B a sibling of A, starting at A2
        /// and searching "B", A's NextNode is B, whose text contains "B", so B is returned.
        /// </summary>
        private TreeNode FindParet(TreeNode selectNode, string name)
        {
            TreeNode myNode = null;
            if (selectNode.Parent != null)
            {
                if (selectNode.Parent.NextNode != null)
                {
                    if (selectNode.Parent.NextNode.Text.IndexOf(name) > -1)
                    {
                        return selectNode.Parent.NextNode;
                    }
                    // FindNode continues from that sibling into its children and later siblings,
                    // and climbs again when they run out, so this one call covers the rest of the
                    // tree after this point.
                    myNode = FindNode(selectNode.Parent.NextNode, name);
                    if (myNode != null)
                    {
                        return myNode;
                    }
                }
                else
                {
                    // The parent is the last of its siblings, so the search has to look one level
                    // higher.
                    if (selectNode.Parent.Parent != null)
                    {
                        if (selectNode.Parent.Parent.NextNode != null)
                        {
                            if (selectNode.Parent.Parent.NextNode.Text.IndexOf(name) > -1)
                            {
                                return selectNode.Parent.Parent.NextNode;
                            }
                            myNode = FindNode(selectNode.Parent.Parent.NextNode, name);
                        }
                        else
                        {
                            // The grandparent has no next sibling either; recursing on the parent
                            // repeats the same climb one level up.
                            myNode = FindParet(selectNode.Parent, name);
                        }

                        if (myNode != null)
                        {
                            return myNode;
                        }
                    }
                    else
                    {
                        // The parent is a top-level node with no next sibling: recursing on it
                        // meets a null Parent and returns null, which ends the search.
                        myNode = FindParet(selectNode.Parent, name);
                        if (myNode != null)
                        {
                            return myNode;
                        }
                    }
                }
            }
            // Null when this climb found no match, including when selectNode is itself a top-level
            // node and there is nothing above it to try.
            return null;
        }

        /// <summary>
        /// Returns the first node after selectNode in pre-order whose Text contains name. It never
        /// tests selectNode itself, which is what lets repeated calls from the current selection
        /// step on to the next match. The order is: first child, else next sibling, else climb
        /// through FindParet, and each candidate's text is tested before the search recurses from
        /// it. A null selectNode throws NullReferenceException, which btnNextFind_Click catches and
        /// reports.
        /// </summary>
        private TreeNode FindNode(TreeNode selectNode, string name)
        {
            TreeNode myNode = null;
            if (selectNode.FirstNode != null)
            {
                if (selectNode.FirstNode.Text.IndexOf(name) > -1)
                {
                    return selectNode.FirstNode;
                }
                // Descending from the first child also covers its siblings and, through FindParet,
                // the nodes after this subtree, so a null here means nothing further matched.
                myNode = FindNode(selectNode.FirstNode, name);
                if (myNode != null)
                {
                    return myNode;
                }
            }
            else if (selectNode.NextNode != null)
            {
                if (selectNode.NextNode.Text.IndexOf(name) > -1)
                {
                    return selectNode.NextNode;
                }
                myNode = FindNode(selectNode.NextNode, name);
                if (myNode != null)
                {
                    return myNode;
                }
            }
            else
            {
                // A leaf that is the last of its siblings: the search must go up to find the next
                // node in order.
                myNode = FindParet(selectNode, name);
                if (myNode != null)
                {
                    return myNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Same climb as the name-only FindParet, but a candidate reached by climbing matches on
        /// Tag alone. id.Equals(Tag) is true only when Tag is a string equal to id. The name is
        /// passed on to FindNode, which requires both the name and the id to match.
        /// </summary>
        private TreeNode FindParet(TreeNode selectNode, string name, string id)
        {
            TreeNode myNode = null;
            if (selectNode.Parent != null)
            {
                if (selectNode.Parent.NextNode != null)
                {
                    if (id.Equals(selectNode.Parent.NextNode.Tag))
                    {
                        return selectNode.Parent.NextNode;
                    }
                    myNode = FindNode(selectNode.Parent.NextNode, name, id);
                    if (myNode != null)
                    {
                        return myNode;
                    }
                }
                else
                {
                    if (selectNode.Parent.Parent != null)
                    {
                        if (selectNode.Parent.Parent.NextNode != null)
                        {
                            if (id.Equals(selectNode.Parent.Parent.NextNode.Tag))
                            {
                                return selectNode.Parent.Parent.NextNode;
                            }
                            myNode = FindNode(selectNode.Parent.Parent.NextNode, name, id);
                        }
                        else
                        {
                            myNode = FindParet(selectNode.Parent, name, id);
                        }

                        if (myNode != null)
                        {
                            return myNode;
                        }
                    }
                    else
                    {
                        myNode = FindParet(selectNode.Parent, name, id);
                        if (myNode != null)
                        {
                            return myNode;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Exact-match variant used to locate a row returned by the database. A candidate matches
        /// when its Text equals name and its Tag is a string equal to id, and the non-short-circuit
        /// &amp; evaluates both tests every time. The traversal order is the same as in the
        /// name-only FindNode. Example: name "X" and id "12" match a node with Text "X" and Tag
        /// "12", but not a node whose Tag is the integer 12.
        /// </summary>
        private TreeNode FindNode(TreeNode selectNode, string name, string id)
        {
            TreeNode myNode = null;
            if (selectNode.FirstNode != null)
            {
                if (selectNode.FirstNode.Text.Equals(name) & id.Equals(selectNode.FirstNode.Tag))
                {
                    return selectNode.FirstNode;
                }
                myNode = FindNode(selectNode.FirstNode, name, id);
                if (myNode != null)
                {
                    return myNode;
                }
            }
            else if (selectNode.NextNode != null)
            {
                if (selectNode.NextNode.Text.Equals(name) & id.Equals(selectNode.NextNode.Tag))
                {
                    return selectNode.NextNode;
                }
                myNode = FindNode(selectNode.NextNode, name, id);
                if (myNode != null)
                {
                    return myNode;
                }
            }
            else
            {
                myNode = FindParet(selectNode, name, id);
                if (myNode != null)
                {
                    return myNode;
                }
            }
            return null;
        }

        /// <summary>
        /// 查找下一个或上一个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextFind_Click(object sender, EventArgs e)
        {
            // There are two search modes, and each runs only when its radio button is checked and
            // its box is not empty.
            TreeNode myNode = null;

            try
            {
                // Directory mode is a substring search from the current selection, so each click
                // moves on to the next match in tree order.
                if (rdoChsDir.Checked)
                {
                    if (string.IsNullOrEmpty(txtChsFormulaeDir.Text))
                    {
                        return;
                    }

                    myNode = FindNode(tvwChsFormulae.SelectedNode, txtChsFormulaeDir.Text);

                    // With no further match, the end is reported and the selection returns to the
                    // first root, so the next click starts again from there. Nodes[0] itself is
                    // never tested, because the search begins after the start node.
                    if (myNode == null)
                    {
                        MessageBox.Show("查找完毕！", "完毕", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tvwChsFormulae.SelectedNode = tvwChsFormulae.Nodes[0];
                    }
                    else
                    {
                        tvwChsFormulae.SelectedNode = myNode;
                        // Expand shows the found node's children under the new selection.
                        myNode.Expand();
                    }
                }// end if (rdoChsDir.Checked)

                if (rdoChsFunction.Checked)
                {
                    if (string.IsNullOrEmpty(txtChsFormulaeFunction.Text))
                    {
                        return;
                    }

                    // The selected node's string Tag serves as the parent id for the database
                    // query; an empty or non-string Tag is replaced with "0".
                    string parentID = tvwChsFormulae.SelectedNode.Tag as string;

                    if (string.IsNullOrEmpty(parentID))
                    {
                        parentID = "0";
                    }

                    // FindChsFormulae does the matching in the database; the tree is then searched
                    // only to select the node that belongs to the returned row.
                    DataTable dt = chsFormulaeBLL.FindChsFormulae(parentID, txtChsFormulaeFunction.Text);

                    // Only a single hit is located in the tree; zero rows and several rows both
                    // lead to the finished message. Example: one row with Name "X" and ID "7"
                    // searches from Nodes[0] for a node with Text "X" and Tag "7".
                    if (dt.Rows.Count == 1)
                    {
                        myNode = FindNode(tvwChsFormulae.Nodes[0], dt.Rows[0]["Name"].ToString(), dt.Rows[0]["ID"].ToString());

                        // If the row's node is not in the tree, the selection stays as it is and
                        // no message is shown.
                        if (myNode != null)
                        {
                            tvwChsFormulae.SelectedNode = myNode;
                            myNode.Expand();
                        }
                    }
                    else
                    {
                        MessageBox.Show("查找完毕！", "完毕", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tvwChsFormulae.SelectedNode = tvwChsFormulae.Nodes[0];
                    }
                }// end if (rdoChsFunction.Checked)
            }
            catch (Exception ex)
            {
                // Any exception is reported here, including a null SelectedNode or reading
                // Nodes[0] from an empty tree.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 直接按回车进行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsFormulaeDir_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same search as the button; the handler ignores sender and e, so
                // nulls are passed.
                btnNextFind_Click(null, null);
            }
        }

        /// <summary>
        /// 直接按回车进行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsFormulaeFunction_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the function box starts the same search; the radio button state decides
                // which mode actually runs.
                btnNextFind_Click(null, null);
            }
        }

        #endregion

        #region 病人记录处理

        private void tbpPatientInfo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 面板大小改变时居中显示图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer3_Panel2_Resize_2(object sender, EventArgs e)
        {
            try
            {
                // SetAlignMid recentres the patient picture in its panel after each resize.
                SetAlignMid(spcPatientInfo.Panel1, picPatientInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 面板大小改变时居中显示图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer3_Panel2_Resize_3(object sender, EventArgs e)
        {
            try
            {
                // Same recentring for the medical-record picture and its panel.
                SetAlignMid(spcMedicalRecords.Panel1, picMedicalRecords);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Expands the chosen root group fully and collapses the other one, so after a call with
        /// either root only that root's group is open; any other item leaves both groups as they
        /// are.
        /// </summary>
        private void PatientItemEnter(string item)
        {
            switch (item)
            {
                case ROOT_WORK:
                    nodeWork.ExpandAll();
                    nodeOccup.Collapse();
                    break;
                case ROOT_OCCUP:
                    nodeWork.Collapse();
                    nodeOccup.ExpandAll();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 查看某个指定的就诊信息
        /// </summary>
        /// <param name="pid">病人编号</param>
        /// <param name="mid">就诊编号</param>
        /// <param name="rType">就诊类型</param>
        private void SelectMedicalRecord(string pid, string mid, string rType)
        {
            // Shows the medical-record tab and opens the editor. Doctor and subject are filled
            // from the saved settings only while they are still empty, so values already present
            // are kept.
            try
            {
                tbcPrescription.SelectedTab = tbpMedicalRecords;

                medicalRecordsEdit1.Open();

                if (string.IsNullOrEmpty(medicalRecordsEdit1.IDoctor))
                {
                    medicalRecordsEdit1.IDoctor = Properties.Settings.Default.MRDoctor;
                }

                if (string.IsNullOrEmpty(medicalRecordsEdit1.ISubject))
                {
                    medicalRecordsEdit1.ISubject = Properties.Settings.Default.SubjectTypeMR;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 单击病人记录的某个参数，将内容赋值到编辑病历的显示控件中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwPaientInfo_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Nothing is written while the patient view is read-only.
            if (patientInfoView1.State == CalmeVik.RHPS.Ctrl.ModeState.Read) return;

            // Only nodes that have a parent are used; double-clicking a top-level node does
            // nothing.
            if (e.Node.Parent != null)
            {    // 列出的不是顶部的目录树
                if (e.Node.Parent.Text == ROOT_WORK)
                {    // 输入病人职业信息
                    // The occupation is replaced rather than appended, so only one value is kept.
                    patientInfoView1.PatientOccupation = e.Node.Text;
                }
                else if (e.Node.Parent.Text == ROOT_OCCUP)
                {    // 输入病人过敏史内容
                    // The placeholder "无" or an empty value is replaced; otherwise the new entry
                    // is appended after a full-width comma. Example: a history of "A" followed by
                    // a double-click on "B" gives "A，B".
                    if (patientInfoView1.PatientAllergiesHistory.Equals("无") | string.IsNullOrEmpty(patientInfoView1.PatientAllergiesHistory))
                    {
                        patientInfoView1.PatientAllergiesHistory = e.Node.Text;
                    }
                    else
                    {
                        patientInfoView1.PatientAllergiesHistory += "，" + e.Node.Text;
                    }
                }
            }
        }

        /// <summary>
        /// 右键显示菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwMedicalRecords_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-click rebuilds the menu state from scratch: all six items are disabled first,
            // so any path below that enables nothing leaves them off.
            if (e.Button == MouseButtons.Right)
            {
                this.tsmDirMR.Enabled = false;
                this.tsmEditDirMR.Enabled = false;
                this.tsmDeleteDirMR.Enabled = false;

                this.tsmAddItem.Enabled = false;
                this.tsmEditItem.Enabled = false;
                this.tsmDeleteItem.Enabled = false;

                // With no selection every item stays disabled, but the menu is still shown.
                if (tvwMedicalRecords.SelectedNode != null)
                {
                    // Root node: only a new directory or a new item can be added under it.
                    if (tvwMedicalRecords.SelectedNode.Parent == null)
                    {
                        this.tsmDirMR.Enabled = true;
                        this.tsmAddItem.Enabled = true;
                    }
                    else
                    {
                        // A null Tag marks a directory and a non-null Tag marks an item.
                        // tsmEditItem_Click copies Tag from the dialog's node, which decides how
                        // that node is treated here afterwards.
                        if (tvwMedicalRecords.SelectedNode.Tag == null)
                        {
                            this.tsmDirMR.Enabled = true;
                            this.tsmEditDirMR.Enabled = true;
                            this.tsmDeleteDirMR.Enabled = true;
                            this.tsmAddItem.Enabled = true;
                        }
                        else
                        {
                            this.tsmEditItem.Enabled = true;
                            this.tsmDeleteItem.Enabled = true;
                        }
                    }
                }

                // PointToClient converts the screen mouse position into form coordinates, because
                // the menu is shown relative to this form.
                this.cmdTVMedicalRecord.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// 添加新目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDirMR_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog after it closes, and the new node is added
                // under the selected node only on OK. A null selection throws when the node is
                // added, and the catch reports it.
                using (frmCreateMedicalRecordDir frmDir = new frmCreateMedicalRecordDir(tvwMedicalRecords.SelectedNode))
                if (frmDir.ShowDialog() == DialogResult.OK)
                {
                    tvwMedicalRecords.SelectedNode.Nodes.Add(frmDir.TreeNodeNew);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 编辑目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmEditDirMR_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog receives the node's Name and its parent's text, and only the node's
                // Text is updated afterwards. A top-level selection has no Parent and throws,
                // which the catch reports.
                frmCreateMedicalRecordDir frmEditDir = new frmCreateMedicalRecordDir(tvwMedicalRecords.SelectedNode.Name, tvwMedicalRecords.SelectedNode.Parent.Text);
                if (frmEditDir.ShowDialog() == DialogResult.OK)
                {
                    tvwMedicalRecords.SelectedNode.Text = frmEditDir.TreeNodeNew.Text;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDeleteDirMR_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt warns that every item under the directory is deleted along with it.
                if (MessageBox.Show(string.Format("删除目录后，所属[ {0} ]目录的所有参数内容都删除。\n确定删除吗？", tvwMedicalRecords.SelectedNode.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // DeleteMR receives the node while it and its children are still in the tree.
                    // The node is detached from the view only afterwards, and not at all if
                    // DeleteMR throws.
                    DeleteMR(tvwMedicalRecords.SelectedNode);
                    tvwMedicalRecords.Nodes.Remove(tvwMedicalRecords.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 添加新参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmAddItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog receives the selected root or directory node; on OK its new node is
                // added beneath that node.
                frmCreateFields frmField = new frmCreateFields(tvwMedicalRecords.SelectedNode);

                if (frmField.ShowDialog() == DialogResult.OK)
                {
                    tvwMedicalRecords.SelectedNode.Nodes.Add(frmField.TreeNodeNew);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 编辑参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmEditItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Text, tooltip and Tag are all copied from the dialog's node. The tooltip is the
                // text that a double-click inserts into the record, and the Tag decides the
                // right-click menu for this node.
                frmCreateFields frmField = new frmCreateFields(tvwMedicalRecords.SelectedNode.Name, tvwMedicalRecords.SelectedNode.Parent.Text);

                if (frmField.ShowDialog() == DialogResult.OK)
                {
                    tvwMedicalRecords.SelectedNode.Text = frmField.TreeNodeNew.Text;
                    tvwMedicalRecords.SelectedNode.ToolTipText = frmField.TreeNodeNew.ToolTipText;
                    tvwMedicalRecords.SelectedNode.Tag = frmField.TreeNodeNew.Tag;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 双击鼠标进行输入操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwMedicalRecords_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Nothing is inserted while the record editor is read-only.
            if (medicalRecordsEdit1.State == CalmeVik.RHPS.Ctrl.ModeState.Read) return;

            // FullPath joins the node texts from the root, and it is split here on backslash, so
            // arr[0] is the root's text and chooses the record field. Example: a node under the
            // root "主诉" has a FullPath starting "主诉\", so its tooltip is appended to
            // IChiefComplaint.
            string[] arr = e.Node.FullPath.Split('\\');

            switch (arr[0])
            {
                case "主诉":
                    medicalRecordsEdit1.IChiefComplaint += e.Node.ToolTipText;
                    break;
                case "现病史":
                    medicalRecordsEdit1.IPresentIllnessHistory += e.Node.ToolTipText;
                    break;
                case "既往史":
                    // For the history fields the placeholder "无" is replaced by the first
                    // insertion instead of being appended to; the other fields always append. No
                    // separator is added between insertions.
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
                case "辅助检查":
                    medicalRecordsEdit1.ILaboratoryFindings += e.Node.ToolTipText;
                    break;
                case "治疗意见":
                    medicalRecordsEdit1.ITherapeuticObservations += e.Node.ToolTipText;
                    break;
                // Roots with any other text insert nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// 删除参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDeleteItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The null check comes first so the prompt is never built for a missing selection;
                // the prompt shows the item's name and its tooltip content.
                if (tvwMedicalRecords.SelectedNode != null && MessageBox.Show(string.Format("确定删除[{0}]参数内容吗？\n[内容]\n{1}", tvwMedicalRecords.SelectedNode.Text, tvwMedicalRecords.SelectedNode.ToolTipText), "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The node Name carries the field key behind a "C_" prefix, and Replace
                    // removes every occurrence of it. Example: "C_25" becomes "25".
                    string strField = tvwMedicalRecords.SelectedNode.Name.Replace("C_", "");
                    // The record is deleted through the business layer before the node is removed,
                    // so a failed delete leaves the node in the tree.
                    medicalRecordFieldBLL.Delete(strField);
                    tvwMedicalRecords.Nodes.Remove(tvwMedicalRecords.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 刷新参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmRefreshMR_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the medical-record tree through InitNodeMedicalRecord; a failure is
                // reported in a message box, not thrown.
                InitNodeMedicalRecord();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 处理伸缩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void tvwMedicalRecords_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Image indices 2 and 3 are swapped so the icon follows the expanded state; nodes that
            // use any other index keep their icon.
            if (e.Node.SelectedImageIndex == 3)
            {
                e.Node.ImageIndex = 2;
                e.Node.SelectedImageIndex = 2;
            }
        }

        /// <summary>
        /// 处理伸缩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwMedicalRecords_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Mirror of the collapse handler: index 2 becomes 3 on expand.
            if (e.Node.SelectedImageIndex == 2)
            {
                e.Node.ImageIndex = 3;
                e.Node.SelectedImageIndex = 3;
            }
        }

        #endregion

        #region 中西药处方处理

        /// <summary>
        /// 新建处方
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Clearing and switching to edit mode happen only after Yes; No leaves the current
            // prescription displayed.
            if (MessageBox.Show("是否还继续新建处方？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ClearMedicine();
                ModeEditMdc();
                this.btnAdd.Tag = "true";
                mdcPrescriptionRow1.Focus();
            }
        }

        /// <summary>
        /// 删除当前处方
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否删除当前处方？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // With the multi-machine setting, the GPrescriptionMedicineBLL and
                // GPrescriptionInfoBLL records for the id in lblID are deleted first, then the
                // local ones. In both cases the medicine rows go before the prescription info row.
                if (Config.ConnectVer.Equals("多机版本"))
                {
                    CalmeVik.RHPS.BLL.GPrescriptionMedicineBLL gpmBLL = new CalmeVik.RHPS.BLL.GPrescriptionMedicineBLL();
                    gpmBLL.Delete(lblID.Text);
                    new CalmeVik.RHPS.BLL.GPrescriptionInfoBLL().Delete(lblID.Text);
                }
                CalmeVik.RHPS.BLL.PrescriptionMedicineBLL pmBLL = new BLL.PrescriptionMedicineBLL();

                pmBLL.Delete(lblID.Text);
                prescriptionInfoBLL.Delete(lblID.Text);

                ClearMedicine();
                // Open reloads the prescription page; a result below 1 disables the delete button.
                if (pagePrescription1.Open() < 1)
                {
                    btnDelete.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 新建中药处方
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddChs_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否还继续新建处方？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ClearMedicineChs();
                ModeEditMdcChs();
                this.btnAddChs.Tag = "true";
                mdcChsPrescriptionRow1.Focus();
            }
        }

        /// <summary>
        /// 删除当前的中医处方
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteChs_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否删除当前处方？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Same order as the Western-medicine delete, using lblChsID and the
                // Chinese-medicine business classes.
                if (Config.ConnectVer.Equals("多机版本"))
                {
                    CalmeVik.RHPS.BLL.GPrescriptionChineseMedicineBLL gpcmBLL = new CalmeVik.RHPS.BLL.GPrescriptionChineseMedicineBLL();
                    gpcmBLL.Delete(lblChsID.Text);
                    new CalmeVik.RHPS.BLL.GPrescriptionInfoBLL().Delete(lblChsID.Text);
                }
                CalmeVik.RHPS.BLL.PrescriptionChineseMedicineBLL pcmBLL = new BLL.PrescriptionChineseMedicineBLL();

                pcmBLL.Delete(lblChsID.Text);
                prescriptionInfoBLL.Delete(lblChsID.Text);

                ClearMedicineChs();
                // A result below 1 from reopening the Chinese prescription page disables its
                // delete button.
                if (pagePrescription2.Open() < 1)
                {
                    btnDeleteChs.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 查找病人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFindP_Click(object sender, EventArgs e)
        {
            try
            {
                CalmeVik.RHPS.BLL.PrescriptionInfoBLL bll = new BLL.PrescriptionInfoBLL();
                // Both date bounds are today's date as yyyy-MM-dd, so the history query covers
                // only today, filtered by the name box.
                dgvToday.DataSource = bll.GetPrescriptionInfoHistory(txtFindPName.Text, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                lblTodayMsg.Text = string.Format("找到 {0} 个", dgvToday.RowCount);

                // Exactly one hit is opened at once through the grid's double-click handler; zero
                // or several hits only update the list and the count.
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

        /// <summary>
        /// 按回车键开始查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFindPName_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a plain Enter starts the search and
            // Shift+Enter or Ctrl+Enter does not, unlike the KeyCode checks used earlier in this
            // form.
            if (e.KeyData == Keys.Enter)
            {
                btnFindP_Click(null, null);
            }
        }

        /// <summary>
        /// 选择按钮不选择则其它精确查找无效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkFindName_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled follows the check box and the text is cleared either way; Focus has no
            // effect when the box has just been disabled.
            txtFindName.Enabled = chkFindName.Checked;
            txtFindName.Text = "";
            txtFindName.Focus();
        }

        /// <summary>
        /// 选择按钮不选择则其它精确查找无效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkClinicalDiagnosis_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the diagnosis box: it is enabled with the check box, emptied and
            // then focused.
            txtFindClinicalDiagnosis.Enabled = chkClinicalDiagnosis.Checked;
            txtFindClinicalDiagnosis.Text = "";
            txtFindClinicalDiagnosis.Focus();
        }

        /// <summary>
        /// 选择按钮是否可用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDate_CheckedChanged(object sender, EventArgs e)
        {
            // One chained assignment enables or disables both date pickers together.
            this.dtpStart.Enabled = this.dtpEnd.Enabled = chkDate.Checked;
        }

        /// <summary>
        /// 按回车键开始查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFindName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter runs the criteria search; Enter pressed with a modifier is ignored because
                // KeyData is compared.
                btnFind_Click(null, null);
            }
        }

        /// <summary>
        /// 按回车键开始查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFindClinicalDiagnosis_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                btnFind_Click(null, null);
            }
        }

        /// <summary>
        /// 性别是否生效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSex_CheckedChanged(object sender, EventArgs e)
        {
            // Only the combo box's enabled state changes; its selected value is kept.
            this.cboFindSex.Enabled = chkSex.Checked;
        }

        #endregion

        #region 病历信息处理模块

        /// <summary>
        /// 右击条目内容进行添加编辑删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwPaientInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.tsmEditMoubleMR.Enabled = false;
                this.tsmDeleteMoubleMR.Enabled = false;
                // Template edit and delete are enabled only for children of the ROOT_MEDICAL node;
                // the add item is not changed here.
                if (tvwPaientInfo.SelectedNode != null && tvwPaientInfo.SelectedNode.Parent != null && tvwPaientInfo.SelectedNode.Parent.Text == ROOT_MEDICAL)
                {
                    this.tsmEditMoubleMR.Enabled = true;
                    this.tsmDeleteMoubleMR.Enabled = true;
                }
                this.cmdMedicalRecord.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// 添加新模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmAddMoubleMR_Click(object sender, EventArgs e)
        {
            try
            {
                frmCreateMoubleMedicalRecord frmMdcNew = new frmCreateMoubleMedicalRecord();
                if (frmMdcNew.ShowDialog() == DialogResult.OK)
                {
                    // New template node: its text is the template name, its image index is 10 and
                    // its selected image index is 0. Name holds the ID as text, which
                    // tsmDeleteMoubleMR_Click later parses back with int.Parse.
                    TreeNode node = new TreeNode(frmMdcNew.MdcMoublePrescription.Name, 10, 0);
                    node.Name = frmMdcNew.MdcMoublePrescription.ID.ToString();
                    // The node goes under the node keyed "MedicalRoot" and the template object is
                    // appended to the combo box, so tree children and combo items grow in the same
                    // order; deletion relies on that order.
                    this.tvwPaientInfo.Nodes["MedicalRoot"].Nodes.Add(node);
                    this.patientInfoView1.cboMoubleMR.Items.Add(frmMdcNew.MdcMoublePrescription);
                    this.patientInfoView1.cboMoubleMR.Text = frmMdcNew.MdcMoublePrescription.Name;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 编辑当前的模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmEditMoubleMR_Click(object sender, EventArgs e)
        {
            try
            {
                MoubleMedicalRecord mmr = null;
                // The template to edit comes from the combo box selection, whose text
                // tvwPaientInfo_AfterSelect sets from the tree. The as cast yields null when
                // nothing, or an item of another type, is selected.
                mmr = this.patientInfoView1.cboMoubleMR.SelectedItem as MoubleMedicalRecord;

                frmCreateMoubleMedicalRecord frmMdcNew = new frmCreateMoubleMedicalRecord(mmr);
                if (frmMdcNew.ShowDialog() == DialogResult.OK)
                {
                    this.tvwPaientInfo.SelectedNode.Text = frmMdcNew.MdcMoublePrescription.Name;
                    // The edited template replaces the item at the combo box's SelectedIndex, and
                    // the selected node gets the new name. With no selection the index is -1,
                    // which raises an exception that the catch reports.
                    this.patientInfoView1.cboMoubleMR.Items[this.patientInfoView1.cboMoubleMR.SelectedIndex] = frmMdcNew.MdcMoublePrescription;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 删除当前模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDeleteMoubleMR_Click(object sender, EventArgs e)
        {
            try
            {
                string name = "";
                // A null SelectedNode throws here, before the prompt is shown, and the catch
                // reports it.
                name = tvwPaientInfo.SelectedNode.Text;

                if (MessageBox.Show(string.Format("删除[ {0} ]病历模板后将不可恢复！是否确定删除？", name), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The node's Name is the template ID as text; a non-numeric Name throws
                    // FormatException, which is reported below.
                    int iID = int.Parse(tvwPaientInfo.SelectedNode.Name);
                    // Only a positive return from Delete updates the view; 0 leaves the tree and
                    // the combo box unchanged.
                    if (moubleMedicalRecordBLL.Delete(iID) > 0)
                    {
                        // The combo item is removed at the node's Index before the node leaves the
                        // tree, which depends on the combo items keeping the same order as the
                        // template nodes. Example: deleting the third template removes combo index
                        // 2.
                        this.patientInfoView1.cboMoubleMR.Items.RemoveAt(tvwPaientInfo.SelectedNode.Index);
                        tvwPaientInfo.Nodes.Remove(tvwPaientInfo.SelectedNode);

                        if (this.patientInfoView1.cboMoubleMR.Items.Count > 0)
                        {
                            // After a delete the first remaining template is selected; when none
                            // are left, no selection is set.
                            this.patientInfoView1.cboMoubleMR.SelectedIndex = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 选择不同的病历模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwPaientInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Only template nodes under ROOT_MEDICAL change the combo box, whose text becomes
                // the node's text.
                if (e.Node.Parent != null && e.Node.Parent.Text == ROOT_MEDICAL)
                {
                    this.patientInfoView1.cboMoubleMR.Text = e.Node.Text;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 对病历进行统计操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmBaseInfoMR_Click(object sender, EventArgs e)
        {
            // Passes the click on to the toolbar handler tsbBase_Click with null arguments.
            tsbBase_Click(null, null);
        }

        private void tsmMakeMR_Click(object sender, EventArgs e)
        {
            // PercentComplete is subscribed before ShowDialog, so Completed events raised while
            // the dialog is open reach it; the form is disposed once the modal dialog returns.
            frmMakeMR f = new frmMakeMR();
            f.Completed+=new frmMakeMR.CompleteHandler(PercentComplete);
            f.ShowDialog();
            f.Dispose();

        }




        #endregion



        /// <summary>
        /// Same steps as tsmAddMoubleMR_Click: the template is created in the dialog, then its node
        /// is added under "MedicalRoot" and its object is added to the combo box in the same order.
        /// </summary>
        private void tsmiCreateMR_Click(object sender, EventArgs e)
        {
            try
            {
                frmCreateMoubleMedicalRecord frmMdcNew = new frmCreateMoubleMedicalRecord();
                if (frmMdcNew.ShowDialog() == DialogResult.OK)
                {
                    TreeNode node = new TreeNode(frmMdcNew.MdcMoublePrescription.Name, 10, 0);
                    node.Name = frmMdcNew.MdcMoublePrescription.ID.ToString();
                    this.tvwPaientInfo.Nodes["MedicalRoot"].Nodes.Add(node);
                    this.patientInfoView1.cboMoubleMR.Items.Add(frmMdcNew.MdcMoublePrescription);
                    this.patientInfoView1.cboMoubleMR.Text = frmMdcNew.MdcMoublePrescription.Name;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 对病历进行统计操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbMakeMR_Click(object sender, EventArgs e)
        {
            // Runs the same make-record dialog as the menu item, with null arguments.
            tsmMakeMR_Click(null,null);
        }
    }
}
