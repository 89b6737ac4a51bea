/*
 * Shows one image in a picture box, with four radio buttons choosing its size mode. The image,
 * from the constructor or the public SelectImage field, is assigned on Load and disposed on close,
 * so callers must not reuse it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVik.ZALRIMEX.Ctrl
{
    public partial class ViewMRPictureFrm : Form
    {
        public Image SelectImage;
        public ViewMRPictureFrm(Image selectImage)
        {
            this.InitializeComponent();
            // Replaces the designer's splitter distance of 62.
            scHead.SplitterDistance = 65;

            SelectImage = selectImage;
        }

        public ViewMRPictureFrm()
        {
            this.InitializeComponent();
            scHead.SplitterDistance = 65;
        }

        /// <summary>
        /// 根据设置显示图片的方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetPicture(object sender, EventArgs e)
        {
            // Both the unchecked and the newly checked button raise CheckedChanged; either way
            // only the checked button's mode applies.
            if (rdoNormal.Checked)
            {
                picView.SizeMode = PictureBoxSizeMode.Normal;
            }
            if (rdoStretchImage.Checked)
            {
                picView.SizeMode = PictureBoxSizeMode.StretchImage;
            }
            if (rdoRoom.Checked)
            {
                picView.SizeMode = PictureBoxSizeMode.Zoom;
            }
            if (rdoCenterImage.Checked)
            {
                picView.SizeMode = PictureBoxSizeMode.CenterImage;
            }
        }

        #region 加载事件
        private void ViewMRPictureFrm_Load(object sender, EventArgs e)
        {
            // Applies the default Zoom mode, from the checked rdoRoom, before the image is shown.
            SetPicture(null, null);
            picView.Image = SelectImage;
        }

        #endregion

        #region 窗体关闭事件
        private void ViewMRPictureFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (picView.Image != null)
            {
                picView.Image.Dispose();
            }
        }
        #endregion

    }
}
