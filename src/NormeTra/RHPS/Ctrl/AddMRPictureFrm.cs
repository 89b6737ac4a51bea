/*
 * A Windows Forms dialog for picking, viewing, zooming and rotating an image, which returns the
 * chosen image through SelectImage along with DialogResult.OK. The left split panel's picSource is
 * the working picture: it can be loaded from a file, zoomed by mouse clicks and rotated or flipped
 * in place. The right panel's picView holds the image that Save hands back. A caller can pass in
 * an image, which Load copies into both boxes, or a file name, which Shown loads once the form is
 * visible. Delete also ends with OK but clears SelectImage, so callers must check SelectImage
 * after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.Ctrl.Properties;
namespace NormeTra.RHPS.Ctrl
{
    public class AddMRPictureFrm : Form
    {
        #region "变量参数定义"
        /// <summary>
        /// Image passed in by the caller. After an OK result it holds the image to use, or null
        /// when Delete was pressed.
        /// </summary>
        public Image SelectImage = null;
        /// <summary>
        /// Top-left offset used whenever picSource is put back at its starting position inside the
        /// scrolling panel.
        /// </summary>
        private System.Drawing.Point InitLocation = new System.Drawing.Point(5, 5);
        /// <summary>
        /// Form width with the edit panel showing. Constructors save the designer width here before
        /// narrowing the form, and SetShowPicPanl restores it.
        /// </summary>
        int FormWidth = 913;
        /// <summary>
        /// Cursor last built by SetCursor, kept so that the previous one can be disposed when a new
        /// one replaces it.
        /// </summary>
        private Cursor zoomCursor = null;
        #endregion
        public AddMRPictureFrm(Image selectImage)
        {
            InitializeComponent();
            // Only stored here; Load copies it into both picture boxes.
            SelectImage = selectImage;
            this.picSource.SizeMode = PictureBoxSizeMode.AutoSize;
        }
        public AddMRPictureFrm(int mode,string fileName)
        {
            InitializeComponent();
            this.picSource.SizeMode = PictureBoxSizeMode.AutoSize;
            // Modes 0 and 1 both relabel the save button as send. Only mode 1 keeps the file name,
            // so only mode 1 has Shown open it. Any other value keeps the designer texts.
            switch (mode)
            {
                case 0://从本地照片进行加工发送
                    this.btnSave.Text = "发送(&S)";
                    this.Text = "发送图片"; 
                    break;
                case 1:
                    this.btnSave.Text = "发送(&S)"; 
                    this.Text = "查看图片"; this.openFileDialog.FileName = fileName;
                    break;
                    
            }
            // With no file name, the left editing panel collapses and the form narrows to the
            // preview width plus 50, e.g. 271 + 50 = 321.
            if (string.IsNullOrEmpty(fileName))
            {
                this.splitContainer1.Panel1Collapsed = true;
                FormWidth = this.Width;
                this.Width = this.picView.Width + 50;
                
            }
            this.picSource.SizeMode = PictureBoxSizeMode.AutoSize;
        }
        public AddMRPictureFrm()
        {
            InitializeComponent();
            this.picSource.SizeMode = PictureBoxSizeMode.AutoSize;
        }
        /// <summary>
        /// View-only constructor: it hides the open, capture, save and delete buttons and the
        /// preview, and leaves the source picture for Shown to fill from fileName.
        /// </summary>
        public AddMRPictureFrm(string fileName)
        {
            InitializeComponent();
            if (string.IsNullOrEmpty(fileName))
            {
                this.splitContainer1.Panel1Collapsed = true;
                FormWidth = this.Width;
                this.Width = this.picView.Width + 50;
            }
            this.picSource.SizeMode = PictureBoxSizeMode.AutoSize;
            this.openFileDialog.FileName = fileName;
            this.btnCutPic.Visible = false;
            this.btnDelete.Visible = false;
            this.btnOpen.Visible = false;
            this.btnSave.Visible = false;
            this.picView.Visible = false;
            this.label2.Visible = false;
            this.Text = "查看图片";
        }
        /// <summary>
        /// Handles CheckedChanged for both radio buttons and is also called directly after a file
        /// opens. It reloads the file from disk, so earlier zoom or rotation on picSource is
        /// discarded. Normal sizes the box to the image's pixel size; Zoom keeps the box size and
        /// fits the image inside it. Load errors are swallowed.
        /// </summary>
        private void SetPicture(object sender, System.EventArgs e)
        {
            try
            {
                if (rdoNormal.Checked)
                {
                    this.picSource.SizeMode = PictureBoxSizeMode.AutoSize;
                    if (!string.IsNullOrEmpty(openFileDialog.FileName))
                    {
                        picSource.Load(openFileDialog.FileName);
                        picSource.Location = InitLocation;
                        picSource.Width = picSource.Image.Width;
                        picSource.Height = picSource.Image.Height;
                     }
                }
                if (rdoRoom.Checked)
                {
                    this.picSource.SizeMode = PictureBoxSizeMode.Zoom;
                    if (!string.IsNullOrEmpty(openFileDialog.FileName))
                    {
                        picSource.Load(openFileDialog.FileName);
                        picSource.Location = InitLocation;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 打开文件后显示处理面板
        /// </summary>
        private void SetShowPicPanl()
        {
            // Restores the saved width and the designer split, then centres the form horizontally
            // in the working area. For a 1920-wide area at X 0 and a width of 913, X becomes (1920
            // - 913) / 2 = 503.
            this.Width = FormWidth;
            this.splitContainer1.SplitterDistance = 602;
            this.splitContainer1.Panel1Collapsed = false;
            System.Drawing.Rectangle ret = System.Windows.Forms.Screen.GetWorkingArea(this);
            this.Location = new System.Drawing.Point(ret.X + (ret.Width-FormWidth)/2,this.Location.Y);

        }
        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A fresh dialog replaces the designer one, dropping any file name a constructor
                // set. It is disposed below whether or not a file was picked.
                openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "图片(*.jpg;*.jpeg)|*.jpg;*.jpeg|位图(*.bmp)|*.bmp|PNG(*.png)|*.png";
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    SetShowPicPanl();
                    // Any current images are disposed before both boxes load the chosen file.
                    if (picSource.Image != null)
                    {
                        picSource.Image.Dispose();
                    }
                    if (picView.Image != null)
                    {
                        picView.Image.Dispose();
                    }
                    // Checking Normal may already run SetPicture through CheckedChanged. The
                    // explicit call below still applies the native-size layout when Normal was
                    // already checked.
                    rdoNormal.Checked = true;  
                    picSource.Load(openFileDialog.FileName);
                    picSource.Location= InitLocation;
                    picView.Load(openFileDialog.FileName);
                    SetPicture(null,null);
                }
                openFileDialog.Dispose();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCutPic_Click(object sender, System.EventArgs e)
        {
            // The capture form is modal. Afterwards, an image on the clipboard takes precedence
            // over its CutImage, and either one becomes the preview that Save returns.
            using (PictureTool.FrmCapture fc = new PictureTool.FrmCapture())
            {
                fc.ShowDialog();
                picView.Image = Clipboard.GetImage() ?? fc.CutImage;
            }
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            //保存图片
            if (picView.Image != null)
            {
                // The caller receives the preview image, not the edited source; setting
                // DialogResult closes the modal dialog.
                SelectImage = picView.Image;
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }else
            {
                MessageBox.Show("请选定要保存的图片范围。", "提示",MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void AddMRPictureFrm_Load(object sender, EventArgs e)
        {
            // Both boxes share the one Image instance from SelectImage. If the assignment throws,
            // all three are cleared and the dialog opens empty; Delete is offered only when an
            // image exists.
            picSource.Image = picView.Image = null;
            try
            {
                picSource.Image = picView.Image = SelectImage;
            }catch
            {
                picSource.Image = picView.Image = SelectImage = null;
            }
            if (SelectImage == null)  btnDelete.Visible = false;
            else btnDelete.Visible = true;
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            // A null image together with OK tells the caller to remove the existing image.
            SelectImage = null;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void AddMRPictureFrm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        /// <summary>
        /// 放大或缩小图片
        /// 不能实时放大或缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picSource_MouseDown(object sender, MouseEventArgs e)
        {
            // Each click switches to Zoom mode, scrolls back to the origin and scales the box by
            // 1.2. A left click grows it while it is narrower than 1600 (1000 becomes 1200); a
            // right click shrinks it while it is wider than 50 (1200 becomes 1000). MouseUp
            // restores the default cursor.
            this.picSource.SizeMode = PictureBoxSizeMode.Zoom; 
            this.splitContainer1.Panel1.AutoScrollPosition = InitLocation;
            picSource.Location = InitLocation;
            if (e.Button == MouseButtons.Left)
            {
                if (picSource.Width < 1600)
                {
                    picSource.Width = Convert.ToInt32(picSource.Width * 1.2);
                    picSource.Height = Convert.ToInt32(picSource.Height * 1.2);

                    SetCursor(Resources.zoom_in, new Point(0, 0));
                }
               
            }
            if (e.Button == MouseButtons.Right)
            {
                if (picSource.Width > 50)
                {
                    picSource.Width = Convert.ToInt32(picSource.Width / 1.2);
                    picSource.Height = Convert.ToInt32(picSource.Height / 1.2);
                    SetCursor(Properties.Resources.zoom_out, new Point(0, 0));
                }
            }
        }
        /// <summary>
        /// 设置缩放点的图片光标
        /// </summary>
        /// <param name="cursor">png格式的位图</param>
        /// <param name="hotPoint">位图和鼠标的相对位置</param>
        public void SetCursor(System.Drawing.Bitmap cursor, System.Drawing.Point hotPoint)
        {
            int X1 = hotPoint.X;// 当前光标中点的i坐标
            int Y1 = hotPoint.Y;//当前光标中点的j坐标



            // With hotPoint (0,0), a 32×32 bitmap goes onto a 64×64 canvas drawn at (32,32), which
            // puts the bitmap's top-left corner at the canvas centre.
            Bitmap bmpCur = new Bitmap(2 * cursor.Width - X1, 2 * cursor.Height - Y1);//创建和原图片大小的画布并将图片变量赋值给它。
            Graphics gfx1 = Graphics.FromImage(bmpCur);
            // A fully transparent background, so only the bitmap's own pixels show in the cursor.
            gfx1.Clear(System.Drawing.Color.FromArgb(0, 0, 0, 0));
            gfx1.DrawImage(cursor, cursor.Width - X1, cursor.Height - Y1, cursor.Width, cursor.Height);//创建新光标



            // The old cursor is disposed only after the new one is assigned, so the form never
            // holds a disposed cursor.
            Cursor oldCursor = zoomCursor;
            zoomCursor = new Cursor(bmpCur.GetHicon());
            this.Cursor = zoomCursor;//更新光标
            if (oldCursor != null) oldCursor.Dispose();



            gfx1.Dispose();
            bmpCur.Dispose();
        }

        private void btnRotateFlip_Click(object sender, EventArgs e)
        {
            // RotateFlip changes the Image object itself, so Refresh is needed to repaint it.
            if (picSource.Image!=null) picSource.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);//顺时针旋转90度
            picSource.Refresh();
        }
        //逆时针旋转90度
        private void btnRotateFlip90y_Click(object sender, EventArgs e)
        {
            if (picSource.Image!=null) picSource.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            picSource.Refresh();
        }

        private void btnRotateFlip180y_Click(object sender, EventArgs e)
        {
            // RotateNoneFlipX mirrors the image left to right.
            if (picSource.Image!=null) picSource.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
            picSource.Refresh();
        }
        //如果图片文件名不为空，则直接打开
        private void AddMRPictureFrm_Shown(object sender, EventArgs e)
        {
            // Runs once the form is visible and opens a file name kept by a constructor at native
            // size. When the name is empty, the image set in Load stays.
            if (!string.IsNullOrEmpty(openFileDialog.FileName))
            {
                picSource.Load(openFileDialog.FileName);
                picSource.Location = InitLocation;
                rdoNormal.Checked= true;
                SetPicture(null,null);
            }

        }

        private void picSource_MouseUp(object sender, MouseEventArgs e)
        {
            // Replaces the zoom cursor set in MouseDown. zoomCursor itself is kept until the next
            // SetCursor disposes it.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        #region Windows 窗体设计器生成的代码
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox picView;
        private System.Windows.Forms.PictureBox picSource;
        private System.Windows.Forms.Button btnCutPic;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoRoom;
        private System.Windows.Forms.RadioButton rdoNormal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRotateFlip90X;
        private System.Windows.Forms.Button btnRotateFlip90y;
        private System.Windows.Forms.Button btnRotateFlip180y;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMRPictureFrm));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCutPic = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.picSource = new System.Windows.Forms.PictureBox();
            this.btnRotateFlip180y = new System.Windows.Forms.Button();
            this.btnRotateFlip90y = new System.Windows.Forms.Button();
            this.btnRotateFlip90X = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rdoRoom = new System.Windows.Forms.RadioButton();
            this.rdoNormal = new System.Windows.Forms.RadioButton();
            this.picView = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSource)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "图片|*.jpg;*.jpeg|位图|*.bmp|PNG|*.png";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 294);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "效果预览";
            // 
            // btnCutPic
            // 
            this.btnCutPic.Location = new System.Drawing.Point(205, 75);
            this.btnCutPic.Name = "btnCutPic";
            this.btnCutPic.Size = new System.Drawing.Size(75, 34);
            this.btnCutPic.TabIndex = 16;
            this.btnCutPic.Text = "切图(&Q)";
            this.btnCutPic.UseVisualStyleBackColor = true;
            this.btnCutPic.Click += new System.EventHandler(this.btnCutPic_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(205, 22);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 34);
            this.btnOpen.TabIndex = 20;
            this.btnOpen.Text = "打开(&D)";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(205, 272);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 34);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(205, 129);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 34);
            this.btnDelete.TabIndex = 24;
            this.btnDelete.Text = "删除图片";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.picSource);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnRotateFlip180y);
            this.splitContainer1.Panel2.Controls.Add(this.btnRotateFlip90y);
            this.splitContainer1.Panel2.Controls.Add(this.btnRotateFlip90X);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.btnDelete);
            this.splitContainer1.Panel2.Controls.Add(this.btnSave);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.btnOpen);
            this.splitContainer1.Panel2.Controls.Add(this.btnCutPic);
            this.splitContainer1.Panel2.Controls.Add(this.picView);
            this.splitContainer1.Size = new System.Drawing.Size(907, 562);
            this.splitContainer1.SplitterDistance = 602;
            this.splitContainer1.TabIndex = 25;
            // 
            // picSource
            // 
            this.picSource.BackColor = System.Drawing.Color.White;
            this.picSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSource.Location = new System.Drawing.Point(3, 5);
            this.picSource.Name = "picSource";
            this.picSource.Size = new System.Drawing.Size(583, 536);
            this.picSource.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSource.TabIndex = 17;
            this.picSource.TabStop = false;
            this.picSource.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSource_MouseDown);
            this.picSource.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSource_MouseUp);
            // 
            // btnRotateFlip180y
            // 
            this.btnRotateFlip180y.Location = new System.Drawing.Point(34, 245);
            this.btnRotateFlip180y.Name = "btnRotateFlip180y";
            this.btnRotateFlip180y.Size = new System.Drawing.Size(87, 27);
            this.btnRotateFlip180y.TabIndex = 27;
            this.btnRotateFlip180y.Text = "翻转180度";
            this.btnRotateFlip180y.UseVisualStyleBackColor = true;
            this.btnRotateFlip180y.Click += new System.EventHandler(this.btnRotateFlip180y_Click);
            // 
            // btnRotateFlip90y
            // 
            this.btnRotateFlip90y.Location = new System.Drawing.Point(34, 212);
            this.btnRotateFlip90y.Name = "btnRotateFlip90y";
            this.btnRotateFlip90y.Size = new System.Drawing.Size(87, 27);
            this.btnRotateFlip90y.TabIndex = 26;
            this.btnRotateFlip90y.Text = "逆时旋转90度";
            this.btnRotateFlip90y.UseVisualStyleBackColor = true;
            this.btnRotateFlip90y.Click += new System.EventHandler(this.btnRotateFlip90y_Click);
            // 
            // btnRotateFlip90X
            // 
            this.btnRotateFlip90X.Location = new System.Drawing.Point(34, 179);
            this.btnRotateFlip90X.Name = "btnRotateFlip90X";
            this.btnRotateFlip90X.Size = new System.Drawing.Size(87, 27);
            this.btnRotateFlip90X.TabIndex = 25;
            this.btnRotateFlip90X.Text = "顺时旋转90度";
            this.btnRotateFlip90X.UseVisualStyleBackColor = true;
            this.btnRotateFlip90X.Click += new System.EventHandler(this.btnRotateFlip_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rdoRoom);
            this.groupBox1.Controls.Add(this.rdoNormal);
            this.groupBox1.Location = new System.Drawing.Point(19, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(113, 149);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 24);
            this.label1.TabIndex = 12;
            this.label1.Text = "鼠标左键：放大\r\n鼠标右键：缩小";
            // 
            // rdoRoom
            // 
            this.rdoRoom.AutoSize = true;
            this.rdoRoom.Checked = true;
            this.rdoRoom.Location = new System.Drawing.Point(15, 61);
            this.rdoRoom.Name = "rdoRoom";
            this.rdoRoom.Size = new System.Drawing.Size(71, 16);
            this.rdoRoom.TabIndex = 11;
            this.rdoRoom.TabStop = true;
            this.rdoRoom.Text = "同比缩放";
            this.rdoRoom.UseVisualStyleBackColor = true;
            this.rdoRoom.CheckedChanged += new System.EventHandler(this.SetPicture);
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
            // picView
            // 
            this.picView.BackColor = System.Drawing.Color.White;
            this.picView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picView.Location = new System.Drawing.Point(19, 316);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(271, 214);
            this.picView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picView.TabIndex = 18;
            this.picView.TabStop = false;
            // 
            // AddMRPictureFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(907, 562);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMRPictureFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "插入图片";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AddMRPictureFrm_FormClosed);
            this.Load += new System.EventHandler(this.AddMRPictureFrm_Load);
            this.Shown += new System.EventHandler(this.AddMRPictureFrm_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSource)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
