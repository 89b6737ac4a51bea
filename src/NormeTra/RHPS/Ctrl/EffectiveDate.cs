/*
 * A user control for choosing an expiry date: a date picker paired with a narrow drop-down of
 * preset periods whose choices depend on UserLogin.UseType. Picking a preset sets the picker to
 * today plus that period. Validation rejects past dates and clamps later ones to the maximum
 * allowed for the user's level. Callers pass dates in and out as six-digit yyMMdd strings through
 * SetDate and GetDate, or read Value, and switch between ModeEdit and ModeView.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NormeTra.RHPS.Facade;

namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// 有效日期选择控件
    /// </summary>
    public class EffectiveDate : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ComboBox cboSetDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.ErrorProvider error;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public EffectiveDate()
        {
            // 该调用是 Windows.Forms 窗体设计器所必需的。
            InitializeComponent();
            SetAlign();
            // The designer fills the list with all seven presets. It is cleared and refilled so
            // each level sees only periods within its limit; an unknown UseType leaves the list
            // empty.
            cboSetDate.Items.Clear();
            switch (UserLogin.UseType) //先是判断这个用户属于什么级别，然后赋予他期限
            {
                case 0://实名医生
                    cboSetDate.Items.Add("1周");
                    break;
                case 1://普通用户
                    cboSetDate.Items.Add("1周"); cboSetDate.Items.Add("2周");
                    cboSetDate.Items.Add("1月"); cboSetDate.Items.Add("2月");
                    cboSetDate.Items.Add("3月");
                    break;
                case 2://中级用户
                    cboSetDate.Items.Add("1周"); cboSetDate.Items.Add("2周");
                    cboSetDate.Items.Add("1月"); cboSetDate.Items.Add("2月");
                    cboSetDate.Items.Add("3月"); cboSetDate.Items.Add("6月");
                    break;
                case 3://VIP用户、管理员
                    cboSetDate.Items.Add("1周"); cboSetDate.Items.Add("2周");
                    cboSetDate.Items.Add("1月"); cboSetDate.Items.Add("2月");
                    cboSetDate.Items.Add("3月"); cboSetDate.Items.Add("6月");
                    cboSetDate.Items.Add("1年");
                    break;
            }
            
        }
        public void SetAlign()
        {
            // Makes the drop-down about square so that mostly its arrow shows beside the picker; a
            // height of 20 gives a width of 25.
            cboSetDate.Width = cboSetDate.Height + 5;
        }
        /// <summary>
        /// 设置选中的日期。默认为当前日期。
        /// </summary>
        /// <param name="dateCode">YYMMDD格式日期</param>
        public void SetDate(string dateCode)
        {
            // Defaults to today. A code such as 240315 becomes "24-03-15" before
            // Convert.ToDateTime parses it. The code needs at least four characters, and how the
            // two-digit year and field order are read depends on the current culture.
            string str = DateTime.Now.ToString("yy-MM-dd");
            if (!String.IsNullOrEmpty(dateCode))
            {
                str = String.Format("{0}-{1}-{2}", dateCode.Substring(0, 2),
                    dateCode.Substring(2, 2), dateCode.Substring(4));
            }
            dtpDate.Value = Convert.ToDateTime(str);
        }
        /// <summary>
        /// 得到选中的日期代码
        /// </summary>
        /// <returns></returns>
        public string GetDate()
        {
            // Reverse of SetDate: 15 March 2024 gives "240315".
            return dtpDate.Value.ToString("yyMMdd");
        }
        /// <summary>
        /// 取得当前选中的时间值
        /// </summary>
        public DateTime Value
        {
            get { return dtpDate.Value; }
        }
        /// <summary>
        /// 将控件设置成编辑状态
        /// </summary>
        public void ModeEdit()
        {
            dtpDate.Enabled = true;
            cboSetDate.Visible = true;
        }
        /// <summary>
        /// 将控件设置成只读状态
        /// </summary>
        public void ModeView()
        {
            // Read-only state disables the picker and hides the presets; ModeEdit brings both
            // back.
            dtpDate.Enabled = false;
            cboSetDate.Visible = false;
        }

        #region 控件事件、可用方法
        private void cboSetDate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Matches on the displayed text, so these labels must equal those added in the
            // constructor. Each period counts from today at midnight; for example, "1月" on 31
            // January 2024 gives 29 February 2024 through AddMonths.
            switch (cboSetDate.Text)
            {
                case "1周":
                    dtpDate.Value = DateTime.Now.Date.AddDays(7); 
                    break;
                case "2周":
                    dtpDate.Value = DateTime.Now.Date.AddDays(14);
                    break;
                case "1月":
                    dtpDate.Value = DateTime.Now.Date.AddMonths(1);
                    break;
                case "2月":
                    dtpDate.Value = DateTime.Now.Date.AddMonths(2);
                    break;
                case "3月":
                     dtpDate.Value = DateTime.Now.Date.AddMonths(3);
                    break;
                case "6月":
                    dtpDate.Value = DateTime.Now.Date.AddMonths(6);
                    break;
                case "1年":
                    dtpDate.Value = DateTime.Now.Date.AddYears(1);
                    break;
            }
        }

        private void dtpDate_Validating(object sender, CancelEventArgs e)
        {
            error.Clear();
            // A past date cancels validation, which keeps focus on the picker until the date is
            // corrected.
            if (dtpDate.Value < DateTime.Now.Date)
            {
                error.SetError(dtpDate,"有效日期不能小于当天日期！");
                e.Cancel = true;
            }

            // Dates past the level's maximum are not cancelled but clamped, and the error icon
            // stays as a notice. For example, an ordinary user (1) who enters a date four months
            // ahead gets today plus three months.
            switch (UserLogin.UseType) //先是判断这个用户属于什么级别，然后限制他的控制
            {
                case 0://实名医生 
                    if (dtpDate.Value > DateTime.Now.Date.AddDays(7))
                    {
                        dtpDate.Value = DateTime.Now.Date.AddDays(7); 
                        error.SetError(dtpDate, "实名医生有效期最长能设置7天！");
                    }
                    break;
                case 1://普通用户
                    if (dtpDate.Value > DateTime.Now.Date.AddMonths(3))
                    {
                        dtpDate.Value = DateTime.Now.Date.AddMonths(3);
                        error.SetError(dtpDate, "普通用户有效期最长能设置3个月！");
                    }
                    break;
                case 2://中级用户
                    if (dtpDate.Value > DateTime.Now.Date.AddMonths(6))
                    {
                        dtpDate.Value = DateTime.Now.Date.AddMonths(6);
                        error.SetError(dtpDate, "中级用户有效期最长能设置6个月！"); 
                    }
                    break;
                case 3://VIP用户、管理员
                    if (dtpDate.Value > DateTime.Now.Date.AddYears(1))
                    {
                        dtpDate.Value = DateTime.Now.Date.AddYears(1);
                        error.SetError(dtpDate, "有效期最长只能设置1年！");
                    }
                    break;
            }
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cboSetDate = new System.Windows.Forms.ComboBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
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
        #endregion

    }
}
