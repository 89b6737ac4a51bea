namespace CalmeVik.Windows.OnLineUpdate
{
    partial class OnUpdateFrm
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnUpdateFrm)); 
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pgbUpdate = new System.Windows.Forms.ProgressBar();
            this.picUpdate = new System.Windows.Forms.PictureBox();
            this.lblCurVer = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblCheckVer = new System.Windows.Forms.Label();
            this.rchUpdateInfo = new System.Windows.Forms.RichTextBox();
            this.lnkCalmeVik = new System.Windows.Forms.LinkLabel();
            this.lblOtherUpdate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(354, 293);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 27);
            this.btnUpdate.TabIndex = 0;
            this.btnUpdate.Text = "开始升级";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(465, 293);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pgbUpdate
            // 
            this.pgbUpdate.BackColor = System.Drawing.SystemColors.Info;
            this.pgbUpdate.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.pgbUpdate.Location = new System.Drawing.Point(158, 239);
            this.pgbUpdate.Name = "pgbUpdate";
            this.pgbUpdate.Size = new System.Drawing.Size(382, 23);
            this.pgbUpdate.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbUpdate.TabIndex = 2;
            // 
            // picUpdate
            // 
            this.picUpdate.BackgroundImage = global::CalmeVik.Windows.OnLineUpdate.Properties.Resources.update;
            this.picUpdate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picUpdate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picUpdate.Location = new System.Drawing.Point(12, 12);
            this.picUpdate.Name = "picUpdate";
            this.picUpdate.Size = new System.Drawing.Size(128, 250);
            this.picUpdate.TabIndex = 3;
            this.picUpdate.TabStop = false;
            // 
            // lblCurVer
            // 
            this.lblCurVer.AutoSize = true;
            this.lblCurVer.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurVer.ForeColor = System.Drawing.Color.Black;
            this.lblCurVer.Location = new System.Drawing.Point(273, 47);
            this.lblCurVer.Name = "lblCurVer";
            this.lblCurVer.Size = new System.Drawing.Size(105, 14);
            this.lblCurVer.TabIndex = 4;
            this.lblCurVer.Text = "当前版本：V1.1";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(156, 214);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 12);
            this.lblMsg.TabIndex = 6;
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWelcome.ForeColor = System.Drawing.Color.Black;
            this.lblWelcome.Location = new System.Drawing.Point(250, 9);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(164, 21);
            this.lblWelcome.TabIndex = 7;
            this.lblWelcome.Text = "好好医升级程序";
            // 
            // lblCheckVer
            // 
            this.lblCheckVer.AutoSize = true;
            this.lblCheckVer.Location = new System.Drawing.Point(156, 74);
            this.lblCheckVer.Name = "lblCheckVer";
            this.lblCheckVer.Size = new System.Drawing.Size(53, 12);
            this.lblCheckVer.TabIndex = 10;
            this.lblCheckVer.Text = "检测到：";
            // 
            // rchUpdateInfo
            // 
            this.rchUpdateInfo.BackColor = System.Drawing.SystemColors.Info;
            this.rchUpdateInfo.Location = new System.Drawing.Point(158, 89);
            this.rchUpdateInfo.Name = "rchUpdateInfo";
            this.rchUpdateInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.rchUpdateInfo.Size = new System.Drawing.Size(382, 113);
            this.rchUpdateInfo.TabIndex = 11;
            this.rchUpdateInfo.Text = "";
            // 
            // lnkCalmeVik
            // 
            this.lnkCalmeVik.AutoSize = true;
            this.lnkCalmeVik.Location = new System.Drawing.Point(94, 311);
            this.lnkCalmeVik.Name = "lnkCalmeVik";
            this.lnkCalmeVik.Size = new System.Drawing.Size(89, 12);
            this.lnkCalmeVik.TabIndex = 13;
            this.lnkCalmeVik.TabStop = true;
            this.lnkCalmeVik.Text = "www.vendor.example";
            this.lnkCalmeVik.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCalmeVik_LinkClicked_1);
            // 
            // lblOtherUpdate
            // 
            this.lblOtherUpdate.AutoSize = true;
            this.lblOtherUpdate.Location = new System.Drawing.Point(27, 296);
            this.lblOtherUpdate.Name = "lblOtherUpdate";
            this.lblOtherUpdate.Size = new System.Drawing.Size(281, 12);
            this.lblOtherUpdate.TabIndex = 12;
            this.lblOtherUpdate.Text = "注意：如果不能实现在线升级，可到网站下载升级。";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 311);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "下载地址：";
            // 
            // OnUpdateFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 341);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lnkCalmeVik);
            this.Controls.Add(this.lblOtherUpdate);
            this.Controls.Add(this.rchUpdateInfo);
            this.Controls.Add(this.lblCheckVer);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblCurVer);
            this.Controls.Add(this.picUpdate);
            this.Controls.Add(this.pgbUpdate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon"))); 
            this.MaximizeBox = false;
            this.Name = "OnUpdateFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "好好医在线升级";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnUpdateFrm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnUpdateFrm_FormClosed);
            this.Shown += new System.EventHandler(this.OnUpdateFrm_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnUpdateFrm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.picUpdate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar pgbUpdate;
        private System.Windows.Forms.PictureBox picUpdate;
        private System.Windows.Forms.Label lblCurVer;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblCheckVer;
        private System.Windows.Forms.RichTextBox rchUpdateInfo;
        private System.Windows.Forms.LinkLabel lnkCalmeVik;
        private System.Windows.Forms.Label lblOtherUpdate;
        private System.Windows.Forms.Label label1;
    }
}
