/*
 * Implements one editable charge row: a pinyin code typed into txtChsCode fills cboChsCode, and
 * picking an entry copies the item's name, unit, price and insurance id into the row's properties
 * and boxes. A second code box, txtXWChsCode, fills cboXW, and each pick there is appended to the
 * usage text. Count and day entry are limited to digits and one dot; their Validating handlers
 * recompute MdcSum as count × OutPrice × days rounded to three places, and their Validated
 * handlers raise MdcValidated so the host can re-total. The host supplies the neighbouring focus
 * targets, can veto a pick through MdcEntering, and manages rows through AddItem, DeleteItem,
 * ModeView and ModeEdit.
 */
namespace NormeTra.RHPS.Ctrl {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using NormeTra.RHPS.Common;


	/// <summary>
	/// Holds a row's data in two places: the visible text boxes (NameItem, Count, Day, Unit, UseWay
	/// read and write them directly) and plain fields for ids, prices and totals that no box shows.
	/// </summary>
	public class GroupItem : UserControl {

		#region 成员
		private TextBox txtChsCode;
		private ComboBox cboChsCode;
		private Button btnClear;
		private TextBox txtUnit;
		private TextBox txtDay;
		private TextBox txtCount;
		private TextBox txtName;
		/// <summary>
		/// Placeholder entry that keeps both lookup combos non-empty whenever they hold no search
		/// results; it is a string, not a Facade.Bind or BindItem, so the selection handlers ignore
		/// it.
		/// </summary>
		private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";
		private const string DEFALT_DATE = "1753-01-01";
		private Button btnAdd;
		private TextBox txtUseWay;
		private ToolTip tipMsg;
		public static DataTable BindUseInfo = null;
		private ToolTip toolTip;
		private ErrorProvider err;
		private Label lblX;
		private Label lblDay;
		private string prescriptionIDid = "";

		private TextBox txtXWChsCode;
		private ComboBox cboXW;
		#endregion

		#region 构造
		public GroupItem() {
			this.InitializeComponent();
			// Double-buffered painting cuts flicker when many rows are redrawn together.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			//绑定快速输入项模糊查询下拉框
			cboChsCode.Items.Clear();
			// The combo starts with only the placeholder until the first Enter in txtChsCode runs
			// a search.
			cboChsCode.Items.Add(ITEM_DEFAULT);
		}
		#endregion

		#region 属性
		private string relationID = "";
		public string RelationID {
			set {
				relationID = value;
			}
			get {
				return relationID;
			}
		}

		public string PrescriptionIDid {
			get { return prescriptionIDid; }
			set { prescriptionIDid = value; }
		}

		public string NameItem {
			set {
				txtName.Text = value;
				tipMsg.SetToolTip(txtName, value);
			}
			get { return txtName.Text; }
		}

		public string Day {
			set {
				txtDay.Text = value;
				tipMsg.SetToolTip(txtDay, value);
			}
			get { return txtDay.Text; }
		}

		public string Count {
			set {
				this.txtCount.Text = value;
			}
			get { return txtCount.Text; }
		}

		public string Unit {
			set { txtUnit.Text = value; }
			get { return txtUnit.Text; }
		}

		private float fInPrice = 0;
		public float InPrice {
			set {
				fInPrice = value;
			}
			get { return (fInPrice); }
		}

		private float fOutPrice = 0;
		public float OutPrice {
			set {
				this.fOutPrice = value;
				// Blue unit text marks a priced item, but only while the row is editable and
				// Config.IsConnectBRIMETEC is false; in any other case the colour is left as it was.
				if (!this.txtName.ReadOnly&&!Config.IsConnectBRIMETEC) {
					if (this.fOutPrice > 0) {
						txtUnit.ForeColor = Color.Blue;
					} else {
						txtUnit.ForeColor = Color.Black;
					}
				}
			}
			get { return fOutPrice; }
		}

		private string unitCode = "";
		public string UnitCode {
			set { unitCode = value; }
			get { return unitCode; }
		}

		private string useWayGroup;

		public string UseWayGroup {
			get => this.useWayGroup;
			set => this.useWayGroup = value;
		}

		public string UseWay {
			set {
				this.txtUseWay.Text = value;
				this.tipMsg.SetToolTip(this.txtUseWay, value);
			}
			get { return this.txtUseWay.Text; }
		}

		private string strMedicalInsuranceID = "";
		public string MedicalInsuranceID {
			set {
				strMedicalInsuranceID = value;
			}
			get {
				return strMedicalInsuranceID;
			}
		}

		private string strID = "";
		public string ID {
			set {
				strID = value;
			}
			get {
				return strID;
			}
		}
		/// <summary>
		/// Starts at the DEFALT_DATE constant rather than DateTime.MinValue; nothing in this class
		/// changes it afterwards.
		/// </summary>
		private DateTime inStorageDate = DateTime.Parse(DEFALT_DATE);
		public DateTime InStorageDate {
			set {
				inStorageDate = value;
			}
			get {
				return inStorageDate;
			}
		}

		private string priceCode = "";
		public string PriceCode {
			set {
				priceCode = value;
			}
			get {
				return priceCode;
			}
		}

		Color Info = Color.FromArgb(255, 255, 225);

		BLL.DictionaryMdcBLL dictionaryMdcBLL = new BLL.DictionaryMdcBLL();
		#endregion

		protected override void Dispose(bool disposing) {
			if(disposing)
				if(components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// Each lookup text box shares its spot with its combo (txtChsCode and cboChsCode at x 24;
		/// txtXWChsCode and cboXW at x 323) and is added to Controls first, so the text box sits on
		/// top and the combo's list opens beneath it. txtDay starts at "1", and cboChsCode's
		/// KeyPress reuses txtCount_KeyPress, so keys typed into that combo go through the count
		/// box's digit filter.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.txtChsCode = new System.Windows.Forms.TextBox();
			this.cboChsCode = new System.Windows.Forms.ComboBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.txtUnit = new System.Windows.Forms.TextBox();
			this.txtDay = new System.Windows.Forms.TextBox();
			this.txtCount = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.txtUseWay = new System.Windows.Forms.TextBox();
			this.tipMsg = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblDay = new System.Windows.Forms.Label();
			this.lblX = new System.Windows.Forms.Label();
			this.txtXWChsCode = new System.Windows.Forms.TextBox();
			this.cboXW = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
			this.SuspendLayout();
			// 
			// txtChsCode
			// 
			this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtChsCode.Location = new System.Drawing.Point(24, 2);
			this.txtChsCode.Name = "txtChsCode";
			this.txtChsCode.Size = new System.Drawing.Size(40, 21);
			this.txtChsCode.TabIndex = 11;
			this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
			// 
			// cboChsCode
			// 
			this.cboChsCode.DropDownHeight = 450;
			this.cboChsCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChsCode.DropDownWidth = 800;
			this.cboChsCode.FormattingEnabled = true;
			this.cboChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.cboChsCode.IntegralHeight = false;
			this.cboChsCode.Location = new System.Drawing.Point(24, 2);
			this.cboChsCode.Name = "cboChsCode";
			this.cboChsCode.Size = new System.Drawing.Size(57, 20);
			this.cboChsCode.TabIndex = 18;
			this.cboChsCode.SelectedIndexChanged += new System.EventHandler(this.cboChsCode_SelectedIndexChanged);
			this.cboChsCode.DropDownClosed += new System.EventHandler(this.cboChsCode_DropDownClosed);
			this.cboChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsCode_KeyDown);
			this.cboChsCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtCount_KeyPress);
			// 
			// btnClear
			// 
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClear.Image = global::NormeTra.RHPS.Ctrl.Properties.Resources.advance_cut;
			this.btnClear.Location = new System.Drawing.Point(1, 1);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(21, 21);
			this.btnClear.TabIndex = 17;
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// txtUnit
			// 
			this.txtUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUnit.Location = new System.Drawing.Point(228, 1);
			this.txtUnit.Name = "txtUnit";
			this.txtUnit.Size = new System.Drawing.Size(21, 21);
			this.txtUnit.TabIndex = 15;
			this.txtUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUnit_KeyDown);
			this.txtUnit.MouseHover += new System.EventHandler(this.txtUnit_MouseHover);
			// 
			// txtDay
			// 
			this.txtDay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDay.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtDay.Location = new System.Drawing.Point(265, 1);
			this.txtDay.Name = "txtDay";
			this.txtDay.Size = new System.Drawing.Size(27, 21);
			this.txtDay.TabIndex = 14;
			this.txtDay.Text = "1";
			this.txtDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtDay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDay_KeyDown);
			this.txtDay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDay_KeyPress);
			this.txtDay.Leave += new System.EventHandler(this.txtDay_Leave);
			this.txtDay.MouseHover += new System.EventHandler(this.txtCount_MouseHover);
			this.txtDay.Validating += new System.ComponentModel.CancelEventHandler(this.txtDay_Validating);
			this.txtDay.Validated += new System.EventHandler(this.txtDay_Validated);
			// 
			// txtCount
			// 
			this.txtCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCount.Location = new System.Drawing.Point(202, 1);
			this.txtCount.Name = "txtCount";
			this.txtCount.Size = new System.Drawing.Size(27, 21);
			this.txtCount.TabIndex = 13;
			this.txtCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCount_KeyDown);
			this.txtCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCount_KeyPress);
			this.txtCount.Leave += new System.EventHandler(this.txtCount_Leave);
			this.txtCount.Validating += new System.ComponentModel.CancelEventHandler(this.txtCount_Validating);
			this.txtCount.Validated += new System.EventHandler(this.txtCount_Validated);
			// 
			// txtName
			// 
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Location = new System.Drawing.Point(81, 1);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(122, 21);
			this.txtName.TabIndex = 12;
			this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
			// 
			// btnAdd
			// 
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdd.Image = global::NormeTra.RHPS.Ctrl.Properties.Resources.advance_add;
			this.btnAdd.Location = new System.Drawing.Point(519, 1);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(21, 21);
			this.btnAdd.TabIndex = 19;
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// txtUseWay
			// 
			this.txtUseWay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUseWay.Location = new System.Drawing.Point(380, 1);
			this.txtUseWay.Name = "txtUseWay";
			this.txtUseWay.Size = new System.Drawing.Size(137, 21);
			this.txtUseWay.TabIndex = 21;
			this.txtUseWay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUseWay_KeyDown);
			this.txtUseWay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUseWay_KeyPress);
			// 
			// err
			// 
			this.err.ContainerControl = this;
			// 
			// lblDay
			// 
			this.lblDay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDay.Location = new System.Drawing.Point(289, 1);
			this.lblDay.Name = "lblDay";
			this.lblDay.Size = new System.Drawing.Size(25, 21);
			this.lblDay.TabIndex = 22;
			this.lblDay.Text = "天";
			this.lblDay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblX
			// 
			this.lblX.AutoSize = true;
			this.lblX.Location = new System.Drawing.Point(252, 5);
			this.lblX.Name = "lblX";
			this.lblX.Size = new System.Drawing.Size(11, 12);
			this.lblX.TabIndex = 23;
			this.lblX.Text = "X";
			// 
			// txtXWChsCode
			// 
			this.txtXWChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtXWChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtXWChsCode.Location = new System.Drawing.Point(323, 1);
			this.txtXWChsCode.Name = "txtXWChsCode";
			this.txtXWChsCode.Size = new System.Drawing.Size(40, 21);
			this.txtXWChsCode.TabIndex = 24;
			this.txtXWChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtXWChsCode_KeyDown);
			this.txtXWChsCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtXWChsCode_KeyPress);
			// 
			// cboXW
			// 
			this.cboXW.DropDownHeight = 450;
			this.cboXW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboXW.DropDownWidth = 150;
			this.cboXW.FormattingEnabled = true;
			this.cboXW.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.cboXW.IntegralHeight = false;
			this.cboXW.Location = new System.Drawing.Point(323, 1);
			this.cboXW.Name = "cboXW";
			this.cboXW.Size = new System.Drawing.Size(57, 20);
			this.cboXW.TabIndex = 25;
			this.cboXW.SelectedIndexChanged += new System.EventHandler(this.cboXW_SelectedIndexChanged);
			this.cboXW.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboXW_KeyDown);
			// 
			// GroupItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.txtXWChsCode);
			this.Controls.Add(this.cboXW);
			this.Controls.Add(this.lblX);
			this.Controls.Add(this.lblDay);
			this.Controls.Add(this.txtUseWay);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.txtChsCode);
			this.Controls.Add(this.cboChsCode);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.txtUnit);
			this.Controls.Add(this.txtDay);
			this.Controls.Add(this.txtCount);
			this.Controls.Add(this.txtName);
			this.Name = "GroupItem";
			this.Size = new System.Drawing.Size(542, 27);
			this.Resize += new System.EventHandler(this.InjectionGroupItem_Resize);
			((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region 事件
		/// <summary>
		/// Both row events hand the row itself to the host, which adds or removes the neighbouring
		/// row controls.
		/// </summary>
		public event InjectionHandler DeleteItem;
		public delegate void InjectionHandler(GroupItem injectionItem);

		/// <summary>
		/// Raised after a count or day passes validation and after a delete, so the host can sum
		/// MdcSum across its rows.
		/// </summary>
		public event EventHandler MdcValidated;

		/// <summary>
		/// Only visible text, tooltips and error marks are cleared; ID, prices, MdcSum and the
		/// other plain fields keep their values, and txtDay is left empty rather than reset to "1".
		/// </summary>
		public void ClearText() {
			err.Clear();
			txtChsCode.Text = "";
			txtName.Text = "";
			txtCount.Text = "";
			txtDay.Text = "";
			txtUnit.Text = "";
			txtUseWay.Text = "";
			tipMsg.SetToolTip(txtName, "");
			tipMsg.SetToolTip(txtCount, "");
			tipMsg.SetToolTip(txtUseWay, "");
		}

		public void DeleteBtn(bool show) {
			this.btnClear.Visible = show;
		}

		public void AddBtn(bool show) {
			this.btnAdd.Visible = show;
		}

		/// <summary>
		/// MdcValidated fires only when a DeleteItem handler exists, so the host re-totals after
		/// removing this row.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e) {
			if(DeleteItem != null) {
				DeleteItem(this);
				if(MdcValidated != null)
					this.MdcValidated(sender, e);
			}
		}

		public event InjectionHandler AddItem;
		private void btnAdd_Click(object sender, EventArgs e) {
			if(AddItem != null) {
				AddItem(this);
			}
		}

		/// <summary>
		/// Switches to a read-only display: lookup boxes, combos and buttons are hidden and borders
		/// are removed, so only name, count, unit, day and usage show.
		/// </summary>
		public void ModeView() {
			this.txtChsCode.Visible = false;
			this.cboChsCode.Visible = false;
			this.btnClear.Visible = false;
			this.txtName.ReadOnly = true;
			this.txtCount.ReadOnly = true;
			this.txtDay.ReadOnly = true;
			this.txtUseWay.ReadOnly = true;
			this.txtUnit.ReadOnly = true;
			this.txtName.BackColor = this.BackColor;
			this.txtCount.BackColor = this.BackColor;
			this.txtDay.BackColor = this.BackColor;
			this.txtUseWay.BackColor = this.BackColor;
			this.btnAdd.Visible = false;
			this.btnClear.Visible = false;
			this.cboXW.Visible = false;
			this.txtXWChsCode.Visible = false;
			this.lblDay.BackColor = this.BackColor;
			this.lblX.BackColor = this.BackColor;
			this.lblDay.BorderStyle = BorderStyle.None;
			this.txtUnit.BackColor = this.BackColor;
			this.txtName.BorderStyle = BorderStyle.None;
			this.txtCount.BorderStyle = BorderStyle.None;
			this.txtDay.BorderStyle = BorderStyle.None;
			this.txtUnit.BorderStyle = BorderStyle.None;
			this.txtUseWay.BorderStyle = BorderStyle.None;
			// The usage box moves into the empty lookup slot; at the designer layout it starts at
			// x 323 with width 519 − 323 − 5 = 191.
			this.txtUseWay.Location = new Point(txtXWChsCode.Location.X, txtUseWay.Location.Y);
			this.txtUseWay.Width = this.btnAdd.Location.X - this.txtUseWay.Location.X - 5;
			// Reads Parent, so the row must already be inside a container before this is called.
			this.BackColor = this.Parent.BackColor;
		}

		/// <summary>
		/// Reverses ModeView: lookups and buttons return, fields become writable with white
		/// backgrounds and single borders, and the usage box moves back to the right of cboXW.
		/// </summary>
		public void ModeEdit() {
			this.txtChsCode.Visible = true;
			this.cboChsCode.Visible = true;
			this.btnClear.Visible = true;
			this.txtName.ReadOnly = false;
			this.txtCount.ReadOnly = false;
			this.txtDay.ReadOnly = false;
			this.txtDay.ReadOnly = false;
			this.txtUnit.ReadOnly = false;
			this.txtUseWay.ReadOnly = false;
			this.btnAdd.Visible = true;
			this.cboXW.Visible = true;
			this.txtXWChsCode.Visible = true;
			this.lblDay.BackColor = Color.White;
			this.lblDay.BorderStyle = BorderStyle.FixedSingle;
			this.txtUnit.BackColor = Color.White;
			this.txtName.BackColor = Color.White;
			this.txtCount.BackColor = Color.White;
			this.txtDay.BackColor = this.Info;
			this.txtDay.BackColor = Color.White;
			this.txtUseWay.BackColor = Color.White;
			this.txtUnit.BackColor = Color.White;
			this.txtName.BorderStyle = BorderStyle.FixedSingle;
			this.txtCount.BorderStyle = BorderStyle.FixedSingle;
			this.txtDay.BorderStyle = BorderStyle.FixedSingle;
			this.txtDay.BorderStyle = BorderStyle.FixedSingle;
			this.txtUseWay.BorderStyle = BorderStyle.FixedSingle;
			this.txtUnit.BorderStyle = BorderStyle.FixedSingle;
			this.BackColor = this.Parent.BackColor;
			// At the designer layout cboXW sits at x 323 and is 57 wide, so the usage box goes to
			// x 382 with width 519 − 323 − 57 − 5 = 134.
			this.txtUseWay.Location = new Point(cboXW.Location.X + cboXW.Width + 2, txtUseWay.Location.Y);
			this.txtUseWay.Width = this.btnAdd.Location.X - this.cboXW.Location.X - this.cboXW.Width - 5;
		}


		/// <summary>
		/// The host receives the picked code and may set Cancel to reject the item before it is
		/// copied into the row.
		/// </summary>
		public event MdcEventHandler MdcEntering;
		public delegate void MdcEventHandler(string barCode, System.ComponentModel.CancelEventArgs e);

		/// <summary>
		/// Focus targets are set by the host; each key handler checks for null and does nothing
		/// when no target is set.
		/// </summary>
		public Control FoucEnterContrl {
			set {
				enterFoucCtrl = value;
			}
			get {
				return enterFoucCtrl;
			}
		}
		public Control FoucUpContrl {
			set {
				upFoucCtrl = value;
			}
			get {
				return upFoucCtrl;
			}
		}

		public Control FoucDownContrl {
			set {
				downFoucCtrl = value;
			}
			get {
				return downFoucCtrl;
			}
		}

		public Control FoucRightContrl {
			set {
				rightFoucCtrl = value;
			}
			get {
				return rightFoucCtrl;
			}
		}

		public Control FoucLeftContrl {
			set {
				leftFoucCtrl = value;
			}
			get {
				return leftFoucCtrl;
			}
		}

		/// <summary>
		/// Copies the listed properties into a fresh row; the fields not listed, such as
		/// InStorageDate, PriceCode, CurCount and YBPrice, keep their defaults. MdcSum uses
		/// int.Parse on Day and float.Parse on Count, so Day "2", OutPrice 4.5 and Count "3" give
		/// 27. An empty count or an empty or fractional day throws here instead of being defaulted.
		/// </summary>
		public GroupItem CreateNewGroupItem() {
			return new GroupItem {
				RelationID = this.RelationID,
				PrescriptionIDid = this.PrescriptionIDid,
				NameItem = this.NameItem,
				Day = this.Day,
				Count = this.Count,
				Unit = this.Unit,
				InPrice = this.InPrice,
				OutPrice = this.OutPrice,
				UnitCode = this.UnitCode,
				UseWay = this.UseWay,
				MedicalInsuranceID = this.MedicalInsuranceID,
				ID = this.ID,
				MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(int.Parse(this.Day) * this.OutPrice * float.Parse(this.Count)), 3))
			};
		}

		/// <summary>
		/// 按拼音码查询药品并绑定码盘信息
		/// </summary>
		/// <returns></returns>
		private BindItem[] FindMdcByChsCode() {
			// The trimmed code is prefixed with "%" and sent to MdcRoomBLL when
			// Config.IsConnectBRIMETEC is set, and to DictionaryMdcBLL otherwise; both results go
			// through BindMdcInfo.
			if (Config.IsConnectBRIMETEC) {
				return BindMdcInfo(this.mdcRoomBLL.GetMdcRoomByChsCode("%" + this.txtChsCode.Text.Trim(), ""));
			}
			return BindMdcInfo(this.dictionaryMdcBLL.GetDictionaryMdcByChsCode("%" + this.txtChsCode.Text.Trim(), ""));
		}

		/// <summary>
		/// 绑定药品码盘显值与真值信息
		/// </summary>
		/// <param name="sourse"></param>
		/// <returns></returns>
		public BindItem[] BindMdcInfo(DataTable sourse) {
			// Builds one BindItem per row. Each display Name is a set of columns padded by
			// Common.Tool.PadRightFaxed and joined with " |", so the entries line up in the wide
			// dropdown.
			BindItem[] items = new BindItem[sourse.Rows.Count];
			for(int i = 0; i < sourse.Rows.Count; i++) {
				items[i] = new BindItem();
				if (Config.IsConnectBRIMETEC) {
					items[i].Value = sourse.Rows[i]["BarCode"].ToString();
					var bs = "";
					// A barcode containing "*" puts a "*" in front of the displayed name.
					if (items[i].Value.IndexOf("*") > -1) {
						bs = "*";
					}
					var YBID = sourse.Rows[i]["MedicalInsuranceID"].ToString();
					var YBFLBH = "G";
					var YBLX = " ";
					// These ids and an empty id get class "W" with no lookup; any other id keeps
					// "G" and takes its type from the first row returned by YB_Tool.
					if(YBID == "197827" || YBID == "67790" || YBID == "224102" || string.IsNullOrEmpty(YBID)) {
						YBFLBH = "W";
					} else {
						var dt = Common.YB_Tool.GetMdcXYZCY1_EX(YBID);
						if(dt.Rows.Count > 0) {
							YBLX = dt.Rows[0]["GJYBYPMUJ"].ToString();
						}
						// When the lookup returns no rows or an empty value, the type falls back
						// to "丙".
						if(string.IsNullOrEmpty(YBLX)) {
							YBLX = "丙";
						}
					}
					items[i].Name =
					Common.Tool.PadRightFaxed(YBFLBH, 6, ' ') + " |" +
					Common.Tool.PadRightFaxed(bs + sourse.Rows[i]["Name"].ToString(), 32, ' ') + " |" +
					Common.Tool.PadRightFaxed(sourse.Rows[i]["Standards"].ToString(), 15, ' ') + " |" +
					Common.Tool.PadRightFaxed(sourse.Rows[i]["Unit"].ToString(), 4, ' ') + " |" +
					Common.Tool.PadRightFaxed(sourse.Rows[i]["Count"].ToString(), 8, ' ') + " |" +
					YBLX;
				}
				else {
					// Outside BRIMETEC mode, Value is the row's "No" and the display shows ChsCode,
					// Name, Standards and UnitCode.
					items[i].Value = sourse.Rows[i]["No"].ToString();
					items[i].Name =
					Common.Tool.PadRightFaxed(sourse.Rows[i]["ChsCode"].ToString(), 16, ' ') + " |" +
					Common.Tool.PadRightFaxed(sourse.Rows[i]["Name"].ToString(), 32, ' ') + " |" +
					Common.Tool.PadRightFaxed(sourse.Rows[i]["Standards"].ToString(), 15, ' ') + " |" +
					sourse.Rows[i]["UnitCode"].ToString();
				}
			}
			return items;
		}
		#endregion

		/// <summary>
		/// 将药品码盘中选择的药品项目绑定到当前的显示项中
		/// </summary>
		/// <param name="code">药品真值</param>
		/// <returns></returns>
		private bool ShowDataItem(string code) {
			// Fills the row from a picked item and returns whether focus should move on to the
			// count box. It returns false for an empty argument, and when the HisPerson fee lookup
			// finds no row.
			if (string.IsNullOrEmpty(code)) return false;
			if (Config.IsConnectBRIMETEC && Facade.UserLogin.LoginDBType.IndexOf("HisPerson") >= 0) {
				var dt = this.mainFCD.GetOutPatientsFeesByCode(code);
				if (dt.Rows.Count > 0) {
					DataRow row = dt.Rows[0];
					ID = code;
					RelationID = code;
					NameItem = row["Name"].ToString();
					Day = "1";
					Count = "1";
					Unit = row["Unit"].ToString();
					UseWay = "";
					OutPrice = float.Parse(row["Price"].ToString());
					CurCount = 1; //不使用BeStockedMdcBLL.GetBeStockedMdcCurCountByBillID(ID)该函数，直接认为有库存
					MedicalInsuranceID = row["MedicalInsuranceID"].ToString();
					return true;
				}
			}
			else {
				// In this branch the argument is used as the display name itself: no ID, price 0,
				// unit "次", count and days 1. The callers pass bind.Name here.
				ID = "";
				RelationID = "";
				NameItem = code;
				Day = "1";
				Count = "1";
				Unit = "次";
				UseWay = "";
				OutPrice = 0;
				CurCount = 1; //不使用BeStockedMdcBLL.GetBeStockedMdcCurCountByBillID(ID)该函数，直接认为有库存
				MedicalInsuranceID = "";
				return true;
			}
			return false;
		}


		/// <summary>
		/// 绑定描述字典信息
		/// </summary>
		/// <param name="chsCode"></param>
		/// <returns></returns>
		private Facade.Bind[] GetItemBaseInfo(string chsCode) {
			// Turns base-info rows into Facade.Bind entries built from Name and Code, which the
			// chsCode combo handlers then cast back.
			DataTable dt = this.baseInfoBLL.GetBaseInfos('C', "XM", chsCode);
			Facade.Bind[] binds = new Facade.Bind[dt.Rows.Count];
			for(int i = 0; i < dt.Rows.Count; i++) {
				binds[i] = new Facade.Bind(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Code"].ToString());
			}
			return binds;
		}
		#region 事件
		/// <summary>
		/// 输入拼音自动查询
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtChsCode_KeyDown(object sender, KeyEventArgs e) {
			// Enter runs the search and opens the list, Down moves into the list, and Up goes to
			// the host's up target. Any exception is shown in a message box instead of escaping
			// the key event.
			try {
				if(e.KeyCode == Keys.Return) {
					// With no code typed, Enter jumps to the count box if an item is already
					// filled in, and does nothing otherwise.
					if(string.IsNullOrEmpty(txtChsCode.Text)) {
						if(!string.IsNullOrEmpty(this.txtName.Text)) { this.txtCount.Focus(); }
						return;
					}
					this.oneTime = false;
					this.cboChsCode.Items.Clear();
					// The search source depends on LoginDBType containing "His", while the
					// selection handlers check for "HisPerson" to decide between
					// ShowDataItem(bind.Code) and ShowDataItem(bind.Name).
					if (Config.IsConnectBRIMETEC && Facade.UserLogin.LoginDBType.IndexOf("His") >= 0) {
						this.cboChsCode.Items.AddRange(this.mainFCD.GetOutPatientsFeesByChsCode(this.txtChsCode.Text));
					} else {
						this.cboChsCode.Items.AddRange(this.GetItemBaseInfo(this.txtChsCode.Text));
					}
					this.cboChsCode.ValueMember = "No";
					this.cboChsCode.DisplayMember = "Name";
					this.cboChsCode.SelectedItem = null;
					// An empty result puts the placeholder back and leaves the list closed;
					// otherwise the list opens 120 pixels high.
					if(this.cboChsCode.Items.Count == 0) {
						this.cboChsCode.Items.Clear();
						this.cboChsCode.Items.Add(ITEM_DEFAULT);
					} else {
						this.cboChsCode.DropDownHeight = 120;
						this.cboChsCode.DroppedDown = true;
						Cursor = Cursors.Default;
					}
				}
				// With a typed code, Down opens the list and preselects its first entry; with an
				// empty code it moves to the host's down target.
				if(e.KeyCode == Keys.Down) {
					if(!string.IsNullOrEmpty(this.txtChsCode.Text)) {
						if(!this.cboChsCode.DroppedDown) this.cboChsCode.DroppedDown = true;
						if(this.cboChsCode.Items.Count > 0) this.cboChsCode.SelectedIndex = 0;
						this.cboChsCode.Focus();
					} else {
						if(FoucDownContrl != null) FoucDownContrl.Focus();
					}
				}
				if(e.KeyCode == Keys.Up) {
					if(FoucUpContrl != null) {
						FoucUpContrl.Focus();
					}
				}
				// Reached after every key except the early return for Enter with an empty code.
				Facade.UserLogin.SaveSate.Item = false;
			} catch(Exception ex) {
				MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Commits a pick made with the mouse. Placeholder strings fail the Facade.Bind cast and
		/// are ignored.
		/// </summary>
		private void cboChsCode_SelectedIndexChanged(object sender, EventArgs e) {
			Facade.Bind bind = this.cboChsCode.SelectedItem as Facade.Bind;
			if(bind != null) {
				// While the list is open, moving through the entries also changes the selection,
				// so the pick is committed only once the list has closed.
				if(!this.cboChsCode.DroppedDown) {
					if(MdcEntering != null) {
						CancelEventArgs ce = new CancelEventArgs();
						ce.Cancel = false;
						// The host sees bind.Code; if it sets Cancel, the row and the combo are
						// left unchanged.
						MdcEntering(bind.Code, ce);
						if(ce.Cancel) {
							return;
						}
					}
					Facade.UserLogin.SaveSate.Item = false;
					bool show = false;
					if (Config.IsConnectBRIMETEC && Facade.UserLogin.LoginDBType.IndexOf("HisPerson") >= 0) {
						show = this.ShowDataItem(bind.Code);
					} else {
						show = this.ShowDataItem(bind.Name);
					}
					// The combo goes back to the placeholder and the code box is cleared, ready
					// for the next search.
					this.cboChsCode.DataSource = null;
					this.cboChsCode.Items.Clear();
					this.cboChsCode.Items.Add(ITEM_DEFAULT);
					this.txtChsCode.Text = "";
					if (show) {
						this.txtCount.Focus();
					} else {
						this.txtChsCode.Focus();
					}
				}
			}
		}

		/// <summary>
		/// 回车键选择药品项，焦点移动到项目上。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboChsCode_KeyDown(object sender, KeyEventArgs e) {
			// Commits the highlighted entry on Enter the same way the selection-change handler
			// does. Arrow, Back, Escape and Delete keys return the caret to the end of the code
			// box so typing can continue.
			try {
				if(e.KeyCode == Keys.Return) {
					Facade.Bind bind = this.cboChsCode.SelectedItem as Facade.Bind;
					if(bind != null) {
						if(MdcEntering != null) {
							CancelEventArgs ce = new CancelEventArgs();
							ce.Cancel = false;
							MdcEntering(bind.Code, ce);
							// A vetoed pick also clears the typed code, unlike the veto in the
							// selection-change handler.
							if(ce.Cancel) {
								this.txtChsCode.Text = "";
								return;
							}
						}
						bool show = false;
						if (Config.IsConnectBRIMETEC && Facade.UserLogin.LoginDBType.IndexOf("HisPerson") >=0) {
							show = ShowDataItem(bind.Code);
						} else {
							show = ShowDataItem(bind.Name);
						}
						this.cboChsCode.DataSource = null;
						this.cboChsCode.Items.Clear();
						this.cboChsCode.Items.Add(ITEM_DEFAULT);
						this.txtChsCode.Text = "";
						if(show) {
							this.txtCount.Focus();
						} else {
							this.txtChsCode.Focus();
						}
					} else {
						this.txtChsCode.Focus();
					}
				}
				if(e.KeyCode == Keys.Up) {
					if(!this.cboChsCode.DroppedDown) {
						this.txtChsCode.SelectionStart = this.txtChsCode.Text.Length;
						this.txtChsCode.Focus();
					}
				}
				if(e.KeyCode == Keys.Left | e.KeyCode == Keys.Right) {
					if(!this.cboChsCode.DroppedDown) {
						this.txtChsCode.SelectionStart = this.txtChsCode.Text.Length;
						this.txtChsCode.Focus();
					}
				}
				if(e.KeyCode == Keys.Back | e.KeyCode == Keys.Escape | e.KeyCode == Keys.Delete) {
					this.txtChsCode.Focus();
				}
			} catch(Exception ex) {
				MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		/// <summary>
		/// Closing the list without a pick returns focus to the code box, but only if a code is
		/// still typed.
		/// </summary>
		private void cboChsCode_DropDownClosed(object sender, EventArgs e) {
			if(!this.cboChsCode.DroppedDown) {
				if(this.txtChsCode.Text.Length > 0) {
					this.txtChsCode.SelectionStart = this.txtChsCode.Text.Length;
					this.txtChsCode.Focus();
				}
			}
		}


		/// <summary>
		/// Enter or Right moves on to the count box; Left goes back to the code box.
		/// </summary>
		private void txtName_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				this.txtCount.Focus();
			}
			if(e.KeyCode == Keys.Left) {
				this.txtChsCode.Focus();
			}
			if(e.KeyCode == Keys.Right) {
				this.txtCount.Focus();
			}
		}

		/// <summary>
		/// Enter or Right moves to txtDay; Left moves to txtName.
		/// </summary>
		private void txtStandards_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				this.txtDay.Focus();
			}
			if(e.KeyCode == Keys.Left) {
				this.txtName.Focus();
			}
			if(e.KeyCode == Keys.Right) {
				this.txtDay.Focus();
			}
		}

		/// <summary>
		/// Enter or Right moves to txtDay; Left jumps back to the code box.
		/// </summary>
		private void txtCount_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				this.txtDay.Focus();
			}
			if(e.KeyCode == Keys.Left) {
				this.txtChsCode.Focus();
			}
			if(e.KeyCode == Keys.Right) {
				this.txtDay.Focus();
			}
		}

		#region 小数数据控制
		/// <summary>
		/// Lets through backspace, the digits and one '.'. The dot is refused whenever the current
		/// text already has one, so "1.5" cannot take a second dot.
		/// </summary>
		private void txtCount_KeyPress(object sender, KeyPressEventArgs e) {
			if(e.KeyChar == '\b') { //退格
			} else if(e.KeyChar == '.') {
				string keyword = txtCount.Text;
				if(keyword.IndexOf('.') >= 0) {
					e.Handled = true;
				}
			} else if(e.KeyChar < '0' | e.KeyChar > '9') {
				e.Handled = true;
			}
		}

		/// <summary>
		/// Tidies a partly typed decimal when focus leaves: ".5" becomes "0.5" and "3." becomes
		/// "3".
		/// </summary>
		private void txtCount_Leave(object sender, EventArgs e) {
			int keylen = txtCount.Text.Length;
			if(keylen > 0) {
				if(txtCount.Text.IndexOf('.') == 0) {
					txtCount.Text = "0" + txtCount.Text;
					keylen = txtCount.Text.Length;
				}
				if(txtCount.Text.IndexOf('.') == keylen - 1) {
					txtCount.Text = txtCount.Text.Substring(0, keylen - 1);
				}
			}
		}
		#endregion

		/// <summary>
		/// Enter goes to the host's enter target; Left goes back to txtDay.
		/// </summary>
		private void txtUnit_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				if(FoucEnterContrl != null) {
					FoucEnterContrl.Focus();
				}
			}
			if(e.KeyCode == Keys.Left) {
				this.txtDay.Focus();
			}
		}

		/// <summary>
		/// Enter or Right leaves the row for the host's enter target.
		/// </summary>
		private void txtUseWay_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				if(FoucEnterContrl != null) {
					FoucEnterContrl.Focus();
				}
			}
			if(e.KeyCode == Keys.Right) {
				if(FoucEnterContrl != null) {
					FoucEnterContrl.Focus();
				}
			}
		}

		private void txtUseWay_KeyPress(object sender, KeyPressEventArgs e) {
		}

		private void cboSkinTest_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				this.txtUseWay.Focus();
			}
			if(e.KeyCode == Keys.Left) {
				this.txtUnit.Focus();
			}
			if(e.KeyCode == Keys.Right) {
				this.txtUseWay.Focus();
			}
		}

		/// <summary>
		/// Widens the item dropdown in proportion to the row once it is wider than 490: at width
		/// 600, the list becomes 600 + 150 = 750 wide and 120 × 600 / 490 = 146 pixels high
		/// (integer division).
		/// </summary>
		private void InjectionGroupItem_Resize(object sender, System.EventArgs e) {
			if(this.Width > 490) {
				this.cboChsCode.DropDownWidth = this.Width + this.Width / 4;
				this.cboChsCode.DropDownHeight = 120 * this.Width / 490;
			}
		}
		#endregion

		private void txtCount_MouseHover(object sender, EventArgs e) {
		}

		/// <summary>
		/// Shows the unit price with two decimals, for example 12.5 shows as "单价：12.50￥"; a price
		/// of zero or less clears the tip.
		/// </summary>
		private void txtUnit_MouseHover(object sender, EventArgs e) {
			if(this.fOutPrice > 0) {
				toolTip.AutoPopDelay = 3000;
				toolTip.SetToolTip(this.txtUnit, "单价：" + this.fOutPrice.ToString("0.00") + "￥");
			} else {
				toolTip.SetToolTip(this.txtUnit, "");
			}
		}
		/// <summary>
		/// Set to 1 by every successful ShowDataItem.
		/// </summary>
		float curCount = 0;
		public float CurCount {
			set {
				curCount = value;
			}
			get {
				return curCount;
			}
		}

		/// <summary>
		/// The row subtotal, recomputed by both Validating handlers and CreateNewGroupItem, and
		/// rounded to three decimals.
		/// </summary>
		float mdcSum = 0.00f;
		public float MdcSum {
			set {
				mdcSum = value;
			}
			get {
				return mdcSum;
			}
		}

		float ybPrice = 0;
		public float YBPrice {
			set {
				ybPrice = value;
			}
			get {
				return ybPrice;
			}
		}

		float tempPrice = 0;
		public float TempPrice {
			set {
				this.tempPrice = value;
			}
			get {
				return tempPrice;
			}
		}

		string typeCode = "";
		public string TypeCode {
			set {
				typeCode = value;
			}
			get {
				return typeCode;
			}
		}

		float mdcCostSum = 0;
		public float MdcCostSum {
			set { mdcCostSum = value; }
			get { return mdcCostSum; }
		}

		/// <summary>
		/// Validated follows only a Validating that was not cancelled, so the host is notified only
		/// after MdcSum has been recomputed.
		/// </summary>
		private void txtCount_Validated(object sender, EventArgs e) {
			if(this.MdcValidated != null)
				this.MdcValidated(sender, e);
		}

		/// <summary>
		/// Recomputes the subtotal once a count is entered. The check on txtDay.ReadOnly skips the
		/// work in view mode, and rows with no item name are not priced.
		/// </summary>
		private void txtCount_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			try {
				if(this.txtDay.ReadOnly) return;
				if(!string.IsNullOrEmpty(this.NameItem)) {
					string cnt = this.txtCount.Text;
					// An empty count is taken as 1 and written back to the box.
					if(string.IsNullOrEmpty(cnt)) cnt = "1";
					float curCount = float.Parse(cnt);
					// Writing back the parsed value normalises the text, so "02.50" becomes "2.5".
					this.txtCount.Text = Convert.ToString(curCount);
					int ds = Convert.ToInt32(this.txtDay.Text);
					// Example: count 3, OutPrice 1.25 and day "2" give MdcSum 7.5. A day that is
					// empty or fractional makes Convert.ToInt32 throw, and that lands in the
					// catch.
					this.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(curCount * this.OutPrice * ds), 3)); //计算小计
					err.SetError(txtCount, "");
				}
			} catch {
				// Cancelling keeps focus in the count box and suppresses Validated, so
				// MdcValidated is not raised for bad input.
				err.SetError(txtCount, "输入的数据错误！");
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 绑定描述字典信息
		/// </summary>
		/// <returns></returns>
		private BindItem[] GetBaseInfoXW() {
			// Usage terms come from the base-info lookup with 'Z' and "XW" and the code typed in
			// txtXWChsCode, as Code/Name pairs.
			DataTable dt = this.baseInfoBLL.GetBaseInfos('Z', "XW", this.txtXWChsCode.Text);
			BindItem[] binds = new BindItem[dt.Rows.Count];
			for(int i = 0; i < dt.Rows.Count; i++) {
				DataRow row = dt.Rows[i];
				binds[i] = new BindItem();
				binds[i].Value = row["Code"].ToString();
				binds[i].Name = row["Name"].ToString();
			}
			return binds;
		}

		/// <summary>
		/// 将选择的项目追加到用法中
		/// </summary>
		/// <param name="name">项目名称</param>
		/// <returns></returns>
		private bool ShowDataXW(string name) {
			// Appends a picked term to the usage text with a comma: "A" followed by "B" gives
			// "A,B". It returns false only for an empty name.
			if(string.IsNullOrEmpty(name)) return false;
			if(string.IsNullOrEmpty(this.UseWay)) {
				this.UseWay = name;
			} else {
				this.UseWay = this.UseWay + "," + name;
			}
			return true;
		}

		#region 事件
		/// <summary>
		/// 输入拼音自动查询
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtXWChsCode_KeyDown(object sender, KeyEventArgs e) {
			// Mirrors the item search for usage terms. Enter on an empty code leaves the row for
			// the host's enter target, and Left goes back to txtDay.
			try {
				if(e.KeyCode == Keys.Return) {
					if(string.IsNullOrEmpty(txtXWChsCode.Text)) {
						if(FoucEnterContrl != null) {
							FoucEnterContrl.Focus();
						}
						return;
					}
					this.oneTime = false;
					this.cboXW.Items.Clear();
					this.cboXW.Items.AddRange(this.GetBaseInfoXW());
					this.cboXW.ValueMember = "Value";
					this.cboXW.DisplayMember = "Name";
					this.cboXW.SelectedItem = null;
					if(this.cboXW.Items.Count == 0) {
						this.cboXW.Items.Clear();
						this.cboXW.Items.Add(ITEM_DEFAULT);
					} else {
						this.cboXW.DropDownHeight = 120;
						this.cboXW.DroppedDown = true;
						Cursor = Cursors.Default;
					}
				}
				if(e.KeyCode == Keys.Down) {
					if(!string.IsNullOrEmpty(this.txtXWChsCode.Text)) {
						if(!this.cboXW.DroppedDown) this.cboXW.DroppedDown = true;
						if(this.cboXW.Items.Count > 0) this.cboXW.SelectedIndex = 0;
						this.cboXW.Focus();
					} else {
						if(FoucDownContrl != null) FoucDownContrl.Focus();
					}
				}
				if(e.KeyCode == Keys.Up) {
					if(FoucUpContrl != null) {
						FoucUpContrl.Focus();
					}
				}
				if(e.KeyCode == Keys.Left) {
					this.txtDay.Focus();
				}
			} catch(Exception ex) {
				MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Commits a usage term picked with the mouse once the list closes, then returns focus to
		/// the usage code box so several terms can be added in a row.
		/// </summary>
		private void cboXW_SelectedIndexChanged(object sender, EventArgs e) {
			BindItem bind = this.cboXW.SelectedItem as BindItem;
			if(bind != null) {
				if(!this.cboXW.DroppedDown) {
					if(MdcEntering != null) {
						CancelEventArgs ce = new CancelEventArgs();
						ce.Cancel = false;
						if(ce.Cancel) {
							return;
						}
					}
					bool show = this.ShowDataXW(bind.Name);
					this.cboXW.DataSource = null;
					this.cboXW.Items.Clear();
					this.cboXW.Items.Add(ITEM_DEFAULT);
					this.txtXWChsCode.Text = "";
					if(show) {
						this.txtXWChsCode.Focus();
					} else {
						this.cboXW.Focus();
					}
				}
			}
		}

		/// <summary>
		/// Enter appends the highlighted term and returns to the usage code box; the other keys
		/// behave as in cboChsCode_KeyDown.
		/// </summary>
		private void cboXW_KeyDown(object sender, KeyEventArgs e) {
			try {
				if(e.KeyCode == Keys.Return) {
					BindItem bind = this.cboXW.SelectedItem as BindItem;
					if(bind != null) {
						if(MdcEntering != null) {
							CancelEventArgs ce = new CancelEventArgs();
							ce.Cancel = false;
							if(ce.Cancel) {
								this.txtXWChsCode.Text = "";
								return;
							}
						}
						bool show = this.ShowDataXW(bind.Name);
						this.cboXW.DataSource = null;
						this.cboXW.Items.Clear();
						this.cboXW.Items.Add(ITEM_DEFAULT);
						this.txtXWChsCode.Text = "";
						this.txtXWChsCode.Focus();
					} else {
						this.txtXWChsCode.Focus();
					}
				}
				if(e.KeyCode == Keys.Up) {
					if(!this.cboXW.DroppedDown) {
						this.txtXWChsCode.SelectionStart = this.txtXWChsCode.Text.Length;
						this.txtXWChsCode.Focus();
					}
				}
				if(e.KeyCode == Keys.Left | e.KeyCode == Keys.Right) {
					if(!this.cboXW.DroppedDown) {
						this.txtXWChsCode.SelectionStart = this.txtXWChsCode.Text.Length;
						this.txtXWChsCode.Focus();
					}
				}
				if(e.KeyCode == Keys.Back | e.KeyCode == Keys.Escape | e.KeyCode == Keys.Delete) {
					this.txtXWChsCode.Focus();
				}
			} catch(Exception ex) {
				MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		/// <summary>
		/// Enter or Right moves on to the usage code box; Left goes back to txtCount.
		/// </summary>
		private void txtDay_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				this.txtXWChsCode.Focus();
			}
			if(e.KeyCode == Keys.Left) {
				this.txtCount.Focus();
			}
			if(e.KeyCode == Keys.Right) {
				this.txtXWChsCode.Focus();
			}
		}


		private void txtXWChsCode_KeyPress(object sender, KeyPressEventArgs e) {
		}


		/// <summary>
		/// Uses the same filter as txtCount_KeyPress, so a '.' can be typed here even though
		/// txtDay_Validating parses whole days only.
		/// </summary>
		private void txtDay_KeyPress(object sender, KeyPressEventArgs e) {
			if(e.KeyChar == '\b') { //退格
			} else if(e.KeyChar == '.') {
				string keyword = txtDay.Text;
				if(keyword.IndexOf('.') >= 0) {
					e.Handled = true;
				}
			} else if(e.KeyChar < '0' | e.KeyChar > '9') {
				e.Handled = true;
			}
		}

		/// <summary>
		/// Applies the same decimal tidying as txtCount_Leave, for example ".5" becomes "0.5".
		/// </summary>
		private void txtDay_Leave(object sender, EventArgs e) {
			int keylen = txtDay.Text.Length;
			if(keylen > 0) {
				if(txtDay.Text.IndexOf('.') == 0) {
					txtDay.Text = "0" + txtDay.Text;
					keylen = txtDay.Text.Length;
				}
				if(txtDay.Text.IndexOf('.') == keylen - 1) {
					txtDay.Text = txtDay.Text.Substring(0, keylen - 1);
				}
			}
		}

		/// <summary>
		/// Recomputes the subtotal when the day count changes, using the same formula as
		/// txtCount_Validating.
		/// </summary>
		private void txtDay_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			try {
				if(this.txtDay.ReadOnly) return;
				if(!string.IsNullOrEmpty(this.NameItem)) {
					string day = this.txtDay.Text;
					// An empty day counts as 1 for the subtotal, but the box is left empty.
					if(string.IsNullOrEmpty(day)) day = "1";
					int days = int.Parse(day);
					// An empty or invalid count makes float.Parse throw, which marks txtDay and
					// cancels validation.
					float count = float.Parse(txtCount.Text);
					this.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(days * this.OutPrice * count), 3));//计算小计
					err.SetError(txtDay, "");
				}
			} catch {
				err.SetError(txtDay, "输入的数据错误！");
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Raised only after a successful day validation, like txtCount_Validated.
		/// </summary>
		private void txtDay_Validated(object sender, EventArgs e) {
			if(this.MdcValidated != null)
				this.MdcValidated(sender, e);
		}

		private System.ComponentModel.IContainer components = null;
		BLL.MdcRoomBLL mdcRoomBLL = new BLL.MdcRoomBLL();

		/// <summary>
		/// Every row creates its own lookup service instances; FindMdcByChsCode, ShowDataItem and
		/// the searches call them.
		/// </summary>
		Facade.MainFCD mainFCD = new Facade.MainFCD();
		BLL.BaseInfoBLL baseInfoBLL = new BLL.BaseInfoBLL();

		private bool oneTime = false;

		/// <summary>
		/// These fields back the Fouc…Contrl properties and stay null until the host assigns them.
		/// </summary>
		private Control enterFoucCtrl = null;
		private Control upFoucCtrl = null;
		private Control downFoucCtrl = null;
		private Control rightFoucCtrl = null;
		private Control leftFoucCtrl = null;
	}
}
