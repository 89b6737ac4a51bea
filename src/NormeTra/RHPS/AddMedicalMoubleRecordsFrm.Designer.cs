namespace NormeTra.RHPS
{
    partial class AddMedicalMoubleRecordsFrm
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMedicalMoubleRecordsFrm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTherapeuticObservations = new System.Windows.Forms.TextBox();
            this.txtLaboratoryFindings = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtExplain = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPhysicalExamination = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtMenorrheaChildbearingHistory = new System.Windows.Forms.TextBox();
            this.lblMenorrheaChildbearing = new System.Windows.Forms.Label();
            this.txtFamillyHistory = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPersonalHistory = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPastHistory = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPresentIllnessHistory = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtChiefComplaint = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tvwDirMedical = new System.Windows.Forms.TreeView();
            this.imgFormulae = new System.Windows.Forms.ImageList(this.components);
            this.lblDirFormulea = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblFormulaeID = new System.Windows.Forms.Label();
            this.lblDirFormuleaID = new System.Windows.Forms.Label();
            this.txtClinicalDiagnosis = new NormeTra.RHPS.Ctrl.ComboxChsCode();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(305, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称：";
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.Location = new System.Drawing.Point(348, 43);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(253, 21);
            this.txtName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(281, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "临床诊断：";
            // 
            // txtTherapeuticObservations
            // 
            this.txtTherapeuticObservations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTherapeuticObservations.ForeColor = System.Drawing.Color.Navy;
            this.txtTherapeuticObservations.Location = new System.Drawing.Point(73, 482);
            this.txtTherapeuticObservations.Multiline = true;
            this.txtTherapeuticObservations.Name = "txtTherapeuticObservations";
            this.txtTherapeuticObservations.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTherapeuticObservations.Size = new System.Drawing.Size(530, 45);
            this.txtTherapeuticObservations.TabIndex = 248;
            // 
            // txtLaboratoryFindings
            // 
            this.txtLaboratoryFindings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLaboratoryFindings.ForeColor = System.Drawing.Color.Navy;
            this.txtLaboratoryFindings.Location = new System.Drawing.Point(73, 424);
            this.txtLaboratoryFindings.Multiline = true;
            this.txtLaboratoryFindings.Name = "txtLaboratoryFindings";
            this.txtLaboratoryFindings.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLaboratoryFindings.Size = new System.Drawing.Size(530, 51);
            this.txtLaboratoryFindings.TabIndex = 244;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(30, 534);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 252;
            this.label19.Text = "说明：";
            // 
            // txtExplain
            // 
            this.txtExplain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExplain.ForeColor = System.Drawing.Color.Navy;
            this.txtExplain.Location = new System.Drawing.Point(74, 534);
            this.txtExplain.Multiline = true;
            this.txtExplain.Name = "txtExplain";
            this.txtExplain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtExplain.Size = new System.Drawing.Size(529, 52);
            this.txtExplain.TabIndex = 251;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(7, 484);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 247;
            this.label16.Text = "治疗意见：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 429);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 243;
            this.label13.Text = "辅助检查：";
            // 
            // txtPhysicalExamination
            // 
            this.txtPhysicalExamination.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPhysicalExamination.ForeColor = System.Drawing.Color.Navy;
            this.txtPhysicalExamination.Location = new System.Drawing.Point(73, 344);
            this.txtPhysicalExamination.Multiline = true;
            this.txtPhysicalExamination.Name = "txtPhysicalExamination";
            this.txtPhysicalExamination.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPhysicalExamination.Size = new System.Drawing.Size(530, 74);
            this.txtPhysicalExamination.TabIndex = 242;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(7, 346);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 241;
            this.label12.Text = "体格检查：";
            // 
            // txtMenorrheaChildbearingHistory
            // 
            this.txtMenorrheaChildbearingHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMenorrheaChildbearingHistory.ForeColor = System.Drawing.Color.Navy;
            this.txtMenorrheaChildbearingHistory.Location = new System.Drawing.Point(73, 296);
            this.txtMenorrheaChildbearingHistory.Multiline = true;
            this.txtMenorrheaChildbearingHistory.Name = "txtMenorrheaChildbearingHistory";
            this.txtMenorrheaChildbearingHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMenorrheaChildbearingHistory.Size = new System.Drawing.Size(530, 42);
            this.txtMenorrheaChildbearingHistory.TabIndex = 240;
            // 
            // lblMenorrheaChildbearing
            // 
            this.lblMenorrheaChildbearing.Location = new System.Drawing.Point(18, 298);
            this.lblMenorrheaChildbearing.Name = "lblMenorrheaChildbearing";
            this.lblMenorrheaChildbearing.Size = new System.Drawing.Size(54, 40);
            this.lblMenorrheaChildbearing.TabIndex = 239;
            this.lblMenorrheaChildbearing.Text = "婚育史：";
            // 
            // txtFamillyHistory
            // 
            this.txtFamillyHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFamillyHistory.ForeColor = System.Drawing.Color.Navy;
            this.txtFamillyHistory.Location = new System.Drawing.Point(410, 256);
            this.txtFamillyHistory.Multiline = true;
            this.txtFamillyHistory.Name = "txtFamillyHistory";
            this.txtFamillyHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFamillyHistory.Size = new System.Drawing.Size(193, 34);
            this.txtFamillyHistory.TabIndex = 238;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(361, 258);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 237;
            this.label10.Text = "家族史：";
            // 
            // txtPersonalHistory
            // 
            this.txtPersonalHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPersonalHistory.ForeColor = System.Drawing.Color.Navy;
            this.txtPersonalHistory.Location = new System.Drawing.Point(72, 257);
            this.txtPersonalHistory.Multiline = true;
            this.txtPersonalHistory.Name = "txtPersonalHistory";
            this.txtPersonalHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPersonalHistory.Size = new System.Drawing.Size(221, 33);
            this.txtPersonalHistory.TabIndex = 236;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 260);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 235;
            this.label9.Text = "个人史：";
            // 
            // txtPastHistory
            // 
            this.txtPastHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPastHistory.ForeColor = System.Drawing.Color.Navy;
            this.txtPastHistory.Location = new System.Drawing.Point(72, 219);
            this.txtPastHistory.Multiline = true;
            this.txtPastHistory.Name = "txtPastHistory";
            this.txtPastHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPastHistory.Size = new System.Drawing.Size(531, 30);
            this.txtPastHistory.TabIndex = 234;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 219);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 233;
            this.label8.Text = "既往史：";
            // 
            // txtPresentIllnessHistory
            // 
            this.txtPresentIllnessHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPresentIllnessHistory.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPresentIllnessHistory.ForeColor = System.Drawing.Color.Navy;
            this.txtPresentIllnessHistory.Location = new System.Drawing.Point(72, 159);
            this.txtPresentIllnessHistory.Multiline = true;
            this.txtPresentIllnessHistory.Name = "txtPresentIllnessHistory";
            this.txtPresentIllnessHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPresentIllnessHistory.Size = new System.Drawing.Size(531, 52);
            this.txtPresentIllnessHistory.TabIndex = 232;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(306, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 231;
            this.label3.Text = "主诉：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtChiefComplaint
            // 
            this.txtChiefComplaint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChiefComplaint.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtChiefComplaint.ForeColor = System.Drawing.Color.Navy;
            this.txtChiefComplaint.Location = new System.Drawing.Point(349, 103);
            this.txtChiefComplaint.Multiline = true;
            this.txtChiefComplaint.Name = "txtChiefComplaint";
            this.txtChiefComplaint.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtChiefComplaint.Size = new System.Drawing.Size(254, 43);
            this.txtChiefComplaint.TabIndex = 230;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 159);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 255;
            this.label4.Text = "现病史：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(526, 610);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 38);
            this.btnCancel.TabIndex = 257;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(428, 610);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 38);
            this.btnSave.TabIndex = 256;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(7, 595);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(600, 3);
            this.groupBox1.TabIndex = 258;
            this.groupBox1.TabStop = false;
            // 
            // tvwDirMedical
            // 
            this.tvwDirMedical.ImageIndex = 0;
            this.tvwDirMedical.ImageList = this.imgFormulae;
            this.tvwDirMedical.Location = new System.Drawing.Point(9, 10);
            this.tvwDirMedical.Name = "tvwDirMedical";
            this.tvwDirMedical.SelectedImageKey = "Selected.ico";
            this.tvwDirMedical.Size = new System.Drawing.Size(240, 136);
            this.tvwDirMedical.TabIndex = 259;
            this.tvwDirMedical.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvwDirMedical_AfterCollapse);
            this.tvwDirMedical.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvwDirMedical_AfterExpand);
            this.tvwDirMedical.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwDirMedical_AfterSelect);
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
            this.lblDirFormulea.Location = new System.Drawing.Point(348, 10);
            this.lblDirFormulea.Name = "lblDirFormulea";
            this.lblDirFormulea.Size = new System.Drawing.Size(253, 23);
            this.lblDirFormulea.TabIndex = 261;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(268, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 260;
            this.label5.Text = "病历库目录：";
            // 
            // lblFormulaeID
            // 
            this.lblFormulaeID.AutoSize = true;
            this.lblFormulaeID.Location = new System.Drawing.Point(264, 136);
            this.lblFormulaeID.Name = "lblFormulaeID";
            this.lblFormulaeID.Size = new System.Drawing.Size(11, 12);
            this.lblFormulaeID.TabIndex = 263;
            this.lblFormulaeID.Text = "0";
            this.lblFormulaeID.Visible = false;
            // 
            // lblDirFormuleaID
            // 
            this.lblDirFormuleaID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDirFormuleaID.Location = new System.Drawing.Point(281, 125);
            this.lblDirFormuleaID.Name = "lblDirFormuleaID";
            this.lblDirFormuleaID.Size = new System.Drawing.Size(52, 23);
            this.lblDirFormuleaID.TabIndex = 262;
            this.lblDirFormuleaID.Visible = false;
            // 
            // txtClinicalDiagnosis
            // 
            this.txtClinicalDiagnosis.BackColor = System.Drawing.Color.White;
            this.txtClinicalDiagnosis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.txtClinicalDiagnosis.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.txtClinicalDiagnosis.FoucDownContrl = this.txtTherapeuticObservations;
            this.txtClinicalDiagnosis.FoucEnterContrl = this.txtTherapeuticObservations;
            this.txtClinicalDiagnosis.FoucLeftContrl = null;
            this.txtClinicalDiagnosis.FoucRightContrl = null;
            this.txtClinicalDiagnosis.FoucUpContrl = this.txtLaboratoryFindings;
            this.txtClinicalDiagnosis.IllNameSource = NormeTra.RHPS.Ctrl.IllNameSourceType.疾病编码;
            this.txtClinicalDiagnosis.Location = new System.Drawing.Point(348, 74);
            this.txtClinicalDiagnosis.MdcType = 'Z';
            this.txtClinicalDiagnosis.Name = "txtClinicalDiagnosis";
            this.txtClinicalDiagnosis.NodeType = "ZD";
            this.txtClinicalDiagnosis.Size = new System.Drawing.Size(253, 20);
            this.txtClinicalDiagnosis.TabIndex = 254;
            // 
            // AddMedicalMoubleRecordsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 659);
            this.Controls.Add(this.lblFormulaeID);
            this.Controls.Add(this.lblDirFormuleaID);
            this.Controls.Add(this.lblDirFormulea);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tvwDirMedical);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtClinicalDiagnosis);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtExplain);
            this.Controls.Add(this.txtTherapeuticObservations);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtLaboratoryFindings);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtPhysicalExamination);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtMenorrheaChildbearingHistory);
            this.Controls.Add(this.lblMenorrheaChildbearing);
            this.Controls.Add(this.txtFamillyHistory);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtPersonalHistory);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtPastHistory);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtPresentIllnessHistory);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtChiefComplaint);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMedicalMoubleRecordsFrm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加病历库";
            this.Load += new System.EventHandler(this.AddMedicalMoubleRecordsFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        public NormeTra.RHPS.Ctrl.ComboxChsCode txtClinicalDiagnosis;
        private System.Windows.Forms.TextBox txtTherapeuticObservations;
        private System.Windows.Forms.TextBox txtLaboratoryFindings;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtExplain;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPhysicalExamination;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtMenorrheaChildbearingHistory;
        private System.Windows.Forms.Label lblMenorrheaChildbearing;
        private System.Windows.Forms.TextBox txtFamillyHistory;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPersonalHistory;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPastHistory;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPresentIllnessHistory;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtChiefComplaint;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView tvwDirMedical;
        private System.Windows.Forms.Label lblDirFormulea;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ImageList imgFormulae;
        private System.Windows.Forms.Label lblFormulaeID;
        private System.Windows.Forms.Label lblDirFormuleaID;
    }
}
