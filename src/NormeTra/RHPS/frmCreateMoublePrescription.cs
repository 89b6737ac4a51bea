/*
 * Dialog that creates or edits a prescription template. Both constructors set
 * MdcMoublePrescription and then call Init, which fills the colour, printer and report lists and
 * copies the model's values into the controls. Report files are listed from the folder chosen by
 * IsMdc under the startup path. On OK the name must be non-blank and, unless unchanged, unused for
 * that IsMdc, and the chosen report file must exist. A new MoublePrescription is then built,
 * inserted or updated, and placed in MdcMoublePrescription for the caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 新建或修改处方模板（名称、底色、字体颜色、打印机、报表文件）。
    /// IsMdc：0 中医（ChinaTemplateReport），1 西药、中成药（TemplateReport），2 项目（ItemTemplateReport）。
    /// 确定后 MdcMoublePrescription 为保存的模板（新建时带新ID）。
    /// </summary>
    public class frmCreateMoublePrescription : Form
    {
        /// <summary>
        /// Indexed by IsMdc, so IsMdc must be 0, 1 or 2, or the lookup throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] REPORT_DIRS = { @"\ChinaTemplateReport\", @"\TemplateReport\", @"\ItemTemplateReport\" };
        /// <summary>
        /// A colour's position in this list is the value stored as FontColor; for example, the
        /// second entry is saved as 1.
        /// </summary>
        private static readonly string[] FONT_COLORS = { "黑色", "红色", "绿色", "藏青" };

        private MoublePrescriptionBLL moublePrescriptionBLL = new MoublePrescriptionBLL();

        /// <summary>
        /// A fresh object for the create path. The edit path replaces it with the caller's object,
        /// and a successful OK replaces it again with the saved copy.
        /// </summary>
        public MoublePrescription MdcMoublePrescription = new MoublePrescription();

        private Label label1;
        private TextBox txtName;
        private Label label2;
        private ComboBox cboBackColor;
        private Label label3;
        private ComboBox cboFontColor;
        private Label label4;
        private ComboBox cboPrint;
        private Label label5;
        private ComboBox cboReport;
        private Button btnOK;
        private Button btnCancel;
        private ErrorProvider err;

        /// <summary>
        /// 新建处方模板
        /// </summary>
        public frmCreateMoublePrescription(int isMdc)
        {
            InitializeComponent();
            MdcMoublePrescription.IsMdc = isMdc;
            Init();
        }

        /// <summary>
        /// 修改处方模板
        /// </summary>
        public frmCreateMoublePrescription(MoublePrescription mdcMoublePrescription)
        {
            InitializeComponent();
            MdcMoublePrescription = mdcMoublePrescription;
            this.Text = "修改处方模板";
            Init();
        }

        private void Init()
        {
            // Four background options; an item's index is the value stored as BackColor.
            for (int i = 0; i < 4; i++)
            {
                cboBackColor.Items.Add(CommonTool.BackColorPrescriptionText(i));
            }
            cboFontColor.Items.AddRange(FONT_COLORS);
            cboPrint.Items.AddRange(CustomPrintPaperSize.GetPrinterList().ToArray());
            string dir = Application.StartupPath + REPORT_DIRS[MdcMoublePrescription.IsMdc];
            // A missing folder leaves the report list empty instead of failing.
            if (Directory.Exists(dir))
            {
                foreach (FileInfo file in Tool.GetFiles(dir))
                {
                    cboReport.Items.Add(file.Name);
                }
            }
            txtName.Text = MdcMoublePrescription.Name;
            // Stored colour values must be 0 to 3 to match the four items in each list, or setting
            // SelectedIndex throws ArgumentOutOfRangeException.
            cboBackColor.SelectedIndex = MdcMoublePrescription.BackColor;
            cboFontColor.SelectedIndex = MdcMoublePrescription.FontColor;
            // The printer and report boxes are editable, so their Text can hold a value that is
            // not in the list.
            cboPrint.Text = MdcMoublePrescription.PrinterName;
            cboReport.Text = MdcMoublePrescription.ReportName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                err.Clear();
                string name = txtName.Text.Trim();
                if (name == "")
                {
                    err.SetError(txtName, "不能为空！");
                    return;
                }
                // The existence check runs only when the name differs from the loaded one, so
                // editing other settings keeps the template's own name.
                if (name != MdcMoublePrescription.Name && moublePrescriptionBLL.IsExist(name, MdcMoublePrescription.IsMdc))
                {
                    err.SetError(txtName, "该名称已经存在，请重新命名！");
                    return;
                }
                // Typed report names are checked in the same folder; an empty choice fails because
                // File.Exists is false for a folder path.
                if (!File.Exists(Application.StartupPath + REPORT_DIRS[MdcMoublePrescription.IsMdc] + cboReport.Text))
                {
                    err.SetError(cboReport, "选择的打印摸版文件不存在！");
                    return;
                }
                // A new object is filled instead of editing MdcMoublePrescription, so the object
                // passed in by the caller is not modified.
                MoublePrescription mp = new MoublePrescription();
                mp.ID = MdcMoublePrescription.ID;
                mp.IsMdc = MdcMoublePrescription.IsMdc;
                mp.Name = name;
                mp.BackColor = cboBackColor.SelectedIndex;
                mp.FontColor = cboFontColor.SelectedIndex;
                mp.PrinterName = cboPrint.Text;
                mp.ReportName = cboReport.Text;
                if (mp.ID == 0)
                {
                    moublePrescriptionBLL.Insert(mp);
                    // The new ID is looked up by name and IsMdc, taking the first row returned.
                    mp.ID = Convert.ToInt32(moublePrescriptionBLL.Select(mp.Name, mp.IsMdc).Rows[0]["ID"]);
                }
                else
                {
                    moublePrescriptionBLL.Update(mp);
                }
                MdcMoublePrescription = mp;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label { Location = new Point(20, 22), AutoSize = true, Text = "名称" };
            this.txtName = new TextBox { Location = new Point(80, 18), Size = new Size(200, 21), MaxLength = 50, Name = "txtName" };
            this.label2 = new Label { Location = new Point(20, 52), AutoSize = true, Text = "底色" };
            this.cboBackColor = new ComboBox { Location = new Point(80, 48), Size = new Size(200, 20), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cboBackColor" };
            this.label3 = new Label { Location = new Point(20, 82), AutoSize = true, Text = "字体颜色" };
            this.cboFontColor = new ComboBox { Location = new Point(80, 78), Size = new Size(200, 20), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cboFontColor" };
            this.label4 = new Label { Location = new Point(20, 112), AutoSize = true, Text = "打印机" };
            this.cboPrint = new ComboBox { Location = new Point(80, 108), Size = new Size(200, 20), Name = "cboPrint" };
            this.label5 = new Label { Location = new Point(20, 142), AutoSize = true, Text = "打印模版" };
            this.cboReport = new ComboBox { Location = new Point(80, 138), Size = new Size(200, 20), Name = "cboReport" };
            this.btnOK = new Button { Location = new Point(124, 178), Size = new Size(75, 28), Text = "确定", Name = "btnOK" };
            this.btnCancel = new Button { Location = new Point(205, 178), Size = new Size(75, 28), Text = "取消", Name = "btnCancel", DialogResult = DialogResult.Cancel };
            this.err = new ErrorProvider { ContainerControl = this };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.AddRange(new Control[] { label1, txtName, label2, cboBackColor, label3, cboFontColor, label4, cboPrint, label5, cboReport, btnOK, btnCancel });
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(310, 220);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmCreateMoublePrescription";
            this.Text = "新建处方模板";
        }
    }
}
