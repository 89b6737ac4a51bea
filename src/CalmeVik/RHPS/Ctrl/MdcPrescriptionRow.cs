/*
 * A single prescription input row. Typing a code in txtChsCode and pressing Enter fills cboChsCode
 * with BindItem matches from one of two sources, chosen by Config.IsConnectBRIMETEC: stock through
 * MdcRoomBLL, or the medicine dictionary through DictionaryMdcBLL. Picking an item first raises
 * MdcEntering so the host can veto it. ShowData then copies the chosen row into the text boxes and
 * price fields. Editing the count recomputes the amounts and, in stock mode, checks them against
 * CurCount before MdcValidated is raised. The Fouc* properties let the host chain rows together
 * for keyboard navigation.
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
    /// <summary>
    /// 药品录入行
    /// </summary>
    public partial class MdcPrescriptionRow : UserControl
    {
        /// <summary>
        /// Runs after InitializeComponent, so the settings made here override the designer's. It
        /// reads the static BindUseInfo, so the host should fill that shared table before any row
        /// is created.
        /// </summary>
        public MdcPrescriptionRow()
        {
            InitializeComponent();
            //设置双缓冲
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // The designer sizes the control at 25 pixels high. This later assignment makes the
            // row 23 pixels high.
            Height = 23;
            cboChsCode.BackColor = Info;
            txtCount.BackColor = Info;
            txtUseInfo.BackColor = Info;
            txtChsCode.BackColor = Info;

            //设置DropDownList的最大宽度
            cboChsCode.DropDownWidth = 490;
            //设置DropDownList的最大高度
            cboChsCode.DropDownHeight = 120;

            //初始化项
            cboChsCode.Items.Clear();
            // Placeholder text item. cboChsCode therefore never shows an empty list, and every
            // search or selection path puts this item back.
            cboChsCode.Items.Add(ITEM_DEFAULT);

            txtUseInfo.AutoCompleteCustomSource.Clear();
            txtUseInfo.AutoCompleteCustomSource.AddRange(BindUseInfo.ToDataTableArrary("Name"));
            txtUseInfo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            txtUseInfo.AutoCompleteSource = AutoCompleteSource.CustomSource;

        }

        /// <summary>
        /// This is a plain string, not a BindItem, so the selection handlers that cast with "as
        /// BindItem" ignore it.
        /// </summary>
        const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";
        /// <summary>
        /// Default for InStorageDate, used at field initialisation and again in ClearText.
        /// </summary>
        const string DEFALT_DATE = "1753-01-01";

        /// <summary>
        /// 信息框的背色
        /// </summary>
        Color Info = Color.FromArgb(255, 255, 225);

        /// <summary>
        /// Only one of these two BLL objects is used at a time, depending on Config.IsConnectBRIMETEC.
        /// </summary>
        DictionaryMdcBLL dictionaryMdcBLL = new DictionaryMdcBLL();
        MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        /// <summary>
        /// Holds the BarCode or No value of the loaded medicine. It is set by ShowData and
        /// ShowDataRoom and emptied by ClearText.
        /// </summary>
        private string id = "";
        private Dictionary<string, MdcPrescriptionRow> MdcLists = new Dictionary<string, MdcPrescriptionRow>();


        /// <summary>
        /// 药品选择事件
        /// </summary>
        public event MdcEventHandler MdcEntering;

        /// <summary>
        /// 数量完成确认后触发事件
        /// </summary>
        public event EventHandler MdcValidated;

        /// <summary>
        /// Receives the selected item's Value. Setting Cancel to true stops the medicine from being
        /// loaded into the row.
        /// </summary>
        public delegate void MdcEventHandler(string barCode, CancelEventArgs e);

        /// <summary>
        /// When false, ShowDataRoom skips the stop-sale and price checks, and txtCount_Validating
        /// skips the stock check.
        /// </summary>
        private bool isCheck = true;
        /// <summary>
        /// 是否进行合法性校验
        /// </summary>
        public bool IsCheck
        {
            get { return isCheck; }
            set { isCheck = value; }
        }

        /// <summary>
        /// 用药说明
        /// </summary>
        public static DataTable BindUseInfo;

        /// <summary>
        /// 设置完成数据后触发的控件
        /// </summary>
        private Control enterFoucCtrl = null;

        /// <summary>
        /// 设置完成数据后触发的控件
        /// </summary>
        public Control FoucEnterContrl
        {
            get { return enterFoucCtrl; }
            set { enterFoucCtrl = value; }
        }

        /// <summary>
        /// 设置向上移动触发的控件
        /// </summary>
        private Control upFoucCtrl = null;

        /// <summary>
        /// 设置向上移动触发的控件
        /// </summary>
        public Control FoucUpContrl
        {
            get { return upFoucCtrl; }
            set { upFoucCtrl = value; }
        }

        /// <summary>
        /// 设置向下移动触发的控件
        /// </summary>
        private Control downFoucCtrl = null;

        /// <summary>
        /// 设置向下移动时触发的控件
        /// </summary>
        public Control FoucDownContrl
        {
            get { return downFoucCtrl; }
            set { downFoucCtrl = value; }
        }


        /// <summary>
        /// 设置向右移动时触发的控件
        /// </summary>
        private Control rightFoucCtrl = null;

        /// <summary>
        /// 设置向右移动时触发的控件
        /// </summary>
        public Control FoucRightContrl
        {
            get { return rightFoucCtrl; }
            set { rightFoucCtrl = value; }
        }

        /// <summary>
        /// 设置向左移动时触发的控件
        /// </summary>
        private Control leftFoucCtrl = null;

        /// <summary>
        /// 设置向左移动时触发的控件
        /// </summary>
        public Control FoucLeftContrl
        {
            get { return leftFoucCtrl; }
            set { leftFoucCtrl = value; }
        }
        /// <summary>
        /// 融合过来的相关ID，指向某主表
        /// </summary>
        private string relationID = "";
        /// <summary>
        /// 融合过来的相关ID，指向某主表
        /// </summary>
        public string RelationID
        {
            get { return relationID; }
            set { relationID = value; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        public string NameMdc
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }
        public string Standards
        {
            get { return txtStandards.Text; }
            set { txtStandards.Text = value; }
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
            get { return txtUseInfo.Text; }
            set { txtUseInfo.Text = value; }
        }

        /// <summary>
        /// InPrice, OutPrice, UnitCode, InStorageDate, PriceCode and CurCount are only filled by
        /// ShowDataRoom. In dictionary mode they keep their cleared values.
        /// </summary>
        private float fInPrice = 0;

        /// <summary>
        /// 进价
        /// </summary>
        public float InPrice
        {
            get { return fInPrice; }
            set { fInPrice = value; }
        }

        private float fOutPrice = 0;

        /// <summary>
        /// 出价
        /// </summary>
        public float OutPrice
        {
            get { return fOutPrice; }
            set { fOutPrice = value; }
        }

        private string unitCode = "";

        /// <summary>
        /// 药品计量单位代码
        /// </summary>
        public string UnitCode
        {
            get { return unitCode; }
            set { unitCode = value; }
        }

        private DateTime inStorageDate = DateTime.Parse(DEFALT_DATE);

        /// <summary>
        /// 药品入库日期
        /// </summary>
        public DateTime InStorageDate
        {
            get { return inStorageDate; }
            set { inStorageDate = value; }
        }

        private string priceCode = "";

        /// <summary>
        /// 药品价表代码
        /// </summary>
        public string PriceCode
        {
            get { return priceCode; }
            set { priceCode = value; }
        }

        /// <summary>
        /// Stock available for the loaded item. txtCount_Validating compares the entered count
        /// against it, and the count tooltip displays it.
        /// </summary>
        private float curCount = 0;

        /// <summary>
        /// 目前药品能够提供的数量
        /// </summary>
        public float CurCount
        {
            get { return curCount; }
            set { curCount = value; }
        }

        /// <summary>
        /// Recomputed in txtCount_Validating as count times OutPrice, rounded to three decimals.
        /// </summary>
        private float mdcSum = 0;

        /// <summary>
        /// 药品金额
        /// </summary>
        public float MdcSum
        {
            get { return mdcSum; }
            set { mdcSum = value; }
        }

        /// <summary>
        /// Recomputed in txtCount_Validating as count times InPrice, rounded to three decimals.
        /// </summary>
        private float mdcCostSum = 0;

        /// <summary>
        /// 药品成本金额
        /// </summary>
        public float MdcCostSum
        {
            get { return mdcCostSum; }
            set { mdcCostSum = value; }
        }

        /// <summary>
        /// Lets the host move focus straight to the quantity box.
        /// </summary>
        public void SetFoucsCount()
        {
            txtCount.Focus();
        }

        /// <summary>
        /// Greys out the name and specification boxes. NameDefault and ClearText return them to
        /// white.
        /// </summary>
        public void NameNo()
        {
            txtName.BackColor = Color.DarkGray;
            txtStandards.BackColor = Color.DarkGray;
        }

        public void NameDefault()
        {
            txtName.BackColor = Color.White;
            txtStandards.BackColor = Color.White;
        }

        /// <summary>
        /// Marks the count box red and shows the host's message through the ErrorProvider.
        /// </summary>
        public void CountErr(string msg)
        {
            txtCount.BackColor = Color.Red;
            err.SetError(txtCount, msg);
        }
        /// <summary>
        /// Builds the same shortage message as txtCount_Validating from CurCount and Unit.
        /// </summary>
        public void CountErr()
        {
            txtCount.BackColor = Color.Red;
            err.SetError(txtCount, string.Format("库存不足，当前库存 {0} {1}！", CurCount, Unit));
        }

        /// <summary>
        /// Clears every ErrorProvider message on the row, not only the one on the count box.
        /// </summary>
        public void CountDefault()
        {
            txtCount.BackColor = Color.White;
            err.Clear();
        }

        /// <summary>
        /// 显示药品的信息
        /// </summary>
        /// <returns></returns>
        private bool ShowDataRoom(string barCode)
        {
            // Loads the first row returned by GetSell for a bar code. It returns false when the
            // bar code is empty, nothing is found, or a check fails. A failed check leaves the
            // previously shown values untouched.
            if (String.IsNullOrEmpty(barCode))
                return false;

            DataTable dt = mdcRoomBLL.GetSell(barCode);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];

                if (isCheck)
                {
                    //验证是否停售
                    bool isStop = bool.Parse(row["IsUnSell"].ToString());
                    // bool.Parse accepts only "True" or "False" text, in any letter case.
                    if (isStop)
                    {
                        MessageBox.Show("该药品已经停售！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    float fOutPrice = 0;
                    // An empty OutPrice cell counts as 0. For example, "" gives 0, which shows the
                    // unpriced warning and returns false.
                    if (row["OutPrice"].ToString() != "") fOutPrice = float.Parse(row["OutPrice"].ToString());

                    if (fOutPrice == 0)
                    {
                        MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // RelationID is set only on this stock path. txtCount_Validating relies on it
                // being non-empty before running the stock check.
                id = barCode;//唯一ID
                RelationID = barCode;
                NameMdc = row["Name"].ToString();
                Standards = row["Standards"].ToString();
                // A newly loaded medicine always starts with quantity 1 and an empty usage.
                Count = "1";
                Unit = row["Unit"].ToString();
                UnitCode = row["UnitCode"].ToString();
                UseWay = "";
                InPrice = row["InPrice"].ToString() != "" ? float.Parse(row["InPrice"].ToString()) : 0;
                OutPrice = row["OutPrice"].ToString() != "" ? float.Parse(row["OutPrice"].ToString()) : 0;
                InStorageDate = Convert.ToDateTime(row["InStorageDate"]);
                PriceCode = row["PriceCode"].ToString();
                // The Count column is stored as available stock, not as the prescribed quantity.
                CurCount = float.Parse(row["Count"].ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Re-entry guard shared by ShowData and txtChsCode_KeyDown. While it is true, ShowData
        /// returns false without loading anything.
        /// </summary>
        bool oneTime = false;

        /// <summary>
        /// 显示药品的信息
        /// </summary>
        /// <returns></returns>
        private bool ShowData(string mdcNo)
        {
            // Loads the selected medicine by its Value. Both selection handlers call it right
            // after MdcEntering has accepted the item.
            if (oneTime)
            {
                return false;
            }
            // In stock mode the guard is always released after the lookup, whatever the result.
            oneTime = true;
            if (Config.IsConnectBRIMETEC)
            {
                bool reStr = ShowDataRoom(mdcNo);
                oneTime = false;
                return reStr;
            }

            if (String.IsNullOrEmpty(mdcNo))
            {
                oneTime = false;
                return false;
            }
            DataTable dt = dictionaryMdcBLL.GetDictionaryMdcByNo(mdcNo);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];


                // The dictionary path leaves RelationID and the prices untouched, and it displays
                // the UnitCode column in the unit box.
                id = mdcNo;//唯一ID
                NameMdc = row["Name"].ToString();
                Standards = row["Standards"].ToString();
                Count = "1";
                Unit = row["UnitCode"].ToString();
                UseWay = row["UseWay"].ToString();
                // oneTime stays true after a dictionary load. Further ShowData calls return false
                // until the next Enter in txtChsCode resets it.
                return true;
            }
            // Releases the guard after a lookup that found no row.
            oneTime = false;
            return false;
        }


        /// <summary>
        /// Searches the source chosen by Config.IsConnectBRIMETEC with "%" put in front of the trimmed
        /// code. BindMdcInfo turns the resulting rows into list items.
        /// </summary>
        private BindItem[] FindMdcByChsCode()
        {
            if (Config.IsConnectBRIMETEC)
            {
                return BindMdcInfo(mdcRoomBLL.GetMdcRoomByChsCode("%" + txtChsCode.Text.Trim()));
            }
            return BindMdcInfo(dictionaryMdcBLL.GetDictionaryMdcByChsCode("%" + txtChsCode.Text.Trim()));
        }

        /// <summary>
        /// Read-only display layout. It hides the search controls and makes the boxes borderless
        /// and blended with the row's background.
        /// </summary>
        public void ModeView()
        {
            txtChsCode.Visible = false;
            cboChsCode.Visible = false;
            btnClear.Visible = false;

            txtName.ReadOnly = true;
            txtStandards.ReadOnly = true;
            txtCount.ReadOnly = true;
            txtUseInfo.ReadOnly = true;
            txtUnit.ReadOnly = true;

            txtName.BackColor = this.BackColor;
            txtStandards.BackColor = this.BackColor;
            txtCount.BackColor = this.BackColor;
            txtUseInfo.BackColor = this.BackColor;
            txtUnit.BackColor = this.BackColor;

            txtName.BorderStyle = BorderStyle.None;
            txtStandards.BorderStyle = BorderStyle.None;
            txtCount.BorderStyle = BorderStyle.None;
            txtUseInfo.BorderStyle = BorderStyle.None;
            txtUnit.BorderStyle = BorderStyle.None;

            // The "×" label is hidden when no medicine is shown, so an empty row displays nothing.
            if (txtName.Text.Length == 0)
            {
                label1.Visible = false;
            }
            else
            {
                label1.Visible = true;
            }
        }
        /// <summary>
        /// Restores the editable layout: search controls shown, bordered boxes, and the usage box
        /// in the Info colour.
        /// </summary>
        public void ModeEdit()
        {
            txtChsCode.Visible = true;
            cboChsCode.Visible = true;
            btnClear.Visible = true;
            label1.Visible = true;

            txtName.ReadOnly = false;
            txtStandards.ReadOnly = false;
            txtCount.ReadOnly = false;
            txtCount.ReadOnly = false;
            txtUseInfo.ReadOnly = false;
            txtUnit.ReadOnly = false;

            txtName.BackColor = Color.White;
            txtStandards.BackColor = Color.White;
            txtCount.BackColor = Info;
            txtCount.BackColor = Color.White;
            txtUseInfo.BackColor = Info;
            txtUnit.BackColor = Color.White;

            txtName.BorderStyle = BorderStyle.FixedSingle;
            txtStandards.BorderStyle = BorderStyle.FixedSingle;
            txtCount.BorderStyle = BorderStyle.FixedSingle;
            txtCount.BorderStyle = BorderStyle.FixedSingle;
            txtUseInfo.BorderStyle = BorderStyle.FixedSingle;
            txtUnit.BorderStyle = BorderStyle.FixedSingle;
        }
        /// <summary>
        /// 绑定药品信息
        /// </summary>
        /// <param name="sourse"></param>
        /// <returns></returns>
        public BindItem[] BindMdcInfo(DataTable sourse)
        {
            // Builds one BindItem per row. Value carries the key later given to MdcEntering and
            // ShowData: BarCode in stock mode, No in dictionary mode.
            BindItem[] items = new BindItem[sourse.Rows.Count];

            for (int i = 0; i < sourse.Rows.Count; i++)
            {
                items[i] = new BindItem();
                if (Config.IsConnectBRIMETEC)
                {
                    items[i].Value = sourse.Rows[i]["BarCode"].ToString();
                    // Display text is ChsCode, Name and Standards passed through PadRightFaxed
                    // with widths 16, 32 and 15, then Unit with width 4, then the stock Count,
                    // joined by " |".
                    items[i].Name = sourse.Rows[i]["ChsCode"].ToString().PadRightFaxed(16, ' ') + " |" +
                        sourse.Rows[i]["Name"].ToString().PadRightFaxed(32, ' ') + " |" +
                        sourse.Rows[i]["Standards"].ToString().PadRightFaxed(15, ' ') + " |" +
                        sourse.Rows[i]["Unit"].ToString().PadRightFaxed(4, ' ') + " |" + 
                        sourse.Rows[i]["Count"].ToString();

                    //字母 汉字 规格 单位 
                }
                else
                {
                    items[i].Value = sourse.Rows[i]["No"].ToString();
                    // The dictionary variant has no stock column and ends with UnitCode.
                    items[i].Name = sourse.Rows[i]["ChsCode"].ToString().PadRightFaxed(16, ' ') + " |" +
                        sourse.Rows[i]["Name"].ToString().PadRightFaxed(32, ' ') + " |" +
                        sourse.Rows[i]["Standards"].ToString().PadRightFaxed(15, ' ') + " |" +
                        sourse.Rows[i]["UnitCode"].ToString();
                }

            }

            return items;
        }

        /// <summary>
        /// 清空单位中的文本
        /// </summary>
        public void ClearText()
        {
            // Resets the row to empty. It clears the text, the search list and every price and
            // stock field, so the row counts as unused again.
            err.Clear();

            id = "";
            txtName.Text = "";
            cboChsCode.Text = "";
            txtCount.Text = "";
            txtStandards.Text = "";
            txtUnit.Text = "";
            txtUseInfo.Text = "";
            txtChsCode.Text = "";

            // DataSource is cleared before Items is changed, because WinForms rejects editing
            // Items while a data source is bound.
            cboChsCode.DataSource = null;
            cboChsCode.Items.Clear();
            cboChsCode.Items.Add(ITEM_DEFAULT);

            txtCount.BackColor = Color.White;


            UnitCode = "";
            mdcCostSum = 0;
            InPrice = 0;
            OutPrice = 0;
            InStorageDate = DateTime.Parse(DEFALT_DATE);
            PriceCode = "";
            curCount = 0;
            MdcSum = 0;
            RelationID = "";

            CountDefault();
            NameDefault();
        }

        /// <summary>
        /// After clearing, it raises MdcValidated, so the host reacts exactly as it does after a
        /// count edit.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearText();

            if (MdcValidated != null)
            {
                MdcValidated(sender, e);
            }
        }

        /// <summary>
        /// Enter confirms the highlighted item. Up, Left and Right while the list is closed, or
        /// Back, Escape and Delete, return focus to txtChsCode. Exceptions are reported in a
        /// message box instead of propagating.
        /// </summary>
        private void cboChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    BindItem item = cboChsCode.SelectedItem as BindItem;

                    if (item != null)
                    {
                        if (MdcEntering != null)
                        {
                            //验证药品是合法
                            CancelEventArgs c = new CancelEventArgs();
                            // Starts not cancelled. A handler must set Cancel to true to reject
                            // the item.
                            c.Cancel = false;
                            MdcEntering(item.Value, c);

                            // On rejection, the typed code is cleared and the current row contents
                            // stay as they are.
                            if (c.Cancel)
                            {
                                txtChsCode.Text = "";
                                return;
                            }
                        }
                        //根据编号显示药品信息
                        bool reShowData = ShowData(item.Value);
                        // The search list is reset whether or not the load succeeded, so the next
                        // search starts from the placeholder.
                        cboChsCode.DataSource = null;
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                        txtChsCode.Text = "";

                        // After a successful load the user continues with the quantity; after a
                        // failed one, with a new code.
                        if (reShowData)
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
                        // Enter on the placeholder, or with nothing selected, sends the user back
                        // to typing a code.
                        txtChsCode.Focus();
                    }

                }

                // The caret is moved to the end of the code text before focusing, so further
                // typing appends to it.
                if (e.KeyCode == Keys.Up
                    && !cboChsCode.DroppedDown)
                {
                    //选中末尾
                    txtChsCode.SelectionStart = txtChsCode.Text.Length;
                    txtChsCode.Focus();
                }
                if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                    && !cboChsCode.DroppedDown)
                {
                    //选中末尾
                    txtChsCode.SelectionStart = txtChsCode.Text.Length;
                    txtChsCode.Focus();
                }

                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Escape
                    || e.KeyCode == Keys.Delete)
                {
                    txtChsCode.Focus();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empties the combo text and usage text when the control loads.
        /// </summary>
        private void MdcPrescriptionRow_Load(object sender, EventArgs e)
        {
            cboChsCode.Text = "";
            txtUseInfo.Text = "";
        }

        /// <summary>
        /// Enter runs a search, Down moves into the result list or to the row below, and Up moves
        /// to the row above.
        /// </summary>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                //按回车后对编码进行查找
                if (e.KeyCode == Keys.Enter)
                {
                    // Enter with an empty code does nothing.
                    if (String.IsNullOrEmpty(txtChsCode.Text)) return;
                    // Releases the ShowData guard so the coming selection can load data.
                    oneTime = false;

                    cboChsCode.Items.Clear();
                    cboChsCode.Items.AddRange(FindMdcByChsCode());

                    cboChsCode.ValueMember = "No";
                    cboChsCode.DisplayMember = "Name";

                    // Leaves the results unselected, so nothing is loaded until the user picks an
                    // item.
                    cboChsCode.SelectedItem = null;

                    // No matches: only the placeholder is shown and the list stays closed.
                    if (cboChsCode.Items.Count == 0)
                    {
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        cboChsCode.DropDownHeight = 120;
                        // Opening the list right away lets the user pick with the arrow keys.
                        cboChsCode.DroppedDown = true;
                        Cursor = Cursors.Default;
                    }

                }
                //下移到选项中
                if (e.KeyCode == Keys.Down)
                {
                    // With a code typed, Down opens the list and selects the first item. Because
                    // the list is already dropped down, cboChsCode_SelectedIndexChanged ignores
                    // that change.
                    if (!String.IsNullOrEmpty(txtChsCode.Text))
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
                        // With no code typed, Down moves to the host's next row instead.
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
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Closing the list while a code is typed returns focus to the code box with the caret at
        /// the end.
        /// </summary>
        private void cboChsCode_DropDownClosed(object sender, EventArgs e)
        {
            if (!cboChsCode.DroppedDown
                && txtChsCode.Text.Length > 0)
            {
                //选中末尾
                txtChsCode.SelectionStart = txtChsCode.Text.Length;
                txtChsCode.Focus();
            }
        }

        /// <summary>
        /// Only acts when a medicine is loaded. An empty count becomes 1. For example, count 2.5
        /// with OutPrice 3.2 and InPrice 2.1 gives MdcSum 8 and MdcCostSum 5.25.
        /// </summary>
        private void txtCount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(NameMdc))
                {
                    //数量默认为1
                    string num = txtCount.Text;
                    if (String.IsNullOrEmpty(num)) num = "1";

                    // If parsing fails, control jumps to the catch block, which shows an error and
                    // cancels, so focus stays in the box.
                    float count = float.Parse(num);
                    txtCount.Text = Convert.ToString(count);

                    CountDefault();

                    //重新计算金额
                    MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * this.OutPrice), 3));
                    MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * this.InPrice), 3));

                    // The stock check needs both stock mode and isCheck. An empty RelationID means
                    // the row was not loaded from stock.
                    if (Config.IsConnectBRIMETEC && isCheck)
                    {
                        if (String.IsNullOrEmpty(RelationID))
                        {
                            CountDefault();
                            return;
                        }
                        // For example, CurCount 5 and count 6 give -1, so the box turns red with
                        // the shortage message. Validation still succeeds.
                        float shengyu = (this.CurCount - count);

                        if (shengyu < 0)
                        {
                            err.SetError(txtCount, string.Format("库存不足，当前库存 {0} {1}！", CurCount, Unit));
                            txtCount.BackColor = Color.Red;
                        }
                        else
                        {
                            txtCount.BackColor = Color.White;
                        }
                    }
                }
            }
            catch
            {
                //设置错误信息
                err.SetError(txtCount, "输入的数据错误！");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs before Validating when focus leaves the box. It normalises decimals, so ".5"
        /// becomes "0.5" and "3." becomes "3".
        /// </summary>
        private void txtCount_Leave(object sender, EventArgs e)
        {
            //处理小数的问题
            int len = txtCount.Text.Length;
            if (len > 0)
            {
                if (txtCount.Text.IndexOf('.') == 0)
                {
                    txtCount.Text = "0" + txtCount.Text;
                    len = txtCount.Text.Length;
                }
                if (txtCount.Text.IndexOf('.') == len - 1)
                {
                    txtCount.Text = txtCount.Text.Substring(0, len - 1);
                }
            }
        }

        /// <summary>
        /// Lets through backspace (char 8), digits, and a single decimal point. Every other key
        /// press is swallowed.
        /// </summary>
        private void txtCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)8)
            {
                return;
            }
            //只允许输入小数
            if (e.KeyChar == '.')
            {
                string str = txtCount.Text;
                if (str.IndexOf('.') >= 0)
                {
                    e.Handled = true;
                }
                return;
            }
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter and Right move to the specification box; Left returns to the code box.
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtStandards.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                txtChsCode.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                txtStandards.Focus();
            }
        }

        /// <summary>
        /// Enter and Right move to the quantity box; Left moves to the name box.
        /// </summary>
        private void txtStandards_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtCount.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                txtName.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                txtCount.Focus();
            }
        }

        /// <summary>
        /// Enter skips the unit box and goes straight to usage; Right goes to the unit box.
        /// </summary>
        private void txtCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtUseInfo.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                txtStandards.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                txtUnit.Focus();
            }
        }

        /// <summary>
        /// Enter and Right move to usage; Left moves back to quantity.
        /// </summary>
        private void txtUnit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtUseInfo.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                txtCount.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                txtUseInfo.Focus();
            }
        }

        private void MdcPrescriptionRow_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter or Down hands focus to the host's FoucEnterContrl, typically the next row; Left
        /// moves back to the unit box.
        /// </summary>
        private void txtUseInfo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Down)
            {
                if (FoucEnterContrl != null)
                {
                    FoucEnterContrl.Focus();
                }
            }

            if (e.KeyCode == Keys.Left)
            {
                txtUnit.Focus();
            }

        }

        /// <summary>
        /// Loads the selected item only when the list is not dropped down. While the list is open,
        /// selection changes only browse, and Enter in cboChsCode_KeyDown does the loading. A veto
        /// here leaves the typed code in place.
        /// </summary>
        private void cboChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindItem item = cboChsCode.SelectedItem as BindItem;

            if (item != null)
            {
                if (!cboChsCode.DroppedDown)
                {
                    if (MdcEntering != null)
                    {
                        //验证药品是合法
                        CancelEventArgs c = new CancelEventArgs();
                        c.Cancel = false;
                        MdcEntering(item.Value, c);

                        if (c.Cancel)
                        {
                            return;
                        }
                    }
                    //根据编号显示药品信息
                    bool reShowData = ShowData(item.Value);
                    // Clearing Items raises this handler again. By then the selection is no longer
                    // a BindItem, so it does nothing.
                    cboChsCode.DataSource = null;
                    cboChsCode.Items.Clear();
                    cboChsCode.Items.Add(ITEM_DEFAULT);
                    txtChsCode.Text = "";

                    if (reShowData)
                    {
                        txtCount.Focus();
                    }
                    else
                    {
                        txtChsCode.Focus();
                    }
                }



            }
        }

        /// <summary>
        /// Runs after every successful validation, including one that flagged a stock shortage. The
        /// host can then read MdcSum and MdcCostSum.
        /// </summary>
        private void txtCount_Validated(object sender, EventArgs e)
        {
            if (MdcValidated != null)
            {
                MdcValidated(sender, e);
            }
        }

        /// <summary>
        /// The tooltip shows the sale price only when one is known; otherwise it is blanked.
        /// </summary>
        private void txtUnit_MouseHover(object sender, EventArgs e)
        {
            if (OutPrice > 0)
            {
                toolTip.AutoPopDelay = 3000;
                toolTip.SetToolTip(txtUnit, "单价：" + OutPrice.ToString());
            }
            else
            {
                toolTip.SetToolTip(txtUnit, "");
            }
        }

        /// <summary>
        /// The tooltip shows the stock figure only when CurCount is non-zero.
        /// </summary>
        private void txtCount_MouseHover(object sender, EventArgs e)
        {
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
