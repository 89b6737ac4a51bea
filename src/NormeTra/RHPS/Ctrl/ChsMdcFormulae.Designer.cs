namespace NormeTra.RHPS.Ctrl
{
    partial class ChsMdcFormulae
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboChsFormulae = new System.Windows.Forms.ComboBox();
            this.lblTypeID = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtChsCode = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMainFunction = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtFunction = new System.Windows.Forms.TextBox();
            this.txtNo = new System.Windows.Forms.Label();
            this.lblDirID = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnAddMdc = new System.Windows.Forms.Button();
            this.dgvAddMdcView = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.function = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MdcList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.mdcChsPrescriptionRow36 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow35 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow33 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow34 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow32 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow31 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow29 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow30 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow28 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow27 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow25 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow26 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow24 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow23 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow21 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow22 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow20 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow19 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow17 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow18 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow16 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow15 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow13 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow14 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow12 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow11 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow9 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow10 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow8 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow7 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow5 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow6 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow4 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow3 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow1 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow2 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddMdcView)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMemo
            // 
            this.txtMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMemo.Location = new System.Drawing.Point(16, 709);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(470, 69);
            this.txtMemo.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "目录：";
            // 
            // cboChsFormulae
            // 
            this.cboChsFormulae.Enabled = false;
            this.cboChsFormulae.FormattingEnabled = true;
            this.cboChsFormulae.Location = new System.Drawing.Point(49, 14);
            this.cboChsFormulae.Name = "cboChsFormulae";
            this.cboChsFormulae.Size = new System.Drawing.Size(88, 20);
            this.cboChsFormulae.TabIndex = 5;
            this.cboChsFormulae.SelectedIndexChanged += new System.EventHandler(this.cboChsFormulae_SelectedIndexChanged);
            // 
            // lblTypeID
            // 
            this.lblTypeID.AutoSize = true;
            this.lblTypeID.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTypeID.Location = new System.Drawing.Point(413, 61);
            this.lblTypeID.Name = "lblTypeID";
            this.lblTypeID.Size = new System.Drawing.Size(32, 16);
            this.lblTypeID.TabIndex = 6;
            this.lblTypeID.Text = "No.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "名称：";
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.Location = new System.Drawing.Point(48, 58);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(226, 21);
            this.txtName.TabIndex = 8;
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(288, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "拼音码：";
            // 
            // txtChsCode
            // 
            this.txtChsCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsCode.Location = new System.Drawing.Point(336, 58);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(69, 21);
            this.txtChsCode.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "功用：";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(320, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 30);
            this.btnSave.TabIndex = 115;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 114);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 116;
            this.label6.Text = "主治：";
            // 
            // txtMainFunction
            // 
            this.txtMainFunction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMainFunction.Location = new System.Drawing.Point(48, 114);
            this.txtMainFunction.Multiline = true;
            this.txtMainFunction.Name = "txtMainFunction";
            this.txtMainFunction.Size = new System.Drawing.Size(430, 65);
            this.txtMainFunction.TabIndex = 117;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(5, 186);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(492, 3);
            this.groupBox1.TabIndex = 118;
            this.groupBox1.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 182);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 119;
            this.label7.Text = "组成：";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(4, 696);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(492, 3);
            this.groupBox2.TabIndex = 120;
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 691);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 121;
            this.label1.Text = "备注：";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(404, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 122;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(4, 45);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(492, 3);
            this.groupBox3.TabIndex = 123;
            this.groupBox3.TabStop = false;
            // 
            // txtFunction
            // 
            this.txtFunction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFunction.Location = new System.Drawing.Point(48, 84);
            this.txtFunction.Multiline = true;
            this.txtFunction.Name = "txtFunction";
            this.txtFunction.Size = new System.Drawing.Size(430, 24);
            this.txtFunction.TabIndex = 124;
            // 
            // txtNo
            // 
            this.txtNo.AutoSize = true;
            this.txtNo.Location = new System.Drawing.Point(438, 68);
            this.txtNo.Name = "txtNo";
            this.txtNo.Size = new System.Drawing.Size(11, 12);
            this.txtNo.TabIndex = 125;
            this.txtNo.Text = "1";
            // 
            // lblDirID
            // 
            this.lblDirID.AutoSize = true;
            this.lblDirID.Location = new System.Drawing.Point(155, 20);
            this.lblDirID.Name = "lblDirID";
            this.lblDirID.Size = new System.Drawing.Size(11, 12);
            this.lblDirID.TabIndex = 126;
            this.lblDirID.Text = "0";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(290, 77);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(0, 12);
            this.lblName.TabIndex = 127;
            this.lblName.Visible = false;
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // btnAddMdc
            // 
            this.btnAddMdc.Enabled = false;
            this.btnAddMdc.Location = new System.Drawing.Point(13, 784);
            this.btnAddMdc.Name = "btnAddMdc";
            this.btnAddMdc.Size = new System.Drawing.Size(97, 28);
            this.btnAddMdc.TabIndex = 142;
            this.btnAddMdc.Text = "原处方加减药";
            this.btnAddMdc.UseVisualStyleBackColor = true;
            this.btnAddMdc.Click += new System.EventHandler(this.btnAddMdc_Click);
            // 
            // dgvAddMdcView
            // 
            this.dgvAddMdcView.AllowUserToAddRows = false;
            this.dgvAddMdcView.AllowUserToDeleteRows = false;
            this.dgvAddMdcView.BackgroundColor = System.Drawing.Color.White;
            this.dgvAddMdcView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAddMdcView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.function,
            this.MdcList,
            this.delete});
            this.dgvAddMdcView.Location = new System.Drawing.Point(14, 818);
            this.dgvAddMdcView.MultiSelect = false;
            this.dgvAddMdcView.Name = "dgvAddMdcView";
            this.dgvAddMdcView.ReadOnly = true;
            this.dgvAddMdcView.RowHeadersWidth = 25;
            this.dgvAddMdcView.RowTemplate.Height = 23;
            this.dgvAddMdcView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAddMdcView.Size = new System.Drawing.Size(473, 140);
            this.dgvAddMdcView.TabIndex = 143;
            this.dgvAddMdcView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAddMdcView_CellDoubleClick);
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 40;
            // 
            // function
            // 
            this.function.HeaderText = "症状";
            this.function.Name = "function";
            this.function.ReadOnly = true;
            this.function.Width = 150;
            // 
            // MdcList
            // 
            this.MdcList.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MdcList.HeaderText = "药物加减";
            this.MdcList.Name = "MdcList";
            this.MdcList.ReadOnly = true;
            // 
            // delete
            // 
            this.delete.HeaderText = "删除";
            this.delete.Image = global::NormeTra.RHPS.Ctrl.Properties.Resources.DELETE;
            this.delete.Name = "delete";
            this.delete.ReadOnly = true;
            this.delete.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.delete.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.delete.Width = 60;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 40;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "症状";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 150;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "药物加减";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 200;
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(4, 795);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(492, 3);
            this.groupBox4.TabIndex = 144;
            this.groupBox4.TabStop = false;
            // 
            // mdcChsPrescriptionRow36
            // 
            this.mdcChsPrescriptionRow36.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow36.Count = "";
            this.mdcChsPrescriptionRow36.CurCount = 0F;
            this.mdcChsPrescriptionRow36.FoucDownContrl = this.txtMemo;
            this.mdcChsPrescriptionRow36.FoucEnterContrl = this.txtMemo;
            this.mdcChsPrescriptionRow36.FoucLeftContrl = this.mdcChsPrescriptionRow35;
            this.mdcChsPrescriptionRow36.FoucRightContrl = null;
            this.mdcChsPrescriptionRow36.FoucUpContrl = this.mdcChsPrescriptionRow34;
            this.mdcChsPrescriptionRow36.ID = "";
            this.mdcChsPrescriptionRow36.InPrice = 0F;
            this.mdcChsPrescriptionRow36.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow36.IsCheck = false;
            this.mdcChsPrescriptionRow36.Location = new System.Drawing.Point(257, 645);
            this.mdcChsPrescriptionRow36.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow36.MdcSum = 0F;
            this.mdcChsPrescriptionRow36.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow36.Name = "mdcChsPrescriptionRow36";
            this.mdcChsPrescriptionRow36.NameMdc = "";
            this.mdcChsPrescriptionRow36.OutPrice = 0F;
            this.mdcChsPrescriptionRow36.PriceCode = "";
            this.mdcChsPrescriptionRow36.RelationID = "";
            this.mdcChsPrescriptionRow36.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow36.Standards = null;
            this.mdcChsPrescriptionRow36.TabIndex = 141;
            this.mdcChsPrescriptionRow36.Unit = "";
            this.mdcChsPrescriptionRow36.UnitCode = "";
            this.mdcChsPrescriptionRow36.UseWay = "";
            // 
            // mdcChsPrescriptionRow35
            // 
            this.mdcChsPrescriptionRow35.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow35.Count = "";
            this.mdcChsPrescriptionRow35.CurCount = 0F;
            this.mdcChsPrescriptionRow35.FoucDownContrl = this.txtMemo;
            this.mdcChsPrescriptionRow35.FoucEnterContrl = this.mdcChsPrescriptionRow36;
            this.mdcChsPrescriptionRow35.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow35.FoucRightContrl = this.mdcChsPrescriptionRow36;
            this.mdcChsPrescriptionRow35.FoucUpContrl = this.mdcChsPrescriptionRow33;
            this.mdcChsPrescriptionRow35.ID = "";
            this.mdcChsPrescriptionRow35.InPrice = 0F;
            this.mdcChsPrescriptionRow35.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow35.IsCheck = false;
            this.mdcChsPrescriptionRow35.Location = new System.Drawing.Point(15, 645);
            this.mdcChsPrescriptionRow35.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow35.MdcSum = 0F;
            this.mdcChsPrescriptionRow35.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow35.Name = "mdcChsPrescriptionRow35";
            this.mdcChsPrescriptionRow35.NameMdc = "";
            this.mdcChsPrescriptionRow35.OutPrice = 0F;
            this.mdcChsPrescriptionRow35.PriceCode = "";
            this.mdcChsPrescriptionRow35.RelationID = "";
            this.mdcChsPrescriptionRow35.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow35.Standards = null;
            this.mdcChsPrescriptionRow35.TabIndex = 140;
            this.mdcChsPrescriptionRow35.Unit = "";
            this.mdcChsPrescriptionRow35.UnitCode = "";
            this.mdcChsPrescriptionRow35.UseWay = "";
            // 
            // mdcChsPrescriptionRow33
            // 
            this.mdcChsPrescriptionRow33.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow33.Count = "";
            this.mdcChsPrescriptionRow33.CurCount = 0F;
            this.mdcChsPrescriptionRow33.FoucDownContrl = this.mdcChsPrescriptionRow35;
            this.mdcChsPrescriptionRow33.FoucEnterContrl = this.mdcChsPrescriptionRow34;
            this.mdcChsPrescriptionRow33.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow33.FoucRightContrl = this.mdcChsPrescriptionRow34;
            this.mdcChsPrescriptionRow33.FoucUpContrl = this.mdcChsPrescriptionRow31;
            this.mdcChsPrescriptionRow33.ID = "";
            this.mdcChsPrescriptionRow33.InPrice = 0F;
            this.mdcChsPrescriptionRow33.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow33.IsCheck = false;
            this.mdcChsPrescriptionRow33.Location = new System.Drawing.Point(15, 619);
            this.mdcChsPrescriptionRow33.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow33.MdcSum = 0F;
            this.mdcChsPrescriptionRow33.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow33.Name = "mdcChsPrescriptionRow33";
            this.mdcChsPrescriptionRow33.NameMdc = "";
            this.mdcChsPrescriptionRow33.OutPrice = 0F;
            this.mdcChsPrescriptionRow33.PriceCode = "";
            this.mdcChsPrescriptionRow33.RelationID = "";
            this.mdcChsPrescriptionRow33.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow33.Standards = null;
            this.mdcChsPrescriptionRow33.TabIndex = 138;
            this.mdcChsPrescriptionRow33.Unit = "";
            this.mdcChsPrescriptionRow33.UnitCode = "";
            this.mdcChsPrescriptionRow33.UseWay = "";
            // 
            // mdcChsPrescriptionRow34
            // 
            this.mdcChsPrescriptionRow34.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow34.Count = "";
            this.mdcChsPrescriptionRow34.CurCount = 0F;
            this.mdcChsPrescriptionRow34.FoucDownContrl = this.mdcChsPrescriptionRow36;
            this.mdcChsPrescriptionRow34.FoucEnterContrl = this.mdcChsPrescriptionRow35;
            this.mdcChsPrescriptionRow34.FoucLeftContrl = this.mdcChsPrescriptionRow33;
            this.mdcChsPrescriptionRow34.FoucRightContrl = null;
            this.mdcChsPrescriptionRow34.FoucUpContrl = this.mdcChsPrescriptionRow32;
            this.mdcChsPrescriptionRow34.ID = "";
            this.mdcChsPrescriptionRow34.InPrice = 0F;
            this.mdcChsPrescriptionRow34.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow34.IsCheck = false;
            this.mdcChsPrescriptionRow34.Location = new System.Drawing.Point(257, 619);
            this.mdcChsPrescriptionRow34.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow34.MdcSum = 0F;
            this.mdcChsPrescriptionRow34.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow34.Name = "mdcChsPrescriptionRow34";
            this.mdcChsPrescriptionRow34.NameMdc = "";
            this.mdcChsPrescriptionRow34.OutPrice = 0F;
            this.mdcChsPrescriptionRow34.PriceCode = "";
            this.mdcChsPrescriptionRow34.RelationID = "";
            this.mdcChsPrescriptionRow34.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow34.Standards = null;
            this.mdcChsPrescriptionRow34.TabIndex = 139;
            this.mdcChsPrescriptionRow34.Unit = "";
            this.mdcChsPrescriptionRow34.UnitCode = "";
            this.mdcChsPrescriptionRow34.UseWay = "";
            // 
            // mdcChsPrescriptionRow32
            // 
            this.mdcChsPrescriptionRow32.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow32.Count = "";
            this.mdcChsPrescriptionRow32.CurCount = 0F;
            this.mdcChsPrescriptionRow32.FoucDownContrl = this.mdcChsPrescriptionRow34;
            this.mdcChsPrescriptionRow32.FoucEnterContrl = this.mdcChsPrescriptionRow33;
            this.mdcChsPrescriptionRow32.FoucLeftContrl = this.mdcChsPrescriptionRow31;
            this.mdcChsPrescriptionRow32.FoucRightContrl = null;
            this.mdcChsPrescriptionRow32.FoucUpContrl = this.mdcChsPrescriptionRow30;
            this.mdcChsPrescriptionRow32.ID = "";
            this.mdcChsPrescriptionRow32.InPrice = 0F;
            this.mdcChsPrescriptionRow32.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow32.IsCheck = false;
            this.mdcChsPrescriptionRow32.Location = new System.Drawing.Point(257, 594);
            this.mdcChsPrescriptionRow32.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow32.MdcSum = 0F;
            this.mdcChsPrescriptionRow32.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow32.Name = "mdcChsPrescriptionRow32";
            this.mdcChsPrescriptionRow32.NameMdc = "";
            this.mdcChsPrescriptionRow32.OutPrice = 0F;
            this.mdcChsPrescriptionRow32.PriceCode = "";
            this.mdcChsPrescriptionRow32.RelationID = "";
            this.mdcChsPrescriptionRow32.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow32.Standards = null;
            this.mdcChsPrescriptionRow32.TabIndex = 137;
            this.mdcChsPrescriptionRow32.Unit = "";
            this.mdcChsPrescriptionRow32.UnitCode = "";
            this.mdcChsPrescriptionRow32.UseWay = "";
            // 
            // mdcChsPrescriptionRow31
            // 
            this.mdcChsPrescriptionRow31.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow31.Count = "";
            this.mdcChsPrescriptionRow31.CurCount = 0F;
            this.mdcChsPrescriptionRow31.FoucDownContrl = this.mdcChsPrescriptionRow33;
            this.mdcChsPrescriptionRow31.FoucEnterContrl = this.mdcChsPrescriptionRow32;
            this.mdcChsPrescriptionRow31.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow31.FoucRightContrl = this.mdcChsPrescriptionRow32;
            this.mdcChsPrescriptionRow31.FoucUpContrl = this.mdcChsPrescriptionRow29;
            this.mdcChsPrescriptionRow31.ID = "";
            this.mdcChsPrescriptionRow31.InPrice = 0F;
            this.mdcChsPrescriptionRow31.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow31.IsCheck = false;
            this.mdcChsPrescriptionRow31.Location = new System.Drawing.Point(14, 591);
            this.mdcChsPrescriptionRow31.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow31.MdcSum = 0F;
            this.mdcChsPrescriptionRow31.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow31.Name = "mdcChsPrescriptionRow31";
            this.mdcChsPrescriptionRow31.NameMdc = "";
            this.mdcChsPrescriptionRow31.OutPrice = 0F;
            this.mdcChsPrescriptionRow31.PriceCode = "";
            this.mdcChsPrescriptionRow31.RelationID = "";
            this.mdcChsPrescriptionRow31.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow31.Standards = null;
            this.mdcChsPrescriptionRow31.TabIndex = 136;
            this.mdcChsPrescriptionRow31.Unit = "";
            this.mdcChsPrescriptionRow31.UnitCode = "";
            this.mdcChsPrescriptionRow31.UseWay = "";
            // 
            // mdcChsPrescriptionRow29
            // 
            this.mdcChsPrescriptionRow29.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow29.Count = "";
            this.mdcChsPrescriptionRow29.CurCount = 0F;
            this.mdcChsPrescriptionRow29.FoucDownContrl = this.mdcChsPrescriptionRow31;
            this.mdcChsPrescriptionRow29.FoucEnterContrl = this.mdcChsPrescriptionRow30;
            this.mdcChsPrescriptionRow29.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow29.FoucRightContrl = this.mdcChsPrescriptionRow30;
            this.mdcChsPrescriptionRow29.FoucUpContrl = this.mdcChsPrescriptionRow27;
            this.mdcChsPrescriptionRow29.ID = "";
            this.mdcChsPrescriptionRow29.InPrice = 0F;
            this.mdcChsPrescriptionRow29.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow29.IsCheck = false;
            this.mdcChsPrescriptionRow29.Location = new System.Drawing.Point(14, 566);
            this.mdcChsPrescriptionRow29.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow29.MdcSum = 0F;
            this.mdcChsPrescriptionRow29.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow29.Name = "mdcChsPrescriptionRow29";
            this.mdcChsPrescriptionRow29.NameMdc = "";
            this.mdcChsPrescriptionRow29.OutPrice = 0F;
            this.mdcChsPrescriptionRow29.PriceCode = "";
            this.mdcChsPrescriptionRow29.RelationID = "";
            this.mdcChsPrescriptionRow29.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow29.Standards = null;
            this.mdcChsPrescriptionRow29.TabIndex = 134;
            this.mdcChsPrescriptionRow29.Unit = "";
            this.mdcChsPrescriptionRow29.UnitCode = "";
            this.mdcChsPrescriptionRow29.UseWay = "";
            // 
            // mdcChsPrescriptionRow30
            // 
            this.mdcChsPrescriptionRow30.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow30.Count = "";
            this.mdcChsPrescriptionRow30.CurCount = 0F;
            this.mdcChsPrescriptionRow30.FoucDownContrl = this.mdcChsPrescriptionRow32;
            this.mdcChsPrescriptionRow30.FoucEnterContrl = this.mdcChsPrescriptionRow31;
            this.mdcChsPrescriptionRow30.FoucLeftContrl = this.mdcChsPrescriptionRow29;
            this.mdcChsPrescriptionRow30.FoucRightContrl = null;
            this.mdcChsPrescriptionRow30.FoucUpContrl = this.mdcChsPrescriptionRow28;
            this.mdcChsPrescriptionRow30.ID = "";
            this.mdcChsPrescriptionRow30.InPrice = 0F;
            this.mdcChsPrescriptionRow30.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow30.IsCheck = false;
            this.mdcChsPrescriptionRow30.Location = new System.Drawing.Point(256, 566);
            this.mdcChsPrescriptionRow30.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow30.MdcSum = 0F;
            this.mdcChsPrescriptionRow30.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow30.Name = "mdcChsPrescriptionRow30";
            this.mdcChsPrescriptionRow30.NameMdc = "";
            this.mdcChsPrescriptionRow30.OutPrice = 0F;
            this.mdcChsPrescriptionRow30.PriceCode = "";
            this.mdcChsPrescriptionRow30.RelationID = "";
            this.mdcChsPrescriptionRow30.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow30.Standards = null;
            this.mdcChsPrescriptionRow30.TabIndex = 135;
            this.mdcChsPrescriptionRow30.Unit = "";
            this.mdcChsPrescriptionRow30.UnitCode = "";
            this.mdcChsPrescriptionRow30.UseWay = "";
            // 
            // mdcChsPrescriptionRow28
            // 
            this.mdcChsPrescriptionRow28.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow28.Count = "";
            this.mdcChsPrescriptionRow28.CurCount = 0F;
            this.mdcChsPrescriptionRow28.FoucDownContrl = this.mdcChsPrescriptionRow30;
            this.mdcChsPrescriptionRow28.FoucEnterContrl = this.mdcChsPrescriptionRow29;
            this.mdcChsPrescriptionRow28.FoucLeftContrl = this.mdcChsPrescriptionRow27;
            this.mdcChsPrescriptionRow28.FoucRightContrl = null;
            this.mdcChsPrescriptionRow28.FoucUpContrl = this.mdcChsPrescriptionRow26;
            this.mdcChsPrescriptionRow28.ID = "";
            this.mdcChsPrescriptionRow28.InPrice = 0F;
            this.mdcChsPrescriptionRow28.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow28.IsCheck = false;
            this.mdcChsPrescriptionRow28.Location = new System.Drawing.Point(256, 540);
            this.mdcChsPrescriptionRow28.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow28.MdcSum = 0F;
            this.mdcChsPrescriptionRow28.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow28.Name = "mdcChsPrescriptionRow28";
            this.mdcChsPrescriptionRow28.NameMdc = "";
            this.mdcChsPrescriptionRow28.OutPrice = 0F;
            this.mdcChsPrescriptionRow28.PriceCode = "";
            this.mdcChsPrescriptionRow28.RelationID = "";
            this.mdcChsPrescriptionRow28.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow28.Standards = null;
            this.mdcChsPrescriptionRow28.TabIndex = 133;
            this.mdcChsPrescriptionRow28.Unit = "";
            this.mdcChsPrescriptionRow28.UnitCode = "";
            this.mdcChsPrescriptionRow28.UseWay = "";
            // 
            // mdcChsPrescriptionRow27
            // 
            this.mdcChsPrescriptionRow27.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow27.Count = "";
            this.mdcChsPrescriptionRow27.CurCount = 0F;
            this.mdcChsPrescriptionRow27.FoucDownContrl = this.mdcChsPrescriptionRow29;
            this.mdcChsPrescriptionRow27.FoucEnterContrl = this.mdcChsPrescriptionRow28;
            this.mdcChsPrescriptionRow27.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow27.FoucRightContrl = this.mdcChsPrescriptionRow28;
            this.mdcChsPrescriptionRow27.FoucUpContrl = this.mdcChsPrescriptionRow25;
            this.mdcChsPrescriptionRow27.ID = "";
            this.mdcChsPrescriptionRow27.InPrice = 0F;
            this.mdcChsPrescriptionRow27.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow27.IsCheck = false;
            this.mdcChsPrescriptionRow27.Location = new System.Drawing.Point(14, 540);
            this.mdcChsPrescriptionRow27.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow27.MdcSum = 0F;
            this.mdcChsPrescriptionRow27.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow27.Name = "mdcChsPrescriptionRow27";
            this.mdcChsPrescriptionRow27.NameMdc = "";
            this.mdcChsPrescriptionRow27.OutPrice = 0F;
            this.mdcChsPrescriptionRow27.PriceCode = "";
            this.mdcChsPrescriptionRow27.RelationID = "";
            this.mdcChsPrescriptionRow27.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow27.Standards = null;
            this.mdcChsPrescriptionRow27.TabIndex = 132;
            this.mdcChsPrescriptionRow27.Unit = "";
            this.mdcChsPrescriptionRow27.UnitCode = "";
            this.mdcChsPrescriptionRow27.UseWay = "";
            // 
            // mdcChsPrescriptionRow25
            // 
            this.mdcChsPrescriptionRow25.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow25.Count = "";
            this.mdcChsPrescriptionRow25.CurCount = 0F;
            this.mdcChsPrescriptionRow25.FoucDownContrl = this.mdcChsPrescriptionRow27;
            this.mdcChsPrescriptionRow25.FoucEnterContrl = this.mdcChsPrescriptionRow26;
            this.mdcChsPrescriptionRow25.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow25.FoucRightContrl = this.mdcChsPrescriptionRow26;
            this.mdcChsPrescriptionRow25.FoucUpContrl = this.mdcChsPrescriptionRow23;
            this.mdcChsPrescriptionRow25.ID = "";
            this.mdcChsPrescriptionRow25.InPrice = 0F;
            this.mdcChsPrescriptionRow25.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow25.IsCheck = false;
            this.mdcChsPrescriptionRow25.Location = new System.Drawing.Point(14, 513);
            this.mdcChsPrescriptionRow25.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow25.MdcSum = 0F;
            this.mdcChsPrescriptionRow25.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow25.Name = "mdcChsPrescriptionRow25";
            this.mdcChsPrescriptionRow25.NameMdc = "";
            this.mdcChsPrescriptionRow25.OutPrice = 0F;
            this.mdcChsPrescriptionRow25.PriceCode = "";
            this.mdcChsPrescriptionRow25.RelationID = "";
            this.mdcChsPrescriptionRow25.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow25.Standards = null;
            this.mdcChsPrescriptionRow25.TabIndex = 130;
            this.mdcChsPrescriptionRow25.Unit = "";
            this.mdcChsPrescriptionRow25.UnitCode = "";
            this.mdcChsPrescriptionRow25.UseWay = "";
            // 
            // mdcChsPrescriptionRow26
            // 
            this.mdcChsPrescriptionRow26.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow26.Count = "";
            this.mdcChsPrescriptionRow26.CurCount = 0F;
            this.mdcChsPrescriptionRow26.FoucDownContrl = this.mdcChsPrescriptionRow28;
            this.mdcChsPrescriptionRow26.FoucEnterContrl = this.mdcChsPrescriptionRow27;
            this.mdcChsPrescriptionRow26.FoucLeftContrl = this.mdcChsPrescriptionRow25;
            this.mdcChsPrescriptionRow26.FoucRightContrl = null;
            this.mdcChsPrescriptionRow26.FoucUpContrl = this.mdcChsPrescriptionRow24;
            this.mdcChsPrescriptionRow26.ID = "";
            this.mdcChsPrescriptionRow26.InPrice = 0F;
            this.mdcChsPrescriptionRow26.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow26.IsCheck = false;
            this.mdcChsPrescriptionRow26.Location = new System.Drawing.Point(256, 515);
            this.mdcChsPrescriptionRow26.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow26.MdcSum = 0F;
            this.mdcChsPrescriptionRow26.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow26.Name = "mdcChsPrescriptionRow26";
            this.mdcChsPrescriptionRow26.NameMdc = "";
            this.mdcChsPrescriptionRow26.OutPrice = 0F;
            this.mdcChsPrescriptionRow26.PriceCode = "";
            this.mdcChsPrescriptionRow26.RelationID = "";
            this.mdcChsPrescriptionRow26.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow26.Standards = null;
            this.mdcChsPrescriptionRow26.TabIndex = 131;
            this.mdcChsPrescriptionRow26.Unit = "";
            this.mdcChsPrescriptionRow26.UnitCode = "";
            this.mdcChsPrescriptionRow26.UseWay = "";
            // 
            // mdcChsPrescriptionRow24
            // 
            this.mdcChsPrescriptionRow24.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow24.Count = "";
            this.mdcChsPrescriptionRow24.CurCount = 0F;
            this.mdcChsPrescriptionRow24.FoucDownContrl = this.mdcChsPrescriptionRow26;
            this.mdcChsPrescriptionRow24.FoucEnterContrl = this.mdcChsPrescriptionRow25;
            this.mdcChsPrescriptionRow24.FoucLeftContrl = this.mdcChsPrescriptionRow23;
            this.mdcChsPrescriptionRow24.FoucRightContrl = null;
            this.mdcChsPrescriptionRow24.FoucUpContrl = this.mdcChsPrescriptionRow22;
            this.mdcChsPrescriptionRow24.ID = "";
            this.mdcChsPrescriptionRow24.InPrice = 0F;
            this.mdcChsPrescriptionRow24.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow24.IsCheck = false;
            this.mdcChsPrescriptionRow24.Location = new System.Drawing.Point(256, 489);
            this.mdcChsPrescriptionRow24.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow24.MdcSum = 0F;
            this.mdcChsPrescriptionRow24.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow24.Name = "mdcChsPrescriptionRow24";
            this.mdcChsPrescriptionRow24.NameMdc = "";
            this.mdcChsPrescriptionRow24.OutPrice = 0F;
            this.mdcChsPrescriptionRow24.PriceCode = "";
            this.mdcChsPrescriptionRow24.RelationID = "";
            this.mdcChsPrescriptionRow24.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow24.Standards = null;
            this.mdcChsPrescriptionRow24.TabIndex = 129;
            this.mdcChsPrescriptionRow24.Unit = "";
            this.mdcChsPrescriptionRow24.UnitCode = "";
            this.mdcChsPrescriptionRow24.UseWay = "";
            // 
            // mdcChsPrescriptionRow23
            // 
            this.mdcChsPrescriptionRow23.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow23.Count = "";
            this.mdcChsPrescriptionRow23.CurCount = 0F;
            this.mdcChsPrescriptionRow23.FoucDownContrl = this.mdcChsPrescriptionRow25;
            this.mdcChsPrescriptionRow23.FoucEnterContrl = this.mdcChsPrescriptionRow24;
            this.mdcChsPrescriptionRow23.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow23.FoucRightContrl = this.mdcChsPrescriptionRow24;
            this.mdcChsPrescriptionRow23.FoucUpContrl = this.mdcChsPrescriptionRow21;
            this.mdcChsPrescriptionRow23.ID = "";
            this.mdcChsPrescriptionRow23.InPrice = 0F;
            this.mdcChsPrescriptionRow23.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow23.IsCheck = false;
            this.mdcChsPrescriptionRow23.Location = new System.Drawing.Point(14, 489);
            this.mdcChsPrescriptionRow23.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow23.MdcSum = 0F;
            this.mdcChsPrescriptionRow23.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow23.Name = "mdcChsPrescriptionRow23";
            this.mdcChsPrescriptionRow23.NameMdc = "";
            this.mdcChsPrescriptionRow23.OutPrice = 0F;
            this.mdcChsPrescriptionRow23.PriceCode = "";
            this.mdcChsPrescriptionRow23.RelationID = "";
            this.mdcChsPrescriptionRow23.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow23.Standards = null;
            this.mdcChsPrescriptionRow23.TabIndex = 128;
            this.mdcChsPrescriptionRow23.Unit = "";
            this.mdcChsPrescriptionRow23.UnitCode = "";
            this.mdcChsPrescriptionRow23.UseWay = "";
            // 
            // mdcChsPrescriptionRow21
            // 
            this.mdcChsPrescriptionRow21.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow21.Count = "";
            this.mdcChsPrescriptionRow21.CurCount = 0F;
            this.mdcChsPrescriptionRow21.FoucDownContrl = this.mdcChsPrescriptionRow23;
            this.mdcChsPrescriptionRow21.FoucEnterContrl = this.mdcChsPrescriptionRow22;
            this.mdcChsPrescriptionRow21.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow21.FoucRightContrl = this.mdcChsPrescriptionRow22;
            this.mdcChsPrescriptionRow21.FoucUpContrl = this.mdcChsPrescriptionRow19;
            this.mdcChsPrescriptionRow21.ID = "";
            this.mdcChsPrescriptionRow21.InPrice = 0F;
            this.mdcChsPrescriptionRow21.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow21.IsCheck = false;
            this.mdcChsPrescriptionRow21.Location = new System.Drawing.Point(14, 461);
            this.mdcChsPrescriptionRow21.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow21.MdcSum = 0F;
            this.mdcChsPrescriptionRow21.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow21.Name = "mdcChsPrescriptionRow21";
            this.mdcChsPrescriptionRow21.NameMdc = "";
            this.mdcChsPrescriptionRow21.OutPrice = 0F;
            this.mdcChsPrescriptionRow21.PriceCode = "";
            this.mdcChsPrescriptionRow21.RelationID = "";
            this.mdcChsPrescriptionRow21.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow21.Standards = null;
            this.mdcChsPrescriptionRow21.TabIndex = 113;
            this.mdcChsPrescriptionRow21.Unit = "";
            this.mdcChsPrescriptionRow21.UnitCode = "";
            this.mdcChsPrescriptionRow21.UseWay = "";
            // 
            // mdcChsPrescriptionRow22
            // 
            this.mdcChsPrescriptionRow22.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow22.Count = "";
            this.mdcChsPrescriptionRow22.CurCount = 0F;
            this.mdcChsPrescriptionRow22.FoucDownContrl = this.mdcChsPrescriptionRow24;
            this.mdcChsPrescriptionRow22.FoucEnterContrl = this.mdcChsPrescriptionRow23;
            this.mdcChsPrescriptionRow22.FoucLeftContrl = this.mdcChsPrescriptionRow21;
            this.mdcChsPrescriptionRow22.FoucRightContrl = null;
            this.mdcChsPrescriptionRow22.FoucUpContrl = this.mdcChsPrescriptionRow20;
            this.mdcChsPrescriptionRow22.ID = "";
            this.mdcChsPrescriptionRow22.InPrice = 0F;
            this.mdcChsPrescriptionRow22.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow22.IsCheck = false;
            this.mdcChsPrescriptionRow22.Location = new System.Drawing.Point(256, 461);
            this.mdcChsPrescriptionRow22.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow22.MdcSum = 0F;
            this.mdcChsPrescriptionRow22.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow22.Name = "mdcChsPrescriptionRow22";
            this.mdcChsPrescriptionRow22.NameMdc = "";
            this.mdcChsPrescriptionRow22.OutPrice = 0F;
            this.mdcChsPrescriptionRow22.PriceCode = "";
            this.mdcChsPrescriptionRow22.RelationID = "";
            this.mdcChsPrescriptionRow22.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow22.Standards = null;
            this.mdcChsPrescriptionRow22.TabIndex = 114;
            this.mdcChsPrescriptionRow22.Unit = "";
            this.mdcChsPrescriptionRow22.UnitCode = "";
            this.mdcChsPrescriptionRow22.UseWay = "";
            // 
            // mdcChsPrescriptionRow20
            // 
            this.mdcChsPrescriptionRow20.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow20.Count = "";
            this.mdcChsPrescriptionRow20.CurCount = 0F;
            this.mdcChsPrescriptionRow20.FoucDownContrl = this.mdcChsPrescriptionRow22;
            this.mdcChsPrescriptionRow20.FoucEnterContrl = this.mdcChsPrescriptionRow21;
            this.mdcChsPrescriptionRow20.FoucLeftContrl = this.mdcChsPrescriptionRow19;
            this.mdcChsPrescriptionRow20.FoucRightContrl = null;
            this.mdcChsPrescriptionRow20.FoucUpContrl = this.mdcChsPrescriptionRow18;
            this.mdcChsPrescriptionRow20.ID = "";
            this.mdcChsPrescriptionRow20.InPrice = 0F;
            this.mdcChsPrescriptionRow20.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow20.IsCheck = false;
            this.mdcChsPrescriptionRow20.Location = new System.Drawing.Point(256, 435);
            this.mdcChsPrescriptionRow20.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow20.MdcSum = 0F;
            this.mdcChsPrescriptionRow20.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow20.Name = "mdcChsPrescriptionRow20";
            this.mdcChsPrescriptionRow20.NameMdc = "";
            this.mdcChsPrescriptionRow20.OutPrice = 0F;
            this.mdcChsPrescriptionRow20.PriceCode = "";
            this.mdcChsPrescriptionRow20.RelationID = "";
            this.mdcChsPrescriptionRow20.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow20.Standards = null;
            this.mdcChsPrescriptionRow20.TabIndex = 112;
            this.mdcChsPrescriptionRow20.Unit = "";
            this.mdcChsPrescriptionRow20.UnitCode = "";
            this.mdcChsPrescriptionRow20.UseWay = "";
            // 
            // mdcChsPrescriptionRow19
            // 
            this.mdcChsPrescriptionRow19.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow19.Count = "";
            this.mdcChsPrescriptionRow19.CurCount = 0F;
            this.mdcChsPrescriptionRow19.FoucDownContrl = this.mdcChsPrescriptionRow21;
            this.mdcChsPrescriptionRow19.FoucEnterContrl = this.mdcChsPrescriptionRow20;
            this.mdcChsPrescriptionRow19.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow19.FoucRightContrl = this.mdcChsPrescriptionRow20;
            this.mdcChsPrescriptionRow19.FoucUpContrl = this.mdcChsPrescriptionRow17;
            this.mdcChsPrescriptionRow19.ID = "";
            this.mdcChsPrescriptionRow19.InPrice = 0F;
            this.mdcChsPrescriptionRow19.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow19.IsCheck = false;
            this.mdcChsPrescriptionRow19.Location = new System.Drawing.Point(14, 435);
            this.mdcChsPrescriptionRow19.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow19.MdcSum = 0F;
            this.mdcChsPrescriptionRow19.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow19.Name = "mdcChsPrescriptionRow19";
            this.mdcChsPrescriptionRow19.NameMdc = "";
            this.mdcChsPrescriptionRow19.OutPrice = 0F;
            this.mdcChsPrescriptionRow19.PriceCode = "";
            this.mdcChsPrescriptionRow19.RelationID = "";
            this.mdcChsPrescriptionRow19.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow19.Standards = null;
            this.mdcChsPrescriptionRow19.TabIndex = 111;
            this.mdcChsPrescriptionRow19.Unit = "";
            this.mdcChsPrescriptionRow19.UnitCode = "";
            this.mdcChsPrescriptionRow19.UseWay = "";
            // 
            // mdcChsPrescriptionRow17
            // 
            this.mdcChsPrescriptionRow17.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow17.Count = "";
            this.mdcChsPrescriptionRow17.CurCount = 0F;
            this.mdcChsPrescriptionRow17.FoucDownContrl = this.mdcChsPrescriptionRow19;
            this.mdcChsPrescriptionRow17.FoucEnterContrl = this.mdcChsPrescriptionRow18;
            this.mdcChsPrescriptionRow17.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow17.FoucRightContrl = this.mdcChsPrescriptionRow18;
            this.mdcChsPrescriptionRow17.FoucUpContrl = this.mdcChsPrescriptionRow15;
            this.mdcChsPrescriptionRow17.ID = "";
            this.mdcChsPrescriptionRow17.InPrice = 0F;
            this.mdcChsPrescriptionRow17.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow17.IsCheck = false;
            this.mdcChsPrescriptionRow17.Location = new System.Drawing.Point(14, 410);
            this.mdcChsPrescriptionRow17.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow17.MdcSum = 0F;
            this.mdcChsPrescriptionRow17.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow17.Name = "mdcChsPrescriptionRow17";
            this.mdcChsPrescriptionRow17.NameMdc = "";
            this.mdcChsPrescriptionRow17.OutPrice = 0F;
            this.mdcChsPrescriptionRow17.PriceCode = "";
            this.mdcChsPrescriptionRow17.RelationID = "";
            this.mdcChsPrescriptionRow17.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow17.Standards = null;
            this.mdcChsPrescriptionRow17.TabIndex = 109;
            this.mdcChsPrescriptionRow17.Unit = "";
            this.mdcChsPrescriptionRow17.UnitCode = "";
            this.mdcChsPrescriptionRow17.UseWay = "";
            // 
            // mdcChsPrescriptionRow18
            // 
            this.mdcChsPrescriptionRow18.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow18.Count = "";
            this.mdcChsPrescriptionRow18.CurCount = 0F;
            this.mdcChsPrescriptionRow18.FoucDownContrl = this.mdcChsPrescriptionRow20;
            this.mdcChsPrescriptionRow18.FoucEnterContrl = this.mdcChsPrescriptionRow19;
            this.mdcChsPrescriptionRow18.FoucLeftContrl = this.mdcChsPrescriptionRow17;
            this.mdcChsPrescriptionRow18.FoucRightContrl = null;
            this.mdcChsPrescriptionRow18.FoucUpContrl = this.mdcChsPrescriptionRow16;
            this.mdcChsPrescriptionRow18.ID = "";
            this.mdcChsPrescriptionRow18.InPrice = 0F;
            this.mdcChsPrescriptionRow18.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow18.IsCheck = false;
            this.mdcChsPrescriptionRow18.Location = new System.Drawing.Point(256, 410);
            this.mdcChsPrescriptionRow18.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow18.MdcSum = 0F;
            this.mdcChsPrescriptionRow18.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow18.Name = "mdcChsPrescriptionRow18";
            this.mdcChsPrescriptionRow18.NameMdc = "";
            this.mdcChsPrescriptionRow18.OutPrice = 0F;
            this.mdcChsPrescriptionRow18.PriceCode = "";
            this.mdcChsPrescriptionRow18.RelationID = "";
            this.mdcChsPrescriptionRow18.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow18.Standards = null;
            this.mdcChsPrescriptionRow18.TabIndex = 110;
            this.mdcChsPrescriptionRow18.Unit = "";
            this.mdcChsPrescriptionRow18.UnitCode = "";
            this.mdcChsPrescriptionRow18.UseWay = "";
            // 
            // mdcChsPrescriptionRow16
            // 
            this.mdcChsPrescriptionRow16.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow16.Count = "";
            this.mdcChsPrescriptionRow16.CurCount = 0F;
            this.mdcChsPrescriptionRow16.FoucDownContrl = this.mdcChsPrescriptionRow18;
            this.mdcChsPrescriptionRow16.FoucEnterContrl = this.mdcChsPrescriptionRow17;
            this.mdcChsPrescriptionRow16.FoucLeftContrl = this.mdcChsPrescriptionRow15;
            this.mdcChsPrescriptionRow16.FoucRightContrl = null;
            this.mdcChsPrescriptionRow16.FoucUpContrl = this.mdcChsPrescriptionRow14;
            this.mdcChsPrescriptionRow16.ID = "";
            this.mdcChsPrescriptionRow16.InPrice = 0F;
            this.mdcChsPrescriptionRow16.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow16.IsCheck = false;
            this.mdcChsPrescriptionRow16.Location = new System.Drawing.Point(256, 384);
            this.mdcChsPrescriptionRow16.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow16.MdcSum = 0F;
            this.mdcChsPrescriptionRow16.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow16.Name = "mdcChsPrescriptionRow16";
            this.mdcChsPrescriptionRow16.NameMdc = "";
            this.mdcChsPrescriptionRow16.OutPrice = 0F;
            this.mdcChsPrescriptionRow16.PriceCode = "";
            this.mdcChsPrescriptionRow16.RelationID = "";
            this.mdcChsPrescriptionRow16.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow16.Standards = null;
            this.mdcChsPrescriptionRow16.TabIndex = 108;
            this.mdcChsPrescriptionRow16.Unit = "";
            this.mdcChsPrescriptionRow16.UnitCode = "";
            this.mdcChsPrescriptionRow16.UseWay = "";
            // 
            // mdcChsPrescriptionRow15
            // 
            this.mdcChsPrescriptionRow15.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow15.Count = "";
            this.mdcChsPrescriptionRow15.CurCount = 0F;
            this.mdcChsPrescriptionRow15.FoucDownContrl = this.mdcChsPrescriptionRow17;
            this.mdcChsPrescriptionRow15.FoucEnterContrl = this.mdcChsPrescriptionRow16;
            this.mdcChsPrescriptionRow15.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow15.FoucRightContrl = this.mdcChsPrescriptionRow16;
            this.mdcChsPrescriptionRow15.FoucUpContrl = this.mdcChsPrescriptionRow13;
            this.mdcChsPrescriptionRow15.ID = "";
            this.mdcChsPrescriptionRow15.InPrice = 0F;
            this.mdcChsPrescriptionRow15.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow15.IsCheck = false;
            this.mdcChsPrescriptionRow15.Location = new System.Drawing.Point(14, 384);
            this.mdcChsPrescriptionRow15.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow15.MdcSum = 0F;
            this.mdcChsPrescriptionRow15.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow15.Name = "mdcChsPrescriptionRow15";
            this.mdcChsPrescriptionRow15.NameMdc = "";
            this.mdcChsPrescriptionRow15.OutPrice = 0F;
            this.mdcChsPrescriptionRow15.PriceCode = "";
            this.mdcChsPrescriptionRow15.RelationID = "";
            this.mdcChsPrescriptionRow15.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow15.Standards = null;
            this.mdcChsPrescriptionRow15.TabIndex = 107;
            this.mdcChsPrescriptionRow15.Unit = "";
            this.mdcChsPrescriptionRow15.UnitCode = "";
            this.mdcChsPrescriptionRow15.UseWay = "";
            // 
            // mdcChsPrescriptionRow13
            // 
            this.mdcChsPrescriptionRow13.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow13.Count = "";
            this.mdcChsPrescriptionRow13.CurCount = 0F;
            this.mdcChsPrescriptionRow13.FoucDownContrl = this.mdcChsPrescriptionRow15;
            this.mdcChsPrescriptionRow13.FoucEnterContrl = this.mdcChsPrescriptionRow14;
            this.mdcChsPrescriptionRow13.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow13.FoucRightContrl = this.mdcChsPrescriptionRow14;
            this.mdcChsPrescriptionRow13.FoucUpContrl = this.mdcChsPrescriptionRow11;
            this.mdcChsPrescriptionRow13.ID = "";
            this.mdcChsPrescriptionRow13.InPrice = 0F;
            this.mdcChsPrescriptionRow13.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow13.IsCheck = false;
            this.mdcChsPrescriptionRow13.Location = new System.Drawing.Point(14, 358);
            this.mdcChsPrescriptionRow13.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow13.MdcSum = 0F;
            this.mdcChsPrescriptionRow13.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow13.Name = "mdcChsPrescriptionRow13";
            this.mdcChsPrescriptionRow13.NameMdc = "";
            this.mdcChsPrescriptionRow13.OutPrice = 0F;
            this.mdcChsPrescriptionRow13.PriceCode = "";
            this.mdcChsPrescriptionRow13.RelationID = "";
            this.mdcChsPrescriptionRow13.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow13.Standards = null;
            this.mdcChsPrescriptionRow13.TabIndex = 105;
            this.mdcChsPrescriptionRow13.Unit = "";
            this.mdcChsPrescriptionRow13.UnitCode = "";
            this.mdcChsPrescriptionRow13.UseWay = "";
            // 
            // mdcChsPrescriptionRow14
            // 
            this.mdcChsPrescriptionRow14.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow14.Count = "";
            this.mdcChsPrescriptionRow14.CurCount = 0F;
            this.mdcChsPrescriptionRow14.FoucDownContrl = this.mdcChsPrescriptionRow16;
            this.mdcChsPrescriptionRow14.FoucEnterContrl = this.mdcChsPrescriptionRow15;
            this.mdcChsPrescriptionRow14.FoucLeftContrl = this.mdcChsPrescriptionRow13;
            this.mdcChsPrescriptionRow14.FoucRightContrl = null;
            this.mdcChsPrescriptionRow14.FoucUpContrl = this.mdcChsPrescriptionRow12;
            this.mdcChsPrescriptionRow14.ID = "";
            this.mdcChsPrescriptionRow14.InPrice = 0F;
            this.mdcChsPrescriptionRow14.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow14.IsCheck = false;
            this.mdcChsPrescriptionRow14.Location = new System.Drawing.Point(256, 358);
            this.mdcChsPrescriptionRow14.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow14.MdcSum = 0F;
            this.mdcChsPrescriptionRow14.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow14.Name = "mdcChsPrescriptionRow14";
            this.mdcChsPrescriptionRow14.NameMdc = "";
            this.mdcChsPrescriptionRow14.OutPrice = 0F;
            this.mdcChsPrescriptionRow14.PriceCode = "";
            this.mdcChsPrescriptionRow14.RelationID = "";
            this.mdcChsPrescriptionRow14.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow14.Standards = null;
            this.mdcChsPrescriptionRow14.TabIndex = 106;
            this.mdcChsPrescriptionRow14.Unit = "";
            this.mdcChsPrescriptionRow14.UnitCode = "";
            this.mdcChsPrescriptionRow14.UseWay = "";
            // 
            // mdcChsPrescriptionRow12
            // 
            this.mdcChsPrescriptionRow12.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow12.Count = "";
            this.mdcChsPrescriptionRow12.CurCount = 0F;
            this.mdcChsPrescriptionRow12.FoucDownContrl = this.mdcChsPrescriptionRow14;
            this.mdcChsPrescriptionRow12.FoucEnterContrl = this.mdcChsPrescriptionRow13;
            this.mdcChsPrescriptionRow12.FoucLeftContrl = this.mdcChsPrescriptionRow11;
            this.mdcChsPrescriptionRow12.FoucRightContrl = null;
            this.mdcChsPrescriptionRow12.FoucUpContrl = this.mdcChsPrescriptionRow10;
            this.mdcChsPrescriptionRow12.ID = "";
            this.mdcChsPrescriptionRow12.InPrice = 0F;
            this.mdcChsPrescriptionRow12.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow12.IsCheck = false;
            this.mdcChsPrescriptionRow12.Location = new System.Drawing.Point(256, 332);
            this.mdcChsPrescriptionRow12.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow12.MdcSum = 0F;
            this.mdcChsPrescriptionRow12.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow12.Name = "mdcChsPrescriptionRow12";
            this.mdcChsPrescriptionRow12.NameMdc = "";
            this.mdcChsPrescriptionRow12.OutPrice = 0F;
            this.mdcChsPrescriptionRow12.PriceCode = "";
            this.mdcChsPrescriptionRow12.RelationID = "";
            this.mdcChsPrescriptionRow12.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow12.Standards = null;
            this.mdcChsPrescriptionRow12.TabIndex = 104;
            this.mdcChsPrescriptionRow12.Unit = "";
            this.mdcChsPrescriptionRow12.UnitCode = "";
            this.mdcChsPrescriptionRow12.UseWay = "";
            // 
            // mdcChsPrescriptionRow11
            // 
            this.mdcChsPrescriptionRow11.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow11.Count = "";
            this.mdcChsPrescriptionRow11.CurCount = 0F;
            this.mdcChsPrescriptionRow11.FoucDownContrl = this.mdcChsPrescriptionRow13;
            this.mdcChsPrescriptionRow11.FoucEnterContrl = this.mdcChsPrescriptionRow12;
            this.mdcChsPrescriptionRow11.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow11.FoucRightContrl = this.mdcChsPrescriptionRow12;
            this.mdcChsPrescriptionRow11.FoucUpContrl = this.mdcChsPrescriptionRow9;
            this.mdcChsPrescriptionRow11.ID = "";
            this.mdcChsPrescriptionRow11.InPrice = 0F;
            this.mdcChsPrescriptionRow11.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow11.IsCheck = false;
            this.mdcChsPrescriptionRow11.Location = new System.Drawing.Point(14, 332);
            this.mdcChsPrescriptionRow11.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow11.MdcSum = 0F;
            this.mdcChsPrescriptionRow11.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow11.Name = "mdcChsPrescriptionRow11";
            this.mdcChsPrescriptionRow11.NameMdc = "";
            this.mdcChsPrescriptionRow11.OutPrice = 0F;
            this.mdcChsPrescriptionRow11.PriceCode = "";
            this.mdcChsPrescriptionRow11.RelationID = "";
            this.mdcChsPrescriptionRow11.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow11.Standards = null;
            this.mdcChsPrescriptionRow11.TabIndex = 103;
            this.mdcChsPrescriptionRow11.Unit = "";
            this.mdcChsPrescriptionRow11.UnitCode = "";
            this.mdcChsPrescriptionRow11.UseWay = "";
            // 
            // mdcChsPrescriptionRow9
            // 
            this.mdcChsPrescriptionRow9.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow9.Count = "";
            this.mdcChsPrescriptionRow9.CurCount = 0F;
            this.mdcChsPrescriptionRow9.FoucDownContrl = this.mdcChsPrescriptionRow11;
            this.mdcChsPrescriptionRow9.FoucEnterContrl = this.mdcChsPrescriptionRow10;
            this.mdcChsPrescriptionRow9.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow9.FoucRightContrl = this.mdcChsPrescriptionRow10;
            this.mdcChsPrescriptionRow9.FoucUpContrl = this.mdcChsPrescriptionRow7;
            this.mdcChsPrescriptionRow9.ID = "";
            this.mdcChsPrescriptionRow9.InPrice = 0F;
            this.mdcChsPrescriptionRow9.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow9.IsCheck = false;
            this.mdcChsPrescriptionRow9.Location = new System.Drawing.Point(14, 306);
            this.mdcChsPrescriptionRow9.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow9.MdcSum = 0F;
            this.mdcChsPrescriptionRow9.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow9.Name = "mdcChsPrescriptionRow9";
            this.mdcChsPrescriptionRow9.NameMdc = "";
            this.mdcChsPrescriptionRow9.OutPrice = 0F;
            this.mdcChsPrescriptionRow9.PriceCode = "";
            this.mdcChsPrescriptionRow9.RelationID = "";
            this.mdcChsPrescriptionRow9.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow9.Standards = null;
            this.mdcChsPrescriptionRow9.TabIndex = 101;
            this.mdcChsPrescriptionRow9.Unit = "";
            this.mdcChsPrescriptionRow9.UnitCode = "";
            this.mdcChsPrescriptionRow9.UseWay = "";
            // 
            // mdcChsPrescriptionRow10
            // 
            this.mdcChsPrescriptionRow10.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow10.Count = "";
            this.mdcChsPrescriptionRow10.CurCount = 0F;
            this.mdcChsPrescriptionRow10.FoucDownContrl = this.mdcChsPrescriptionRow12;
            this.mdcChsPrescriptionRow10.FoucEnterContrl = this.mdcChsPrescriptionRow11;
            this.mdcChsPrescriptionRow10.FoucLeftContrl = this.mdcChsPrescriptionRow9;
            this.mdcChsPrescriptionRow10.FoucRightContrl = null;
            this.mdcChsPrescriptionRow10.FoucUpContrl = this.mdcChsPrescriptionRow8;
            this.mdcChsPrescriptionRow10.ID = "";
            this.mdcChsPrescriptionRow10.InPrice = 0F;
            this.mdcChsPrescriptionRow10.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow10.IsCheck = false;
            this.mdcChsPrescriptionRow10.Location = new System.Drawing.Point(256, 306);
            this.mdcChsPrescriptionRow10.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow10.MdcSum = 0F;
            this.mdcChsPrescriptionRow10.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow10.Name = "mdcChsPrescriptionRow10";
            this.mdcChsPrescriptionRow10.NameMdc = "";
            this.mdcChsPrescriptionRow10.OutPrice = 0F;
            this.mdcChsPrescriptionRow10.PriceCode = "";
            this.mdcChsPrescriptionRow10.RelationID = "";
            this.mdcChsPrescriptionRow10.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow10.Standards = null;
            this.mdcChsPrescriptionRow10.TabIndex = 102;
            this.mdcChsPrescriptionRow10.Unit = "";
            this.mdcChsPrescriptionRow10.UnitCode = "";
            this.mdcChsPrescriptionRow10.UseWay = "";
            // 
            // mdcChsPrescriptionRow8
            // 
            this.mdcChsPrescriptionRow8.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow8.Count = "";
            this.mdcChsPrescriptionRow8.CurCount = 0F;
            this.mdcChsPrescriptionRow8.FoucDownContrl = this.mdcChsPrescriptionRow10;
            this.mdcChsPrescriptionRow8.FoucEnterContrl = this.mdcChsPrescriptionRow9;
            this.mdcChsPrescriptionRow8.FoucLeftContrl = this.mdcChsPrescriptionRow7;
            this.mdcChsPrescriptionRow8.FoucRightContrl = null;
            this.mdcChsPrescriptionRow8.FoucUpContrl = this.mdcChsPrescriptionRow6;
            this.mdcChsPrescriptionRow8.ID = "";
            this.mdcChsPrescriptionRow8.InPrice = 0F;
            this.mdcChsPrescriptionRow8.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow8.IsCheck = false;
            this.mdcChsPrescriptionRow8.Location = new System.Drawing.Point(256, 280);
            this.mdcChsPrescriptionRow8.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow8.MdcSum = 0F;
            this.mdcChsPrescriptionRow8.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow8.Name = "mdcChsPrescriptionRow8";
            this.mdcChsPrescriptionRow8.NameMdc = "";
            this.mdcChsPrescriptionRow8.OutPrice = 0F;
            this.mdcChsPrescriptionRow8.PriceCode = "";
            this.mdcChsPrescriptionRow8.RelationID = "";
            this.mdcChsPrescriptionRow8.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow8.Standards = null;
            this.mdcChsPrescriptionRow8.TabIndex = 100;
            this.mdcChsPrescriptionRow8.Unit = "";
            this.mdcChsPrescriptionRow8.UnitCode = "";
            this.mdcChsPrescriptionRow8.UseWay = "";
            // 
            // mdcChsPrescriptionRow7
            // 
            this.mdcChsPrescriptionRow7.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow7.Count = "";
            this.mdcChsPrescriptionRow7.CurCount = 0F;
            this.mdcChsPrescriptionRow7.FoucDownContrl = this.mdcChsPrescriptionRow9;
            this.mdcChsPrescriptionRow7.FoucEnterContrl = this.mdcChsPrescriptionRow8;
            this.mdcChsPrescriptionRow7.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow7.FoucRightContrl = this.mdcChsPrescriptionRow8;
            this.mdcChsPrescriptionRow7.FoucUpContrl = this.mdcChsPrescriptionRow5;
            this.mdcChsPrescriptionRow7.ID = "";
            this.mdcChsPrescriptionRow7.InPrice = 0F;
            this.mdcChsPrescriptionRow7.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow7.IsCheck = false;
            this.mdcChsPrescriptionRow7.Location = new System.Drawing.Point(14, 280);
            this.mdcChsPrescriptionRow7.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow7.MdcSum = 0F;
            this.mdcChsPrescriptionRow7.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow7.Name = "mdcChsPrescriptionRow7";
            this.mdcChsPrescriptionRow7.NameMdc = "";
            this.mdcChsPrescriptionRow7.OutPrice = 0F;
            this.mdcChsPrescriptionRow7.PriceCode = "";
            this.mdcChsPrescriptionRow7.RelationID = "";
            this.mdcChsPrescriptionRow7.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow7.Standards = null;
            this.mdcChsPrescriptionRow7.TabIndex = 99;
            this.mdcChsPrescriptionRow7.Unit = "";
            this.mdcChsPrescriptionRow7.UnitCode = "";
            this.mdcChsPrescriptionRow7.UseWay = "";
            // 
            // mdcChsPrescriptionRow5
            // 
            this.mdcChsPrescriptionRow5.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow5.Count = "";
            this.mdcChsPrescriptionRow5.CurCount = 0F;
            this.mdcChsPrescriptionRow5.FoucDownContrl = this.mdcChsPrescriptionRow7;
            this.mdcChsPrescriptionRow5.FoucEnterContrl = this.mdcChsPrescriptionRow6;
            this.mdcChsPrescriptionRow5.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow5.FoucRightContrl = this.mdcChsPrescriptionRow6;
            this.mdcChsPrescriptionRow5.FoucUpContrl = this.mdcChsPrescriptionRow3;
            this.mdcChsPrescriptionRow5.ID = "";
            this.mdcChsPrescriptionRow5.InPrice = 0F;
            this.mdcChsPrescriptionRow5.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow5.IsCheck = false;
            this.mdcChsPrescriptionRow5.Location = new System.Drawing.Point(14, 254);
            this.mdcChsPrescriptionRow5.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow5.MdcSum = 0F;
            this.mdcChsPrescriptionRow5.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow5.Name = "mdcChsPrescriptionRow5";
            this.mdcChsPrescriptionRow5.NameMdc = "";
            this.mdcChsPrescriptionRow5.OutPrice = 0F;
            this.mdcChsPrescriptionRow5.PriceCode = "";
            this.mdcChsPrescriptionRow5.RelationID = "";
            this.mdcChsPrescriptionRow5.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow5.Standards = null;
            this.mdcChsPrescriptionRow5.TabIndex = 97;
            this.mdcChsPrescriptionRow5.Unit = "";
            this.mdcChsPrescriptionRow5.UnitCode = "";
            this.mdcChsPrescriptionRow5.UseWay = "";
            // 
            // mdcChsPrescriptionRow6
            // 
            this.mdcChsPrescriptionRow6.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow6.Count = "";
            this.mdcChsPrescriptionRow6.CurCount = 0F;
            this.mdcChsPrescriptionRow6.FoucDownContrl = this.mdcChsPrescriptionRow8;
            this.mdcChsPrescriptionRow6.FoucEnterContrl = this.mdcChsPrescriptionRow7;
            this.mdcChsPrescriptionRow6.FoucLeftContrl = this.mdcChsPrescriptionRow5;
            this.mdcChsPrescriptionRow6.FoucRightContrl = null;
            this.mdcChsPrescriptionRow6.FoucUpContrl = this.mdcChsPrescriptionRow4;
            this.mdcChsPrescriptionRow6.ID = "";
            this.mdcChsPrescriptionRow6.InPrice = 0F;
            this.mdcChsPrescriptionRow6.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow6.IsCheck = false;
            this.mdcChsPrescriptionRow6.Location = new System.Drawing.Point(256, 254);
            this.mdcChsPrescriptionRow6.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow6.MdcSum = 0F;
            this.mdcChsPrescriptionRow6.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow6.Name = "mdcChsPrescriptionRow6";
            this.mdcChsPrescriptionRow6.NameMdc = "";
            this.mdcChsPrescriptionRow6.OutPrice = 0F;
            this.mdcChsPrescriptionRow6.PriceCode = "";
            this.mdcChsPrescriptionRow6.RelationID = "";
            this.mdcChsPrescriptionRow6.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow6.Standards = null;
            this.mdcChsPrescriptionRow6.TabIndex = 98;
            this.mdcChsPrescriptionRow6.Unit = "";
            this.mdcChsPrescriptionRow6.UnitCode = "";
            this.mdcChsPrescriptionRow6.UseWay = "";
            // 
            // mdcChsPrescriptionRow4
            // 
            this.mdcChsPrescriptionRow4.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow4.Count = "";
            this.mdcChsPrescriptionRow4.CurCount = 0F;
            this.mdcChsPrescriptionRow4.FoucDownContrl = this.mdcChsPrescriptionRow6;
            this.mdcChsPrescriptionRow4.FoucEnterContrl = this.mdcChsPrescriptionRow5;
            this.mdcChsPrescriptionRow4.FoucLeftContrl = this.mdcChsPrescriptionRow3;
            this.mdcChsPrescriptionRow4.FoucRightContrl = null;
            this.mdcChsPrescriptionRow4.FoucUpContrl = this.mdcChsPrescriptionRow2;
            this.mdcChsPrescriptionRow4.ID = "";
            this.mdcChsPrescriptionRow4.InPrice = 0F;
            this.mdcChsPrescriptionRow4.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow4.IsCheck = false;
            this.mdcChsPrescriptionRow4.Location = new System.Drawing.Point(256, 228);
            this.mdcChsPrescriptionRow4.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow4.MdcSum = 0F;
            this.mdcChsPrescriptionRow4.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow4.Name = "mdcChsPrescriptionRow4";
            this.mdcChsPrescriptionRow4.NameMdc = "";
            this.mdcChsPrescriptionRow4.OutPrice = 0F;
            this.mdcChsPrescriptionRow4.PriceCode = "";
            this.mdcChsPrescriptionRow4.RelationID = "";
            this.mdcChsPrescriptionRow4.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow4.Standards = null;
            this.mdcChsPrescriptionRow4.TabIndex = 96;
            this.mdcChsPrescriptionRow4.Unit = "";
            this.mdcChsPrescriptionRow4.UnitCode = "";
            this.mdcChsPrescriptionRow4.UseWay = "";
            // 
            // mdcChsPrescriptionRow3
            // 
            this.mdcChsPrescriptionRow3.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow3.Count = "";
            this.mdcChsPrescriptionRow3.CurCount = 0F;
            this.mdcChsPrescriptionRow3.FoucDownContrl = this.mdcChsPrescriptionRow5;
            this.mdcChsPrescriptionRow3.FoucEnterContrl = this.mdcChsPrescriptionRow4;
            this.mdcChsPrescriptionRow3.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow3.FoucRightContrl = this.mdcChsPrescriptionRow4;
            this.mdcChsPrescriptionRow3.FoucUpContrl = this.mdcChsPrescriptionRow1;
            this.mdcChsPrescriptionRow3.ID = "";
            this.mdcChsPrescriptionRow3.InPrice = 0F;
            this.mdcChsPrescriptionRow3.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow3.IsCheck = false;
            this.mdcChsPrescriptionRow3.Location = new System.Drawing.Point(14, 228);
            this.mdcChsPrescriptionRow3.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow3.MdcSum = 0F;
            this.mdcChsPrescriptionRow3.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow3.Name = "mdcChsPrescriptionRow3";
            this.mdcChsPrescriptionRow3.NameMdc = "";
            this.mdcChsPrescriptionRow3.OutPrice = 0F;
            this.mdcChsPrescriptionRow3.PriceCode = "";
            this.mdcChsPrescriptionRow3.RelationID = "";
            this.mdcChsPrescriptionRow3.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow3.Standards = null;
            this.mdcChsPrescriptionRow3.TabIndex = 95;
            this.mdcChsPrescriptionRow3.Unit = "";
            this.mdcChsPrescriptionRow3.UnitCode = "";
            this.mdcChsPrescriptionRow3.UseWay = "";
            // 
            // mdcChsPrescriptionRow1
            // 
            this.mdcChsPrescriptionRow1.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow1.Count = "";
            this.mdcChsPrescriptionRow1.CurCount = 0F;
            this.mdcChsPrescriptionRow1.FoucDownContrl = this.mdcChsPrescriptionRow3;
            this.mdcChsPrescriptionRow1.FoucEnterContrl = this.mdcChsPrescriptionRow2;
            this.mdcChsPrescriptionRow1.FoucLeftContrl = null;
            this.mdcChsPrescriptionRow1.FoucRightContrl = this.mdcChsPrescriptionRow2;
            this.mdcChsPrescriptionRow1.FoucUpContrl = null;
            this.mdcChsPrescriptionRow1.ID = "";
            this.mdcChsPrescriptionRow1.InPrice = 0F;
            this.mdcChsPrescriptionRow1.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow1.IsCheck = false;
            this.mdcChsPrescriptionRow1.Location = new System.Drawing.Point(14, 202);
            this.mdcChsPrescriptionRow1.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow1.MdcSum = 0F;
            this.mdcChsPrescriptionRow1.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow1.Name = "mdcChsPrescriptionRow1";
            this.mdcChsPrescriptionRow1.NameMdc = "";
            this.mdcChsPrescriptionRow1.OutPrice = 0F;
            this.mdcChsPrescriptionRow1.PriceCode = "";
            this.mdcChsPrescriptionRow1.RelationID = "";
            this.mdcChsPrescriptionRow1.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow1.Standards = null;
            this.mdcChsPrescriptionRow1.TabIndex = 93;
            this.mdcChsPrescriptionRow1.Unit = "";
            this.mdcChsPrescriptionRow1.UnitCode = "";
            this.mdcChsPrescriptionRow1.UseWay = "";
            // 
            // mdcChsPrescriptionRow2
            // 
            this.mdcChsPrescriptionRow2.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow2.Count = "";
            this.mdcChsPrescriptionRow2.CurCount = 0F;
            this.mdcChsPrescriptionRow2.FoucDownContrl = this.mdcChsPrescriptionRow4;
            this.mdcChsPrescriptionRow2.FoucEnterContrl = this.mdcChsPrescriptionRow3;
            this.mdcChsPrescriptionRow2.FoucLeftContrl = this.mdcChsPrescriptionRow1;
            this.mdcChsPrescriptionRow2.FoucRightContrl = null;
            this.mdcChsPrescriptionRow2.FoucUpContrl = null;
            this.mdcChsPrescriptionRow2.ID = "";
            this.mdcChsPrescriptionRow2.InPrice = 0F;
            this.mdcChsPrescriptionRow2.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow2.IsCheck = false;
            this.mdcChsPrescriptionRow2.Location = new System.Drawing.Point(256, 202);
            this.mdcChsPrescriptionRow2.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow2.MdcSum = 0F;
            this.mdcChsPrescriptionRow2.MedicalInsuranceID = null;
            this.mdcChsPrescriptionRow2.Name = "mdcChsPrescriptionRow2";
            this.mdcChsPrescriptionRow2.NameMdc = "";
            this.mdcChsPrescriptionRow2.OutPrice = 0F;
            this.mdcChsPrescriptionRow2.PriceCode = "";
            this.mdcChsPrescriptionRow2.RelationID = "";
            this.mdcChsPrescriptionRow2.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow2.Standards = null;
            this.mdcChsPrescriptionRow2.TabIndex = 94;
            this.mdcChsPrescriptionRow2.Unit = "";
            this.mdcChsPrescriptionRow2.UnitCode = "";
            this.mdcChsPrescriptionRow2.UseWay = "";
            // 
            // ChsMdcFormulae
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnAddMdc);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.dgvAddMdcView);
            this.Controls.Add(this.mdcChsPrescriptionRow36);
            this.Controls.Add(this.mdcChsPrescriptionRow35);
            this.Controls.Add(this.mdcChsPrescriptionRow34);
            this.Controls.Add(this.mdcChsPrescriptionRow33);
            this.Controls.Add(this.mdcChsPrescriptionRow32);
            this.Controls.Add(this.mdcChsPrescriptionRow31);
            this.Controls.Add(this.mdcChsPrescriptionRow30);
            this.Controls.Add(this.mdcChsPrescriptionRow29);
            this.Controls.Add(this.mdcChsPrescriptionRow28);
            this.Controls.Add(this.mdcChsPrescriptionRow27);
            this.Controls.Add(this.mdcChsPrescriptionRow26);
            this.Controls.Add(this.mdcChsPrescriptionRow25);
            this.Controls.Add(this.mdcChsPrescriptionRow24);
            this.Controls.Add(this.mdcChsPrescriptionRow23);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblDirID);
            this.Controls.Add(this.txtNo);
            this.Controls.Add(this.txtFunction);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtMainFunction);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.mdcChsPrescriptionRow22);
            this.Controls.Add(this.mdcChsPrescriptionRow21);
            this.Controls.Add(this.mdcChsPrescriptionRow20);
            this.Controls.Add(this.mdcChsPrescriptionRow19);
            this.Controls.Add(this.mdcChsPrescriptionRow18);
            this.Controls.Add(this.mdcChsPrescriptionRow17);
            this.Controls.Add(this.mdcChsPrescriptionRow16);
            this.Controls.Add(this.mdcChsPrescriptionRow15);
            this.Controls.Add(this.mdcChsPrescriptionRow14);
            this.Controls.Add(this.mdcChsPrescriptionRow13);
            this.Controls.Add(this.mdcChsPrescriptionRow12);
            this.Controls.Add(this.mdcChsPrescriptionRow11);
            this.Controls.Add(this.mdcChsPrescriptionRow10);
            this.Controls.Add(this.mdcChsPrescriptionRow9);
            this.Controls.Add(this.mdcChsPrescriptionRow8);
            this.Controls.Add(this.mdcChsPrescriptionRow7);
            this.Controls.Add(this.mdcChsPrescriptionRow6);
            this.Controls.Add(this.mdcChsPrescriptionRow5);
            this.Controls.Add(this.mdcChsPrescriptionRow4);
            this.Controls.Add(this.mdcChsPrescriptionRow3);
            this.Controls.Add(this.mdcChsPrescriptionRow2);
            this.Controls.Add(this.mdcChsPrescriptionRow1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtChsCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblTypeID);
            this.Controls.Add(this.cboChsFormulae);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMemo);
            this.Name = "ChsMdcFormulae";
            this.Size = new System.Drawing.Size(500, 969);
            this.Load += new System.EventHandler(this.ChsMdcFormulae_Load);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddMdcView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboChsFormulae;
        private System.Windows.Forms.Label lblTypeID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtChsCode;
        private System.Windows.Forms.Label label5;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow22;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow21;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow19;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow20;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow18;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow17;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow15;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow16;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow14;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow13;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow11;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow12;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow10;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow9;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow7;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow8;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow6;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow5;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow3;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow4;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow2;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtMainFunction;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtFunction;
        private System.Windows.Forms.Label txtNo;
        private System.Windows.Forms.Label lblDirID;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ErrorProvider err;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow30;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow29;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow27;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow28;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow26;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow25;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow23;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow24;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow36;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow35;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow33;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow34;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow32;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow31;
        private System.Windows.Forms.Button btnAddMdc;
        private System.Windows.Forms.DataGridView dgvAddMdcView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn function;
        private System.Windows.Forms.DataGridViewTextBoxColumn MdcList;
        private System.Windows.Forms.DataGridViewImageColumn delete;
        private System.Windows.Forms.GroupBox groupBox4;
    }
}
