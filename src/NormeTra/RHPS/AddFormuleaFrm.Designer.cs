namespace NormeTra.RHPS
{
    partial class AddFormuleaFrm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddFormuleaFrm));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtClinicalDiagnosis = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.pnlRP = new System.Windows.Forms.Panel();
            this.mdcPrescriptionRow9 = new NormeTra.RHPS.Ctrl.MdcPrescriptionRow();
            this.mdcPrescriptionRow8 = new NormeTra.RHPS.Ctrl.MdcPrescriptionRow();
            this.mdcPrescriptionRow7 = new NormeTra.RHPS.Ctrl.MdcPrescriptionRow();
            this.mdcPrescriptionRow6 = new NormeTra.RHPS.Ctrl.MdcPrescriptionRow();
            this.mdcPrescriptionRow5 = new NormeTra.RHPS.Ctrl.MdcPrescriptionRow();
            this.mdcPrescriptionRow4 = new NormeTra.RHPS.Ctrl.MdcPrescriptionRow();
            this.mdcPrescriptionRow3 = new NormeTra.RHPS.Ctrl.MdcPrescriptionRow();
            this.mdcPrescriptionRow2 = new NormeTra.RHPS.Ctrl.MdcPrescriptionRow();
            this.mdcPrescriptionRow1 = new NormeTra.RHPS.Ctrl.MdcPrescriptionRow();
            this.tvwFormulae = new System.Windows.Forms.TreeView();
            this.imgFormulae = new System.Windows.Forms.ImageList(this.components);
            this.lblDirFormulea = new System.Windows.Forms.Label();
            this.lblDirFormuleaID = new System.Windows.Forms.Label();
            this.lblFormulaeID = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlRP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(339, 469);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 38);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(437, 469);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 38);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(314, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "名称";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(350, 45);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(192, 21);
            this.txtName.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(291, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "临床诊断";
            // 
            // txtClinicalDiagnosis
            // 
            this.txtClinicalDiagnosis.Location = new System.Drawing.Point(350, 73);
            this.txtClinicalDiagnosis.Name = "txtClinicalDiagnosis";
            this.txtClinicalDiagnosis.Size = new System.Drawing.Size(192, 21);
            this.txtClinicalDiagnosis.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(279, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "处方库目录";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(315, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "备注";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(349, 104);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(193, 60);
            this.txtRemark.TabIndex = 9;
            // 
            // pnlRP
            // 
            this.pnlRP.BackColor = System.Drawing.Color.White;
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow9);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow8);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow7);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow6);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow5);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow4);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow3);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow2);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow1);
            this.pnlRP.Location = new System.Drawing.Point(10, 181);
            this.pnlRP.Name = "pnlRP";
            this.pnlRP.Size = new System.Drawing.Size(549, 282);
            this.pnlRP.TabIndex = 11;
            // 
            // mdcPrescriptionRow9
            // 
            this.mdcPrescriptionRow9.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow9.Count = "";
            this.mdcPrescriptionRow9.CurCount = 0F;
            this.mdcPrescriptionRow9.FoucDownContrl = null;
            this.mdcPrescriptionRow9.FoucEnterContrl = null;
            this.mdcPrescriptionRow9.FoucLeftContrl = null;
            this.mdcPrescriptionRow9.FoucRightContrl = null;
            this.mdcPrescriptionRow9.FoucUpContrl = this.mdcPrescriptionRow8;
            this.mdcPrescriptionRow9.ID = "";
            this.mdcPrescriptionRow9.InPrice = 0F;
            this.mdcPrescriptionRow9.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow9.IsCheck = true;
            this.mdcPrescriptionRow9.IsCheckPack = null;
            this.mdcPrescriptionRow9.Location = new System.Drawing.Point(6, 236);
            this.mdcPrescriptionRow9.MdcCostSum = 0F;
            this.mdcPrescriptionRow9.MdcSum = 0F;
            this.mdcPrescriptionRow9.MedicalInsuranceID = null;
            this.mdcPrescriptionRow9.Name = "mdcPrescriptionRow9";
            this.mdcPrescriptionRow9.NameMdc = "";
            this.mdcPrescriptionRow9.OutPrice = 0F;
            this.mdcPrescriptionRow9.PriceCode = "";
            this.mdcPrescriptionRow9.RelationID = "";
            this.mdcPrescriptionRow9.Size = new System.Drawing.Size(538, 23);
            this.mdcPrescriptionRow9.SkinTest = "";
            this.mdcPrescriptionRow9.Standards = "";
            this.mdcPrescriptionRow9.TabIndex = 18;
            this.mdcPrescriptionRow9.TempPrice = 0F;
            this.mdcPrescriptionRow9.Unit = "";
            this.mdcPrescriptionRow9.UnitCode = "";
            this.mdcPrescriptionRow9.UseWay = "";
            this.mdcPrescriptionRow9.YBPrice = 0F;
            // 
            // mdcPrescriptionRow8
            // 
            this.mdcPrescriptionRow8.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow8.Count = "";
            this.mdcPrescriptionRow8.CurCount = 0F;
            this.mdcPrescriptionRow8.FoucDownContrl = this.mdcPrescriptionRow9;
            this.mdcPrescriptionRow8.FoucEnterContrl = this.mdcPrescriptionRow9;
            this.mdcPrescriptionRow8.FoucLeftContrl = null;
            this.mdcPrescriptionRow8.FoucRightContrl = null;
            this.mdcPrescriptionRow8.FoucUpContrl = this.mdcPrescriptionRow7;
            this.mdcPrescriptionRow8.ID = "";
            this.mdcPrescriptionRow8.InPrice = 0F;
            this.mdcPrescriptionRow8.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow8.IsCheck = true;
            this.mdcPrescriptionRow8.IsCheckPack = null;
            this.mdcPrescriptionRow8.Location = new System.Drawing.Point(6, 208);
            this.mdcPrescriptionRow8.MdcCostSum = 0F;
            this.mdcPrescriptionRow8.MdcSum = 0F;
            this.mdcPrescriptionRow8.MedicalInsuranceID = null;
            this.mdcPrescriptionRow8.Name = "mdcPrescriptionRow8";
            this.mdcPrescriptionRow8.NameMdc = "";
            this.mdcPrescriptionRow8.OutPrice = 0F;
            this.mdcPrescriptionRow8.PriceCode = "";
            this.mdcPrescriptionRow8.RelationID = "";
            this.mdcPrescriptionRow8.Size = new System.Drawing.Size(538, 23);
            this.mdcPrescriptionRow8.SkinTest = "";
            this.mdcPrescriptionRow8.Standards = "";
            this.mdcPrescriptionRow8.TabIndex = 17;
            this.mdcPrescriptionRow8.TempPrice = 0F;
            this.mdcPrescriptionRow8.Unit = "";
            this.mdcPrescriptionRow8.UnitCode = "";
            this.mdcPrescriptionRow8.UseWay = "";
            this.mdcPrescriptionRow8.YBPrice = 0F;
            // 
            // mdcPrescriptionRow7
            // 
            this.mdcPrescriptionRow7.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow7.Count = "";
            this.mdcPrescriptionRow7.CurCount = 0F;
            this.mdcPrescriptionRow7.FoucDownContrl = this.mdcPrescriptionRow8;
            this.mdcPrescriptionRow7.FoucEnterContrl = this.mdcPrescriptionRow8;
            this.mdcPrescriptionRow7.FoucLeftContrl = null;
            this.mdcPrescriptionRow7.FoucRightContrl = null;
            this.mdcPrescriptionRow7.FoucUpContrl = this.mdcPrescriptionRow6;
            this.mdcPrescriptionRow7.ID = "";
            this.mdcPrescriptionRow7.InPrice = 0F;
            this.mdcPrescriptionRow7.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow7.IsCheck = true;
            this.mdcPrescriptionRow7.IsCheckPack = null;
            this.mdcPrescriptionRow7.Location = new System.Drawing.Point(6, 180);
            this.mdcPrescriptionRow7.MdcCostSum = 0F;
            this.mdcPrescriptionRow7.MdcSum = 0F;
            this.mdcPrescriptionRow7.MedicalInsuranceID = null;
            this.mdcPrescriptionRow7.Name = "mdcPrescriptionRow7";
            this.mdcPrescriptionRow7.NameMdc = "";
            this.mdcPrescriptionRow7.OutPrice = 0F;
            this.mdcPrescriptionRow7.PriceCode = "";
            this.mdcPrescriptionRow7.RelationID = "";
            this.mdcPrescriptionRow7.Size = new System.Drawing.Size(538, 23);
            this.mdcPrescriptionRow7.SkinTest = "";
            this.mdcPrescriptionRow7.Standards = "";
            this.mdcPrescriptionRow7.TabIndex = 16;
            this.mdcPrescriptionRow7.TempPrice = 0F;
            this.mdcPrescriptionRow7.Unit = "";
            this.mdcPrescriptionRow7.UnitCode = "";
            this.mdcPrescriptionRow7.UseWay = "";
            this.mdcPrescriptionRow7.YBPrice = 0F;
            // 
            // mdcPrescriptionRow6
            // 
            this.mdcPrescriptionRow6.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow6.Count = "";
            this.mdcPrescriptionRow6.CurCount = 0F;
            this.mdcPrescriptionRow6.FoucDownContrl = this.mdcPrescriptionRow7;
            this.mdcPrescriptionRow6.FoucEnterContrl = this.mdcPrescriptionRow7;
            this.mdcPrescriptionRow6.FoucLeftContrl = null;
            this.mdcPrescriptionRow6.FoucRightContrl = null;
            this.mdcPrescriptionRow6.FoucUpContrl = this.mdcPrescriptionRow5;
            this.mdcPrescriptionRow6.ID = "";
            this.mdcPrescriptionRow6.InPrice = 0F;
            this.mdcPrescriptionRow6.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow6.IsCheck = true;
            this.mdcPrescriptionRow6.IsCheckPack = null;
            this.mdcPrescriptionRow6.Location = new System.Drawing.Point(6, 152);
            this.mdcPrescriptionRow6.MdcCostSum = 0F;
            this.mdcPrescriptionRow6.MdcSum = 0F;
            this.mdcPrescriptionRow6.MedicalInsuranceID = null;
            this.mdcPrescriptionRow6.Name = "mdcPrescriptionRow6";
            this.mdcPrescriptionRow6.NameMdc = "";
            this.mdcPrescriptionRow6.OutPrice = 0F;
            this.mdcPrescriptionRow6.PriceCode = "";
            this.mdcPrescriptionRow6.RelationID = "";
            this.mdcPrescriptionRow6.Size = new System.Drawing.Size(538, 23);
            this.mdcPrescriptionRow6.SkinTest = "";
            this.mdcPrescriptionRow6.Standards = "";
            this.mdcPrescriptionRow6.TabIndex = 15;
            this.mdcPrescriptionRow6.TempPrice = 0F;
            this.mdcPrescriptionRow6.Unit = "";
            this.mdcPrescriptionRow6.UnitCode = "";
            this.mdcPrescriptionRow6.UseWay = "";
            this.mdcPrescriptionRow6.YBPrice = 0F;
            // 
            // mdcPrescriptionRow5
            // 
            this.mdcPrescriptionRow5.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow5.Count = "";
            this.mdcPrescriptionRow5.CurCount = 0F;
            this.mdcPrescriptionRow5.FoucDownContrl = this.mdcPrescriptionRow6;
            this.mdcPrescriptionRow5.FoucEnterContrl = this.mdcPrescriptionRow6;
            this.mdcPrescriptionRow5.FoucLeftContrl = null;
            this.mdcPrescriptionRow5.FoucRightContrl = null;
            this.mdcPrescriptionRow5.FoucUpContrl = this.mdcPrescriptionRow4;
            this.mdcPrescriptionRow5.ID = "";
            this.mdcPrescriptionRow5.InPrice = 0F;
            this.mdcPrescriptionRow5.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow5.IsCheck = true;
            this.mdcPrescriptionRow5.IsCheckPack = null;
            this.mdcPrescriptionRow5.Location = new System.Drawing.Point(6, 124);
            this.mdcPrescriptionRow5.MdcCostSum = 0F;
            this.mdcPrescriptionRow5.MdcSum = 0F;
            this.mdcPrescriptionRow5.MedicalInsuranceID = null;
            this.mdcPrescriptionRow5.Name = "mdcPrescriptionRow5";
            this.mdcPrescriptionRow5.NameMdc = "";
            this.mdcPrescriptionRow5.OutPrice = 0F;
            this.mdcPrescriptionRow5.PriceCode = "";
            this.mdcPrescriptionRow5.RelationID = "";
            this.mdcPrescriptionRow5.Size = new System.Drawing.Size(538, 23);
            this.mdcPrescriptionRow5.SkinTest = "";
            this.mdcPrescriptionRow5.Standards = "";
            this.mdcPrescriptionRow5.TabIndex = 14;
            this.mdcPrescriptionRow5.TempPrice = 0F;
            this.mdcPrescriptionRow5.Unit = "";
            this.mdcPrescriptionRow5.UnitCode = "";
            this.mdcPrescriptionRow5.UseWay = "";
            this.mdcPrescriptionRow5.YBPrice = 0F;
            // 
            // mdcPrescriptionRow4
            // 
            this.mdcPrescriptionRow4.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow4.Count = "";
            this.mdcPrescriptionRow4.CurCount = 0F;
            this.mdcPrescriptionRow4.FoucDownContrl = this.mdcPrescriptionRow5;
            this.mdcPrescriptionRow4.FoucEnterContrl = this.mdcPrescriptionRow5;
            this.mdcPrescriptionRow4.FoucLeftContrl = null;
            this.mdcPrescriptionRow4.FoucRightContrl = null;
            this.mdcPrescriptionRow4.FoucUpContrl = this.mdcPrescriptionRow3;
            this.mdcPrescriptionRow4.ID = "";
            this.mdcPrescriptionRow4.InPrice = 0F;
            this.mdcPrescriptionRow4.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow4.IsCheck = true;
            this.mdcPrescriptionRow4.IsCheckPack = null;
            this.mdcPrescriptionRow4.Location = new System.Drawing.Point(6, 96);
            this.mdcPrescriptionRow4.MdcCostSum = 0F;
            this.mdcPrescriptionRow4.MdcSum = 0F;
            this.mdcPrescriptionRow4.MedicalInsuranceID = null;
            this.mdcPrescriptionRow4.Name = "mdcPrescriptionRow4";
            this.mdcPrescriptionRow4.NameMdc = "";
            this.mdcPrescriptionRow4.OutPrice = 0F;
            this.mdcPrescriptionRow4.PriceCode = "";
            this.mdcPrescriptionRow4.RelationID = "";
            this.mdcPrescriptionRow4.Size = new System.Drawing.Size(538, 23);
            this.mdcPrescriptionRow4.SkinTest = "";
            this.mdcPrescriptionRow4.Standards = "";
            this.mdcPrescriptionRow4.TabIndex = 13;
            this.mdcPrescriptionRow4.TempPrice = 0F;
            this.mdcPrescriptionRow4.Unit = "";
            this.mdcPrescriptionRow4.UnitCode = "";
            this.mdcPrescriptionRow4.UseWay = "";
            this.mdcPrescriptionRow4.YBPrice = 0F;
            // 
            // mdcPrescriptionRow3
            // 
            this.mdcPrescriptionRow3.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow3.Count = "";
            this.mdcPrescriptionRow3.CurCount = 0F;
            this.mdcPrescriptionRow3.FoucDownContrl = this.mdcPrescriptionRow4;
            this.mdcPrescriptionRow3.FoucEnterContrl = this.mdcPrescriptionRow4;
            this.mdcPrescriptionRow3.FoucLeftContrl = null;
            this.mdcPrescriptionRow3.FoucRightContrl = null;
            this.mdcPrescriptionRow3.FoucUpContrl = this.mdcPrescriptionRow2;
            this.mdcPrescriptionRow3.ID = "";
            this.mdcPrescriptionRow3.InPrice = 0F;
            this.mdcPrescriptionRow3.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow3.IsCheck = true;
            this.mdcPrescriptionRow3.IsCheckPack = null;
            this.mdcPrescriptionRow3.Location = new System.Drawing.Point(6, 68);
            this.mdcPrescriptionRow3.MdcCostSum = 0F;
            this.mdcPrescriptionRow3.MdcSum = 0F;
            this.mdcPrescriptionRow3.MedicalInsuranceID = null;
            this.mdcPrescriptionRow3.Name = "mdcPrescriptionRow3";
            this.mdcPrescriptionRow3.NameMdc = "";
            this.mdcPrescriptionRow3.OutPrice = 0F;
            this.mdcPrescriptionRow3.PriceCode = "";
            this.mdcPrescriptionRow3.RelationID = "";
            this.mdcPrescriptionRow3.Size = new System.Drawing.Size(538, 23);
            this.mdcPrescriptionRow3.SkinTest = "";
            this.mdcPrescriptionRow3.Standards = "";
            this.mdcPrescriptionRow3.TabIndex = 12;
            this.mdcPrescriptionRow3.TempPrice = 0F;
            this.mdcPrescriptionRow3.Unit = "";
            this.mdcPrescriptionRow3.UnitCode = "";
            this.mdcPrescriptionRow3.UseWay = "";
            this.mdcPrescriptionRow3.YBPrice = 0F;
            // 
            // mdcPrescriptionRow2
            // 
            this.mdcPrescriptionRow2.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow2.Count = "";
            this.mdcPrescriptionRow2.CurCount = 0F;
            this.mdcPrescriptionRow2.FoucDownContrl = this.mdcPrescriptionRow3;
            this.mdcPrescriptionRow2.FoucEnterContrl = this.mdcPrescriptionRow3;
            this.mdcPrescriptionRow2.FoucLeftContrl = null;
            this.mdcPrescriptionRow2.FoucRightContrl = null;
            this.mdcPrescriptionRow2.FoucUpContrl = this.mdcPrescriptionRow1;
            this.mdcPrescriptionRow2.ID = "";
            this.mdcPrescriptionRow2.InPrice = 0F;
            this.mdcPrescriptionRow2.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow2.IsCheck = true;
            this.mdcPrescriptionRow2.IsCheckPack = null;
            this.mdcPrescriptionRow2.Location = new System.Drawing.Point(6, 40);
            this.mdcPrescriptionRow2.MdcCostSum = 0F;
            this.mdcPrescriptionRow2.MdcSum = 0F;
            this.mdcPrescriptionRow2.MedicalInsuranceID = null;
            this.mdcPrescriptionRow2.Name = "mdcPrescriptionRow2";
            this.mdcPrescriptionRow2.NameMdc = "";
            this.mdcPrescriptionRow2.OutPrice = 0F;
            this.mdcPrescriptionRow2.PriceCode = "";
            this.mdcPrescriptionRow2.RelationID = "";
            this.mdcPrescriptionRow2.Size = new System.Drawing.Size(538, 23);
            this.mdcPrescriptionRow2.SkinTest = "";
            this.mdcPrescriptionRow2.Standards = "";
            this.mdcPrescriptionRow2.TabIndex = 11;
            this.mdcPrescriptionRow2.TempPrice = 0F;
            this.mdcPrescriptionRow2.Unit = "";
            this.mdcPrescriptionRow2.UnitCode = "";
            this.mdcPrescriptionRow2.UseWay = "";
            this.mdcPrescriptionRow2.YBPrice = 0F;
            // 
            // mdcPrescriptionRow1
            // 
            this.mdcPrescriptionRow1.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow1.Count = "";
            this.mdcPrescriptionRow1.CurCount = 0F;
            this.mdcPrescriptionRow1.FoucDownContrl = this.mdcPrescriptionRow2;
            this.mdcPrescriptionRow1.FoucEnterContrl = this.mdcPrescriptionRow2;
            this.mdcPrescriptionRow1.FoucLeftContrl = null;
            this.mdcPrescriptionRow1.FoucRightContrl = null;
            this.mdcPrescriptionRow1.FoucUpContrl = null;
            this.mdcPrescriptionRow1.ID = "";
            this.mdcPrescriptionRow1.InPrice = 0F;
            this.mdcPrescriptionRow1.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow1.IsCheck = true;
            this.mdcPrescriptionRow1.IsCheckPack = null;
            this.mdcPrescriptionRow1.Location = new System.Drawing.Point(6, 12);
            this.mdcPrescriptionRow1.MdcCostSum = 0F;
            this.mdcPrescriptionRow1.MdcSum = 0F;
            this.mdcPrescriptionRow1.MedicalInsuranceID = null;
            this.mdcPrescriptionRow1.Name = "mdcPrescriptionRow1";
            this.mdcPrescriptionRow1.NameMdc = "";
            this.mdcPrescriptionRow1.OutPrice = 0F;
            this.mdcPrescriptionRow1.PriceCode = "";
            this.mdcPrescriptionRow1.RelationID = "";
            this.mdcPrescriptionRow1.Size = new System.Drawing.Size(538, 23);
            this.mdcPrescriptionRow1.SkinTest = "";
            this.mdcPrescriptionRow1.Standards = "";
            this.mdcPrescriptionRow1.TabIndex = 10;
            this.mdcPrescriptionRow1.TempPrice = 0F;
            this.mdcPrescriptionRow1.Unit = "";
            this.mdcPrescriptionRow1.UnitCode = "";
            this.mdcPrescriptionRow1.UseWay = "";
            this.mdcPrescriptionRow1.YBPrice = 0F;
            // 
            // tvwFormulae
            // 
            this.tvwFormulae.ImageIndex = 0;
            this.tvwFormulae.ImageList = this.imgFormulae;
            this.tvwFormulae.Location = new System.Drawing.Point(10, 9);
            this.tvwFormulae.Name = "tvwFormulae";
            this.tvwFormulae.SelectedImageKey = "Selected.ico";
            this.tvwFormulae.Size = new System.Drawing.Size(240, 151);
            this.tvwFormulae.TabIndex = 12;
            this.tvwFormulae.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvwFormulae_AfterCollapse);
            this.tvwFormulae.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvwFormulae_AfterExpand);
            this.tvwFormulae.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwFormulae_AfterSelect);
            // 
            // imgFormulae
            // 
            this.imgFormulae.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgFormulae.ImageStream")));
            this.imgFormulae.TransparentColor = System.Drawing.Color.Transparent;
            this.imgFormulae.Images.SetKeyName(0, "Selected.ico");
            this.imgFormulae.Images.SetKeyName(1, "Adress.ico");
            this.imgFormulae.Images.SetKeyName(2, "CLSDFOLD.ICO");
            this.imgFormulae.Images.SetKeyName(3, "OPENFOLD.ICO");
            this.imgFormulae.Images.SetKeyName(4, "Shell32 063.ico");
            this.imgFormulae.Images.SetKeyName(5, "list.ico");
            // 
            // lblDirFormulea
            // 
            this.lblDirFormulea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDirFormulea.Location = new System.Drawing.Point(351, 9);
            this.lblDirFormulea.Name = "lblDirFormulea";
            this.lblDirFormulea.Size = new System.Drawing.Size(191, 23);
            this.lblDirFormulea.TabIndex = 13;
            // 
            // lblDirFormuleaID
            // 
            this.lblDirFormuleaID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDirFormuleaID.Location = new System.Drawing.Point(256, 37);
            this.lblDirFormuleaID.Name = "lblDirFormuleaID";
            this.lblDirFormuleaID.Size = new System.Drawing.Size(52, 23);
            this.lblDirFormuleaID.TabIndex = 14;
            this.lblDirFormuleaID.Visible = false;
            // 
            // lblFormulaeID
            // 
            this.lblFormulaeID.AutoSize = true;
            this.lblFormulaeID.Location = new System.Drawing.Point(256, 64);
            this.lblFormulaeID.Name = "lblFormulaeID";
            this.lblFormulaeID.Size = new System.Drawing.Size(11, 12);
            this.lblFormulaeID.TabIndex = 15;
            this.lblFormulaeID.Text = "0";
            this.lblFormulaeID.Visible = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // AddFormuleaFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 516);
            this.Controls.Add(this.lblFormulaeID);
            this.Controls.Add(this.lblDirFormuleaID);
            this.Controls.Add(this.lblDirFormulea);
            this.Controls.Add(this.tvwFormulae);
            this.Controls.Add(this.pnlRP);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtClinicalDiagnosis);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddFormuleaFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加到处方库";
            this.Load += new System.EventHandler(this.AddFormuleaFrm_Load);
            this.pnlRP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtClinicalDiagnosis;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRemark;
        private NormeTra.RHPS.Ctrl.MdcPrescriptionRow mdcPrescriptionRow1;
        private System.Windows.Forms.Panel pnlRP;
        private NormeTra.RHPS.Ctrl.MdcPrescriptionRow mdcPrescriptionRow9;
        private NormeTra.RHPS.Ctrl.MdcPrescriptionRow mdcPrescriptionRow8;
        private NormeTra.RHPS.Ctrl.MdcPrescriptionRow mdcPrescriptionRow7;
        private NormeTra.RHPS.Ctrl.MdcPrescriptionRow mdcPrescriptionRow6;
        private NormeTra.RHPS.Ctrl.MdcPrescriptionRow mdcPrescriptionRow5;
        private NormeTra.RHPS.Ctrl.MdcPrescriptionRow mdcPrescriptionRow4;
        private NormeTra.RHPS.Ctrl.MdcPrescriptionRow mdcPrescriptionRow3;
        private NormeTra.RHPS.Ctrl.MdcPrescriptionRow mdcPrescriptionRow2;
        private System.Windows.Forms.TreeView tvwFormulae;
        private System.Windows.Forms.ImageList imgFormulae;
        private System.Windows.Forms.Label lblDirFormulea;
        private System.Windows.Forms.Label lblDirFormuleaID;
        private System.Windows.Forms.Label lblFormulaeID;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
