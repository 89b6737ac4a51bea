/*
 * Shows the given text in a small top-most box and closes it by itself one second after it is
 * first shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 状态提示小窗口（如：正在保存，请稍后）；调用者不关闭它，显示后界面空闲时自行关闭
    /// </summary>
    public class frmCurrentState : Form
    {
        private Label lblState;

        public frmCurrentState(string state)
        {
            InitializeComponent();
            this.lblState.Text = state;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Timer closeTimer = new Timer { Interval = 1000 };
            // The timer disposes itself on its first tick, so Close runs once.
            closeTimer.Tick += delegate { closeTimer.Dispose(); Close(); };
            closeTimer.Start();
        }

        private void InitializeComponent()
        {
            this.lblState = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblState.Name = "lblState";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ClientSize = new System.Drawing.Size(260, 60);
            this.ControlBox = false;
            this.Controls.Add(this.lblState);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCurrentState";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提示";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
