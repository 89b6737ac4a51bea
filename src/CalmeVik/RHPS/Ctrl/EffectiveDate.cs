/*
 * Combines a date picker with a narrow drop-down of preset periods to enter an effective date
 * exchanged as a six-character yyMMdd code. SetDate loads a code, or today when the code is empty,
 * and GetDate returns the picker value in the same form. Choosing a preset moves the picker to
 * today plus that period, and ModeEdit and ModeView switch between editable and read-only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVik.RHPS.Ctrl
{
    public class EffectiveDate : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox cboSetDate;

        private System.Windows.Forms.DateTimePicker dtpDate;
        private ErrorProvider error;

        public EffectiveDate()
        {
            InitializeComponent();
            SetAlign();
        }

        public void SetAlign()
        {
            // The width follows the combo's current height plus 5 pixels, so the constructor calls
            // this after InitializeComponent has sized the combo.
            this.cboSetDate.Width = this.cboSetDate.Height + 5;
        }

        /// <summary>
        /// 根据有效日期代码设置时间
        /// </summary>
        /// <param name="dateCode">设置日期代码</param>
        public void SetDate(string dateCode)
        {
            String date = DateTime.Now.ToString("yy-MM-dd");

            if (!String.IsNullOrEmpty(dateCode))
            {
                // Splits the code into yy-MM-dd from its first two characters, the next two and
                // the rest; a code shorter than four characters makes Substring throw, and text
                // that does not parse makes Convert.ToDateTime throw.
                date = String.Format("{0}-{1}-{2}", dateCode.Substring(0, 2), dateCode.Substring(2, 2), dateCode.Substring(4));
            }

            this.dtpDate.Value = Convert.ToDateTime(date);
        }

        /// <summary>
        /// 得到有效代码
        /// </summary>
        /// <returns>日期代码</returns>
        public string GetDate()
        {
            // Drops the time of day and yields the form SetDate accepts, so a value read here
            // loads back unchanged.
            return this.dtpDate.Value.ToString("yyMMdd");
        }

        /// <summary>
        /// 设置编辑模式
        /// </summary>
        public void ModeEdit()
        {
            this.dtpDate.Enabled = true;
            this.cboSetDate.Visible = true;
        }

        /// <summary>
        /// 设置只读模式
        /// </summary>
        public void ModeView()
        {
            this.dtpDate.Enabled = false;
            this.cboSetDate.Visible = false;
        }

        private void cboSetDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each preset is added to today's date at midnight; any other text leaves the picker
            // unchanged.
            switch (this.cboSetDate.Text)
            {
                case "1周":
                    this.dtpDate.Value = DateTime.Now.Date.AddDays(7);
                    break;
                case "2周":
                    this.dtpDate.Value = DateTime.Now.Date.AddDays(7 * 2);
                    break;
                case "1月":
                    this.dtpDate.Value = DateTime.Now.Date.AddMonths(1);
                    break;
                case "2月":
                    this.dtpDate.Value = DateTime.Now.Date.AddMonths(2);
                    break;
                case "3月":
                    this.dtpDate.Value = DateTime.Now.Date.AddMonths(3);
                    break;
                case "6月":
                    this.dtpDate.Value = DateTime.Now.Date.AddMonths(6);
                    break;
                case "1年":
                    this.dtpDate.Value = DateTime.Now.Date.AddYears(1);
                    break;
                default:
                    break;
            }
        }

        private void dtpDate_Validating(object sender, CancelEventArgs e)
        {
            // Clearing first removes the message from an earlier failed check once the date is
            // today or later, while cancelling keeps focus on the picker until then.
            error.Clear();
            if(this.dtpDate.Value < DateTime.Now.Date)
            {
                error.SetError(this.dtpDate, "有效日期不能小于当天日期！");
                e.Cancel = true;
            }
        }

        #region 组件设计器生成的代码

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

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cboSetDate = new System.Windows.Forms.ComboBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.error = new ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // cboSetDate
            // 
            this.cboSetDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSetDate.DropDownWidth = 50;
            this.cboSetDate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboSetDate.ItemHeight = 12;
            this.cboSetDate.Items.AddRange(new object[] {
            "1周",
            "2周",
            "1月",
            "2月",
            "3月",
            "6月",
            "1年"});
            this.cboSetDate.Location = new System.Drawing.Point(105, 3);
            this.cboSetDate.Name = "cboSetDate";
            this.cboSetDate.Size = new System.Drawing.Size(23, 20);
            this.cboSetDate.TabIndex = 1;
            this.cboSetDate.SelectedIndexChanged += new System.EventHandler(this.cboSetDate_SelectedIndexChanged);
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(3, 3);
            this.dtpDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(109, 21);
            this.dtpDate.TabIndex = 2;
            this.dtpDate.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpDate.Validating += new System.ComponentModel.CancelEventHandler(this.dtpDate_Validating);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            // 
            // EffectiveDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.cboSetDate);
            this.Name = "EffectiveDate";
            this.Size = new System.Drawing.Size(135, 29);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
