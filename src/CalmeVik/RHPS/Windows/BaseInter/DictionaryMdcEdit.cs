/*
 * Edits one medicine record in a modal dialog. The constructor fills the unit, dosage-form and
 * usage lists, then copies the given view into the controls. Saving checks that the name is not
 * empty and builds a DictionaryMdc from the controls, writing the same text values into
 * CurDictionaryMdcView. It then updates the record when the number shown is not "0", or inserts it
 * under the current maximum number plus one. The dialog result is OK after an update and Yes after
 * an insert, so the caller can tell the two apart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.RHPS.Common;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.Facade;
using CalmeVik.RHPS.BLL;

namespace CalmeVik.RHPS.Windows.BaseInter
{
    public class DictionaryMdcEdit : Form
    {
        private const string DEFALT_DATE = "0001-01-01";//默认时间
        BaseInfoFCD baseInfoFCD = new BaseInfoFCD();
        DictionaryMdcBLL dictionaryMdcBLL = new DictionaryMdcBLL();
        /// <summary>
        /// A fresh view, not the one passed to the constructor; ToUIDictionaryMdc writes the saved
        /// text fields into it, so the caller can read the entered values after the dialog closes.
        /// Its number and production factory are never set here.
        /// </summary>
        public DictionaryMdcView CurDictionaryMdcView = new DictionaryMdcView();        //当前药品

        BaseInfoBLL baseInfoBLL = new BaseInfoBLL();

        public DictionaryMdcEdit(DictionaryMdcView editDictionaryMdc)
        {
            InitializeComponent();
            // The lists must be loaded before ShowData runs: binding cboUseWay's DataSource
            // selects its first item, and the record's usage written afterwards replaces it.
            Init(editDictionaryMdc);
        }

        /// <summary>
        /// 从数据库中读取“药单位”、“剂型”和“用法用量”
        /// </summary>
        private void LoadMdcUnit()
        {
            //从药单位表中读取“药品单位”
            cboUnit.Items.Clear();
            cboUnit.Items.AddRange(dictionaryMdcBLL.SelectUnit());

            //从剂型表中读取“剂型”
            cboDrugForm.Items.Clear();
            cboDrugForm.Items.AddRange(dictionaryMdcBLL.SelectDrugForm());


            //读入用法用量
            cboUseWay.Items.Clear();
            cboUseWay.DisplayMember = "Name";
            // Each bound item is shown through its Name property, and auto-complete suggests
            // matches from those list items as the user types; the box still accepts free text.
            cboUseWay.DataSource = baseInfoBLL.GetBaseInfos('X', "YF");
            cboUseWay.AutoCompleteMode = AutoCompleteMode.Suggest;
            cboUseWay.AutoCompleteSource = AutoCompleteSource.ListItems;



        }

        public void Init(DictionaryMdcView dictionaryMdc)
        {
            LoadMdcUnit();
            cboProductionFactory.Height = 20;
            ShowData(dictionaryMdc);
        }

        /// <summary>
        /// 显示药品信息
        /// </summary>
        /// <param name="dictionaryMdc">编辑药品</param>
        private void ShowData(DictionaryMdcView dictionaryMdc)
        {

            txtBarCode.Text = dictionaryMdc.BarCode;
            txtChsCode.Text = dictionaryMdc.ChsCode;
            txtLicenseTitle.Text = dictionaryMdc.LicenseTitle;
            txtName.Text = dictionaryMdc.Name;
            cboProductionFactory.Text = dictionaryMdc.ProductionFactoryCode;
            cboProductionFactory.Tag = dictionaryMdc.ProductionFactoryCode;
            txtStandards.Text = dictionaryMdc.Standards;
            cboUnit.Text = dictionaryMdc.UnitCode;
            cboUnit.Tag = dictionaryMdc.UnitCode;
            cboDrugForm.Text = dictionaryMdc.DrugFormCode;
            cboDrugForm.Tag = dictionaryMdc.DrugFormCode;

            // The number is shown in a Label, so the user cannot change it. Save compares this
            // text with "0" to choose insert or update, and ToUIDictionaryMdc parses it back, so a
            // new record must arrive with No equal to 0.
            txtNo.Text = dictionaryMdc.No.ToString();

            //读入用法用量
            cboUseWay.Text = dictionaryMdc.UseWay;

            txtMark.Text = dictionaryMdc.Mark;

        }
        /// <summary>
        /// 把UI的数据转化为药品数据库结构
        /// </summary>
        private DictionaryMdc ToUIDictionaryMdc()
        {
            DictionaryMdc d = new DictionaryMdc();

            // int.Parse throws on text that is not an integer, such as an empty label;
            // btnSave_Click catches it and shows the message.
            d.No = int.Parse(txtNo.Text);

            string str;
            // Each chained assignment sends the same control text to both the new record and
            // CurDictionaryMdcView.
            d.BarCode = (CurDictionaryMdcView.BarCode = str = this.txtBarCode.Text);
            d.ChsCode = (CurDictionaryMdcView.ChsCode = str = this.txtChsCode.Text);
            d.LicenseTitle = (CurDictionaryMdcView.LicenseTitle = str = this.txtLicenseTitle.Text);
            d.Name = (CurDictionaryMdcView.Name = str = this.txtName.Text);
            d.Standards = (CurDictionaryMdcView.Standards = str = this.txtStandards.Text);
            d.DrugFormCode = (CurDictionaryMdcView.DrugFormCode = str = this.cboDrugForm.Text);
            d.UnitCode = (CurDictionaryMdcView.UnitCode = str = this.cboUnit.Text);
            d.UseWay = (CurDictionaryMdcView.UseWay = str = this.cboUseWay.Text);
            d.Mark = (CurDictionaryMdcView.Mark = str = this.txtMark.Text);

            return d;
        }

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

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Only exactly empty text blocks saving; a name made only of spaces passes.
                // SetError puts the error icon beside the box, and the else branch clears it on a
                // later valid attempt.
                if (txtName.Text == string.Empty)
                {
                    error.SetError(txtName, "名称不能为空值！");
                    txtName.Focus();
                    return;
                }
                else
                {
                    error.SetError(txtName, "");
                }



                // Built only after the name check, so CurDictionaryMdcView is changed only on a
                // save that passes validation.
                DictionaryMdc d = ToUIDictionaryMdc();

                // For example, No 15 shows "15" and takes the update path. Setting DialogResult
                // closes the modal dialog; if Update returns 0, the dialog stays open with no
                // message.
                if (!txtNo.Text.Equals("0"))
                {
                    if (baseInfoFCD.Update(d) > 0)
                        this.DialogResult = DialogResult.OK;
                }
                else
                {//新增加
                    // The number is taken at save time, replacing the 0 parsed from the label; for
                    // example, a current maximum of 120 gives 121.
                    d.No = (baseInfoFCD.GetDictionaryMdcMaxNo() + 1);
                    if (baseInfoFCD.Insert(d) > 0)
                    {
                        this.DialogResult = DialogResult.Yes;
                    }
                }

            }

            catch (Exception ex)
            {
                // Any failure from parsing or the data layer is only reported here; DialogResult
                // stays unset, so the dialog remains open for another try.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when focus leaves the name box. A pinyin code is generated only when the code box
        /// is empty, so a loaded or hand-typed code is kept.
        /// </summary>
        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            if (txtChsCode.Text == string.Empty)
            {
                txtChsCode.Text = CalmeVik.RHPS.Common.Tool.ToChsCode(this.txtName.Text);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes by disposing the form without setting DialogResult, so the caller sees
            // neither OK nor Yes.
            this.Dispose();
        }

        private void mcbProductionFactory_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void mcbUnit_SelectedIndexChanged(object sender, EventArgs e)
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
        private System.Windows.Forms.ComboBox cboProductionFactory;
        private System.Windows.Forms.ComboBox cboUnit;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.Label lblNo;
        /// <summary>
        /// Despite its prefix, this is a Label, which is why the number cannot be typed in.
        /// </summary>
        private System.Windows.Forms.Label txtNo;
        private System.Windows.Forms.ComboBox cboDrugForm;
        private System.Windows.Forms.Label lblDrugForm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboUseWay;
        private System.Windows.Forms.TextBox txtMark;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the components container, which owns the image lists and the error provider
        /// created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The license title and production factory controls are created hidden,
        /// yet ShowData still fills them and the license title is still saved. Name, specification,
        /// pinyin code and remarks are limited to 20 characters each.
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
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.cboUseWay = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMark = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(275, 23);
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
            this.lblChsCode.Location = new System.Drawing.Point(275, 52);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(41, 12);
            this.lblChsCode.TabIndex = 3;
            this.lblChsCode.Text = "拼音码";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(275, 88);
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
            this.lblProductionFactory.Location = new System.Drawing.Point(302, 13);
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
            this.btnCancel.Location = new System.Drawing.Point(402, 262);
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
            this.btnSave.Location = new System.Drawing.Point(291, 262);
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
            this.groupBox1.Controls.Add(this.txtMark);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cboUseWay);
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
            this.groupBox1.Size = new System.Drawing.Size(475, 225);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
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
            this.cboProductionFactory.Location = new System.Drawing.Point(357, 10);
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
            this.cboUnit.Location = new System.Drawing.Point(332, 88);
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
            this.txtChsCode.Location = new System.Drawing.Point(332, 52);
            this.txtChsCode.MaxLength = 20;
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(105, 21);
            this.txtChsCode.TabIndex = 35;
            // 
            // txtBarCode
            // 
            this.txtBarCode.Location = new System.Drawing.Point(332, 20);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(105, 21);
            this.txtBarCode.TabIndex = 34;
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
            // 
            // cboUseWay
            // 
            this.cboUseWay.DropDownHeight = 200;
            this.cboUseWay.DropDownWidth = 150;
            this.cboUseWay.FormattingEnabled = true;
            this.cboUseWay.IntegralHeight = false;
            this.cboUseWay.Location = new System.Drawing.Point(334, 122);
            this.cboUseWay.Name = "cboUseWay";
            this.cboUseWay.Size = new System.Drawing.Size(116, 20);
            this.cboUseWay.TabIndex = 51;
            this.cboUseWay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboUseWay_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(275, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 52;
            this.label1.Text = "用量用法";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 163);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 53;
            this.label2.Text = "备注";
            // 
            // txtMark
            // 
            this.txtMark.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtMark.Location = new System.Drawing.Point(62, 154);
            this.txtMark.MaxLength = 20;
            this.txtMark.Multiline = true;
            this.txtMark.Name = "txtMark";
            this.txtMark.Size = new System.Drawing.Size(388, 53);
            this.txtMark.TabIndex = 54;
            // 
            // DictionaryMdcEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 318);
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
    }
}
