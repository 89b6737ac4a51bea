/*
 * Dialog for one add/subtract variation of a herbal formula. A variation is a phrase in
 * txtFunction, up to eight added herbs entered in MdcChsPrescriptionRow controls, and ticked
 * base-formula herbs to remove in clbCut. The constructor builds the controls, then ShowPart lists
 * the base formula's herbs and, for an existing variation, loads its stored details. On save the
 * variation row is inserted or updated, its detail rows are deleted and rewritten with added herbs
 * first and cut herbs after, and the dialog closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// 方剂加减设置：习惯语、加入的药品（拼音码录入）、减去的原方药品
    /// </summary>
    public class AddPartChsMdcFormulae : Form
    {
        /// <summary>
        /// Number of add rows; layout, navigation, loading and saving all loop from 1 to this
        /// value.
        /// </summary>
        private const int ROW_COUNT = 8;

        /// <summary>
        /// A value of 0 or less means a new variation; Save replaces it with the ID returned by
        /// Insert, so a second save updates instead of inserting again.
        /// </summary>
        private int partID;
        private int formulaeID;
        private ChsFormulaePartBLL partBLL = new ChsFormulaePartBLL();
        private ChsFormulaePartDetailBLL partDetailBLL = new ChsFormulaePartDetailBLL();

        private Label lblFunction;
        private TextBox txtFunction;
        private Label lblAdd;
        private Label lblCut;
        private CheckedListBox clbCut;
        private Button btnSave;
        private Button btnCancel;
        private ErrorProvider err;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="partID">加减ID，0为新增</param>
        /// <param name="formulaeID">方剂ID</param>
        public AddPartChsMdcFormulae(int partID, int formulaeID)
        {
            this.partID = partID;
            this.formulaeID = formulaeID;
            InitializeComponent();
            ShowPart();
        }

        /// <summary>
        /// Finds the row by name in the form's own Controls, where InitializeComponent added it
        /// directly; returns null for an index outside 1 to ROW_COUNT.
        /// </summary>
        private MdcChsPrescriptionRow GetRow(int i)
        {
            return this.Controls["mdcChsPrescriptionRow" + i] as MdcChsPrescriptionRow;
        }

        /// <summary>
        /// 显示原方药品和已有的加减
        /// </summary>
        private void ShowPart()
        {
            ChsFormulaeDetailBLL detailBLL = new ChsFormulaeDetailBLL();
            // The cut list is filled with the base formula's herb names before any stored detail
            // is read, so stored cuts can be matched by name.
            foreach (DataRow row in detailBLL.GetChsFormulaeDetailByFormulaeID(formulaeID).Rows)
            {
                clbCut.Items.Add(row["Name"].ToString());
            }
            if (partID < 1) return;

            DataTable part = partBLL.GetChsFormulaePart(partID);
            if (part.Rows.Count > 0)
            {
                txtFunction.Text = part.Rows[0]["Function"].ToString();
            }
            int i = 1;
            foreach (DataRow row in partDetailBLL.GetChsFormulaePartList(partID, true).Rows)
            {
                string name = row["Name"].ToString();
                // A cut detail ticks the matching base herb; a name no longer in the base formula
                // is appended so that the stored cut still shows as ticked.
                if (Convert.ToBoolean(row["IsCut"]))
                {
                    int index = clbCut.Items.IndexOf(name);
                    if (index < 0) index = clbCut.Items.Add(name);
                    clbCut.SetItemChecked(index, true);
                }
                else if (i <= ROW_COUNT)
                {
                    // Added herbs fill the rows in stored order, and any beyond the eighth are not
                    // shown.
                    MdcChsPrescriptionRow mdcRow = GetRow(i++);
                    mdcRow.ID = row["RelationID"].ToString();
                    mdcRow.RelationID = row["RelationID"].ToString();
                    mdcRow.NameMdc = name;
                    mdcRow.Count = row["Count"].ToString();
                    mdcRow.Unit = row["Unit"].ToString();
                    mdcRow.UseWay = row["UseWay"].ToString();
                }
            }
        }

        /// <summary>
        /// 保存加减及其药品
        /// </summary>
        public void Save()
        {
            // For an existing variation the header is updated and all its detail rows are deleted,
            // so the loops below write the full current set.
            if (partID > 0)
            {
                partBLL.Update(partID, formulaeID, txtFunction.Text);
                partDetailBLL.Delete(partID);
            }
            else
            {
                partID = partBLL.Insert(formulaeID, txtFunction.Text);
            }

            // Detail IDs run 1, 2, 3 and so on across added rows and then cut items; for example,
            // three added herbs and two cuts get IDs 1 to 3 and 4 to 5.
            int detailID = 1;
            for (int i = 1; i <= ROW_COUNT; i++)
            {
                MdcChsPrescriptionRow mdcRow = GetRow(i);
                // Rows with no herb name are skipped, so gaps between filled rows are allowed.
                if (string.IsNullOrEmpty(mdcRow.NameMdc)) continue;
                ChsFormulaePartDetail detail = new ChsFormulaePartDetail();
                detail.ID = detailID++;
                detail.FormulaePartID = partID;
                detail.Name = mdcRow.NameMdc;
                // The dose goes through float to int with Convert.ToInt32, which rounds halves to
                // even: "2.5" saves as 2 and "3.5" as 4; a non-numeric count throws.
                detail.Count = Convert.ToInt32(Convert.ToSingle(mdcRow.Count));
                detail.Unit = mdcRow.Unit;
                detail.UseWay = mdcRow.UseWay;
                detail.RelationID = mdcRow.RelationID;
                detail.IsCut = false;
                partDetailBLL.Insert(detail);
            }
            // A cut stores only the herb name, with empty unit, usage and relation.
            foreach (object item in clbCut.CheckedItems)
            {
                ChsFormulaePartDetail detail = new ChsFormulaePartDetail();
                detail.ID = detailID++;
                detail.FormulaePartID = partID;
                detail.Name = item.ToString();
                detail.Unit = "";
                detail.UseWay = "";
                detail.RelationID = "";
                detail.IsCut = true;
                partDetailBLL.Insert(detail);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            err.Clear();
            // The phrase is required; if it is blank, the error icon marks the box and nothing is
            // saved.
            if (string.IsNullOrEmpty(txtFunction.Text.Trim()))
            {
                err.SetError(txtFunction, "请输入加减的习惯语！");
                return;
            }
            try
            {
                Save();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // A failed save shows the message and leaves the dialog open.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Add rows go in two columns, odd rows at x 12 and even rows at x 250, with each pair 26
        /// pixels lower, so row 4 sits at (250, 91). Enter moves to the next row and from the last
        /// row to Save; Left and Right step by one, while Up and Down step by two, which keeps the
        /// focus in the same column.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFunction = new Label();
            this.txtFunction = new TextBox();
            this.lblAdd = new Label();
            this.lblCut = new Label();
            this.clbCut = new CheckedListBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.err = new ErrorProvider();
            this.SuspendLayout();

            this.lblFunction.AutoSize = true;
            this.lblFunction.Location = new System.Drawing.Point(12, 15);
            this.lblFunction.Text = "习惯语：";
            this.txtFunction.Location = new System.Drawing.Point(70, 12);
            this.txtFunction.Name = "txtFunction";
            this.txtFunction.Size = new System.Drawing.Size(400, 21);

            this.lblAdd.AutoSize = true;
            this.lblAdd.Location = new System.Drawing.Point(12, 45);
            this.lblAdd.Text = "加（录入拼音码，然后按回车键）：";
            for (int i = 1; i <= ROW_COUNT; i++)
            {
                MdcChsPrescriptionRow mdcRow = new MdcChsPrescriptionRow();
                mdcRow.Name = "mdcChsPrescriptionRow" + i;
                mdcRow.IsCheck = false;
                mdcRow.BackColor = System.Drawing.Color.White;
                mdcRow.Size = new System.Drawing.Size(230, 22);
                mdcRow.Location = new System.Drawing.Point(i % 2 == 1 ? 12 : 250, 65 + (i - 1) / 2 * 26);
                mdcRow.TabIndex = i;
                this.Controls.Add(mdcRow);
            }
            for (int i = 1; i <= ROW_COUNT; i++)
            {
                GetRow(i).FoucEnterContrl = i < ROW_COUNT ? GetRow(i + 1) : (Control)this.btnSave;
                GetRow(i).FoucRightContrl = i < ROW_COUNT ? GetRow(i + 1) : null;
                GetRow(i).FoucLeftContrl = i > 1 ? GetRow(i - 1) : null;
                GetRow(i).FoucDownContrl = i + 2 <= ROW_COUNT ? GetRow(i + 2) : null;
                GetRow(i).FoucUpContrl = i > 2 ? GetRow(i - 2) : null;
            }

            this.lblCut.AutoSize = true;
            this.lblCut.Location = new System.Drawing.Point(12, 175);
            this.lblCut.Text = "减（勾选原方药品）：";
            this.clbCut.CheckOnClick = true;
            this.clbCut.MultiColumn = true;
            this.clbCut.Location = new System.Drawing.Point(12, 195);
            this.clbCut.Name = "clbCut";
            this.clbCut.Size = new System.Drawing.Size(468, 100);

            this.btnSave.Location = new System.Drawing.Point(320, 305);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(405, 305);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消(&C)";
            this.err.ContainerControl = this;

            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(492, 340);
            this.Controls.Add(this.lblFunction);
            this.Controls.Add(this.txtFunction);
            this.Controls.Add(this.lblAdd);
            this.Controls.Add(this.lblCut);
            this.Controls.Add(this.clbCut);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "方剂加减";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
