/*
 * Implements one editable prescription row as a UserControl. The user types a pinyin code into
 * txtChsCode and presses Enter to fill cboChsCode with matches. Picking a match raises
 * MdcEntering, which the host can cancel, and then loads the drug through ShowData.
 * Config.IsConnectBRIMETEC decides the source: when it is set, MdcChsRoomBLL supplies sale status,
 * prices, unit code, storage date and stock; otherwise DictionaryMdcChsBLL supplies only the name
 * and unit. Leaving txtCount normalises the count, recomputes MdcSum and MdcCostSum, checks stock
 * and raises MdcValidated, while arrow and Enter keys move focus inside the row and out to the
 * neighbouring controls set by the host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Common;
using CalmeVik.RHPS.Model;

namespace CalmeVik.RHPS.Ctrl
{
    public partial class MdcChsPrescriptionRow : UserControl
    {
        /// <summary>
        /// Placeholder put back into cboChsCode whenever a search finds nothing or a pick has been
        /// handled. Because it is a plain string, the `as BindItem` casts in the selection handlers
        /// turn it into null, so selecting it loads nothing.
        /// </summary>
        private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";

        /// <summary>
        /// Reset value for inStorageDate, parsed both in the field initializer and in ClearText so
        /// that a new row and a cleared row hold the same date.
        /// </summary>
        private const string DEFALT_DATE = "1753-01-01";

        /// <summary>
        /// Shared by every row: MdcChsPrescriptionRow_Load copies its Name column into cboUse, so
        /// it must be assigned before the first row loads.
        /// </summary>
        public static DataTable BindUseInfo = null;

        /// <summary>
        /// When false, ShowDataRoom skips the stop-sale and missing-price checks and
        /// txtCount_Validating skips the stock check.
        /// </summary>
        private bool isCheck = true;

        /// <summary>
        /// Pale yellow back colour that marks the boxes the user types into: the code box, the
        /// match list and the count.
        /// </summary>
        private Color Info = Color.FromArgb(255,255,225);

        /// <summary>
        /// Count written into the Count box each time a drug is loaded; it is static, so changing
        /// it affects every row.
        /// </summary>
        public static int UnitCount = 10;

        /// <summary>
        /// Source of lookups and loads when Config.IsConnectBRIMETEC is false.
        /// </summary>
        DictionaryMdcChsBLL dictionaryMdcBLL = new DictionaryMdcChsBLL();

        BaseInfoBLL baseInfoBLL = new BaseInfoBLL();

        /// <summary>
        /// Source of lookups and loads when Config.IsConnectBRIMETEC is true, including sale status,
        /// prices and stock.
        /// </summary>
        MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();

        /// <summary>
        /// Value of the picked BindItem, set only after a drug loads successfully.
        /// </summary>
        string id = "";

        /// <summary>
        /// ID column of the loaded row; txtCount_Validating runs its stock check only when this is
        /// non-empty.
        /// </summary>
        string relationID = "";

        string unitCode = "";

        DateTime inStorageDate = DateTime.Parse(DEFALT_DATE);

        string priceCode = "";

        Dictionary<string, MdcPrescriptionRow> MdcLists = new Dictionary<string, MdcPrescriptionRow>();

        /// <summary>
        /// 是否进行检查
        /// </summary>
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
            get { return cboUse.Text; }
            set { cboUse.Text = value; }
        }

        /// <summary>
        /// Cost per unit; txtCount_Validating multiplies it by the count to get MdcCostSum.
        /// </summary>
        float fInPrice;
        /// <summary>
        /// 药品入库价
        /// </summary>
        public float InPrice
        {
            get { return fInPrice; }
            set { fInPrice = value; }
        }

        /// <summary>
        /// Sale price per unit, already multiplied by any doctor discount in ShowDataRoom; MdcSum
        /// is the count times this value.
        /// </summary>
        float fOutPrice;
        /// <summary>
        /// 药品零出价
        /// </summary>
        public float OutPrice
        {
            get { return fOutPrice; }
            set { fOutPrice = value; }
        }

        /// <summary>
        /// 药品单位编号
        /// </summary>
        public string UnitCode
        {
            get { return unitCode; }
            set { unitCode = value; }
        }

        /// <summary>
        /// 药品入库时间
        /// </summary>
        public DateTime InStorageDate
        {
            get { return inStorageDate; }
            set { inStorageDate = value; }
        }

        /// <summary>
        /// 药品价表编号
        /// </summary>
        public string PriceCode
        {
            get { return priceCode; }
            set { priceCode = value; }
        }

        /// <summary>
        /// Stock read from the room data, and compared with the count in txtCount_Validating. A
        /// value of 0 also hides the stock hover tip.
        /// </summary>
        float curCount = 0;
        /// <summary>
        /// 当前药品库存
        /// </summary>
        public float CurCount
        {
            get { return curCount; }
            set { curCount = value; }
        }

        /// <summary>
        /// Set only by txtCount_Validating and ClearText, so after OutPrice changes it keeps its
        /// old value until the count validates again.
        /// </summary>
        float mdcSum = 0;
        /// <summary>
        /// 药品零出总价
        /// </summary>
        public float MdcSum
        {
            get { return mdcSum; }
            set { mdcSum = value; }
        }

        /// <summary>
        /// Holds the count times InPrice, rounded to four decimals, and is computed together with
        /// mdcSum.
        /// </summary>
        float mdcCostSum = 0;
        /// <summary>
        /// 药品入库进价
        /// </summary>
        public float MdcCostSum
        {
            get { return mdcCostSum; }
            set { mdcCostSum = value; }
        }

        /// <summary>
        /// Lets a host put the caret straight into the quantity box.
        /// </summary>
        public void SetFoucsCount()
        {
            txtCount.Focus();
        }

        /// <summary>
        /// Searches with the trimmed code prefixed by a % sign ("DG" is sent as "%DG").
        /// Config.IsConnectBRIMETEC picks the lookup, and BindMdcChsInfo reads the matching column set
        /// from the result.
        /// </summary>
        private BindItem[] FindMdcChsByChs()
        {
            if (Config.IsConnectBRIMETEC)
            {
                return BindMdcChsInfo(mdcChsRoomBLL.GetMdcChsRoomByChsCode("%" + txtChsCode.Text.Trim()));
            }
            else
            {
                return BindMdcChsInfo(dictionaryMdcBLL.GetGetDictionaryMdcChsByChsCode("%" + txtChsCode.Text.Trim()));
            }
        }

        /// <summary>
        /// Raised by btnClear after the row is cleared, with the drug name shown before the clear
        /// passed as sender.
        /// </summary>
        public event EventHandler ClearingText;

        public delegate void MdcEventHandler(string barCode, CancelEventArgs e);

        /// <summary>
        /// Raised before a picked drug is loaded, with the BindItem value as barCode; a handler
        /// that sets Cancel stops the load and empties txtChsCode.
        /// </summary>
        public event MdcEventHandler MdcEntering;

        /// <summary>
        /// Raised both when txtCount passes validation and when btnClear clears the row, so hosts
        /// hear of every change to the totals.
        /// </summary>
        public event EventHandler MdcValidated;


        /// <summary>
        /// Double buffering is turned on to paint the row in one pass. DropDownWidth set here
        /// replaces the designer's 280.
        /// </summary>
        public MdcChsPrescriptionRow()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //设置输入框配色
            txtChsCode.BackColor = Info;
            cboChsCode.BackColor = Info;
            txtCount.BackColor = Info;
            cboChsCode.DropDownWidth = 310;
        }

        /// <summary>
        /// Neighbouring controls set by the host, used by the key handlers when focus leaves the
        /// row; a null target is skipped and focus stays where it is.
        /// </summary>
        Control enterFoucCtrl;

        public Control FoucEnterContrl
        {
            get { return enterFoucCtrl; }
            set { enterFoucCtrl = value; }
        }

        Control upFoucCtrl;

        public Control FoucUpContrl
        {
            get { return upFoucCtrl; }
            set { upFoucCtrl = value; }
        }

        Control downFoucCtrl;

        public Control FoucDownContrl
        {
            get { return downFoucCtrl; }
            set { downFoucCtrl = value; }
        }

        Control rightFoucCtrl;

        public Control FoucRightContrl
        {
            get { return rightFoucCtrl; }
            set { rightFoucCtrl = value; }
        }

        Control leftFoucCtrl;

        public Control FoucLeftContrl
        {
            get { return leftFoucCtrl; }
            set { leftFoucCtrl = value; }
        }

        /// <summary>
        /// 清除文本
        /// </summary>
        public void ClearText()
        {
            // Returns identity, text, price, stock and total fields to their starting values.
            // txtCount becomes white rather than Info, and txtChsCode and the match list are not
            // touched.
            err.Clear();
            id = "";
            txtName.Text = "";
            txtCount.Text = "";
            txtUnit.Text = "";
            cboUse.Text = "";
            relationID = "";
            NameDefault();
            txtCount.BackColor = Color.White;
            SetToolTip("");
            //还原为初始化状态
            UnitCode = "";
            InPrice = 0;
            OutPrice = 0;
            InStorageDate = DateTime.Parse(DEFALT_DATE);
            PriceCode = "";
            curCount = 0;
            MdcSum = 0;
            mdcCostSum = 0;
            RelationID = "";
        }

        /// <summary>
        /// 默认颜色
        /// </summary>
        public void NameDefault()
        {
            txtName.BackColor = Color.White;
        }

        /// <summary>
        /// 警告颜色
        /// </summary>
        public void NameWarning()
        {
            // Red marks a name for the host; ShowData calls NameDefault to undo this each time a
            // new drug is picked.
            txtName.BackColor = Color.Red;
        }

        /// <summary>
        /// 不能选择
        /// </summary>
        public void NameNo()
        {
            txtName.BackColor = Color.DarkGray;
        }

        public void SetToolTip(string tipInfo)
        {
            toolTip.SetToolTip(txtName, tipInfo);
        }

        /// <summary>
        /// Shows msg as an ErrorProvider icon beside txtCount; CountDefault removes it.
        /// </summary>
        public void CountErr(string msg)
        {
            txtCount.BackColor = Color.Red;
            err.SetError(txtCount, msg);
        }

        /// <summary>
        /// Puts the out-of-stock message into a tooltip instead of the ErrorProvider, using the
        /// CurCount and Unit currently loaded.
        /// </summary>
        public void CountErr()
        {
            txtCount.BackColor = Color.Red;
            toolTip.SetToolTip(txtCount, string.Format("库存不足，当前库存 {0} {1}！", CurCount, Unit));
        }

        /// <summary>
        /// Clears both error forms. err.Clear removes the errors of every control the provider
        /// watches, not only txtCount.
        /// </summary>
        public void CountDefault()
        {
            txtCount.BackColor = Color.White;
            toolTip.SetToolTip(txtCount, "");
            err.Clear();
        }

        /// <summary>
        /// 图标列表类型的查询视图
        /// </summary>
        public void ModeView()
        {
            // Hides the search controls, the use combo and the clear button, and turns the
            // remaining boxes into borderless read-only text in the row's background colour.
            cboChsCode.Visible = false;
            txtChsCode.Visible = false;
            txtName.BorderStyle = BorderStyle.None;
            txtCount.BorderStyle = BorderStyle.None;
            txtUnit.BorderStyle = BorderStyle.None;
            txtName.ReadOnly = true;
            txtCount.ReadOnly = true;
            txtUnit.ReadOnly = true;
            cboUse.Visible = false;
            txtName.BackColor = this.BackColor;
            txtCount.BackColor = this.BackColor;
            txtUnit.BackColor = this.BackColor;
            btnClear.Visible = false;
        }

        /// <summary>
        /// 明细编辑列表类型的操作视图
        /// </summary>
        public void ModeEdit()
        {
            // Reverses ModeView and puts Info back on txtCount. txtChsCode and cboChsCode keep
            // their constructor colour, because ModeView only hides them.
            cboChsCode.Visible = true;
            txtChsCode.Visible = true;
            txtName.BorderStyle = BorderStyle.FixedSingle;
            txtCount.BorderStyle = BorderStyle.FixedSingle;
            txtUnit.BorderStyle = BorderStyle.FixedSingle;
            txtName.ReadOnly = false;
            txtCount.ReadOnly = false;
            txtUnit.ReadOnly = false;
            txtName.BackColor = Color.White;
            txtCount.BackColor = Info;
            txtUnit.BackColor = Color.White;
            btnClear.Visible = true;
            cboUse.Visible = true;
        }

        /// <summary>
        /// 药品项绑定
        /// </summary>
        public BindItem[] BindMdcChsInfo(DataTable sourse)
        {
            // Builds one BindItem per result row. Value is the key later passed to ShowData, and
            // Name is a single fixed-width display line; an empty table gives an empty array,
            // which the Enter handler replaces with the placeholder.
            BindItem[] barr = new BindItem[sourse.Rows.Count];
            for (int i = 0; i < sourse.Rows.Count; i++)
            {
                barr[i] = new BindItem();
                if (Config.IsConnectBRIMETEC)
                {
                    // Room rows are keyed by ID, and their line shows code, name, standards, unit
                    // and stock, separated by " |".
                    barr[i].Value = sourse.Rows[i]["ID"].ToString();
                    barr[i].Name = sourse.Rows[i]["ChsCode"].ToString().PadRightFaxed(8, ' ') + " |" + sourse.Rows[i]["Name"].ToString().PadRightFaxed(16, ' ') + " |" + sourse.Rows[i]["Standards"].ToString().PadRightFaxed(8, ' ') + " |" + sourse.Rows[i]["Unit"].ToString().PadRightFaxed(2, ' ') + " |" + sourse.Rows[i]["Count"].ToString();
                }
                else
                {
                    // Dictionary rows are keyed by No, and their line shows the unit code where
                    // room rows show unit and stock.
                    barr[i].Value = sourse.Rows[i]["No"].ToString();
                    barr[i].Name = sourse.Rows[i]["ChsCode"].ToString().PadRightFaxed(8, ' ') + " |" + sourse.Rows[i]["Name"].ToString().PadRightFaxed(16, ' ') + " |" + sourse.Rows[i]["Standards"].ToString().PadRightFaxed(8, ' ') + " |" + sourse.Rows[i]["UnitCode"].ToString();
                }
            }
            return barr;
        }

        private bool ShowDataRoom(string barCode)
        {
            // Returns false for an empty code or an unknown code. When isCheck is set it also
            // returns false for a drug marked IsUnSell or with an empty or zero OutPrice. Only the
            // first matching row is used.
            if (string.IsNullOrEmpty(barCode))
            {
                return false;
            }
            DataTable dtMdcChs = mdcChsRoomBLL.GetSell(barCode);
            if (dtMdcChs.Rows.Count > 0)
            {
                DataRow mdc = dtMdcChs.Rows[0];
                if (isCheck)
                {
                    bool isUnSell = bool.Parse(mdc["IsUnSell"].ToString());
                    if (isUnSell)
                    {
                        MessageBox.Show("该药品已经停售！","警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        return false;
                    }

                    // An empty OutPrice counts as 0 here, so it is reported as unpriced and never
                    // reaches float.Parse.
                    float outPrice = 0;
                    if (mdc["OutPrice"].ToString() != "")
                    {
                        outPrice = float.Parse(mdc["OutPrice"].ToString());
                    }
                    if (outPrice == 0)
                    {
                        MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // Fields are written only after every check has passed, so a rejected drug leaves
                // the previously loaded drug in place.
                id = barCode;
                NameMdc = mdc["Name"].ToString();
                Count = UnitCount.ToString();
                Unit = mdc["Unit"].ToString();
                UnitCode = mdc["UnitCode"].ToString();
                UseWay = "";
                InPrice = float.Parse(mdc["InPrice"].ToString());
                // With BRIMETEC_DB.IsPrescribe set, the sale price is scaled by MdcChsDoctorDiscount:
                // 2.5 with a factor of 0.8 gives an OutPrice of 2.0. InPrice is never scaled.
                if (BRIMETEC_DB.IsPrescribe)
                {
                    OutPrice = (mdc["OutPrice"].ToString() == "" ? 0 : float.Parse(mdc["OutPrice"].ToString())) * BRIMETEC_DB.MdcChsDoctorDiscount;
                }
                else
                {
                    OutPrice = mdc["OutPrice"].ToString() == "" ? 0 : float.Parse(mdc["OutPrice"].ToString());
                }
                InStorageDate = Convert.ToDateTime(mdc["InStorageDate"]);
                PriceCode = mdc["PriceCode"].ToString();
                CurCount = float.Parse(mdc["Count"].ToString());
                // A non-empty RelationID is what turns on the stock check in txtCount_Validating.
                RelationID = mdc["ID"].ToString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Re-entry flag for ShowData, which both SelectedIndexChanged and the combo's Enter key
        /// can reach; txtChsCode's Enter search clears it before each new list.
        /// </summary>
        bool oneTime = false;
        private bool ShowData(string mdcNo)
        {
            if (oneTime)
            {
                return false;
            }
            oneTime = true;
            NameDefault();
            // Room mode hands everything, including the empty-code check, to ShowDataRoom.
            if (Config.IsConnectBRIMETEC)
            {
                //更新药品信息
                bool isSuccess = ShowDataRoom(mdcNo);
                oneTime = false;
                return isSuccess;
            }
            else
            {
                if (string.IsNullOrEmpty(mdcNo))
                {
                    oneTime = false;
                    return false;
                }
                //更新药品信息
                DataTable dt = dictionaryMdcBLL.GetDictionaryMdcChsByNo(mdcNo);
                if (dt.Rows.Count > 0)
                {
                    DataRow mdc = dt.Rows[0];
                    id = mdcNo;
                    NameMdc = mdc["Name"].ToString();
                    Count = UnitCount.ToString();
                    // The dictionary keeps the unit in its UnitCode column, so that value goes
                    // into the Unit box.
                    Unit = mdc["UnitCode"].ToString();
                    RelationID = mdc["ID"].ToString();
                    return true;
                }
            }
            return false;
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            // The name is captured before ClearText empties it, so ClearingText handlers can still
            // tell which drug was removed.
            string t = txtName.Text;
            ClearText();
            // MdcValidated is raised before ClearingText, with the button as sender.
            if (MdcValidated != null)
                MdcValidated(sender, e);
            if (ClearingText != null)
                ClearingText(t, e);
        }

        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter starts a new search; an empty code box does nothing.
                if (e.KeyCode == Keys.Enter)
                {
                    if (string.IsNullOrEmpty(txtChsCode.Text))
                    {
                        return;
                    }
                    // Clears the re-entry flag so that the next pick can load.
                    oneTime = false;
                    cboChsCode.Items.Clear();
                    cboChsCode.Items.AddRange(FindMdcChsByChs());
                    cboChsCode.ValueMember = "No";
                    cboChsCode.DisplayMember = "Name";
                    // Leaves nothing selected; the selection handler ignores a null item.
                    cboChsCode.SelectedItem = null;
                    //选择项为0时
                    if (cboChsCode.Items.Count == 0)
                    {
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        // Opens the list at once so that the arrow keys move through the matches.
                        cboChsCode.DropDownHeight = 120;
                        cboChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                // With a code typed, Down moves into the list and selects its first entry; with an
                // empty box it leaves the row downwards.
                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(txtChsCode.Text))
                    {
                        if (!cboChsCode.DroppedDown)
                        {
                            cboChsCode.DroppedDown = true;
                        }
                        if (cboChsCode.Items.Count > 0)
                        {
                            cboChsCode.SelectedIndex = 0;
                        }
                        cboChsCode.Focus();
                    }
                    else
                    {
                        if (FoucDownContrl != null)
                        {
                            FoucDownContrl.Focus();
                        }
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    if (FoucUpContrl != null)
                    {
                        FoucUpContrl.Focus();
                    }
                }
                // Left leaves the row only when the code box is empty, so the caret can still move
                // inside a typed code.
                if (e.KeyCode == Keys.Left)
                {
                    if (string.IsNullOrEmpty(txtChsCode.Text))
                    {
                        if (FoucLeftContrl != null)
                        {
                            FoucLeftContrl.Focus();
                        }
                    }
                }
                // Right always leaves the row, even when a code is typed.
                if (e.KeyCode == Keys.Right)
                {
                    if (FoucRightContrl != null)
                    {
                        FoucRightContrl.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup is shown in a message box instead of escaping the
                // key handler.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void cboChsCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Loads only while the list is closed, so moving through an open list with the arrows
            // does not load every drug it passes.
            BindItem item = cboChsCode.SelectedItem as BindItem;
            if (item != null && !cboChsCode.DroppedDown)
            {
                if (MdcEntering != null)
                {
                    CancelEventArgs ce = new CancelEventArgs();
                    ce.Cancel = false;
                    // Host veto: a cancelled pick empties the code box and keeps the drug already
                    // in the row.
                    MdcEntering(item.Value, ce);
                    if (ce.Cancel)
                    {
                        txtChsCode.Text = "";
                        return;
                    }
                }
                // Whatever the result, the list is reset to the placeholder and the code box is
                // emptied. Focus then goes to the count on success and back to the code box on
                // failure.
                bool isSuccess = ShowData(item.Value);
                cboChsCode.DataSource = null;
                cboChsCode.Items.Clear();
                cboChsCode.Items.Add(ITEM_DEFAULT);
                txtChsCode.Text = "";
                if (isSuccess)
                {
                    txtCount.Focus();
                }
                else
                {
                    txtChsCode.Focus();
                }
            }
        }

        private void cboChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Enter commits the selected item the same way SelectedIndexChanged does; with
                    // no BindItem selected, focus returns to the code box.
                    BindItem item = cboChsCode.SelectedItem as BindItem;
                    if (item != null)
                    {
                        if (MdcEntering != null)
                        {
                            CancelEventArgs ce = new CancelEventArgs();
                            ce.Cancel = false;
                            MdcEntering(item.Value, ce);
                            if (ce.Cancel)
                            {
                                txtChsCode.Text = "";
                                return;
                            }
                        }
                        bool isSuccess = ShowData(item.Value);
                        cboChsCode.DataSource = null;
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                        txtChsCode.Text = "";
                        if (isSuccess)
                        {
                            txtCount.Focus();
                        }
                        else
                        {
                            txtChsCode.Focus();
                        }
                    }
                    else
                    {
                        txtChsCode.Focus();
                    }
                }

                if (e.KeyCode == Keys.Up)
                {
                    // Up, Left and Right go back to the end of the code box only while the list is
                    // closed; while it is open they move within the list.
                    if (!cboChsCode.DroppedDown)
                    {
                        txtChsCode.SelectionStart = txtChsCode.Text.Length;
                        txtChsCode.Focus();
                    }
                }

                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    if (!cboChsCode.DroppedDown)
                    {
                        txtChsCode.SelectionStart = txtChsCode.Text.Length;
                        txtChsCode.Focus();
                    }
                }

                // Backspace, Escape and Delete send focus back to the code box for editing.
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Delete)
                {
                    txtChsCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void cboChsCode_DropDownClosed(object sender, EventArgs e)
        {
            // After a successful pick the code box is already empty, so this acts only when the
            // list closes with the typed code still there.
            if (!cboChsCode.DroppedDown && txtChsCode.Text.Length > 0)
            {
                txtChsCode.SelectionStart = txtChsCode.Text.Length;
                txtChsCode.Focus();
            }
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and the arrow keys walk the row from left to right: code, name, count, unit,
            // use.
            if (e.KeyCode == Keys.Enter)
            {
                txtCount.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                txtChsCode.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                txtCount.Focus();
            }
        }

        private void txtUnit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cboUse.Focus();
            }

            if (e.KeyCode == Keys.Left)
            {
                txtCount.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                cboUse.Focus();
            }
        }

        private void cboUse_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter or Right leaves the row only when the host has set FoucEnterContrl; otherwise
            // focus stays in the use box.
            if ((e.KeyCode == Keys.Enter || e.KeyCode == Keys.Right) && FoucEnterContrl != null)
            {
                FoucEnterContrl.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                txtUnit.Focus();
            }
        }

        private void txtCount_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter jumps past unit and use to FoucEnterContrl when one is set, and otherwise
            // steps to the unit box.
            if (e.KeyCode == Keys.Enter)
            {
                if (FoucEnterContrl != null)
                {
                    FoucEnterContrl.Focus();
                }
                else
                {
                    txtUnit.Focus();
                }
            }
            if (e.KeyCode == Keys.Left)
            {
                txtName.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                txtUnit.Focus();
            }
        }

        private void MdcChsPrescriptionRow_Load(object sender, EventArgs e)
        {
            // Both combos are reset on load. cboUse starts with a blank item, so that no usage can
            // be chosen, followed by every Name in BindUseInfo.
            cboChsCode.Items.Clear();
            cboChsCode.Items.Add(ITEM_DEFAULT);

            cboUse.Items.Clear();
            cboUse.Items.Add(" ");
            cboUse.Items.AddRange(BindUseInfo.ToDataTableArrary("Name"));
        }

        private void txtCount_Validating(object sender, CancelEventArgs e)
        {
            // Only a row with a drug loaded is validated, and an empty count is taken as 1.
            if (!string.IsNullOrEmpty(NameMdc))
            {
                string str = txtCount.Text;
                if (string.IsNullOrEmpty(str))
                {
                    str = "1";
                }
                // Passing the text through a float normalises it, so "05" is written back as "5".
                float count;
                if (!float.TryParse(str, out count))
                {
                    CountErr("数量格式不正确！");
                    e.Cancel = true;
                    return;
                }
                txtCount.Text = Convert.ToString(count);
                // Clears earlier errors first, so a passing count removes any previous stock
                // warning.
                CountDefault();
                // Totals are rounded to four decimals through double. A count of 10 at OutPrice
                // 0.85 gives MdcSum 8.5, and at InPrice 0.6 gives MdcCostSum 6. Both are set even
                // when the stock check below fails.
                mdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * OutPrice), 4));
                mdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * InPrice), 4));
                if (Config.IsConnectBRIMETEC)
                {
                    if (IsCheck && !string.IsNullOrEmpty(RelationID))
                    {
                        // Runs only in room mode, with checks on and a room drug loaded. CurCount
                        // 8 against a count of 10 gives -2, so the box turns red with the
                        // ErrorProvider message; validation is not cancelled, so MdcValidated
                        // still follows.
                        float curCountP1 = CurCount - count;
                        if (curCountP1 < 0)
                        {
                            err.SetError(txtCount, string.Format("库存不足，当前库存 {0} {1}！", CurCount, Unit));
                            txtCount.BackColor = Color.Red;
                            return;
                        }
                        else
                        {
                            txtCount.BackColor = Color.White;
                        }
                    }
                }
            }
        }

        private void txtCount_Validated(object sender, System.EventArgs e)
        {
            // Runs only after Validating has finished without cancelling, and passes txtCount to
            // the host as sender.
            if (MdcValidated != null)
            {
                MdcValidated(sender, e);
            }
        }

        private void txtUnit_MouseHover(object sender, EventArgs e)
        {
            // The hover tip shows the unit sale price only when one is loaded.
            if (fOutPrice>0)
            {
                toolTip.AutoPopDelay = 3000;
                toolTip.SetToolTip(txtUnit, "单价：" + fOutPrice.ToString());
            }
            else
            {
                toolTip.SetToolTip(txtUnit, "");
            }
        }

        private void txtCount_MouseHover(object sender, EventArgs e)
        {
            // A stock of zero shows no tip, the same as when no drug is loaded.
            if (curCount != 0)
            {
                toolTip.AutoPopDelay = 3000;
                toolTip.SetToolTip(txtCount, "库存：" + curCount.ToString());
            }
            else
            {
                toolTip.SetToolTip(txtCount, "");
            }
        }
    }
}
