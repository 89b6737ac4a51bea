/*
 * Provides one editable row for entering a drug or material by pinyin code. Pressing Enter in the
 * code box runs a search. When Config.IsConnectBRIMETEC is set, the search covers ward stock and each
 * hit is keyed by barcode; otherwise it covers the master dictionary, keyed by No. The hits fill
 * the drop-down that sits at the same spot as the code box. Committing a hit raises the
 * cancellable MdcEntering, lets ShowData fill name, specification, count, unit and (for stock)
 * prices, then resets the list and moves focus to the count. Arrow and Enter keys move focus
 * inside the row, or to neighbour controls that the owner sets, and the add and delete buttons
 * only raise events for the owner to handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CalmeVik.RHPS.Common;

namespace CalmeVik.RHPS.Ctrl
{
    public partial class InjectionGroupItem : UserControl
    {
        /// <summary>
        /// Pale yellow background colour (RGB 255, 255, 225), referenced only by ModeEdit for the
        /// count box.
        /// </summary>
        System.Drawing.Color Info = System.Drawing.Color.FromArgb(255, 255, 225);
        /// <summary>
        /// Master catalogue source, queried only when Config.IsConnectBRIMETEC is false.
        /// </summary>
        CalmeVik.RHPS.BLL.DictionaryMdcBLL dictionaryMdcBLL = new CalmeVik.RHPS.BLL.DictionaryMdcBLL();
        /// <summary>
        /// Ward stock source, queried by barcode only when Config.IsConnectBRIMETEC is true.
        /// </summary>
        CalmeVik.RHPS.BLL.MdcRoomBLL mdcRoomBLL = new CalmeVik.RHPS.BLL.MdcRoomBLL();
        /// <summary>
        /// Holds the committed value of the chosen item: the dictionary No, or the stock barcode.
        /// </summary>
        string id = "";
        /// <summary>
        /// 点击一次多次触发事件
        /// </summary>
        bool oneTime = false;

        /// <summary>
        /// Neighbour controls chosen by the owner; each is focused by a key handler below, and a
        /// null target makes that key do nothing.
        /// </summary>
        Control enterFoucCtrl = null;
        Control upFoucCtrl = null;
        Control downFoucCtrl = null;
        Control rightFoucCtrl = null;
        Control leftFoucCtrl = null;

        public static DataTable BindUseInfo = null;
        /// <summary>
        /// Placeholder shown as the only combo entry whenever there are no search hits; being a
        /// plain string, it is never taken as a selection.
        /// </summary>
        const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";
        const string DEFALT_DATE = "1753-01-01";

        /// <summary>
        /// Filled with the barcode only on the stock path; a dictionary pick leaves it unchanged.
        /// </summary>
        string relationID = "";
        /// <summary>
        /// Both prices are set only by ShowDataRoom, so a dictionary pick keeps whatever prices the
        /// row held before.
        /// </summary>
        float fInPrice = 0;
        float fOutPrice = 0;
        string unitCode = "";//对应物资定义的mdc_unit/unitcode,转条码计价要用

        public delegate void InjectionHandler(InjectionGroupItem injectionItem);
        public delegate void MdcEventHandler(string barCode, System.ComponentModel.CancelEventArgs e);

        public InjectionGroupItem()
        {
            InitializeComponent();

            // Double buffering with all painting in WM_PAINT reduces flicker when many rows are
            // redrawn together.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Seeding the combo with the placeholder means it is never empty before the first
            // search.
            cboChsCode.Items.Clear();
            cboChsCode.Items.Add(ITEM_DEFAULT);
        }

        /// <summary>
        /// 站点对应的关系ID
        /// </summary>
        public string RelationID
        {
            get { return relationID; }
            set { relationID = value; }
        }

        /// <summary>
        /// 药品编号
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 药品名称
        /// </summary>
        public string NameMdc
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        /// <summary>
        /// 药品规格
        /// </summary>
        public string Standards
        {
            get { return txtStandards.Text; }
            set { txtStandards.Text = value; }
        }

        /// <summary>
        /// 药品数量
        /// </summary>
        public string Count
        {
            get { return txtCount.Text; }
            set { txtCount.Text = value; }
        }

        /// <summary>
        /// 药品单位名称 
        /// </summary>
        public string Unit
        {
            get { return txtUnit.Text; }
            set { txtUnit.Text = value; }
        }

        /// <summary>
        /// 用药品G表赋值时用的
        /// </summary>
        public float InPrice
        {
            get { return fInPrice; }
            set { fInPrice = value; }
        }

        /// <summary>
        /// 用药品G表赋值时用的
        /// </summary>
        public float OutPrice
        {
            get { return fOutPrice; }
            set { fOutPrice = value; }
        }

        public string UnitCode
        {
            get { return unitCode; }
            set { unitCode = value; }
        }

        /// <summary>
        /// 回车按下时 焦点跳转的控件
        /// </summary>
        public Control FoucEnterContrl
        {
            get { return enterFoucCtrl; }
            set { enterFoucCtrl = value; }
        }

        /// <summary>
        /// 使用UP键时，焦点跳的的控件
        /// </summary>
        public Control FoucUpContrl
        {
            get { return upFoucCtrl; }
            set { upFoucCtrl = value; }
        }

        /// <summary>
        /// 使用Dwon键时 焦点跳转的控件
        /// </summary>
        public Control FoucDownContrl
        {
            get { return downFoucCtrl; }
            set { downFoucCtrl = value; }
        }

        /// <summary>
        /// 使用Left的时候 编辑界面跳转到第一个sell上，查看，不赋值
        /// </summary>
        public Control FoucRightContrl
        {
            get { return rightFoucCtrl; }
            set { rightFoucCtrl = value; }
        }

        /// <summary>
        /// 使用Rigth健的时候 直接跳到最后一个物资信息上,不赋值
        /// </summary>
        public Control FoucLeftContrl
        {
            get { return leftFoucCtrl; }
            set { leftFoucCtrl = value; }
        }

        /// <summary>
        /// 制造InjectionList显示行的副本，配套用的
        /// </summary>
        /// <returns></returns>
        public InjectionGroupItem CreateNewInjectionGroupItem()
        {
            // Copies only the data properties into a fresh row; focus targets, event subscribers
            // and view or edit styling are not copied, so the owner must wire these again.
            InjectionGroupItem item = new InjectionGroupItem();
            item.RelationID = RelationID;
            item.ID = ID;
            item.NameMdc = NameMdc;
            item.Standards = Standards;
            item.Count = Count;
            item.Unit = Unit;
            item.InPrice = InPrice;
            item.OutPrice = OutPrice;
            item.UnitCode = UnitCode;

            return item;
        }

        public void ClearText()
        {
            // Clears only the visible text; id, RelationID, prices and UnitCode keep their values.
            txtChsCode.Text = "";
            txtName.Text = "";
            txtStandards.Text = "";
            txtCount.Text = "";
            txtUnit.Text = "";
        }

        public void DeleteBtn(bool show)
        {
            btnClear.Visible = show;
        }

        public void AddBtn(bool show)
        {
            btnAdd.Visible = show;
        }

        /// <summary>
        /// 点击删除按钮的时候触发
        /// </summary>
        public event InjectionHandler DeleteItem;
        private void btnClear_Click(object sender, EventArgs e)
        {
            // The row removes nothing itself; it hands itself to the owner, and with no subscriber
            // the click does nothing.
            if (DeleteItem != null)
            {
                DeleteItem(this);
            }
        }

        /// <summary>
        /// 点击添加按钮的时候触发
        /// </summary>
        public event InjectionHandler AddItem;
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Like delete, this only reports the row to the owner, which decides where a new row
            // goes.
            if (AddItem != null)
            {
                AddItem(this);
            }
        }

        //外部方法
        public void ModeView()
        {
            // Turns the row into a read-only display: entry controls and buttons are hidden and
            // the text boxes lose their borders.
            txtChsCode.Visible = false;
            cboChsCode.Visible = false;
            btnClear.Visible = false;

            txtName.ReadOnly = true;
            txtStandards.ReadOnly = true;
            txtCount.ReadOnly = true;
            txtUnit.ReadOnly = true;

            // The boxes copy the row's current BackColor before the row itself takes the parent's
            // colour at the end, so they keep the row's earlier colour.
            txtName.BackColor = this.BackColor; ;
            txtStandards.BackColor = this.BackColor; ;
            txtCount.BackColor = this.BackColor; ;
            btnAdd.Visible = false;
            btnClear.Visible = false;
            txtUnit.BackColor = this.BackColor;

            txtName.BorderStyle = BorderStyle.None;
            txtStandards.BorderStyle = BorderStyle.None;
            txtCount.BorderStyle = BorderStyle.None;
            txtUnit.BorderStyle = BorderStyle.None;

            // Requires the row to be placed in a container already; with a null Parent this line
            // throws NullReferenceException.
            this.BackColor = this.Parent.BackColor;
        }

        //外部方法
        public void ModeEdit()
        {
            // Undoes ModeView: entry controls and buttons come back, the fields become editable
            // and get white backgrounds with single borders. Like ModeView, it needs a non-null
            // Parent.
            txtChsCode.Visible = true;
            cboChsCode.Visible = true;
            btnClear.Visible = true;

            txtName.ReadOnly = false;
            txtStandards.ReadOnly = false;
            txtCount.ReadOnly = false;
            txtCount.ReadOnly = false;
            txtUnit.ReadOnly = false;

            btnAdd.Visible = true;

            txtName.BackColor = System.Drawing.Color.White;
            txtStandards.BackColor = System.Drawing.Color.White;
            txtCount.BackColor = Info;
            txtCount.BackColor = System.Drawing.Color.White;
            txtUnit.BackColor = System.Drawing.Color.White;

            txtName.BorderStyle = BorderStyle.FixedSingle;
            txtStandards.BorderStyle = BorderStyle.FixedSingle;
            txtCount.BorderStyle = BorderStyle.FixedSingle;
            txtCount.BorderStyle = BorderStyle.FixedSingle;
            txtUnit.BorderStyle = BorderStyle.FixedSingle;

            this.BackColor = this.Parent.BackColor;
        }

        /// <summary>
        /// Picks the source by Config.IsConnectBRIMETEC and searches with a leading '%' added to the
        /// trimmed code; for example, typing "AB" queries with "%AB".
        /// </summary>
        private BindItem[] FindMdcByChsCode()
        {
            if (Config.IsConnectBRIMETEC)
            {
                return BindMdcInfo(mdcRoomBLL.GetMdcRoomByChsCode("%" + txtChsCode.Text.Trim()));
            }
            else
                return BindMdcInfo(dictionaryMdcBLL.GetDictionaryMdcByChsCode("%" + txtChsCode.Text.Trim()));
        }

        /// <summary>
        /// Builds one BindItem per row, so an empty table gives an empty array. Name is laid out as
        /// fixed-width columns split by " |" (code 16, name 32, specification 15, plus unit 4 for
        /// stock), so the wide drop-down reads like a table.
        /// </summary>
        public BindItem[] BindMdcInfo(System.Data.DataTable sourse)
        {
            BindItem[] ret = new BindItem[sourse.Rows.Count];
            for (int i = 0; i < sourse.Rows.Count; i++)
            {
                ret[i] = new BindItem();
                if (Config.IsConnectBRIMETEC)
                {
                    // Stock hits are keyed by BarCode and show the stock Count as a last column.
                    ret[i].Value = sourse.Rows[i]["BarCode"].ToString();
                    ret[i].Name =
                        Tool.PadRightFaxed(sourse.Rows[i]["ChsCode"].ToString(), 16, ' ') + " |"
                        + Tool.PadRightFaxed(sourse.Rows[i]["Name"].ToString(), 32, ' ') + " |"
                        + Tool.PadRightFaxed(sourse.Rows[i]["Standards"].ToString(), 15, ' ') + " |"
                        + Tool.PadRightFaxed(sourse.Rows[i]["Unit"].ToString(), 4, ' ') + " |"
                        + sourse.Rows[i]["Count"].ToString();
                }
                else
                {
                    // Dictionary hits are keyed by No and end with UnitCode instead.
                    ret[i].Value = sourse.Rows[i]["No"].ToString();
                    ret[i].Name =
                        Tool.PadRightFaxed(sourse.Rows[i]["ChsCode"].ToString(), 16, ' ') + " |"
                        + Tool.PadRightFaxed(sourse.Rows[i]["Name"].ToString(), 32, ' ') + " |"
                        + Tool.PadRightFaxed(sourse.Rows[i]["Standards"].ToString(), 15, ' ') + " |"
                        + sourse.Rows[i]["UnitCode"].ToString();
                }
            }
            return ret;
        }

        private bool ShowDataRoom(string barCode)
        {
            // An empty barcode loads nothing and reports failure, so the caller sends focus back
            // to the code box.
            if (string.IsNullOrEmpty(barCode))
                return false;

            DataTable dt = mdcRoomBLL.GetSell(barCode);

            // Only the first matching sell row is used.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // On the stock path the barcode serves as both id and RelationID, and the count
                // defaults to 1.
                id = barCode;
                RelationID = barCode;
                NameMdc = dr["Name"].ToString();
                Standards = dr["Standards"].ToString();
                Count = "1";
                Unit = dr["Unit"].ToString();
                UnitCode = dr["UnitCode"].ToString();
                // float.Parse throws on empty or non-numeric price text; that exception stops the
                // load part way, after name and unit are already set.
                InPrice = float.Parse(dr["InPrice"].ToString());
                OutPrice = float.Parse(dr["OutPrice"].ToString());
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Loads the chosen value into the row and returns whether it succeeded; the caller moves
        /// focus to the count on true and back to the code box on false.
        /// </summary>
        private bool ShowData(string mdcNo)
        {
            // oneTime blocks a second load until it is cleared again; a new Enter search in the
            // code box clears it.
            if (oneTime)
            {
                return false;
            }

            oneTime = true;

            // The stock path clears the guard at once, so later picks load again without a new
            // search.
            if(Config.IsConnectBRIMETEC)
            {
                bool ret = ShowDataRoom(mdcNo);
                oneTime = false;
                return ret;
            }

            // Clearing the guard on each failure path lets the user retry the same list.
            if (string.IsNullOrEmpty(mdcNo))
            {
                oneTime = false;
                return false;
            }

            DataTable dt = dictionaryMdcBLL.GetDictionaryMdcByNo(mdcNo);

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // After a successful dictionary load oneTime stays true, so further picks from the
                // same list return false until the next search.
                id = mdcNo;
                NameMdc = dr["Name"].ToString();
                Standards = dr["Standards"].ToString();
                Count = "1";
                // The dictionary path shows the UnitCode column as the unit name and leaves
                // UnitCode, RelationID and the prices untouched.
                Unit = dr["UnitCode"].ToString();
                return true;
            }
            else
            {
                oneTime = false;
                return false;
            }
        }

        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter on an empty code only skips ahead to the count, and only when a name
                    // is already filled; otherwise it does nothing.
                    if (string.IsNullOrEmpty(txtChsCode.Text))
                    {
                        if (!string.IsNullOrEmpty(txtName.Text))
                        {
                            txtCount.Focus();
                        }

                        return;
                    }

                    // A new search clears the guard so that the next pick can load.
                    oneTime = false;
                    cboChsCode.Items.Clear();
                    cboChsCode.Items.AddRange(FindMdcByChsCode());
                    cboChsCode.ValueMember = "No";
                    cboChsCode.DisplayMember = "Name";
                    // With no item selected, filling the list cannot commit a hit by itself.
                    cboChsCode.SelectedItem = null;


                    // With no hits, the placeholder comes back so the user can type another code.
                    if (cboChsCode.Items.Count == 0)
                    {
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        // The list opens 120 pixels high, overriding the designer height of 450.
                        cboChsCode.DropDownHeight = 120;
                        cboChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(txtChsCode.Text))
                    {
                        // The list is opened before the first hit is selected, so
                        // SelectedIndexChanged sees an open list and does not commit; the user
                        // confirms with Enter.
                        if (!cboChsCode.DroppedDown)
                            cboChsCode.DroppedDown = true;
                        if (cboChsCode.Items.Count > 0)
                            cboChsCode.SelectedIndex = 0;
                        cboChsCode.Focus();
                    }
                    else
                    {
                        // With no code typed, Down leaves the row for the owner's next control.
                        if (FoucDownContrl != null)
                            FoucDownContrl.Focus();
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
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public event MdcEventHandler MdcEntering;
        /// <summary>
        /// Commits a hit only when the list is closed, so moving through an open list commits
        /// nothing.
        /// </summary>
        private void cboChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindItem bi = cboChsCode.SelectedItem as BindItem;
            if (bi != null)
            {
                if (!cboChsCode.DroppedDown)
                {
                    if (MdcEntering != null)
                    {
                        // The owner can veto the value through Cancel; the row is then left
                        // exactly as it was.
                        System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
                        ce.Cancel = false;
                        MdcEntering(bi.Value, ce);
                        if (ce.Cancel)
                        {
                            return;
                        }
                    }
                    bool goNext = ShowData(bi.Value);
                    // Clearing and re-adding items fires this handler again, but the new selection
                    // is null or the placeholder string, so nothing is loaded twice.
                    cboChsCode.DataSource = null;
                    cboChsCode.Items.Clear();
                    cboChsCode.Items.Add(ITEM_DEFAULT);
                    txtChsCode.Text = "";
                    if (goNext)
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
        /// Handles keys inside the drop-down: Enter commits the selection, arrow keys on a closed
        /// list return to the code box, and editing keys go back to retype.
        /// </summary>
        private void cboChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    BindItem bi = cboChsCode.SelectedItem as BindItem;
                    if (bi != null)
                    {
                        if (MdcEntering != null)
                        {
                            System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
                            ce.Cancel = false;
                            MdcEntering(bi.Value, ce);
                            if (ce.Cancel)
                            {
                                // Unlike the mouse path, a vetoed Enter also clears the typed
                                // code.
                                txtChsCode.Text = "";
                                return;
                            }
                        }
                        bool goNext = ShowData(bi.Value);
                        cboChsCode.DataSource = null;
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                        txtChsCode.Text = "";
                        if (goNext)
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
                        // Enter with no real hit selected, such as on the placeholder, returns
                        // focus to the code box.
                        txtChsCode.Focus();
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    if (!cboChsCode.DroppedDown)
                    {
                        // The caret is put at the end so typing continues the existing code.
                        txtChsCode.SelectionStart = txtChsCode.Text.Length;
                        txtChsCode.Focus();
                    }
                }
                if (e.KeyCode == Keys.Left | e.KeyCode == Keys.Right)
                {
                    if (!cboChsCode.DroppedDown)
                    {
                        txtChsCode.SelectionStart = txtChsCode.Text.Length;
                        txtChsCode.Focus();
                    }
                }
                // Backspace, Escape and Delete always send focus back to the code box to edit the
                // search text, even with the list open.
                if (e.KeyCode == Keys.Back | e.KeyCode == Keys.Escape | e.KeyCode == Keys.Delete)
                {
                    txtChsCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboChsCode_DropDownClosed(object sender, EventArgs e)
        {
            // When the list closes with a code still typed, focus returns to the code box with the
            // caret at the end.
            if (!cboChsCode.DroppedDown)
            {
                if (txtChsCode.Text.Length > 0)
                {
                    txtChsCode.SelectionStart = txtChsCode.Text.Length;
                    txtChsCode.Focus();
                }
            }
        }

        public event EventHandler MdcValidated;

        /// <summary>
        /// Enter and Right move to the next field, and Left moves back to the code box;
        /// txtStandards and txtCount follow the same chain.
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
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

        private void txtStandards_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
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

        private void txtCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter on the count leaves the row through FoucEnterContrl, so the unit box is
                // reached only with Right.
                if (FoucEnterContrl != null)
                {
                    FoucEnterContrl.Focus();
                }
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

        private void txtCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets only backspace (char 8), digits and a single decimal point through; every other
            // key is swallowed by Handled, and a second '.' in "1.5" is refused.
            if ((int)e.KeyChar == 8)
            {
                //back
            }
            else if (e.KeyChar == '.')
            {
                //point
                string str = txtCount.Text;
                if (str.IndexOf('.') >= 0)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                //numeric
                e.Handled = true;
            }
        }

        private void txtCount_Leave(object sender, EventArgs e)
        {
            //. 0
            int length = txtCount.Text.Length;
            if (length > 0)
            {
                if (txtCount.Text.IndexOf('.') == 0)
                {
                    txtCount.Text = "0" + txtCount.Text;
                    length = txtCount.Text.Length;
                }
                if (txtCount.Text.IndexOf('.') == (length - 1))
                {
                    txtCount.Text = txtCount.Text.Substring(0, length - 1);
                }
            }
        }

        /// <summary>
        /// The unit box is the last field: Enter leaves the row like the count does, Left goes back
        /// to the count, and Right does nothing.
        /// </summary>
        private void txtUnit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (FoucEnterContrl != null)
                {
                    FoucEnterContrl.Focus();
                }
            }
            if (e.KeyCode == Keys.Left)
            {
                txtCount.Focus();
            }
        }
    }
}
