/*
 * Builds the Chinese-medicine prescription form as a fixed-size 491×883 user control. The top
 * holds patient and visit fields, the middle a grid of 36 medicine-row controls, and the bottom
 * the memo, dose count and signature boxes. Every row raises the same five events (Enter,
 * MdcEntering, ClearingText, Leave, MdcValidated) into one shared handler each, so per-row logic
 * must branch on the sender. Arrow and Enter keys move between rows through the neighbour
 * references set on each row, not through TabIndex. Layout is suspended around the property setup
 * and resumed at the end, and numAmount is wrapped in BeginInit/EndInit so its Minimum and Value
 * are applied together.
 */
using System;
namespace CalmeVik.RHPS.Ctrl
{
    partial class MdcChsPrescriptionView
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdcChsPrescriptionView));
            this.lblMRCHS = new System.Windows.Forms.Label();
            this.txtChsMemo = new System.Windows.Forms.TextBox();
            this.txtChsName = new System.Windows.Forms.TextBox();
            this.txtChsTelephone = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.btnDeleteChs = new System.Windows.Forms.Button();
            this.btnAddChs = new System.Windows.Forms.Button();
            this.cboChsNation = new System.Windows.Forms.ComboBox();
            this.txtMdcChsChsCode = new System.Windows.Forms.TextBox();
            this.cboMdcChsChsCode = new System.Windows.Forms.ComboBox();
            this.lblMdcChsChsCodeMsg = new System.Windows.Forms.Label();
            this.lblChsCost = new System.Windows.Forms.Label();
            this.txtChsCodeFormulae = new System.Windows.Forms.TextBox();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.cboChsCodeFormulae = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.numAmount = new System.Windows.Forms.NumericUpDown();
            this.txtChsClinicalDiagnosis = new System.Windows.Forms.TextBox();
            this.cboChsSubject = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtChsSendDruggist = new System.Windows.Forms.TextBox();
            this.txtChsSum = new System.Windows.Forms.TextBox();
            this.txtChsCheckDruggist = new System.Windows.Forms.TextBox();
            this.txtChsExamineDoctor = new System.Windows.Forms.TextBox();
            this.txtChsAllocationDruggist = new System.Windows.Forms.TextBox();
            this.txtChsPrescriptionDoctor = new System.Windows.Forms.TextBox();
            this.txtChsPatientNo = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label44 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtChsPersonNo = new System.Windows.Forms.TextBox();
            this.dtpChsPrescriptionDate = new System.Windows.Forms.DateTimePicker();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.txtChsAddress = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.cboChsAgeUnit = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.cboChsSex = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.txtChsHealthyID = new System.Windows.Forms.TextBox();
            this.cboChsPrescriptionType = new System.Windows.Forms.ComboBox();
            this.lblChsID = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.cboChsPayType = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label59 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblPatientID = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.effectiveDate = new CalmeVik.RHPS.Ctrl.EffectiveDate();
            this.mdcChsPrescriptionRow36 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow35 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow34 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow33 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow31 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow32 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow30 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow29 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow28 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow27 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow25 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow26 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow24 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow23 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow21 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow22 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow20 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow19 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow17 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow18 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow16 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow15 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow13 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow14 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow12 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow11 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow9 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow10 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow8 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow7 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow5 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow6 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow4 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow3 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow1 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.mdcChsPrescriptionRow2 = new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow();
            this.pagePrescription2 = new PagePrescription();
            this.txtChsWeight = new CalmeVik.RHPS.Ctrl.NumberTextBox();
            this.txtChsAge = new CalmeVik.RHPS.Ctrl.NumberTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numAmount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMRCHS
            // 
            this.lblMRCHS.AutoSize = true;
            this.lblMRCHS.ForeColor = System.Drawing.Color.Navy;
            this.lblMRCHS.Location = new System.Drawing.Point(328, 39);
            this.lblMRCHS.Name = "lblMRCHS";
            this.lblMRCHS.Size = new System.Drawing.Size(23, 12);
            this.lblMRCHS.TabIndex = 224;
            this.lblMRCHS.Text = "   ";
            // 
            // txtChsMemo
            // 
            this.txtChsMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsMemo.Location = new System.Drawing.Point(56, 775);
            this.txtChsMemo.Multiline = true;
            this.txtChsMemo.Name = "txtChsMemo";
            this.txtChsMemo.Size = new System.Drawing.Size(256, 31);
            this.txtChsMemo.TabIndex = 167;
            // 
            // txtChsName
            // 
            this.txtChsName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsName.Location = new System.Drawing.Point(44, 81);
            this.txtChsName.MaxLength = 30;
            this.txtChsName.Name = "txtChsName";
            this.txtChsName.Size = new System.Drawing.Size(64, 21);
            this.txtChsName.TabIndex = 134;
            this.txtChsName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsName_KeyDown);
            // 
            // txtChsTelephone
            // 
            this.txtChsTelephone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsTelephone.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsTelephone.Location = new System.Drawing.Point(75, 193);
            this.txtChsTelephone.MaxLength = 20;
            this.txtChsTelephone.Name = "txtChsTelephone";
            this.txtChsTelephone.Size = new System.Drawing.Size(199, 21);
            this.txtChsTelephone.TabIndex = 217;
            this.txtChsTelephone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtChsTelephone_KeyPress);
            this.txtChsTelephone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsTelephone_KeyDown);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(33, 197);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(41, 12);
            this.label26.TabIndex = 216;
            this.label26.Text = "电话：";
            // 
            // btnDeleteChs
            // 
            this.btnDeleteChs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteChs.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteChs.ForeColor = System.Drawing.Color.Navy;
            this.btnDeleteChs.Location = new System.Drawing.Point(112, 231);
            this.btnDeleteChs.Name = "btnDeleteChs";
            this.btnDeleteChs.Size = new System.Drawing.Size(47, 23);
            this.btnDeleteChs.TabIndex = 215;
            this.btnDeleteChs.Text = "删除";
            this.btnDeleteChs.UseVisualStyleBackColor = true;
            this.btnDeleteChs.Click += new System.EventHandler(this.btnDeleteChs_Click);
            // 
            // btnAddChs
            // 
            this.btnAddChs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddChs.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddChs.ForeColor = System.Drawing.Color.Navy;
            this.btnAddChs.Location = new System.Drawing.Point(49, 231);
            this.btnAddChs.Name = "btnAddChs";
            this.btnAddChs.Size = new System.Drawing.Size(47, 23);
            this.btnAddChs.TabIndex = 214;
            this.btnAddChs.Text = "新增";
            this.btnAddChs.UseVisualStyleBackColor = true;
            this.btnAddChs.Click += new System.EventHandler(this.btnAddChs_Click);
            // 
            // cboChsNation
            // 
            this.cboChsNation.FormattingEnabled = true;
            this.cboChsNation.Items.AddRange(new object[] {
            "汉族"});
            this.cboChsNation.Location = new System.Drawing.Point(195, 83);
            this.cboChsNation.Name = "cboChsNation";
            this.cboChsNation.Size = new System.Drawing.Size(79, 20);
            this.cboChsNation.TabIndex = 212;
            this.cboChsNation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsNation_KeyDown);
            // 
            // txtMdcChsChsCode
            // 
            this.txtMdcChsChsCode.BackColor = System.Drawing.SystemColors.Info;
            this.txtMdcChsChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMdcChsChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMdcChsChsCode.Location = new System.Drawing.Point(43, 27);
            this.txtMdcChsChsCode.Name = "txtMdcChsChsCode";
            this.txtMdcChsChsCode.Size = new System.Drawing.Size(110, 21);
            this.txtMdcChsChsCode.TabIndex = 203;
            this.txtMdcChsChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMdcChsChsCode_KeyDown);
            // 
            // cboMdcChsChsCode
            // 
            this.cboMdcChsChsCode.DropDownWidth = 350;
            this.cboMdcChsChsCode.FormattingEnabled = true;
            this.cboMdcChsChsCode.Location = new System.Drawing.Point(43, 28);
            this.cboMdcChsChsCode.Name = "cboMdcChsChsCode";
            this.cboMdcChsChsCode.Size = new System.Drawing.Size(128, 20);
            this.cboMdcChsChsCode.TabIndex = 202;
            this.cboMdcChsChsCode.SelectedIndexChanged += new System.EventHandler(this.cboMdcChsChsCode_SelectedIndexChanged);
            this.cboMdcChsChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboMdcChsChsCode_KeyDown);
            // 
            // lblMdcChsChsCodeMsg
            // 
            this.lblMdcChsChsCodeMsg.AutoSize = true;
            this.lblMdcChsChsCodeMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMdcChsChsCodeMsg.ForeColor = System.Drawing.Color.Navy;
            this.lblMdcChsChsCodeMsg.Location = new System.Drawing.Point(2, 13);
            this.lblMdcChsChsCodeMsg.Name = "lblMdcChsChsCodeMsg";
            this.lblMdcChsChsCodeMsg.Size = new System.Drawing.Size(135, 12);
            this.lblMdcChsChsCodeMsg.TabIndex = 201;
            this.lblMdcChsChsCodeMsg.Text = "输入患者姓名拼音码：";
            // 
            // lblChsCost
            // 
            this.lblChsCost.AutoSize = true;
            this.lblChsCost.Location = new System.Drawing.Point(462, 775);
            this.lblChsCost.Name = "lblChsCost";
            this.lblChsCost.Size = new System.Drawing.Size(11, 12);
            this.lblChsCost.TabIndex = 200;
            this.lblChsCost.Text = "0";
            this.lblChsCost.Visible = false;
            // 
            // txtChsCodeFormulae
            // 
            this.txtChsCodeFormulae.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsCodeFormulae.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCodeFormulae.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCodeFormulae.Location = new System.Drawing.Point(166, 259);
            this.txtChsCodeFormulae.Name = "txtChsCodeFormulae";
            this.txtChsCodeFormulae.Size = new System.Drawing.Size(148, 21);
            this.txtChsCodeFormulae.TabIndex = 198;
            this.txtChsCodeFormulae.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCodeFormulae_KeyDown);
            // 
            // lblChsCode
            // 
            this.lblChsCode.Location = new System.Drawing.Point(98, 260);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(65, 12);
            this.lblChsCode.TabIndex = 197;
            this.lblChsCode.Text = "方剂拼音码";
            this.lblChsCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboChsCodeFormulae
            // 
            this.cboChsCodeFormulae.DropDownHeight = 280;
            this.cboChsCodeFormulae.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsCodeFormulae.DropDownWidth = 300;
            this.cboChsCodeFormulae.FormattingEnabled = true;
            this.cboChsCodeFormulae.IntegralHeight = false;
            this.cboChsCodeFormulae.Location = new System.Drawing.Point(166, 260);
            this.cboChsCodeFormulae.Name = "cboChsCodeFormulae";
            this.cboChsCodeFormulae.Size = new System.Drawing.Size(165, 20);
            this.cboChsCodeFormulae.TabIndex = 196;
            this.cboChsCodeFormulae.SelectedIndexChanged += new System.EventHandler(this.cboChsCodeFormulae_SelectedIndexChanged);
            this.cboChsCodeFormulae.DropDownClosed += new System.EventHandler(this.cboChsCodeFormulae_DropDownClosed);
            this.cboChsCodeFormulae.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsCodeFormulae_KeyDown);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label31.Location = new System.Drawing.Point(409, 778);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(35, 24);
            this.label31.TabIndex = 195;
            this.label31.Text = "剂";
            // 
            // numAmount
            // 
            this.numAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numAmount.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numAmount.Location = new System.Drawing.Point(354, 775);
            this.numAmount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAmount.Name = "numAmount";
            this.numAmount.Size = new System.Drawing.Size(49, 31);
            this.numAmount.TabIndex = 194;
            this.numAmount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numAmount.Validated += new System.EventHandler(this.numAmount_Validated);
            this.numAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numAmount_KeyDown);
            // 
            // txtChsClinicalDiagnosis
            // 
            this.txtChsClinicalDiagnosis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsClinicalDiagnosis.Location = new System.Drawing.Point(75, 139);
            this.txtChsClinicalDiagnosis.MaxLength = 40;
            this.txtChsClinicalDiagnosis.Name = "txtChsClinicalDiagnosis";
            this.txtChsClinicalDiagnosis.Size = new System.Drawing.Size(199, 21);
            this.txtChsClinicalDiagnosis.TabIndex = 169;
            this.txtChsClinicalDiagnosis.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsClinicalDiagnosis_KeyDown);
            // 
            // cboChsSubject
            // 
            this.cboChsSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsSubject.FormattingEnabled = true;
            this.cboChsSubject.Location = new System.Drawing.Point(44, 111);
            this.cboChsSubject.Name = "cboChsSubject";
            this.cboChsSubject.Size = new System.Drawing.Size(65, 20);
            this.cboChsSubject.TabIndex = 168;
            this.cboChsSubject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsSubject_KeyDown);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(2, 778);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(41, 12);
            this.label30.TabIndex = 166;
            this.label30.Text = "备注：";
            // 
            // txtChsSendDruggist
            // 
            this.txtChsSendDruggist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsSendDruggist.Location = new System.Drawing.Point(375, 850);
            this.txtChsSendDruggist.Name = "txtChsSendDruggist";
            this.txtChsSendDruggist.Size = new System.Drawing.Size(64, 21);
            this.txtChsSendDruggist.TabIndex = 165;
            // 
            // txtChsSum
            // 
            this.txtChsSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsSum.Location = new System.Drawing.Point(375, 819);
            this.txtChsSum.Name = "txtChsSum";
            this.txtChsSum.Size = new System.Drawing.Size(64, 21);
            this.txtChsSum.TabIndex = 164;
            // 
            // txtChsCheckDruggist
            // 
            this.txtChsCheckDruggist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsCheckDruggist.Location = new System.Drawing.Point(229, 850);
            this.txtChsCheckDruggist.Name = "txtChsCheckDruggist";
            this.txtChsCheckDruggist.Size = new System.Drawing.Size(64, 21);
            this.txtChsCheckDruggist.TabIndex = 163;
            // 
            // txtChsExamineDoctor
            // 
            this.txtChsExamineDoctor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsExamineDoctor.Location = new System.Drawing.Point(229, 819);
            this.txtChsExamineDoctor.Name = "txtChsExamineDoctor";
            this.txtChsExamineDoctor.Size = new System.Drawing.Size(64, 21);
            this.txtChsExamineDoctor.TabIndex = 162;
            // 
            // txtChsAllocationDruggist
            // 
            this.txtChsAllocationDruggist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsAllocationDruggist.Location = new System.Drawing.Point(55, 850);
            this.txtChsAllocationDruggist.Name = "txtChsAllocationDruggist";
            this.txtChsAllocationDruggist.Size = new System.Drawing.Size(64, 21);
            this.txtChsAllocationDruggist.TabIndex = 161;
            // 
            // txtChsPrescriptionDoctor
            // 
            this.txtChsPrescriptionDoctor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsPrescriptionDoctor.Location = new System.Drawing.Point(55, 819);
            this.txtChsPrescriptionDoctor.Name = "txtChsPrescriptionDoctor";
            this.txtChsPrescriptionDoctor.Size = new System.Drawing.Size(64, 21);
            this.txtChsPrescriptionDoctor.TabIndex = 160;
            // 
            // txtChsPatientNo
            // 
            this.txtChsPatientNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsPatientNo.Location = new System.Drawing.Point(186, 110);
            this.txtChsPatientNo.MaxLength = 20;
            this.txtChsPatientNo.Name = "txtChsPatientNo";
            this.txtChsPatientNo.Size = new System.Drawing.Size(88, 21);
            this.txtChsPatientNo.TabIndex = 159;
            this.txtChsPatientNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsPatientNo_KeyDown);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(115, 119);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(77, 12);
            this.label37.TabIndex = 158;
            this.label37.Text = "门诊病历号：";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(330, 849);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(41, 12);
            this.label38.TabIndex = 157;
            this.label38.Text = "发药：";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(182, 849);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(41, 12);
            this.label39.TabIndex = 156;
            this.label39.Text = "核对：";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(13, 848);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(41, 12);
            this.label40.TabIndex = 155;
            this.label40.Text = "调配：";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(182, 828);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(41, 12);
            this.label41.TabIndex = 154;
            this.label41.Text = "审核：";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(328, 828);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(41, 12);
            this.label42.TabIndex = 153;
            this.label42.Text = "金额：";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(12, 827);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(41, 12);
            this.label43.TabIndex = 152;
            this.label43.Text = "医师：";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox3.Location = new System.Drawing.Point(3, 810);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(470, 3);
            this.groupBox3.TabIndex = 151;
            this.groupBox3.TabStop = false;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label44.Location = new System.Drawing.Point(5, 227);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(45, 29);
            this.label44.TabIndex = 150;
            this.label44.Text = "Rp";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.White;
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox4.Location = new System.Drawing.Point(6, 222);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(470, 3);
            this.groupBox4.TabIndex = 149;
            this.groupBox4.TabStop = false;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(445, 85);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(29, 12);
            this.label45.TabIndex = 148;
            this.label45.Text = "千克";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(380, 84);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(41, 12);
            this.label46.TabIndex = 147;
            this.label46.Text = "体重：";
            // 
            // txtChsPersonNo
            // 
            this.txtChsPersonNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsPersonNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsPersonNo.Location = new System.Drawing.Point(345, 110);
            this.txtChsPersonNo.MaxLength = 18;
            this.txtChsPersonNo.Name = "txtChsPersonNo";
            this.txtChsPersonNo.Size = new System.Drawing.Size(125, 21);
            this.txtChsPersonNo.TabIndex = 146;
            this.txtChsPersonNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsPersonNo_KeyDown);
            // 
            // dtpChsPrescriptionDate
            // 
            this.dtpChsPrescriptionDate.Location = new System.Drawing.Point(346, 139);
            this.dtpChsPrescriptionDate.Name = "dtpChsPrescriptionDate";
            this.dtpChsPrescriptionDate.Size = new System.Drawing.Size(109, 21);
            this.dtpChsPrescriptionDate.TabIndex = 145;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(280, 146);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(65, 12);
            this.label47.TabIndex = 144;
            this.label47.Text = "开具时间：";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(280, 119);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(65, 12);
            this.label48.TabIndex = 143;
            this.label48.Text = "身份证号：";
            // 
            // txtChsAddress
            // 
            this.txtChsAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsAddress.Location = new System.Drawing.Point(75, 166);
            this.txtChsAddress.MaxLength = 60;
            this.txtChsAddress.Name = "txtChsAddress";
            this.txtChsAddress.Size = new System.Drawing.Size(395, 21);
            this.txtChsAddress.TabIndex = 142;
            this.txtChsAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsAddress_KeyDown);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(33, 169);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(41, 12);
            this.label49.TabIndex = 141;
            this.label49.Text = "住址：";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(9, 146);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(65, 12);
            this.label50.TabIndex = 140;
            this.label50.Text = "临床诊断：";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(9, 119);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(41, 12);
            this.label51.TabIndex = 139;
            this.label51.Text = "科别：";
            // 
            // cboChsAgeUnit
            // 
            this.cboChsAgeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsAgeUnit.FormattingEnabled = true;
            this.cboChsAgeUnit.Items.AddRange(new object[] {
            " ",
            "岁",
            "月",
            "周",
            "天"});
            this.cboChsAgeUnit.Location = new System.Drawing.Point(344, 82);
            this.cboChsAgeUnit.Name = "cboChsAgeUnit";
            this.cboChsAgeUnit.Size = new System.Drawing.Size(38, 20);
            this.cboChsAgeUnit.TabIndex = 138;
            this.cboChsAgeUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsAgeUnit_KeyDown);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(279, 85);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(41, 12);
            this.label52.TabIndex = 137;
            this.label52.Text = "年龄：";
            // 
            // cboChsSex
            // 
            this.cboChsSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsSex.FormattingEnabled = true;
            this.cboChsSex.Items.AddRange(new object[] {
            "男",
            "女",
            " "});
            this.cboChsSex.Location = new System.Drawing.Point(149, 83);
            this.cboChsSex.Name = "cboChsSex";
            this.cboChsSex.Size = new System.Drawing.Size(45, 20);
            this.cboChsSex.TabIndex = 136;
            this.cboChsSex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsSex_KeyDown);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(114, 86);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(41, 12);
            this.label53.TabIndex = 135;
            this.label53.Text = "性别：";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(8, 87);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(41, 12);
            this.label54.TabIndex = 133;
            this.label54.Text = "姓名：";
            // 
            // txtChsHealthyID
            // 
            this.txtChsHealthyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsHealthyID.Location = new System.Drawing.Point(221, 52);
            this.txtChsHealthyID.MaxLength = 20;
            this.txtChsHealthyID.Name = "txtChsHealthyID";
            this.txtChsHealthyID.Size = new System.Drawing.Size(101, 21);
            this.txtChsHealthyID.TabIndex = 132;
            this.txtChsHealthyID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsHealthyID_KeyDown);
            // 
            // cboChsPrescriptionType
            // 
            this.cboChsPrescriptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsPrescriptionType.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboChsPrescriptionType.FormattingEnabled = true;
            this.cboChsPrescriptionType.Items.AddRange(new object[] {
            "普通",
            "急诊",
            "儿科",
            "麻、精一",
            "精二"});
            this.cboChsPrescriptionType.Location = new System.Drawing.Point(380, 6);
            this.cboChsPrescriptionType.Name = "cboChsPrescriptionType";
            this.cboChsPrescriptionType.Size = new System.Drawing.Size(109, 28);
            this.cboChsPrescriptionType.TabIndex = 131;
            // 
            // lblChsID
            // 
            this.lblChsID.AutoSize = true;
            this.lblChsID.Location = new System.Drawing.Point(390, 58);
            this.lblChsID.Name = "lblChsID";
            this.lblChsID.Size = new System.Drawing.Size(83, 12);
            this.lblChsID.TabIndex = 130;
            this.lblChsID.Text = "ZR12070101001";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(328, 58);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(65, 12);
            this.label56.TabIndex = 129;
            this.label56.Text = "处方编号：";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(114, 58);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(107, 12);
            this.label57.TabIndex = 128;
            this.label57.Text = "医疗证/医保卡号：";
            // 
            // cboChsPayType
            // 
            this.cboChsPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsPayType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboChsPayType.FormattingEnabled = true;
            this.cboChsPayType.Items.AddRange(new object[] {
            "自费",
            "公费",
            "医保",
            "其他",
            "合医",
            "生育保险",
            "商业保险"});
            this.cboChsPayType.Location = new System.Drawing.Point(44, 55);
            this.cboChsPayType.Name = "cboChsPayType";
            this.cboChsPayType.Size = new System.Drawing.Size(52, 20);
            this.cboChsPayType.TabIndex = 127;
            this.cboChsPayType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsPayType_KeyDown);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(6, 58);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(41, 12);
            this.label58.TabIndex = 126;
            this.label58.Text = "费别：";
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.White;
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox5.Location = new System.Drawing.Point(5, 76);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(470, 3);
            this.groupBox5.TabIndex = 125;
            this.groupBox5.TabStop = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label59.Location = new System.Drawing.Point(182, 16);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(120, 21);
            this.label59.TabIndex = 124;
            this.label59.Text = "中药处方笺";
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.Location = new System.Drawing.Point(334, 259);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(21, 21);
            this.btnClear.TabIndex = 199;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lblPatientID
            // 
            this.lblPatientID.AutoSize = true;
            this.lblPatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPatientID.Location = new System.Drawing.Point(337, 13);
            this.lblPatientID.Name = "lblPatientID";
            this.lblPatientID.Size = new System.Drawing.Size(2, 14);
            this.lblPatientID.TabIndex = 225;
            this.lblPatientID.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(281, 197);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 227;
            this.label1.Text = "有效日期：";
            // 
            // effectiveDate
            // 
            this.effectiveDate.Location = new System.Drawing.Point(345, 189);
            this.effectiveDate.Name = "effectiveDate";
            this.effectiveDate.Size = new System.Drawing.Size(128, 27);
            this.effectiveDate.TabIndex = 226;
            // 
            // mdcChsPrescriptionRow36
            // 
            this.mdcChsPrescriptionRow36.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow36.Count = "";
            this.mdcChsPrescriptionRow36.CurCount = 0F;
            this.mdcChsPrescriptionRow36.FoucDownContrl = this.txtChsMemo;
            this.mdcChsPrescriptionRow36.FoucEnterContrl = this.txtChsName;
            this.mdcChsPrescriptionRow36.FoucLeftContrl = this.mdcChsPrescriptionRow35;
            this.mdcChsPrescriptionRow36.FoucRightContrl = null;
            this.mdcChsPrescriptionRow36.FoucUpContrl = this.mdcChsPrescriptionRow34;
            this.mdcChsPrescriptionRow36.ID = "";
            this.mdcChsPrescriptionRow36.InPrice = 0;
            this.mdcChsPrescriptionRow36.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow36.IsCheck = true;
            this.mdcChsPrescriptionRow36.Location = new System.Drawing.Point(252, 734);
            this.mdcChsPrescriptionRow36.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow36.MdcSum = 0F;
            this.mdcChsPrescriptionRow36.Name = "mdcChsPrescriptionRow36";
            this.mdcChsPrescriptionRow36.NameMdc = "";
            this.mdcChsPrescriptionRow36.OutPrice = 0;
            this.mdcChsPrescriptionRow36.PriceCode = "";
            this.mdcChsPrescriptionRow36.RelationID = "";
            this.mdcChsPrescriptionRow36.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow36.TabIndex = 223;
            this.mdcChsPrescriptionRow36.Unit = "";
            this.mdcChsPrescriptionRow36.UnitCode = "";
            this.mdcChsPrescriptionRow36.UseWay = "";
            this.mdcChsPrescriptionRow36.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow36.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow36.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow36.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow36.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
            // 
            // mdcChsPrescriptionRow35
            // 
            this.mdcChsPrescriptionRow35.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow35.Count = "";
            this.mdcChsPrescriptionRow35.CurCount = 0F;
            this.mdcChsPrescriptionRow35.FoucDownContrl = this.txtChsMemo;
            this.mdcChsPrescriptionRow35.FoucEnterContrl = this.mdcChsPrescriptionRow36;
            this.mdcChsPrescriptionRow35.FoucLeftContrl = this.mdcChsPrescriptionRow34;
            this.mdcChsPrescriptionRow35.FoucRightContrl = this.mdcChsPrescriptionRow36;
            this.mdcChsPrescriptionRow35.FoucUpContrl = this.mdcChsPrescriptionRow33;
            this.mdcChsPrescriptionRow35.ID = "";
            this.mdcChsPrescriptionRow35.InPrice = 0;
            this.mdcChsPrescriptionRow35.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow35.IsCheck = true;
            this.mdcChsPrescriptionRow35.Location = new System.Drawing.Point(10, 734);
            this.mdcChsPrescriptionRow35.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow35.MdcSum = 0F;
            this.mdcChsPrescriptionRow35.Name = "mdcChsPrescriptionRow35";
            this.mdcChsPrescriptionRow35.NameMdc = "";
            this.mdcChsPrescriptionRow35.OutPrice = 0;
            this.mdcChsPrescriptionRow35.PriceCode = "";
            this.mdcChsPrescriptionRow35.RelationID = "";
            this.mdcChsPrescriptionRow35.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow35.TabIndex = 222;
            this.mdcChsPrescriptionRow35.Unit = "";
            this.mdcChsPrescriptionRow35.UnitCode = "";
            this.mdcChsPrescriptionRow35.UseWay = "";
            this.mdcChsPrescriptionRow35.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow35.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow35.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow35.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow35.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow34.InPrice = 0;
            this.mdcChsPrescriptionRow34.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow34.IsCheck = true;
            this.mdcChsPrescriptionRow34.Location = new System.Drawing.Point(252, 708);
            this.mdcChsPrescriptionRow34.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow34.MdcSum = 0F;
            this.mdcChsPrescriptionRow34.Name = "mdcChsPrescriptionRow34";
            this.mdcChsPrescriptionRow34.NameMdc = "";
            this.mdcChsPrescriptionRow34.OutPrice = 0;
            this.mdcChsPrescriptionRow34.PriceCode = "";
            this.mdcChsPrescriptionRow34.RelationID = "";
            this.mdcChsPrescriptionRow34.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow34.TabIndex = 221;
            this.mdcChsPrescriptionRow34.Unit = "";
            this.mdcChsPrescriptionRow34.UnitCode = "";
            this.mdcChsPrescriptionRow34.UseWay = "";
            this.mdcChsPrescriptionRow34.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow34.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow34.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow34.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow34.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow33.InPrice = 0;
            this.mdcChsPrescriptionRow33.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow33.IsCheck = true;
            this.mdcChsPrescriptionRow33.Location = new System.Drawing.Point(10, 708);
            this.mdcChsPrescriptionRow33.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow33.MdcSum = 0F;
            this.mdcChsPrescriptionRow33.Name = "mdcChsPrescriptionRow33";
            this.mdcChsPrescriptionRow33.NameMdc = "";
            this.mdcChsPrescriptionRow33.OutPrice = 0;
            this.mdcChsPrescriptionRow33.PriceCode = "";
            this.mdcChsPrescriptionRow33.RelationID = "";
            this.mdcChsPrescriptionRow33.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow33.TabIndex = 220;
            this.mdcChsPrescriptionRow33.Unit = "";
            this.mdcChsPrescriptionRow33.UnitCode = "";
            this.mdcChsPrescriptionRow33.UseWay = "";
            this.mdcChsPrescriptionRow33.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow33.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow33.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow33.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow33.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
            // 
            // mdcChsPrescriptionRow31
            // 
            this.mdcChsPrescriptionRow31.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow31.Count = "";
            this.mdcChsPrescriptionRow31.CurCount = 0F;
            this.mdcChsPrescriptionRow31.FoucDownContrl = this.mdcChsPrescriptionRow33;
            this.mdcChsPrescriptionRow31.FoucEnterContrl = this.mdcChsPrescriptionRow32;
            this.mdcChsPrescriptionRow31.FoucLeftContrl = this.mdcChsPrescriptionRow30;
            this.mdcChsPrescriptionRow31.FoucRightContrl = this.mdcChsPrescriptionRow32;
            this.mdcChsPrescriptionRow31.FoucUpContrl = this.mdcChsPrescriptionRow29;
            this.mdcChsPrescriptionRow31.ID = "";
            this.mdcChsPrescriptionRow31.InPrice = 0;
            this.mdcChsPrescriptionRow31.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow31.IsCheck = true;
            this.mdcChsPrescriptionRow31.Location = new System.Drawing.Point(10, 682);
            this.mdcChsPrescriptionRow31.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow31.MdcSum = 0F;
            this.mdcChsPrescriptionRow31.Name = "mdcChsPrescriptionRow31";
            this.mdcChsPrescriptionRow31.NameMdc = "";
            this.mdcChsPrescriptionRow31.OutPrice = 0;
            this.mdcChsPrescriptionRow31.PriceCode = "";
            this.mdcChsPrescriptionRow31.RelationID = "";
            this.mdcChsPrescriptionRow31.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow31.TabIndex = 218;
            this.mdcChsPrescriptionRow31.Unit = "";
            this.mdcChsPrescriptionRow31.UnitCode = "";
            this.mdcChsPrescriptionRow31.UseWay = "";
            this.mdcChsPrescriptionRow31.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow31.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow31.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow31.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow31.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow32.InPrice = 0;
            this.mdcChsPrescriptionRow32.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow32.IsCheck = true;
            this.mdcChsPrescriptionRow32.Location = new System.Drawing.Point(252, 682);
            this.mdcChsPrescriptionRow32.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow32.MdcSum = 0F;
            this.mdcChsPrescriptionRow32.Name = "mdcChsPrescriptionRow32";
            this.mdcChsPrescriptionRow32.NameMdc = "";
            this.mdcChsPrescriptionRow32.OutPrice = 0;
            this.mdcChsPrescriptionRow32.PriceCode = "";
            this.mdcChsPrescriptionRow32.RelationID = "";
            this.mdcChsPrescriptionRow32.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow32.TabIndex = 219;
            this.mdcChsPrescriptionRow32.Unit = "";
            this.mdcChsPrescriptionRow32.UnitCode = "";
            this.mdcChsPrescriptionRow32.UseWay = "";
            this.mdcChsPrescriptionRow32.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow32.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow32.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow32.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow32.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow30.InPrice = 0;
            this.mdcChsPrescriptionRow30.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow30.IsCheck = true;
            this.mdcChsPrescriptionRow30.Location = new System.Drawing.Point(252, 656);
            this.mdcChsPrescriptionRow30.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow30.MdcSum = 0F;
            this.mdcChsPrescriptionRow30.Name = "mdcChsPrescriptionRow30";
            this.mdcChsPrescriptionRow30.NameMdc = "";
            this.mdcChsPrescriptionRow30.OutPrice = 0;
            this.mdcChsPrescriptionRow30.PriceCode = "";
            this.mdcChsPrescriptionRow30.RelationID = "";
            this.mdcChsPrescriptionRow30.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow30.TabIndex = 211;
            this.mdcChsPrescriptionRow30.Unit = "";
            this.mdcChsPrescriptionRow30.UnitCode = "";
            this.mdcChsPrescriptionRow30.UseWay = "";
            this.mdcChsPrescriptionRow30.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow30.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow30.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow30.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow30.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
            // 
            // mdcChsPrescriptionRow29
            // 
            this.mdcChsPrescriptionRow29.BackColor = System.Drawing.Color.White;
            this.mdcChsPrescriptionRow29.Count = "";
            this.mdcChsPrescriptionRow29.CurCount = 0F;
            this.mdcChsPrescriptionRow29.FoucDownContrl = this.mdcChsPrescriptionRow31;
            this.mdcChsPrescriptionRow29.FoucEnterContrl = this.mdcChsPrescriptionRow30;
            this.mdcChsPrescriptionRow29.FoucLeftContrl = this.mdcChsPrescriptionRow28;
            this.mdcChsPrescriptionRow29.FoucRightContrl = this.mdcChsPrescriptionRow30;
            this.mdcChsPrescriptionRow29.FoucUpContrl = this.mdcChsPrescriptionRow27;
            this.mdcChsPrescriptionRow29.ID = "";
            this.mdcChsPrescriptionRow29.InPrice = 0;
            this.mdcChsPrescriptionRow29.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow29.IsCheck = true;
            this.mdcChsPrescriptionRow29.Location = new System.Drawing.Point(10, 656);
            this.mdcChsPrescriptionRow29.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow29.MdcSum = 0F;
            this.mdcChsPrescriptionRow29.Name = "mdcChsPrescriptionRow29";
            this.mdcChsPrescriptionRow29.NameMdc = "";
            this.mdcChsPrescriptionRow29.OutPrice = 0;
            this.mdcChsPrescriptionRow29.PriceCode = "";
            this.mdcChsPrescriptionRow29.RelationID = "";
            this.mdcChsPrescriptionRow29.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow29.TabIndex = 210;
            this.mdcChsPrescriptionRow29.Unit = "";
            this.mdcChsPrescriptionRow29.UnitCode = "";
            this.mdcChsPrescriptionRow29.UseWay = "";
            this.mdcChsPrescriptionRow29.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow29.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow29.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow29.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow29.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow28.InPrice = 0;
            this.mdcChsPrescriptionRow28.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow28.IsCheck = true;
            this.mdcChsPrescriptionRow28.Location = new System.Drawing.Point(252, 630);
            this.mdcChsPrescriptionRow28.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow28.MdcSum = 0F;
            this.mdcChsPrescriptionRow28.Name = "mdcChsPrescriptionRow28";
            this.mdcChsPrescriptionRow28.NameMdc = "";
            this.mdcChsPrescriptionRow28.OutPrice = 0;
            this.mdcChsPrescriptionRow28.PriceCode = "";
            this.mdcChsPrescriptionRow28.RelationID = "";
            this.mdcChsPrescriptionRow28.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow28.TabIndex = 209;
            this.mdcChsPrescriptionRow28.Unit = "";
            this.mdcChsPrescriptionRow28.UnitCode = "";
            this.mdcChsPrescriptionRow28.UseWay = "";
            this.mdcChsPrescriptionRow28.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow28.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow28.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow28.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow28.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow27.InPrice = 0;
            this.mdcChsPrescriptionRow27.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow27.IsCheck = true;
            this.mdcChsPrescriptionRow27.Location = new System.Drawing.Point(10, 630);
            this.mdcChsPrescriptionRow27.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow27.MdcSum = 0F;
            this.mdcChsPrescriptionRow27.Name = "mdcChsPrescriptionRow27";
            this.mdcChsPrescriptionRow27.NameMdc = "";
            this.mdcChsPrescriptionRow27.OutPrice = 0;
            this.mdcChsPrescriptionRow27.PriceCode = "";
            this.mdcChsPrescriptionRow27.RelationID = "";
            this.mdcChsPrescriptionRow27.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow27.TabIndex = 208;
            this.mdcChsPrescriptionRow27.Unit = "";
            this.mdcChsPrescriptionRow27.UnitCode = "";
            this.mdcChsPrescriptionRow27.UseWay = "";
            this.mdcChsPrescriptionRow27.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow27.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow27.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow27.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow27.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow25.InPrice = 0;
            this.mdcChsPrescriptionRow25.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow25.IsCheck = true;
            this.mdcChsPrescriptionRow25.Location = new System.Drawing.Point(10, 604);
            this.mdcChsPrescriptionRow25.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow25.MdcSum = 0F;
            this.mdcChsPrescriptionRow25.Name = "mdcChsPrescriptionRow25";
            this.mdcChsPrescriptionRow25.NameMdc = "";
            this.mdcChsPrescriptionRow25.OutPrice = 0;
            this.mdcChsPrescriptionRow25.PriceCode = "";
            this.mdcChsPrescriptionRow25.RelationID = "";
            this.mdcChsPrescriptionRow25.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow25.TabIndex = 206;
            this.mdcChsPrescriptionRow25.Unit = "";
            this.mdcChsPrescriptionRow25.UnitCode = "";
            this.mdcChsPrescriptionRow25.UseWay = "";
            this.mdcChsPrescriptionRow25.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow25.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow25.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow25.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow25.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow26.InPrice = 0;
            this.mdcChsPrescriptionRow26.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow26.IsCheck = true;
            this.mdcChsPrescriptionRow26.Location = new System.Drawing.Point(252, 604);
            this.mdcChsPrescriptionRow26.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow26.MdcSum = 0F;
            this.mdcChsPrescriptionRow26.Name = "mdcChsPrescriptionRow26";
            this.mdcChsPrescriptionRow26.NameMdc = "";
            this.mdcChsPrescriptionRow26.OutPrice = 0;
            this.mdcChsPrescriptionRow26.PriceCode = "";
            this.mdcChsPrescriptionRow26.RelationID = "";
            this.mdcChsPrescriptionRow26.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow26.TabIndex = 207;
            this.mdcChsPrescriptionRow26.Unit = "";
            this.mdcChsPrescriptionRow26.UnitCode = "";
            this.mdcChsPrescriptionRow26.UseWay = "";
            this.mdcChsPrescriptionRow26.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow26.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow26.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow26.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow26.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow24.InPrice = 0;
            this.mdcChsPrescriptionRow24.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow24.IsCheck = true;
            this.mdcChsPrescriptionRow24.Location = new System.Drawing.Point(252, 578);
            this.mdcChsPrescriptionRow24.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow24.MdcSum = 0F;
            this.mdcChsPrescriptionRow24.Name = "mdcChsPrescriptionRow24";
            this.mdcChsPrescriptionRow24.NameMdc = "";
            this.mdcChsPrescriptionRow24.OutPrice = 0;
            this.mdcChsPrescriptionRow24.PriceCode = "";
            this.mdcChsPrescriptionRow24.RelationID = "";
            this.mdcChsPrescriptionRow24.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow24.TabIndex = 205;
            this.mdcChsPrescriptionRow24.Unit = "";
            this.mdcChsPrescriptionRow24.UnitCode = "";
            this.mdcChsPrescriptionRow24.UseWay = "";
            this.mdcChsPrescriptionRow24.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow24.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow24.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow24.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow24.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow23.InPrice = 0;
            this.mdcChsPrescriptionRow23.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow23.IsCheck = true;
            this.mdcChsPrescriptionRow23.Location = new System.Drawing.Point(10, 578);
            this.mdcChsPrescriptionRow23.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow23.MdcSum = 0F;
            this.mdcChsPrescriptionRow23.Name = "mdcChsPrescriptionRow23";
            this.mdcChsPrescriptionRow23.NameMdc = "";
            this.mdcChsPrescriptionRow23.OutPrice = 0;
            this.mdcChsPrescriptionRow23.PriceCode = "";
            this.mdcChsPrescriptionRow23.RelationID = "";
            this.mdcChsPrescriptionRow23.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow23.TabIndex = 204;
            this.mdcChsPrescriptionRow23.Unit = "";
            this.mdcChsPrescriptionRow23.UnitCode = "";
            this.mdcChsPrescriptionRow23.UseWay = "";
            this.mdcChsPrescriptionRow23.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow23.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow23.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow23.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow23.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow21.InPrice = 0;
            this.mdcChsPrescriptionRow21.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow21.IsCheck = true;
            this.mdcChsPrescriptionRow21.Location = new System.Drawing.Point(10, 550);
            this.mdcChsPrescriptionRow21.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow21.MdcSum = 0F;
            this.mdcChsPrescriptionRow21.Name = "mdcChsPrescriptionRow21";
            this.mdcChsPrescriptionRow21.NameMdc = "";
            this.mdcChsPrescriptionRow21.OutPrice = 0;
            this.mdcChsPrescriptionRow21.PriceCode = "";
            this.mdcChsPrescriptionRow21.RelationID = "";
            this.mdcChsPrescriptionRow21.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow21.TabIndex = 192;
            this.mdcChsPrescriptionRow21.Unit = "";
            this.mdcChsPrescriptionRow21.UnitCode = "";
            this.mdcChsPrescriptionRow21.UseWay = "";
            this.mdcChsPrescriptionRow21.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow21.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow21.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow21.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow21.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow22.InPrice = 0;
            this.mdcChsPrescriptionRow22.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow22.IsCheck = true;
            this.mdcChsPrescriptionRow22.Location = new System.Drawing.Point(252, 550);
            this.mdcChsPrescriptionRow22.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow22.MdcSum = 0F;
            this.mdcChsPrescriptionRow22.Name = "mdcChsPrescriptionRow22";
            this.mdcChsPrescriptionRow22.NameMdc = "";
            this.mdcChsPrescriptionRow22.OutPrice = 0;
            this.mdcChsPrescriptionRow22.PriceCode = "";
            this.mdcChsPrescriptionRow22.RelationID = "";
            this.mdcChsPrescriptionRow22.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow22.TabIndex = 193;
            this.mdcChsPrescriptionRow22.Unit = "";
            this.mdcChsPrescriptionRow22.UnitCode = "";
            this.mdcChsPrescriptionRow22.UseWay = "";
            this.mdcChsPrescriptionRow22.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow22.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow22.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow22.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow22.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow20.InPrice = 0;
            this.mdcChsPrescriptionRow20.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow20.IsCheck = true;
            this.mdcChsPrescriptionRow20.Location = new System.Drawing.Point(252, 521);
            this.mdcChsPrescriptionRow20.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow20.MdcSum = 0F;
            this.mdcChsPrescriptionRow20.Name = "mdcChsPrescriptionRow20";
            this.mdcChsPrescriptionRow20.NameMdc = "";
            this.mdcChsPrescriptionRow20.OutPrice = 0;
            this.mdcChsPrescriptionRow20.PriceCode = "";
            this.mdcChsPrescriptionRow20.RelationID = "";
            this.mdcChsPrescriptionRow20.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow20.TabIndex = 191;
            this.mdcChsPrescriptionRow20.Unit = "";
            this.mdcChsPrescriptionRow20.UnitCode = "";
            this.mdcChsPrescriptionRow20.UseWay = "";
            this.mdcChsPrescriptionRow20.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow20.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow20.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow20.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow20.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow19.InPrice = 0;
            this.mdcChsPrescriptionRow19.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow19.IsCheck = true;
            this.mdcChsPrescriptionRow19.Location = new System.Drawing.Point(10, 521);
            this.mdcChsPrescriptionRow19.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow19.MdcSum = 0F;
            this.mdcChsPrescriptionRow19.Name = "mdcChsPrescriptionRow19";
            this.mdcChsPrescriptionRow19.NameMdc = "";
            this.mdcChsPrescriptionRow19.OutPrice = 0;
            this.mdcChsPrescriptionRow19.PriceCode = "";
            this.mdcChsPrescriptionRow19.RelationID = "";
            this.mdcChsPrescriptionRow19.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow19.TabIndex = 190;
            this.mdcChsPrescriptionRow19.Unit = "";
            this.mdcChsPrescriptionRow19.UnitCode = "";
            this.mdcChsPrescriptionRow19.UseWay = "";
            this.mdcChsPrescriptionRow19.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow19.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow19.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow19.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow19.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow17.InPrice = 0;
            this.mdcChsPrescriptionRow17.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow17.IsCheck = true;
            this.mdcChsPrescriptionRow17.Location = new System.Drawing.Point(10, 495);
            this.mdcChsPrescriptionRow17.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow17.MdcSum = 0F;
            this.mdcChsPrescriptionRow17.Name = "mdcChsPrescriptionRow17";
            this.mdcChsPrescriptionRow17.NameMdc = "";
            this.mdcChsPrescriptionRow17.OutPrice = 0;
            this.mdcChsPrescriptionRow17.PriceCode = "";
            this.mdcChsPrescriptionRow17.RelationID = "";
            this.mdcChsPrescriptionRow17.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow17.TabIndex = 188;
            this.mdcChsPrescriptionRow17.Unit = "";
            this.mdcChsPrescriptionRow17.UnitCode = "";
            this.mdcChsPrescriptionRow17.UseWay = "";
            this.mdcChsPrescriptionRow17.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow17.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow17.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow17.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow17.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow18.InPrice = 0;
            this.mdcChsPrescriptionRow18.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow18.IsCheck = true;
            this.mdcChsPrescriptionRow18.Location = new System.Drawing.Point(252, 495);
            this.mdcChsPrescriptionRow18.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow18.MdcSum = 0F;
            this.mdcChsPrescriptionRow18.Name = "mdcChsPrescriptionRow18";
            this.mdcChsPrescriptionRow18.NameMdc = "";
            this.mdcChsPrescriptionRow18.OutPrice = 0;
            this.mdcChsPrescriptionRow18.PriceCode = "";
            this.mdcChsPrescriptionRow18.RelationID = "";
            this.mdcChsPrescriptionRow18.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow18.TabIndex = 189;
            this.mdcChsPrescriptionRow18.Unit = "";
            this.mdcChsPrescriptionRow18.UnitCode = "";
            this.mdcChsPrescriptionRow18.UseWay = "";
            this.mdcChsPrescriptionRow18.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow18.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow18.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow18.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow18.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow16.InPrice = 0;
            this.mdcChsPrescriptionRow16.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow16.IsCheck = true;
            this.mdcChsPrescriptionRow16.Location = new System.Drawing.Point(252, 469);
            this.mdcChsPrescriptionRow16.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow16.MdcSum = 0F;
            this.mdcChsPrescriptionRow16.Name = "mdcChsPrescriptionRow16";
            this.mdcChsPrescriptionRow16.NameMdc = "";
            this.mdcChsPrescriptionRow16.OutPrice = 0;
            this.mdcChsPrescriptionRow16.PriceCode = "";
            this.mdcChsPrescriptionRow16.RelationID = "";
            this.mdcChsPrescriptionRow16.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow16.TabIndex = 187;
            this.mdcChsPrescriptionRow16.Unit = "";
            this.mdcChsPrescriptionRow16.UnitCode = "";
            this.mdcChsPrescriptionRow16.UseWay = "";
            this.mdcChsPrescriptionRow16.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow16.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow16.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow16.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow16.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow15.InPrice = 0;
            this.mdcChsPrescriptionRow15.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow15.IsCheck = true;
            this.mdcChsPrescriptionRow15.Location = new System.Drawing.Point(10, 469);
            this.mdcChsPrescriptionRow15.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow15.MdcSum = 0F;
            this.mdcChsPrescriptionRow15.Name = "mdcChsPrescriptionRow15";
            this.mdcChsPrescriptionRow15.NameMdc = "";
            this.mdcChsPrescriptionRow15.OutPrice = 0;
            this.mdcChsPrescriptionRow15.PriceCode = "";
            this.mdcChsPrescriptionRow15.RelationID = "";
            this.mdcChsPrescriptionRow15.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow15.TabIndex = 186;
            this.mdcChsPrescriptionRow15.Unit = "";
            this.mdcChsPrescriptionRow15.UnitCode = "";
            this.mdcChsPrescriptionRow15.UseWay = "";
            this.mdcChsPrescriptionRow15.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow15.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow15.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow15.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow15.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow13.InPrice = 0;
            this.mdcChsPrescriptionRow13.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow13.IsCheck = true;
            this.mdcChsPrescriptionRow13.Location = new System.Drawing.Point(10, 443);
            this.mdcChsPrescriptionRow13.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow13.MdcSum = 0F;
            this.mdcChsPrescriptionRow13.Name = "mdcChsPrescriptionRow13";
            this.mdcChsPrescriptionRow13.NameMdc = "";
            this.mdcChsPrescriptionRow13.OutPrice = 0;
            this.mdcChsPrescriptionRow13.PriceCode = "";
            this.mdcChsPrescriptionRow13.RelationID = "";
            this.mdcChsPrescriptionRow13.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow13.TabIndex = 184;
            this.mdcChsPrescriptionRow13.Unit = "";
            this.mdcChsPrescriptionRow13.UnitCode = "";
            this.mdcChsPrescriptionRow13.UseWay = "";
            this.mdcChsPrescriptionRow13.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow13.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow13.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow13.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow13.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow14.InPrice = 0;
            this.mdcChsPrescriptionRow14.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow14.IsCheck = true;
            this.mdcChsPrescriptionRow14.Location = new System.Drawing.Point(252, 443);
            this.mdcChsPrescriptionRow14.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow14.MdcSum = 0F;
            this.mdcChsPrescriptionRow14.Name = "mdcChsPrescriptionRow14";
            this.mdcChsPrescriptionRow14.NameMdc = "";
            this.mdcChsPrescriptionRow14.OutPrice = 0;
            this.mdcChsPrescriptionRow14.PriceCode = "";
            this.mdcChsPrescriptionRow14.RelationID = "";
            this.mdcChsPrescriptionRow14.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow14.TabIndex = 185;
            this.mdcChsPrescriptionRow14.Unit = "";
            this.mdcChsPrescriptionRow14.UnitCode = "";
            this.mdcChsPrescriptionRow14.UseWay = "";
            this.mdcChsPrescriptionRow14.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow14.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow14.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow14.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow14.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow12.InPrice = 0;
            this.mdcChsPrescriptionRow12.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow12.IsCheck = true;
            this.mdcChsPrescriptionRow12.Location = new System.Drawing.Point(252, 417);
            this.mdcChsPrescriptionRow12.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow12.MdcSum = 0F;
            this.mdcChsPrescriptionRow12.Name = "mdcChsPrescriptionRow12";
            this.mdcChsPrescriptionRow12.NameMdc = "";
            this.mdcChsPrescriptionRow12.OutPrice = 0;
            this.mdcChsPrescriptionRow12.PriceCode = "";
            this.mdcChsPrescriptionRow12.RelationID = "";
            this.mdcChsPrescriptionRow12.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow12.TabIndex = 183;
            this.mdcChsPrescriptionRow12.Unit = "";
            this.mdcChsPrescriptionRow12.UnitCode = "";
            this.mdcChsPrescriptionRow12.UseWay = "";
            this.mdcChsPrescriptionRow12.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow12.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow12.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow12.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow12.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow11.InPrice = 0;
            this.mdcChsPrescriptionRow11.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow11.IsCheck = true;
            this.mdcChsPrescriptionRow11.Location = new System.Drawing.Point(10, 417);
            this.mdcChsPrescriptionRow11.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow11.MdcSum = 0F;
            this.mdcChsPrescriptionRow11.Name = "mdcChsPrescriptionRow11";
            this.mdcChsPrescriptionRow11.NameMdc = "";
            this.mdcChsPrescriptionRow11.OutPrice = 0;
            this.mdcChsPrescriptionRow11.PriceCode = "";
            this.mdcChsPrescriptionRow11.RelationID = "";
            this.mdcChsPrescriptionRow11.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow11.TabIndex = 182;
            this.mdcChsPrescriptionRow11.Unit = "";
            this.mdcChsPrescriptionRow11.UnitCode = "";
            this.mdcChsPrescriptionRow11.UseWay = "";
            this.mdcChsPrescriptionRow11.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow11.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow11.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow11.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow11.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow9.InPrice = 0;
            this.mdcChsPrescriptionRow9.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow9.IsCheck = true;
            this.mdcChsPrescriptionRow9.Location = new System.Drawing.Point(10, 391);
            this.mdcChsPrescriptionRow9.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow9.MdcSum = 0F;
            this.mdcChsPrescriptionRow9.Name = "mdcChsPrescriptionRow9";
            this.mdcChsPrescriptionRow9.NameMdc = "";
            this.mdcChsPrescriptionRow9.OutPrice = 0;
            this.mdcChsPrescriptionRow9.PriceCode = "";
            this.mdcChsPrescriptionRow9.RelationID = "";
            this.mdcChsPrescriptionRow9.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow9.TabIndex = 180;
            this.mdcChsPrescriptionRow9.Unit = "";
            this.mdcChsPrescriptionRow9.UnitCode = "";
            this.mdcChsPrescriptionRow9.UseWay = "";
            this.mdcChsPrescriptionRow9.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow9.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow9.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow9.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow9.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow10.InPrice = 0;
            this.mdcChsPrescriptionRow10.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow10.IsCheck = true;
            this.mdcChsPrescriptionRow10.Location = new System.Drawing.Point(252, 391);
            this.mdcChsPrescriptionRow10.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow10.MdcSum = 0F;
            this.mdcChsPrescriptionRow10.Name = "mdcChsPrescriptionRow10";
            this.mdcChsPrescriptionRow10.NameMdc = "";
            this.mdcChsPrescriptionRow10.OutPrice = 0;
            this.mdcChsPrescriptionRow10.PriceCode = "";
            this.mdcChsPrescriptionRow10.RelationID = "";
            this.mdcChsPrescriptionRow10.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow10.TabIndex = 181;
            this.mdcChsPrescriptionRow10.Unit = "";
            this.mdcChsPrescriptionRow10.UnitCode = "";
            this.mdcChsPrescriptionRow10.UseWay = "";
            this.mdcChsPrescriptionRow10.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow10.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow10.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow10.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow10.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow8.InPrice = 0;
            this.mdcChsPrescriptionRow8.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow8.IsCheck = true;
            this.mdcChsPrescriptionRow8.Location = new System.Drawing.Point(252, 365);
            this.mdcChsPrescriptionRow8.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow8.MdcSum = 0F;
            this.mdcChsPrescriptionRow8.Name = "mdcChsPrescriptionRow8";
            this.mdcChsPrescriptionRow8.NameMdc = "";
            this.mdcChsPrescriptionRow8.OutPrice = 0;
            this.mdcChsPrescriptionRow8.PriceCode = "";
            this.mdcChsPrescriptionRow8.RelationID = "";
            this.mdcChsPrescriptionRow8.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow8.TabIndex = 179;
            this.mdcChsPrescriptionRow8.Unit = "";
            this.mdcChsPrescriptionRow8.UnitCode = "";
            this.mdcChsPrescriptionRow8.UseWay = "";
            this.mdcChsPrescriptionRow8.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow8.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow8.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow8.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow8.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow7.InPrice = 0;
            this.mdcChsPrescriptionRow7.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow7.IsCheck = true;
            this.mdcChsPrescriptionRow7.Location = new System.Drawing.Point(10, 365);
            this.mdcChsPrescriptionRow7.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow7.MdcSum = 0F;
            this.mdcChsPrescriptionRow7.Name = "mdcChsPrescriptionRow7";
            this.mdcChsPrescriptionRow7.NameMdc = "";
            this.mdcChsPrescriptionRow7.OutPrice = 0;
            this.mdcChsPrescriptionRow7.PriceCode = "";
            this.mdcChsPrescriptionRow7.RelationID = "";
            this.mdcChsPrescriptionRow7.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow7.TabIndex = 178;
            this.mdcChsPrescriptionRow7.Unit = "";
            this.mdcChsPrescriptionRow7.UnitCode = "";
            this.mdcChsPrescriptionRow7.UseWay = "";
            this.mdcChsPrescriptionRow7.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow7.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow7.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow7.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow7.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow5.InPrice = 0;
            this.mdcChsPrescriptionRow5.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow5.IsCheck = true;
            this.mdcChsPrescriptionRow5.Location = new System.Drawing.Point(10, 339);
            this.mdcChsPrescriptionRow5.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow5.MdcSum = 0F;
            this.mdcChsPrescriptionRow5.Name = "mdcChsPrescriptionRow5";
            this.mdcChsPrescriptionRow5.NameMdc = "";
            this.mdcChsPrescriptionRow5.OutPrice = 0;
            this.mdcChsPrescriptionRow5.PriceCode = "";
            this.mdcChsPrescriptionRow5.RelationID = "";
            this.mdcChsPrescriptionRow5.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow5.TabIndex = 176;
            this.mdcChsPrescriptionRow5.Unit = "";
            this.mdcChsPrescriptionRow5.UnitCode = "";
            this.mdcChsPrescriptionRow5.UseWay = "";
            this.mdcChsPrescriptionRow5.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow5.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow5.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow5.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow5.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow6.InPrice = 0;
            this.mdcChsPrescriptionRow6.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow6.IsCheck = true;
            this.mdcChsPrescriptionRow6.Location = new System.Drawing.Point(252, 339);
            this.mdcChsPrescriptionRow6.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow6.MdcSum = 0F;
            this.mdcChsPrescriptionRow6.Name = "mdcChsPrescriptionRow6";
            this.mdcChsPrescriptionRow6.NameMdc = "";
            this.mdcChsPrescriptionRow6.OutPrice = 0;
            this.mdcChsPrescriptionRow6.PriceCode = "";
            this.mdcChsPrescriptionRow6.RelationID = "";
            this.mdcChsPrescriptionRow6.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow6.TabIndex = 177;
            this.mdcChsPrescriptionRow6.Unit = "";
            this.mdcChsPrescriptionRow6.UnitCode = "";
            this.mdcChsPrescriptionRow6.UseWay = "";
            this.mdcChsPrescriptionRow6.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow6.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow6.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow6.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow6.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow4.InPrice = 0;
            this.mdcChsPrescriptionRow4.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow4.IsCheck = true;
            this.mdcChsPrescriptionRow4.Location = new System.Drawing.Point(252, 313);
            this.mdcChsPrescriptionRow4.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow4.MdcSum = 0F;
            this.mdcChsPrescriptionRow4.Name = "mdcChsPrescriptionRow4";
            this.mdcChsPrescriptionRow4.NameMdc = "";
            this.mdcChsPrescriptionRow4.OutPrice = 0;
            this.mdcChsPrescriptionRow4.PriceCode = "";
            this.mdcChsPrescriptionRow4.RelationID = "";
            this.mdcChsPrescriptionRow4.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow4.TabIndex = 175;
            this.mdcChsPrescriptionRow4.Unit = "";
            this.mdcChsPrescriptionRow4.UnitCode = "";
            this.mdcChsPrescriptionRow4.UseWay = "";
            this.mdcChsPrescriptionRow4.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow4.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow4.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow4.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow4.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow3.InPrice = 0;
            this.mdcChsPrescriptionRow3.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow3.IsCheck = true;
            this.mdcChsPrescriptionRow3.Location = new System.Drawing.Point(10, 313);
            this.mdcChsPrescriptionRow3.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow3.MdcSum = 0F;
            this.mdcChsPrescriptionRow3.Name = "mdcChsPrescriptionRow3";
            this.mdcChsPrescriptionRow3.NameMdc = "";
            this.mdcChsPrescriptionRow3.OutPrice = 0;
            this.mdcChsPrescriptionRow3.PriceCode = "";
            this.mdcChsPrescriptionRow3.RelationID = "";
            this.mdcChsPrescriptionRow3.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow3.TabIndex = 174;
            this.mdcChsPrescriptionRow3.Unit = "";
            this.mdcChsPrescriptionRow3.UnitCode = "";
            this.mdcChsPrescriptionRow3.UseWay = "";
            this.mdcChsPrescriptionRow3.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow3.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow3.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow3.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow3.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow1.FoucUpContrl = this.txtChsTelephone;
            this.mdcChsPrescriptionRow1.ID = "";
            this.mdcChsPrescriptionRow1.InPrice = 0;
            this.mdcChsPrescriptionRow1.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow1.IsCheck = true;
            this.mdcChsPrescriptionRow1.Location = new System.Drawing.Point(10, 287);
            this.mdcChsPrescriptionRow1.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow1.MdcSum = 0F;
            this.mdcChsPrescriptionRow1.Name = "mdcChsPrescriptionRow1";
            this.mdcChsPrescriptionRow1.NameMdc = "";
            this.mdcChsPrescriptionRow1.OutPrice = 0;
            this.mdcChsPrescriptionRow1.PriceCode = "";
            this.mdcChsPrescriptionRow1.RelationID = "";
            this.mdcChsPrescriptionRow1.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow1.TabIndex = 172;
            this.mdcChsPrescriptionRow1.Unit = "";
            this.mdcChsPrescriptionRow1.UnitCode = "";
            this.mdcChsPrescriptionRow1.UseWay = "";
            this.mdcChsPrescriptionRow1.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow1.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow1.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow1.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow1.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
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
            this.mdcChsPrescriptionRow2.InPrice = 0;
            this.mdcChsPrescriptionRow2.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcChsPrescriptionRow2.IsCheck = true;
            this.mdcChsPrescriptionRow2.Location = new System.Drawing.Point(252, 287);
            this.mdcChsPrescriptionRow2.MdcCostSum = 0F;
            this.mdcChsPrescriptionRow2.MdcSum = 0F;
            this.mdcChsPrescriptionRow2.Name = "mdcChsPrescriptionRow2";
            this.mdcChsPrescriptionRow2.NameMdc = "";
            this.mdcChsPrescriptionRow2.OutPrice = 0;
            this.mdcChsPrescriptionRow2.PriceCode = "";
            this.mdcChsPrescriptionRow2.RelationID = "";
            this.mdcChsPrescriptionRow2.Size = new System.Drawing.Size(230, 22);
            this.mdcChsPrescriptionRow2.TabIndex = 173;
            this.mdcChsPrescriptionRow2.Unit = "";
            this.mdcChsPrescriptionRow2.UnitCode = "";
            this.mdcChsPrescriptionRow2.UseWay = "";
            this.mdcChsPrescriptionRow2.Enter += new System.EventHandler(this.mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionRow2.MdcEntering += new CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow.MdcEventHandler(this.mdcChsPrescriptionRow22_MdcEntering);
            this.mdcChsPrescriptionRow2.ClearingText += new System.EventHandler(this.mdcChsPrescriptionRow_ClearingText);
            this.mdcChsPrescriptionRow2.Leave += new System.EventHandler(this.mdcChsPrescriptionRow_Leave);
            this.mdcChsPrescriptionRow2.MdcValidated += new System.EventHandler(this.mdcChsPrescriptionRow22_MdcValidated);
            // 
            // pagePrescription2
            // 
            this.pagePrescription2.CurrentPrescriptionID = "";
            this.pagePrescription2.IsMedicalRecord = true;
            this.pagePrescription2.Location = new System.Drawing.Point(266, 227);
            this.pagePrescription2.Name = "pagePrescription2";
            this.pagePrescription2.PageCount = 0;
            this.pagePrescription2.PageType = 'Z';
            this.pagePrescription2.Size = new System.Drawing.Size(215, 30);
            this.pagePrescription2.TabIndex = 213;
            this.pagePrescription2.Visible = false;
            // 
            // txtChsWeight
            // 
            this.txtChsWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsWeight.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsWeight.Location = new System.Drawing.Point(416, 81);
            this.txtChsWeight.MaxLength = 3;
            this.txtChsWeight.Name = "txtChsWeight";
            this.txtChsWeight.Size = new System.Drawing.Size(26, 21);
            this.txtChsWeight.TabIndex = 171;
            this.txtChsWeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsWeight_KeyDown);
            // 
            // txtChsAge
            // 
            this.txtChsAge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChsAge.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsAge.Location = new System.Drawing.Point(316, 81);
            this.txtChsAge.MaxLength = 3;
            this.txtChsAge.Name = "txtChsAge";
            this.txtChsAge.Size = new System.Drawing.Size(26, 21);
            this.txtChsAge.TabIndex = 170;
            this.txtChsAge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsAge_KeyDown);
            // 
            // MdcChsPrescriptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.effectiveDate);
            this.Controls.Add(this.lblPatientID);
            this.Controls.Add(this.lblMRCHS);
            this.Controls.Add(this.mdcChsPrescriptionRow36);
            this.Controls.Add(this.mdcChsPrescriptionRow35);
            this.Controls.Add(this.mdcChsPrescriptionRow34);
            this.Controls.Add(this.mdcChsPrescriptionRow33);
            this.Controls.Add(this.mdcChsPrescriptionRow32);
            this.Controls.Add(this.mdcChsPrescriptionRow31);
            this.Controls.Add(this.txtChsTelephone);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.btnDeleteChs);
            this.Controls.Add(this.btnAddChs);
            this.Controls.Add(this.pagePrescription2);
            this.Controls.Add(this.cboChsNation);
            this.Controls.Add(this.mdcChsPrescriptionRow30);
            this.Controls.Add(this.mdcChsPrescriptionRow29);
            this.Controls.Add(this.mdcChsPrescriptionRow28);
            this.Controls.Add(this.mdcChsPrescriptionRow27);
            this.Controls.Add(this.mdcChsPrescriptionRow26);
            this.Controls.Add(this.mdcChsPrescriptionRow25);
            this.Controls.Add(this.mdcChsPrescriptionRow24);
            this.Controls.Add(this.mdcChsPrescriptionRow23);
            this.Controls.Add(this.txtMdcChsChsCode);
            this.Controls.Add(this.cboMdcChsChsCode);
            this.Controls.Add(this.lblMdcChsChsCodeMsg);
            this.Controls.Add(this.lblChsCost);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtChsCodeFormulae);
            this.Controls.Add(this.lblChsCode);
            this.Controls.Add(this.cboChsCodeFormulae);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.numAmount);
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
            this.Controls.Add(this.txtChsWeight);
            this.Controls.Add(this.txtChsAge);
            this.Controls.Add(this.txtChsClinicalDiagnosis);
            this.Controls.Add(this.cboChsSubject);
            this.Controls.Add(this.txtChsMemo);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.txtChsSendDruggist);
            this.Controls.Add(this.txtChsSum);
            this.Controls.Add(this.txtChsCheckDruggist);
            this.Controls.Add(this.txtChsExamineDoctor);
            this.Controls.Add(this.txtChsAllocationDruggist);
            this.Controls.Add(this.txtChsPrescriptionDoctor);
            this.Controls.Add(this.txtChsPatientNo);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.label46);
            this.Controls.Add(this.txtChsPersonNo);
            this.Controls.Add(this.dtpChsPrescriptionDate);
            this.Controls.Add(this.label47);
            this.Controls.Add(this.label48);
            this.Controls.Add(this.txtChsAddress);
            this.Controls.Add(this.label49);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.cboChsAgeUnit);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.cboChsSex);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.txtChsName);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.txtChsHealthyID);
            this.Controls.Add(this.cboChsPrescriptionType);
            this.Controls.Add(this.lblChsID);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.cboChsPayType);
            this.Controls.Add(this.label58);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.label59);
            this.Location = new System.Drawing.Point(20, 0);
            this.Name = "MdcChsPrescriptionView";
            this.Size = new System.Drawing.Size(491, 883);
            this.Resize += new System.EventHandler(MdcChsPrescriptionView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.numAmount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Created with the components container, so it is disposed together with that container.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;

        private System.Windows.Forms.TextBox txtChsMemo;
        private System.Windows.Forms.TextBox txtChsName;
        private System.Windows.Forms.TextBox txtChsTelephone;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnDeleteChs;
        private System.Windows.Forms.Button btnAddChs;
        private System.Windows.Forms.ComboBox cboChsNation;
        /// <summary>
        /// Uppercase-only with the IME disabled, and placed almost exactly over cboMdcChsChsCode.
        /// It is added to Controls first, so it sits above the combo box in z-order.
        /// </summary>
        private System.Windows.Forms.TextBox txtMdcChsChsCode;
        private System.Windows.Forms.ComboBox cboMdcChsChsCode;
        private System.Windows.Forms.Label lblMdcChsChsCodeMsg;
        /// <summary>
        /// Starts hidden with the text "0".
        /// </summary>
        private System.Windows.Forms.Label lblChsCost;
        /// <summary>
        /// Overlaps cboChsCodeFormulae at nearly the same point. It is added to Controls before the
        /// combo box, so it draws on top.
        /// </summary>
        private System.Windows.Forms.TextBox txtChsCodeFormulae;
        private System.Windows.Forms.Label lblChsCode;
        /// <summary>
        /// DropDownList style, so only listed formulas can be picked. IntegralHeight is off so the
        /// 280-pixel DropDownHeight is kept exactly.
        /// </summary>
        private System.Windows.Forms.ComboBox cboChsCodeFormulae;
        private System.Windows.Forms.Label label31;
        /// <summary>
        /// Minimum is 1 and the starting Value is 2. The decimal(int[]) form stores these as
        /// lo/mid/hi/flags words, with {1,0,0,0} meaning 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numAmount;
        private System.Windows.Forms.TextBox txtChsClinicalDiagnosis;
        private System.Windows.Forms.ComboBox cboChsSubject;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtChsSendDruggist;
        private System.Windows.Forms.TextBox txtChsSum;
        private System.Windows.Forms.TextBox txtChsCheckDruggist;
        private System.Windows.Forms.TextBox txtChsExamineDoctor;
        private System.Windows.Forms.TextBox txtChsAllocationDruggist;
        private System.Windows.Forms.TextBox txtChsPrescriptionDoctor;
        private System.Windows.Forms.TextBox txtChsPatientNo;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtChsPersonNo;
        private System.Windows.Forms.DateTimePicker dtpChsPrescriptionDate;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtChsAddress;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        /// <summary>
        /// The first item is a single space, which gives a blank choice in a list that allows no
        /// free text.
        /// </summary>
        private System.Windows.Forms.ComboBox cboChsAgeUnit;
        private System.Windows.Forms.Label label52;
        /// <summary>
        /// The blank choice is the third item here, not the first as in cboChsAgeUnit.
        /// </summary>
        private System.Windows.Forms.ComboBox cboChsSex;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox txtChsHealthyID;
        private System.Windows.Forms.ComboBox cboChsPrescriptionType;
        private System.Windows.Forms.Label lblChsID;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.ComboBox cboChsPayType;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label lblMRCHS;
        /// <summary>
        /// The rows form a two-column grid with odd numbers at x=10 and even numbers at x=252. Each
        /// row is 230×22, rising from y=287 (rows 1–2) to y=734 (rows 35–36). The Enter target of
        /// each row is the next number, and row 36 wraps back to txtChsName. Down from rows 35 and
        /// 36 goes to txtChsMemo.
        /// </summary>
        private MdcChsPrescriptionRow mdcChsPrescriptionRow36;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow35;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow34;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow33;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow31;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow32;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow30;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow29;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow28;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow27;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow25;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow26;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow24;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow23;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow21;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow22;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow20;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow19;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow17;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow18;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow16;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow15;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow13;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow14;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow12;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow11;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow9;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow10;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow8;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow7;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow5;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow6;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow4;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow3;
        /// <summary>
        /// Up from this first row leaves the grid for txtChsTelephone, while row 2 has no Up
        /// target.
        /// </summary>
        private MdcChsPrescriptionRow mdcChsPrescriptionRow1;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow2;
        /// <summary>
        /// Starts hidden, with PageType 'Z', PageCount 0 and IsMedicalRecord set.
        /// </summary>
        private PagePrescription pagePrescription2;
        /// <summary>
        /// Limited to three characters with the IME disabled; the same applies to txtChsAge.
        /// </summary>
        private NumberTextBox txtChsWeight;
        private NumberTextBox txtChsAge;
        /// <summary>
        /// Hidden and initially empty.
        /// </summary>
        private System.Windows.Forms.Label lblPatientID;
        private System.Windows.Forms.Label label1;
        private EffectiveDate effectiveDate;


    }
}
