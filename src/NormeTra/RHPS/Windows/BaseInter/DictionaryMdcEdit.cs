/*
 * Runs a modal dialog that shows one drug catalogue entry, lets the user edit it, and saves it
 * through BaseInfoFCD. The constructor fills the unit and dosage-form lists from DictionaryMdcBLL
 * and then copies the passed view into the controls. On save, the control values are gathered into
 * a new DictionaryMdc entity and mirrored into CurDictionaryMdcView. The displayed number then
 * decides the path: "0" inserts the entry under the next free number and closes the dialog with
 * Yes. Any other number updates the entry and closes it with OK.
 */
using System;
using System.Windows.Forms;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.Windows.BaseInter
{
    /// <summary>
    /// The view passed in is read once by ShowData and not stored, so edits never change the
    /// caller's object; saved values come back only through CurDictionaryMdcView.
    /// </summary>
    public class DictionaryMdcEdit : System.Windows.Forms.Form
    {
        private const string DEFALT_DATE = "0001-01-01";

        /// <summary>
        /// Data access for saving: btnSave_Click calls its Update, Insert and
        /// GetDictionaryMdcMaxNo. Each dialog instance creates its own.
        /// </summary>
        BaseInfoFCD baseInfoFCD = new BaseInfoFCD();
        /// <summary>
        /// Source of the unit and dosage-form choices, queried again on each Init call.
        /// </summary>
        DictionaryMdcBLL dictionaryMdcBLL = new DictionaryMdcBLL();
        BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        /// <summary>
        /// Starts as an empty view rather than the one passed to the constructor. ToUIDictionaryMdc
        /// fills its text fields on every save attempt, so after the dialog closes the caller can
        /// read the saved values from it. No and the production factory are never written to it.
        /// </summary>
        public DictionaryMdcView CurDictionaryMdcView = new DictionaryMdcView();


        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblLicenseTitle;
        private System.Windows.Forms.Label lblStandards;
        private System.Windows.Forms.Label lblProductionFactory;
        private System.Windows.Forms.ImageList imlTable;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.TextBox txtChsCode;
        private System.Windows.Forms.TextBox txtLicenseTitle;
        private System.Windows.Forms.TextBox txtStandards;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Hidden by InitializeComponent and set to Simple style, with DisplayMember Name and
        /// ValueMember Code. ShowData and Clear write to it, but ToUIDictionaryMdc reads nothing
        /// from it.
        /// </summary>
        private ComboBox cboProductionFactory;
        private ComboBox cboUnit;
        private System.ComponentModel.IContainer components;
        private ImageList imlTreeNode;
        private Label lblNo;
        /// <summary>
        /// A Label, not a TextBox, so the user cannot type a number. ShowData and Clear write it,
        /// and btnSave_Click parses and compares its text.
        /// </summary>
        private Label txtNo;
        private ComboBox cboDrugForm;
        private Label lblDrugForm;
        private Label label2;
        private Label label1;
        private TextBox txtMark;
        /// <summary>
        /// A disabled TextBox despite its prefix, holding the usage text that btnUseWay_Click
        /// replaces and ToUIDictionaryMdc saves.
        /// </summary>
        private TextBox cboUseWay;
        private Button btnUseWay;
        /// <summary>
        /// Disabled in InitializeComponent, so the value ShowData puts here goes back unchanged on
        /// every save.
        /// </summary>
        private TextBox txtMedicalInsuranceID;
        private Label label3;


        /// <summary>
        /// The view must not be null: ShowData reads its properties directly and would throw a
        /// NullReferenceException before the dialog is shown.
        /// </summary>
        public DictionaryMdcEdit(DictionaryMdcView editDictionaryMdc)
        {
            // InitializeComponent must run before Init, because Init and ShowData use the controls
            // it creates.
            InitializeComponent();
            this.Init(editDictionaryMdc);
        }

        /// <summary>
        /// Clears each list before adding the items from DictionaryMdcBLL, so calling Init again
        /// does not duplicate entries.
        /// </summary>
        private void LoadMdcUnit()
        {
            #region 单位及剂型
            cboUnit.Items.Clear();
            cboUnit.Items.AddRange(this.dictionaryMdcBLL.SelectUnit());

            cboDrugForm.Items.Clear();
            cboDrugForm.Items.AddRange(this.dictionaryMdcBLL.SelectDrugForm());
            #endregion
        }

        /// <summary>
        /// Public so the same dialog can be refilled with another entry. It reloads both lists and
        /// overwrites every control ShowData sets, but leaves CurDictionaryMdcView holding the
        /// values from the last save attempt.
        /// </summary>
        public void Init(DictionaryMdcView dictionaryMdc)
        {
            // The lists are loaded before ShowData sets the combo texts, so a stored code that
            // matches a list item appears among the loaded choices.
            this.LoadMdcUnit();
            this.cboProductionFactory.Height = 20;
            ShowData(dictionaryMdc);
        }

        /// <summary>
        /// Each code is placed both in the combo's Text, which is what gets saved, and in its Tag.
        /// The number goes into a label, and a value of 0 later marks the entry as new.
        /// </summary>
        private void ShowData(DictionaryMdcView dictionaryMdc)
        {
            this.txtBarCode.Text = dictionaryMdc.BarCode;
            this.txtChsCode.Text = dictionaryMdc.ChsCode;
            this.txtLicenseTitle.Text = dictionaryMdc.LicenseTitle;
            this.txtName.Text = dictionaryMdc.Name;
            this.cboProductionFactory.Text = dictionaryMdc.ProductionFactoryCode;
            this.cboProductionFactory.Tag = dictionaryMdc.ProductionFactoryCode;
            this.txtStandards.Text = dictionaryMdc.Standards;
            // The unit and drug form combos keep the default DropDown style, so setting Text keeps
            // the stored code even when no loaded item matches it.
            this.cboUnit.Text = dictionaryMdc.UnitCode;
            this.cboUnit.Tag = dictionaryMdc.UnitCode;

            this.cboDrugForm.Text = dictionaryMdc.DrugFormCode;
            this.cboDrugForm.Tag = dictionaryMdc.DrugFormCode;

            // btnSave_Click compares this text with the exact string "0", so it relies on the
            // plain ToString form of the number.
            this.txtNo.Text = dictionaryMdc.No.ToString();

            this.cboUseWay.Text = dictionaryMdc.UseWay;
            this.txtMark.Text = dictionaryMdc.Mark;
            txtMedicalInsuranceID.Text = dictionaryMdc.MedicalInsuranceID;
        }

        /// <summary>
        /// 界面字段转换到药品界面实体层
        /// </summary>
        /// <returns></returns>
        private DictionaryMdc ToUIDictionaryMdc()
        {
            // A new entity on each call, so a failed attempt leaves nothing behind for the next.
            // Properties not assigned below, such as the production factory code, are left as the
            // DictionaryMdc constructor sets them.
            DictionaryMdc dictionaryMdc = new DictionaryMdc();
            // Throws a FormatException if the number label holds no integer. btnSave_Click catches
            // it and shows it in a message box.
            dictionaryMdc.No = int.Parse(this.txtNo.Text);
            
            // Each chained assignment writes the same control text into the new entity and into
            // CurDictionaryMdcView.
            dictionaryMdc.BarCode = CurDictionaryMdcView.BarCode = this.txtBarCode.Text;
            dictionaryMdc.ChsCode = CurDictionaryMdcView.ChsCode = this.txtChsCode.Text;
            dictionaryMdc.LicenseTitle = CurDictionaryMdcView.LicenseTitle = this.txtLicenseTitle.Text;
            dictionaryMdc.Name = CurDictionaryMdcView.Name = this.txtName.Text;
            dictionaryMdc.Standards = CurDictionaryMdcView.Standards = this.txtStandards.Text;

            // Drug form and unit are saved from the combo Text, not from the Tag set by ShowData,
            // so a code typed over the list goes through exactly as typed.
            dictionaryMdc.DrugFormCode = CurDictionaryMdcView.DrugFormCode = this.cboDrugForm.Text;
            dictionaryMdc.UnitCode = CurDictionaryMdcView.UnitCode = this.cboUnit.Text;
            dictionaryMdc.UseWay = CurDictionaryMdcView.UseWay = this.cboUseWay.Text;
            dictionaryMdc.Mark = CurDictionaryMdcView.Mark = this.txtMark.Text;
            dictionaryMdc.MedicalInsuranceID = CurDictionaryMdcView.MedicalInsuranceID = this.txtMedicalInsuranceID.Text.ToString();


            return dictionaryMdc;
        }

        /// <summary>
        /// Blanks the bar code, pinyin code, licence title, name and standards boxes, the factory
        /// combo with its items, and the number label. Unit, drug form, usage, remark and insurance
        /// fields are left as they are. With the number label empty, a later save fails in
        /// int.Parse and shows the format error instead of saving.
        /// </summary>
        private void Clear()
        {
            this.txtBarCode.Text = "";
            this.txtChsCode.Text = "";
            this.txtLicenseTitle.Text = "";
            this.txtName.Text = "";
            this.cboProductionFactory.Items.Clear();
            this.cboProductionFactory.Text = "";
            this.cboProductionFactory.Tag = null;
            this.txtStandards.Text = "";
            this.txtNo.Text = "";
        }
        

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Name is the only required field, and only the empty string is rejected. A name
                // of spaces passes this check.
                if (this.txtName.Text == string.Empty)
                {
                    // The error icon appears beside the name box, and returning here leaves
                    // DialogResult unset so the dialog stays open.
                    error.SetError(this.txtName, "名称不能为空值！");
                    // Focus goes back to the name box, so leaving it again runs
                    // txtName_Validating.
                    this.txtName.Focus();
                    return;
                }
                else
                {
                    // Clears the error icon left on the name box by an earlier failed save.
                    error.SetError(this.txtName, "");
                }

                // The entity is built before the number branch, so a number that does not parse
                // throws here, before any database call is made.
                DictionaryMdc dictionaryMdc = this.ToUIDictionaryMdc();
                // The number shown for the entry chooses the path. For example, "12" updates entry
                // 12, while "0" inserts a new entry. An update that affects no rows leaves
                // DialogResult unset, so the dialog stays open without a message.
                if (!this.txtNo.Text.Equals("0"))
                {
                    if (this.baseInfoFCD.Update(dictionaryMdc) > 0)
                        this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // The new number is one past the current maximum. For example, a maximum of 57
                    // gives 58.
                    dictionaryMdc.No = baseInfoFCD.GetDictionaryMdcMaxNo() + 1;
                    // If the insert affects no rows, the dialog stays open with the label still
                    // showing 0, so the next save reads the maximum again and computes a fresh
                    // number.
                    if (this.baseInfoFCD.Insert(dictionaryMdc) > 0)
                    {
                        // Yes rather than OK lets the caller tell an insert apart from an update.
                        // Setting DialogResult on a modal form closes it.
                        this.DialogResult = DialogResult.Yes;
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Any exception from building the entity or from the save calls is shown here, and
                // the dialog stays open for another try.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when focus leaves the name box. It fills the pinyin code from the name only while
        /// that box is empty, so a code the user typed or edited is kept.
        /// </summary>
        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clicking a button moves focus out of the name box and raises this event before the
            // click handler runs, so a name typed just before pressing Save already has its pinyin
            // code when ToUIDictionaryMdc reads the fields. The handler never sets e.Cancel, so
            // focus always moves on.
            if (this.txtChsCode.Text == string.Empty)
            {
                this.txtChsCode.Text = Common.Tool.ToChsCode(this.txtName.Text);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes the dialog by disposing it. Nothing is saved and DialogResult is not set
            // here.
            this.Dispose();
        }

        private void mcbProductionFactory_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.cboProductionFactory.Items.Count > 0)
                {
                }
            }
        }



        /// <summary>
        /// 单位
        /// </summary>
        private void mcbUnit_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cboDrugForm_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cboUseWay_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void btnUseWay_Click(object sender, EventArgs e)
        {
            // The usage box is disabled, so this dialog is the form's only way to change usage. It
            // opens seeded with the current usage text and unit.
            UseWayFrm useWayDlg = new UseWayFrm(this.cboUseWay.Text, this.cboUnit.Text);
            if (useWayDlg.ShowDialog() == DialogResult.OK)
            {
                // Usage is replaced only when the dialog returns OK. Any other result keeps the
                // old text.
                this.cboUseWay.Text = useWayDlg.UseWayResult;

            }
            // Forms shown with ShowDialog are not disposed when they close, so the usage dialog is
            // disposed here after its result has been read.
            useWayDlg.Dispose();
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns the two image lists and the error
            // provider.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base form releases its own resources
            // in both cases.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictionaryMdcEdit));
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblLicenseTitle = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMedicalInsuranceID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnUseWay = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.cboUseWay = new System.Windows.Forms.TextBox();
            this.txtMark = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboDrugForm = new System.Windows.Forms.ComboBox();
            this.lblDrugForm = new System.Windows.Forms.Label();
            this.txtNo = new System.Windows.Forms.Label();
            this.lblNo = new System.Windows.Forms.Label();
            this.cboProductionFactory = new System.Windows.Forms.ComboBox();
            this.cboUnit = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtStandards = new System.Windows.Forms.TextBox();
            this.txtLicenseTitle = new System.Windows.Forms.TextBox();
            this.txtChsCode = new System.Windows.Forms.TextBox();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(275, 55);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(41, 12);
            this.lblBarCode.TabIndex = 0;
            this.lblBarCode.Text = "条形码";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 55);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "名称";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(277, 88);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(41, 12);
            this.lblChsCode.TabIndex = 3;
            this.lblChsCode.Text = "拼音码";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(277, 129);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 5;
            this.lblUnit.Text = "单位";
            // 
            // lblLicenseTitle
            // 
            this.lblLicenseTitle.AutoSize = true;
            this.lblLicenseTitle.Location = new System.Drawing.Point(37, 13);
            this.lblLicenseTitle.Name = "lblLicenseTitle";
            this.lblLicenseTitle.Size = new System.Drawing.Size(53, 12);
            this.lblLicenseTitle.TabIndex = 6;
            this.lblLicenseTitle.Text = "批准文号";
            this.lblLicenseTitle.Visible = false;
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(10, 88);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 7;
            this.lblStandards.Text = "规格";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(302, 139);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(53, 12);
            this.lblProductionFactory.TabIndex = 8;
            this.lblProductionFactory.Text = "生产厂商";
            this.lblProductionFactory.Visible = false;
            // 
            // imlTable
            // 
            this.imlTable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTable.ImageStream")));
            this.imlTable.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTable.Images.SetKeyName(0, "Database-Add.ico");
            this.imlTable.Images.SetKeyName(1, "Database-Edit.ico");
            this.imlTable.Images.SetKeyName(2, "Database-Delete.ico");
            this.imlTable.Images.SetKeyName(3, "Database-Close.ico");
            this.imlTable.Images.SetKeyName(4, "Database-Save.ico");
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ImageIndex = 3;
            this.btnCancel.ImageList = this.imlTable;
            this.btnCancel.Location = new System.Drawing.Point(402, 289);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 44);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "退出";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.ImageIndex = 4;
            this.btnSave.ImageList = this.imlTable;
            this.btnSave.Location = new System.Drawing.Point(291, 289);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 44);
            this.btnSave.TabIndex = 26;
            this.btnSave.Text = "保存";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtMedicalInsuranceID);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnUseWay);
            this.groupBox1.Controls.Add(this.cboUseWay);
            this.groupBox1.Controls.Add(this.txtMark);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cboDrugForm);
            this.groupBox1.Controls.Add(this.lblDrugForm);
            this.groupBox1.Controls.Add(this.txtNo);
            this.groupBox1.Controls.Add(this.lblNo);
            this.groupBox1.Controls.Add(this.cboProductionFactory);
            this.groupBox1.Controls.Add(this.cboUnit);
            this.groupBox1.Controls.Add(this.lblBarCode);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.txtStandards);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.txtLicenseTitle);
            this.groupBox1.Controls.Add(this.lblChsCode);
            this.groupBox1.Controls.Add(this.txtChsCode);
            this.groupBox1.Controls.Add(this.lblLicenseTitle);
            this.groupBox1.Controls.Add(this.txtBarCode);
            this.groupBox1.Controls.Add(this.lblStandards);
            this.groupBox1.Controls.Add(this.lblProductionFactory);
            this.groupBox1.Location = new System.Drawing.Point(12, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(475, 259);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            // 
            // txtMedicalInsuranceID
            // 
            this.txtMedicalInsuranceID.Enabled = false;
            this.txtMedicalInsuranceID.Location = new System.Drawing.Point(332, 22);
            this.txtMedicalInsuranceID.Name = "txtMedicalInsuranceID";
            this.txtMedicalInsuranceID.Size = new System.Drawing.Size(103, 21);
            this.txtMedicalInsuranceID.TabIndex = 58;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(263, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 57;
            this.label3.Text = "医保目录";
            // 
            // btnUseWay
            // 
            this.btnUseWay.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUseWay.ImageKey = "Take-Pills.ico";
            this.btnUseWay.ImageList = this.imlTreeNode;
            this.btnUseWay.Location = new System.Drawing.Point(422, 161);
            this.btnUseWay.Name = "btnUseWay";
            this.btnUseWay.Size = new System.Drawing.Size(26, 21);
            this.btnUseWay.TabIndex = 56;
            this.btnUseWay.UseVisualStyleBackColor = true;
            this.btnUseWay.Click += new System.EventHandler(this.btnUseWay_Click);
            // 
            // imlTreeNode
            // 
            this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeNode.Images.SetKeyName(0, "01012.ICO");
            this.imlTreeNode.Images.SetKeyName(1, "Design.ico");
            this.imlTreeNode.Images.SetKeyName(2, "MISC1100.ICO");
            this.imlTreeNode.Images.SetKeyName(3, "MISC1102.ICO");
            this.imlTreeNode.Images.SetKeyName(4, "MARIJUAN.ICO");
            this.imlTreeNode.Images.SetKeyName(5, "ruler.ico");
            this.imlTreeNode.Images.SetKeyName(6, "24.ico");
            this.imlTreeNode.Images.SetKeyName(7, "Capsule.ico");
            this.imlTreeNode.Images.SetKeyName(8, "POINT04.ICO");
            this.imlTreeNode.Images.SetKeyName(9, "Acorn.ico");
            this.imlTreeNode.Images.SetKeyName(10, "MONEY.ICO");
            this.imlTreeNode.Images.SetKeyName(11, "arrow last.ico");
            this.imlTreeNode.Images.SetKeyName(12, "orange_jam.ico");
            this.imlTreeNode.Images.SetKeyName(13, "Info.ico");
            this.imlTreeNode.Images.SetKeyName(14, "OutDatabase.ico");
            this.imlTreeNode.Images.SetKeyName(15, "Take-Pills.ico");
            // 
            // cboUseWay
            // 
            this.cboUseWay.Enabled = false;
            this.cboUseWay.Location = new System.Drawing.Point(62, 161);
            this.cboUseWay.Name = "cboUseWay";
            this.cboUseWay.Size = new System.Drawing.Size(357, 21);
            this.cboUseWay.TabIndex = 55;
            // 
            // txtMark
            // 
            this.txtMark.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtMark.Location = new System.Drawing.Point(62, 188);
            this.txtMark.MaxLength = 20;
            this.txtMark.Multiline = true;
            this.txtMark.Name = "txtMark";
            this.txtMark.Size = new System.Drawing.Size(388, 53);
            this.txtMark.TabIndex = 54;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 197);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 53;
            this.label2.Text = "备注";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 166);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 52;
            this.label1.Text = "用量用法";
            // 
            // cboDrugForm
            // 
            this.cboDrugForm.FormattingEnabled = true;
            this.cboDrugForm.Location = new System.Drawing.Point(62, 121);
            this.cboDrugForm.Name = "cboDrugForm";
            this.cboDrugForm.Size = new System.Drawing.Size(105, 20);
            this.cboDrugForm.TabIndex = 50;
            this.cboDrugForm.SelectedIndexChanged += new System.EventHandler(this.cboDrugForm_SelectedIndexChanged);
            // 
            // lblDrugForm
            // 
            this.lblDrugForm.AutoSize = true;
            this.lblDrugForm.Location = new System.Drawing.Point(12, 129);
            this.lblDrugForm.Name = "lblDrugForm";
            this.lblDrugForm.Size = new System.Drawing.Size(29, 12);
            this.lblDrugForm.TabIndex = 49;
            this.lblDrugForm.Text = "剂型";
            // 
            // txtNo
            // 
            this.txtNo.AutoSize = true;
            this.txtNo.Location = new System.Drawing.Point(64, 25);
            this.txtNo.Name = "txtNo";
            this.txtNo.Size = new System.Drawing.Size(0, 12);
            this.txtNo.TabIndex = 48;
            // 
            // lblNo
            // 
            this.lblNo.AutoSize = true;
            this.lblNo.Location = new System.Drawing.Point(14, 24);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(17, 12);
            this.lblNo.TabIndex = 47;
            this.lblNo.Text = "No";
            // 
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionFactory.Location = new System.Drawing.Point(357, 136);
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.Size = new System.Drawing.Size(105, 22);
            this.cboProductionFactory.TabIndex = 46;
            this.cboProductionFactory.ValueMember = "Code";
            this.cboProductionFactory.Visible = false;
            this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
            // 
            // cboUnit
            // 
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.Location = new System.Drawing.Point(332, 121);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(78, 20);
            this.cboUnit.TabIndex = 44;
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.mcbUnit_SelectedIndexChanged);
            // 
            // txtName
            // 
            this.txtName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtName.Location = new System.Drawing.Point(64, 52);
            this.txtName.MaxLength = 20;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(105, 21);
            this.txtName.TabIndex = 38;
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // txtStandards
            // 
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(62, 85);
            this.txtStandards.MaxLength = 20;
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(105, 21);
            this.txtStandards.TabIndex = 37;
            // 
            // txtLicenseTitle
            // 
            this.txtLicenseTitle.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtLicenseTitle.Location = new System.Drawing.Point(89, 10);
            this.txtLicenseTitle.MaxLength = 30;
            this.txtLicenseTitle.Name = "txtLicenseTitle";
            this.txtLicenseTitle.Size = new System.Drawing.Size(105, 21);
            this.txtLicenseTitle.TabIndex = 36;
            this.txtLicenseTitle.Visible = false;
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(332, 85);
            this.txtChsCode.MaxLength = 20;
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(105, 21);
            this.txtChsCode.TabIndex = 35;
            // 
            // txtBarCode
            // 
            this.txtBarCode.Location = new System.Drawing.Point(332, 52);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(105, 21);
            this.txtBarCode.TabIndex = 34;
            // 
            // DictionaryMdcEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 344);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DictionaryMdcEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "药品库";
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
