namespace CalmeVik.ZALRIMEX.Ctrl
{
    partial class ViewMRPictureFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.scHead = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoRoom = new System.Windows.Forms.RadioButton();
            this.rdoCenterImage = new System.Windows.Forms.RadioButton();
            this.rdoNormal = new System.Windows.Forms.RadioButton();
            this.rdoStretchImage = new System.Windows.Forms.RadioButton();
            this.picView = new System.Windows.Forms.PictureBox();
            this.scHead.Panel1.SuspendLayout();
            this.scHead.Panel2.SuspendLayout();
            this.scHead.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            this.SuspendLayout();
            // 
            // scHead
            // 
            this.scHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scHead.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scHead.IsSplitterFixed = true;
            this.scHead.Location = new System.Drawing.Point(0, 0);
            this.scHead.Name = "scHead";
            this.scHead.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scHead.Panel1
            // 
            this.scHead.Panel1.Controls.Add(this.groupBox1);
            this.scHead.Panel1MinSize = 30;
            // 
            // scHead.Panel2
            // 
            this.scHead.Panel2.Controls.Add(this.picView);
            this.scHead.Size = new System.Drawing.Size(582, 507);
            this.scHead.SplitterDistance = 62;
            this.scHead.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoRoom);
            this.groupBox1.Controls.Add(this.rdoCenterImage);
            this.groupBox1.Controls.Add(this.rdoNormal);
            this.groupBox1.Controls.Add(this.rdoStretchImage);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(582, 58);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            // 
            // rdoRoom
            // 
            this.rdoRoom.AutoSize = true;
            this.rdoRoom.Checked = true;
            this.rdoRoom.Location = new System.Drawing.Point(212, 26);
            this.rdoRoom.Name = "rdoRoom";
            this.rdoRoom.Size = new System.Drawing.Size(71, 16);
            this.rdoRoom.TabIndex = 11;
            this.rdoRoom.TabStop = true;
            this.rdoRoom.Text = "同比缩放";
            this.rdoRoom.UseVisualStyleBackColor = true;
            this.rdoRoom.CheckedChanged += new System.EventHandler(this.SetPicture);
            // 
            // rdoCenterImage
            // 
            this.rdoCenterImage.AutoSize = true;
            this.rdoCenterImage.Location = new System.Drawing.Point(311, 26);
            this.rdoCenterImage.Name = "rdoCenterImage";
            this.rdoCenterImage.Size = new System.Drawing.Size(71, 16);
            this.rdoCenterImage.TabIndex = 12;
            this.rdoCenterImage.Text = "居中显示";
            this.rdoCenterImage.UseVisualStyleBackColor = true;
            this.rdoCenterImage.CheckedChanged += new System.EventHandler(this.SetPicture);
            // 
            // rdoNormal
            // 
            this.rdoNormal.AutoSize = true;
            this.rdoNormal.Location = new System.Drawing.Point(15, 26);
            this.rdoNormal.Name = "rdoNormal";
            this.rdoNormal.Size = new System.Drawing.Size(71, 16);
            this.rdoNormal.TabIndex = 9;
            this.rdoNormal.Text = "原始大小";
            this.rdoNormal.UseVisualStyleBackColor = true;
            this.rdoNormal.CheckedChanged += new System.EventHandler(this.SetPicture);
            // 
            // rdoStretchImage
            // 
            this.rdoStretchImage.AutoSize = true;
            this.rdoStretchImage.Location = new System.Drawing.Point(113, 26);
            this.rdoStretchImage.Name = "rdoStretchImage";
            this.rdoStretchImage.Size = new System.Drawing.Size(71, 16);
            this.rdoStretchImage.TabIndex = 10;
            this.rdoStretchImage.Text = "适应缩放";
            this.rdoStretchImage.UseVisualStyleBackColor = true;
            this.rdoStretchImage.CheckedChanged += new System.EventHandler(this.SetPicture);
            // 
            // picView
            // 
            this.picView.BackColor = System.Drawing.Color.White;
            this.picView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picView.Location = new System.Drawing.Point(0, 0);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(582, 441);
            this.picView.TabIndex = 0;
            this.picView.TabStop = false;
            // 
            // ViewMRPictureFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 507);
            this.Controls.Add(this.scHead);
            this.Name = "ViewMRPictureFrm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看图片";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewMRPictureFrm_FormClosed);
            this.Load += new System.EventHandler(this.ViewMRPictureFrm_Load);
            this.scHead.Panel1.ResumeLayout(false);
            this.scHead.Panel2.ResumeLayout(false);
            this.scHead.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer scHead;
        private System.Windows.Forms.PictureBox picView;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoRoom;
        private System.Windows.Forms.RadioButton rdoCenterImage;
        private System.Windows.Forms.RadioButton rdoNormal;
        private System.Windows.Forms.RadioButton rdoStretchImage;
    }
}
