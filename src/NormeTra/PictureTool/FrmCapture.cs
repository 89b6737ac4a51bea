/*
 * Lets the user cut a region out of a screenshot. The constructor grabs the primary screen into a
 * bitmap and shows it as the background of a borderless, topmost form covering the same bounds.
 * Dragging with the left button tracks a rectangle, which OnPaint outlines in red. Releasing the
 * button copies that region to the clipboard and to CutImage and closes the form with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PictureTool
{
    /// <summary>
    /// 截图：全屏显示当前屏幕，鼠标拖出区域后将该区域图片放入剪贴板并留在CutImage；Esc或右键取消
    /// </summary>
    public class FrmCapture : Form
    {
        private Bitmap screen;
        private Point start;
        private Rectangle area = Rectangle.Empty;
        /// <summary>
        /// 截取的图片（Mono的剪贴板不传递图片）
        /// </summary>
        public Image CutImage { get; private set; }

        public FrmCapture()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            screen = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(screen))
            {
                // Captured before the form appears, so the form is not in the picture. Bitmap
                // pixel (0,0) is the screen's top-left corner, which lines up with the form's
                // client origin.
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = bounds;
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.Cursor = Cursors.Cross;
            this.DoubleBuffered = true;
            this.BackgroundImage = screen;
            // KeyPreview routes Escape to the form even when a child control has focus.
            this.KeyPreview = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Setting DialogResult closes a form that was shown with ShowDialog.
                DialogResult = DialogResult.Cancel;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            start = e.Location;
            // Clears the old frame, so a click without a drag leaves no area.
            area = Rectangle.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Min and max keep the width and height positive whichever way the drag goes: dragging
            // from (100,80) to (40,120) gives left 40, top 80, width 60 and height 40.
            area = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A click without movement leaves an empty area and is ignored, keeping the form open.
            if (e.Button != MouseButtons.Left || area.Width < 1 || area.Height < 1) return;
            CutImage = screen.Clone(area, screen.PixelFormat);
            Clipboard.SetImage(CutImage);
            DialogResult = DialogResult.OK;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (area.Width > 0 && area.Height > 0)
            {
                using (Pen pen = new Pen(Color.Red))
                {
                    e.Graphics.DrawRectangle(pen, area);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && screen != null)
            {
                // CutImage is a separate bitmap made by Clone and is not disposed here.
                screen.Dispose();
                screen = null;
            }
            base.Dispose(disposing);
        }
    }
}
