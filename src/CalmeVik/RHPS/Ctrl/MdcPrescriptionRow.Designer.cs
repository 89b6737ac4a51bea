namespace CalmeVik.RHPS.Ctrl
{
    partial class MdcPrescriptionRow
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtStandards = new System.Windows.Forms.TextBox();
            this.txtCount = new System.Windows.Forms.TextBox();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.cboChsCode = new System.Windows.Forms.ComboBox();
            this.txtChsCode = new System.Windows.Forms.TextBox();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtUseInfo = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.Location = new System.Drawing.Point(62, 2);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(114, 21);
            this.txtName.TabIndex = 2;
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            // 
            // txtStandards
            // 
            this.txtStandards.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStandards.Location = new System.Drawing.Point(175, 2);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(70, 21);
            this.txtStandards.TabIndex = 3;
            this.txtStandards.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStandards_KeyDown);
            // 
            // txtCount
            // 
            this.txtCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCount.Location = new System.Drawing.Point(262, 2);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(25, 21);
            this.txtCount.TabIndex = 4;
            this.txtCount.Validated += new System.EventHandler(this.txtCount_Validated);
            this.txtCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCount_KeyDown);
            this.txtCount.Leave += new System.EventHandler(this.txtCount_Leave);
            this.txtCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCount_KeyPress);
            this.txtCount.MouseHover += new System.EventHandler(this.txtCount_MouseHover);
            this.txtCount.Validating += new System.ComponentModel.CancelEventHandler(this.txtCount_Validating);
            // 
            // txtUnit
            // 
            this.txtUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnit.Location = new System.Drawing.Point(286, 2);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Size = new System.Drawing.Size(21, 21);
            this.txtUnit.TabIndex = 5;
            this.toolTip.SetToolTip(this.txtUnit, "fff");
            this.txtUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUnit_KeyDown);
            this.txtUnit.MouseHover += new System.EventHandler(this.txtUnit_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(245, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "×";
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Image = global::CalmeVik.RHPS.Ctrl.Properties.Resources.DELETE;
            this.btnClear.Location = new System.Drawing.Point(445, 1);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(21, 21);
            this.btnClear.TabIndex = 7;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // cboChsCode
            // 
            this.cboChsCode.DropDownHeight = 450;
            this.cboChsCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsCode.FormattingEnabled = true;
            this.cboChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboChsCode.IntegralHeight = false;
            this.cboChsCode.Location = new System.Drawing.Point(-1, 3);
            this.cboChsCode.Name = "cboChsCode";
            this.cboChsCode.Size = new System.Drawing.Size(57, 20);
            this.cboChsCode.TabIndex = 9;
            this.cboChsCode.SelectedIndexChanged += new System.EventHandler(this.cboChsCode_SelectedIndexChanged);
            this.cboChsCode.DropDownClosed += new System.EventHandler(this.cboChsCode_DropDownClosed);
            this.cboChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsCode_KeyDown);
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(-1, 2);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(40, 21);
            this.txtChsCode.TabIndex = 1;
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // txtUseInfo
            // 
            this.txtUseInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUseInfo.Location = new System.Drawing.Point(313, 2);
            this.txtUseInfo.Name = "txtUseInfo";
            this.txtUseInfo.Size = new System.Drawing.Size(126, 21);
            this.txtUseInfo.TabIndex = 10;
            this.txtUseInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUseInfo_KeyDown);
            // 
            // MdcPrescriptionRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtUseInfo);
            this.Controls.Add(this.txtChsCode);
            this.Controls.Add(this.cboChsCode);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtUnit);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.txtStandards);
            this.Controls.Add(this.txtName);
            this.Name = "MdcPrescriptionRow";
            this.Size = new System.Drawing.Size(478, 25);
            this.Load += new System.EventHandler(this.MdcPrescriptionRow_Load);
            this.Enter += new System.EventHandler(this.MdcPrescriptionRow_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtStandards;
        private System.Windows.Forms.TextBox txtCount;
        private System.Windows.Forms.TextBox txtUnit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ComboBox cboChsCode;
        private System.Windows.Forms.TextBox txtChsCode;
        private System.Windows.Forms.ErrorProvider err;
        private System.Windows.Forms.TextBox txtUseInfo;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
