/*
 * Lets staff enter one drug per prescription line and keeps that drug's pricing and stock figures
 * as properties for the host prescription view. Typing a code into txtChsCode and pressing Enter
 * fills cboChsCode with BindItem entries built by BindMdcInfo. Picking one, with Enter or by
 * closing the list on a new item, raises MdcEntering so a subscriber can cancel, then calls
 * ShowData. ShowData loads the row from the pharmacy stock (ShowDataRoom) when
 * Config.IsConnectBRIMETEC is set, otherwise from the drug dictionary. txtCount validation then
 * computes MdcSum and MdcCostSum and checks stock, and MdcValidated is raised after validation or
 * a clear. ModeView and ModeEdit switch the same controls between read-only display and entry, and
 * the Fouc*Contrl properties let the container chain focus between rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using System.Data.SqlClient;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.Ctrl
{
    public partial class MdcPrescriptionRow : UserControl
    {
        /// <summary>
        /// Static and shared by every row. The constructor copies its "Name" column into
        /// txtUseInfo's autocomplete list, so it must be filled before any row is constructed; rows
        /// built earlier keep the old suggestions.
        /// </summary>
        public static DataTable BindUseInfo = null;

        /// <summary>
        /// Placeholder item that sits alone in cboChsCode whenever no search results are listed. It
        /// is a plain string, not a BindItem, so the selection handlers ignore it.
        /// </summary>
        private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";//空白提示
        /// <summary>
        /// Value that ClearText parses back into InStorageDate, the same value the inStorageDate
        /// field starts with.
        /// </summary>
        private const string DEFALT_DATE = "1753-01-01";

        /// <summary>
        /// Pale yellow background that marks the fields the user is expected to type into.
        /// </summary>
        Color Info = System.Drawing.Color.FromArgb(255, 255, 225);

        /// <summary>
        /// Used for search and load when Config.IsConnectBRIMETEC is false.
        /// </summary>
        private DictionaryMdcBLL dictionaryMdcBLL = new DictionaryMdcBLL();

        /// <summary>
        /// Used for search and load against pharmacy stock when Config.IsConnectBRIMETEC is true.
        /// </summary>
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();

        /// <summary>
        /// Identifier of the loaded drug: the dictionary number or the stock bar code, and empty
        /// after ClearText.
        /// </summary>
        private string id = "";

        /// <summary>
        /// The five Fouc*Contrl targets are set by the container; keyboard handlers below move
        /// focus to them and do nothing when they are null.
        /// </summary>
        private Control enterFoucCtrl = null;

        private Control upFoucCtrl = null;

        private Control downFoucCtrl = null;

        private Control rightFoucCtrl = null;

        private Control leftFoucCtrl = null;

        private Dictionary<string, MdcPrescriptionRow> MdcLists = new Dictionary<string, MdcPrescriptionRow>();

        /// <summary>
        /// 防止重复加载药品数据
        /// </summary>
        private bool oneTime = false;

        /// <summary>
        /// 选择药品时的事件委托
        /// </summary>
        public delegate void MdcEventHandler(string barCode, CancelEventArgs e);

        /// <summary>
        /// 选中药品、加载数据之前发生
        /// </summary>
        public event MdcEventHandler MdcEntering;

        /// <summary>
        /// 数量验证完成或清除行后发生
        /// </summary>
        public event EventHandler MdcValidated;

        /// <summary>
        /// 构造
        /// </summary>
        public MdcPrescriptionRow()
        {
            // Must run first, because every statement below changes controls that
            // InitializeComponent creates.
            InitializeComponent();
            // Together with OptimizedDoubleBuffer this cuts flicker when many rows are redrawn in
            // one list.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);//加入双倍缓冲
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);//加入双倍缓冲
            // Overrides the designer height of 25 so rows stack tighter.
            this.Height = 23;

            // Marks the entry fields; ModeView and ModeEdit later change txtCount and txtUseInfo
            // again.
            cboChsCode.BackColor = Info;
            txtCount.BackColor = Info;
            txtUseInfo.BackColor = Info;
            txtChsCode.BackColor = Info;

            // Starts the list with only the placeholder, the same state ClearText and a completed
            // selection restore.
            cboChsCode.Items.Clear();
            cboChsCode.Items.Add(ITEM_DEFAULT);

            txtUseInfo.AutoCompleteCustomSource.Clear();
            // Reads the static BindUseInfo at construction time, so later changes to that table do
            // not reach this row.
            txtUseInfo.AutoCompleteCustomSource.AddRange(NormeTra.RHPS.Common.Tool.ToDataTableArrary(BindUseInfo, "Name"));

            txtUseInfo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            txtUseInfo.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// 切换到查看模式
        /// </summary>
        public void ModeView()
        {
            // Read-only display: code entry and the clear button are hidden, and text boxes lose
            // border and colour so the row reads like plain text.
            this.BackColor = Color.White;

            txtChsCode.Visible = false;
            cboChsCode.Visible = false;
            btnClear.Visible = false;

            txtName.ReadOnly = true;
            txtStandards.ReadOnly = true;
            txtCount.ReadOnly = true;

            txtUseInfo.ReadOnly = true;
            txtUnit.ReadOnly = true;
            cboSkinTest.Enabled = false;

            // The skin test box is shown only when it holds a value, so empty entries leave no
            // blank box in the printed-looking view.
            if (string.IsNullOrEmpty(cboSkinTest.Text))
            {
                cboSkinTest.Visible = false;
            }
            else
            {
                cboSkinTest.Visible = true;
            }

            
            // Each box takes the row's white background, which also clears a red count error or
            // the DarkGray set by NameNo.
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

            // The "×" between standards and count is hidden on a row with no drug so empty rows
            // look blank.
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
        /// 切换到编辑模式
        /// </summary>
        public void ModeEdit()
        {
            // Restores entry state; NameDefault depends on txtName.ReadOnly being false again
            // before it will recolour the name fields.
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
            cboSkinTest.Enabled = true;
            cboSkinTest.Visible = true;

            // txtCount ends up white and txtUseInfo keeps the entry colour Info.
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
        /// 列表绑定
        /// </summary>
        /// <param name="sourse">数据源</param>
        /// <returns>返回列表</returns>
        public BindItem[] BindMdcInfo(DataTable sourse)
        {
            // Builds one BindItem per source row; an empty table gives an empty array, which
            // txtChsCode_KeyDown turns back into the placeholder.
            BindItem[] items = new BindItem[sourse.Rows.Count];
            for (int i = 0; i < sourse.Rows.Count; i++)
            {
                items[i] = new BindItem();

                // The stock table supplies BarCode, MedicalInsuranceID, Unit and Count; the
                // dictionary table supplies No, ChsCode and UnitCode, so each branch reads a
                // different set of columns.
                if (Config.IsConnectBRIMETEC)
                {
                    items[i].Value = sourse.Rows[i]["BarCode"].ToString();
                    string IsCheckPack="";
                    // A bar code containing "*" adds a "*" before the displayed name;
                    // FindMdcByChsCode filters on the same marker through IsCheckPack.
                    if (items[i].Value.IndexOf("*") > -1)
                    {
                        IsCheckPack = "*";
                    }
                    string YBID = sourse.Rows[i]["MedicalInsuranceID"].ToString();
                    string type = "G";
                    string JJXL = " ";
                    // An empty insurance ID or one of the three listed IDs gives type "W" and
                    // keeps JJXL as a single space; every other ID gives "G" and triggers a
                    // lookup.
                    if (YBID == "197827" || YBID == "67790" || YBID == "224102" || string.IsNullOrEmpty(YBID))
                    {
                        type = "W";
                        
                    }
                    else
                    {
                        // Calls YB_Tool once per listed row, so long result lists make one extra
                        // query per non-"W" item.
                        DataTable dt1 = YB_Tool.GetMdcXYZCY1_EX(YBID);
                        if (dt1.Rows.Count > 0)
                        {
                            JJXL = dt1.Rows[0]["GJYBYPMUJ"].ToString();
                        }
                        // When the lookup finds no row or an empty GJYBYPMUJ value, the column
                        // shows "丙".
                        if (string.IsNullOrEmpty(JJXL))
                        {
                            JJXL = "丙";
                        }
                    }
                    // Display text for the drop-down: each field goes through Tool.PadRightFaxed
                    // with widths 6, 32, 15, 4 and 8, and the fields are joined with " |". The
                    // list is 500 pixels wide and uses fixed widths, which is how the columns line
                    // up.
                    items[i].Name =
                                NormeTra.RHPS.Common.Tool.PadRightFaxed(type,6,' ') + " |" +
                                NormeTra.RHPS.Common.Tool.PadRightFaxed(IsCheckPack + sourse.Rows[i]["Name"].ToString(), 32, ' ') + " |" +
                                NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["Standards"].ToString(), 15, ' ') + " |" +
                                NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["Unit"].ToString(), 4, ' ') + " |" +
                                NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["Count"].ToString(), 8, ' ') + " |" +
                                JJXL;
                }
                else
                {
                    // Dictionary items carry the drug number as Value, which ShowData later passes
                    // to GetDictionaryMdcByNo.
                    items[i].Value = sourse.Rows[i]["No"].ToString();
                    items[i].Name = NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["ChsCode"].ToString(), 16, ' ') + " |" +
                                       NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["Name"].ToString(), 32, ' ') + " |" +
                                       NormeTra.RHPS.Common.Tool.PadRightFaxed(sourse.Rows[i]["Standards"].ToString(), 15, ' ') + " |" +
                                       sourse.Rows[i]["UnitCode"].ToString();
                }
            }
            return items;
        }

        /// <summary>
        /// 清除行数据
        /// </summary>
        public void ClearText()
        {
            // Resets the row to the state of a new row: texts, tooltips, search list, error marks
            // and every price, stock and identifier value.
            err.Clear();
            id = "";
            txtName.Text = "";
            cboChsCode.Text = "";
            txtCount.Text = "";
            txtStandards.Text = "";
            txtUnit.Text = "";
            txtUseInfo.Text = "";
            txtChsCode.Text = "";
            // The data source is dropped before Items.Clear, because WinForms does not allow
            // changing Items while DataSource is set.
            cboChsCode.DataSource = null;
            cboChsCode.Items.Clear();
            cboChsCode.Items.Add(ITEM_DEFAULT);
            toolTip.SetToolTip(txtUseInfo, "");
            toolTip.SetToolTip(txtStandards, "");
            toolTip.SetToolTip(txtName, "");
            cboSkinTest.Text = "";
            txtCount.BackColor = Color.White;
            txtUnit.ForeColor = Color.Black;
            UnitCode = "";
            mdcCostSum = 0;
            InPrice = 0;
            OutPrice = 0;
            // Returns the stored date to the same default used for a new row.
            InStorageDate = DateTime.Parse(DEFALT_DATE);
            TempPrice = 0;
            YBPrice = 0;
            PriceCode = "";
            curCount = 0;
            MdcSum = 0;
            RelationID = "";
            MedicalInsuranceID = "";
            // Runs last so the count and name colours are restored after the text is cleared;
            // NameDefault does nothing in view mode.
            CountDefault();
            NameDefault();
        }

        /// <summary>
        /// 数量框获取焦点
        /// </summary>
        public void SetFoucsCount()
        {
            // Lets the container send the cursor straight to the count, for example after it sets
            // up a row itself.
            txtCount.Focus();
        }

        /// <summary>
        /// 药品名称、规格标记为灰色
        /// </summary>
        public void NameNo()
        {
            // Greys the name and standards; ModeView, ModeEdit or NameDefault undo it.
            txtName.BackColor = Color.DarkGray;
            txtStandards.BackColor = Color.DarkGray;
        }

        /// <summary>
        /// 设置药品名称的提示
        /// </summary>
        public void SetToolTip(string tipInfo)
        {
            toolTip.SetToolTip(txtName, tipInfo);
        }

        /// <summary>
        /// 药品名称、规格恢复默认颜色
        /// </summary>
        public void NameDefault()
        {
            // Skipped in view mode so the borderless view colours are not replaced with white.
            if (txtName.ReadOnly) return;
            txtName.BackColor = Color.White;
            txtStandards.BackColor = Color.White;
        }

        /// <summary>
        /// 数量错误提示
        /// </summary>
        public void CountErr(string msg)
        {
            // Marks the count red and sets an ErrorProvider icon; CountDefault or ClearText
            // removes both.
            txtCount.BackColor = Color.Red;
            err.SetError(txtCount, msg);
        }

        /// <summary>
        /// 库存不足提示
        /// </summary>
        public void CountErr()
        {
            txtCount.BackColor = Color.Red;
            // Message is built from CurCount and Unit at call time, so they must already hold the
            // loaded stock figures.
            err.SetError(txtCount, string.Format("库存不足，当前库存 {0} {1}！", CurCount, Unit));
        }

        /// <summary>
        /// 数量恢复默认状态
        /// </summary>
        public void CountDefault()
        {
            // Clears every ErrorProvider mark in the row, not only the one on txtCount.
            txtCount.BackColor = Color.White;
            err.Clear();
        }

        #region 属性

        /// <summary>
        /// A checkbox owned by the container. FindMdcByChsCode reads its state as a three-way
        /// filter on bar codes ending in "*": null or indeterminate means no filter.
        /// </summary>
        private CheckBox isCheckPack;

        public CheckBox IsCheckPack
        {
            get
            {
                return this.isCheckPack;
            }
            set
            {
                this.isCheckPack = value;
            }
        }

        /// <summary>
        /// When true, the stock path refuses drugs flagged IsUnSell or with a zero OutPrice, and
        /// count validation checks stock; false skips both.
        /// </summary>
        private bool isCheck = true;

        public bool IsCheck
        {
            get
            {
               return isCheck;
            }
            set
            {
                this.isCheck = value;
            }
        }

        /// <summary>
        /// Focus target for Enter or Down in txtUseInfo and cboSkinTest, normally the next row.
        /// </summary>
        public Control FoucEnterContrl
        {
            get
            {
                return this.enterFoucCtrl;
            }
            set
            {
                this.enterFoucCtrl = value;
            }
        }

        /// <summary>
        /// Used by Up in txtChsCode.
        /// </summary>
        public Control FoucUpContrl
        {
            get
            {
                return this.upFoucCtrl;
            }
            set
            {
                this.upFoucCtrl = value;
            }
        }


        /// <summary>
        /// Used by Down in txtChsCode when no code is typed.
        /// </summary>
        public Control FoucDownContrl
        {
            get
            {
                return this.downFoucCtrl;
            }
            set
            {
                this.downFoucCtrl = value;
            }
        }

        public Control FoucRightContrl
        {
            get
            {
                return this.rightFoucCtrl;
            }
            set
            {
                this.rightFoucCtrl = value;
            }
        }

        public Control FoucLeftContrl
        {
            get
            {
                return this.leftFoucCtrl;
            }
            set
            {
                this.leftFoucCtrl = value;
            }
        }

        /// <summary>
        /// Stock key of the loaded drug; set to the bar code only by ShowDataRoom, and the count
        /// stock check is skipped while it is empty.
        /// </summary>
        private string relationID = "";
        /// <summary>
        /// 药房药品主键
        /// </summary>
        public string RelationID
        {
            get
            {
                return relationID;
            }
            set
            {
                this.relationID = value;
            }
        }

        /// <summary>
        /// 药品唯一标识
        /// </summary>
        public string ID
        {
            // Written directly by the load paths through the id field, and cleared by ClearText.
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        /// <summary>
        /// 处方名
        /// </summary>
        public string NameMdc
        {
            get
            {
                return txtName.Text;
            }
            set
            {
                // The tooltip repeats the text so names wider than the box can still be read.
                txtName.Text = value;
                toolTip.SetToolTip(txtName, txtName.Text);
            }
        }

        /// <summary>
        /// 规格
        /// </summary>
        public string Standards
        {
            get
            {
                return txtStandards.Text;
            }
            set
            {
                txtStandards.Text = value;
                toolTip.SetToolTip(txtStandards, txtStandards.Text);
            }
        }

        /// <summary>
        /// 个数
        /// </summary>
        public string Count
        {
            get
            {
                return txtCount.Text;
            }
            set
            {
                // Raw text; the numeric value is taken from txtCount when the count is validated
                // or ReComputer runs.
                txtCount.Text = value;
            }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get
            {
                return txtUnit.Text;
            }
            set
            {
                txtUnit.Text = value;
            }
        }

        /// <summary>
        /// 皮试
        /// </summary>
        public string SkinTest
        {
            get
            {
                return cboSkinTest.Text;
            }
            set
            {
                // Free text is accepted because cboSkinTest is not a DropDownList, so values
                // outside the listed items can be set.
                cboSkinTest.Text = value;
            }
        }

        /// <summary>
        /// 使用方式
        /// </summary>
        public string UseWay
        {
            get
            {
                return txtUseInfo.Text;
            }
            set
            {
                // Tooltip repeats the usage text so long entries can be read in the narrow box.
                txtUseInfo.Text = value;
                toolTip.SetToolTip(txtUseInfo, txtUseInfo.Text);
            }
        }

        /// <summary>
        /// Unit cost; multiplied by the count into MdcCostSum during validation.
        /// </summary>
        private float fInPrice = 0.0f;
        /// <summary>
        /// 药品进价
        /// </summary>
        public float InPrice
        {
            get
            {
                return fInPrice;
            }
            set
            {
                this.fInPrice = value;
            }
        }

        private float fOutPrice = 0.0f;
        /// <summary>
        /// 药品销价
        /// </summary>
        public float OutPrice
        {
            get
            {
                return fOutPrice;
            }
            set
            {
                this.fOutPrice = value;
                // In edit mode on the dictionary path a positive price turns the unit text blue
                // and zero turns it black, so a priced drug can be seen at a glance; the colour is
                // left alone in view mode or when connected to stock.
                if (!this.txtName.ReadOnly&!Config.IsConnectBRIMETEC)
                {
                    if (fOutPrice > 0)
                    {
                        this.txtUnit.ForeColor = Color.Blue;
                    }
                    else
                    {
                        this.txtUnit.ForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Filled only by the stock path; the dictionary path puts its UnitCode column into Unit
        /// instead.
        /// </summary>
        private string unitCode = "";
        /// <summary>
        /// 源单位标识
        /// </summary>
        public string UnitCode
        {
            get
            {
                return unitCode;
            }
            set
            {
                this.unitCode = value;
            }
        }

        private string insuranceID ="";
        /// <summary>
        /// 医保药品标识
        /// </summary>
        public string MedicalInsuranceID
        {
            get
            {
                return insuranceID;
            }
            set
            {
                this.insuranceID = value;
            }
        }

        /// <summary>
        /// Stock entry date read by ShowDataRoom; the dictionary path leaves it unchanged.
        /// </summary>
        private DateTime inStorageDate = DateTime.Parse("1753-01-01");
        /// <summary>
        /// 进库日期
        /// </summary>
        public DateTime InStorageDate
        {
            get
            {
                return inStorageDate;
            }
            set
            {
                this.inStorageDate = value;
            }
        }

        private string priceCode = "";
        /// <summary>
        /// 物价码
        /// </summary>
        public string PriceCode
        {
            get
            {
                return priceCode;
            }
            set
            {
                priceCode = value;
            }
        }

        /// <summary>
        /// Stock quantity for the loaded drug, compared with the count in txtCount_Validating and
        /// shown in the count tooltip.
        /// </summary>
        private float curCount = 0.0f;
        /// <summary>
        /// 药品当前数量
        /// </summary>
        public float CurCount
        {
            get
            {
                return curCount;
            }
            set
            {
                this.curCount = value;
            }
        }

        /// <summary>
        /// Insurance price from YB_Tool.YBPriceLimited; a value of 0 or less means OutPrice is not
        /// switched to it.
        /// </summary>
        private float ybPrice = 0;
        /// <summary>
        /// 药品医保价
        /// </summary>
        public float YBPrice
        {
            get
            {
                return this.ybPrice;
            }
            set
            {
                this.ybPrice = value;
            }
        }

        /// <summary>
        /// Holds the normal stock sale price so ReComputer can switch back from the insurance
        /// price.
        /// </summary>
        private float tempPrice = 0;
        /// <summary>
        /// 药品临时价
        /// </summary>
        public float TempPrice
        {
            get
            {
                return this.tempPrice;
            }
            set
            {
                this.tempPrice = value;
            }
        }

        private string typeCode = "";
        /// <summary>
        /// 药品类型标识
        /// </summary>
        public string TypeCode
        {
            get
            {
                return typeCode;
            }
            set
            {
                this.typeCode = value;
            }
        }

        /// <summary>
        /// Sale amount: count × OutPrice rounded to three decimals, for example 2.5 × 3.2 = 8.
        /// </summary>
        private float mdcSum=0;
        /// <summary>
        /// 药品销售金额
        /// </summary>
        public float MdcSum
        {
            get
            {
                return mdcSum;
            }
            set
            {
                this.mdcSum = value;
            }
        }

        /// <summary>
        /// Cost amount: count × InPrice rounded to three decimals; ReComputer does not update it.
        /// </summary>
        private float mdcCostSum = 0;
        /// <summary>
        /// 药品进价金额
        /// </summary>
        public float MdcCostSum
        {
            get
            {
                return mdcCostSum;
            }
            set
            {
                this.mdcCostSum = value;
            }
        }
      
        #endregion 属性

        #region "处理控件方法"

        /// <summary>
        /// 处理清除
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears first so MdcValidated subscribers see the empty row and its zeroed sums.
            ClearText();
             if (MdcValidated != null)
            {
                MdcValidated(sender, e);
            }
        }

        /// <summary>
        /// 下拉框按键事件
        /// </summary>
        private void cboChsCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Enter loads the highlighted search result; when the placeholder or nothing is
                // selected, focus goes back to the code box.
                if (e.KeyCode == Keys.Return)
                {
                    BindItem selectMdc = cboChsCode.SelectedItem as BindItem;
                    if (selectMdc != null)
                    {
                        if (MdcEntering != null)
                        {
                            // Subscribers get the item's Value and can set Cancel, for example on
                            // a duplicate; on cancel the typed code is cleared and nothing is
                            // loaded.
                            System.ComponentModel.CancelEventArgs CancalE = new CancelEventArgs();
                            CancalE.Cancel = false;
                            MdcEntering(selectMdc.Value, CancalE);
                            if (CancalE.Cancel)
                            {
                                this.txtChsCode.Text = "";
                                return;
                            }
                        }
                        // Sets the flags on Facade.UserLogin.SaveSate to Prescription false and
                        // Injection true before the row changes.
                        Facade.UserLogin.SaveSate.Prescription = false;
                        Facade.UserLogin.SaveSate.Injection = true;

                        // Returns false if the load failed, was refused by a stock check, or was
                        // blocked by the oneTime guard.
                        bool IsBindata = ShowData(selectMdc.Value);

                        // Empties the result list back to the placeholder so a stale list cannot
                        // be picked again.
                        cboChsCode.DataSource = null;           //绑定控件
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                        this.txtChsCode.Text = "";

                        // On success the user continues with the count, which starts at "1"; on
                        // failure they stay in the code box to search again.
                        if (IsBindata)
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
                        // No BindItem is selected, which happens when only the placeholder is
                        // listed.
                        this.txtChsCode.Focus();
                    }
                }

                // With the list closed, Up returns to the code box with the caret at the end so
                // the code can be edited.
                if (e.KeyCode == Keys.Up)
                {
                    if (!this.cboChsCode.DroppedDown)
                    {
                        this.txtChsCode.SelectionStart = txtChsCode.Text.Length;
                        this.txtChsCode.Focus();
                    }
                }

                if ((e.KeyCode == Keys.Left) | (e.KeyCode == Keys.Right))
                {
                    if (!this.cboChsCode.DroppedDown)
                    {
                        this.txtChsCode.SelectionStart = txtChsCode.Text.Length;
                        this.txtChsCode.Focus();
                    }
                }
                // Any editing key moves focus back to the code box, because the DropDownList combo
                // cannot be typed into.
                if (e.KeyCode == Keys.Back | e.KeyCode == Keys.Escape | e.KeyCode == Keys.Delete)
                {
                    this.txtChsCode.Focus();
                }
            }
            catch (Exception ex)
            {
                // Errors from the BLL or YB_Tool during a load are shown to the user instead of
                // escaping the key handler.
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void MdcPrescriptionRow_Load(object sender, EventArgs e)
        {
            // Clears any text the designer or host left in the code combo and usage box when the
            // control first loads.
            cboChsCode.Text = "";
            this.txtUseInfo.Text = "";
        }

        /// <summary>
        /// 处理下拉框中的方法
        /// </summary>
        private void txtChsCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter on an empty code box skips ahead to the count, but only when a drug is
                    // already loaded.
                    if (string.IsNullOrEmpty(this.txtChsCode.Text))
                    {
                        if (!string.IsNullOrEmpty(this.txtName.Text))
                        {
                             txtCount.Focus();
                        }
                        return;
                    }
                    // A new search clears the oneTime guard so the next selection can load even
                    // after an earlier dictionary load left it set.
                    oneTime = false;
                    cboChsCode.Items.Clear();
                    cboChsCode.Items.AddRange(FindMdcByChsCode());
                    cboChsCode.ValueMember = "No";
                    cboChsCode.DisplayMember = "Name";
                    // Nothing is selected, so SelectedIndexChanged cannot load an item before the
                    // user chooses one.
                    cboChsCode.SelectedItem = null;
                    // With no matches only the placeholder is shown and the list stays closed.
                    if (cboChsCode.Items.Count == 0)
                    {
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        // Opens the results at once; Resize may later change DropDownHeight again
                        // when the row is wider than 490.
                        cboChsCode.DropDownHeight = 120;
                        cboChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                // Down with a typed code moves into the result list; with an empty code it moves
                // to the row below.
                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(this.txtChsCode.Text))
                    {
                        if (!cboChsCode.DroppedDown) cboChsCode.DroppedDown = true;
                        // Picking index 0 while the list is open raises SelectedIndexChanged, but
                        // that handler ignores changes while DroppedDown is true, so nothing loads
                        // yet.
                        if (this.cboChsCode.Items.Count > 0) this.cboChsCode.SelectedIndex = 0;
                        this.cboChsCode.Focus();
                        return;
                    }
                    else
                    {
                        // Nothing happens when the container has set no down target.
                        if (this.FoucDownContrl != null) this.FoucDownContrl.Focus();
                    }
                }
                // Up leaves the row for the container's up target, if set.
                if (e.KeyCode == Keys.Up)
                {
                    if (this.FoucUpContrl != null)
                    {
                        this.FoucUpContrl.Focus();
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 关闭输入快捷码的下拉框时
        /// </summary>
        private void cboChsCode_DropDownClosed(object sender, EventArgs e)
        {
            // After the list closes, the caret goes back to the end of the typed code so the user
            // can keep typing or press Enter to search again.
            if (!this.cboChsCode.DroppedDown)
            {
                if (this.txtChsCode.Text.Length > 0)
                {
                    this.txtChsCode.SelectionStart = this.txtChsCode.Text.Length;
                    this.txtChsCode.Focus();
                }
            }
        }
        #endregion

        #region 文本框数据改变方法

        /// <summary>
        /// Switches the row between the insurance price and the normal price and recomputes MdcSum
        /// from the count text. For example, count "2" and TempPrice 1.5 give OutPrice 1.5 and
        /// MdcSum 3.
        /// </summary>
        public void ReComputer(bool IsYBPayWay)
        {
            string countStr;
            float fPrice;
            if (IsYBPayWay)
            {
                // For insurance payment a row with no positive YBPrice keeps its current OutPrice
                // and MdcSum unchanged.
                if (YBPrice > 0)
                {
                    countStr = txtCount.Text;
                    fPrice = float.Parse(countStr);
                    OutPrice = YBPrice;
                    this.MdcSum = (float)Math.Round((Convert.ToDouble(fPrice * OutPrice)), 3);
                }
            }
            else
            {
                // For other payment the saved stock price in TempPrice is restored.
                countStr = txtCount.Text;
                fPrice = float.Parse(countStr);
                OutPrice = TempPrice;
                this.MdcSum = (float)Math.Round((Convert.ToDouble(fPrice * OutPrice)), 3);
            }
        }

        /// <summary>
        /// Runs when focus leaves txtCount; it normalizes the count, computes both sums and marks
        /// stock shortages, and setting e.Cancel keeps focus in the box.
        /// </summary>
        private void txtCount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (txtCount.ReadOnly) return;
                if (!string.IsNullOrEmpty(this.NameMdc))
                {
                    string countStr = txtCount.Text;
                    // An empty count on a loaded row is taken as one.
                    if (string.IsNullOrEmpty(countStr))
                        countStr = "1";
                    float price = float.Parse(countStr);
                    // Writes the parsed value back, so for example "02" becomes "2".
                    this.txtCount.Text = Convert.ToString(price);
                    CountDefault();
                    // Both sums are computed before the decimal check below, so they already
                    // reflect a value that may then be rejected.
                    this.MdcSum = (float)Math.Round((Convert.ToDouble(price * OutPrice)), 3);
                    this.MdcCostSum = (float)Math.Round((Convert.ToDouble(price * this.InPrice)), 3);
                    if (Config.IsConnectBRIMETEC)
                    {
                        // When connected to stock, a count with a decimal point is refused with a
                        // message and focus stays in the box.
                        if (txtCount.Text.IndexOf(".") > -1)
                        {
                            MessageBox.Show("录入的数量为小数，对接药房后需转换单位以整数的形式销售！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                            return;
                        }
                    }
                    // Non-short-circuit & on two bools; the stock check runs only when connected
                    // and isCheck is true.
                    if ((Config.IsConnectBRIMETEC) & (isCheck))
                    {
                        // Without a stock key there is nothing to compare, so any earlier error
                        // mark is cleared.
                        if (string.IsNullOrEmpty(this.RelationID))
                        {
                            CountDefault();
                            return;
                        }
                        // For example CurCount 5 and count 8 give −3, so the box turns red with
                        // the shortage message; a shortage marks the box but does not cancel
                        // validation.
                        float curCount1 = this.CurCount - price;
                        if (curCount1 < 0)
                        {
                            err.SetError(txtCount, string.Format("库存不足，当前库存 {0} {1}！", CurCount, Unit));
                            this.txtCount.BackColor = Color.Red;
                        }
                        else
                        {
                            this.txtCount.BackColor = Color.White;
                        }

                    }
                }

            }
            catch
            {
                // A parse failure marks the count and cancels, keeping focus in txtCount until a
                // number is entered.
                err.SetError(txtCount, "输入的数据错误！");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 离开数量时文本框的改变方法
        /// </summary>
        private void txtCount_Leave(object sender, EventArgs e)
        {
            // Tidies a dot at either end of the count when focus leaves; length is read again
            // after a leading zero is added.
            int length = txtCount.Text.Length;
            if (length > 0)
            {
                if (this.txtCount.Text.IndexOf('.') == 0)
                {
                    this.txtCount.Text = "0" + this.txtCount.Text;
                    length = this.txtCount.Text.Length;
                }
                // A trailing dot is removed, for example "3." gives an index of 1, which equals
                // length − 1, so the text becomes "3".
                if (this.txtCount.Text.IndexOf('.') == length - 1)
                {
                    this.txtCount.Text = this.txtCount.Text.Substring(0, length - 1);
                }
            }
        }

        /// <summary>
        /// Filters typing in the count box: digits, backspace (char 8) and a single decimal point
        /// are let through, and e.Handled drops every other key.
        /// </summary>
        private void txtCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 08)
            {

            }
            else if (e.KeyChar == '.')
            {
                // A second point is refused by checking the current text for one.
                string CountCt = txtCount.Text;
                if ((CountCt.IndexOf('.') >= 0))
                {
                    e.Handled = true;
                }
            }
            else if (!((e.KeyChar >= '0') & (e.KeyChar <= '9')))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 处方名控件事件
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {

            // Enter and Right move to standards, Left back to the code box; keyboard order runs
            // code, name, standards, count, unit, usage.
            if (e.KeyCode == Keys.Return)
            {
                this.txtStandards.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                this.txtChsCode.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                this.txtStandards.Focus();
            }


        }

        /// <summary>
        /// 规格控件事件
        /// </summary>
        private void txtStandards_KeyDown(object sender, KeyEventArgs e)
        {

            // Enter and Right move on to the count, Left back to the name.
            if (e.KeyCode == Keys.Return)
            {
                this.txtCount.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                this.txtName.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                this.txtCount.Focus();
            }

        }
        /// <summary>
        /// 数量控件事件
        /// </summary>
        private void txtCount_KeyDown(object sender, KeyEventArgs e)
        {

            // Enter skips the unit and goes straight to usage, while Right steps to the unit.
            if (e.KeyCode == Keys.Return)
            {
                this.txtUseInfo.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                this.txtStandards.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                this.txtUnit.Focus();
            }
        }

        /// <summary>
        /// 单位控件事件
        /// </summary>
        private void txtUnit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            // Enter and Right move to usage, Left back to the count.
            if (e.KeyCode == Keys.Return)
            {
                this.txtUseInfo.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                this.txtCount.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                this.txtUseInfo.Focus();
            }
        }

        #endregion

        #region 获取焦点时文本框的改变方法

        private void MdcPrescriptionRow_Enter(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 使用方式控件事件
        /// </summary>
        private void txtUseInfo_KeyDown(object sender, KeyEventArgs e)
        {

            // Enter or Down leaves the row for the container's enter target; the autocomplete list
            // can still be used because this runs only on these keys.
            if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Down)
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
        /// 下拉框改变时发生的选项
        /// </summary>
        private void cboChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Handles a mouse pick from the list: it loads only when the list is closed, so arrow
            // movement inside an open list does not load each item.
            BindItem selectMdc = cboChsCode.SelectedItem as BindItem;
            if (selectMdc != null)
            {
                if (!cboChsCode.DroppedDown)
                {
                    if (MdcEntering != null)
                    {
                        System.ComponentModel.CancelEventArgs CancalE = new CancelEventArgs();
                        CancalE.Cancel = false;
                        // Same cancel rule as the Enter path: a subscriber can refuse the bar code
                        // or number before any field changes.
                        MdcEntering(selectMdc.Value, CancalE);
                        if (CancalE.Cancel)
                        {
                            return;
                        }
                    }
                    Facade.UserLogin.SaveSate.Prescription = false;
                    Facade.UserLogin.SaveSate.Injection = true;
                    // Same load, list reset and focus steps as the Enter key path in
                    // cboChsCode_KeyDown.
                    bool IsBindata = ShowData(selectMdc.Value);

                    cboChsCode.DataSource = null;           //绑定控件
                    cboChsCode.Items.Clear();
                    cboChsCode.Items.Add(ITEM_DEFAULT);
                    this.txtChsCode.Text = "";

                    if (IsBindata)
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
        #endregion

        #region 加载数据的方法

        #region 绑定数据

        /// <summary>
        /// 从药房库存加载药品数据
        /// </summary>
        private bool ShowDataRoom(string barCode)
        {
            // Loads one stock item by bar code; returns false for an empty code, no matching row,
            // or, when isCheck is set, a drug flagged IsUnSell or with no positive OutPrice.
            if (string.IsNullOrEmpty(barCode))
            {
                return false;
            }
            // Only the first returned row is used.
            DataTable dt = mdcRoomBLL.GetSell(barCode);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                if (isCheck)
                {
                    // Throws if IsUnSell does not hold a bool string; the caller's catch shows the
                    // message.
                    bool isUnSell = bool.Parse(row["IsUnSell"].ToString());
                    if (isUnSell)
                    {
                        MessageBox.Show("该药品已经停售！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    float price = 0;
                    // An empty OutPrice counts as zero and is refused as unpriced.
                    if (row["OutPrice"].ToString() != "")
                    {
                        price = float.Parse(row["OutPrice"].ToString());
                    }
                    if (price == 0)
                    {
                        MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                // The bar code becomes both the row ID and the stock key that the count stock
                // check relies on.
                this.id = barCode;
                this.RelationID = barCode;
                this.NameMdc = row["Name"].ToString();
                this.Standards = row["Standards"].ToString();
                this.Count = "1";
                this.Unit = row["Unit"].ToString();
                this.UnitCode = row["UnitCode"].ToString();
                this.UseWay = "";
                this.UseWay = row["UseWay"].ToString();
                // InPrice, OutPrice and Count must hold numbers here, because float.Parse throws
                // on empty text.
                this.InPrice = float.Parse(row["InPrice"].ToString());
                this.OutPrice = float.Parse(row["OutPrice"].ToString());
                this.InStorageDate = Convert.ToDateTime(row["InStorageDate"]);
                this.PriceCode = row["PriceCode"].ToString();
                this.CurCount = float.Parse(row["Count"].ToString());
                this.MedicalInsuranceID = row["MedicalInsuranceID"].ToString();
                string limitInfo = "";
                // Insurance price for the drug; limitInfo is filled by the call but not used here.
                this.YBPrice = YB_Tool.YBPriceLimited(row["MedicalInsuranceID"].ToString(), out limitInfo);
                // Keeps the stock price so ReComputer and the pay-way choice below can restore it.
                this.TempPrice = float.Parse(row["OutPrice"].ToString());
                this.TypeCode = row["TypeCode"].ToString();
                // MdcPrescriptionView.PayWay is read at load time; when it equals the
                // insurance-card value and YBPrice is positive the row sells at YBPrice, otherwise
                // at the stock price.
                if (MdcPrescriptionView.PayWay == "医保卡")
                {
                    if (YBPrice > 0)
                    {
                        OutPrice = YBPrice;
                    }
                }
                else
                {
                    OutPrice = TempPrice;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 加载药品数据
        /// </summary>
        private bool ShowData(string mdcNo)
        {
            // Guard against loading twice: after a successful dictionary load oneTime stays true,
            // so further calls return false until txtChsCode_KeyDown starts a new search.
            if (oneTime)
            {
                return false;
            }
            oneTime = true;
            // The stock path always clears the guard afterwards, whatever the result.
            if (Config.IsConnectBRIMETEC)
            {
                bool isBind = ShowDataRoom(mdcNo);
                oneTime = false;
                return isBind;
            }
            if (string.IsNullOrEmpty(mdcNo))
            {
                oneTime = false;
                return false;
            }
            // Only the first matching dictionary row is used.
            DataTable dt = dictionaryMdcBLL.GetDictionaryMdcByNo(mdcNo);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                this.id = mdcNo;
                this.NameMdc = row["Name"].ToString();
                this.Standards = row["Standards"].ToString();
                this.Count = "1";
                // The dictionary's UnitCode column is shown as the unit text; UnitCode, InPrice
                // and stock values are left as they were.
                this.Unit = row["UnitCode"].ToString();
                this.MedicalInsuranceID = row["MedicalInsuranceID"].ToString();
                this.UseWay = row["UseWay"].ToString();
                // A missing or empty price gives OutPrice 0, which also sets the unit text black
                // through the OutPrice setter.
                if (row["Price"] == null || string.IsNullOrEmpty(row["Price"].ToString()))
                {
                    this.OutPrice = 0;
                }
                else
                {
                    this.OutPrice = float.Parse(row["Price"].ToString());
                }
                // The guard is not cleared here, unlike the failure paths.
                return true;
            }
            oneTime = false;
            return false;
        }

        /// <summary>
        /// 按拼音码查找药品
        /// </summary>
        private BindItem[] FindMdcByChsCode()
        {
            // Default filter excludes bar codes ending in "*"; an indeterminate or absent
            // IsCheckPack removes the filter, and a checked one keeps only those codes.
            string where = " and BarCode not like '%*' ";
            if (IsCheckPack == null || IsCheckPack.CheckState == CheckState.Indeterminate)
            {
                where = " ";
            }
            else if (IsCheckPack.Checked)
            {
                where = "  and BarCode like '%*' ";
            }
            // The search text is trimmed, passed through Tool.ToStrDBC and prefixed with "%"; the
            // same pattern and filter go to the stock or dictionary query.
            if (Config.IsConnectBRIMETEC)
            {
                return BindMdcInfo(mdcRoomBLL.GetMdcRoomByChsCode("%" + NormeTra.RHPS.Common.Tool.ToStrDBC(txtChsCode.Text.Trim()), where));
            }
            return BindMdcInfo(dictionaryMdcBLL.GetDictionaryMdcByChsCode("%" + NormeTra.RHPS.Common.Tool.ToStrDBC(txtChsCode.Text.Trim()), where));
        }

        /// <summary>
        /// 离开数量控件时进行验证数据
        /// </summary>
        private void txtCount_Validated(object sender, EventArgs e)
        {
            // Raised only after txtCount_Validating finishes without cancelling, so subscribers
            // see the updated sums.
            if (MdcValidated != null)
            {
                MdcValidated(sender, e);
            }
        }

        /// <summary>
        /// 鼠标悬停在单位上事件
        /// </summary>
        private void txtUnit_MouseHover(object sender, EventArgs e)
        {
            // The price tooltip is rebuilt on each hover from the current OutPrice with two
            // decimals, and is blank when there is no price.
            if (fOutPrice > 0)
            {
                toolTip.AutoPopDelay = 3000;
                toolTip.SetToolTip(txtUnit, "单价：" + Convert.ToString(fOutPrice.ToString("0.00")) + "￥");
            }
            else
            {
                toolTip.SetToolTip(txtUnit, "");
            }
        }
        /// <summary>
        /// 鼠标悬停在数量上时
        /// </summary>
        private void txtCount_MouseHover(object sender, EventArgs e)
        {
            // Shows the stock quantity, or nothing when it is zero, for example before a drug is
            // loaded.
            if (curCount != 0)
            {
                toolTip.AutoPopDelay = 3000;
                toolTip.SetToolTip(txtCount, "库存：" + Convert.ToString(curCount));
            }
            else
            {
                toolTip.SetToolTip(txtCount, "");
            }
        }

        /// <summary>
        /// 调整行大小事件
        /// </summary>
        private void MdcPrescriptionRow_Resize(object sender, EventArgs e)
        {
            // For rows wider than 490 the list grows with the row: width 600 gives a drop-down
            // width of 750 and a height of 120 × 600 / 490 = 146 in integer arithmetic.
            if (this.Width > 490)
            {
                cboChsCode.DropDownWidth = this.Width + this.Width / 4;
                cboChsCode.DropDownHeight = 120 * this.Width / 490;
            }
        }
        #endregion

        private void cboSkinTest_KeyDown(object sender, KeyEventArgs e)
        {
            // Same exit rule as the usage box: Enter or Down goes to the container's enter target,
            // Left goes back to usage.
            if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Down)
            {
                if (this.FoucEnterContrl != null)
                {
                    this.FoucEnterContrl.Focus();
                }
            }
            if (e.KeyCode == Keys.Left)
            {
                this.txtUseInfo.Focus();
            }
        }

        #endregion
    }
}
