namespace NormeTra.RHPS
{
    partial class SetParamPrescriptionFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetParamPrescriptionFrm));
            this.btnOK = new System.Windows.Forms.Button();
            this.gpbSetParamPrescription = new System.Windows.Forms.GroupBox();
            this.gpbSetParamPrescriptionChs = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cboExamineDoctor = new System.Windows.Forms.ComboBox();
            this.cboAllocationDruggist = new System.Windows.Forms.ComboBox();
            this.cboCheckDruggist = new System.Windows.Forms.ComboBox();
            this.cboSendDruggist = new System.Windows.Forms.ComboBox();
            this.cboSendDruggistChs = new System.Windows.Forms.ComboBox();
            this.cboCheckDruggistChs = new System.Windows.Forms.ComboBox();
            this.cboAllocationDruggistChs = new System.Windows.Forms.ComboBox();
            this.cboExamineDoctorChs = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gpbSetParamPrescription.SuspendLayout();
            this.gpbSetParamPrescriptionChs.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(323, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 36);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gpbSetParamPrescription
            // 
            this.gpbSetParamPrescription.Controls.Add(this.cboSendDruggist);
            this.gpbSetParamPrescription.Controls.Add(this.cboCheckDruggist);
            this.gpbSetParamPrescription.Controls.Add(this.cboAllocationDruggist);
            this.gpbSetParamPrescription.Controls.Add(this.cboExamineDoctor);
            this.gpbSetParamPrescription.Controls.Add(this.label4);
            this.gpbSetParamPrescription.Controls.Add(this.label3);
            this.gpbSetParamPrescription.Controls.Add(this.label2);
            this.gpbSetParamPrescription.Controls.Add(this.label1);
            this.gpbSetParamPrescription.Location = new System.Drawing.Point(29, 19);
            this.gpbSetParamPrescription.Name = "gpbSetParamPrescription";
            this.gpbSetParamPrescription.Size = new System.Drawing.Size(183, 216);
            this.gpbSetParamPrescription.TabIndex = 1;
            this.gpbSetParamPrescription.TabStop = false;
            this.gpbSetParamPrescription.Text = "西医参数设置";
            // 
            // gpbSetParamPrescriptionChs
            // 
            this.gpbSetParamPrescriptionChs.Controls.Add(this.cboSendDruggistChs);
            this.gpbSetParamPrescriptionChs.Controls.Add(this.cboCheckDruggistChs);
            this.gpbSetParamPrescriptionChs.Controls.Add(this.cboAllocationDruggistChs);
            this.gpbSetParamPrescriptionChs.Controls.Add(this.cboExamineDoctorChs);
            this.gpbSetParamPrescriptionChs.Controls.Add(this.label5);
            this.gpbSetParamPrescriptionChs.Controls.Add(this.label6);
            this.gpbSetParamPrescriptionChs.Controls.Add(this.label7);
            this.gpbSetParamPrescriptionChs.Controls.Add(this.label8);
            this.gpbSetParamPrescriptionChs.Location = new System.Drawing.Point(235, 19);
            this.gpbSetParamPrescriptionChs.Name = "gpbSetParamPrescriptionChs";
            this.gpbSetParamPrescriptionChs.Size = new System.Drawing.Size(185, 216);
            this.gpbSetParamPrescriptionChs.TabIndex = 2;
            this.gpbSetParamPrescriptionChs.TabStop = false;
            this.gpbSetParamPrescriptionChs.Text = "中医参数设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "审核人员：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "调配人员：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "核对人员：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "发药人员：";
            // 
            // cboExamineDoctor
            // 
            this.cboExamineDoctor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExamineDoctor.FormattingEnabled = true;
            this.cboExamineDoctor.Location = new System.Drawing.Point(84, 24);
            this.cboExamineDoctor.Name = "cboExamineDoctor";
            this.cboExamineDoctor.Size = new System.Drawing.Size(78, 20);
            this.cboExamineDoctor.TabIndex = 4;
            // 
            // cboAllocationDruggist
            // 
            this.cboAllocationDruggist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAllocationDruggist.FormattingEnabled = true;
            this.cboAllocationDruggist.Location = new System.Drawing.Point(84, 63);
            this.cboAllocationDruggist.Name = "cboAllocationDruggist";
            this.cboAllocationDruggist.Size = new System.Drawing.Size(78, 20);
            this.cboAllocationDruggist.TabIndex = 5;
            // 
            // cboCheckDruggist
            // 
            this.cboCheckDruggist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCheckDruggist.FormattingEnabled = true;
            this.cboCheckDruggist.Location = new System.Drawing.Point(84, 102);
            this.cboCheckDruggist.Name = "cboCheckDruggist";
            this.cboCheckDruggist.Size = new System.Drawing.Size(78, 20);
            this.cboCheckDruggist.TabIndex = 6;
            // 
            // cboSendDruggist
            // 
            this.cboSendDruggist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSendDruggist.FormattingEnabled = true;
            this.cboSendDruggist.Location = new System.Drawing.Point(84, 142);
            this.cboSendDruggist.Name = "cboSendDruggist";
            this.cboSendDruggist.Size = new System.Drawing.Size(78, 20);
            this.cboSendDruggist.TabIndex = 7;
            // 
            // cboSendDruggistChs
            // 
            this.cboSendDruggistChs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSendDruggistChs.FormattingEnabled = true;
            this.cboSendDruggistChs.Location = new System.Drawing.Point(79, 142);
            this.cboSendDruggistChs.Name = "cboSendDruggistChs";
            this.cboSendDruggistChs.Size = new System.Drawing.Size(78, 20);
            this.cboSendDruggistChs.TabIndex = 15;
            // 
            // cboCheckDruggistChs
            // 
            this.cboCheckDruggistChs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCheckDruggistChs.FormattingEnabled = true;
            this.cboCheckDruggistChs.Location = new System.Drawing.Point(79, 102);
            this.cboCheckDruggistChs.Name = "cboCheckDruggistChs";
            this.cboCheckDruggistChs.Size = new System.Drawing.Size(78, 20);
            this.cboCheckDruggistChs.TabIndex = 14;
            // 
            // cboAllocationDruggistChs
            // 
            this.cboAllocationDruggistChs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAllocationDruggistChs.FormattingEnabled = true;
            this.cboAllocationDruggistChs.Location = new System.Drawing.Point(79, 63);
            this.cboAllocationDruggistChs.Name = "cboAllocationDruggistChs";
            this.cboAllocationDruggistChs.Size = new System.Drawing.Size(78, 20);
            this.cboAllocationDruggistChs.TabIndex = 13;
            // 
            // cboExamineDoctorChs
            // 
            this.cboExamineDoctorChs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExamineDoctorChs.FormattingEnabled = true;
            this.cboExamineDoctorChs.Location = new System.Drawing.Point(79, 24);
            this.cboExamineDoctorChs.Name = "cboExamineDoctorChs";
            this.cboExamineDoctorChs.Size = new System.Drawing.Size(78, 20);
            this.cboExamineDoctorChs.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "发药人员：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "核对人员：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 71);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 9;
            this.label7.Text = "调配人员：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 32);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 8;
            this.label8.Text = "审核人员：";
            // 
            // SetParamPrescriptionFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 316);
            this.Controls.Add(this.gpbSetParamPrescriptionChs);
            this.Controls.Add(this.gpbSetParamPrescription);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetParamPrescriptionFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置处方参数";
            this.gpbSetParamPrescription.ResumeLayout(false);
            this.gpbSetParamPrescription.PerformLayout();
            this.gpbSetParamPrescriptionChs.ResumeLayout(false);
            this.gpbSetParamPrescriptionChs.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox gpbSetParamPrescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gpbSetParamPrescriptionChs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboSendDruggist;
        private System.Windows.Forms.ComboBox cboCheckDruggist;
        private System.Windows.Forms.ComboBox cboAllocationDruggist;
        private System.Windows.Forms.ComboBox cboExamineDoctor;
        private System.Windows.Forms.ComboBox cboSendDruggistChs;
        private System.Windows.Forms.ComboBox cboCheckDruggistChs;
        private System.Windows.Forms.ComboBox cboAllocationDruggistChs;
        private System.Windows.Forms.ComboBox cboExamineDoctorChs;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
    }
}
