/*
 * A dialog that saves a prescription as a reusable template in a folder tree, or edits a template
 * already in that tree. Each constructor builds the folder tree and then stores either a
 * prescription or a tree node. On Load, both ShowData overloads run, and each one returns at once
 * when its argument is null. The hidden labels lblDirFormuleaID and lblFormulaeID carry the target
 * folder ID and the record ID from display to save. Saving reads the nine MdcPrescriptionRow
 * controls by name from pnlRP, inserts or updates the header, then rewrites the drug rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 创建病例处方到处方库
    /// </summary>
    public partial class AddFormuleaFrm : Form
    {
        private DirFormulaeBLL dirFormulaeBLL = new DirFormulaeBLL();
        private FormulaeBLL formulaeBLL = new FormulaeBLL();
        private FormulaeMdcDetailBLL formulaeMdcDetailBLL = new FormulaeMdcDetailBLL();

        /// <summary>
        /// 病例处方记录
        /// </summary>
        private Prescription prescription = null;
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();

        private TreeNode selectNode = null;//方剂节点

        /// <summary>
        /// 病例处方到处方库
        /// </summary>
        /// <param name="pres">处方</param>
        public AddFormuleaFrm(Prescription pres)
        {
            // The tree is filled here in the constructor, so it already exists when Load calls
            // ShowData and ShowData tries to find and select nodes in it.
            InitializeComponent();
            InitNodeFormulae();
            prescription = pres;
        }

        /// <summary>
        /// 重方剂库修改方剂
        /// </summary>
        /// <param name="node">方剂节点</param>
        public AddFormuleaFrm(TreeNode node)
        {
            InitializeComponent();
            InitNodeFormulae();
            selectNode = node;
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="node">树节点</param>
        private void ShowData(TreeNode node)
        {
            if (node == null) return;
            // A node whose Name begins with "FJ" is looked up by its parent's name; any other node
            // is looked up by its own name. The search covers the whole tree, and setting
            // SelectedNode fires tvwFormulae_AfterSelect, which overwrites lblDirFormulea and
            // lblDirFormuleaID.
            TreeNode[] ns = tvwFormulae.Nodes.Find(node.Name.IndexOf("FJ") == 0 ? node.Parent.Name : node.Name, true);
            if (ns.Length > 0)
                tvwFormulae.SelectedNode = ns[0];
            // A non-empty Tag is read as a template ID; an empty or non-string Tag means the node
            // is a folder.
            string tag = node.Tag as string;
            if (node.Parent != null)
            {
                if (node.Parent.Name == "HS")//中成药方剂
                {
                    DirChsFormulaeBLL dirChsFormulaeBLL = new DirChsFormulaeBLL();
                    DataTable dtDirChsFormulae = dirChsFormulaeBLL.GetDirChsFormulaeByID(tag);
                    // The folder ID is forced to "0", and ToFormulae later turns that into
                    // ParentID 0.
                    lblDirFormuleaID.Text = "0";

                }
                else
                {
                    if (!string.IsNullOrEmpty(tag))
                    {
                        // This runs after any earlier selection, so the template's parent folder
                        // ends up as the save target; reselecting the parent fires AfterSelect
                        // again with the same name.
                        lblDirFormuleaID.Text = node.Parent.Name;
                        TreeNode[] tns = tvwFormulae.Nodes.Find(node.Parent.Name, true);
                        if (tns.Length > 0)
                        {
                            tvwFormulae.SelectedNode = tns[0];
                        }
                    }
                    else//显示所选目录
                    {
                        lblDirFormuleaID.Text = node.Name;
                        TreeNode[] tns = tvwFormulae.Nodes.Find(node.Name, true);
                        if (tns.Length > 0)
                        {
                            tns[0].Expand();//默认展开当前节点
                        }
                    }
                }
            }
            // For a folder node the ID stays 0, so lblFormulaeID reads "0" and btnSave_Click will
            // insert a new template instead of updating one.
            int formulaeID = 0;
            if (!string.IsNullOrEmpty(tag))
            {
                // int.Parse throws if the Tag is not numeric text.
                formulaeID = int.Parse(tag);
            }
            lblFormulaeID.Text = formulaeID.ToString();
            DataTable dtFormulae = formulaeBLL.GetFormulae(formulaeID);
            if (dtFormulae.Rows.Count > 0)
            {
                DataRow drFormulae = dtFormulae.Rows[0];

                txtName.Text = drFormulae["Name"].ToString();
                txtClinicalDiagnosis.Text = drFormulae["ClinicalDiagnosis"].ToString();
                txtRemark.Text = drFormulae["Remark"].ToString();
            }

            //显示方剂药品记录信息
            dtFormulae = formulaeMdcDetailBLL.GetFormulaeMdcDetail(formulaeID);
            // Detail row i-1 fills control "mdcPrescriptionRow"+i. With 3 detail rows, controls 1
            // to 3 are filled and 4 to 9 are skipped and left as they were. Any detail rows past
            // the ninth are never shown.
            for (int i = 1; i < 10; i++)
            {
                if (i > dtFormulae.Rows.Count) continue;
                string mdcPrescriptionRowVarName = "mdcPrescriptionRow" + i;
                // The lookup uses the control Name set in the designer; if no control has that
                // name, the as-cast gives null and the next property write throws.
                MdcPrescriptionRow mdcPrescriptionRow = pnlRP.Controls[mdcPrescriptionRowVarName] as MdcPrescriptionRow;
                DataRow drRP = dtFormulae.Rows[i - 1];
                mdcPrescriptionRow.NameMdc = drRP["Name"].ToString();
                mdcPrescriptionRow.Count = drRP["Count"].ToString();
                mdcPrescriptionRow.Unit = drRP["Unit"].ToString();
                mdcPrescriptionRow.UseWay = drRP["UseWay"].ToString();
                mdcPrescriptionRow.SkinTest = drRP["SkinTest"].ToString();
                mdcPrescriptionRow.RelationID = drRP["RelationID"].ToString();
                mdcPrescriptionRow.Standards = drRP["Standards"].ToString();
            }
        }

        /// <summary>
        /// 显示病例处方
        /// </summary>
        /// <param name="pres">处方</param>
        private void ShowData(Prescription pres)
        {
            if (pres == null) return;
            // Only diagnosis and remarks are copied; the template name is left for the user to
            // type.
            txtClinicalDiagnosis.Text = pres.ClinicalDiagnosis;
            txtRemark.Text = pres.Remarks;
            
            for (int i = 1; i < 10; i++)
            {
                string mdcPrescriptionRowVarName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow mdcPrescriptionRow = pnlRP.Controls[mdcPrescriptionRowVarName] as MdcPrescriptionRow;
                // Every row is cleared first, so no values remain from earlier contents, including
                // rows past the end of the prescription.
                mdcPrescriptionRow.ClearText();

                // With this flag set, checked rows are refreshed from current stock data. Without
                // it, every row is copied straight from the prescription with an empty RelationID.
                if (Config.IsConnectBRIMETEC)
                {
                    if (i > pres.MedicineDetail.Count)
                    {

                        mdcPrescriptionRow.ClearText();
                        continue;
                    }
                    // IsCheck is true for all nine rows in the designer, so unless it is changed
                    // elsewhere, the stock lookup branch is the one taken.
                    if (mdcPrescriptionRow.IsCheck)
                    {
                        Medicine med = pres.MedicineDetail[i - 1];
                        mdcPrescriptionRow.ID = med.ID;
                        mdcPrescriptionRow.Count = med.Count;
                        mdcPrescriptionRow.UseWay = med.Usage;
                        mdcPrescriptionRow.SkinTest = med.SkinTest;
                        mdcPrescriptionRow.MedicalInsuranceID = med.MedicalInsuranceID;

                        MdcRoomBLL sellMdcMgrBLL = new MdcRoomBLL();
                        // GetSell is queried by the drug ID just copied from the prescription, and
                        // only its first returned row is used.
                        DataTable dt = sellMdcMgrBLL.GetSell(mdcPrescriptionRow.ID);
                        if (dt.Rows.Count > 0)
                        {
                            DataRow dr = dt.Rows[0];
                            mdcPrescriptionRow.NameMdc = dr["Name"].ToString();
                            mdcPrescriptionRow.Standards = dr["Standards"].ToString();
                            // The stock BarCode goes into RelationID, and ToFormulaeMdcDetailList
                            // saves it. Templates built through this branch therefore keep that
                            // value; the other branches store an empty string.
                            mdcPrescriptionRow.RelationID = dr["BarCode"].ToString();
                            mdcPrescriptionRow.Unit = dr["Unit"].ToString();
                            mdcPrescriptionRow.UnitCode = dr["UnitCode"].ToString();
                            // float.Parse throws if a price or count column is empty or not
                            // numeric. The exception is not caught here, so Load stops partway.
                            mdcPrescriptionRow.InPrice = float.Parse(dr["InPrice"].ToString());
                            mdcPrescriptionRow.OutPrice = float.Parse(dr["OutPrice"].ToString());
                            // TempPrice starts out equal to OutPrice.
                            mdcPrescriptionRow.TempPrice = float.Parse(dr["OutPrice"].ToString());
                            mdcPrescriptionRow.InStorageDate = Convert.ToDateTime(dr["InStorageDate"]);
                            mdcPrescriptionRow.PriceCode = dr["PriceCode"].ToString();
                            mdcPrescriptionRow.CurCount = float.Parse(dr["Count"].ToString());
                            mdcPrescriptionRow.NameDefault();
                        }
                        else
                        {
                            // When no stock row is found, NameNo is called and the row falls back
                            // to the prescription's own name, spec, count and unit.
                            mdcPrescriptionRow.NameNo();
                            mdcPrescriptionRow.NameMdc = med.DrugName;
                            mdcPrescriptionRow.Standards = med.Standards;
                            mdcPrescriptionRow.Count = med.Count;
                            mdcPrescriptionRow.Unit = med.Unit;
                            mdcPrescriptionRow.UnitCode = med.UnitCode;
                            mdcPrescriptionRow.UseWay = med.Usage;
                            mdcPrescriptionRow.MedicalInsuranceID = med.MedicalInsuranceID;
                        }
                    }
                    else
                    {
                        Medicine med = pres.MedicineDetail[i - 1];
                        mdcPrescriptionRow.ID = med.ID;
                        mdcPrescriptionRow.NameMdc = med.DrugName;
                        mdcPrescriptionRow.Standards = med.Standards;
                        mdcPrescriptionRow.Count = med.Count;
                        mdcPrescriptionRow.Unit = med.Unit;
                        mdcPrescriptionRow.UnitCode = med.UnitCode;
                        mdcPrescriptionRow.UseWay = med.Usage;
                        mdcPrescriptionRow.SkinTest = med.SkinTest;
                        mdcPrescriptionRow.RelationID = "";
                        mdcPrescriptionRow.MedicalInsuranceID = med.MedicalInsuranceID;

                    }
                }
                else
                {
                    if (i > pres.MedicineDetail.Count)
                    {

                        mdcPrescriptionRow.ClearText();
                        continue;
                    }
                    Medicine med = pres.MedicineDetail[i - 1];
                    mdcPrescriptionRow.ID = med.ID;
                    mdcPrescriptionRow.NameMdc = med.DrugName;
                    mdcPrescriptionRow.Standards = med.Standards;
                    mdcPrescriptionRow.Count = med.Count;
                    mdcPrescriptionRow.Unit = med.Unit;
                    mdcPrescriptionRow.UnitCode = med.UnitCode;
                    mdcPrescriptionRow.UseWay = med.Usage;
                    mdcPrescriptionRow.SkinTest = med.SkinTest;
                    mdcPrescriptionRow.MedicalInsuranceID = med.MedicalInsuranceID;
                    mdcPrescriptionRow.RelationID = "";
                }
            }
              
          
        }

        /// <summary>
        /// 初始化方剂树
        /// </summary>
        private void InitNodeFormulae()
        {
            // The tree is rebuilt from scratch. The root is named "FJ" and uses image 5, and each
            // folder row of type "DR" becomes a node named by its ID with image 2.
            tvwFormulae.Nodes.Clear();
            TreeNode rootNode = new TreeNode("处方库", 5, 5);
            rootNode.Name = "FJ";
            tvwFormulae.Nodes.Add(rootNode);
            DataTable dt = this.dirFormulaeBLL.GetDirFormulaeByType("DR");
            foreach (DataRow dr in dt.Rows)
            {
                TreeNode node = new TreeNode(dr["Name"].ToString(), 2, 2);
                node.Name = dr["ID"].ToString();

                string parentID = dr["ParentID"].ToString();
                if (parentID == "0")//根
                {
                    rootNode.Nodes.Add(node);
                }
                else
                {
                    // The parent is searched only among nodes already added, so a parent must come
                    // before its children in the table. For example, if row {ID 7, ParentID 3}
                    // arrives before row {ID 3}, folder 7 is never added.
                    TreeNode[] ns = rootNode.Nodes.Find(parentID.ToString(), true);
                    if (ns.Length > 0)
                    {
                        ns[0].Nodes.Add(node);
                    }
                }
            }
        }

        private void tvwFormulae_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            //收缩节点修改成关的图片
            if (e.Node.SelectedImageIndex == 3)
            {
                e.Node.ImageIndex = 2;
                e.Node.SelectedImageIndex = 2;
            }
        }

        /// <summary>
        /// 控件对象到对象
        /// </summary>
        /// <returns>对象</returns>
        private Formulae ToFormulae()
        {
            // Both IDs are parsed from label text. If the selected node is the root,
            // lblDirFormuleaID holds "FJ" and Convert.ToInt32 throws. btnSave_Click catches that
            // and shows the message.
            Formulae formulae = new Formulae { ClinicalDiagnosis = txtClinicalDiagnosis.Text, Name = txtName.Text, Remark = txtRemark.Text, ParentID = Convert.ToInt32(lblDirFormuleaID.Text), ID = Convert.ToInt32(lblFormulaeID.Text), Type = 0 };
            return formulae;
        }

        /// <summary>
        /// 控件对象到对象列表
        /// </summary>
        /// <param name="formulaeID">方剂ID</param>
        /// <returns>对象列表</returns>
        private List<FormulaeMdcDetail> ToFormulaeMdcDetailList(int formulaeID)
        {
            List<FormulaeMdcDetail> formulaeMdcDetailList = new List<FormulaeMdcDetail>();
            for (int i = 1; i < 10; i++)
            {
                string mdcPrescriptionRowVarName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow mdcPrescriptionRow = pnlRP.Controls[mdcPrescriptionRowVarName] as MdcPrescriptionRow;
                // Rows with an empty drug name are skipped, so blank rows may appear between
                // filled ones and are simply left out.
                if (!string.IsNullOrEmpty(mdcPrescriptionRow.NameMdc))
                {
                    FormulaeMdcDetail f = new FormulaeMdcDetail();
                    f.Name = mdcPrescriptionRow.NameMdc;
                    // Count is parsed with Convert.ToInt32, so text such as "1.5" or "abc" throws
                    // a FormatException.
                    f.Count = Convert.ToInt32(mdcPrescriptionRow.Count);
                    f.FormulaeID = formulaeID;
                    f.RelationID = mdcPrescriptionRow.RelationID;
                    f.SkinTest = mdcPrescriptionRow.SkinTest;
                    f.Unit = mdcPrescriptionRow.Unit;
                    f.Standards = mdcPrescriptionRow.Standards;
                    f.UseWay = mdcPrescriptionRow.UseWay;
                    formulaeMdcDetailList.Add(f);
                }
            }
            return formulaeMdcDetailList;
        }

        private void tvwFormulae_AfterExpand(object sender, TreeViewEventArgs e)
        {
            //展开节点修改成开的图片
            if (e.Node.SelectedImageIndex == 2)
            {
                e.Node.ImageIndex = 3;
                e.Node.SelectedImageIndex = 3;
            }
        }

        private void tvwFormulae_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // This handler runs for user clicks and also when ShowData sets SelectedNode in code.
            // It is the only place lblDirFormulea gets its text.
            lblDirFormulea.Text = e.Node.Text;
            lblDirFormuleaID.Text = e.Node.Name;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = DialogResult.Cancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty label means no node has been selected yet, either by the user or by
                // ShowData.
                if (string.IsNullOrEmpty(lblDirFormulea.Text))
                {
                    MessageBox.Show("未选择方剂保存的目录。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (string.IsNullOrEmpty(txtName.Text))
                {
                    MessageBox.Show("请输入方剂名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                //验证药品数量录入
                List<FormulaeMdcDetail> formulaeMdcDetailList = this.ToFormulaeMdcDetailList(0);
                errorProvider1.Clear();
                if (formulaeMdcDetailList.Count == 0)
                {
                    MessageBox.Show("未录入方剂药品，请录入后再保存。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // After an insert, the new ID is written back to the label, so a second click on
                // Save updates that record instead of inserting another.
                if (lblFormulaeID.Text == "0")
                {
                    int ID = this.formulaeBLL.Insert(this.ToFormulae());
                    lblFormulaeID.Text = ID.ToString();
                }
                else
                {
                    this.formulaeBLL.Update(this.ToFormulae());
                    // All detail rows of the template are deleted here, and the current rows are
                    // inserted again below.
                    this.formulaeMdcDetailBLL.Delete(int.Parse(lblFormulaeID.Text));
                }

                // The list is rebuilt so that every detail row carries the real template ID.
                formulaeMdcDetailList = this.ToFormulaeMdcDetailList(int.Parse(lblFormulaeID.Text));
                for (int i = 0; i < formulaeMdcDetailList.Count; i++)
                {
                    FormulaeMdcDetail formulaeMdcDetail = formulaeMdcDetailList[i];
                    // Each detail row's ID is its position in the list, starting at 0, so saved
                    // rows keep the order of the controls with blank rows skipped.
                    formulaeMdcDetail.ID = i;
                    this.formulaeMdcDetailBLL.Insert(formulaeMdcDetail);
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure is shown as its message and the dialog stays open. Writes that
                // already succeeded are not undone here.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void AddFormuleaFrm_Load(object sender, EventArgs e)
        {
            // Each constructor sets only one of these fields, so only one of the two calls does
            // any work.
            ShowData(prescription);
            ShowData(selectNode);
        }
    }
}
