using System.Drawing;
using System.Windows.Forms;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 状态提示小窗口（如：正在保存，请稍后）
    /// </summary>
    public class frmCurrentState : Form
    {
        private Label lblState;

        public frmCurrentState(string state)
        {
            InitializeComponent();
            this.lblState.Text = state;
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
