/*
 * Tree-and-grid editor for lookup dictionaries. Each tree node's Tag holds its MdsType and
 * NodeType from the type tables. Selecting a node runs RefreshGrid, which loads either a drug
 * library or the BaseInfo rows of that type, and grid selection copies Name and ChsCode into the
 * edit boxes. Save, delete and import all branch on the same two library checks and end by
 * reloading the grid, so the tree selection must stay on the node being edited.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.Windows.BaseInter
{
    /// <summary>
    /// 基础参数和药品字典维护。左侧为字典分类（通用、西药或中药），右侧为所选分类的内容：
    /// 基础参数（BaseInfo）在本窗口新增、修改、删除；药品库的药品用 DictionaryMdcEdit 编辑；
    /// 药品库、中药库可从文本文件导入（每行：名称,规格,单位,厂家或产地,条码），Completed 报告导入进度。
    /// </summary>
    public class BaseInfoFrm : Form
    {
        /// <summary>
        /// Raised from ImportMdc after every file line, with the percentage of lines processed so
        /// far.
        /// </summary>
        public delegate void CompleteHandler(int percent);
        public event CompleteHandler Completed;

        /// <summary>
        /// MDC_ROOM and MDC_CHS_ROOM name the two library nodes. In the tables below, they are the
        /// only rows with an empty NodeType, which IsMdcRoom and IsMdcChsRoom test together with
        /// MdsType X or Z.
        /// </summary>
        private const string MDC_ROOM = "药品库";
        private const string MDC_CHS_ROOM = "中药库";
        //分类名称, MdsType, NodeType
        private static readonly string[,] COMMON_TYPES = { { "科别", "C", "KB" }, { "职业", "C", "ZY" }, { "过敏史", "C", "GMS" }, { "民族", "C", "MZ" }, { "费别", "C", "FL" }, { "结算方式", "C", "JS" }, { "治疗项目", "C", "XM" }, { "项目用法", "C", "YFXM" } };
        private static readonly string[,] MDC_TYPES = { { "用量用法", "X", "YF" }, { "注射用法", "X", "ZS" }, { "备注", "X", "BZ" }, { "西医诊断", "X", "ZD" }, { "药品分类", "X", "FL" }, { MDC_ROOM, "X", "" } };
        private static readonly string[,] CHS_TYPES = { { "煎法", "Z", "JF" }, { "备注", "Z", "BZ" }, { "中医诊断", "Z", "ZD" }, { "中药分类", "Z", "FL" }, { "穴位", "Z", "XW" }, { MDC_CHS_ROOM, "Z", "" } };

        private BaseInfoFCD baseInfoFCD = new BaseInfoFCD();
        /// <summary>
        /// Text of the node to select on load. The parameterless constructor leaves it empty, so
        /// the first node is chosen.
        /// </summary>
        private string node = "";

        private TreeView tvwType;
        private DataGridView dgvInfo;
        private Label label1;
        private TextBox txtName;
        private Label label2;
        private TextBox txtChsCode;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnImport;
        private Button btnClose;
        private ErrorProvider err;

        /// <summary>
        /// 全部字典
        /// </summary>
        public BaseInfoFrm()
        {
            InitializeComponent();
            AddTypes(COMMON_TYPES);
            AddTypes(MDC_TYPES);
            AddTypes(CHS_TYPES);
        }

        /// <summary>
        /// 通用及西药（isMdc）或中药字典，打开时选中名称为 node 的分类
        /// </summary>
        public BaseInfoFrm(bool isMdc, string node)
        {
            InitializeComponent();
            AddTypes(COMMON_TYPES);
            AddTypes(isMdc ? MDC_TYPES : CHS_TYPES);
            this.node = node;
        }

        private void AddTypes(string[,] types)
        {
            for (int i = 0; i < types.GetLength(0); i++)
            {
                TreeNode tn = new TreeNode(types[i, 0]);
                // The Tag array is {MdsType, NodeType}. CurType reads it back, so CurType[0][0] is
                // the type letter, such as 'C'.
                tn.Tag = new string[] { types[i, 1], types[i, 2] };
                tvwType.Nodes.Add(tn);
            }
        }

        private string[] CurType
        {
            get { return tvwType.SelectedNode == null ? null : (string[])tvwType.SelectedNode.Tag; }
        }

        private bool IsMdcRoom { get { return CurType != null && CurType[1] == "" && CurType[0] == "X"; } }

        private bool IsMdcChsRoom { get { return CurType != null && CurType[1] == "" && CurType[0] == "Z"; } }

        private DataRow CurRow
        {
            get
            {
                // Returns null when no grid row is current or the current row is not bound to a
                // DataRowView.
                DataRowView view = dgvInfo.CurrentRow == null ? null : dgvInfo.CurrentRow.DataBoundItem as DataRowView;
                return view == null ? null : view.Row;
            }
        }

        private void BaseInfoFrm_Load(object sender, EventArgs e)
        {
            foreach (TreeNode tn in tvwType.Nodes)
            {
                // Every node is compared, so if several share the text the last one is selected.
                // With no match, the first node is used.
                if (tn.Text == node) tvwType.SelectedNode = tn;
            }
            if (tvwType.SelectedNode == null && tvwType.Nodes.Count > 0)
            {
                tvwType.SelectedNode = tvwType.Nodes[0];
            }
        }

        private void RefreshGrid()
        {
            if (CurType == null) return;
            if (IsMdcRoom)
                dgvInfo.DataSource = baseInfoFCD.GetDictionaryMdc();
            else if (IsMdcChsRoom)
                dgvInfo.DataSource = baseInfoFCD.GetDictionaryMdcChs();
            else
                dgvInfo.DataSource = baseInfoFCD.GetBaseInfos(CurType[0][0], CurType[1]);
            // Import is offered only on the two library nodes.
            btnImport.Visible = CurType[1] == "";
        }

        private void tvwType_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RefreshGrid();
        }

        private void dgvInfo_SelectionChanged(object sender, EventArgs e)
        {
            DataRow row = CurRow;
            // Every grid source must expose Name and ChsCode columns, since these are read for
            // whichever node is selected.
            txtName.Text = row == null ? "" : row["Name"].ToString();
            txtChsCode.Text = row == null ? "" : row["ChsCode"].ToString();
        }

        private void txtName_Validated(object sender, EventArgs e)
        {
            // The pinyin code is derived from the name only while its box is empty, so a typed
            // code is kept.
            if (txtChsCode.Text == "") txtChsCode.Text = Tool.ToChsCode(txtName.Text);
        }

        private DictionaryMdcView ToDictionaryMdcView(DataRow row)
        {
            DictionaryMdcView view = new DictionaryMdcView();
            // A null row yields an empty view, which Save passes to DictionaryMdcEdit when adding.
            if (row == null) return view;
            view.No = Convert.ToInt32(row["No"]);
            view.BarCode = row["BarCode"].ToString();
            view.Name = row["Name"].ToString();
            view.ChsCode = row["ChsCode"].ToString();
            view.UnitCode = row["UnitCode"].ToString();
            view.LicenseTitle = row["LicenseTitle"].ToString();
            view.Standards = row["Standards"].ToString();
            view.ProductionFactoryCode = row["ProductionFactoryCode"].ToString();
            view.DrugFormCode = row["DrugFormCode"].ToString();
            view.UseWay = row["UseWay"].ToString();
            view.Mark = row["Mark"].ToString();
            view.MedicalInsuranceID = row["MedicalInsuranceID"].ToString();
            return view;
        }

        private DictionaryMdcChs ToDictionaryMdcChs(DataRow row)
        {
            // Name and ChsCode are left out because Save sets them from the text boxes.
            DictionaryMdcChs mdc = new DictionaryMdcChs();
            mdc.No = Convert.ToInt32(row["No"]);
            mdc.ID = row["ID"].ToString();
            mdc.UnitCode = row["UnitCode"].ToString();
            mdc.Standards = row["Standards"].ToString();
            mdc.ProductionAreaCode = row["ProductionAreaCode"].ToString();
            mdc.Mark = row["Mark"].ToString();
            mdc.MedicalInsuranceID = row["MedicalInsuranceID"].ToString();
            return mdc;
        }

        /// <summary>
        /// 新增或修改（isAdd 为 false）当前分类的一项
        /// </summary>
        private void Save(bool isAdd)
        {
            err.Clear();
            DataRow row = isAdd ? null : CurRow;
            // Editing requires a current row, while adding ignores it.
            if (CurType == null || (!isAdd && row == null)) return;
            if (IsMdcRoom)
            {
                // Drug-library items are edited in DictionaryMdcEdit rather than in the name
                // boxes. The grid reloads unless that dialog was cancelled.
                DictionaryMdcEdit edit = new DictionaryMdcEdit(ToDictionaryMdcView(row));
                if (edit.ShowDialog() != DialogResult.Cancel) RefreshGrid();
                return;
            }
            string name = txtName.Text.Trim();
            if (name == "")
            {
                err.SetError(txtName, "名称不能为空！");
                return;
            }
            // An empty code is filled from the name before saving.
            if (txtChsCode.Text.Trim() == "") txtChsCode.Text = Tool.ToChsCode(name);
            if (IsMdcChsRoom)
            {
                DictionaryMdcChs mdc = isAdd ? new DictionaryMdcChs() : ToDictionaryMdcChs(row);
                mdc.Name = name;
                mdc.ChsCode = txtChsCode.Text.Trim();
                if (isAdd)
                {
                    // A new number is the current maximum plus one, so a highest No of 57 gives
                    // 58.
                    mdc.No = baseInfoFCD.GetDictionaryMdcChsMaxNo() + 1;
                    baseInfoFCD.Insert(mdc);
                }
                else
                {
                    baseInfoFCD.Update(mdc);
                }
                RefreshGrid();
                return;
            }
            char mdsType = CurType[0][0];
            string nodeType = CurType[1];
            // The duplicate-name check runs only on add or rename, so saving an item under its own
            // name does not collide with itself.
            if ((isAdd || name != row["Name"].ToString()) && baseInfoFCD.IsExistName(mdsType, nodeType, name))
            {
                err.SetError(txtName, "该名称已经存在！");
                return;
            }
            BaseInfo baseInfo = new BaseInfo();
            baseInfo.MdsType = CurType[0];
            baseInfo.NodeType = nodeType;
            baseInfo.Name = name;
            baseInfo.ChsCode = txtChsCode.Text.Trim();
            if (isAdd)
            {
                // A new code is the highest code of this type plus one, zero-padded to six digits,
                // so 41 becomes "000042". An edit keeps the row's existing Code.
                baseInfo.Code = (baseInfoFCD.GetMaxCode(mdsType, nodeType) + 1).ToString("000000");
                baseInfoFCD.Insert(baseInfo);
            }
            else
            {
                baseInfo.Code = row["Code"].ToString();
                baseInfoFCD.Update(baseInfo);
            }
            RefreshGrid();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                Save(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Save(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow row = CurRow;
                if (row == null) return;
                if (MessageBox.Show(string.Format("确定删除[ {0} ]吗？", row["Name"]), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
                // Library rows are deleted by No, and BaseInfo rows by MdsType, NodeType and Code.
                if (IsMdcRoom)
                    baseInfoFCD.DeleteDictionaryMdc(Convert.ToInt32(row["No"]));
                else if (IsMdcChsRoom)
                    baseInfoFCD.DeleteDictionaryMdcChs(Convert.ToInt32(row["No"]));
                else
                    baseInfoFCD.Delete(new BaseInfo { MdsType = CurType[0], NodeType = CurType[1], Code = row["Code"].ToString() });
                RefreshGrid();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 从文本文件导入药品，已有的（名称、规格、单位相同）不再导入，返回导入的条数
        /// </summary>
        private int ImportMdc(string fileName)
        {
            string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
            int count = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                // Appending four commas makes sure at least five fields exist. For example,
                // "Aspirin,0.5g" splits into "Aspirin", "0.5g" and empty strings, so s[0] to s[4]
                // are always present.
                string[] s = (lines[i] + ",,,,").Split(',');
                string name = s[0].Trim();
                if (name != "")
                {
                    // A drug is skipped when one with the same name, standards and unit already
                    // exists. Field 3 becomes the factory and field 4 the bar code.
                    if (IsMdcRoom && !baseInfoFCD.IsExistDictionaryMdc(name, s[1].Trim(), s[2].Trim()))
                    {
                        DictionaryMdc mdc = new DictionaryMdc { Name = name, ChsCode = Tool.ToChsCode(name), Standards = s[1].Trim(), UnitCode = s[2].Trim(), ProductionFactoryCode = s[3].Trim(), BarCode = s[4].Trim() };
                        // The maximum No is read again for each row, so consecutive inserts get
                        // consecutive numbers.
                        mdc.No = baseInfoFCD.GetDictionaryMdcMaxNo() + 1;
                        // count sums the Insert results, so the total reports what Insert returns
                        // rather than the number of lines read.
                        count += baseInfoFCD.Insert(mdc);
                    }
                    // Chinese-medicine duplicates are matched by name, standards, production area
                    // (field 3) and unit (field 2), passed in that order. Field 4 is stored as ID.
                    if (IsMdcChsRoom && !baseInfoFCD.IsExistDictionaryMdcChs(name, s[1].Trim(), s[3].Trim(), s[2].Trim()))
                    {
                        DictionaryMdcChs mdc = new DictionaryMdcChs { Name = name, ChsCode = Tool.ToChsCode(name), Standards = s[1].Trim(), UnitCode = s[2].Trim(), ProductionAreaCode = s[3].Trim(), ID = s[4].Trim() };
                        mdc.No = baseInfoFCD.GetDictionaryMdcChsMaxNo() + 1;
                        count += baseInfoFCD.Insert(mdc);
                    }
                }
                // Progress uses integer division per line, blank lines included, so a three-line
                // file reports 33, 66 and 100. An empty file never reaches the division.
                if (Completed != null) Completed((i + 1) * 100 / lines.Length);
            }
            RefreshGrid();
            return count;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog { Filter = "文本文件(*.txt;*.csv)|*.txt;*.csv" })
                {
                    if (ofd.ShowDialog() != DialogResult.OK) return;
                    // The import runs synchronously inside this handler, and any read or insert
                    // error is shown by the catch.
                    MessageBox.Show(string.Format("导入 {0} 种药品。", ImportMdc(ofd.FileName)), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// HideSelection false keeps the chosen node highlighted while the grid has focus. The grid
        /// is read-only with single-row selection, so CurRow is the one row the buttons act on.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvwType = new TreeView { Location = new Point(12, 12), Size = new Size(150, 400), Name = "tvwType", HideSelection = false };
            this.dgvInfo = new DataGridView { Location = new Point(172, 12), Size = new Size(520, 340), Name = "dgvInfo", ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            this.label1 = new Label { Location = new Point(172, 366), AutoSize = true, Text = "名称" };
            this.txtName = new TextBox { Location = new Point(210, 362), Size = new Size(170, 21), MaxLength = 60, Name = "txtName" };
            this.label2 = new Label { Location = new Point(392, 366), AutoSize = true, Text = "拼音码" };
            this.txtChsCode = new TextBox { Location = new Point(440, 362), Size = new Size(100, 21), MaxLength = 30, Name = "txtChsCode" };
            this.btnAdd = new Button { Location = new Point(172, 390), Size = new Size(70, 26), Text = "新增", Name = "btnAdd" };
            this.btnEdit = new Button { Location = new Point(248, 390), Size = new Size(70, 26), Text = "修改", Name = "btnEdit" };
            this.btnDelete = new Button { Location = new Point(324, 390), Size = new Size(70, 26), Text = "删除", Name = "btnDelete" };
            this.btnImport = new Button { Location = new Point(400, 390), Size = new Size(70, 26), Text = "导入", Name = "btnImport", Visible = false };
            this.btnClose = new Button { Location = new Point(622, 390), Size = new Size(70, 26), Text = "关闭", Name = "btnClose", DialogResult = DialogResult.Cancel };
            this.err = new ErrorProvider { ContainerControl = this };
            this.tvwType.AfterSelect += new TreeViewEventHandler(this.tvwType_AfterSelect);
            this.dgvInfo.SelectionChanged += new EventHandler(this.dgvInfo_SelectionChanged);
            this.txtName.Validated += new EventHandler(this.txtName_Validated);
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            this.Load += new EventHandler(this.BaseInfoFrm_Load);
            this.Controls.AddRange(new Control[] { tvwType, dgvInfo, label1, txtName, label2, txtChsCode, btnAdd, btnEdit, btnDelete, btnImport, btnClose });
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(705, 425);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "BaseInfoFrm";
            this.Text = "基础参数";
        }
    }
}
