/*
 * Builds a folder tree from the rows of type "DR", fills the fields either from a caller's tree
 * node or from a MedicalRecords object, and saves the fields as a new or changed template. Two
 * hidden labels hold the state that the methods share: lblDirFormuleaID holds the target folder ID
 * and lblFormulaeID holds the template ID, where "0" means a new one. ShowData and the tree's
 * select handler write these labels, and the save handler reads them back. Each constructor fills
 * the tree before it stores its argument, so the tree already exists when Load calls ShowData to
 * search it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 添加病历库
    /// </summary>
    public partial class AddMedicalMoubleRecordsFrm : Form
    {
        /// <summary>
        /// Opens the dialog from a node in another tree; the node is shown on Load, and its Tag
        /// holds the template ID as a string.
        /// </summary>
        public AddMedicalMoubleRecordsFrm(TreeNode node)
        {
            InitializeComponent();
            InitNodeMedicalMouble();
            selectNode = node;
        }

        /// <summary>
        /// 添加病历
        /// </summary>
        /// <param name="medical"></param>
        public AddMedicalMoubleRecordsFrm(MedicalRecords medical)
        {
            // Prefills the fields from a record; lblFormulaeID keeps its designer value "0", so
            // saving inserts a new template.
            InitializeComponent();
            InitNodeMedicalMouble();
            medicalRecords = medical;
        }

        #region 加载病历库目录
        /// <summary>
        /// 加载病历库目录
        /// </summary>
        private void InitNodeMedicalMouble()
        {
            // Node Names act as lookup keys for Nodes.Find; the root's Name "FJ" marks it as the
            // top of the tree.
            tvwDirMedical.Nodes.Clear();
            TreeNode root = new TreeNode("病历库", 5, 5);
            root.Name = "FJ";
            tvwDirMedical.Nodes.Add(root);
            DataTable dt = dirMedicalMoubleBLL.GetDirMedicalMoubleByType("DR");
            TreeNode node;
            string parentID;
            TreeNode[] nodeArray;
            foreach (DataRow row in dt.Rows)
            {
                node = new TreeNode(row["Name"].ToString(), 2, 2);
                node.Name = row["ID"].ToString();
                parentID = row["ParentID"].ToString();
                // ParentID "0" marks a top-level folder; any other row is hung under the node
                // whose Name equals its ParentID.
                if (parentID == "0")
                {
                    root.Nodes.Add(node);
                }
                else
                {
                    // Find searches only nodes already added, so a row whose parent row comes
                    // later in the table is skipped.
                    nodeArray = root.Nodes.Find(parentID.ToString(), true);
                    if (nodeArray.Length > 0)
                    {
                        nodeArray[0].Nodes.Add(node);
                    }
                }
            }
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 将界面控件里面的数据转换为病历库数据实体
        /// </summary>
        /// <returns></returns>
        private MedicalMoubleRecords ToUIMedicalMoubleRecords()
        {
            // int.Parse throws on a non-numeric folder ID, such as "FJ" when the root is selected;
            // btnSave_Click catches it and shows the message.
            MedicalMoubleRecords moubleRecords = new MedicalMoubleRecords()
            {
                Name = this.txtName.Text,
                ChiefComplaint = this.txtChiefComplaint.Text,
                ClinicalDiagnosis = this.txtClinicalDiagnosis.Text,
                CreateDate = DateTime.Now,
                Explain = this.txtExplain.Text,
                FamillyHistory = this.txtFamillyHistory.Text,
                LaboratoryFindings = this.txtLaboratoryFindings.Text,
                MenorrheaChildbearingHistory = this.txtMenorrheaChildbearingHistory.Text,
                ParentID = int.Parse(this.lblDirFormuleaID.Text),
                PastHistory = this.txtPastHistory.Text,
                PersonalHistory = this.txtPersonalHistory.Text,
                PhysicalExamination = this.txtPhysicalExamination.Text,
                PresentIllnessHistory = this.txtPresentIllnessHistory.Text,
                TherapeuticObservations = this.txtTherapeuticObservations.Text,
                Subject = "",
                UserID = 0,
                ID = int.Parse(lblFormulaeID.Text)
            };
            return moubleRecords;
        }
        #endregion

        #region 展示病历
        /// <summary>
        /// 展示病历数据
        /// </summary>
        /// <param name="medicalRecords"></param>
        private void ShowData(MedicalRecords medicalRecords)
        {
            // The record is null when the dialog is opened from a tree node.
            if (medicalRecords == null) { return; }
            // The name is cleared, so a template built from a record must be given a new name
            // before Save accepts it.
            this.txtName.Text = "";
            this.txtClinicalDiagnosis.Text = medicalRecords.ClinicalDiagnosis;
            this.txtChiefComplaint.Text = medicalRecords.ChiefComplaint;
            this.txtExplain.Text = medicalRecords.Explain;
            this.txtFamillyHistory.Text = medicalRecords.FamillyHistory;
            this.txtLaboratoryFindings.Text = medicalRecords.LaboratoryFindings;
            this.txtMenorrheaChildbearingHistory.Text = medicalRecords.MenorrheaChildbearingHistory;
            this.txtPastHistory.Text = medicalRecords.PastHistory;
            this.txtPersonalHistory.Text = medicalRecords.PersonalHistory;
            this.txtPhysicalExamination.Text = medicalRecords.PhysicalExamination;
            this.txtPresentIllnessHistory.Text = medicalRecords.PresentIllnessHistory;
            this.txtTherapeuticObservations.Text = medicalRecords.TherapeuticObservations;
        }

        /// <summary>
        /// 展示病历数据
        /// </summary>
        /// <param name="node"></param>
        private void ShowData(TreeNode node)
        {
            // The node is null when the dialog is opened from a record.
            if (node == null) { return; }
            // For a node whose Name starts with "FJ", its parent's Name is matched instead.
            // Setting SelectedNode raises AfterSelect, which fills lblDirFormulea and
            // lblDirFormuleaID.
            TreeNode[] findNode = tvwDirMedical.Nodes.Find( node.Name.IndexOf("FJ")==0?node.Parent.Name:node.Name, true);
            if (findNode.Length > 0)
                tvwDirMedical.SelectedNode = findNode[0];
            // A null or empty Tag means the node is a folder rather than a template.
            string fmID = node.Tag as string;
            DataTable dt;
            TreeNode[] findNodes;
            if (node.Parent != null)
            {
                // Under a parent named "HS" the folder ID is set to "0"; the table read here is
                // not used afterwards.
                if (node.Parent.Name == "HS")
                {
                    dt = dirMedicalMoubleBLL.GetDirMedicalMoubleByID(fmID);
                    lblDirFormuleaID.Text = "0";
                }
                else
                {
                    // These lines run after the selection above, so they overwrite the folder ID
                    // that AfterSelect wrote.
                    if (!string.IsNullOrEmpty(fmID))
                    {
                        // For a template node, its parent folder becomes the target and is
                        // selected in this tree.
                        lblDirFormuleaID.Text = node.Parent.Name;
                        findNodes = tvwDirMedical.Nodes.Find(node.Parent.Name, true);
                        if (findNodes.Length > 0)
                        {
                            tvwDirMedical.SelectedNode = findNodes[0];
                        }
                    }
                    else
                    {
                        // For a folder node, the folder itself becomes the target and is expanded.
                        lblDirFormuleaID.Text = node.Name;
                        findNodes = tvwDirMedical.Nodes.Find(node.Name, true);
                        if (findNodes.Length > 0)
                        {
                            findNodes[0].Expand();
                        }
                    }
                }
            }
            // Example: Tag "12" gives id 12, so lblFormulaeID becomes "12" and Save updates
            // template 12. A folder node gives id 0, so Save inserts.
            int id = 0;
            if (!string.IsNullOrEmpty(fmID))
            {
                id = int.Parse(fmID);
            }
            lblFormulaeID.Text = id.ToString();
            DataTable moubleRecords = medicalMoubleRecordsBLL.GetMedicalMoubleRecords(id);
            // With no matching row the fields keep their designer defaults.
            if (moubleRecords.Rows.Count > 0)
            {
                DataRow row = moubleRecords.Rows[0];
                this.txtName.Text = row["Name"].ToString();
                this.txtClinicalDiagnosis.Text = row["ClinicalDiagnosis"].ToString();
                this.txtChiefComplaint.Text = row["ChiefComplaint"].ToString();
                this.txtExplain.Text = row["Explain"].ToString();
                this.txtFamillyHistory.Text = row["FamillyHistory"].ToString();
                this.txtLaboratoryFindings.Text = row["LaboratoryFindings"].ToString();
                this.txtMenorrheaChildbearingHistory.Text = row["MenorrheaChildbearingHistory"].ToString();
                this.txtPastHistory.Text = row["PastHistory"].ToString();
                this.txtPersonalHistory.Text = row["PersonalHistory"].ToString();
                this.txtPhysicalExamination.Text = row["PhysicalExamination"].ToString();
                this.txtPresentIllnessHistory.Text = row["PresentIllnessHistory"].ToString();
                this.txtTherapeuticObservations.Text = row["TherapeuticObservations"].ToString();
            }
        }
        #endregion

        #region 目录树事件
        /// <summary>
        /// 病历库目录树折叠事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwDirMedical_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Only folder nodes swap between the closed icon 2 and the open icon 3; the root uses
            // icon 5 and never changes.
            if (e.Node.SelectedImageIndex == 3)
            {
                e.Node.ImageIndex = 2;
                e.Node.SelectedImageIndex = 2;
            }
        }

        /// <summary>
        /// 病历库目录树展开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwDirMedical_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.SelectedImageIndex == 2)
            {
                e.Node.ImageIndex = 3;
                e.Node.SelectedImageIndex = 3;
            }
        }

        /// <summary>
        /// 病历库目录树选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwDirMedical_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The selected node's Name becomes the ParentID on the next save, and the non-empty
            // label text lets Save pass its folder check.
            this.lblDirFormulea.Text = e.Node.Text;
            this.lblDirFormuleaID.Text = e.Node.Name;
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On a modal dialog, setting DialogResult closes the form.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // lblDirFormulea is set only by AfterSelect, so the user must have selected a node
                // in the tree.
                if (string.IsNullOrEmpty(this.lblDirFormulea.Text))
                {
                    MessageBox.Show("未选择病历保存的目录。", "提示", MessageBoxButtons.OK
                        , MessageBoxIcon.Warning);
                    return;
                }
                if (string.IsNullOrEmpty(this.txtName.Text))
                {
                    MessageBox.Show("请输入病历名称。", "提示", MessageBoxButtons.OK
                        , MessageBoxIcon.Warning);
                    return;
                }

                MedicalMoubleRecords moubleRecords = ToUIMedicalMoubleRecords();
                // An ID of 0 means no stored template yet. The new ID is written back to
                // lblFormulaeID, so the label then matches the stored row.
                if (moubleRecords.ID == 0)
                {
                    int id = medicalMoubleRecordsBLL.Insert(moubleRecords);
                    lblFormulaeID.Text = id.ToString();
                }
                else
                {
                    medicalMoubleRecordsBLL.Update(moubleRecords);
                }
                // The dialog closes with OK only after a successful insert or update; an exception
                // keeps it open and shows the error.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK
                   , MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 首次加载
        /// <summary>
        /// 首次加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddMedicalMoubleRecordsFrm_Load(object sender, EventArgs e)
        {
            // Each constructor sets only one of these two fields, so one ShowData call does the
            // work and the other returns at once.
            ShowData(selectNode);
            ShowData(medicalRecords);
        }
        #endregion

        #region 病历库数据操作
        /// <summary>
        /// The two BLL objects do all the reads and writes; selectNode and medicalRecords hold the
        /// constructor argument until Load.
        /// </summary>
        private DirMedicalMoubleBLL dirMedicalMoubleBLL = new DirMedicalMoubleBLL();
        private MedicalMoubleRecordsBLL medicalMoubleRecordsBLL = new MedicalMoubleRecordsBLL();
        private TreeNode selectNode = null;
        private MedicalRecords medicalRecords = null;
        #endregion

    }
}
