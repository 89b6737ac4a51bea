namespace CalmeVik.RHPS.Ctrl
{
    partial class MdcChsPrescriptionRow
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
            this.components = new System.ComponentModel.Container();
            this.cboChsCode = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.cboUse = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtChsCode = new System.Windows.Forms.TextBox();
            this.txtCount = new NumberTextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 
            // cboChsCode
            // 
            this.cboChsCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsCode.DropDownWidth = 280;
            this.cboChsCode.FormattingEnabled = true;
            this.cboChsCode.Location = new System.Drawing.Point(0, 0);
            this.cboChsCode.Name = "cboChsCode";
            this.cboChsCode.Size = new System.Drawing.Size(50, 20);
            this.cboChsCode.TabIndex = 7;
            this.cboChsCode.SelectedIndexChanged += new System.EventHandler(this.cboChsCode_SelectedIndexChanged);
            this.cboChsCode.DropDownClosed += new System.EventHandler(this.cboChsCode_DropDownClosed);
            this.cboChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsCode_KeyDown);
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.Location = new System.Drawing.Point(54, 0);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(56, 21);
            this.txtName.TabIndex = 2;
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            // 
            // txtUnit
            // 
            this.txtUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnit.Location = new System.Drawing.Point(131, 0);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Size = new System.Drawing.Size(19, 21);
            this.txtUnit.TabIndex = 4;
            this.txtUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUnit_KeyDown);
            this.txtUnit.MouseHover += new System.EventHandler(this.txtUnit_MouseHover);
            // 
            // cboUse
            // 
            this.cboUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboUse.FormattingEnabled = true;
            this.cboUse.Location = new System.Drawing.Point(152, 1);
            this.cboUse.Name = "cboUse";
            this.cboUse.Size = new System.Drawing.Size(46, 20);
            this.cboUse.TabIndex = 5;
            this.cboUse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboUse_KeyDown);
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Image = global::CalmeVik.RHPS.Ctrl.Properties.Resources.DELETE;
            this.btnClear.Location = new System.Drawing.Point(205, 0);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(21, 21);
            this.btnClear.TabIndex = 6;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(-1, -1);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(32, 21);
            this.txtChsCode.TabIndex = 1;
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            // 
            // txtCount
            // 
            this.txtCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCount.Location = new System.Drawing.Point(109, 0);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(23, 21);
            this.txtCount.TabIndex = 3;
            this.txtCount.Validated += new System.EventHandler(this.txtCount_Validated);
            this.txtCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCount_KeyDown);
            this.txtCount.MouseHover += new System.EventHandler(this.txtCount_MouseHover);
            this.txtCount.Validating += new System.ComponentModel.CancelEventHandler(this.txtCount_Validating);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // MdcChsPrescriptionRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtChsCode);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.cboUse);
            this.Controls.Add(this.txtUnit);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.cboChsCode);
            this.Name = "MdcChsPrescriptionRow";
            this.Size = new System.Drawing.Size(230, 23);
            this.Load += new System.EventHandler(this.MdcChsPrescriptionRow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cboChsCode;
        private System.Windows.Forms.TextBox txtName;
        private NumberTextBox txtCount;
        private System.Windows.Forms.TextBox txtUnit;
        private System.Windows.Forms.ComboBox cboUse;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TextBox txtChsCode;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ErrorProvider err;
    }
}
