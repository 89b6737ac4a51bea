using System;
using System.Windows.Forms;

namespace UpdateBRIMETEC
{
	partial class UpdateFrm
    {
        Button btnUpdate;
        Button btnCancel;
        System.Windows.Forms.ProgressBar prgUpdate;
        Label lblMsg;
        Label lblUpdateInfo;
        GroupBox gpbUpdateInfo;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateFrm));
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.prgUpdate = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblUpdateInfo = new System.Windows.Forms.Label();
            this.gpbUpdateInfo = new System.Windows.Forms.GroupBox();
            this.picSetup = new System.Windows.Forms.PictureBox();
            this.picTo = new System.Windows.Forms.PictureBox();
            this.picNew = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gpbUpdateInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(210, 220);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 39);
            this.btnUpdate.TabIndex = 0;
            this.btnUpdate.Text = "开始安装";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(304, 220);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 39);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // prgUpdate
            // 
            this.prgUpdate.BackColor = System.Drawing.SystemColors.Info;
            this.prgUpdate.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.prgUpdate.Location = new System.Drawing.Point(14, 183);
            this.prgUpdate.Name = "prgUpdate";
            this.prgUpdate.Size = new System.Drawing.Size(376, 17);
            this.prgUpdate.TabIndex = 3;
            this.prgUpdate.Visible = false;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(12, 159);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(29, 12);
            this.lblMsg.TabIndex = 4;
            this.lblMsg.Text = "进度";
            this.lblMsg.Visible = false;
            // 
            // lblUpdateInfo
            // 
            this.lblUpdateInfo.AutoSize = true;
            this.lblUpdateInfo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUpdateInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblUpdateInfo.Location = new System.Drawing.Point(22, 116);
            this.lblUpdateInfo.Name = "lblUpdateInfo";
            this.lblUpdateInfo.Size = new System.Drawing.Size(76, 16);
            this.lblUpdateInfo.TabIndex = 5;
            this.lblUpdateInfo.Text = "升级信息";
            // 
            // gpbUpdateInfo
            // 
            this.gpbUpdateInfo.Controls.Add(this.picSetup);
            this.gpbUpdateInfo.Controls.Add(this.picTo);
            this.gpbUpdateInfo.Controls.Add(this.picNew);
            this.gpbUpdateInfo.Location = new System.Drawing.Point(14, 12);
            this.gpbUpdateInfo.Name = "gpbUpdateInfo";
            this.gpbUpdateInfo.Size = new System.Drawing.Size(376, 75);
            this.gpbUpdateInfo.TabIndex = 6;
            this.gpbUpdateInfo.TabStop = false;
            this.gpbUpdateInfo.Text = "升级";
            // 
            // picSetup
            // 
            this.picSetup.BackgroundImage = global::UpdateBRIMETEC.Properties.Resources.dotNetInstaller;
            this.picSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picSetup.Location = new System.Drawing.Point(51, 30);
            this.picSetup.Name = "picSetup";
            this.picSetup.Size = new System.Drawing.Size(33, 30);
            this.picSetup.TabIndex = 2;
            this.picSetup.TabStop = false;
            // 
            // picTo
            // 
            this.picTo.BackgroundImage = global::UpdateBRIMETEC.Properties.Resources.To;
            this.picTo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picTo.Location = new System.Drawing.Point(127, 30);
            this.picTo.Name = "picTo";
            this.picTo.Size = new System.Drawing.Size(75, 30);
            this.picTo.TabIndex = 1;
            this.picTo.TabStop = false;
            // 
            // picNew
            // 
            this.picNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picNew.Image = global::UpdateBRIMETEC.Properties.Resources.update;
            this.picNew.Location = new System.Drawing.Point(264, 20);
            this.picNew.Name = "picNew";
            this.picNew.Size = new System.Drawing.Size(51, 49);
            this.picNew.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNew.TabIndex = 0;
            this.picNew.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(14, 220);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(98, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // UpdateFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 280);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.gpbUpdateInfo);
            this.Controls.Add(this.lblUpdateInfo);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.prgUpdate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "UpdateFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "升级补丁";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateFrm_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UpdateFrm_Paint);
            this.gpbUpdateInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private PictureBox picNew;
        private PictureBox picTo;
        private PictureBox picSetup;
        private PictureBox pictureBox1;

    }
}
