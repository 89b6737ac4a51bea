namespace CalmeVik.RHPS.Ctrl
{
    partial class InjectionGroupItem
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.txtChsCode = new System.Windows.Forms.TextBox();
            this.cboChsCode = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.txtCount = new System.Windows.Forms.TextBox();
            this.txtStandards = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(24, 2);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(40, 21);
            this.txtChsCode.TabIndex = 11;
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            // 
            // cboChsCode
            // 
            this.cboChsCode.DropDownHeight = 450;
            this.cboChsCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsCode.DropDownWidth = 500;
            this.cboChsCode.FormattingEnabled = true;
            this.cboChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboChsCode.IntegralHeight = false;
            this.cboChsCode.Location = new System.Drawing.Point(24, 2);
            this.cboChsCode.Name = "cboChsCode";
            this.cboChsCode.Size = new System.Drawing.Size(57, 20);
            this.cboChsCode.TabIndex = 18;
            this.cboChsCode.SelectedIndexChanged += new System.EventHandler(this.cboChsCode_SelectedIndexChanged);
            this.cboChsCode.DropDownClosed += new System.EventHandler(this.cboChsCode_DropDownClosed);
            this.cboChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsCode_KeyDown);
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Image = global::CalmeVik.RHPS.Ctrl.Properties.Resources.advance_cut;
            this.btnClear.Location = new System.Drawing.Point(1, 1);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(21, 21);
            this.btnClear.TabIndex = 17;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtUnit
            // 
            this.txtUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnit.Location = new System.Drawing.Point(321, 1);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Size = new System.Drawing.Size(21, 21);
            this.txtUnit.TabIndex = 15;
            this.txtUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUnit_KeyDown);
            // 
            // txtCount
            // 
            this.txtCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCount.Location = new System.Drawing.Point(297, 1);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(25, 21);
            this.txtCount.TabIndex = 14;
            this.txtCount.Leave += new System.EventHandler(this.txtCount_Leave);
            this.txtCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCount_KeyPress);
            this.txtCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCount_KeyDown);
            // 
            // txtStandards
            // 
            this.txtStandards.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStandards.Location = new System.Drawing.Point(200, 1);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(70, 21);
            this.txtStandards.TabIndex = 13;
            this.txtStandards.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStandards_KeyDown);
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.Location = new System.Drawing.Point(87, 1);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(114, 21);
            this.txtName.TabIndex = 12;
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Image = global::CalmeVik.RHPS.Ctrl.Properties.Resources.advance_add;
            this.btnAdd.Location = new System.Drawing.Point(347, 1);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(21, 21);
            this.btnAdd.TabIndex = 19;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // InjectionGroupItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtChsCode);
            this.Controls.Add(this.cboChsCode);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtUnit);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.txtStandards);
            this.Controls.Add(this.txtName);
            this.Name = "InjectionGroupItem";
            this.Size = new System.Drawing.Size(371, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtChsCode;
        private System.Windows.Forms.ComboBox cboChsCode;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TextBox txtUnit;
        private System.Windows.Forms.TextBox txtCount;
        private System.Windows.Forms.TextBox txtStandards;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnAdd;
    }
}
