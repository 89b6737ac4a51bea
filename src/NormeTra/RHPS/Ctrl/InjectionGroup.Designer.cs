namespace NormeTra.RHPS.Ctrl
{
    partial class InjectionGroup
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
            this.gpgInjection = new System.Windows.Forms.GroupBox();
            this.pnlGroupItem = new System.Windows.Forms.Panel();
            this.gpbFoot = new System.Windows.Forms.Panel();
            this.btnAddCopy = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUseWay = new System.Windows.Forms.TextBox();
            this.tipMsg = new System.Windows.Forms.ToolTip(this.components);
            this.gpgInjection.SuspendLayout();
            this.gpbFoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpgInjection
            // 
            this.gpgInjection.BackColor = System.Drawing.Color.White;
            this.gpgInjection.Controls.Add(this.pnlGroupItem);
            this.gpgInjection.Controls.Add(this.gpbFoot);
            this.gpgInjection.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gpgInjection.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gpgInjection.Location = new System.Drawing.Point(3, 6);
            this.gpgInjection.Name = "gpgInjection";
            this.gpgInjection.Size = new System.Drawing.Size(567, 83);
            this.gpgInjection.TabIndex = 0;
            this.gpgInjection.TabStop = false;
            this.gpgInjection.Text = "第1组";
            this.gpgInjection.Enter += new System.EventHandler(this.gpgInjection_Enter);
            this.gpgInjection.Leave += new System.EventHandler(this.gpgInjection_Leave);
            // 
            // pnlGroupItem
            // 
            this.pnlGroupItem.BackColor = System.Drawing.Color.White;
            this.pnlGroupItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGroupItem.Location = new System.Drawing.Point(3, 17);
            this.pnlGroupItem.Name = "pnlGroupItem";
            this.pnlGroupItem.Size = new System.Drawing.Size(561, 31);
            this.pnlGroupItem.TabIndex = 6;
            // 
            // gpbFoot
            // 
            this.gpbFoot.BackColor = System.Drawing.Color.White;
            this.gpbFoot.Controls.Add(this.btnAddCopy);
            this.gpbFoot.Controls.Add(this.btnClear);
            this.gpbFoot.Controls.Add(this.btnAdd);
            this.gpbFoot.Controls.Add(this.label1);
            this.gpbFoot.Controls.Add(this.txtUseWay);
            this.gpbFoot.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.gpbFoot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gpbFoot.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gpbFoot.Location = new System.Drawing.Point(3, 48);
            this.gpbFoot.Name = "gpbFoot";
            this.gpbFoot.Size = new System.Drawing.Size(561, 32);
            this.gpbFoot.TabIndex = 5;
            // 
            // btnAddCopy
            // 
            this.btnAddCopy.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddCopy.Location = new System.Drawing.Point(483, 2);
            this.btnAddCopy.Name = "btnAddCopy";
            this.btnAddCopy.Size = new System.Drawing.Size(65, 27);
            this.btnAddCopy.TabIndex = 19;
            this.btnAddCopy.Text = "复制添加";
            this.btnAddCopy.UseVisualStyleBackColor = false;
            this.btnAddCopy.Click += new System.EventHandler(this.btnCopyAdd_Click);
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Image = global::NormeTra.RHPS.Ctrl.Properties.Resources.advance_cut;
            this.btnClear.Location = new System.Drawing.Point(88, 5);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(21, 21);
            this.btnClear.TabIndex = 18;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Location = new System.Drawing.Point(427, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(51, 27);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.Text = "添加组";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(111, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "用法：";
            // 
            // txtUseWay
            // 
            this.txtUseWay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUseWay.Location = new System.Drawing.Point(155, 6);
            this.txtUseWay.Name = "txtUseWay";
            this.txtUseWay.Size = new System.Drawing.Size(260, 21);
            this.txtUseWay.TabIndex = 9;
            this.txtUseWay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUseWay_KeyDown);
            // 
            // InjectionGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gpgInjection);
            this.Name = "InjectionGroup";
            this.Size = new System.Drawing.Size(568, 92);
            this.Load += new System.EventHandler(this.InjectionGroup_Load);
            this.gpgInjection.ResumeLayout(false);
            this.gpbFoot.ResumeLayout(false);
            this.gpbFoot.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gpgInjection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUseWay;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel gpbFoot;
        private System.Windows.Forms.Panel pnlGroupItem;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnAddCopy;
        private System.Windows.Forms.ToolTip tipMsg;
    }
}
