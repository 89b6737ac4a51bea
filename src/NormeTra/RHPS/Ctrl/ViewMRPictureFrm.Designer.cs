using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NormeTra.RHPS.Ctrl
{
    public class ViewMRPictureFrm : Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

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
            this.scHead = new SplitContainer();
            this.groupBox1 = new GroupBox();
            this.rdoRoom = new RadioButton();
            this.rdoCenterImage = new RadioButton();
            this.rdoNormal = new RadioButton();
            this.rdoStretchImage = new RadioButton();
            this.picView = new PictureBox();

            ((System.ComponentModel.ISupportInitialize)(this.scHead)).BeginInit();
            this.scHead.Panel1.SuspendLayout();
            this.scHead.Panel2.SuspendLayout();
            this.scHead.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();

            this.SuspendLayout();

            this.scHead.BorderStyle = BorderStyle.FixedSingle;
            this.scHead.Dock = DockStyle.Fill;
            this.scHead.FixedPanel = FixedPanel.Panel1;
            this.scHead.IsSplitterFixed = true;
            this.scHead.Location = new Point(0, 0);
            this.scHead.Name = "scHead";
            this.scHead.Orientation = System.Windows.Forms.Orientation.Horizontal;

            this.scHead.Panel1.Controls.Add(this.groupBox1);
            this.scHead.Panel1MinSize = 30;

            this.scHead.Panel2.AutoScroll = true;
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
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 58);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;

            //
            // rdoRoom
            //
            this.rdoRoom.AutoSize = true;
            this.rdoRoom.Checked = true;
            this.rdoRoom.Location = new Point(212, 26);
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
            this.rdoCenterImage.Location = new Point(311, 26);
            this.rdoCenterImage.Name = "rdoCenterImage";
            this.rdoCenterImage.Size = new System.Drawing.Size(71, 16);
            this.rdoCenterImage.TabIndex = 12;
            this.rdoCenterImage.Text = "居中显示";
            this.rdoCenterImage.UseVisualStyleBackColor = true;
            this.rdoCenterImage.Visible = false;
            this.rdoCenterImage.CheckedChanged += new System.EventHandler(this.SetPicture);

            //
            // rdoNormal
            //
            this.rdoNormal.AutoSize = true;
            this.rdoNormal.Location = new Point(15, 26);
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
            this.rdoStretchImage.Location = new Point(113, 26);
            this.rdoStretchImage.Name = "rdoStretchImage";
            this.rdoStretchImage.Size = new System.Drawing.Size(71, 16);
            this.rdoStretchImage.TabIndex = 10;
            this.rdoStretchImage.Text = "适应缩放";
            this.rdoStretchImage.UseVisualStyleBackColor = true;
            this.rdoStretchImage.Visible = false;
            this.rdoStretchImage.CheckedChanged += new System.EventHandler(this.SetPicture);

            //
            // picView
            //
            this.picView.BackColor = Color.White;
            this.picView.BorderStyle = BorderStyle.FixedSingle;
            this.picView.Location = new Point(0, 0);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(582, 441);
            this.picView.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picView.TabIndex = 0;
            this.picView.TabStop = false;
            this.picView.MouseDown += new MouseEventHandler(this.picView_MouseDown);
            this.picView.MouseUp += new MouseEventHandler(this.picView_MouseUp);
            //
            // ViewMRPictureFrm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 507);
            this.Controls.Add(this.scHead);
            this.Name = "ViewMRPictureFrm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "查看图片";
            this.FormClosed += new FormClosedEventHandler(this.ViewMRPictureFrm_FormClosed);
            this.Load += new System.EventHandler(this.ViewMRPictureFrm_Load);

            this.scHead.Panel1.ResumeLayout(false);
            this.scHead.Panel2.ResumeLayout(false);
            this.scHead.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scHead)).EndInit();
            this.scHead.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();

            this.ResumeLayout(false);
        }

        #endregion

        private GroupBox groupBox1;
        private RadioButton rdoRoom;
        private RadioButton rdoCenterImage;
        private RadioButton rdoNormal;
        private RadioButton rdoStretchImage;
        private PictureBox picView;
        private Point InitLocation = new Point(5, 5);
        public Image SelectImage;
        private SplitContainer scHead;
        private Cursor zoomCursor;

        public ViewMRPictureFrm(Image selectImage)
        {
            this.InitializeComponent();

            this.scHead.SplitterDistance = 65;

            this.SelectImage = selectImage;
            this.picView.SizeMode = PictureBoxSizeMode.AutoSize;
        }

        public ViewMRPictureFrm()
        {
            this.InitializeComponent();

            this.scHead.SplitterDistance = 65;

            this.picView.SizeMode = PictureBoxSizeMode.AutoSize;
        }

        private void SetPicture(object sender, System.EventArgs e) {
            if (rdoNormal.Checked) {
              picView.SizeMode = PictureBoxSizeMode.Normal;
              picView.Location = InitLocation;
              if (SelectImage != null)
              {
                picView.Width = SelectImage.Width;
                picView.Height = SelectImage.Height;
              }
            }

            if (rdoStretchImage.Checked) {
              picView.SizeMode = PictureBoxSizeMode.StretchImage;
            }

            if (rdoRoom.Checked) {
              picView.SizeMode = PictureBoxSizeMode.Zoom;
              if (SelectImage != null)
              {
                picView.Width = SelectImage.Width;
                picView.Height = SelectImage.Height;
                picView.Image = SelectImage;
                picView.Location = InitLocation;
              }
            }

            if (rdoCenterImage.Checked)
            {
                picView.SizeMode = PictureBoxSizeMode.CenterImage;
            }

        }

        private void ViewMRPictureFrm_Load(object sender, EventArgs e) {

            SetPicture(null, null);
            picView.Image = SelectImage;

        }

        private void ViewMRPictureFrm_FormClosed(object sender, FormClosedEventArgs e) {

          if (this.picView.Image != null)
          {
            this.picView.Image.Dispose();
          }

          this.Cursor = Cursors.Default;
          if (this.zoomCursor != null)
          {
            this.zoomCursor.Dispose();
            this.zoomCursor = null;
          }

        }

        private void picView_MouseDown(object sender, MouseEventArgs e)
        {
          picView.SizeMode = PictureBoxSizeMode.Zoom;
          scHead.Panel2.AutoScrollPosition = this.InitLocation;
          picView.Location = InitLocation;
          if (e.Button == MouseButtons.Left)
          {
            if (this.picView.Width < 1600)
            {
                picView.Width = Convert.ToInt32 (picView.Width * 1.2);
                picView.Height = Convert.ToInt32(picView.Height * 1.2);
                this.SetCursor(Properties.Resources.zoom_in, new System.Drawing.Point(0,0));
            }

          }

          if (e.Button == MouseButtons.Right)
          {
              if (this.picView.Width > 50)
              {
                  picView.Width = Convert.ToInt32(picView.Width / 1.2);
                  picView.Height = Convert.ToInt32(picView.Height / 1.2);
                  this.SetCursor(Properties.Resources.zoom_out, new System.Drawing.Point(0, 0));
              }

          }
        }

        public void SetCursor(Bitmap cursor, Point hotPoint)
        {
            //光标坐标点 
            int hotX = hotPoint.X;
            int hotY = hotPoint.Y;
            //定义一个全透明的位图 
            Bitmap newCursor = new Bitmap(cursor.Width * 2 - hotX, cursor.Height * 2 - hotY);
            //创建绘图工具 
            Graphics g = Graphics.FromImage(newCursor);
            //清除为全透明 
            g.Clear(Color.FromArgb(0, 0, 0, 0));
            //绘制原始光标 
            g.DrawImage(cursor, cursor.Width - hotX, cursor.Height - hotY, cursor.Width, cursor.Height);
            Cursor oldCursor = this.zoomCursor;
            this.zoomCursor = new Cursor(newCursor.GetHicon());
            this.Cursor = this.zoomCursor;
            if (oldCursor != null)
            {
                oldCursor.Dispose();
            }

            g.Dispose();
            newCursor.Dispose();

        }

        private void picView_MouseUp(object sender, MouseEventArgs e)
        {
            this.Cursor=Cursors.Default;
        }


    }
}
