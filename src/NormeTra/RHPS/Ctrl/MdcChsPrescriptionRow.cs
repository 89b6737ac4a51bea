/*
 * Provides one editable row of a Chinese herbal prescription: staff type a code into txtChsCode
 * and press Enter, and FindMdcChsByChs fetches matches that BindMdcChsInfo turns into labelled
 * items in the cboChsCode drop-down. Picking an item raises MdcEntering so the host can veto the
 * pick, then ShowData fills the row's fields and properties. It reads from the pharmacy stock
 * table when Config.IsConnectBRIMETEC is set and from the herb dictionary otherwise. Leaving txtCount
 * re-validates the quantity, recomputes MdcSum and MdcCostSum and raises MdcValidated. The static
 * BindUseInfo and UnitCount are shared by every row, and the Fouc* properties let the host chain
 * keyboard focus between rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.Ctrl
{
    public class MdcChsPrescriptionRow : UserControl
    {
        /// <summary>
        /// Receives the picked item's Value as barCode; a subscriber sets e.Cancel to true to
        /// reject the pick, after which the code box is cleared and nothing is loaded.
        /// </summary>
        public delegate void MdcEventHandler(string barCode, System.ComponentModel.CancelEventArgs e);
        /// <summary>
        /// Raised only by btnClear_Click, with the herb name the row held before clearing passed as
        /// the sender argument.
        /// </summary>
        public event EventHandler ClearingText;
        public event MdcEventHandler MdcEntering;
        /// <summary>
        /// Raised after txtCount passes validation and again after the clear button empties the
        /// row, so the host can react in both cases.
        /// </summary>
        public event EventHandler MdcValidated;

        /// <summary>
        /// Pale yellow background that marks the fields staff are expected to fill in; ModeEdit
        /// restores it on txtCount.
        /// </summary>
        private readonly System.Drawing.Color Info = System.Drawing.Color.FromArgb(255, 255, 225);
        private BLL.DictionaryMdcChsBLL dictionaryMdcBLL = new NormeTra.RHPS.BLL.DictionaryMdcChsBLL();
        private BLL.MdcChsRoomBLL mdcChsRoomBLL = new NormeTra.RHPS.BLL.MdcChsRoomBLL();

        /// <summary>
        /// Placeholder entry kept in cboChsCode between searches; because it is a plain string and
        /// not a BindItem, selecting it loads nothing.
        /// </summary>
        private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";
        /// <summary>
        /// Sentinel date that InStorageDate holds whenever no stock record is loaded; ClearText
        /// puts it back.
        /// </summary>
        private const string DEFALT_DATE = "1753-01-01";

        /// <summary>
        /// Shared by every row; its Name column fills cboUse in the Load handler, so the host must
        /// assign it before rows are loaded.
        /// </summary>
        public static DataTable BindUseInfo = null;
        /// <summary>
        /// Shared default quantity written into Count on every successful pick, whichever data
        /// source supplied the herb.
        /// </summary>
        public static int UnitCount = 10;

        /// <summary>
        /// When true, ShowDataRoom refuses stopped or unpriced herbs and txtCount_Validating checks
        /// the quantity against stock; set it false to load such records without the checks.
        /// </summary>
        private bool isCheck = true;
        private BLL.BaseInfoBLL baseInfoBLL = new NormeTra.RHPS.BLL.BaseInfoBLL();

        /// <summary>
        /// Focus targets supplied by the host for arrow and Enter keys; a null target makes that
        /// key do nothing, except in txtCount, where Enter then falls back to txtUnit.
        /// </summary>
        private Control enterFoucCtrl = null;
        private Control upFoucCtrl = null;
        private Control downFoucCtrl = null;
        private Control rightFoucCtrl = null;
        private Control leftFoucCtrl = null;

        /// <summary>
        /// Holds the key that was passed to ShowData: the stock record value in BRIMETEC mode or the
        /// dictionary No otherwise.
        /// </summary>
        private string id = "";
        private string relationID = "";
        /// <summary>
        /// Unit prices; OutPrice may already include the doctor discount, and both are multiplied
        /// by the quantity in txtCount_Validating.
        /// </summary>
        private float fInPrice = 0;
        private float fOutPrice = 0;
        private string unitCode = "";
        private string standards;
        private string medicalInsuranceID;
        private DateTime inStorageDate = DateTime.Parse(DEFALT_DATE);
        private string priceCode = "";
        /// <summary>
        /// Stock quantity of the loaded record; only the stock-table path sets it, and it feeds the
        /// shortage check and the hover tooltip.
        /// </summary>
        private float curCount = 0;
        private float mdcSum = 0;
        private float mdcCostSum = 0;

        private Dictionary<string, MdcPrescriptionRow> MdcLists = new Dictionary<string, MdcPrescriptionRow>();

        /// <summary>
        /// Turns on double buffering to reduce flicker when rows repaint, then tints the three
        /// input fields with Info.
        /// </summary>
        public MdcChsPrescriptionRow()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);        
            txtChsCode.BackColor = this.Info;
            cboChsCode.BackColor = this.Info;
            txtCount.BackColor = this.Info;
        }

        public Control FoucEnterContrl
        {
            get { return enterFoucCtrl; }
            set { enterFoucCtrl = value; }
        }

        public Control FoucUpContrl
        {
            get { return upFoucCtrl; }
            set { upFoucCtrl = value; }
        }
        public Control FoucDownContrl
        {
            get { return downFoucCtrl; }
            set { downFoucCtrl = value; }
        }
        public Control FoucRightContrl
        {
            get { return rightFoucCtrl; }
            set { rightFoucCtrl = value; }
        }
        public Control FoucLeftContrl
        {
            get { return leftFoucCtrl; }
            set { leftFoucCtrl = value; }
        }

        public bool IsCheck
        {
            get { return isCheck; }
            set { isCheck = value; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string RelationID
        {
            get { return relationID; }
            set { relationID = value; }
        }

        public string NameMdc
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        public string Count
        {
            get { return txtCount.Text; }
            set { txtCount.Text = value; }
        }

        public string Unit
        {
            get { return txtUnit.Text; }
            set { txtUnit.Text = value; }
        }

        public string UseWay
        {
            get
            {
                return cboUse.Text.Trim();
            }
            set
            {
                cboUse.Text = value;
            }
        }

        public float InPrice
        {
            get { return fInPrice; }
            set { fInPrice = value; }
        }

        /// <summary>
        /// Besides storing the price, the setter colours the unit text blue when a positive price
        /// is present and black otherwise, but only while the row is editable and not in BRIMETEC
        /// mode.
        /// </summary>
        public float OutPrice
        {
            get
            {
                return fOutPrice;
            }
            set
            {
                fOutPrice = value;
                if (!txtName.ReadOnly && !NormeTra.RHPS.Common.Config.IsConnectBRIMETEC)
                {
                    if (fOutPrice > 0)
                    {
                        txtUnit.ForeColor = System.Drawing.Color.Blue;
                    }
                    else
                    {
                        txtUnit.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
        }

        public string UnitCode
        {
            get { return unitCode; }
            set { unitCode = value; }
        }

        public string Standards
        {
            get => standards;
            set => standards = value;
        }

        public string MedicalInsuranceID
        {
            get => medicalInsuranceID;
            set => medicalInsuranceID = value;
        }

        public DateTime InStorageDate
        {
            get { return inStorageDate; }
            set { inStorageDate = value; }
        }

        public string PriceCode
        {
            get { return priceCode; }
            set { priceCode = value; }
        }

        public float CurCount
        {
            get { return curCount; }
            set { curCount = value; }
        }

        public float MdcSum
        {
            get
            {
                return mdcSum;
            }
            set
            {
                mdcSum = value;
            }
        }

        public float MdcCostSum
        {
            get
            {
                return mdcCostSum;
            }
            set
            {
                mdcCostSum = value;
            }
        }

        /// <summary>
        /// Lets the host move the caret straight to the quantity field, for example after it has
        /// filled the row itself.
        /// </summary>
        public void SetFoucsCount()
        {
            txtCount.Focus();
        }
        #region 功能函数

        /// <summary>
        /// Resets every field and property to its empty state without raising any event;
        /// btnClear_Click raises MdcValidated and ClearingText around this. The OutPrice setter
        /// runs here too, so the unit colour ends up black again.
        /// </summary>
        public void ClearText()
        {
            err.Clear();
            id = "";
            txtName.Text = "";
            txtCount.Text = "";
            txtUnit.Text = "";
            cboUse.Text = "";
            relationID = "";
            this.NameDefault();
            txtCount.BackColor = System.Drawing.Color.White;
            this.SetToolTip("");
            this.UnitCode = "";
            txtUnit.ForeColor = System.Drawing.Color.Black;
            this.InPrice = 0;
            this.OutPrice = 0;
            this.InStorageDate = DateTime.Parse(DEFALT_DATE);
            this.MedicalInsuranceID = "";
            this.Standards = "";
            this.PriceCode = "";
            this.curCount = 0;
            this.MdcSum = 0;
            this.mdcCostSum = 0;
            this.RelationID = "";
        }

        /// <summary>
        /// Skips read-only rows so the background chosen in ModeView is not overwritten.
        /// </summary>
        public void NameDefault()
        {
            if (txtName.ReadOnly) return;
            txtName.BackColor = System.Drawing.Color.White;
        }

        public void NameWarning()
        {
            txtName.BackColor = System.Drawing.Color.Red;
        }

        public void NameNo()
        {
            txtName.BackColor = System.Drawing.Color.DarkGray;
        }

        /// <summary>
        /// Greys the text of the row; ShowDataRoom calls NameDefaultPrice at the start of every
        /// stock lookup to undo this.
        /// </summary>
        public void NameNoPrice()
        {
            txtName.ForeColor = System.Drawing.Color.DarkGray;
            txtCount.ForeColor = System.Drawing.Color.DarkGray;
            txtUnit.ForeColor = System.Drawing.Color.DarkGray;
            cboUse.ForeColor = System.Drawing.Color.DarkGray;
        }

        public void NameDefaultPrice()
        {
            txtName.ForeColor = System.Drawing.Color.Black;
            txtCount.ForeColor = System.Drawing.Color.Black;
            txtUnit.ForeColor = System.Drawing.Color.Black;
            cboUse.ForeColor = System.Drawing.Color.Black;
        }

        public void SetToolTip(string tipInfo)
        {
            toolTip.SetToolTip(this.txtName, tipInfo);
        }

        /// <summary>
        /// Marks the quantity through the ErrorProvider icon with a caller-supplied message; the
        /// overload below uses a tooltip with the stock figure instead, and CountDefault clears
        /// both.
        /// </summary>
        public void CountErr(string msg)
        {
            txtCount.BackColor = System.Drawing.Color.Red;
            err.SetError(this.txtCount, msg);
        }

        public void CountErr()
        {
            txtCount.BackColor = System.Drawing.Color.Red;
            toolTip.SetToolTip(this.txtCount, "库存不足，当前库存 " + this.CurCount + " " + this.Unit + "！");
        }

        /// <summary>
        /// Read-only rows keep the background chosen in ModeView; otherwise the red marker, tooltip
        /// and error icon are all cleared.
        /// </summary>
        public void CountDefault()
        {
            if (txtCount.ReadOnly) return;
            txtCount.BackColor = System.Drawing.Color.White;
            toolTip.SetToolTip(this.txtCount, "");
            err.Clear();
        }

        /// <summary>
        /// Switches the row to display only: the search controls, usage box and clear button are
        /// hidden and the text boxes lose their borders and take the row background. ModeEdit
        /// reverses every one of these settings.
        /// </summary>
        public void ModeView()
        {
            cboChsCode.Visible = false;
            txtChsCode.Visible = false;
            txtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtUnit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtName.ReadOnly = true;
            txtCount.ReadOnly = true;
            txtUnit.ReadOnly = true;
            cboUse.Visible = false;
            txtName.BackColor = this.BackColor;
            txtCount.BackColor = this.BackColor;
            txtUnit.BackColor = this.BackColor;
            btnClear.Visible = false;
        }

        public void ModeEdit()
        {
            cboChsCode.Visible = true;
            txtChsCode.Visible = true;
            txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtName.ReadOnly = false;
            txtCount.ReadOnly = false;
            txtUnit.ReadOnly = false;
            txtName.BackColor = System.Drawing.Color.White;
            txtCount.BackColor = this.Info;
            txtUnit.BackColor = System.Drawing.Color.White;
            btnClear.Visible = true;
            cboUse.Visible = true;
        }
        #endregion

        #region 界面辅助函数

        #region 绑定下拉数据
        /// <summary>
        /// Builds one BindItem per table row; an empty table yields an empty array. Each item's
        /// Value is what ShowData receives later: the ID column in BRIMETEC mode and the No column
        /// otherwise. Each Name is a label of columns passed through PadRightFaxed and joined by "
        /// |".
        /// </summary>
        public BindItem[] BindMdcChsInfo(DataTable sourse)
        {
            BindItem[] list = new BindItem[sourse.Rows.Count];
            for (int i = 0; i < sourse.Rows.Count; i++)
            {
                list[i] = new BindItem();

                if (NormeTra.RHPS.Common.Config.IsConnectBRIMETEC)
                {
                    string iMedi = sourse.Rows[i]["MedicalInsuranceID"].ToString();
                    string iMedicaType = "G";
                    // Rows whose MedicalInsuranceID is empty or one of these listed values are
                    // labelled "W" in the first column; all other rows are labelled "G".
                    if (iMedi == "197827" || iMedi == "67790" || iMedi == "224102"|| string.IsNullOrEmpty(iMedi))
                    {
                        iMedicaType = "W";
                    }
                    list[i].Value = sourse.Rows[i]["ID"].ToString();
                    list[i].Name = NormeTra.RHPS.Common.Tool.PadRightFaxed(iMedicaType, 8, ' ') + " |" +
                        NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["Name"].ToString(), 16, ' ') + " |" +
                        NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["Standards"].ToString(), 8, ' ') + " |" +
                        NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["Unit"].ToString(), 2, ' ') + " |" +
                        sourse.Rows[i]["Count"].ToString();
                }
                else
                {
                    list[i].Value = sourse.Rows[i]["No"].ToString();
                    list[i].Name = NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["ChsCode"].ToString(), 8, ' ') + " |" +
                          NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["Name"].ToString(), 16, ' ') + " |" +
                          NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["Standards"].ToString(), 8, ' ') + " |" +
                          sourse.Rows[i]["UnitCode"].ToString();
                }
            }
            return list;
        }
        #endregion

        #region 按拼音码查询药品信息 和 药品基本信息
        /// <summary>
        /// Loads the first stock row that GetSell returns for barCode into the row and returns
        /// true. It returns false, leaving the fields untouched, for an empty code, for no match,
        /// and, while isCheck is set, for a stopped herb or a zero or blank price.
        /// </summary>
        private bool ShowDataRoom(string barCode)
        {
            if (string.IsNullOrEmpty(barCode)) return false;
            this.NameDefaultPrice();
            DataTable dtRoom = mdcChsRoomBLL.GetSell(barCode);
            if (dtRoom.Rows.Count > 0)
            {
                DataRow mdc = dtRoom.Rows[0];
                if (isCheck)
                {
                    // bool.Parse accepts only "True" or "False" text, so the IsUnSell column must
                    // hold one of those.
                    bool b = bool.Parse(mdc["IsUnSell"].ToString());
                    if (b)
                    {
                        MessageBox.Show("该药品已经停售！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    float price = 0;
                    if (mdc["OutPrice"].ToString() != "") price = float.Parse(mdc["OutPrice"].ToString());
                    if (price == 0)
                    {
                        MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                this.id = barCode;
                this.NameMdc = mdc["Name"].ToString();
                // Every pick resets the quantity to the shared default, and the usage box is
                // blanked two lines below.
                this.Count = MdcChsPrescriptionRow.UnitCount.ToString();
                this.Unit = mdc["Unit"].ToString();
                this.UnitCode = mdc["UnitCode"].ToString();
                this.UseWay = "";
                this.InPrice = mdc["InPrice"].ToString() != "" ? float.Parse(mdc["InPrice"].ToString()) : 0;
                float listPrice = mdc["OutPrice"].ToString() != "" ? float.Parse(mdc["OutPrice"].ToString()) : 0;
                // The doctor discount applies only when IsPrescribe is set and the discount is
                // positive; for example, a list price of 2.5 with a discount of 0.8 stores 2.0.
                // Zero or a negative discount leaves the list price.
                if (NormeTra.RHPS.Common.BRIMETEC_DB.IsPrescribe)
                {
                    if (NormeTra.RHPS.Common.BRIMETEC_DB.MdcChsDoctorDiscount > 0)
                    {
                        this.OutPrice = listPrice * NormeTra.RHPS.Common.BRIMETEC_DB.MdcChsDoctorDiscount;
                    }
                    else
                    {
                        this.OutPrice = listPrice;
                    }
                }
                else
                {
                    this.OutPrice = listPrice;
                }
                this.InStorageDate = Convert.ToDateTime(mdc["InStorageDate"]);
                this.Standards = mdc["Standards"].ToString();
                this.MedicalInsuranceID = mdc["MedicalInsuranceID"].ToString();
                this.PriceCode = mdc["PriceCode"].ToString();
                // CurCount and RelationID set here are what txtCount_Validating uses; the stock
                // check runs only when RelationID is non-empty.
                this.CurCount = float.Parse(mdc["Count"].ToString());
                this.RelationID = mdc["ID"].ToString();
                return true;
            }
            else return false;

        }
        /// <summary>
        /// Loads the picked herb into the row and returns whether it succeeded. oneTime blocks a
        /// second load while one is in progress; txtChsCode_KeyDown resets it to false before each
        /// new search. The dictionary branch sets no InPrice, CurCount, InStorageDate, UnitCode or
        /// PriceCode, so these keep their previous values.
        /// </summary>
        private bool ShowData(string mdcNo)
        {
            if (oneTime)
            {
                return false;
            }
            oneTime = true;
            this.NameDefault();

            // The stock-table branch releases the oneTime guard itself after ShowDataRoom returns,
            // whether or not it succeeded.
            if (NormeTra.RHPS.Common.Config.IsConnectBRIMETEC)
            {
                bool result = ShowDataRoom(mdcNo);
                oneTime = false;
                return result;
            }
            else
            {
                if (string.IsNullOrEmpty(mdcNo))
                {
                    oneTime = false;
                    return false;
                }
                DataTable dt1 = dictionaryMdcBLL.GetDictionaryMdcChsByNo(mdcNo);

                if (dt1.Rows.Count > 0)
                {
                    DataRow mdc = dt1.Rows[0];
                    this.id = mdcNo;
                    this.NameMdc = mdc["Name"].ToString();
                    this.Count = MdcChsPrescriptionRow.UnitCount.ToString();
                    // In dictionary mode the visible unit comes from the UnitCode column, while
                    // the UnitCode property is left unchanged.
                    this.Unit = mdc["UnitCode"].ToString();
                    this.Standards = mdc["Standards"].ToString();
                    this.MedicalInsuranceID = mdc["MedicalInsuranceID"].ToString();
                    this.RelationID = mdc["ID"].ToString();
                    // A missing or blank Price gives OutPrice 0, which also resets the unit colour
                    // to black through the OutPrice setter.
                    if ((mdc["Price"] == null) || string.IsNullOrEmpty(mdc["Price"].ToString()))
                    {
                        this.OutPrice = 0;
                    }
                    else
                    {
                        this.OutPrice = float.Parse(mdc["Price"].ToString());
                    }
                    return true;
                }
                else return false;
            }


        }
        #endregion

        #region 清空药品明细行
        /// <summary>
        /// Captures the name before ClearText wipes it, so ClearingText can pass the removed herb's
        /// name. MdcValidated is raised first, with the button as sender.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            string mdcname = this.txtName.Text;
            this.ClearText();
            if (MdcValidated != null)
            {
                MdcValidated(sender, e);
            }
            if (ClearingText != null) ClearingText(mdcname, e);

        }
        #endregion

        #endregion

        #region 事件

        #region 输入拼音码，提交查询
        /// <summary>
        /// Re-entry guard shared by ShowData and txtChsCode_KeyDown.
        /// </summary>
        private bool oneTime = false;

        /// <summary>
        /// Enter with an empty code only moves to the quantity field, and only if a herb is already
        /// loaded. Enter with a code runs a new search and opens the list. Down opens the list and
        /// selects its first item, or leaves the row when no code is typed. Left leaves the row
        /// only when the code box is empty. Up and Right always go to the host's targets.
        /// </summary>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrEmpty(txtChsCode.Text))
                    {
                        if (!string.IsNullOrEmpty(txtName.Text))
                        {
                            txtCount.Focus();
                        }
                        return;
                    }
                    oneTime = false;
                    this.cboChsCode.Items.Clear();
                    // Lets the cleared list repaint before the database search, which may take a
                    // while.
                    Application.DoEvents();
                    this.cboChsCode.Items.AddRange(FindMdcChsByChs());
                    this.cboChsCode.ValueMember = "No";
                    this.cboChsCode.DisplayMember = "Name";
                    // No item is preselected, so SelectedIndexChanged finds no BindItem and
                    // nothing loads until staff choose an item.
                    this.cboChsCode.SelectedItem = null;

                    // An empty result puts the placeholder back, so the box never shows an empty
                    // list.
                    if (this.cboChsCode.Items.Count == 0)
                    {
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        cboChsCode.DropDownHeight = 120;
                        this.cboChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                        Application.DoEvents();
                    }
                }
                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(this.txtChsCode.Text))
                    {
                        if (!this.cboChsCode.DroppedDown) this.cboChsCode.DroppedDown = true;
                        if (this.cboChsCode.Items.Count > 0) this.cboChsCode.SelectedIndex = 0;
                        this.cboChsCode.Focus();
                    }
                    else
                    {
                        if (this.FoucDownContrl != null) this.FoucDownContrl.Focus();
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    if (this.FoucUpContrl != null)
                    {
                        this.FoucUpContrl.Focus();
                    }
                }
                if (e.KeyCode == Keys.Left)
                {
                    if (string.IsNullOrEmpty(this.txtChsCode.Text))
                    {
                        if (this.FoucLeftContrl != null) this.FoucLeftContrl.Focus();
                    }
                }
                if (e.KeyCode == Keys.Right)
                {
                    if (this.FoucRightContrl != null) this.FoucRightContrl.Focus();
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 查询结果列表（cbo下拉列表）
        /// <summary>
        /// Acts only when the list is closed, so moving the highlight through an open list loads
        /// nothing. It runs the same sequence as Enter in cboChsCode_KeyDown: host veto, load, list
        /// reset, code cleared, then focus to the quantity on success or back to the code box on
        /// failure.
        /// </summary>
        private void cboChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindItem item = this.cboChsCode.SelectedItem as BindItem;
            if (item != null)
            {
                if (!cboChsCode.DroppedDown)
                {
                    if (MdcEntering != null)
                    {
                        System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
                        ce.Cancel = false;
                        MdcEntering(item.Value, ce);
                        if (ce.Cancel)
                        {
                            this.txtChsCode.Text = "";
                            return;
                        }
                    }
                    UserLogin.SaveSate.ChinesePrescription = false;
                    bool result = ShowData(item.Value);
                    // Resetting the list to the placeholder string means later index changes see
                    // no BindItem and are ignored.
                    cboChsCode.DataSource = null;
                    cboChsCode.Items.Clear();
                    cboChsCode.Items.Add(ITEM_DEFAULT);
                    txtChsCode.Text = "";
                    if (result)
                    {
                        this.txtCount.Focus();
                    }
                    else
                    {
                        this.txtChsCode.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Enter loads the highlighted item, or returns to the code box when only the placeholder
        /// is selected. Up, Left and Right go back to the code box only when the list is closed,
        /// with the caret at the end of the text. Backspace, Escape and Delete always go back to
        /// the code box.
        /// </summary>
        private void cboChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    BindItem item = this.cboChsCode.SelectedItem as BindItem;
                    if (item != null)
                    {
                        if (MdcEntering != null)
                        {

                            System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
                            ce.Cancel = false;
                            MdcEntering(item.Value, ce);
                            if (ce.Cancel)
                            {
                                this.txtChsCode.Text = "";
                                return;
                            }
                        }
                        UserLogin.SaveSate.ChinesePrescription = false;
                        bool result = ShowData(item.Value);
                        cboChsCode.DataSource = null;
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                        txtChsCode.Text = "";
                        if (result)
                        {
                            this.txtCount.Focus();
                        }
                        else
                        {
                            this.txtChsCode.Focus();
                        }
                    }
                    else
                    {
                        this.txtChsCode.Focus();
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    if (!this.cboChsCode.DroppedDown)
                    {
                        txtChsCode.SelectionStart = txtChsCode.Text.Length;
                        this.txtChsCode.Focus();
                    }
                }
                if (e.KeyCode == Keys.Left | e.KeyCode == Keys.Right)
                {
                    if (!this.cboChsCode.DroppedDown)
                    {
                        txtChsCode.SelectionStart = txtChsCode.Text.Length;
                        this.txtChsCode.Focus();
                    }
                }
                if (e.KeyCode == Keys.Back | e.KeyCode == Keys.Escape | e.KeyCode == Keys.Delete)
                {
                    this.txtChsCode.Focus();
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns focus to the code box only if code text remains; after a successful pick the
        /// text is already cleared, so focus stays on the quantity field.
        /// </summary>
        private void cboChsCode_DropDownClosed(object sender, EventArgs e)
        {

            if (!cboChsCode.DroppedDown)
            {
                if (this.txtChsCode.Text.Length > 0)
                {
                    txtChsCode.SelectionStart = txtChsCode.Text.Length;
                    this.txtChsCode.Focus();
                }

            }
        }
        #endregion

        #region 键盘上下左右键 切换焦点
        /// <summary>
        /// These handlers chain focus across the row: code, name, count, unit, usage, then
        /// FoucEnterContrl. Enter and Right move forward and Left moves back.
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtCount.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                this.txtChsCode.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                this.txtCount.Focus();
            }
        }

        private void txtUnit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.cboUse.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                this.txtCount.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                this.cboUse.Focus();
            }
        }

        private void cboUse_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Right)
            {
                if (this.FoucEnterContrl != null)
                {
                    this.FoucEnterContrl.Focus();
                }
            }
            if (e.KeyCode == Keys.Left)
            {
                this.txtUnit.Focus();
            }
        }

        /// <summary>
        /// Enter jumps straight to the host's next target, skipping unit and usage; it goes to
        /// txtUnit only when no target is set.
        /// </summary>
        private void txtCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.FoucEnterContrl != null)
                {
                    this.FoucEnterContrl.Focus();
                }
                else
                {
                    this.txtUnit.Focus();
                }
            }
            if (e.KeyCode == Keys.Left)
            {
                this.txtName.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                this.txtUnit.Focus();
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Puts a single-space entry first in cboUse so a blank usage can be chosen, then adds the
        /// Name values from the shared BindUseInfo.
        /// </summary>
        private void MdcChsPrescriptionRow_Load(object sender, EventArgs e)
        {
            this.cboChsCode.Items.Clear();
            this.cboChsCode.Items.Add(ITEM_DEFAULT);
            this.cboUse.Items.Clear();
            cboUse.Items.Add(" ");
            this.cboUse.Items.AddRange(NormeTra.RHPS.Common.Tool.ToDataTableArrary(BindUseInfo, "Name"));
        }

        /// <summary>
        /// Runs only when a herb is loaded. A blank quantity becomes 1, and the text is rewritten
        /// in float form, so "2.50" becomes "2.5". The sums are rounded to four places; for
        /// example, 2.5 at an OutPrice of 2.0 gives MdcSum 5. In BRIMETEC mode a fractional quantity
        /// cancels validation, keeping focus, while a stock shortage only marks the field.
        /// </summary>
        private void txtCount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtCount.ReadOnly) return;

            if (!String.IsNullOrEmpty(this.NameMdc))
            {
                string num = txtCount.Text;
                if (string.IsNullOrEmpty(num)) num = "1";
                float fnum = float.Parse(num);
                txtCount.Text = Convert.ToString(fnum);
                // Clears any earlier red marker or error icon before the checks below can set them
                // again.
                CountDefault();
                this.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(fnum * this.OutPrice), 4));
                this.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(fnum * this.InPrice), 4));
                if (NormeTra.RHPS.Common.Config.IsConnectBRIMETEC)
                {
                    // Tested after normalising, so "3.0" has already become "3" and passes, while
                    // "2.5" is refused.
                    if (txtCount.Text.IndexOf(".") > -1)
                    {
                        System.Windows.Forms.MessageBox.Show("录入的数量为小数，对接药房后需转换单位以整数的形式销售！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        e.Cancel = true;
                        return;
                    }
                }
                if (NormeTra.RHPS.Common.Config.IsConnectBRIMETEC & this.IsCheck)
                {
                    if (!string.IsNullOrEmpty(RelationID))
                    {
                        // For example, CurCount 5 with a quantity of 10 gives -5, which shows the
                        // shortage icon and red background but still lets focus leave.
                        float num2 = this.CurCount - fnum;
                        if (num2 < 0)
                        {
                            this.err.SetError(this.txtCount, "库存不足，当前库存 " + this.CurCount + " " + this.Unit + "！");
                            txtCount.BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            txtCount.BackColor = System.Drawing.Color.White;
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// WinForms raises Validated only when Validating was not cancelled, so a refused
        /// fractional quantity never reaches the host here.
        /// </summary>
        private void txtCount_Validated(object sender, EventArgs e)
        {
            if (MdcValidated != null)
            {
                MdcValidated(sender, e);
            }
        }
        /// <summary>
        /// Shows the unit price with four decimals for three seconds; a zero or negative price
        /// shows no tooltip.
        /// </summary>
        private void txtUnit_MouseHover(object sender, EventArgs e)
        {
            if (fOutPrice > 0)
            {
                toolTip.AutoPopDelay = 3000;
                toolTip.SetToolTip(txtUnit, "单价：" + fOutPrice.ToString("0.0000") + "￥");
            }
            else
            {
                toolTip.SetToolTip(txtUnit, "");
            }
        }

        /// <summary>
        /// Shows the loaded stock figure; a value of zero shows nothing, but a negative stock is
        /// still displayed.
        /// </summary>
        private void txtCount_MouseHover(object sender, EventArgs e)
        {
            if (curCount != 0)
            {
                toolTip.AutoPopDelay = 3000;
                toolTip.SetToolTip(this.txtCount, "库存：" + curCount.ToString());
            }
            else
            {
                toolTip.SetToolTip(this.txtCount, "");
            }
        }

        /// <summary>
        /// Trims the typed code, passes it through ToStrDBC and prefixes it with "%" before
        /// querying. The query goes to the stock BLL in BRIMETEC mode and to the dictionary BLL
        /// otherwise; either result goes through BindMdcChsInfo.
        /// </summary>
        private BindItem[] FindMdcChsByChs()
        {
            if (Common.Config.IsConnectBRIMETEC)
            {
                return this.BindMdcChsInfo(this.mdcChsRoomBLL.GetMdcChsRoomByChsCode("%" +  NormeTra.RHPS.Common.Tool.ToStrDBC(this.txtChsCode.Text.Trim())));
            }
            else
                return this.BindMdcChsInfo(dictionaryMdcBLL.GetGetDictionaryMdcChsByChsCode("%" + NormeTra.RHPS.Common.Tool.ToStrDBC(this.txtChsCode.Text.Trim())));
        }

        /// <summary>
        /// Widens the drop-down on wide rows and scales its height from the base 120; for example,
        /// a width of 600 gives a drop-down width of 900 and, in integer arithmetic, a height of
        /// 120*600/490 = 146. At 490 or below, the designer and search settings stay.
        /// </summary>
        private void MdcChsPrescriptionRow_Resize(object sender, EventArgs e)
        {
            if (this.Width > 490)
            {
                cboChsCode.DropDownWidth = this.Width + this.Width / 2;
                cboChsCode.DropDownHeight = 120 * this.Width / 490;
            }
        }

        private void MdcChsPrescriptionRow_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Container that owns toolTip and err, so Dispose releases them with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cboChsCode;
        private System.Windows.Forms.TextBox txtName;
        private NumberTextBox txtCount;
        private System.Windows.Forms.TextBox txtUnit;
        private System.Windows.Forms.ComboBox cboUse;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TextBox txtChsCode;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ErrorProvider err;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, not from the finaliser,
        /// then lets the base class release the child controls.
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
        /// Creates and wires the child controls and all event handlers used above; the tab order
        /// runs code, name, count, unit, usage, clear, drop-down. txtChsCode is added to Controls
        /// before cboChsCode, so it sits on top and covers the left part of the narrower-looking
        /// combo, leaving its drop arrow visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cboChsCode = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.cboUse = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtChsCode = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            txtCount = new NumberTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 
            // cboChsCode
            // 
            this.cboChsCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsCode.DropDownWidth = 380;
            this.cboChsCode.FormattingEnabled = true;
            this.cboChsCode.Location = new System.Drawing.Point(1, 0);
            this.cboChsCode.Name = "cboChsCode";
            this.cboChsCode.Size = new System.Drawing.Size(50, 20);
            this.cboChsCode.TabIndex = 7;
            this.cboChsCode.SelectedIndexChanged += new System.EventHandler(this.cboChsCode_SelectedIndexChanged);
            this.cboChsCode.DropDownClosed += new System.EventHandler(this.cboChsCode_DropDownClosed);
            this.cboChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsCode_KeyDown);
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.Location = new System.Drawing.Point(54, 0);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(56, 21);
            this.txtName.TabIndex = 2;
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            // 
            // txtUnit
            // 
            this.txtUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnit.Location = new System.Drawing.Point(131, 0);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Size = new System.Drawing.Size(19, 21);
            this.txtUnit.TabIndex = 4;
            this.txtUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUnit_KeyDown);
            this.txtUnit.MouseHover += new System.EventHandler(this.txtUnit_MouseHover);
            // 
            // cboUse
            // 
            this.cboUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboUse.FormattingEnabled = true;
            this.cboUse.Location = new System.Drawing.Point(152, 1);
            this.cboUse.Name = "cboUse";
            this.cboUse.Size = new System.Drawing.Size(46, 20);
            this.cboUse.TabIndex = 5;
            this.cboUse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboUse_KeyDown);
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Image = global::NormeTra.RHPS.Ctrl.Properties.Resources.DELETE;
            this.btnClear.Location = new System.Drawing.Point(205, 0);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(21, 21);
            this.btnClear.TabIndex = 6;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(0, 0);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(34, 21);
            this.txtChsCode.TabIndex = 1;
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // txtCount
            // 
            this.txtCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCount.Location = new System.Drawing.Point(109, 0);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(23, 21);
            this.txtCount.TabIndex = 3;
            this.txtCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCount_KeyDown);
            this.txtCount.MouseHover += new System.EventHandler(this.txtCount_MouseHover);
            this.txtCount.Validating += new System.ComponentModel.CancelEventHandler(this.txtCount_Validating);
            this.txtCount.Validated += new System.EventHandler(this.txtCount_Validated);
            // 
            // MdcChsPrescriptionRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtChsCode);
            this.Controls.Add(this.cboChsCode);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.cboUse);
            this.Controls.Add(this.txtUnit);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.txtName);
            this.Name = "MdcChsPrescriptionRow";
            this.Size = new System.Drawing.Size(230, 23);
            this.Load += new System.EventHandler(this.MdcChsPrescriptionRow_Load);
            this.Enter += new System.EventHandler(this.MdcChsPrescriptionRow_Enter);
            this.Resize += new System.EventHandler(this.MdcChsPrescriptionRow_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
