using System.Windows.Forms;

namespace NormeTra.MIRIVEX.Ctrl
{
    /// <summary>
    /// 提示框（主窗体中作MessageBox的别名）
    /// </summary>
    public static class PopupMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
