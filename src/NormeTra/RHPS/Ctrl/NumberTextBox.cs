/*
 * Restricts a TextBox to unsigned decimal entry: KeyPress filters keystrokes, Leave tidies a dot
 * at either end, and Validating, raised after Leave, normalises the text through double.Parse or
 * flags it with the ErrorProvider.
 */
using System;
using System.Windows.Forms;

namespace NormeTra.RHPS.Ctrl
{
    public class NumberTextBox:TextBox
    {
        private System.ComponentModel.IContainer components;
        private ErrorProvider err;

        protected override void Dispose(bool disposing)
        {
            // The container owns err, so disposing it also releases the error provider.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // NumberTextBox
            this.Leave += new System.EventHandler(this.NumberTextBox_Leave);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberTextBox_KeyPress);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.NumberTextBox_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);

        }

        public NumberTextBox()
        {
            InitializeComponent();
            this.ImeMode = ImeMode.Disable;
        }

        private void NumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                string s = this.Text;
                // An empty box is read as 1, so it always validates.
                if (string.IsNullOrEmpty(s))
                    s = "1";
                this.Text = Convert.ToString(double.Parse(s));
                err.Clear();
            }
            catch
            {
                // Cancelling keeps focus in the box until the text parses, and a successful parse
                // clears the icon.
                err.SetError(this, "输入的数据错误！");
                e.Cancel = true;
            }
        }

        private void NumberTextBox_Leave(object sender, EventArgs e)
        {
            // The trailing check uses the length after any "0" is prepended; "3." becomes "3".
            int l = Text.Length;
            if (l > 0)
            {
                if (Text.IndexOf('.') == 0)
                    Text = "0" + Text;
                if (Text.IndexOf('.') == Text.Length - 1)
                    Text = Text.Substring(0, Text.Length - 1);
            }
        }

        private void NumberTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (character 8) always passes so deletions work.
            if (e.KeyChar == 8)
            {
                return;
            }
            if (e.KeyChar == '.')
            {
                string s = Text;
                // Only one dot is allowed, and a second is swallowed.
                if (s.IndexOf('.') >= 0)
                {
                    e.Handled = true;
                }
                return;
            }
            if (e.KeyChar < '0' | e.KeyChar > '9')
            {
                e.Handled = true;
            }
        }
    }
}
