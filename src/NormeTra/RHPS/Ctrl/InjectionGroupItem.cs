/*
 * Runs one editable prescription row for an injection or drug item. A pinyin code typed into
 * txtChsCode is looked up in the pharmacy room data when Config.IsConnectBRIMETEC is set, and in the
 * drug dictionary otherwise; the matches fill cboChsCode. Committing a match, by Enter or by a
 * selection made with the list closed, loads the drug's details into the visible fields and the
 * hidden properties. Before the load, the host can veto the drug through MdcEntering, and after a
 * quantity is validated or the row is deleted the host hears MdcValidated. Quantity validation
 * recomputes MdcSum and MdcCostSum; in pharmacy mode it also rejects decimals and flags quantities
 * above stock, while ModeView and ModeEdit switch the whole row between display and entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using NormeTra.RHPS.BLL;
using System.Data;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;

namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// 小护士专用项目录入
    /// </summary>
    public partial class InjectionGroupItem : UserControl
    {
        /// <summary>
        /// Prompt item kept in cboChsCode whenever it holds no matches; it is a plain string, not a
        /// BindItem, so the selection handlers skip it.
        /// </summary>
        const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";
        /// <summary>
        /// Parsed once per instance to give InStorageDate its starting value; only ShowDataRoom
        /// replaces it.
        /// </summary>
        const string DEFALT_DATE = "1753-01-01";
        /// <summary>
        /// Signature for row-level notifications; the row passes itself as the only argument.
        /// </summary>
        public delegate void InjectionHandler(InjectionGroupItem injectionItem);
        /// <summary>
        /// Raised with the chosen item's Value before the drug is loaded; a handler that sets
        /// Cancel to true stops the load.
        /// </summary>
        public delegate void MdcEventHandler(string barCode, System.ComponentModel.CancelEventArgs e);

        /// <summary>
        /// Raised by the delete button with this row; MdcValidated follows only when this event has
        /// a handler.
        /// </summary>
        public event InjectionHandler DeleteItem;
        public event InjectionHandler AddItem;
        public event MdcEventHandler MdcEntering;
        /// <summary>
        /// Raised after txtCount passes validation and after a delete; the sender is then txtCount
        /// or the delete button, not this row.
        /// </summary>
        public event EventHandler MdcValidated;

        /// <summary>
        /// Static, so one table is shared by every row instance in the process.
        /// </summary>
        public static DataTable BindUseInfo = null;

        private Color Info = Color.FromArgb(255, 255, 225);
        private DictionaryMdcBLL dictionaryMdcBLL = new DictionaryMdcBLL();
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        /// <summary>
        /// Holds the dictionary No of the loaded drug in non-pharmacy mode; ShowDataRoom leaves it
        /// unchanged.
        /// </summary>
        private string prescriptionIDid = "";
        /// <summary>
        /// Reentry guard for ShowData, set while a load runs. Pharmacy-mode loads always clear it,
        /// but a successful dictionary load leaves it set, so later ShowData calls return false
        /// until Enter in txtChsCode clears it.
        /// </summary>
        private bool oneTime = false;
        /// <summary>
        /// Neighbor controls assigned by the host; when a target is null, the matching key does
        /// nothing here.
        /// </summary>
        private Control enterFoucCtrl = null;
        private Control upFoucCtrl = null;
        private Control downFoucCtrl = null;
        private Control rightFoucCtrl = null;
        private Control leftFoucCtrl = null;
        private string relationID = "";
        #region 属性成员

        /// <summary>
        /// The hidden values below are filled by ShowDataRoom or by the host and partly copied by
        /// CreateNewInjectionGroupItem; ClearText does not reset them.
        /// </summary>
        private float fInPrice = 0;
        private float fOutPrice = 0;
        private string unitCode = "";
        private string strMedicalInsuranceID = "";
        private string strID = "";
        private DateTime inStorageDate = DateTime.Parse(DEFALT_DATE);
        private string priceCode = "";
        /// <summary>
        /// Stock on hand from the pharmacy row; txtCount_Validating compares it with the quantity,
        /// and the txtCount hover tip shows it when nonzero.
        /// </summary>
        private float curCount = 0;
        private float mdcSum = 0;
        private float ybPrice = 0;
        private float tempPrice = 0;
        private string typeCode = "";
        private float mdcCostSum = 0;

        /// <summary>
        /// 领用之间系
        /// </summary>
        public string RelationID
        {
            get { return relationID; }
            set { relationID = value; }
        }

        public string PrescriptionIDid
        {
            get { return prescriptionIDid; }
            set { prescriptionIDid = value; }
        }

        /// <summary>
        /// 药品名称
        /// </summary>
        public string NameMdc
        {
            get { return txtName.Text; }
            set
            {
                txtName.Text = value;
                // The tooltip mirrors the text, so hovering shows the whole value even when the
                // box is too narrow for it.
                tipMsg.SetToolTip(txtName, value);
            }
        }
        /// <summary>
        /// 规格
        /// </summary>
        public string Standards
        {
            get { return txtStandards.Text; }
            set
            {
                txtStandards.Text = value;
                tipMsg.SetToolTip(txtStandards, value);
            }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public string Count
        {
            get { return txtCount.Text; }
            set { txtCount.Text = value; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return txtUnit.Text; }
            set { txtUnit.Text = value; }
        }
        /// <summary>
        /// 成本价
        /// </summary>
        public float InPrice
        {
            get { return fInPrice; }
            set { fInPrice = value; }
        }
        /// <summary>
        /// 销售价
        /// </summary>
        public float OutPrice
        {
            get { return fOutPrice; }
            set
            {
                fOutPrice = value;
                // The color cue applies only to an editable row in non-pharmacy mode: a price
                // above zero turns the unit text blue, and zero or less turns it black; in other
                // cases the color stays as it was.
                if (txtName.ReadOnly == false && !Config.IsConnectBRIMETEC)
                {
                    if (fOutPrice > 0)
                        txtUnit.ForeColor = Color.Blue;
                    else txtUnit.ForeColor = Color.Black;
                }
            }
        }
        /// <summary>
        /// 单位代码
        /// </summary>
        public string UnitCode
        {
            get { return unitCode; }
            set { unitCode = value; }
        }

        public string UseWayGroup { get; set; }

        /// <summary>
        /// 是否皮试
        /// </summary>
        public string SkinTest
        {
            get { return cboSkinTest.Text; }
            set { cboSkinTest.Text = value; }
        }
        /// <summary>
        /// 用法
        /// </summary>
        public string UseWay
        {
            get { return txtUseWay.Text; }
            set
            {
                txtUseWay.Text = value;
                tipMsg.SetToolTip(txtUseWay, value);
            }
        }
        /// <summary>
        /// 医保ID
        /// </summary>
        public string MedicalInsuranceID
        {
            get { return strMedicalInsuranceID; }
            set
            {
                strMedicalInsuranceID = value;
            }
        }
        /// <summary>
        /// 出入库表ID
        /// </summary>
        public string ID
        {
            get { return strID; }
            set { strID = value; }
        }
        /// <summary>
        /// 入库日期
        /// </summary>
        public DateTime InStorageDate
        {
            get { return inStorageDate; }
            set { inStorageDate = value; }
        }
        /// <summary>
        /// 价格CODE
        /// </summary>
        public string PriceCode
        {
            get { return priceCode; }
            set { priceCode = value; }
        }
        /// <summary>
        /// 库存
        /// </summary>
        public float CurCount
        {
            get { return curCount; }
            set { curCount = value; }
        }
        /// <summary>
        /// 药品总价
        /// </summary>
        public float MdcSum
        {
            get { return mdcSum; }
            set { mdcSum = value; }
        }
        /// <summary>
        /// 单盒医保单价
        /// </summary>
        public float YBPrice
        {
            get { return ybPrice; }
            set { ybPrice = value; }
        }
        /// <summary>
        /// 单盒自负价格
        /// </summary>
        public float TempPrice
        {
            get { return tempPrice; }
            set { tempPrice = value; }
        }
        /// <summary>
        /// 药品类型
        /// </summary>
        public string TypeCode
        {
            get { return typeCode; }
            set { typeCode = value; }
        }
        /// <summary>
        /// 药品拿药成本总价
        /// </summary>
        public float MdcCostSum
        {
            get { return mdcCostSum; }
            set { mdcCostSum = value; }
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

        #endregion

        public InjectionGroupItem()
        {
            InitializeComponent();
            // Together these styles give double-buffered painting, which reduces flicker when rows
            // redraw.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // The list starts out holding only the prompt item.
            cboChsCode.Items.Clear();
            cboChsCode.Items.Add(ITEM_DEFAULT);
        }

        /// <summary>
        /// 复制当前值生成另一个对象
        /// </summary>
        /// <returns></returns>
        public InjectionGroupItem CreateNewInjectionGroupItem()
        {
            // The copy is a fresh control, so it starts in the designer's editable state whatever
            // mode this row is in.
            InjectionGroupItem item = new InjectionGroupItem();
            item.RelationID = this.RelationID;
            item.PrescriptionIDid = this.PrescriptionIDid;
            item.NameMdc = this.NameMdc;
            item.Standards = this.Standards;
            item.Count = this.Count;
            item.Unit = this.Unit;
            item.InPrice = this.InPrice;
            // Setting OutPrice on the copy runs the color rule against the copy's own editable
            // txtName.
            item.OutPrice = this.OutPrice;
            item.UnitCode = this.UnitCode;
            item.SkinTest = this.SkinTest;
            item.UseWay = this.UseWay;
            item.MedicalInsuranceID = this.MedicalInsuranceID;
            item.ID = this.ID;
            // The totals are recomputed from the copied Count rather than copied, e.g. Count "2"
            // and OutPrice 3.5 give MdcSum 7; Count must be a numeric string here or float.Parse
            // throws. InStorageDate, PriceCode, CurCount, TypeCode, YBPrice, TempPrice,
            // UseWayGroup and the focus neighbors are not carried over.
            item.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble((float.Parse(item.Count) * this.OutPrice)), 3));
            item.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble((float.Parse(item.Count) * this.InPrice)), 3));
            return item;
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public void ClearText()
        {
            // Resets only the visible inputs, error marks and tooltips; prices, IDs, stock, totals
            // and txtCount's background color keep their values.
            err.Clear();
            txtChsCode.Text = "";
            txtName.Text = "";
            txtStandards.Text = "";
            txtCount.Text = "";
            txtUnit.Text = "";
            cboSkinTest.Text = "";
            txtUseWay.Text = "";
            tipMsg.SetToolTip(txtName, "");
            tipMsg.SetToolTip(txtStandards, "");
            tipMsg.SetToolTip(txtUseWay, "");
        }
        /// <summary>
        /// 删除按钮可见设置
        /// </summary>
        /// <param name="show"></param>
        public void DeleteBtn(bool show)
        {
            btnClear.Visible = show;
        }
        public void AddBtn(bool show)
        {
            btnAdd.Visible = show;
        }
        #region 相关事件

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Without a DeleteItem handler the click does nothing, and MdcValidated is not raised
            // either.
            if (DeleteItem != null)
            {
                DeleteItem(this);

                if (this.MdcValidated != null)
                {
                    MdcValidated(sender, e);
                }
            }

        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (AddItem != null)
            {
                AddItem(this);
            }
        }

        #endregion

        /// <summary>
        /// 查看模式
        /// </summary>
        public void ModeView()
        {
            // Hides the code entry and both buttons and locks every field; Parent must be set,
            // because the last line reads Parent.BackColor.
            txtChsCode.Visible = false;
            cboChsCode.Visible = false;
            btnClear.Visible = false;
            txtName.ReadOnly = true;
            txtStandards.ReadOnly = true;
            txtCount.ReadOnly = true;
            txtUseWay.ReadOnly = true;
            txtUnit.ReadOnly = true;
            // The boxes take the row's current color before the row itself switches to the
            // parent's color below, so they keep the row's earlier color.
            txtName.BackColor = this.BackColor;
            txtStandards.BackColor = this.BackColor;
            txtCount.BackColor = this.BackColor;
            txtUseWay.BackColor = this.BackColor;
            btnAdd.Visible = false;
            btnClear.Visible = false;
            cboSkinTest.Enabled = false;
            // The skin-test box stays visible only when it has text.
            if (string.IsNullOrEmpty(cboSkinTest.Text))
            {
                cboSkinTest.Visible = false;
            }
            else
            {
                cboSkinTest.Visible = true;
            }
            txtUnit.BackColor = this.BackColor;
            txtName.BorderStyle = BorderStyle.None;
            txtStandards.BorderStyle = BorderStyle.None;
            txtCount.BorderStyle = BorderStyle.None;
            txtUnit.BorderStyle = BorderStyle.None;
            txtUseWay.BorderStyle = BorderStyle.None;
            this.BackColor = this.Parent.BackColor;
        }

        /// <summary>
        /// 编辑模式
        /// </summary>
        public void ModeEdit()
        {
            // Reverses ModeView; the last line again needs a non-null Parent.
            txtChsCode.Visible = true;
            cboChsCode.Visible = true;
            btnClear.Visible = true;
            txtName.ReadOnly = false;
            txtStandards.ReadOnly = false;
            txtCount.ReadOnly = false;
            txtCount.ReadOnly = false;
            txtUnit.ReadOnly = false;
            txtUseWay.ReadOnly = false;
            btnAdd.Visible = true;
            cboSkinTest.Enabled = true;
            cboSkinTest.Visible = true;
            txtName.BackColor = Color.White;
            txtStandards.BackColor = Color.White;
            txtCount.BackColor = Info;
            txtCount.BackColor = Color.White;
            txtUseWay.BackColor = Color.White;

            txtUnit.BackColor = Color.White;

            txtName.BorderStyle = BorderStyle.FixedSingle;
            txtStandards.BorderStyle = BorderStyle.FixedSingle;
            txtCount.BorderStyle = BorderStyle.FixedSingle;
            txtCount.BorderStyle = BorderStyle.FixedSingle;
            txtUseWay.BorderStyle = BorderStyle.FixedSingle;
            txtUnit.BorderStyle = BorderStyle.FixedSingle;
            this.BackColor = this.Parent.BackColor;
        }
        #region 药品处理

        /// <summary>
        /// 拼音查找条码
        /// </summary>
        /// <returns></returns>
        private BindItem[] FindMdcByChsCode()
        {
            // The code is trimmed and prefixed with "%" before the lookup; pharmacy mode searches
            // room stock, and the other mode searches the drug dictionary.
            if (Config.IsConnectBRIMETEC) return BindMdcInfo(mdcRoomBLL.GetMdcRoomByChsCode("%" + txtChsCode.Text.Trim(), ""));
            return BindMdcInfo(dictionaryMdcBLL.GetDictionaryMdcByChsCode("%" + txtChsCode.Text.Trim(), ""));
        }

        /// <summary>
        /// 绑定药品简要信息
        /// </summary>
        /// <param name="sourse"></param>
        public BindItem[] BindMdcInfo(DataTable sourse)
        {
            // The result holds exactly one BindItem per table row, in table order; an empty table
            // gives an empty array.
            BindItem[] bindSourse = new BindItem[sourse.Rows.Count];
            for (int i = 0; i < sourse.Rows.Count; i++)
            {
                bindSourse[i] = new BindItem();
                if (Config.IsConnectBRIMETEC)
                {
                    // In pharmacy mode the item value is the BarCode, which ShowData later hands
                    // to ShowDataRoom and GetSell.
                    bindSourse[i].Value = sourse.Rows[i]["BarCode"].ToString();
                    string isGive = "";
                    // A "*" anywhere in the barcode is echoed as a "*" in front of the displayed
                    // name.
                    if (bindSourse[i].Value.IndexOf("*") > -1)
                        isGive = "*";
                    string strMedicalInsuranceID = sourse.Rows[i]["MedicalInsuranceID"].ToString();
                    string strIsTransfer = "G";
                    string strYPLX = " ";

                    // These three IDs and an empty ID give the marker "W" and skip the lookup,
                    // leaving the last column as a single space. Any other ID keeps "G" and calls
                    // YB_Tool once for that row.
                    if (strMedicalInsuranceID == "197827" || strMedicalInsuranceID == "67790" || strMedicalInsuranceID == "224102" || string.IsNullOrEmpty(strMedicalInsuranceID))
                    {
                        strIsTransfer = "W";
                    }
                    else
                    {
                        DataTable dtList = Common.YB_Tool.GetMdcXYZCY1_EX(strMedicalInsuranceID);
                        if (dtList.Rows.Count > 0)
                        {
                            // Only the first returned row's GJYBYPMUJ is used; no rows and an
                            // empty value both end as "丙".
                            strYPLX = dtList.Rows[0]["GJYBYPMUJ"].ToString();
                        }
                        if (string.IsNullOrEmpty(strYPLX)) strYPLX = "丙";
                    }
                    // The display text is built from fields padded by Tool.PadRightFaxed to widths
                    // 6, 32, 15, 4 and 8 and joined by " |": marker, name, spec, unit, stock, then
                    // the type text.
                    bindSourse[i].Name = Tool.PadRightFaxed(strIsTransfer, 6, ' ') + " |" +
                        Tool.PadRightFaxed(isGive + sourse.Rows[i]["Name"].ToString(), 32, ' ') + " |" +
                        Tool.PadRightFaxed(sourse.Rows[i]["Standards"].ToString(), 15, ' ') + " |" +
                        Tool.PadRightFaxed(sourse.Rows[i]["Unit"].ToString(), 4, ' ') + " |" +
                        Tool.PadRightFaxed(sourse.Rows[i]["Count"].ToString(), 8, ' ') + " |" +
                        strYPLX;
                }
                else
                {
                    // Dictionary mode uses the drug No as the value, which ShowData passes to
                    // GetDictionaryMdcByNo, and displays code, name, spec and unit code.
                    bindSourse[i].Value = sourse.Rows[i]["No"].ToString();
                    bindSourse[i].Name = Tool.PadRightFaxed(sourse.Rows[i]["ChsCode"].ToString(), 16, ' ') + " |" +
                        Tool.PadRightFaxed(sourse.Rows[i]["Name"].ToString(), 32, ' ') + " |" +
                        Tool.PadRightFaxed(sourse.Rows[i]["Standards"].ToString(), 15, ' ') + " |" +
                        sourse.Rows[i]["UnitCode"].ToString();
                }
            }
            return bindSourse;
        }

        /// <summary>
        /// 绑定对接药房药品详细信息
        /// </summary>
        /// <returns></returns>
        private bool ShowDataRoom(string barCode)
        {
            // An empty barcode is refused before any query runs.
            if (string.IsNullOrEmpty(barCode)) return false;

            DataTable dtData = mdcRoomBLL.GetSell(barCode);
            if (dtData.Rows.Count > 0)
            {
                DataRow dr = dtData.Rows[0];

                // The barcode becomes both ID and RelationID, and Count starts at "1".
                ID = barCode;
                RelationID = barCode;
                NameMdc = dr["Name"].ToString();
                Standards = dr["Standards"].ToString();
                Count = "1";
                Unit = dr["Unit"].ToString();
                UnitCode = dr["UnitCode"].ToString();
                UseWay = "";
                UseWay = dr["UseWay"].ToString();
                // float.Parse and Convert.ToDateTime throw on malformed row data, and the
                // exception leaves this method with some properties already set.
                InPrice = float.Parse(dr["InPrice"].ToString());
                OutPrice = float.Parse(dr["OutPrice"].ToString());
                InStorageDate = Convert.ToDateTime(dr["InStorageDate"]);
                PriceCode = dr["PriceCode"].ToString();
                // The room row's Count column is the stock level, stored in CurCount for the stock
                // check, not the prescribed quantity.
                CurCount = float.Parse(dr["Count"].ToString());
                MedicalInsuranceID = dr["MedicalInsuranceID"].ToString();
                TypeCode = dr["TypeCode"].ToString();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 绑定药品详细信息
        /// </summary>
        /// <param name="mdcNo"></param>
        /// <returns></returns>
        private bool ShowData(string mdcNo)
        {
            // Returns false without loading while oneTime is set; see the field for when it stays
            // set.
            if (oneTime)
            {
                return false;
            }
            oneTime = true;
            if (Config.IsConnectBRIMETEC)
            {
                // Pharmacy loads clear the guard whatever the result.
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

                DataTable dtData = dictionaryMdcBLL.GetDictionaryMdcByNo(mdcNo);
                if (dtData.Rows.Count > 0)
                {
                    DataRow dr = dtData.Rows[0];
                    // The dictionary No is kept as PrescriptionIDid and the BarCode as ID, and
                    // Unit takes the UnitCode column; prices, stock and MedicalInsuranceID are
                    // left untouched.
                    PrescriptionIDid = mdcNo;
                    NameMdc = dr["Name"].ToString();
                    Standards = dr["Standards"].ToString();
                    Count = "1";
                    Unit = dr["UnitCode"].ToString();
                    ID = dr["BarCode"].ToString();
                    // oneTime stays true on this success path.
                    return true;
                }
                else
                {
                    oneTime = false;
                    return false;
                }
            }
        }
        #endregion


        #region 回车换行处理


        /// <summary>
        /// 拼音输入框回车事件
        /// </summary>
        private void txtChsCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Enter with an empty code moves to the quantity only when a drug is already
                // named; otherwise focus stays where it is.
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
                    // Clearing the guard here is what lets ShowData load again after an earlier
                    // dictionary load.
                    oneTime = false;
                    cboChsCode.Items.Clear();
                    cboChsCode.Items.AddRange(FindMdcByChsCode());
                    cboChsCode.ValueMember = "No";
                    cboChsCode.DisplayMember = "Name";
                    // No item starts selected, so filling the list does not commit a drug.
                    cboChsCode.SelectedItem = null;

                    // With no matches the prompt item is restored and the list stays closed.
                    if (cboChsCode.Items.Count == 0)
                    {
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        cboChsCode.DropDownHeight = 120;
                        cboChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                // Down with an empty code moves to the host's lower neighbor. With a code, it
                // opens the list and selects the first match, which SelectedIndexChanged skips
                // because the list is open.
                if (e.KeyCode == Keys.Down)
                {
                    if (string.IsNullOrEmpty(txtChsCode.Text))
                    {
                        if (FoucDownContrl != null) FoucDownContrl.Focus();
                    }
                    else
                    {
                        if (this.cboChsCode.DroppedDown == false) this.cboChsCode.DroppedDown = true;
                        if (this.cboChsCode.Items.Count > 0) this.cboChsCode.SelectedIndex = 0;
                        cboChsCode.Focus();
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    if (FoucUpContrl != null)
                    {
                        FoucUpContrl.Focus();
                    }
                }
                // Any key in the code box, not only Enter, sets these shared save flags.
                UserLogin.SaveSate.Injection = false;
                UserLogin.SaveSate.Prescription = true;
            }
            catch (Exception ex)
            {
                // Lookup errors are reported in a message box and the key has no further effect.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 拼音下拉框修改值事件
        /// </summary>
        private void cboChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The as-cast gives null both when nothing is selected and when the prompt string is
            // selected.
            BindItem item = cboChsCode.SelectedItem as BindItem;
            if (item != null)
            {
                // While the list is open, selection changes from arrow keys are only browsing; a
                // drug is committed only once the list is closed.
                if (cboChsCode.DroppedDown == false)
                {
                    if (MdcEntering != null)
                    {
                        System.ComponentModel.CancelEventArgs cancel = new System.ComponentModel.CancelEventArgs();
                        cancel.Cancel = false;
                        // The host sees the value first; if it cancels, the list and the typed
                        // code stay as they are.
                        MdcEntering(item.Value, cancel);
                        if (cancel.Cancel)
                        {
                            return;
                        }
                    }
                    // Only this path clears Prescription; the Enter path in cboChsCode_KeyDown
                    // leaves it as it is.
                    UserLogin.SaveSate.Prescription = false;
                    bool show = ShowData(item.Value);
                    // After any load attempt the list is reset to the prompt and the code is
                    // cleared, so the next search starts fresh; focus goes to the quantity on
                    // success and back to the code box otherwise.
                    cboChsCode.DataSource = null;
                    cboChsCode.Items.Clear();
                    cboChsCode.Items.Add(ITEM_DEFAULT);
                    txtChsCode.Text = "";
                    if (show)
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
        /// 在下拉列表选中下移动
        /// </summary>
        private void cboChsCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Enter is the keyboard commit and repeats the closed-list steps, except that a
                // host cancel here also clears the typed code.
                if (e.KeyCode == Keys.Return)
                {
                    BindItem item = cboChsCode.SelectedItem as BindItem;
                    if (item != null)
                    {
                        if (MdcEntering != null)
                        {
                            System.ComponentModel.CancelEventArgs cancel = new System.ComponentModel.CancelEventArgs();
                            cancel.Cancel = false;
                            MdcEntering(item.Value, cancel);
                            if (cancel.Cancel)
                            {
                                txtChsCode.Text = "";
                                return;
                            }
                        }
                        bool show = ShowData(item.Value);
                        cboChsCode.DataSource = null;
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                        txtChsCode.Text = "";
                        if (show)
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
                        // Enter with no real item selected returns to the code box.
                        txtChsCode.Focus();
                    }
                }
                // Up, Left and Right return to the code box, with the caret at the end, only while
                // the list is closed; in an open list they still move the selection.
                if (e.KeyCode == Keys.Up)
                {
                    if (!cboChsCode.DroppedDown)
                    {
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
                // Back, Escape and Delete always return to the code box, so typing can resume
                // there.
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
            // When the list closes and a code is typed, focus returns to the code box with the
            // caret at its end.
            if (cboChsCode.DroppedDown == false)
            {
                if (txtChsCode.Text.Length > 0)
                {
                    txtChsCode.SelectionStart = txtChsCode.Text.Length;
                    txtChsCode.Focus();
                }
            }
        }

        private void txtName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter and Right move forward and Left moves back. The chain runs code, name, spec,
            // quantity, unit, skin test and use way, then ends at the host's Enter target.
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

        private void txtStandards_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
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

        private void txtCount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter on the quantity jumps straight to the use way box, skipping unit and skin
                // test; Right goes to the unit.
                txtUseWay.Focus();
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

        private void txtCount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Backspace passes, a dot passes only when the text has none yet, and any other
            // non-digit is swallowed.
            if (e.KeyChar == (char)8)
            {

            }
            else if (e.KeyChar == '.')
            {
                string a = txtCount.Text;
                if (a.IndexOf('.') >= 0)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                e.Handled = true;
            }
        }

        private void txtCount_Leave(object sender, EventArgs e)
        {
            // num is the text length, refreshed after a leading zero is added, and the second
            // check compares the current text's dot position with it; e.g. "3." (num 2, dot at
            // index 1) becomes "3".
            int num = txtCount.Text.Length;
            if (num > 0)
            {
                if (txtCount.Text.IndexOf('.') == 0)
                {
                    txtCount.Text = "0" + txtCount.Text;
                    num = txtCount.Text.Length;
                }
                if (txtCount.Text.IndexOf('.') == num - 1)
                {
                    txtCount.Text = txtCount.Text.Substring(0, num - 1);
                }
            }
        }

        private void txtUnit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter on the unit jumps to the host's Enter target rather than to the skin test.
                if (FoucEnterContrl != null)
                {
                    FoucEnterContrl.Focus();
                }
            }
            if (e.KeyCode == Keys.Left)
            {
                txtCount.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                cboSkinTest.Focus();
            }
        }

        private void txtUseWay_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter or Right in the use way box, the last field, hands focus to the host's
                // Enter target.
                if (FoucEnterContrl != null)
                {
                    FoucEnterContrl.Focus();
                }
            }
            if (e.KeyCode == Keys.Left)
            {
                cboSkinTest.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                if (FoucEnterContrl != null)
                {
                    FoucEnterContrl.Focus();
                }
            }
        }

        #endregion

        #region 界面控件处理

        private void txtUseWay_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        private void cboSkinTest_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Right go on to the use way box, and Left goes back to the unit.
            if (e.KeyCode == Keys.Return)
            {
                txtUseWay.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                txtUnit.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                txtUseWay.Focus();
            }
        }

        private void InjectionGroupItem_Resize(object sender, EventArgs e)
        {
            // Only rows wider than 490 pixels resize the list. For example, width 600 gives
            // DropDownWidth 750 and DropDownHeight 120*600/490 = 146 by integer division; narrower
            // rows keep the last values set.
            if (this.Width > 490)
            {
                cboChsCode.DropDownWidth = this.Width + this.Width / 4;
                cboChsCode.DropDownHeight = (120 * this.Width) / 490;
            }
        }

        private void txtCount_MouseHover(object sender, EventArgs e)
        {
            // The stock tip appears only for nonzero stock; at zero the tip is cleared.
            if (curCount != 0)
            {
                toolTip.AutoPopDelay = 3000;
                toolTip.SetToolTip(txtCount, "库存：" + curCount.ToString());
            }
            else
                toolTip.SetToolTip(txtCount, "");
        }

        private void txtUnit_MouseHover(object sender, EventArgs e)
        {
            if (fOutPrice > 0)
            {
                toolTip.AutoPopDelay = 3000;
                // The unit price is shown with two decimals, e.g. 12.5 shows as "12.50￥".
                toolTip.SetToolTip(txtUnit, "单价：" + fOutPrice.ToString("0.00") + "￥");
            }
            else
                toolTip.SetToolTip(txtUnit, "");
        }

        private void txtCount_Validated(object sender, EventArgs e)
        {
            // This runs only when Validating did not cancel, so listeners see the recomputed
            // totals.
            if (this.MdcValidated != null)
            {
                MdcValidated(sender, e);
            }
        }

        private void txtCount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Read-only rows and rows without a drug name skip every check, so any text
                // passes.
                if (txtCount.ReadOnly) return;
                if (!string.IsNullOrEmpty(NameMdc))
                {
                    string result = txtCount.Text;
                    // An empty quantity counts as 1 and is written back to the box.
                    if (string.IsNullOrEmpty(result)) result = "1";

                    float resultValue = float.Parse(result);
                    err.SetError(txtCount, "");
                    // Round-trips the text through float, so "02" becomes "2" and "1.50" becomes
                    // "1.5".
                    txtCount.Text = Convert.ToString(resultValue);
                    // Each total is quantity times price rounded to three places, e.g. 3 × 12.5
                    // gives MdcSum 37.5. Both are set before the pharmacy checks, so they hold
                    // even when the value is then rejected.
                    this.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble((resultValue * this.OutPrice)), 3));
                    this.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble((resultValue * this.InPrice)), 3));

                    if (Config.IsConnectBRIMETEC)
                    {
                        // In pharmacy mode a decimal quantity such as "1.5" shows a warning and
                        // cancels validation, which keeps focus in the box.
                        if (txtCount.Text.IndexOf(".") > -1)
                        {
                            MessageBox.Show("录入的数量为小数，对接药房后需转换单位以整数的形式销售！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                            return;
                        }
                    }

                    if (Config.IsConnectBRIMETEC)
                    {
                        // For example, stock 5 and quantity 8 leave a balance of -3, so the box
                        // turns red and shows an error naming the stock and unit.
                        float balance = CurCount - resultValue;
                        if (balance < 0)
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
                // Any exception, such as text that will not parse, marks the box with an input
                // error and cancels, so focus stays in the box.
                err.SetError(txtCount, "输入的数据错误！");
                e.Cancel = true;
            }
        }
        #endregion
    }
}
