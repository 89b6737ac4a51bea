/*
 * Runs one prescription panel: nine fixed drug rows found by name inside pnlRP, patient and header
 * fields, a pack count, and a second tab of grouped injection sheets. Data comes in through
 * OpenPrescription, ShowData, ShowFormuleaData, AddRowData or the pinyin patient search, which
 * fill the rows and then recompute totals with SumPrescription. Data goes out through
 * ToUIPrescription into Save (local business objects) or Save_BRIMETEC (the G-prefixed ones), and
 * both assign patient and prescription IDs on first save. Config.IsConnectBRIMETEC,
 * CurrentPatient.IsServer and the static PayWay decide which tables are read and whether prices
 * come from stock. MdcPrescriptionModeState, set by ModeEditMdc and ModeViewMdc, makes the entry
 * methods return early in view mode, and lblID and lblPatientID carry the current prescription and
 * patient IDs between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// Keeps no drug list of its own. Every line value lives on the nine MdcPrescriptionRow
    /// controls and every header value lives in the text boxes and labels, so any save, total or
    /// conversion must read those controls back.
    /// </summary>
    public class MdcPrescriptionView : System.Windows.Forms.UserControl
    {
        #region 私有变量
        /// <summary>显示数据行数及工作模式</summary>
        public int MdcAmount = 3;//初始行为3行
        /// <summary>配方明细业务逻辑</summary>
        NormeTra.RHPS.BLL.FormulaeMdcDetailBLL formulaeMdcDetailBLL = new NormeTra.RHPS.BLL.FormulaeMdcDetailBLL();
        /// <summary>处方工作模式 Edit|View</summary>
        public ModeState MdcPrescriptionModeState = ModeState.Edit;
        /// <summary>操作整个业务逻辑</summary>
        NormeTra.RHPS.Facade.MainFCD mainFCD = new NormeTra.RHPS.Facade.MainFCD();
        /// <summary>通过病人ID和扩展数据更新对应扩展数据</summary>
        NormeTra.RHPS.BLL.GPrescriptionInfoBLL gPrescriptionInfoBLL = new NormeTra.RHPS.BLL.GPrescriptionInfoBLL();
        /// <summary>通过病人ID和扩展数据更新对应基础数据</summary>
        NormeTra.RHPS.BLL.PrescriptionInfoBLL prescriptionInfoBLL = new NormeTra.RHPS.BLL.PrescriptionInfoBLL();
        /// <summary>通过病人ID和扩展数据更新对应扩展数据</summary>
        NormeTra.RHPS.BLL.GPatientInfoBLL gPatientInfoBLL = new NormeTra.RHPS.BLL.GPatientInfoBLL();
        /// <summary>通过病人ID和扩展数据更新对应基础数据</summary>
        NormeTra.RHPS.BLL.PatientInfoBLL patientInfoBLL = new NormeTra.RHPS.BLL.PatientInfoBLL();
        /// <summary>选药农药库数据业务逻辑</summary>
        NormeTra.RHPS.BLL.MdcRoomBLL mdcRoomBLL = new NormeTra.RHPS.BLL.MdcRoomBLL();
        /// <summary>查询得到民族配伍</summary>
        NormeTra.RHPS.BLL.BaseInfoBLL baseInfoBLL = new NormeTra.RHPS.BLL.BaseInfoBLL();

        /// <summary>是否病案首页</summary>
        public bool IsMedicalRecord_PRO = false;
        /// <summary>默认开方医师</summary>
        public string PrescriptionDoctor_PRO = "";
        /// <summary>科别</summary>
        public string SubjectType_PRO = "";
        /// <summary>默认开具处方类型</summary>
        public string MoubleMdc_PRO = "";
        /// <summary>默认注射单类型</summary>
        public string MoubleInjection_PRO = "";
        /// <summary>默认开具处方类型</summary>
        public string CurrentMoubleMdc = "";
        /// <summary>默认注射单类型</summary>
        public string CurrentMoubleInjection = "";

        /// <summary>延长天数</summary>
        public int EffectDay = 3;
        /// <summary>
        /// Placeholder put back into cboMdcChsCode after every search reset and when a search finds
        /// nothing.
        /// </summary>
        private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";
        /// <summary>
        /// Tooltip for a named row with no RelationID; it is shown only in connected mode.
        /// </summary>
        private const string NO_RELATION = "未与库房药品关联，或库房没有该药品！";
        #endregion

        #region 属性
        /// <summary>
        /// 注射单工作模式
        /// </summary>
        public ModeState MdcGroupModeState
        {
            get
            {
                // Read-only pass-through. The group list keeps its own mode, which ModeViewMdc,
                // ModeEditMdc and the tab handler change.
                return this.injectionGroupList1.GroupModeState;
            }
        }

        /// <summary>
        /// 注射单分组字符类型
        /// </summary>
        public string InjectionGroupCharType
        {
            get
            {
                // The value is stored on injectionGroupList1, not on this control.
                return this.injectionGroupList1.GroupCharType;
            }
            set
            {
                // Writes straight through to the group list.
                this.injectionGroupList1.GroupCharType = value;
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 初始化组件
        /// </summary>
        public MdcPrescriptionView()
        {
            // Must come first, since every control used below, including numPackCount, is created
            // there.
            InitializeComponent();
            //开启双重缓冲 减少闪烁
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // InitializeComponent has already set 1 with a minimum of 1, so this leaves the value
            // unchanged and raises no ValueChanged.
            numPackCount.Value = 1;
        }
        /// <summary>
        /// Wired to injectionGroupList1.MdcValidated; injection totals are refreshed only in
        /// connected mode.
        /// </summary>
        void Mdc_Validated(object sender, EventArgs e)
        {
            if (Config.IsConnectBRIMETEC)
            {
                SumInjectionGroup();
            }
        }
        /// <summary>
        /// 添加一行的医疗医药的文本和枚举数据
        /// </summary>
        /// <param name="barCode"></param>
        public void AddRowData(string barCode)
        {
            // Adds a drug by barcode. A row that already holds the barcode gets its count raised
            // by one; otherwise the first empty row is filled from stock, in connected mode only,
            // and priced. Totals are then recomputed, and nothing happens in view mode or while
            // the control is disabled.
            if (this.MdcPrescriptionModeState == ModeState.View)
            { return; }

            //获取处方行
            if (!this.Enabled)
            { return; }
            // Totals are zeroed first; when not connected nothing recomputes them afterwards, so
            // they stay 0.00.
            this.txtSum.Text = "0.00";
            this.lblCost.Text = "0.00";
            // Ends true only when the last row visited was a filled row without this barcode. With
            // all nine rows named and none matching it ends true and the warning appears; a
            // matched or newly filled row sets it false and stops the loop.
            bool isMdcNull = false;
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                // Rows are found by the names mdcPrescriptionRow1 to mdcPrescriptionRow9 inside
                // pnlRP, so renaming a row or moving it out of that panel makes the lookup return
                // null.
                MdcPrescriptionRow uiMdcRow = this.pnlRP.Controls[rowName] as MdcPrescriptionRow;
                if (!string.IsNullOrEmpty(uiMdcRow.ID) && uiMdcRow.ID == barCode)
                {
                    // A repeated scan adds one to the count, so 2 becomes 3, and the line totals
                    // follow; a count text such as 1.5 is not an integer and Convert.ToInt32 throws.
                    uiMdcRow.Count = (Convert.ToInt32(uiMdcRow.Count) + 1).ToString();
                    uiMdcRow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(uiMdcRow.Count) * uiMdcRow.OutPrice), 3));
                    uiMdcRow.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(uiMdcRow.Count) * uiMdcRow.InPrice), 3));
                    isMdcNull = false;
                    break;
                }
                //如果当前选药盘未赋数值 加入以前输入
                if (string.IsNullOrEmpty(uiMdcRow.NameMdc) && Config.IsConnectBRIMETEC)
                {
                    // An empty row takes the drug only if stock has it. If GetSell returns no rows
                    // the loop goes on, and the next empty row repeats the same lookup.
                    DataTable dt = this.mdcRoomBLL.GetSell(barCode);
                    if (dt.Rows.Count > 0)
                    {
                        DataRow msr = dt.Rows[0];
                        uiMdcRow.NameMdc = msr["Name"].ToString();
                        uiMdcRow.Count = "1";
                        uiMdcRow.Unit = msr["Unit"].ToString();
                        uiMdcRow.UseWay = msr["UseWay"].ToString();
                        uiMdcRow.RelationID = msr["BarCode"].ToString();
                        // ID and RelationID both become the stock barcode. The duplicate check
                        // compares ID, and SumPrescription treats a non-empty RelationID as linked
                        // to stock.
                        uiMdcRow.ID = uiMdcRow.RelationID;
                        uiMdcRow.Standards = msr["Standards"].ToString();
                        uiMdcRow.UnitCode = msr["UnitCode"].ToString();
                        uiMdcRow.InPrice = float.Parse(msr["InPrice"].ToString());
                        uiMdcRow.OutPrice = float.Parse(msr["OutPrice"].ToString());
                        // TempPrice keeps the stock sale price so that a non-insurance pay way can
                        // restore it after YBPrice has replaced OutPrice.
                        uiMdcRow.TempPrice = float.Parse(msr["OutPrice"].ToString());
                        uiMdcRow.InStorageDate = Convert.ToDateTime(msr["InStorageDate"]);
                        uiMdcRow.PriceCode = msr["PriceCode"].ToString();
                        uiMdcRow.CurCount = float.Parse(msr["Count"].ToString());
                        float count = float.Parse(uiMdcRow.Count);

                        // With the 医保卡 pay way, OutPrice becomes YBPrice only when YBPrice is
                        // positive, otherwise the stock price stays. Any other pay way resets
                        // OutPrice to TempPrice. YBPrice is not looked up here, so the row's
                        // current value is used.
                        if (PayWay == "医保卡")
                        {
                            if (uiMdcRow.YBPrice > 0)
                            {
                                uiMdcRow.OutPrice = uiMdcRow.YBPrice;
                            }
                        }
                        else
                        {
                            uiMdcRow.OutPrice = uiMdcRow.TempPrice;
                        }
                        uiMdcRow.MedicalInsuranceID = msr["MedicalInsuranceID"].ToString();
                        // Line totals are rounded to three decimals: count 2 at an out-price of
                        // 1.2345 gives 2.469, and at an in-price of 1.1 the cost gives 2.2.
                        uiMdcRow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * uiMdcRow.OutPrice), 3));
                        uiMdcRow.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * uiMdcRow.InPrice), 3));
                        uiMdcRow.NameDefault();
                        isMdcNull = false;
                        break;
                    }
                }
                else
                {
                    isMdcNull = true;
                }
            }
            if (Config.IsConnectBRIMETEC)
            {
                if (isMdcNull)
                {
                    // Appears after the loop when no row was matched or filled and the last row
                    // visited was occupied.
                    MessageBox.Show("单处方药品数量已满，要添加完整，需另开处方。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Recomputes both totals from the rows, including the new or raised line,
                // multiplied by the pack count.
                this.SumPrescription();
            }

        }
        /// <summary>
        /// 显示配方数据
        /// </summary>
        /// <param name="node">配方节点</param>
        public void ShowFormuleaData(TreeNode node)
        {
            // Loads a formula tree node into the rows and replaces all nine. Rows past the
            // formula's line count are cleared, and the others take the formula's stored values,
            // then stock values in connected mode.
            if (node == null)
            { return; }

            if (this.MdcPrescriptionModeState == ModeState.View)
            { return; }

            //获取处方行
            if (!this.Enabled)
            { return; }

            // Only nodes whose Name contains FJ are treated as formulas; any other node leaves the
            // rows as they are.
            if (node.Name.IndexOf("FJ") == -1) return;

            string formulaeNo = node.Tag as string;
            // An empty Tag leaves formula 0; a non-numeric Tag makes int.Parse throw before any
            // row changes.
            int formula = 0;//的确有可能是错误的处方
            if (!string.IsNullOrEmpty(formulaeNo))
            {
                formula = int.Parse(formulaeNo);
            }
            this.txtSum.Text = "0.00";
            this.lblCost.Text = "0.00";
            DataTable FormulaeMdcDetailTable = formulaeMdcDetailBLL.GetFormulaeMdcDetail(formula);
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = this.pnlRP.Controls[rowName] as MdcPrescriptionRow;
                // A 3-line formula, for example, fills rows 1 to 3 and clears rows 4 to 9.
                if (i > FormulaeMdcDetailTable.Rows.Count)
                {
                    uiMdcRow.ClearText();
                }
                if (i <= FormulaeMdcDetailTable.Rows.Count)
                {
                    // Row i takes data row i-1, so the formula's order is kept on screen.
                    DataRow msr = FormulaeMdcDetailTable.Rows[i - 1];
                    uiMdcRow.NameMdc = msr["Name"].ToString();
                    uiMdcRow.Count = msr["Count"].ToString();
                    uiMdcRow.Unit = msr["Unit"].ToString();
                    uiMdcRow.UseWay = msr["UseWay"].ToString();
                    uiMdcRow.SkinTest = msr["SkinTest"].ToString();
                    uiMdcRow.RelationID = msr["RelationID"].ToString();
                    uiMdcRow.ID = uiMdcRow.RelationID;
                    uiMdcRow.Standards = msr["Standards"].ToString();
                    if (Config.IsConnectBRIMETEC)
                    {
                        // Stock overrides the formula's name, spec and unit and supplies the
                        // prices, while SkinTest and UseWay keep the formula values. If the drug
                        // is not in stock, the row shows only the formula text set above.
                        DataTable dt = this.mdcRoomBLL.GetSell(uiMdcRow.RelationID);
                        if (dt.Rows.Count > 0)
                        {
                            DataRow msr2 = dt.Rows[0];
                            uiMdcRow.NameMdc = msr2["Name"].ToString();
                            uiMdcRow.Standards = msr2["Standards"].ToString();
                            uiMdcRow.RelationID = msr2["BarCode"].ToString();
                            uiMdcRow.Unit = msr2["Unit"].ToString();
                            uiMdcRow.UnitCode = msr2["UnitCode"].ToString();
                            uiMdcRow.InPrice = float.Parse(msr2["InPrice"].ToString());
                            uiMdcRow.OutPrice = float.Parse(msr2["OutPrice"].ToString());
                            uiMdcRow.TempPrice = float.Parse(msr2["OutPrice"].ToString());
                            uiMdcRow.InStorageDate = Convert.ToDateTime(msr2["InStorageDate"]);
                            uiMdcRow.PriceCode = msr2["PriceCode"].ToString();
                            uiMdcRow.CurCount = float.Parse(msr2["Count"].ToString());
                            // The count comes from the formula's Count text; a non-numeric value
                            // makes float.Parse throw.
                            float count = float.Parse(uiMdcRow.Count);
                            if (PayWay == "医保卡")
                            {
                                if (uiMdcRow.YBPrice > 0)
                                {
                                    uiMdcRow.OutPrice = uiMdcRow.YBPrice;
                                }
                            }
                            else
                            {
                                uiMdcRow.OutPrice = uiMdcRow.TempPrice;
                            }

                            uiMdcRow.MedicalInsuranceID = msr2["MedicalInsuranceID"].ToString();
                            uiMdcRow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * uiMdcRow.OutPrice), 3));
                            uiMdcRow.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * uiMdcRow.InPrice), 3));
                            uiMdcRow.NameDefault();
                        }
                    }
                }
            }
            // Totals are recomputed only in connected mode, where prices were loaded.
            if (Config.IsConnectBRIMETEC)
            {
                this.SumPrescription();
            }
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="prescrip">处方数据</param>
        public void Save(NormeTra.RHPS.Model.Prescription prescrip)
        {
            // Convenience overload. The empty patientID lets Save generate a new patient ID when
            // lblPatientID holds none.
            Save(prescrip, "");
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitLoad()
        {
            // Rebuilds the nation list with 汉族 as its fixed first entry followed by the base-info
            // names. Init does the same, so either call resets the list.
            string[] strNations = Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('C', "MZ"), "Name");
            this.cboNation.Items.Clear();
            this.cboNation.Items.Add("汉族");
            this.cboNation.Items.AddRange(strNations);
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        public void Init()
        {
            // Shows the pinyin patient search only for logins whose LoginDBType contains
            // HisComputers and outside medical-record mode. Other logins always hide it, and a
            // HisComputers login in medical-record mode leaves its visibility unchanged.
            if (NormeTra.RHPS.Facade.UserLogin.LoginDBType.IndexOf("HisComputers") > -1)
            {
                if (!IsMedicalRecord_PRO)
                {
                    lblMdcChsCodeMsg.Visible = true;
                    txtMdcChsCode.Visible = true;
                    cboMdcChsCode.Visible = true;
                }
            }
            else
            {
                lblMdcChsCodeMsg.Visible = false;
                txtMdcChsCode.Visible = false;
                cboMdcChsCode.Visible = false;
            }
            string[] strNations = Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('C', "MZ"), "Name");
            this.cboNation.Items.Clear();
            this.cboNation.Items.Add("汉族");
            this.cboNation.Items.AddRange(strNations);

            // The pager is told the mode before the handler is attached and before any page is
            // opened.
            this.pagePrescription1.IsMedicalRecord = IsMedicalRecord_PRO;
            // Each call adds another subscription, so Init should run once per control; a second
            // call would make one page open load the prescription twice.
            this.pagePrescription1.OpenPage += new PagePrescription.OpenPageHandler(PagePrescription_OpenPage);
        }
        /// <summary>
        /// 显示科别
        /// </summary>
        /// <param name="sujectRoot"></param>
        public void RefreshNode(TreeNode sujectRoot)
        {
            // The node is not read; the call only blanks the subject box.
            this.cboSubject.Text = "";
        }
        void PagePrescription_OpenPage(string id)
        {
            // Pager callback. It loads the chosen prescription, then, only if OpenedPage has
            // subscribers, raises it and resets the type combo to the default for the visible tab.
            this.OpenPrescription(id);
            if (this.OpenedPage != null)
            {
                this.OpenedPage(id);
                if (this.tbcRP.SelectedIndex == 0)
                {
                    this.cboPrescriptionType.Text = MoubleMdc_PRO;
                }
                else
                {
                    this.cboPrescriptionType.Text = MoubleInjection_PRO;
                }

            }
        }

        /// <summary>
        /// 单独保存注射单信息
        /// </summary>
        public int SaveInjection()
        {
            // A positive count from the group list's save hides the generate-injection button; the
            // count is returned unchanged either way.
            int iRet = this.injectionGroupList1.Save();
            if (iRet > 0)
            {
                this.btnInjection.Visible = false;
            }
            return iRet;
        }

        /// <summary>
        /// 界面数据是否与当前病人相同
        /// </summary>
        /// <returns>姓名与就诊日期一致时返回true</returns>
        public bool IsSameData()
        {
            // VisitDate is matched by substring against the picker's date in yyyy-MM-dd form, so a
            // VisitDate holding that text among other text still counts as the same visit.
            if (this.txtName.Text == NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PatientName
                && NormeTra.RHPS.Facade.UserLogin.CurrentPatient.VisitDate.IndexOf(this.dtpPrescriptionDate.Value.ToString("yyyy-MM-dd")) > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 保存处方信息
        /// </summary>
        /// <param name="prescrip">处方数据模型</param>
        public void Save_BRIMETEC(NormeTra.RHPS.Model.Prescription prescrip, out string patientID)
        {
            // patientID stays empty unless an existing patient is matched by person ID and name,
            // or a patient row is written below.
            patientID = "";
            // This local variable hides the field of the same name; both are separate instances of
            // the same class.
            NormeTra.RHPS.BLL.GPatientInfoBLL gPatientInfoBLL = new NormeTra.RHPS.BLL.GPatientInfoBLL();
            NormeTra.RHPS.Model.PatientInfoG patientInfo = ToPrescriptionPatientInfoG(prescrip);
            NormeTra.RHPS.Model.PrescriptionInfoG prescriptionInfo = ToPrescriptionPrescriptionInfoG(prescrip);
            NormeTra.RHPS.BLL.GPrescriptionInfoBLL gtable1 = new NormeTra.RHPS.BLL.GPrescriptionInfoBLL();
            NormeTra.RHPS.BLL.GPrescriptionMedicineBLL gtable2 = new NormeTra.RHPS.BLL.GPrescriptionMedicineBLL();

            //检查是否 存在人员 存在时检查姓名是否一致 存在且一致 以 这个ID更新 否则提示病人重复问题 是否创建 市保存已经存在的病人信息
            if (this.lblPatientID.Text.Equals("0") | string.IsNullOrEmpty(this.lblPatientID.Text))
            {
                if (!string.IsNullOrEmpty(patientInfo.PersonID))
                {
                    DataTable dtRepPtient = gPatientInfoBLL.GetPatientInfoByPID(patientInfo.PersonID);

                    //重复病人信息
                    if (dtRepPtient.Rows.Count > 0)
                    {
                        if (dtRepPtient.Rows[0]["Name"].ToString() == patientInfo.Name)
                        {
                            this.lblPatientID.Text = patientInfo.ID = dtRepPtient.Rows[0]["ID"].ToString();
                            patientID = patientInfo.ID;
                        }
                    }
                }
            }



            //事实资料提供
            if (this.lblPatientID.Text.Equals("0") | string.IsNullOrEmpty(this.lblPatientID.Text))
            {
                // Patient ID prefix: six date digits, a 0, then the user number padded to two
                // digits, or 00 when MdcUserID is negative. User 7 gives the date digits followed
                // by 007, and GetNewID completes the ID from that prefix.
                string postPatientID = DateTime.Now.ToString("yyMMdd") + "0";
                if (NormeTra.RHPS.Facade.UserLogin.MdcUserID > -1)
                {
                    postPatientID += NormeTra.RHPS.Facade.UserLogin.MdcUserID.ToString("00");
                }
                else
                {
                    postPatientID += "00";
                }
                NormeTra.RHPS.BLL.PatientInfoBLL bll = new NormeTra.RHPS.BLL.PatientInfoBLL();
                // The ID is taken from the local table first. If the server table already has it,
                // the server business object issues one instead.
                string pid = bll.GetNewID(postPatientID);
                if (gPatientInfoBLL.IsExistID(pid))
                {
                    pid = gPatientInfoBLL.GetNewID(postPatientID);
                }
                patientInfo.ID = patientID = pid;
                prescriptionInfo.PatientID = patientInfo.ID;
                gPatientInfoBLL.Insert(patientInfo);
            }
            else
            {
                patientInfo.ID = patientID = this.lblPatientID.Text;
                prescriptionInfo.PatientID = patientInfo.ID;
                // A label ID missing from the server table is inserted rather than updated, so a
                // patient known only locally is written to the server table.
                if (gPatientInfoBLL.IsExistID(patientID))
                {
                    gPatientInfoBLL.Update(patientInfo);
                }
                else
                {
                    gPatientInfoBLL.Insert(patientInfo);
                }
            }

            // An existing header is updated and its medicine rows are deleted, so the loop below
            // rewrites the whole list; a new header is inserted.
            if (gPrescriptionInfoBLL.GetPrescriptionInfoByID(prescriptionInfo.ID).Rows.Count > 0)
            {
                gPrescriptionInfoBLL.Update(prescriptionInfo);
                gtable2.Delete(prescriptionInfo.ID);
            }
            else
            {
                gPrescriptionInfoBLL.Insert(prescriptionInfo);
            }

            // Each Medicine item is changed in place: RelationID takes the drug ID and ID takes
            // the prescription ID, so later users of the same prescrip object see these values.
            foreach (NormeTra.RHPS.Model.Medicine item in prescrip.MedicineDetail)
            {

                item.RelationID = item.ID;
                item.ID = prescriptionInfo.ID;
                int iRet = gtable2.Insert(item);
                if (iRet < 1)
                {
                    System.Threading.Thread.Sleep(100);
                    if (gtable2.Insert(item) < 1)
                        throw new Exception("处方药品保存失败：" + item.DrugName);
                }
            }
        }
        /// <summary>
        /// 保存处方信息
        /// </summary>
        /// <param name="prescrip">处方数据模型</param>
        public void Save(NormeTra.RHPS.Model.Prescription prescrip, string patientID)
        {

            // Writes to the local tables. CurrentMoubleMdc, CurrentMoubleInjection and the current
            // patient's VisitDate change before anything is stored, so they are already updated if
            // a later step throws.
            NormeTra.RHPS.Model.PatientInfo patientInfo = ToPrescriptionPatientInfo(prescrip);
            NormeTra.RHPS.Model.PrescriptionInfo prescriptionInfo = ToPrescriptionPrescriptionInfo(prescrip);

            CurrentMoubleMdc = prescriptionInfo.PrescriptionType;
            CurrentMoubleInjection = prescriptionInfo.InjectionType;
            NormeTra.RHPS.Facade.UserLogin.CurrentPatient.VisitDate = prescriptionInfo.PrescriptionDate.ToString("yyyy-MM-dd");
            // With no bound patient, a non-empty patientID other than 0 is used as given;
            // otherwise a new ID is built from the same date-and-user prefix as in Save_BRIMETEC.
            // Either way the patient row is inserted.
            if (this.lblPatientID.Text.Equals("0") | string.IsNullOrEmpty(this.lblPatientID.Text))
            {
                if (string.IsNullOrEmpty(patientID) || patientID == "0")
                {
                    string postPatientID = DateTime.Now.ToString("yyMMdd") + "0";
                    if (NormeTra.RHPS.Facade.UserLogin.MdcUserID > -1)
                    {
                        postPatientID = postPatientID + NormeTra.RHPS.Facade.UserLogin.MdcUserID.ToString("00");
                    }
                    else
                    {
                        postPatientID = postPatientID + "00";
                    }

                    patientInfo.ID = patientInfoBLL.GetNewID(postPatientID);
                }
                else
                {
                    patientInfo.ID = this.lblPatientID.Text;
                    // The second assignment replaces the first, so the ID used is the patientID
                    // argument.
                    patientInfo.ID = patientID;
                }
                prescriptionInfo.PatientID = patientInfo.ID;
                patientInfoBLL.Insert(patientInfo);
            }
            else
            {
                patientInfo.ID = this.lblPatientID.Text;
                // Updates when the local table already has the label's ID and inserts otherwise;
                // the header points at that ID in both cases.
                if (patientInfoBLL.IsExistPatientInfo(patientInfo.ID))// 检查 是存在 如果不存在 以上次添加的时间得到的编码 执行添加
                {
                    prescriptionInfo.PatientID = patientInfo.ID;
                    patientInfoBLL.Update(patientInfo); //存在 以当前编辑时间得到的编码更新
                }
                else
                {
                    prescriptionInfo.PatientID = patientInfo.ID;
                    patientInfoBLL.Insert(patientInfo);
                }
            }
            NormeTra.RHPS.BLL.PrescriptionMedicineBLL table2 = new NormeTra.RHPS.BLL.PrescriptionMedicineBLL();
            if (prescriptionInfoBLL.GetPrescriptionInfoByID(prescriptionInfo.ID).Rows.Count > 0)
            {
                prescriptionInfoBLL.Update(prescriptionInfo);
            }
            else
            {
                prescriptionInfoBLL.Insert(prescriptionInfo);
            }
            // The injection path is taken when the injection tab is open with no drug rows, or
            // when the prescription carries injection groups. ToUIPrescription fills InjectionList
            // on the injection tab or when there are no drug rows, so elsewhere a prescription with
            // drugs takes the drug path.
            if (((this.tbcRP.SelectedTab == this.tbpInjection)
                && prescrip.MedicineDetail.Count == 0)
                || prescrip.InjectionList.Count > 0)
            {
                // Only the injection groups are saved on this path, and the stored drug lines are
                // left as they are.
                this.SaveInjection();
                this.pagePrescription1.Open();
            }
            else
            {
                // Drug path: all stored lines for this ID are deleted and the current ones
                // inserted, so rows removed on screen disappear from the table.
                table2.Delete(prescriptionInfo.ID);
                foreach (NormeTra.RHPS.Model.Medicine medicine in prescrip.MedicineDetail)
                {
                    // A RelationID that is already filled, for instance by Save_BRIMETEC on the same
                    // object, is kept; a blank one takes the drug ID before ID is overwritten with
                    // the prescription ID.
                    if (string.IsNullOrEmpty(medicine.RelationID))
                    {
                        medicine.RelationID = medicine.ID;
                    }
                    medicine.ID = prescriptionInfo.ID;
                    table2.Insert(medicine);
                }
                // Outside medical-record mode the saved patient becomes the current patient, with
                // name, ID and visit date.
                if (!this.IsMedicalRecord_PRO)
                {
                    NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PatientName = patientInfo.Name;
                    NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PaientID = patientInfo.ID;
                    NormeTra.RHPS.Facade.UserLogin.CurrentPatient.VisitDate = prescriptionInfo.PrescriptionDate.ToString("yyyy-MM-dd");
                }
                this.pagePrescription1.Open();
                // Clears the new-prescription mark that btnAdd_Click puts on the button.
                this.btnAdd.Tag = null;
            }
        }
        /// <summary>
        /// 转换医疗医药数据为PrescriptionInfoG
        /// </summary>
        /// <param name="prescription"></param>
        /// <returns></returns>
        public NormeTra.RHPS.Model.PrescriptionInfoG ToPrescriptionPrescriptionInfoG(Model.Prescription prescription)
        {
            // Builds the server header. It takes the date straight from the picker, always sets
            // IsPrescribe false, and always uses the current patient's medical-record ID and type;
            // MedicalType must parse as an integer.
            NormeTra.RHPS.Model.PrescriptionInfoG prescriptionInfo = new NormeTra.RHPS.Model.PrescriptionInfoG();
            prescriptionInfo.AllocateDruggist = prescription.AllocateDruggist;
            prescriptionInfo.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
            prescriptionInfo.DruggistSender = prescription.DruggistSender;
            prescriptionInfo.FeesType = prescription.FeesType;
            prescriptionInfo.Formal = prescription.Formal;
            prescriptionInfo.MedicalRecordID = prescription.MedicalRecordID;
            prescriptionInfo.PrescribingDoctor = prescription.PrescribingDoctor;
            prescriptionInfo.PrescriptionDate = this.dtpPrescriptionDate.Value;
            prescriptionInfo.Recipes = Convert.ToInt32(this.numPackCount.Value);
            prescriptionInfo.Cost = prescription.Cost;
            // On the injection tab the combo shows the injection type, so the drug type comes from
            // CurrentMoubleMdc instead.
            if (this.tbcRP.SelectedTab == this.tbpInjection)
            {
                prescriptionInfo.PrescriptionType = CurrentMoubleMdc;
            }
            else
            {
                prescriptionInfo.PrescriptionType = cboPrescriptionType.Text;
            }

            prescriptionInfo.Remark = prescription.Remarks;
            prescriptionInfo.ReviewDoctor = prescription.ReviewDoctor;
            prescriptionInfo.ReviewDruggist = prescription.ReviewDruggist;
            prescriptionInfo.SubjectType = prescription.SubjectType;
            prescriptionInfo.ID = this.lblID.Text;
            prescriptionInfo.IsPrescribe = false;
            prescriptionInfo.MID = NormeTra.RHPS.Facade.UserLogin.CurrentPatient.MedicalRecordID;
            prescriptionInfo.RecordType = int.Parse(NormeTra.RHPS.Facade.UserLogin.CurrentPatient.MedicalType);
            // EffectiveCode takes whatever the effective-date control returns; ClearText and
            // ClearMedicine set that control with yyMMdd text.
            prescriptionInfo.EffectiveCode = effectiveDate.GetDate();

            return prescriptionInfo;
        }

        /// <summary>
        /// 转换医疗医药数据为PrescriptionInfo
        /// </summary>
        /// <param name="prescription"></param>
        /// <returns></returns>
        public NormeTra.RHPS.Model.PrescriptionInfo ToPrescriptionPrescriptionInfo(Model.Prescription prescription)
        {
            // Builds the local header. Unlike the server version it parses the prescription's date
            // text, sets IsPrescribe from BRIMETEC_DB.IsUserUpdate when connected, stores both type
            // fields, and picks MID and RecordType by medical-record mode.
            NormeTra.RHPS.Model.PrescriptionInfo prescriptionInfo = new NormeTra.RHPS.Model.PrescriptionInfo();
            prescriptionInfo.AllocateDruggist = prescription.AllocateDruggist;
            prescriptionInfo.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
            prescriptionInfo.DruggistSender = prescription.DruggistSender;
            prescriptionInfo.FeesType = prescription.FeesType;
            prescriptionInfo.Formal = prescription.Formal;
            prescriptionInfo.MedicalRecordID = prescription.MedicalRecordID;
            prescriptionInfo.PrescribingDoctor = prescription.PrescribingDoctor;
            // The date is parsed from the prescription's text, which ToUIPrescription writes in
            // the yyyy年MM月dd日 pattern.
            prescriptionInfo.PrescriptionDate = Convert.ToDateTime(prescription.PrescriptionDate);
            prescriptionInfo.Recipes = Convert.ToInt32(this.numPackCount.Value);
            // In connected mode IsPrescribe is the inverse of IsUserUpdate; otherwise the model's
            // own default stays.
            if (Config.IsConnectBRIMETEC)
            {
                prescriptionInfo.IsPrescribe = !BRIMETEC_DB.IsUserUpdate;
            }
            // The tab decides which combo value is which: on the injection tab the combo holds the
            // injection type and the drug type comes from CurrentMoubleMdc, and on the drug tab it
            // is the other way round.
            if (this.tbcRP.SelectedTab == this.tbpInjection)
            {
                prescriptionInfo.PrescriptionType = CurrentMoubleMdc;
                prescriptionInfo.InjectionType = cboPrescriptionType.Text;
            }
            else
            {
                prescriptionInfo.PrescriptionType = cboPrescriptionType.Text;
                prescriptionInfo.InjectionType = CurrentMoubleInjection;
            }
            prescriptionInfo.Cost = prescription.Cost;
            prescriptionInfo.Recipes = Convert.ToInt32(this.numPackCount.Value);
            prescriptionInfo.Remark = prescription.Remarks;
            prescriptionInfo.ReviewDoctor = prescription.ReviewDoctor;
            prescriptionInfo.ReviewDruggist = prescription.ReviewDruggist;
            prescriptionInfo.SubjectType = prescription.SubjectType;
            prescriptionInfo.ID = this.lblID.Text;
            prescriptionInfo.EffectiveCode = this.effectiveDate.GetDate();
            // Medical-record mode links the header to the current medical record and its parsed
            // type. Otherwise RecordType is 0 and MID holds the current patient ID.
            if (IsMedicalRecord_PRO)
            {
                prescriptionInfo.RecordType = int.Parse(NormeTra.RHPS.Facade.UserLogin.CurrentPatient.MedicalType);
                prescriptionInfo.MID = NormeTra.RHPS.Facade.UserLogin.CurrentPatient.MedicalRecordID;
            }
            else
            {
                prescriptionInfo.RecordType = 0;
                prescriptionInfo.MID = NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PaientID;
            }


            return prescriptionInfo;
        }

        /// <summary>
        /// 转换医疗医药数据为PatientInfoG患者对象
        /// </summary>
        /// <param name="prescription">整体医疗医药数据</param>
        /// <returns>患者对象模型</returns>
        public NormeTra.RHPS.Model.PatientInfoG ToPrescriptionPatientInfoG(Model.Prescription prescription)
        {
            // An empty age or weight becomes 0, and other text goes through float.Parse, so 3.5
            // parses and letters throw. Sex is true only for exact 男, so 女 and a blank both give
            // false.
            NormeTra.RHPS.Model.PatientInfoG patientInfo = new NormeTra.RHPS.Model.PatientInfoG();
            patientInfo.Address = prescription.Address;

            if (string.IsNullOrEmpty(this.txtAge.Text))
            {
                patientInfo.Age = 0;
            }
            else
            {
                patientInfo.Age = float.Parse(this.txtAge.Text);
            }

            patientInfo.AgeUnit = this.cboAgeUnit.Text;
            patientInfo.LoginDate = DateTime.Now.Date;
            patientInfo.Name = prescription.Name;
            patientInfo.PersonID = prescription.PersonID;
            patientInfo.HealthyID = prescription.HealthyID;
            patientInfo.Nation = prescription.Nation;
            patientInfo.Sex = false;
            patientInfo.Telephone = prescription.Telephone;
            // Pinyin code of the name, which makes the patient findable through the pinyin search.
            patientInfo.ChsCode = Tool.ToChsCode(prescription.Name);
            if (prescription.Sex.Equals("男"))
            {
                patientInfo.Sex = true;
            }
            if (string.IsNullOrEmpty(prescription.Weight))
            {
                patientInfo.Weight = 0;
            }
            else
            {
                patientInfo.Weight = float.Parse(prescription.Weight);
            }
            // New and updated server patients get State 11. IsBRIMETECPrescribeState handles states
            // up to 11 one way and state 12 another.
            patientInfo.State = 11;
            return patientInfo;
        }

        /// <summary>
        /// 转换医疗医药数据为PatientInfo患者对象
        /// </summary>
        /// <param name="prescription">整体医疗医药数据</param>
        /// <returns>患者对象模型</returns>
        public NormeTra.RHPS.Model.PatientInfo ToPrescriptionPatientInfo(Model.Prescription prescription)
        {
            // Same mapping as the server version, without the pinyin code and without setting
            // State.
            NormeTra.RHPS.Model.PatientInfo patientInfo = new NormeTra.RHPS.Model.PatientInfo();
            patientInfo.Address = prescription.Address;

            if (string.IsNullOrEmpty(this.txtAge.Text))
            {
                patientInfo.Age = 0;
            }
            else
            {
                patientInfo.Age = float.Parse(this.txtAge.Text);
            }
            patientInfo.AgeUnit = this.cboAgeUnit.Text;
            patientInfo.LoginDate = DateTime.Now.Date;
            patientInfo.Name = prescription.Name;
            patientInfo.Nation = prescription.Nation;
            patientInfo.PersonID = prescription.PersonID;
            patientInfo.HealthyID = prescription.HealthyID;
            patientInfo.Sex = false;
            patientInfo.Telephone = prescription.Telephone;
            if (prescription.Sex.Equals("男"))
            {
                patientInfo.Sex = true;
            }
            if (string.IsNullOrEmpty(prescription.Weight))
            {
                patientInfo.Weight = 0;
            }
            else
            {
                patientInfo.Weight = float.Parse(prescription.Weight);
            }
            return patientInfo;
        }


        /// <summary>
        /// 得到医疗医药数据
        /// </summary>
        /// <returns></returns>
        public Model.Prescription ToUIPrescription()
        {
            // Reads the whole form into a Prescription model. The drug rows are collected in row
            // order, injection groups are collected on the injection tab or when no drug row
            // qualifies, and the type combo is reset as a side effect.
            Model.Prescription prescription = new Model.Prescription();
            prescription.Address = this.txtAddress.Text;
            // Age is stored as number plus unit text, so 35 with 岁 gives 35岁.
            prescription.Age = this.txtAge.Text + this.cboAgeUnit.Text;
            prescription.AllocateDruggist = this.txtAllocationDruggist.Text;
            prescription.ClinicalDiagnosis = this.txtClinicalDiagnosis.Text;
            prescription.DruggistSender = this.txtSendDruggist.Text;
            prescription.FeesType = this.cboPayType.Text;
            // Formal takes the displayed sum text, and ToConsumption later parses it as the real
            // payment.
            prescription.Formal = this.txtSum.Text;
            prescription.HealthyID = this.txtHealthyID.Text;
            prescription.MedicalRecordID = this.txtPatientNo.Text;
            prescription.Name = this.txtName.Text;
            prescription.Nation = this.cboNation.Text;
            // Cost is set only when lblCost has text; a non-numeric text throws.
            if (!string.IsNullOrEmpty(lblCost.Text))
            {
                prescription.Cost = float.Parse(lblCost.Text);
            }

            prescription.PersonID = this.txtPersonNo.Text;
            prescription.PrescribingDoctor = this.txtPrescriptionDoctor.Text;
            // This text form is the one ToPrescriptionPrescriptionInfo later converts back to a
            // date.
            prescription.PrescriptionDate = this.dtpPrescriptionDate.Value.ToString("yyyy年MM月dd日");
            prescription.PrescriptionID = this.lblID.Text;
            prescription.Remarks = this.txtMemo.Text;
            prescription.ReviewDoctor = this.txtExamineDoctor.Text;
            prescription.ReviewDruggist = this.txtCheckDruggist.Text;
            prescription.Sex = this.cboSex.Text;
            prescription.SubjectType = this.cboSubject.Text;
            prescription.Weight = this.txtWeight.Text;
            prescription.Telephone = this.txtTelephone.Text;
            prescription.PackCount = this.numPackCount.Value.ToString();
            // A QR code is added only when the feature flag is on and the current patient ID is
            // neither empty nor 0; it is built from the effective date value.
            if (NormeTra.RHPS.Facade.UserLogin.IsVisitFingerQRPrint)
            {
                if (NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PaientID != "0"
                    && !string.IsNullOrEmpty(NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PaientID))
                {
                    prescription.VisitFingerQRCode = ConstTool.MIRIVEXUrl
                        + NormeTra.RHPS.Facade.UserLogin.GetVisitFingerQRCode(this.effectiveDate.Value);
                }
            }

            List<Model.Medicine> med = new List<NormeTra.RHPS.Model.Medicine>();
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = this.pnlRP.Controls[rowName] as MdcPrescriptionRow;

                if (!string.IsNullOrEmpty(uiMdcRow.NameMdc))
                {

                    // A named row without a count is flagged and left out, while the remaining
                    // rows are still collected and the method returns normally.
                    if (string.IsNullOrEmpty(uiMdcRow.Count))
                    {
                        uiMdcRow.CountErr("未录入数量！");
                    }
                    else
                    {
                        uiMdcRow.CountDefault();
                        NormeTra.RHPS.Model.Medicine mdc = new Model.Medicine();
                        // DisplayIndex is the row number, so gaps are kept: drugs in rows 1 and 3
                        // get 1 and 3.
                        mdc.DisplayIndex = i;
                        mdc.DrugName = uiMdcRow.NameMdc;
                        mdc.Standards = uiMdcRow.Standards;
                        mdc.Count = uiMdcRow.Count;
                        mdc.Unit = uiMdcRow.Unit;
                        mdc.Usage = uiMdcRow.UseWay;
                        mdc.SkinTest = uiMdcRow.SkinTest;
                        mdc.ID = uiMdcRow.ID;
                        mdc.InPrice = uiMdcRow.InPrice;
                        mdc.OutPrice = uiMdcRow.OutPrice;
                        mdc.PriceCode = uiMdcRow.PriceCode;
                        mdc.UnitCode = uiMdcRow.UnitCode;
                        mdc.InStorageDate = uiMdcRow.InStorageDate;
                        mdc.MedicalInsuranceID = uiMdcRow.MedicalInsuranceID;
                        mdc.ID = uiMdcRow.ID;
                        med.Add(mdc);
                    }
                }
            }


            prescription.MedicineDetail = med;
            // Injection groups are read on the injection tab, or when no drug row qualified.
            bool isInjection = prescription.MedicineDetail.Count == 0 || this.tbcRP.SelectedTab == this.tbpInjection;
            if (isInjection)
            {
                prescription.InjectionList = this.injectionGroupList1.ToGroupItemInjectionList();
            }
            // The combo is reset to the default drug or injection type according to what was
            // collected.
            if (!isInjection)
            {
                cboPrescriptionType.Text = MoubleMdc_PRO;
            }
            else
            {
                cboPrescriptionType.Text = MoubleInjection_PRO;
            }
            // DoEvents lets pending window messages, including the combo change, run before the
            // model is returned.
            System.Windows.Forms.Application.DoEvents();
            return prescription;
        }

        /// <summary>
        /// 从界面显示得到医疗医药处方药品列表
        /// </summary>
        /// <returns></returns>
        public List<NormeTra.RHPS.Model.Medicine> ToUIMedicineList()
        {
            //获取处方行
            List<NormeTra.RHPS.Model.Medicine> medList = new List<NormeTra.RHPS.Model.Medicine>();

            // Same row scan without the count check or DisplayIndex, but with RelationID. The tab
            // handler uses its count to decide whether the generate-injection button shows.
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = this.pnlRP.Controls[rowName] as MdcPrescriptionRow;

                if (!string.IsNullOrEmpty(uiMdcRow.NameMdc))
                {
                    NormeTra.RHPS.Model.Medicine mdc = new NormeTra.RHPS.Model.Medicine();
                    mdc.DrugName = uiMdcRow.NameMdc;
                    mdc.Standards = uiMdcRow.Standards;
                    mdc.Count = uiMdcRow.Count;
                    mdc.Unit = uiMdcRow.Unit;
                    mdc.Usage = uiMdcRow.UseWay;
                    mdc.SkinTest = uiMdcRow.SkinTest;
                    mdc.ID = uiMdcRow.ID;
                    mdc.RelationID = uiMdcRow.RelationID;
                    mdc.SkinTest = uiMdcRow.SkinTest;
                    mdc.InPrice = uiMdcRow.InPrice;
                    mdc.OutPrice = uiMdcRow.OutPrice;
                    mdc.PriceCode = uiMdcRow.PriceCode;
                    mdc.UnitCode = uiMdcRow.UnitCode;
                    mdc.InStorageDate = uiMdcRow.InStorageDate;
                    mdc.MedicalInsuranceID = uiMdcRow.MedicalInsuranceID;
                    medList.Add(mdc);
                }
            }
            return medList;
        }
        /// <summary>
        /// 设计为浏览方式
        /// </summary>
        public void ModeViewMdc()
        {
            // Read-only mode. Fields become read-only or disabled and borderless on a white
            // background, the column captions and pinyin search hide, each row and the group list
            // switch to view, and the mode flag is set last; btnAdd stays enabled.
            this.BackColor = System.Drawing.Color.White;
            this.btnAdd.Enabled = true;
            this.btnDelete.Enabled = false;
            this.chkPack.Enabled = false;
            this.lblMdcChsCodeMsg.Visible = false;
            this.txtMdcChsCode.Visible = false;
            this.cboMdcChsCode.Visible = false;

            // The effective-date control has its own view mode and is switched separately.
            effectiveDate.ModeView();
            this.txtAddress.ReadOnly = true;
            this.txtAge.ReadOnly = true;
            this.cboAgeUnit.Enabled = false;
            this.txtAllocationDruggist.ReadOnly = true;
            txtClinicalDiagnosis.Enabled = false;
            this.txtSendDruggist.ReadOnly = true;
            this.cboPayType.Enabled = false;
            this.txtSum.ReadOnly = true;
            this.txtHealthyID.ReadOnly = true;
            this.txtPatientNo.ReadOnly = true;
            this.txtTelephone.ReadOnly = true;
            this.txtName.ReadOnly = true;
            this.txtPersonNo.ReadOnly = true;
            this.txtPrescriptionDoctor.ReadOnly = true;
            this.dtpPrescriptionDate.Enabled = false;
            this.txtMemo.ReadOnly = true;
            this.txtExamineDoctor.ReadOnly = true;
            this.txtCheckDruggist.ReadOnly = true;
            this.cboSex.Enabled = false;
            this.cboSubject.ReadOnly = true;
            this.txtWeight.ReadOnly = true;
            cboPrescriptionType.Enabled = false;
            cboNation.Enabled = false;
            numPackCount.Enabled = false;
            this.txtTelephone.BackColor = this.BackColor;
            this.txtAddress.BackColor = this.BackColor;
            this.txtAge.BackColor = this.BackColor;
            this.cboAgeUnit.BackColor = this.BackColor;
            this.txtAllocationDruggist.BackColor = this.BackColor;
            this.txtClinicalDiagnosis.BackColor = this.BackColor;
            this.txtSendDruggist.BackColor = this.BackColor;
            this.cboPayType.BackColor = this.BackColor;
            this.txtSum.BackColor = this.BackColor;
            this.txtHealthyID.BackColor = this.BackColor;
            this.txtPatientNo.BackColor = this.BackColor;
            this.txtName.BackColor = this.BackColor;
            this.txtPersonNo.BackColor = this.BackColor;
            this.txtPrescriptionDoctor.BackColor = this.BackColor;
            this.dtpPrescriptionDate.BackColor = this.BackColor;
            this.txtMemo.BackColor = this.BackColor;
            this.txtExamineDoctor.BackColor = this.BackColor;
            this.txtCheckDruggist.BackColor = this.BackColor;
            this.cboSex.BackColor = this.BackColor;
            this.cboSubject.BackColor = this.BackColor;
            this.txtWeight.BackColor = this.BackColor;
            cboPrescriptionType.BackColor = this.BackColor;
            numPackCount.BackColor = this.BackColor;
            numPackCount.BorderStyle = BorderStyle.None;
            this.txtTelephone.BorderStyle = BorderStyle.None;
            this.txtAddress.BorderStyle = BorderStyle.None;
            this.txtAge.BorderStyle = BorderStyle.None;
            this.txtAllocationDruggist.BorderStyle = BorderStyle.None;
            this.txtSendDruggist.BorderStyle = BorderStyle.None;
            this.cboSubject.BorderStyle = BorderStyle.None;
            this.txtSum.BorderStyle = BorderStyle.None;
            this.txtHealthyID.BorderStyle = BorderStyle.None;
            this.txtPatientNo.BorderStyle = BorderStyle.None;
            this.txtName.BorderStyle = BorderStyle.None;
            this.txtPersonNo.BorderStyle = BorderStyle.None;
            this.txtPrescriptionDoctor.BorderStyle = BorderStyle.None;
            this.txtMemo.BorderStyle = BorderStyle.None;
            this.txtExamineDoctor.BorderStyle = BorderStyle.None;
            this.txtCheckDruggist.BorderStyle = BorderStyle.None;
            this.txtWeight.BorderStyle = BorderStyle.None;

            this.lblINChs.Visible = false;
            this.lblCaptionName.Visible = false;
            this.lblCaptionStandards.Visible = false;
            this.lblCaptionCount.Visible = false;
            this.lblCaptionUse.Visible = false;
            this.lblCaptionClear.Visible = false;


            // All nine rows switch, filled or empty.
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = this.pnlRP.Controls[rowName] as MdcPrescriptionRow;
                uiMdcRow.ModeView();
            }
            this.injectionGroupList1.ModeView();
            // Set after the controls change. The entry methods and the total routines check this
            // flag.
            this.MdcPrescriptionModeState = ModeState.View;
        }
        /// <summary>
        /// 设计为编辑状态
        /// </summary>
        public void ModeEditMdc()
        {
            // The pinyin search is hidden first, then shown again only for HisComputers logins
            // outside medical-record mode.
            this.lblMdcChsCodeMsg.Visible = false;
            this.txtMdcChsCode.Visible = false;
            this.cboMdcChsCode.Visible = false;
            chkPack.Enabled = true;
            if (NormeTra.RHPS.Facade.UserLogin.LoginDBType.IndexOf("HisComputers") > -1)
            {
                if (!IsMedicalRecord_PRO)
                {
                    lblMdcChsCodeMsg.Visible = true;
                    txtMdcChsCode.Visible = true;
                    cboMdcChsCode.Visible = true;
                }
            }

            this.btnAdd.Enabled = true;
            this.btnDelete.Enabled = true;
            this.txtAddress.ReadOnly = false;
            this.txtAge.ReadOnly = false;
            this.cboAgeUnit.Enabled = true;
            this.txtAllocationDruggist.ReadOnly = false;
            txtClinicalDiagnosis.Enabled = true;
            this.txtSendDruggist.ReadOnly = false;
            this.cboPayType.Enabled = true;
            this.txtSum.ReadOnly = false;
            this.txtHealthyID.ReadOnly = false;
            this.txtPatientNo.ReadOnly = false;
            this.txtName.ReadOnly = false;
            this.txtPersonNo.ReadOnly = false;
            this.txtPrescriptionDoctor.ReadOnly = false;
            this.dtpPrescriptionDate.Enabled = true;
            this.txtMemo.ReadOnly = false;
            this.txtExamineDoctor.ReadOnly = false;
            this.txtCheckDruggist.ReadOnly = false;
            this.cboSex.Enabled = true;
            // The subject box stays read-only in edit mode too.
            this.cboSubject.ReadOnly = true;
            this.cboNation.Enabled = true;
            this.txtWeight.ReadOnly = false;
            cboPrescriptionType.Enabled = true;
            this.txtTelephone.ReadOnly = false;
            // The pack count can be edited only while chkPack is checked or indeterminate, since
            // Checked is true in both states.
            if (chkPack.Checked)
            {
                numPackCount.Enabled = true;
            }
            else
            {
                numPackCount.Enabled = false;
            }

            effectiveDate.ModeEdit();
            numPackCount.BackColor = Color.White;

            this.txtAddress.BackColor = Color.White;
            this.txtAge.BackColor = Color.White;
            this.cboAgeUnit.BackColor = Color.White;
            this.txtAllocationDruggist.BackColor = Color.White;
            this.txtClinicalDiagnosis.BackColor = Color.White;
            this.txtSendDruggist.BackColor = Color.White;
            this.cboPayType.BackColor = Color.White;
            this.txtSum.BackColor = Color.White;
            this.txtHealthyID.BackColor = Color.White;
            this.txtPatientNo.BackColor = Color.White;
            this.txtName.BackColor = Color.White;
            this.txtPersonNo.BackColor = Color.White;
            this.txtPrescriptionDoctor.BackColor = Color.White;
            this.dtpPrescriptionDate.BackColor = Color.White;
            this.txtMemo.BackColor = Color.White;
            this.txtExamineDoctor.BackColor = Color.White;
            this.txtCheckDruggist.BackColor = Color.White;
            this.cboSex.BackColor = Color.White;
            this.cboSubject.BackColor = Color.White;
            this.txtWeight.BackColor = Color.White;
            cboPrescriptionType.BackColor = Color.White;
            this.txtTelephone.BackColor = Color.White;

            txtTelephone.BorderStyle = BorderStyle.FixedSingle;
            this.txtAddress.BorderStyle = BorderStyle.FixedSingle;
            this.txtAge.BorderStyle = BorderStyle.FixedSingle;
            this.numPackCount.BorderStyle = BorderStyle.FixedSingle;
            this.txtAllocationDruggist.BorderStyle = BorderStyle.FixedSingle;
            this.txtSendDruggist.BorderStyle = BorderStyle.FixedSingle;
            this.txtSum.BorderStyle = BorderStyle.FixedSingle;
            this.txtHealthyID.BorderStyle = BorderStyle.FixedSingle;
            this.txtPatientNo.BorderStyle = BorderStyle.FixedSingle;
            this.txtName.BorderStyle = BorderStyle.FixedSingle;
            this.txtPersonNo.BorderStyle = BorderStyle.FixedSingle;
            this.txtPrescriptionDoctor.BorderStyle = BorderStyle.FixedSingle;
            this.txtMemo.BorderStyle = BorderStyle.FixedSingle;
            this.txtExamineDoctor.BorderStyle = BorderStyle.FixedSingle;
            this.txtCheckDruggist.BorderStyle = BorderStyle.FixedSingle;
            this.txtWeight.BorderStyle = BorderStyle.FixedSingle;

            this.lblINChs.Visible = true;
            this.lblCaptionName.Visible = true;
            this.lblCaptionStandards.Visible = true;
            this.lblCaptionCount.Visible = true;
            this.lblCaptionUse.Visible = true;
            this.lblCaptionClear.Visible = true;

            // Every row returns to edit mode; content is not touched.
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = this.pnlRP.Controls[rowName] as MdcPrescriptionRow;
                uiMdcRow.ModeEdit();
            }
            this.injectionGroupList1.ModeEdit();
            // Set last, after all controls are editable again.
            this.MdcPrescriptionModeState = ModeState.Edit;
        }
        /// <summary>
        /// 转换医疗医药处方数据单为GBMMS.Consumption消费单
        /// </summary>
        /// <param name="prescription">医疗医药处方数据</param>
        /// <returns>划价收费消费单</returns>
        public NormeTra.RHPS.Model.Consumption ToConsumption(NormeTra.RHPS.Model.Prescription prescription)
        {
            // Turns the prescription into a consumption record. Amount parses PackCount with
            // Convert.ToInt16, so 3 gives 3 while text such as 3.0 throws; RealPay parses Formal,
            // and PayDate is today's date without time.
            NormeTra.RHPS.Model.Consumption consumption = new NormeTra.RHPS.Model.Consumption();
            consumption.ID = prescription.PrescriptionID;
            consumption.Amount = Convert.ToInt16(prescription.PackCount);
            consumption.Cost = prescription.Cost;
            consumption.PayDate = System.DateTime.Now.Date;
            consumption.RealPay = float.Parse(prescription.Formal);
            consumption.Worker = NormeTra.RHPS.Facade.UserLogin.MdcUserName;
            consumption.IsPrescribe = false;
            return consumption;
        }
        /// <summary>
        /// 打开制定ID的处方
        /// </summary>
        /// <param name="id">医疗医药编号</param>
        public void OpenPrescription(string id)
        {
            //处方的科别由医师带入，首次默认为医师的科别，以后都可以修改。
            cboSubject.Text = NormeTra.RHPS.Facade.UserLogin.DoctorSubjectStudio;
            // First an empty id starts a new prescription with a fresh ID. Then header, patient
            // and drug lines are read from server or local tables by CurrentPatient.IsServer, and
            // the rows are filled and priced. Finally the mode, the visible tab and the type combo
            // are chosen, with injectionType holding the stored injection type for that last step.
            string injectionType = "";
            tbcRP.Visible = true;
            // True means the rows may be edited and are re-priced from stock. A new prescription
            // starts true, and a stored one takes the inverse of its IsPrescribe column.
            bool isPrescribe = false;//显示为浏览模式
            if (string.IsNullOrEmpty(id))
            {
                isPrescribe = true;
            }

            if (string.IsNullOrEmpty(id))//情况为新增状态
            {
                // New prescription: the patient comes from the current patient, and the ID prefix
                // is XR, six date digits, 0 and the two-digit user number; user 12 ends the prefix
                // with 012.
                lblPatientID.Text = NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PaientID;
                string newID = "XR" + DateTime.Now.ToString("yyMMdd") + "0";
                if (NormeTra.RHPS.Facade.UserLogin.MdcUserID > -1)
                {
                    newID += NormeTra.RHPS.Facade.UserLogin.MdcUserID.ToString("00");
                }
                else
                {
                    newID += "00";
                }
                // The new ID comes from the same side, server or local, that the lookups below
                // will read.
                if (NormeTra.RHPS.Facade.UserLogin.CurrentPatient.IsServer)
                {
                    this.lblID.Text = gPrescriptionInfoBLL.GetNewID(newID);
                }
                else
                {
                    this.lblID.Text = prescriptionInfoBLL.GetNewID(newID);
                }
                txtClinicalDiagnosis.Items.Clear();
                txtClinicalDiagnosis.Text = "";
                CurrentMoubleInjection = MoubleInjection_PRO;
                CurrentMoubleMdc = MoubleMdc_PRO;
            }

            //得到处方基础信息
            DataRow msr = null;
            // Today is the default date, and a stored header overwrites it.
            dtpPrescriptionDate.Value = DateTime.Now.Date;
            DataTable dtPrescriptionInfo = new DataTable();
            if (NormeTra.RHPS.Facade.UserLogin.CurrentPatient.IsServer)
            {
                dtPrescriptionInfo = gPrescriptionInfoBLL.GetPrescriptionInfoByID(id);
            }
            else
            {
                dtPrescriptionInfo = prescriptionInfoBLL.GetPrescriptionInfoByID(id);
            }
            this.txtPatientNo.Text = "";
            // A stored header restores all header fields, the pack count, subject, effective date,
            // cost and types, and sets lblID and lblPatientID from it.
            if (dtPrescriptionInfo.Rows.Count > 0)
            {
                msr = dtPrescriptionInfo.Rows[0];
                this.txtAllocationDruggist.Text = msr["AllocateDruggist"].ToString();



                if (!string.IsNullOrEmpty(msr["ClinicalDiagnosis"].ToString()))
                {
                    txtClinicalDiagnosis.Items.Clear();
                    txtClinicalDiagnosis.Items.Add(msr["ClinicalDiagnosis"].ToString());
                    if (txtClinicalDiagnosis.Text != msr["ClinicalDiagnosis"].ToString())
                    {
                        txtClinicalDiagnosis.Text = msr["ClinicalDiagnosis"].ToString();
                    }
                    txtClinicalDiagnosis.Height = 20;
                }
                else
                {
                    txtClinicalDiagnosis.Text = "";
                }
                this.txtSendDruggist.Text = msr["DruggistSender"].ToString();
                if (msr["IsPrescribe"] != null && msr["IsPrescribe"] != DBNull.Value)
                {
                    // The stored flag is inverted, so IsPrescribe true in the table leaves
                    // isPrescribe false and the rows locked in connected mode.
                    isPrescribe = !bool.Parse(msr["IsPrescribe"].ToString());
                }
                // The stored fee code is turned into display text by PrescriptionInfo.GetFeesType.
                this.cboPayType.Text = NormeTra.RHPS.Model.PrescriptionInfo.GetFeesType(msr["FeesType"].ToString());
                this.txtSum.Text = msr["Formal"].ToString();
                this.txtPatientNo.Text = msr["MedicalRecordID"].ToString();
                this.txtPrescriptionDoctor.Text = msr["PrescribingDoctor"].ToString();
                this.dtpPrescriptionDate.Value = Convert.ToDateTime(msr["PrescriptionDate"]);
                this.txtMemo.Text = msr["Remark"].ToString();
                this.txtExamineDoctor.Text = msr["ReviewDoctor"].ToString();
                this.txtCheckDruggist.Text = msr["ReviewDruggist"].ToString();
                numPackCount.Value = Convert.ToDecimal(msr["Recipes"]);
                // A pack count of 1 means no packing, so the checkbox is cleared and the count
                // locked; any other count turns packing on and unlocks it.
                if (numPackCount.Value == 1)
                {
                    chkPack.Checked = false;
                    numPackCount.Enabled = false;
                }
                else
                {
                    chkPack.Checked = true;
                    numPackCount.Enabled = true;
                }
                this.cboSubject.Text = msr["SubjectType"].ToString();
                effectiveDate.SetDate(msr["EffectiveCode"].ToString());
                lblCost.Text = msr["Cost"].ToString();
                // CurrentMoubleMdc comes from the Type column.
                CurrentMoubleMdc = msr["Type"].ToString();
                injectionType = msr["InjectionType"].ToString();
                this.lblID.Text = id;
                this.lblPatientID.Text = msr["PatientID"].ToString();
            }
            else
            {
                // Without a stored header the doctor is the logged-in user in connected mode, else
                // PrescriptionDoctor_PRO; a non-empty MIRIVEXRealName overrides both.
                if (Config.IsConnectBRIMETEC)
                {
                    txtPrescriptionDoctor.Text = NormeTra.RHPS.Facade.UserLogin.MdcUserName;
                }
                else
                {
                    txtPrescriptionDoctor.Text = PrescriptionDoctor_PRO;
                }
                if (!string.IsNullOrEmpty(NormeTra.RHPS.Facade.UserLogin.MIRIVEXRealName))
                {
                    txtPrescriptionDoctor.Text = NormeTra.RHPS.Facade.UserLogin.MIRIVEXRealName;
                }
            }

            // In medical-record mode an empty outpatient number is filled from the current medical
            // record, and focus moves to the first row.
            if (IsMedicalRecord_PRO)
            {
                if (string.IsNullOrEmpty(txtPatientNo.Text))
                {
                    txtPatientNo.Text = NormeTra.RHPS.Facade.UserLogin.CurrentPatient.MedicalRecordID;
                }
                mdcPrescriptionRow1.Focus();
            }



            //通过人员ID得到处方数据
            DataTable dtPatientInfo = new DataTable();
            if (NormeTra.RHPS.Facade.UserLogin.CurrentPatient.IsServer)
            {
                // The patient is looked up by the ID the header, or the current patient for a new
                // prescription, put into lblPatientID.
                dtPatientInfo = gPatientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            }
            else
            {
                dtPatientInfo = patientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            }
            if (dtPatientInfo.Rows.Count > 0)
            {
                msr = dtPatientInfo.Rows[0];
                this.txtHealthyID.Text = msr["HealthyID"].ToString();
                this.txtAddress.Text = msr["Address"].ToString();
                // The age is recomputed by Tool.GetAge from the stored age, PersonID, registration
                // date and unit rather than shown as stored.
                this.txtAge.Text = NormeTra.RHPS.Common.Tool.GetAge(msr["Age"].ToString(),
                    msr["PersonID"].ToString(), Convert.ToDateTime(msr["LoginDate"]), msr["AgeUnit"].ToString());
                this.cboAgeUnit.Text = msr["AgeUnit"].ToString();


                this.txtName.Text = msr["Name"].ToString();
                // Sex is stored as a boolean: true shows 男 and false 女, and a non-boolean text
                // throws.
                if (bool.Parse(msr["Sex"].ToString()))
                {
                    this.cboSex.Text = "男";
                }
                else
                {
                    this.cboSex.Text = "女";
                }
                this.txtPersonNo.Text = msr["PersonID"].ToString();

                this.txtWeight.Text = msr["Weight"].ToString();
                this.cboNation.Text = msr["Nation"].ToString();
                txtTelephone.Text = msr["Telephone"].ToString();
            }

            //得到处方药品列表
            NormeTra.RHPS.BLL.PrescriptionMedicineBLL lsPrescriptionMedicineBLL = new NormeTra.RHPS.BLL.PrescriptionMedicineBLL();
            NormeTra.RHPS.BLL.GPrescriptionMedicineBLL gPrescriptionMedicineBLL = new NormeTra.RHPS.BLL.GPrescriptionMedicineBLL();
            DataTable dtMedList = new DataTable();
            if (NormeTra.RHPS.Facade.UserLogin.CurrentPatient.IsServer)
            {
                dtMedList = gPrescriptionMedicineBLL.GetPrescriptionMedicineByID(id);
            }
            else
            {
                dtMedList = lsPrescriptionMedicineBLL.GetPrescriptionMedicineByID(id);
            }

            // A stored header marks both the drug and injection parts saved and hides the tab
            // strip; otherwise the drug part is marked unsaved and the tabs stay visible.
            if (dtPrescriptionInfo.Rows.Count < 1)
            {
                NormeTra.RHPS.Facade.UserLogin.SaveSate.Prescription = false;
                tbcRP.Visible = true;
            }
            else
            {
                NormeTra.RHPS.Facade.UserLogin.SaveSate.Prescription = true;
                NormeTra.RHPS.Facade.UserLogin.SaveSate.Injection = true;
                tbcRP.Visible = false;
            }
            // In 多机版 connected mode without direct payment, IsBRIMETECPrescribeState decides whether
            // the rows may be edited.
            if (Config.IsConnectBRIMETEC & Config.ConnectVer.Equals("多机版"))//联机
            {
                if (!BRIMETEC_DB.IsUserPay)//not 直接
                { isPrescribe = IsBRIMETECPrescribeState(NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PaientID, id); }
            }
            // Each of the nine rows is cleared first and then refilled from the drug list in
            // order; rows past the list stay empty.
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = this.pnlRP.Controls[rowName] as MdcPrescriptionRow;
                uiMdcRow.ClearText();
                if (Config.IsConnectBRIMETEC)
                {
                    // In connected mode IsCheck carries the editable flag into each row.
                    uiMdcRow.IsCheck = isPrescribe;
                    if (i > dtMedList.Rows.Count)
                    {
                        uiMdcRow.ClearText();
                    }
                    else
                    {
                        // Editable row: the sum box is locked, the stored ID, count and usage are
                        // kept, the insurance price is looked up, and current stock data replace
                        // name, spec, unit and prices when the drug is in stock.
                        if (uiMdcRow.IsCheck)
                        {
                            this.txtSum.Enabled = false;
                            msr = dtMedList.Rows[i - 1];
                            uiMdcRow.ID = msr["ID"].ToString();
                            uiMdcRow.Count = msr["Count"].ToString();
                            uiMdcRow.UseWay = msr["UseWay"].ToString();
                            if (dtMedList.Columns.Contains("SkinTest"))
                            {
                                uiMdcRow.SkinTest = msr["SkinTest"].ToString();
                            }
                            uiMdcRow.MedicalInsuranceID = msr["MedicalInsuranceID"].ToString();
                            string errInfo = "";
                            // YBPriceLimited gives the insurance price for the row's insurance ID;
                            // the error text it reports is not used here.
                            uiMdcRow.YBPrice = NormeTra.RHPS.Common.YB_Tool.YBPriceLimited(uiMdcRow.MedicalInsuranceID, out errInfo);
                            NormeTra.RHPS.BLL.MdcRoomBLL lsMdcRoomBLL = new NormeTra.RHPS.BLL.MdcRoomBLL();
                            DataTable dtMdc = lsMdcRoomBLL.GetSell(uiMdcRow.ID);
                            if (dtMdc.Rows.Count > 0)
                            {
                                DataRow msrMdc = dtMdc.Rows[0];
                                uiMdcRow.NameMdc = msrMdc["Name"].ToString();
                                uiMdcRow.Standards = msrMdc["Standards"].ToString();
                                uiMdcRow.RelationID = msrMdc["BarCode"].ToString();
                                uiMdcRow.Unit = msrMdc["Unit"].ToString();
                                uiMdcRow.UnitCode = msrMdc["UnitCode"].ToString();
                                uiMdcRow.InPrice = float.Parse(msrMdc["InPrice"].ToString());
                                uiMdcRow.OutPrice = float.Parse(msrMdc["OutPrice"].ToString());
                                uiMdcRow.TempPrice = float.Parse(msrMdc["OutPrice"].ToString());
                                uiMdcRow.InStorageDate = Convert.ToDateTime(msrMdc["InStorageDate"]);
                                uiMdcRow.PriceCode = msrMdc["PriceCode"].ToString();
                                uiMdcRow.CurCount = float.Parse(msrMdc["Count"].ToString());
                                float count = float.Parse(uiMdcRow.Count);
                                //当用医保卡时 如果没有医保价格。用原价 ，当不是医保卡时，用现价。
                                if (PayWay == "医保卡")
                                {
                                    // A stock price of 12.0 and a YBPrice of 10.5 give 10.5 under
                                    // 医保卡, while a YBPrice of 0 keeps 12.0.
                                    if (uiMdcRow.YBPrice > 0)
                                    {
                                        uiMdcRow.OutPrice = uiMdcRow.YBPrice;
                                    }
                                }
                                else
                                {
                                    uiMdcRow.OutPrice = uiMdcRow.TempPrice;
                                }
                                uiMdcRow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * uiMdcRow.OutPrice), 3));
                                uiMdcRow.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * uiMdcRow.InPrice), 3));
                                uiMdcRow.NameDefault();
                            }
                            else
                            {
                                // Not in stock: the row is marked with NameNo and shows the stored
                                // values and, where present, the stored prices; RelationID is not
                                // set on this path.
                                uiMdcRow.NameNo();
                                uiMdcRow.NameMdc = msr["Name"].ToString();
                                uiMdcRow.Standards = msr["Standards"].ToString();
                                uiMdcRow.Count = msr["Count"].ToString();
                                uiMdcRow.Unit = msr["Unit"].ToString();
                                uiMdcRow.UnitCode = msr["UnitCode"].ToString();
                                uiMdcRow.UseWay = msr["UseWay"].ToString();
                                uiMdcRow.MedicalInsuranceID = msr["MedicalInsuranceID"].ToString();
                                if (!string.IsNullOrEmpty(msr["Price"].ToString()))
                                {
                                    uiMdcRow.OutPrice = Convert.ToSingle(msr["Price"].ToString());
                                    uiMdcRow.TempPrice = uiMdcRow.OutPrice;
                                }
                                if (!string.IsNullOrEmpty(msr["InPrice"].ToString()))
                                {
                                    uiMdcRow.InPrice = Convert.ToSingle(msr["InPrice"].ToString());
                                }
                            }
                        }
                        else
                        {
                            // Locked row: stored values and stored prices only, with RelationID
                            // blanked, so a later SumPrescription in connected mode treats the row
                            // as unlinked.
                            msr = dtMedList.Rows[i - 1];
                            uiMdcRow.ID = msr["ID"].ToString();
                            uiMdcRow.NameMdc = msr["Name"].ToString();
                            uiMdcRow.Standards = msr["Standards"].ToString();
                            uiMdcRow.Count = msr["Count"].ToString();
                            uiMdcRow.Unit = msr["Unit"].ToString();
                            uiMdcRow.UnitCode = msr["UnitCode"].ToString();
                            uiMdcRow.UseWay = msr["UseWay"].ToString();
                            if (dtMedList.Columns.Contains("SkinTest"))
                            {
                                uiMdcRow.SkinTest = msr["SkinTest"].ToString();
                            }
                            uiMdcRow.RelationID = "";
                            uiMdcRow.MedicalInsuranceID = msr["MedicalInsuranceID"].ToString();
                            if (!string.IsNullOrEmpty(msr["Price"].ToString()))
                            {
                                uiMdcRow.OutPrice = Convert.ToSingle(msr["Price"].ToString());
                                uiMdcRow.TempPrice = uiMdcRow.OutPrice;
                            }
                            if (!string.IsNullOrEmpty(msr["InPrice"].ToString()))
                            {
                                uiMdcRow.InPrice = Convert.ToSingle(msr["InPrice"].ToString());
                            }
                            string errInfo = "";
                            uiMdcRow.YBPrice = NormeTra.RHPS.Common.YB_Tool.YBPriceLimited(uiMdcRow.MedicalInsuranceID, out errInfo);
                        }
                    }


                }
                else
                {
                    // Unconnected: the stored values are shown. If the ID is numeric and the drug
                    // dictionary has it, a blank dictionary price sets OutPrice to 0, and any
                    // other price replaces the stored one and sets a three-decimal line total.
                    if (i > dtMedList.Rows.Count)
                    {
                        uiMdcRow.ClearText();
                    }
                    else
                    {
                        msr = dtMedList.Rows[i - 1];
                        uiMdcRow.ID = msr["ID"].ToString();
                        uiMdcRow.NameMdc = msr["Name"].ToString();
                        uiMdcRow.Standards = msr["Standards"].ToString();
                        uiMdcRow.Count = msr["Count"].ToString();
                        uiMdcRow.Unit = msr["Unit"].ToString();
                        uiMdcRow.UnitCode = msr["UnitCode"].ToString();
                        uiMdcRow.UseWay = msr["UseWay"].ToString();
                        uiMdcRow.SkinTest = msr["SkinTest"].ToString();
                        uiMdcRow.MedicalInsuranceID = msr["MedicalInsuranceID"].ToString();
                        string errInfo = "";
                        uiMdcRow.YBPrice = NormeTra.RHPS.Common.YB_Tool.YBPriceLimited(uiMdcRow.MedicalInsuranceID, out errInfo);
                        if (!string.IsNullOrEmpty(msr["Price"].ToString()))
                        {
                            uiMdcRow.OutPrice = Convert.ToSingle(msr["Price"].ToString());
                            uiMdcRow.TempPrice = uiMdcRow.OutPrice;
                        }
                        if (!string.IsNullOrEmpty(msr["InPrice"].ToString()))
                        {
                            uiMdcRow.InPrice = Convert.ToSingle(msr["InPrice"].ToString());
                        }
                        uiMdcRow.RelationID = "";
                        if (Tool.IsNumber(uiMdcRow.ID))
                        {
                            DataTable dtMdc = NormeTra.RHPS.BLL.DictionaryMdcBLL.Instance.GetDictionaryMdcByNo(uiMdcRow.ID);
                            if (dtMdc.Rows.Count > 0)
                            {
                                if (dtMdc.Rows[0]["Price"] == null || string.IsNullOrEmpty(dtMdc.Rows[0]["Price"].ToString()))
                                {
                                    uiMdcRow.OutPrice = 0;
                                }
                                else
                                {
                                    uiMdcRow.OutPrice = float.Parse(dtMdc.Rows[0]["Price"].ToString());
                                    uiMdcRow.TempPrice = uiMdcRow.OutPrice;
                                    // Count 3 at a price of 2.5 gives 7.5.
                                    uiMdcRow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(uiMdcRow.Count) * uiMdcRow.OutPrice), 3));
                                }
                            }
                        }
                    }

                }

            }
            // Unconnected: only a prescription dated today is editable, and any other date opens
            // read-only.
            if (!Config.IsConnectBRIMETEC)
            {
                if (dtpPrescriptionDate.Value.ToString("yyyyMMdd").Equals(DateTime.Now.ToString("yyyyMMdd")))
                {
                    ModeEditMdc();
                }
                else
                {
                    ModeViewMdc();
                }
            }
            else
            {
                if (Config.ConnectVer.Equals("多机版"))
                {
                    string personID = NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PaientID;
                    if (!BRIMETEC_DB.IsUserPay)
                    {
                        isPrescribe = IsBRIMETECPrescribeState(personID, id);
                        // When the user may not update, the rows become editable whatever the
                        // state check returned.
                        if (!BRIMETEC_DB.IsUserUpdate)
                        {
                            isPrescribe = true;
                        }
                    }

                    if (isPrescribe)
                    {
                        ModeEditMdc();
                        SumPrescription();
                    }
                    else
                    {
                        // Not editable: read-only if it has drug lines, otherwise edit mode.
                        if (dtMedList.Rows.Count > 0 && !isPrescribe)
                        {
                            ModeViewMdc();
                        }
                        else
                        {
                            ModeEditMdc();
                        }
                    }
                    // A stored header without drug lines opens the injection tab, and anything
                    // else opens the drug tab. Setting SelectedTab to the tab already shown raises
                    // no SelectedIndexChanged, so in that case the handler is called directly.
                    if (dtMedList.Rows.Count == 0 && dtPrescriptionInfo.Rows.Count > 0)
                    {
                        if (tbcRP.SelectedTab == this.tbpInjection)
                        {
                            tbcRP_SelectedIndexChanged(null, null);
                        }
                        else
                        {
                            tbcRP.SelectedTab = tbpInjection;
                        }

                    }
                    else
                    {
                        if (tbcRP.SelectedTab == tbpRP)
                        {
                            tbcRP_SelectedIndexChanged(null, null);
                        }
                        else
                        {
                            tbcRP.SelectedTab = tbpRP;
                        }
                    }
                    // Returns here, so the type combo step at the end is skipped in 多机版 mode.
                    return;
                }
                else
                {
                    // Single-machine connected mode changes the mode only when the user pays
                    // directly: read-only when something is stored and the rows are locked,
                    // otherwise edit with fresh totals. Without direct payment the current mode
                    // stays.
                    if (BRIMETEC_DB.IsUserPay)
                    {
                        if ((dtMedList.Rows.Count > 0 || dtPrescriptionInfo.Rows.Count > 0) && !isPrescribe)
                        {
                            ModeViewMdc();
                        }
                        else
                        {
                            ModeEditMdc();
                            SumPrescription();
                        }
                    }

                }
            }
            // Same tab choice as above for the non-多机版 paths.
            if (dtMedList.Rows.Count == 0 && dtPrescriptionInfo.Rows.Count > 0)
            {
                if (tbcRP.SelectedTab == this.tbpInjection)
                {
                    tbcRP_SelectedIndexChanged(null, null);
                }
                else
                {
                    tbcRP.SelectedTab = tbpInjection;
                }

            }
            else
            {
                if (tbcRP.SelectedTab == tbpRP)
                {
                    tbcRP_SelectedIndexChanged(null, null);
                }
                else
                {
                    tbcRP.SelectedTab = tbpRP;
                }
            }
            // On the injection tab the combo shows the stored injection type, or the default when
            // none is stored. On the drug tab it shows CurrentMoubleMdc, and
            // CurrentMoubleInjection becomes the default, or the stored injection type when one is
            // stored.
            if (tbcRP.SelectedTab == this.tbpInjection)
            {
                if (string.IsNullOrEmpty(injectionType))
                {
                    cboPrescriptionType.Text = CurrentMoubleInjection = MoubleInjection_PRO;
                }
                else
                {
                    cboPrescriptionType.Text = CurrentMoubleInjection = injectionType;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(injectionType))
                {
                    CurrentMoubleInjection = MoubleInjection_PRO;
                }
                else
                {
                    CurrentMoubleInjection = injectionType;
                }
                cboPrescriptionType.Text = CurrentMoubleMdc;
            }

        }
        /// <summary>
        /// 得到处方当前联机状态
        /// </summary>
        /// <param name="patientID">人员ID</param>
        /// <param name="presctipID">处方ID</param>
        /// <returns>联机状态</returns>
        public bool IsBRIMETECPrescribeState(string patientID, string presctipID)
        {
            // True means editable. An empty prescription ID means a new prescription, which is
            // always editable.
            if (string.IsNullOrEmpty(presctipID))
            { return true; }
            NormeTra.RHPS.BLL.GPrescriptionInfoBLL lsGPrescriptionInfoBLL = new NormeTra.RHPS.BLL.GPrescriptionInfoBLL();
            NormeTra.RHPS.BLL.GPatientInfoBLL lsGPatientInfoBLL = new NormeTra.RHPS.BLL.GPatientInfoBLL();
            DataTable dtPatient = lsGPatientInfoBLL.GetPatientInfoByID(patientID);
            if (dtPatient.Rows.Count > 0)
            {
                // State comes from the server patient row, and a non-integer value throws.
                int state = int.Parse(dtPatient.Rows[0]["State"].ToString());
                // States up to 11: for logins containing Computers, an existing prescription is
                // editable unless a HisComputers login finds its IsPrescribe set, and a missing
                // one follows BRIMETEC_DB.IsUserPay; all other logins are editable.
                if (state <= 11)
                {
                    if (NormeTra.RHPS.Facade.UserLogin.LoginDBType.IndexOf("Computers") > -1)
                    {
                        DataTable dt = lsGPrescriptionInfoBLL.GetPrescriptionInfoByID(presctipID);
                        if (dt.Rows.Count > 0)
                        {
                            if (NormeTra.RHPS.Facade.UserLogin.LoginDBType.IndexOf("HisComputers") > -1)
                            {
                                bool isPrescribe = Convert.ToBoolean(dt.Rows[0]["IsPrescribe"]);
                                return !isPrescribe;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return BRIMETEC_DB.IsUserPay;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (state == 12)
                {
                    // State 12: editable only when the prescription exists and its IsPrescribe is
                    // false.
                    DataTable dt = lsGPrescriptionInfoBLL.GetPrescriptionInfoByID(presctipID);
                    if (dt.Rows.Count > 0)
                    {
                        bool isPrescribe = Convert.ToBoolean(dt.Rows[0]["IsPrescribe"]);
                        return !isPrescribe;
                    }
                }
            }
            // An unknown patient, any other state, or state 12 without a prescription row gives
            // not editable.
            return false;
        }
        /// <summary>
        /// 通过病人数据表显示病人基础数据
        /// </summary>
        /// <param name="tbl">病人数据</param>
        public void ShowPatientInfo(DataTable tbl)
        {
            // Only the first row is used, and an empty table changes nothing.
            if (tbl.Rows.Count > 0)
            {
                this.pagePrescription1.Visible = false;
                DataRow row = tbl.Rows[0];
                lblPatientID.Text = row["ID"].ToString();
                txtName.Text = row["Name"].ToString();
                if (Convert.ToBoolean(row["Sex"]))
                {
                    cboSex.Text = "男";
                }
                else
                {
                    cboSex.Text = "女";
                }
                txtAge.Text = NormeTra.RHPS.Common.Tool.GetAge(row["Age"].ToString(),
                    row["PersonID"].ToString(),
                    Convert.ToDateTime(row["LoginDate"]),
                    row["AgeUnit"].ToString());
                cboAgeUnit.Text = row["AgeUnit"].ToString();
                txtWeight.Text = row["Weight"].ToString();
                txtPersonNo.Text = row["PersonID"].ToString();
                txtAddress.Text = row["Address"].ToString();
                txtHealthyID.Text = row["HealthyID"].ToString();
                txtTelephone.Text = row["Telephone"].ToString();
                int state = Convert.ToInt32(row["State"]);
                // CurrentPatient is replaced by a new object holding only the ID and today's visit
                // date, so its other fields fall back to the model's defaults.
                NormeTra.RHPS.Facade.UserLogin.CurrentPatient = new NormeTra.RHPS.Model.PaientPass();
                NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PaientID = lblPatientID.Text;
                NormeTra.RHPS.Facade.UserLogin.CurrentPatient.VisitDate = DateTime.Now.ToString("yyyy-MM-dd");
                // Reopens the pager for the patient that is now current.
                this.PageOpen();
            }
        }
        /// <summary>
        /// 迂回计算公司应收和患者当前应该支付的
        /// </summary>
        public void ReComputer()
        {
            // Like SumPrescription, but each named row first re-prices itself through its own
            // ReComputer with the insurance flag. It runs in view mode too and marks low stock
            // whether or not connected.
            float sumResult = 0;
            float sumCost = 0;
            int packCount = Convert.ToInt32(numPackCount.Value);
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = pnlRP.Controls[rowName] as MdcPrescriptionRow;
                if (!string.IsNullOrEmpty(uiMdcRow.NameMdc))
                {
                    // The flag is true only for the 医保卡 pay way.
                    uiMdcRow.ReComputer(PayWay == "医保卡");
                    sumResult += uiMdcRow.MdcSum;
                    sumCost += uiMdcRow.MdcCostSum;
                    if (!string.IsNullOrEmpty(uiMdcRow.Count))
                    {
                        if (!string.IsNullOrEmpty(uiMdcRow.RelationID))
                        {
                            // Stock left after this prescription: CurCount 10 with count 4 and 3
                            // packs gives 10 - 12 = -2, so the count is marked.
                            float count = uiMdcRow.CurCount - float.Parse(uiMdcRow.Count) * packCount;
                            if (count < 0)
                            {
                                uiMdcRow.CountErr();
                            }
                            uiMdcRow.NameDefault();
                        }
                        else
                        {
                            if (Config.IsConnectBRIMETEC)
                            {
                                uiMdcRow.NameNo();
                                uiMdcRow.SetToolTip(NO_RELATION);
                            }
                        }
                    }
                }
            }
            // Totals are multiplied by the pack count and rounded to cents, and the sum box is
            // then locked.
            this.txtSum.Text = Math.Round(Convert.ToDouble(sumResult * packCount), 2).ToString("0.00");
            this.lblCost.Text = Math.Round(Convert.ToDouble(sumCost * packCount), 2).ToString("0.00");
            this.txtSum.Enabled = false;
        }

        private void SumInjectionGroup()
        {
            if (this.MdcPrescriptionModeState == ModeState.View)
            { return; }
            // Adds up the group list's line totals with no pack multiplier; an empty list leaves
            // the totals as they were.
            float sumResult = 0;
            float sumCost = 0;
            List<NormeTra.RHPS.Model.ClinicInjection> clinicInjectionList = injectionGroupList1.ToGroupItemInjectionList();
            //迂回的计算数量和成本
            for (int i = 0; i < clinicInjectionList.Count; i++)
            {

                NormeTra.RHPS.Model.ClinicInjection mdcRow = clinicInjectionList[i];
                if (!string.IsNullOrEmpty(mdcRow.DrugName))
                {
                    sumResult += mdcRow.MdcSum;
                    sumCost += mdcRow.MdcCostSum;
                }
            }
            // For example, two injection lines of 5.125 and 2 give 7.13 after rounding to cents.
            if (clinicInjectionList.Count > 0)
            {
                this.txtSum.Text = Math.Round(Convert.ToDouble(sumResult), 2).ToString("0.00");
                this.lblCost.Text = Math.Round(Convert.ToDouble(sumCost), 2).ToString("0.00");
                this.txtSum.Enabled = false;
            }
        }

        /// <summary>
        /// 执行迂回计算
        /// </summary>
        /// <returns></returns>
        private void SumPrescription()
        {
            // Recomputes the drug-tab totals from the values the rows already hold; it does not
            // re-price any row.
            if (this.MdcPrescriptionModeState == ModeState.View)
            { return; }
            float sumResult = 0;
            float sumCost = 0;
            int packCount = Convert.ToInt32(numPackCount.Value);
            //迂回的计算数量和成本
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow mdcRow = pnlRP.Controls[rowName] as MdcPrescriptionRow;
                // Any row with a count has its count mark reset first, so old stock warnings clear
                // before the check below.
                if (!string.IsNullOrEmpty(mdcRow.Count))
                {
                    mdcRow.CountDefault();
                }
                if (!string.IsNullOrEmpty(mdcRow.NameMdc))
                {
                    sumResult += mdcRow.MdcSum;
                    sumCost += mdcRow.MdcCostSum;
                    if (!string.IsNullOrEmpty(mdcRow.Count))
                    {
                        if (!string.IsNullOrEmpty(mdcRow.RelationID))
                        {
                            // Negative remaining stock is marked only in connected mode; the row
                            // name is reset to normal either way.
                            float count = mdcRow.CurCount - float.Parse(mdcRow.Count) * packCount;
                            if (count < 0)
                            {
                                if (Config.IsConnectBRIMETEC)
                                {
                                    mdcRow.CountErr();
                                }
                            }
                            mdcRow.NameDefault();
                        }
                        else
                        {
                            // A named row with no stock link is marked and given the NO_RELATION
                            // tooltip, in connected mode only.
                            if (Config.IsConnectBRIMETEC)
                            {
                                mdcRow.NameNo();
                                mdcRow.SetToolTip(NO_RELATION);
                            }
                        }
                    }
                }
            }
            // Row sums 3.5 and 1.25 with 3 packs give 4.75 × 3 = 14.25, shown as 14.25.
            this.txtSum.Text = Math.Round(Convert.ToDouble(sumResult * packCount), 2).ToString("0.00");
            this.lblCost.Text = Math.Round(Convert.ToDouble(sumCost * packCount), 2).ToString("0.00");
            this.txtSum.Enabled = false;

        }

        /// <summary>
        /// 显示药品数据
        /// </summary>
        /// <param name="medicineList">药品列表</param>
        public void ShowData(List<NormeTra.RHPS.Model.Medicine> medicineList)
        {
            // Fills rows 1 to Count from the list in order, so the list should hold at most nine
            // items; rows past the list are left as they were. Each written row is cleared, marked
            // editable and given the list's values.
            for (int i = 1; i <= medicineList.Count; i++)
            {
                NormeTra.RHPS.Model.Medicine medicine = medicineList[i - 1];
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = this.pnlRP.Controls[rowName] as MdcPrescriptionRow;
                uiMdcRow.ClearText();
                uiMdcRow.IsCheck = true;
                uiMdcRow.ID = medicine.ID;
                uiMdcRow.Count = medicine.Count;
                uiMdcRow.NameMdc = medicine.DrugName;
                uiMdcRow.InPrice = medicine.InPrice;
                uiMdcRow.InStorageDate = medicine.InStorageDate;
                uiMdcRow.OutPrice = medicine.OutPrice;
                uiMdcRow.PriceCode = medicine.PriceCode;
                uiMdcRow.RelationID = medicine.RelationID;
                uiMdcRow.Standards = medicine.Standards;
                uiMdcRow.Unit = medicine.Unit;
                uiMdcRow.UnitCode = medicine.UnitCode;
                uiMdcRow.UseWay = medicine.Usage;
                uiMdcRow.SkinTest = medicine.SkinTest;
                uiMdcRow.MedicalInsuranceID = medicine.MedicalInsuranceID;
                if (Config.IsConnectBRIMETEC)
                {
                    // Connected mode re-reads stock by ID, and a drug not in stock keeps the
                    // list's values.
                    DataTable dt = this.mdcRoomBLL.GetSell(uiMdcRow.ID);
                    if (dt.Rows.Count > 0)
                    {
                        DataRow msr2 = dt.Rows[0];
                        uiMdcRow.NameMdc = msr2["Name"].ToString();
                        uiMdcRow.Standards = msr2["Standards"].ToString();
                        uiMdcRow.Unit = msr2["Unit"].ToString();
                        uiMdcRow.MedicalInsuranceID = msr2["MedicalInsuranceID"].ToString();
                        bool delete = false;
                        // IsUnSell true: the row keeps its name but loses ID, link, prices and
                        // totals, and a stopped-sale warning appears. Otherwise stock prices
                        // apply, a zero sale price warns, and line totals are recomputed at three
                        // decimals.
                        delete = Convert.ToBoolean(msr2["IsUnSell"]);
                        if (!delete)
                        {
                            uiMdcRow.RelationID = msr2["BarCode"].ToString();
                            uiMdcRow.InPrice = float.Parse(msr2["InPrice"].ToString());
                            uiMdcRow.OutPrice = float.Parse(msr2["OutPrice"].ToString());
                            uiMdcRow.InStorageDate = Convert.ToDateTime(msr2["InStorageDate"]);
                            uiMdcRow.PriceCode = msr2["PriceCode"].ToString();
                            uiMdcRow.UnitCode = msr2["UnitCode"].ToString();
                            uiMdcRow.CurCount = float.Parse(msr2["Count"].ToString());
                            if (uiMdcRow.OutPrice == 0)
                            {
                                MessageBox.Show(string.Format("[{0}]未定价！", uiMdcRow.NameMdc), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                uiMdcRow.CountErr("该药品未定价！");
                            }
                            // A non-numeric count text makes float.Parse throw.
                            float count = float.Parse(uiMdcRow.Count);
                            uiMdcRow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * uiMdcRow.OutPrice), 3));
                            uiMdcRow.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(count * uiMdcRow.InPrice), 3));
                        }
                        else
                        {
                            uiMdcRow.ID = "";
                            uiMdcRow.RelationID = "";
                            uiMdcRow.InPrice = 0;
                            uiMdcRow.OutPrice = 0;
                            uiMdcRow.PriceCode = "";
                            uiMdcRow.UnitCode = "";
                            uiMdcRow.CurCount = 0;
                            uiMdcRow.MdcSum = 0;
                            uiMdcRow.MdcCostSum = 0;
                            uiMdcRow.MedicalInsuranceID = "";
                            MessageBox.Show(string.Format("[{0}]已经停售！", uiMdcRow.NameMdc), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            uiMdcRow.CountErr("该药品已经停售！");
                        }

                        uiMdcRow.NameDefault();
                    }
                }

            }
            if (Config.IsConnectBRIMETEC)
            {
                this.SumPrescription();
            }
        }
        /// <summary>
        /// 设置处方操作者信息
        /// </summary>
        public void SetPerson()
        {
            // Does nothing in view mode, so names on a read-only prescription stay as loaded.
            if (this.MdcPrescriptionModeState == ModeState.View)
            { return; }
            // In 多机版 mode the four pharmacy names are blanked; otherwise they come from SysConfig.
            if (Config.ConnectVer.Equals("多机版"))
            {
                txtAllocationDruggist.Text = "";
                txtSendDruggist.Text = "";
                txtExamineDoctor.Text = "";
                txtCheckDruggist.Text = "";
            }
            else
            {
                //填写药剂师
                txtAllocationDruggist.Text = SysConfig.AllocationDruggist;
                //填写发药人
                txtSendDruggist.Text = SysConfig.SendDruggist;
                //填写审核医师
                txtExamineDoctor.Text = SysConfig.ExamineDoctor;
                //填写核对药剂师
                txtCheckDruggist.Text = SysConfig.CheckDruggist;
            }
        }
        /// <summary>
        /// 清楚文本框的值 非药盘数据重置的函数
        /// </summary>
        public void ClearText()
        {
            // Resets the header for a new patient: pay type 自费, nation 汉族, sex 男, age unit 岁, pack
            // 1, first tab, the SubjectType_PRO subject and the default types. It ends with
            // SetPerson and ClearMedicine, which issues a new prescription ID and empties all
            // rows.
            txtAddress.Text = "";
            txtAge.Text = "";
            // 0 means no bound patient, so the next Save creates one.
            lblPatientID.Text = "0";
            this.cboAgeUnit.Text = "岁";
            this.txtClinicalDiagnosis.Items.Clear();
            this.txtClinicalDiagnosis.Text = "";
            this.txtMemo.Text = "";
            this.cboPayType.Text = "自费";
            this.txtSum.Text = "0.00";
            this.txtHealthyID.Text = "";
            this.txtPatientNo.Text = "";
            this.txtName.Text = "";
            this.txtPersonNo.Text = "";
            this.cboNation.Text = "汉族";
            this.txtTelephone.Text = "";
            // Today plus EffectDay in yyMMdd form; with the default 3 it is three days ahead.
            effectiveDate.SetDate(DateTime.Now.AddDays(EffectDay).ToString("yyMMdd"));


            numPackCount.Value = 1;
            this.tbcRP.SelectedIndex = 0;
            pagePrescription1.Visible = false;
            // With no logged-in user name the doctor is PrescriptionDoctor_PRO and editable;
            // otherwise it is the user name, locked. A non-empty MIRIVEXRealName replaces the text but
            // keeps the enabled state chosen here.
            if (string.IsNullOrEmpty(NormeTra.RHPS.Facade.UserLogin.MdcUserName))
            {
                this.txtPrescriptionDoctor.Text = PrescriptionDoctor_PRO;
                this.txtPrescriptionDoctor.Enabled = true;
            }
            else
            {
                this.txtPrescriptionDoctor.Text = NormeTra.RHPS.Facade.UserLogin.MdcUserName;
                this.txtPrescriptionDoctor.Enabled = false;
            }
            if (!string.IsNullOrEmpty(NormeTra.RHPS.Facade.UserLogin.MIRIVEXRealName))
            {
                this.txtPrescriptionDoctor.Text = NormeTra.RHPS.Facade.UserLogin.MIRIVEXRealName;
            }
            this.txtMemo.Text = "";
            this.cboSex.Text = "男";
            this.cboSubject.Text = SubjectType_PRO;
            this.txtWeight.Text = "";

            CurrentMoubleMdc = MoubleMdc_PRO;

            CurrentMoubleInjection = MoubleInjection_PRO;
            // The combo shows the drug type, to match the first tab selected above.
            this.cboPrescriptionType.Text = MoubleMdc_PRO;
            this.cboMdcChsCode.Items.Clear();
            this.cboMdcChsCode.Items.Add(ITEM_DEFAULT);
            SetPerson();
            this.ClearMedicine();
        }

        /// <summary>
        /// 清楚药盘行数据
        /// </summary>
        public void ClearMedicine()
        {

            // Empties all nine rows and the injection list, resets the dates and btnAdd.Tag, and
            // takes a new prescription ID from the local table; patient and header fields are left
            // alone.
            effectiveDate.SetDate(DateTime.Now.AddDays(EffectDay).ToString("yyMMdd"));
            btnAdd.Tag = null;
            this.dtpPrescriptionDate.Value = DateTime.Now.Date;
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = pnlRP.Controls[rowName] as MdcPrescriptionRow;
                // Rows are marked editable before they are cleared.
                uiMdcRow.IsCheck = true;
                uiMdcRow.ClearText();
            }
            // Same XR prefix as in OpenPrescription: six date digits, 0, and the two-digit user
            // number or 00.
            string newID = "XR" + DateTime.Now.ToString("yyMMdd") + "0";
            if (NormeTra.RHPS.Facade.UserLogin.MdcUserID > -1)
            {
                newID = newID + NormeTra.RHPS.Facade.UserLogin.MdcUserID.ToString("00");
            }
            else
            {
                newID = newID + "00";
            }
            //生成新医疗医药编号码
            lblID.Text = prescriptionInfoBLL.GetNewID(newID);
            if (string.IsNullOrEmpty(NormeTra.RHPS.Facade.UserLogin.MdcUserName))
            {
                this.txtPrescriptionDoctor.Enabled = true;
            }
            else
            {
                this.txtPrescriptionDoctor.Text = NormeTra.RHPS.Facade.UserLogin.MdcUserName;
                this.txtPrescriptionDoctor.Enabled = false;

            }
            // A non-empty MIRIVEXRealName sets the doctor and always locks the box.
            if (!string.IsNullOrEmpty(NormeTra.RHPS.Facade.UserLogin.MIRIVEXRealName))
            {
                this.txtPrescriptionDoctor.Text = NormeTra.RHPS.Facade.UserLogin.MIRIVEXRealName;
                this.txtPrescriptionDoctor.Enabled = false;
            }
            // The injection groups are cleared too, so no sheet of the old prescription stays
            // attached to the new ID.
            this.injectionGroupList1.ClearText();
            this.injectionGroupList1.InjectionID = lblID.Text;
        }
        /// <summary>
        /// 重新设计注射单的大小 主要时 高度 宽度已经有了
        /// </summary>
        public void Resize_Injection()
        {
            // Places the group list under the button row and tab strip at full width, with the
            // height left after the top area and room for four footer box heights plus 60 pixels.
            // Height 754, button at 226 with height 23 and footer boxes of 21 give 754 - 226 - 23
            // - 5 - 84 - 60 = 356.
            this.injectionGroupList1.Location = new Point(0, this.btnInjection.Location.Y + this.btnInjection.Height + this.tbcRP.Height + 5);
            this.injectionGroupList1.Width = this.Width;
            this.injectionGroupList1.Height = this.Height - this.btnInjection.Location.Y - this.btnInjection.Height - 5 - this.txtCheckDruggist.Height * 4 - 60;
            this.injectionGroupList1.ResizePnal();
        }

        /// <summary>
        /// 显示延时处方数据
        /// </summary>
        /// <param name="prescriptionDelay">延时处方数据</param>
        public void ShowData(Model.PrescriptionDelay prescriptionDelay)
        {
            // Binds the current patient and reopens the pager before any field is filled.
            lblPatientID.Text = NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PaientID;
            this.pagePrescription1.Open();

            if (!string.IsNullOrEmpty(prescriptionDelay.IsPrescriptionAdd))
            {
                // Matched by substring, so any value containing true clears the rows and switches
                // to edit first.
                if (prescriptionDelay.IsPrescriptionAdd.IndexOf("true") > -1)//返回true 情况是已经存在数据
                {
                    ClearMedicine();
                    ModeEditMdc();
                }
            }
            lblPatientID.Text = NormeTra.RHPS.Facade.UserLogin.CurrentPatient.PaientID;
            cboPayType.Text = prescriptionDelay.Prescription.FeesType;
            this.txtHealthyID.Text = prescriptionDelay.Patient.HealthyID;
            this.txtName.Text = prescriptionDelay.Patient.Name;
            if (prescriptionDelay.Patient.Sex)
            {
                this.cboSex.Text = "男";
            }
            else
            {
                this.cboSex.Text = "女";
            }
            this.cboNation.Text = prescriptionDelay.Patient.Nation;
            this.txtAge.Text = prescriptionDelay.Patient.Age.ToString();
            this.cboAgeUnit.Text = prescriptionDelay.Patient.AgeUnit;
            this.txtWeight.Text = prescriptionDelay.Patient.Weight.ToString();
            this.cboSubject.Text = prescriptionDelay.Prescription.SubjectType;


            // The stored prescription type goes into both the combo and CurrentMoubleInjection.
            cboPrescriptionType.Text = CurrentMoubleInjection = prescriptionDelay.Prescription.PrescriptionType;

            this.txtPersonNo.Text = prescriptionDelay.Patient.PersonID;
            this.txtClinicalDiagnosis.Text = prescriptionDelay.Prescription.ClinicalDiagnosis;
            this.txtPatientNo.Text = prescriptionDelay.Prescription.MedicalRecordID;
            this.txtAddress.Text = prescriptionDelay.Patient.Address;
            this.txtMemo.Text = prescriptionDelay.Prescription.Remark;
            this.txtPrescriptionDoctor.Text = prescriptionDelay.Prescription.PrescribingDoctor;
            this.txtExamineDoctor.Text = prescriptionDelay.Prescription.ReviewDoctor;
            this.txtSum.Text = prescriptionDelay.Prescription.Formal;
            this.txtAllocationDruggist.Text = prescriptionDelay.Prescription.AllocateDruggist;
            this.txtCheckDruggist.Text = prescriptionDelay.Prescription.ReviewDruggist;
            this.txtSendDruggist.Text = prescriptionDelay.Prescription.DruggistSender;
            this.dtpPrescriptionDate.Value = prescriptionDelay.Prescription.PrescriptionDate;
            // Recipes becomes the pack count; a value outside the control's minimum and maximum
            // makes NumericUpDown throw.
            numPackCount.Value = Convert.ToDecimal(prescriptionDelay.Prescription.Recipes);
            this.effectiveDate.SetDate(prescriptionDelay.Prescription.EffectiveCode);
            // Drug lines come last, so in connected edit mode their recomputed totals replace the
            // Formal text set above.
            this.ShowData(prescriptionDelay.MedicineDetail);
        }

        public void ShowMemberPrescription(DataTable member)
        {
            // Starts a new prescription from a member record. ClearText already ends with
            // ClearMedicine, so this call issues a further new ID.
            ClearText();
            ClearMedicine();
            // An empty table leaves the cleared form; otherwise only the first row's address, age,
            // name, sex, ID card and phone are used.
            if (member.Rows.Count <= 0)
                return;
            DataRow row = member.Rows[0];

            this.txtAddress.Text = row["Address"].ToString();
            if (!row["Birthday"].ToString().Equals(""))
            {
                this.txtAge.Text = Convert.ToString(Tool.WholeYearsSince(DateTime.Parse(row["Birthday"].ToString())));
            }
            this.cboAgeUnit.Text = "岁";
            this.txtName.Text = row["Name"].ToString();
            // The sex text is copied as given and is shown only if it matches a cboSex item.
            this.cboSex.Text = row["Sex"].ToString();
            this.txtPersonNo.Text = row["IdentityCard"].ToString();
            this.txtTelephone.Text = row["Telephone"].ToString();
            this.cboPayType.Text = "自费";


        }

        public void ShowMemberPrescription(NormeTra.BRIMETEC.PayBase.MedicareCardInfo cardInfo)
        {
            // Starts a new prescription from a medical-insurance card; a card with an empty CardID
            // leaves the cleared form.
            ClearText();
            ClearMedicine();
            if (!string.IsNullOrEmpty(cardInfo.CardID))
            {
                this.txtAddress.Text = cardInfo.Address;
                this.cboAgeUnit.Text = "岁";
                // When the card is the holder's own (本人) or no related name is given, the holder's
                // age, name, sex and person ID are used; otherwise only the related person's name
                // is filled.
                if (cardInfo.Related == "本人" || string.IsNullOrEmpty(cardInfo.RelatedName))
                {
                    this.txtAge.Text = cardInfo.Age;
                    this.txtName.Text = cardInfo.Name;
                    this.cboSex.Text = cardInfo.Sex;
                    this.txtPersonNo.Text = cardInfo.PersonID;
                }
                else
                {
                    this.txtName.Text = cardInfo.RelatedName;
                }
                // Pay type becomes 医保, and the card's patient ID binds the form to that patient
                // for the next save.
                this.cboPayType.Text = "医保";
                this.txtHealthyID.Text = cardInfo.CardID;
                this.lblPatientID.Text = cardInfo.PatientID;
            }
        }


        #endregion

        #region 事件及委托
        #region 委托
        /// <summary>
        /// 组输出成功时输出事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        public delegate void GroupEventHandler(object sender, EventArgs e);
        /// <summary>
        /// 关闭当前页签的事件
        /// </summary>
        /// <param name="page">当前页签</param>
        /// <param name="e">参数</param>
        public delegate void TabChangeEventHandler(TabPage page, EventArgs e);
        /// <summary>
        /// 添加处方事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">参数</param>
        public delegate void MdcAddPrescriptionHandler(object sender, EventArgs e);
        /// <summary>
        /// 医药盘事件
        /// </summary>
        /// <param name="sender">医药盘行</param>
        /// <param name="e">参数</param>
        public delegate void MdcPrescriptionRowEnter(object sender, EventArgs e);
        /// <summary>
        /// 调出处方事件
        /// </summary>
        /// <param name="id">处方编号</param>
        public delegate void OpenPageHandler(string id);
        #endregion

        #region 事件
        /// <summary>
        /// 医药盘事件
        /// </summary>
        public event MdcPrescriptionRowEnter PrescriptionRowEnter;
        #region  组事件
        /// <summary>
        /// 组事件
        /// </summary>
        public event GroupEventHandler GroupEntering;
        /// <summary>
        /// 页签变化事件
        /// </summary>
        public event TabChangeEventHandler TabChange;
        #endregion
        /// <summary>
        /// 添加处方事件
        /// </summary>
        public event MdcAddPrescriptionHandler PrescriptionAdd;
        /// <summary>
        /// 调出处方时间
        /// </summary>
        public event OpenPageHandler OpenedPage;

        #endregion

        #endregion

        public int GetWidth()
        {
            // Width that reaches the right edge of the type combo plus 10 pixels; the layout
            // values give 448 + 109 + 10 = 567.
            return this.cboPrescriptionType.Left + this.cboPrescriptionType.Width + 10;
        }

        public int GetHeight()
        {
            // Bottom of the row panel plus four footer box heights and 10 pixels; the layout
            // values give 308 + 362 + 84 + 10 = 764.
            return this.pnlRP.Location.Y + this.pnlRP.Height + this.txtCheckDruggist.Height * 4 + 10;
        }

        public void FocusMdc()
        {
            // Pending window messages run before the first row is focused.
            System.Windows.Forms.Application.DoEvents();
            this.mdcPrescriptionRow1.Focus();
        }

        /// <summary>
        /// 打开处方分页
        /// </summary>
        /// <returns>处方页数</returns>
        public int PageOpen()
        {
            // Reloads the pager and returns what its Open reports.
            return this.pagePrescription1.Open();
        }

        #region 回车焦点切换
        private void cboPayType_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves through the header in this order: pay type, card number, name, sex,
            // nation, age, age unit, weight, subject, outpatient number, ID number, diagnosis,
            // address, phone, then the first drug row; Up steps back on the boxes that handle it.
            if (e.KeyCode == Keys.Return)
            {
                this.txtHealthyID.Focus();
            }
        }

        private void cboSex_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.cboNation.Focus();
            }
        }

        private void txtAge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.cboAgeUnit.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtName.Focus();
            }
        }

        private void cboAgeUnit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtWeight.Focus();
            }
        }

        private void txtWeight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.cboSubject.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtAge.Focus();
            }
        }

        private void cboSubject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtPatientNo.Focus();
            }
        }

        private void txtPatientNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtPersonNo.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtWeight.Focus();
            }
        }

        private void txtPersonNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtClinicalDiagnosis.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtPatientNo.Focus();
            }
        }

        private void txtClinicalDiagnosis_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtAddress.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtPersonNo.Focus();
            }
        }

        private void txtAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtTelephone.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtClinicalDiagnosis.Focus();
            }
        }

        private void txtMemo_KeyDown(object sender, KeyEventArgs e)
        {
            // Footer Enter order: memo, doctor, reviewer, sum, allocating druggist, checking
            // druggist, sending druggist.
            if (e.KeyCode == Keys.Return)
            {
                this.txtPrescriptionDoctor.Focus();
            }
        }

        private void txtPrescriptionDoctor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtExamineDoctor.Focus();
            }
        }

        private void txtExamineDoctor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtSum.Focus();
            }
        }

        private void txtSum_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtAllocationDruggist.Focus();
            }
        }

        private void txtAllocationDruggist_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtCheckDruggist.Focus();
            }
        }

        private void txtCheckDruggist_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtSendDruggist.Focus();
            }
        }

        /// <summary>
        /// Ends the footer chain; Enter here moves nowhere.
        /// </summary>
        private void txtSendDruggist_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtHealthyID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtName.Focus();
            }
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.cboSex.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtHealthyID.Focus();
            }
        }

        private void cboNation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtAge.Focus();
            }
        }

        private void txtTelephone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Phone is the last header field, so Enter goes to the first drug row and Up goes
                // back to the address.
                this.mdcPrescriptionRow1.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtAddress.Focus();
            }
        }
        #endregion

        #region 拼音码查找病人
        private void cboMdcChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only Bind items, as added by the search, act; the placeholder string gives null
                // and is ignored.
                Facade.Bind bind = this.cboMdcChsCode.SelectedItem as Facade.Bind;
                if (bind != null)
                {
                    // Acts only once the list is closed, so moving through the open list loads no
                    // patient.
                    if (!this.cboMdcChsCode.DroppedDown)
                    {
                        DataTable dtPatient = this.mainFCD.GetPatientInfoByID_G(bind.Code);
                        if (dtPatient.Rows.Count > 0)
                        {
                            // ClearText runs before ShowPatientInfo, so the patient starts on a
                            // fresh prescription ID with empty rows. The label ID is set again
                            // afterwards, even when no patient row came back.
                            ClearText();
                            ShowPatientInfo(dtPatient);
                        }
                        this.lblPatientID.Text = bind.Code;
                        this.cboMdcChsCode.Items.Clear();
                        this.cboMdcChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboMdcChsCode.Text = "";
                        this.txtMdcChsCode.Text = "";
                        this.mdcPrescriptionRow1.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookup is shown in a message box instead of leaving the
                // handler.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mdcPrescriptionRow1_MdcValidated(object sender, EventArgs e)
        {
            // Shared by all nine rows, so validating any row recomputes the totals.
            SumPrescription();
        }

        private void txtMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter with an empty search box does nothing.
                    if (string.IsNullOrEmpty(this.txtMdcChsCode.Text))
                    {
                        return;
                    }
                    this.cboMdcChsCode.Items.Clear();
                    // Matching patients from the server table replace the list, and nothing is
                    // preselected.
                    this.cboMdcChsCode.Items.AddRange(this.mainFCD.GetPatientInfoByChsCode_G(this.txtMdcChsCode.Text));
                    this.cboMdcChsCode.ValueMember = "No";
                    this.cboMdcChsCode.DisplayMember = "Name";
                    this.cboMdcChsCode.SelectedItem = null;
                    // No matches put the placeholder back; matches open the list at 120 pixels
                    // high.
                    if (this.cboMdcChsCode.Items.Count == 0)
                    {
                        this.cboMdcChsCode.Items.Clear();
                        this.cboMdcChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        this.cboMdcChsCode.DropDownHeight = 120;
                        this.cboMdcChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                // Down opens the list when there is search text, selects the first entry and moves
                // focus to the list, where Enter loads it.
                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(this.txtMdcChsCode.Text))
                    {
                        if (!this.cboMdcChsCode.DroppedDown) this.cboMdcChsCode.DroppedDown = true;
                        if (this.cboMdcChsCode.Items.Count > 0) this.cboMdcChsCode.SelectedIndex = 0;
                        this.cboMdcChsCode.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter on a picked patient loads it exactly as closing the list does; with
                    // nothing picked the search text is cleared and focus returns to the search
                    // box.
                    Facade.Bind bind = this.cboMdcChsCode.SelectedItem as Facade.Bind;
                    if (bind != null)
                    {
                        DataTable dtPatient = this.mainFCD.GetPatientInfoByID_G(bind.Code);
                        if (dtPatient.Rows.Count > 0)
                        {
                            ClearText();
                            ShowPatientInfo(dtPatient);
                        }
                        this.lblPatientID.Text = bind.Code;
                        this.cboMdcChsCode.Items.Clear();
                        this.cboMdcChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboMdcChsCode.Text = "";
                        this.txtMdcChsCode.Text = "";
                        this.mdcPrescriptionRow1.Focus();
                    }
                    else
                    {
                        this.txtMdcChsCode.Text = "";
                        this.txtMdcChsCode.Focus();
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    // Up with the list closed returns to the search box with the caret at the end
                    // of the text.
                    if (!this.cboMdcChsCode.DroppedDown)
                    {
                        this.txtMdcChsCode.SelectionStart = this.txtMdcChsCode.Text.Length;
                        this.txtMdcChsCode.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        public void btnAdd_Click(object sender, EventArgs e)
        {
            // After confirmation the current prescription is saved only when row 1 holds a drug
            // name, then the form is reset for a new prescription on the same patient.
            if (MessageBox.Show("是否还继续新建处方？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (!string.IsNullOrEmpty(mdcPrescriptionRow1.NameMdc))
                {
                    this.Save(ToUIPrescription());
                }
                this.ClearMedicine();
                ModeEditMdc();
                // Marks the prescription as new until Save or ClearMedicine clears the tag.
                this.btnAdd.Tag = "true";
                cboSubject.Text = NormeTra.RHPS.Facade.UserLogin.DoctorSubjectStudio;
                mdcPrescriptionRow1.Focus();
                // Pay type follows the current patient: 医保 when an insurance card ID is known,
                // otherwise 自费.
                if (string.IsNullOrEmpty(NormeTra.RHPS.Facade.UserLogin.CurrentPatient.YBCardID))
                {
                    cboPayType.Text = "自费";
                }
                else
                {
                    cboPayType.Text = "医保";
                }
                // The drug part is marked unsaved and the injection part saved, so opening the
                // injection tab does not save an empty sheet.
                NormeTra.RHPS.Facade.UserLogin.SaveSate.Prescription = false;
                NormeTra.RHPS.Facade.UserLogin.SaveSate.Injection = true;
                // For HisPerson logins in medical-record mode the visit date moves to today.
                if (SysConfig.IsMedicalRecord && Config.LoginDBType.IndexOf("HisPerson") > -1)
                {
                    NormeTra.RHPS.Facade.UserLogin.CurrentPatient.VisitDate = DateTime.Now.ToString("yyyy-MM-dd");
                }
                if (this.PrescriptionAdd != null)
                {
                    // Listeners are told a new prescription was started, with the button's own
                    // sender and arguments.
                    PrescriptionAdd.Invoke(sender, e);
                }
                // The group list is bound to the new prescription ID so that its save uses it.
                injectionGroupList1.InjectionID = lblID.Text;

                // Pack count back to 1; clearing chkPack below raises its handler, which also sets
                // 1.
                numPackCount.Value = 1;
                chkPack.Checked = false;
                txtMemo.Text = "";
                txtSum.Text = "0.00";
                SetPerson();
                tbcRP.Visible = true;
                tbcRP.SelectedIndex = 0;
                cboPrescriptionType.Text = this.CurrentMoubleMdc;

            }
        }

        private void mdcPrescriptionRow1_MdcEntering(string barCode, CancelEventArgs e)
        {
            // Shared by all nine rows. If the incoming barcode is already in a row, that row gets
            // focus on its count and the entry is cancelled, so the same drug does not fill two
            // rows.
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = this.pnlRP.Controls[rowName] as MdcPrescriptionRow;
                if (!string.IsNullOrEmpty(uiMdcRow.ID))
                {
                    if (uiMdcRow.ID == barCode.ToString())
                    {
                        uiMdcRow.Focus();
                        uiMdcRow.SetFoucsCount();
                        e.Cancel = true;
                        break;
                    }
                }
            }
        }

        private void mdcPrescriptionRow1_Enter(object sender, EventArgs e)
        {
            if (this.PrescriptionRowEnter != null)
            {
                PrescriptionRowEnter.Invoke(sender, e);
            }

        }


        private void btnDelete_Click(object sender, EventArgs e)
        {
            // After confirmation, 多机版 mode deletes the server medicine lines and header first; the
            // local lines, header and injection details are always deleted.
            if (MessageBox.Show("是否删除处方？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (Config.ConnectVer.Equals("多机版"))
                {
                    NormeTra.RHPS.BLL.GPrescriptionInfoBLL lsGPrescriptionInfoBLL = new NormeTra.RHPS.BLL.GPrescriptionInfoBLL();
                    NormeTra.RHPS.BLL.GPrescriptionMedicineBLL lsGPrescriptionMedicineBLL = new NormeTra.RHPS.BLL.GPrescriptionMedicineBLL();
                    lsGPrescriptionMedicineBLL.Delete(lblID.Text);
                    lsGPrescriptionMedicineBLL.Delete(lblID.Text);
                    lsGPrescriptionInfoBLL.Delete(lblID.Text);
                }
                NormeTra.RHPS.BLL.PrescriptionMedicineBLL lsPrescriptionMedicineBLL = new NormeTra.RHPS.BLL.PrescriptionMedicineBLL();
                lsPrescriptionMedicineBLL.Delete(lblID.Text);
                this.prescriptionInfoBLL.Delete(lblID.Text);
                NormeTra.RHPS.BLL.InjectionDetailBLL detailBLL = new NormeTra.RHPS.BLL.InjectionDetailBLL();
                detailBLL.Delete(this.lblID.Text);

                if (this.PrescriptionAdd != null)
                {
                    // The prescription ID string is passed as sender with null arguments, so
                    // subscribers must not read e.
                    this.PrescriptionAdd.Invoke(this.lblID.Text, null);
                }

                // Runs after the deletes because it replaces lblID with a new ID; the pager is
                // then reopened without the deleted page.
                ClearMedicine();
                this.pagePrescription1.Open();
            }
        }


        private void MdcPrescriptionView_Resize(object sender, EventArgs e)
        {
            // Keeps the search drop-down and the effective-date layout fitted to the new size.
            Resize_cbo();
        }

        /// <summary>
        /// 重新设计下拉列表的大小
        /// </summary>
        public void Resize_cbo()
        {
            // Drop-down width is the control width less the combo width, so 570 - 128 gives 442;
            // height runs from the combo down to btnAdd, so 226 - 19 gives 207.
            this.cboMdcChsCode.DropDownWidth = Width - cboMdcChsCode.Width;
            this.cboMdcChsCode.DropDownHeight = btnAdd.Top - cboMdcChsCode.Top;

            effectiveDate.SetAlign();
        }
        /// <summary>
        /// 重新给注射单的宽度赋值
        /// </summary>
        /// <param name="width">宽度值</param>
        public void SetWidthGoupList(int width)
        {
            // Only the width changes; Resize_Injection sets position and height.
            injectionGroupList1.Width = width;
        }

        private void txtTelephone_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The phone box accepts only digits, backspace (8) and Enter (13); other typed keys
            // are dropped.
            if ((e.KeyChar < '0' || e.KeyChar > '9'))
            {
                if (e.KeyChar == 8 || e.KeyChar == 13)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }

            }

        }

        private void MdcPrescriptionView_Load(object sender, EventArgs e)
        {
            // Runs the tab handler once so the controls for the starting tab are shown and the
            // others hidden.
            tbcRP_SelectedIndexChanged(null, null);
        }

        private void tbcRP_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Drug tab: the row panel, pack controls and Add/Delete show, the injection controls
            // hide, and the pager shows only when there is more than one page.
            if (tbcRP.SelectedTab == tbpRP)
            {
                pnlRP.Visible = true;
                injectionGroupList1.Visible = false;
                btnInjection.Visible = false;
                btnClear.Visible = false;
                lblRP.Visible = true;
                this.btnAdd.Visible = true;
                this.btnDelete.Visible = true;
                this.chkPack.Visible = true;
                this.numPackCount.Visible = true;
                this.lblPickUnit.Visible = true;
                if (this.pagePrescription1.PageCount > 1)
                {
                    this.pagePrescription1.Visible = true;
                }
                // Stays read-only when already in view mode or when the prescription date is not
                // today; otherwise the form switches to edit.
                if (MdcPrescriptionModeState == ModeState.View || dtpPrescriptionDate.Value.ToString("yyyyMMdd") != DateTime.Now.ToString("yyyyMMdd"))
                {
                    MdcPrescriptionModeState = ModeState.View;
                }
                else
                {
                    ModeEditMdc();
                }
                cboPrescriptionType.Text = CurrentMoubleMdc;

            }
            if (tbcRP.SelectedTab == tbpInjection)
            {
                // Unsaved injection changes, flagged false by the clear and generate buttons, are
                // saved before the sheet reloads.
                if (!NormeTra.RHPS.Facade.UserLogin.SaveSate.Injection)
                {
                    SaveInjection();
                }
                this.chkPack.Visible = false;
                this.numPackCount.Visible = false;
                this.lblPickUnit.Visible = false;
                pnlRP.Visible = false;
                injectionGroupList1.Visible = true;
                // The generate button appears only when the drug rows hold at least one named
                // drug.
                int iCount = ToUIMedicineList().Count;
                this.btnInjection.Visible = iCount > 0;
                btnClear.Visible = true;
                lblRP.Visible = false;
                // Loads the saved groups for the current prescription; a positive result hides the
                // tab strip and the generate button.
                int iR = injectionGroupList1.Open(this.lblID.Text);
                // Dated today: the group list follows the form's mode and the clear button shows.
                // Any other date locks the list and hides both buttons.
                if (dtpPrescriptionDate.Value.ToString("yyyyMMdd") == DateTime.Now.ToString("yyyyMMdd"))
                {
                    if (this.MdcPrescriptionModeState == ModeState.View)
                    {
                        this.MdcPrescriptionModeState = ModeState.View;
                        injectionGroupList1.ModeView();
                    }
                    else
                    {
                        injectionGroupList1.ModeEdit();
                    }
                    if (iR > 0)
                    {

                        tbcRP.Visible = false;
                        this.btnInjection.Visible = false;
                    }
                    else
                    {
                        btnInjection.Visible = iCount > 0;
                    }
                    btnClear.Visible = true;
                }
                else
                {
                    injectionGroupList1.GroupModeState = ModeState.View;
                    btnInjection.Visible = false;
                    btnClear.Visible = false;
                }
                // Totals now come from the injection groups, with no pack multiplier.
                this.SumInjectionGroup();
                // The combo and CurrentMoubleInjection both return to the default injection type.
                cboPrescriptionType.Text = CurrentMoubleInjection = MoubleInjection_PRO;
            }
            // TabChange is raised only while the tab strip is visible; calls made with null
            // arguments pass null on.
            if (TabChange != null && tbcRP.Visible)
            {
                this.TabChange(tbcRP.SelectedTab, e);
            }
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Marks the injection sheet unsaved so the next opening of the injection tab saves it
            // first.
            NormeTra.RHPS.Facade.UserLogin.SaveSate.Injection = false;
            injectionGroupList1.ClearText();
        }
        private void btnInjection_Click(object sender, EventArgs e)
        {

            // Rebuilds the sheet from the drug rows and marks it unsaved; the group list is
            // emptied before the new group is added.
            NormeTra.RHPS.Facade.UserLogin.SaveSate.Injection = false;
            injectionGroupList1.Clear();
            // All named rows go into one group in row order, and the first item's usage becomes
            // the group's usage.
            InjectionGroup lsInjectionGroup = new InjectionGroup(0);
            lsInjectionGroup.Clear();
            for (int i = 1; i < 10; i++)
            {
                string rowName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow uiMdcRow = this.pnlRP.Controls[rowName] as MdcPrescriptionRow;
                if (!string.IsNullOrEmpty(uiMdcRow.NameMdc))
                {
                    InjectionGroupItem iit = new InjectionGroupItem();
                    iit.NameMdc = uiMdcRow.NameMdc;
                    iit.Standards = uiMdcRow.Standards;
                    iit.Unit = uiMdcRow.Unit;
                    iit.Count = uiMdcRow.Count;
                    iit.SkinTest = uiMdcRow.SkinTest;
                    iit.UseWay = uiMdcRow.UseWay;
                    iit.UnitCode = uiMdcRow.UnitCode;
                    iit.InPrice = uiMdcRow.InPrice;
                    iit.OutPrice = uiMdcRow.OutPrice;
                    iit.MedicalInsuranceID = uiMdcRow.MedicalInsuranceID;
                    iit.ID = uiMdcRow.ID;
                    lsInjectionGroup.AddInjection(iit);
                    if (lsInjectionGroup.ItemCount == 1)
                    {
                        lsInjectionGroup.UseWayGroup = uiMdcRow.UseWay;
                    }
                }
            }
            if (lsInjectionGroup.ItemCount > 0)
            {
                injectionGroupList1.AddGroup(lsInjectionGroup);
            }
            // An empty result still gets one empty group, so the list is never left without a
            // group.
            if (injectionGroupList1.GroupList.Count == 0)
            {
                injectionGroupList1.AddGroup(new InjectionGroup(0));
            }

        }
        private void injectionGroupList1_GroupEntering(object sender, EventArgs e)
        {
            // Forwards the group list's GroupEntering to this control's subscribers.
            if (this.GroupEntering != null)
            {
                this.GroupEntering.Invoke(sender, e);
            }
        }

        private void numPackCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the pack count moves to the first drug row.
                this.mdcPrescriptionRow1.Focus();
            }
        }

        private void numPackCount_Validated(object sender, EventArgs e)
        {
            // Leaving the pack box recomputes totals, as does every value change below.
            SumPrescription();
        }

        private void numPackCount_ValueChanged(object sender, EventArgs e)
        {
            SumPrescription();
        }

        private void chkPack_CheckStateChanged(object sender, EventArgs e)
        {

            // Checked is true for both Checked and Indeterminate, so the pack count is editable in
            // both. Indeterminate sets 1, Checked sets MdcAmount (3 by default), and Unchecked
            // sets 1 and locks the box.
            numPackCount.Enabled = chkPack.Checked;
            if (chkPack.Checked)
            {
                if (chkPack.CheckState == CheckState.Indeterminate)
                {
                    numPackCount.Value = 1;
                }
                else
                {
                    numPackCount.Value = MdcAmount;
                }
            }
            else
            {
                numPackCount.Value = 1;
            }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public static string PayWay = "";

        /// <summary>
        /// Diagnosis selection changes need no action here.
        /// </summary>
        private void txtClinicalDiagnosis_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the child controls are disposed by
            // the base call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMR = new System.Windows.Forms.Label();
            this.txtTelephone = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cboNation = new System.Windows.Forms.ComboBox();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.txtMdcChsCode = new System.Windows.Forms.TextBox();
            this.cboMdcChsCode = new System.Windows.Forms.ComboBox();
            this.lblMdcChsCodeMsg = new System.Windows.Forms.Label();
            this.lblCost = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.txtSendDruggist = new System.Windows.Forms.TextBox();
            this.txtSum = new System.Windows.Forms.TextBox();
            this.txtCheckDruggist = new System.Windows.Forms.TextBox();
            this.txtExamineDoctor = new System.Windows.Forms.TextBox();
            this.txtAllocationDruggist = new System.Windows.Forms.TextBox();
            this.txtPrescriptionDoctor = new System.Windows.Forms.TextBox();
            this.lblCaptionClear = new System.Windows.Forms.Label();
            this.lblCaptionUse = new System.Windows.Forms.Label();
            this.lblCaptionCount = new System.Windows.Forms.Label();
            this.lblCaptionStandards = new System.Windows.Forms.Label();
            this.lblCaptionName = new System.Windows.Forms.Label();
            this.lblINChs = new System.Windows.Forms.Label();
            this.txtPatientNo = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblRP = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPersonNo = new System.Windows.Forms.TextBox();
            this.dtpPrescriptionDate = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cboAgeUnit = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cboPrescriptionType = new System.Windows.Forms.ComboBox();
            this.lblID = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.line1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboPayType = new System.Windows.Forms.ComboBox();
            this.txtHealthyID = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cboSex = new System.Windows.Forms.ComboBox();
            this.lblPatientID = new System.Windows.Forms.Label();
            this.tbcRP = new System.Windows.Forms.TabControl();
            this.tbpRP = new System.Windows.Forms.TabPage();
            this.tbpInjection = new System.Windows.Forms.TabPage();
            this.pnlRP = new System.Windows.Forms.Panel();
            this.chkPack = new System.Windows.Forms.CheckBox();
            this.btnInjection = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.numPackCount = new System.Windows.Forms.NumericUpDown();
            this.lblPickUnit = new System.Windows.Forms.Label();
            this.cboSubject = new System.Windows.Forms.TextBox();
            this.injectionGroupList1 = new InjectionGroupList();
            this.pagePrescription1 = new PagePrescription();
            this.effectiveDate = new EffectiveDate();
            this.txtClinicalDiagnosis = new ComboxChsCode();
            this.mdcPrescriptionRow9 = new MdcPrescriptionRow();
            this.mdcPrescriptionRow8 = new MdcPrescriptionRow();
            this.mdcPrescriptionRow7 = new MdcPrescriptionRow();
            this.mdcPrescriptionRow6 = new MdcPrescriptionRow();
            this.mdcPrescriptionRow5 = new MdcPrescriptionRow();
            this.mdcPrescriptionRow4 = new MdcPrescriptionRow();
            this.mdcPrescriptionRow3 = new MdcPrescriptionRow();
            this.mdcPrescriptionRow2 = new MdcPrescriptionRow();
            this.mdcPrescriptionRow1 = new MdcPrescriptionRow();
            this.txtWeight = new NumberTextBox();
            this.txtAge = new NumberTextBox();
            this.tbcRP.SuspendLayout();
            this.pnlRP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPackCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMR
            // 
            this.lblMR.AutoSize = true;
            this.lblMR.ForeColor = System.Drawing.Color.Navy;
            this.lblMR.Location = new System.Drawing.Point(338, 35);
            this.lblMR.Name = "lblMR";
            this.lblMR.Size = new System.Drawing.Size(17, 12);
            this.lblMR.TabIndex = 84;
            this.lblMR.Text = "  ";
            // 
            // txtTelephone
            // 
            this.txtTelephone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTelephone.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtTelephone.Location = new System.Drawing.Point(86, 191);
            this.txtTelephone.MaxLength = 20;
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new System.Drawing.Size(191, 21);
            this.txtTelephone.TabIndex = 83;
            this.txtTelephone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTelephone_KeyDown);
            this.txtTelephone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTelephone_KeyPress);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(44, 193);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(41, 12);
            this.label25.TabIndex = 82;
            this.label25.Text = "电话：";
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.ForeColor = System.Drawing.Color.Navy;
            this.btnDelete.Location = new System.Drawing.Point(93, 226);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(47, 23);
            this.btnDelete.TabIndex = 81;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.Color.Navy;
            this.btnAdd.Location = new System.Drawing.Point(43, 226);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(47, 23);
            this.btnAdd.TabIndex = 80;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cboNation
            // 
            this.cboNation.FormattingEnabled = true;
            this.cboNation.Items.AddRange(new object[] {
            "汉族"});
            this.cboNation.Location = new System.Drawing.Point(205, 79);
            this.cboNation.Name = "cboNation";
            this.cboNation.Size = new System.Drawing.Size(72, 20);
            this.cboNation.TabIndex = 78;
            this.cboNation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboNation_KeyDown);
            // 
            // txtMemo
            // 
            this.txtMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMemo.Location = new System.Drawing.Point(59, 277);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(482, 52);
            this.txtMemo.TabIndex = 65;
            // 
            // txtMdcChsCode
            // 
            this.txtMdcChsCode.BackColor = System.Drawing.SystemColors.Info;
            this.txtMdcChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMdcChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMdcChsCode.Location = new System.Drawing.Point(54, 18);
            this.txtMdcChsCode.Name = "txtMdcChsCode";
            this.txtMdcChsCode.Size = new System.Drawing.Size(110, 21);
            this.txtMdcChsCode.TabIndex = 74;
            this.txtMdcChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMdcChsCode_KeyDown);
            // 
            // cboMdcChsCode
            // 
            this.cboMdcChsCode.DropDownWidth = 350;
            this.cboMdcChsCode.FormattingEnabled = true;
            this.cboMdcChsCode.Location = new System.Drawing.Point(54, 19);
            this.cboMdcChsCode.Name = "cboMdcChsCode";
            this.cboMdcChsCode.Size = new System.Drawing.Size(128, 20);
            this.cboMdcChsCode.TabIndex = 73;
            this.cboMdcChsCode.SelectedIndexChanged += new System.EventHandler(this.cboMdcChsCode_SelectedIndexChanged);
            this.cboMdcChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboMdcChsCode_KeyDown);
            // 
            // lblMdcChsCodeMsg
            // 
            this.lblMdcChsCodeMsg.AutoSize = true;
            this.lblMdcChsCodeMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMdcChsCodeMsg.ForeColor = System.Drawing.Color.Navy;
            this.lblMdcChsCodeMsg.Location = new System.Drawing.Point(13, 4);
            this.lblMdcChsCodeMsg.Name = "lblMdcChsCodeMsg";
            this.lblMdcChsCodeMsg.Size = new System.Drawing.Size(135, 12);
            this.lblMdcChsCodeMsg.TabIndex = 72;
            this.lblMdcChsCodeMsg.Text = "输入患者姓名拼音码：";
            // 
            // lblCost
            // 
            this.lblCost.AutoSize = true;
            this.lblCost.Location = new System.Drawing.Point(448, 279);
            this.lblCost.Name = "lblCost";
            this.lblCost.Size = new System.Drawing.Size(11, 12);
            this.lblCost.TabIndex = 71;
            this.lblCost.Text = "0";
            this.lblCost.Visible = false;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(11, 278);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(41, 12);
            this.label29.TabIndex = 64;
            this.label29.Text = "备注：";
            // 
            // txtSendDruggist
            // 
            this.txtSendDruggist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSendDruggist.Location = new System.Drawing.Point(469, 713);
            this.txtSendDruggist.Name = "txtSendDruggist";
            this.txtSendDruggist.Size = new System.Drawing.Size(64, 21);
            this.txtSendDruggist.TabIndex = 62;
            // 
            // txtSum
            // 
            this.txtSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSum.Location = new System.Drawing.Point(469, 682);
            this.txtSum.Name = "txtSum";
            this.txtSum.Size = new System.Drawing.Size(64, 21);
            this.txtSum.TabIndex = 61;
            // 
            // txtCheckDruggist
            // 
            this.txtCheckDruggist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCheckDruggist.Location = new System.Drawing.Point(272, 713);
            this.txtCheckDruggist.Name = "txtCheckDruggist";
            this.txtCheckDruggist.Size = new System.Drawing.Size(64, 21);
            this.txtCheckDruggist.TabIndex = 60;
            // 
            // txtExamineDoctor
            // 
            this.txtExamineDoctor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExamineDoctor.Location = new System.Drawing.Point(272, 682);
            this.txtExamineDoctor.Name = "txtExamineDoctor";
            this.txtExamineDoctor.Size = new System.Drawing.Size(64, 21);
            this.txtExamineDoctor.TabIndex = 59;
            // 
            // txtAllocationDruggist
            // 
            this.txtAllocationDruggist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAllocationDruggist.Location = new System.Drawing.Point(69, 713);
            this.txtAllocationDruggist.Name = "txtAllocationDruggist";
            this.txtAllocationDruggist.Size = new System.Drawing.Size(64, 21);
            this.txtAllocationDruggist.TabIndex = 58;
            // 
            // txtPrescriptionDoctor
            // 
            this.txtPrescriptionDoctor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrescriptionDoctor.Location = new System.Drawing.Point(69, 682);
            this.txtPrescriptionDoctor.Name = "txtPrescriptionDoctor";
            this.txtPrescriptionDoctor.Size = new System.Drawing.Size(64, 21);
            this.txtPrescriptionDoctor.TabIndex = 57;
            // 
            // lblCaptionClear
            // 
            this.lblCaptionClear.BackColor = System.Drawing.SystemColors.Control;
            this.lblCaptionClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCaptionClear.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaptionClear.Location = new System.Drawing.Point(499, 280);
            this.lblCaptionClear.Name = "lblCaptionClear";
            this.lblCaptionClear.Size = new System.Drawing.Size(58, 23);
            this.lblCaptionClear.TabIndex = 56;
            this.lblCaptionClear.Text = "清空";
            this.lblCaptionClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCaptionUse
            // 
            this.lblCaptionUse.BackColor = System.Drawing.SystemColors.Control;
            this.lblCaptionUse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCaptionUse.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaptionUse.Location = new System.Drawing.Point(333, 280);
            this.lblCaptionUse.Name = "lblCaptionUse";
            this.lblCaptionUse.Size = new System.Drawing.Size(167, 23);
            this.lblCaptionUse.TabIndex = 55;
            this.lblCaptionUse.Text = "用量用法";
            this.lblCaptionUse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCaptionCount
            // 
            this.lblCaptionCount.BackColor = System.Drawing.SystemColors.Control;
            this.lblCaptionCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCaptionCount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaptionCount.Location = new System.Drawing.Point(261, 280);
            this.lblCaptionCount.Name = "lblCaptionCount";
            this.lblCaptionCount.Size = new System.Drawing.Size(75, 23);
            this.lblCaptionCount.TabIndex = 54;
            this.lblCaptionCount.Text = "数量";
            this.lblCaptionCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCaptionStandards
            // 
            this.lblCaptionStandards.BackColor = System.Drawing.SystemColors.Control;
            this.lblCaptionStandards.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCaptionStandards.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaptionStandards.Location = new System.Drawing.Point(192, 280);
            this.lblCaptionStandards.Name = "lblCaptionStandards";
            this.lblCaptionStandards.Size = new System.Drawing.Size(70, 23);
            this.lblCaptionStandards.TabIndex = 53;
            this.lblCaptionStandards.Text = "规格";
            this.lblCaptionStandards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCaptionName
            // 
            this.lblCaptionName.BackColor = System.Drawing.SystemColors.Control;
            this.lblCaptionName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCaptionName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCaptionName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaptionName.Location = new System.Drawing.Point(73, 280);
            this.lblCaptionName.Name = "lblCaptionName";
            this.lblCaptionName.Size = new System.Drawing.Size(120, 23);
            this.lblCaptionName.TabIndex = 52;
            this.lblCaptionName.Text = "名称";
            this.lblCaptionName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblINChs
            // 
            this.lblINChs.BackColor = System.Drawing.SystemColors.Control;
            this.lblINChs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblINChs.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblINChs.Location = new System.Drawing.Point(5, 280);
            this.lblINChs.Name = "lblINChs";
            this.lblINChs.Size = new System.Drawing.Size(75, 23);
            this.lblINChs.TabIndex = 51;
            this.lblINChs.Text = "录入拼音码";
            this.lblINChs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPatientNo
            // 
            this.txtPatientNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPatientNo.Location = new System.Drawing.Point(196, 106);
            this.txtPatientNo.MaxLength = 20;
            this.txtPatientNo.Name = "txtPatientNo";
            this.txtPatientNo.Size = new System.Drawing.Size(81, 21);
            this.txtPatientNo.TabIndex = 50;
            this.txtPatientNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPatientNo_KeyDown);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(125, 115);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 12);
            this.label22.TabIndex = 49;
            this.label22.Text = "门诊病历号：";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(424, 722);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(41, 12);
            this.label20.TabIndex = 48;
            this.label20.Text = "发药：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(225, 722);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 47;
            this.label21.Text = "核对：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(27, 722);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 45;
            this.label19.Text = "调配：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(225, 691);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 44;
            this.label18.Text = "审核：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(422, 691);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 43;
            this.label17.Text = "金额：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(26, 691);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 42;
            this.label16.Text = "医师：";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(17, 673);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(540, 3);
            this.groupBox2.TabIndex = 41;
            this.groupBox2.TabStop = false;
            // 
            // lblRP
            // 
            this.lblRP.AutoSize = true;
            this.lblRP.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRP.Location = new System.Drawing.Point(1, 220);
            this.lblRP.Name = "lblRP";
            this.lblRP.Size = new System.Drawing.Size(45, 29);
            this.lblRP.TabIndex = 34;
            this.lblRP.Text = "Rp";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Location = new System.Drawing.Point(9, 216);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(540, 3);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(490, 81);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 32;
            this.label14.Text = "千克";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(425, 80);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 30;
            this.label13.Text = "体重：";
            // 
            // txtPersonNo
            // 
            this.txtPersonNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPersonNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPersonNo.Location = new System.Drawing.Point(385, 106);
            this.txtPersonNo.MaxLength = 18;
            this.txtPersonNo.Name = "txtPersonNo";
            this.txtPersonNo.Size = new System.Drawing.Size(131, 21);
            this.txtPersonNo.TabIndex = 29;
            this.txtPersonNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPersonNo_KeyDown);
            // 
            // dtpPrescriptionDate
            // 
            this.dtpPrescriptionDate.Location = new System.Drawing.Point(386, 134);
            this.dtpPrescriptionDate.Name = "dtpPrescriptionDate";
            this.dtpPrescriptionDate.Size = new System.Drawing.Size(130, 21);
            this.dtpPrescriptionDate.TabIndex = 28;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(315, 141);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 27;
            this.label12.Text = "开具时间：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(314, 115);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 26;
            this.label11.Text = "身份证号：";
            // 
            // txtAddress
            // 
            this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAddress.Location = new System.Drawing.Point(85, 162);
            this.txtAddress.MaxLength = 60;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(431, 21);
            this.txtAddress.TabIndex = 24;
            this.txtAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(44, 165);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 23;
            this.label10.Text = "住址：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 142);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 22;
            this.label9.Text = "临床诊断：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 115);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 18;
            this.label8.Text = "科别：";
            // 
            // cboAgeUnit
            // 
            this.cboAgeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAgeUnit.FormattingEnabled = true;
            this.cboAgeUnit.Items.AddRange(new object[] {
            " ",
            "岁",
            "月",
            "周",
            "天"});
            this.cboAgeUnit.Location = new System.Drawing.Point(382, 78);
            this.cboAgeUnit.Name = "cboAgeUnit";
            this.cboAgeUnit.Size = new System.Drawing.Size(38, 20);
            this.cboAgeUnit.TabIndex = 17;
            this.cboAgeUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboAgeUnit_KeyDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(317, 81);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "年龄：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(125, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "性别：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "姓名：";
            // 
            // cboPrescriptionType
            // 
            this.cboPrescriptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrescriptionType.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboPrescriptionType.FormattingEnabled = true;
            this.cboPrescriptionType.Items.AddRange(new object[] {
            "普通",
            "急诊",
            "儿科",
            "麻、精一",
            "精二"});
            this.cboPrescriptionType.Location = new System.Drawing.Point(448, 2);
            this.cboPrescriptionType.Name = "cboPrescriptionType";
            this.cboPrescriptionType.Size = new System.Drawing.Size(109, 28);
            this.cboPrescriptionType.TabIndex = 9;
            // 
            // lblID
            // 
            this.lblID.Location = new System.Drawing.Point(445, 54);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(89, 13);
            this.lblID.TabIndex = 8;
            this.lblID.Text = "XR12070101001";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(381, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "处方编号：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(127, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "医疗证/医保卡号：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "费别：";
            // 
            // line1
            // 
            this.line1.BackColor = System.Drawing.Color.White;
            this.line1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.line1.Location = new System.Drawing.Point(10, 71);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(540, 3);
            this.line1.TabIndex = 3;
            this.line1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(192, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 21);
            this.label1.TabIndex = 2;
            this.label1.Text = "西药处方笺";
            // 
            // cboPayType
            // 
            this.cboPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboPayType.FormattingEnabled = true;
            this.cboPayType.Items.AddRange(new object[] {
            "自费",
            "公费",
            "医保",
            "其他",
            "合医",
            "生育保险",
            "商业保险"});
            this.cboPayType.Location = new System.Drawing.Point(54, 49);
            this.cboPayType.Name = "cboPayType";
            this.cboPayType.Size = new System.Drawing.Size(52, 20);
            this.cboPayType.TabIndex = 85;
            this.cboPayType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboPayType_KeyDown);
            // 
            // txtHealthyID
            // 
            this.txtHealthyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHealthyID.Location = new System.Drawing.Point(231, 48);
            this.txtHealthyID.MaxLength = 20;
            this.txtHealthyID.Name = "txtHealthyID";
            this.txtHealthyID.Size = new System.Drawing.Size(101, 21);
            this.txtHealthyID.TabIndex = 86;
            this.txtHealthyID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHealthyID_KeyDown);
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.Location = new System.Drawing.Point(54, 78);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtName.Size = new System.Drawing.Size(64, 21);
            this.txtName.TabIndex = 87;
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            // 
            // cboSex
            // 
            this.cboSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSex.FormattingEnabled = true;
            this.cboSex.Items.AddRange(new object[] {
            "男",
            "女",
            " "});
            this.cboSex.Location = new System.Drawing.Point(157, 79);
            this.cboSex.Name = "cboSex";
            this.cboSex.Size = new System.Drawing.Size(45, 20);
            this.cboSex.TabIndex = 88;
            this.cboSex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboSex_KeyDown);
            // 
            // lblPatientID
            // 
            this.lblPatientID.AutoSize = true;
            this.lblPatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPatientID.Location = new System.Drawing.Point(351, 15);
            this.lblPatientID.Name = "lblPatientID";
            this.lblPatientID.Size = new System.Drawing.Size(2, 14);
            this.lblPatientID.TabIndex = 226;
            this.lblPatientID.Visible = false;
            // 
            // tbcRP
            // 
            this.tbcRP.Controls.Add(this.tbpRP);
            this.tbcRP.Controls.Add(this.tbpInjection);
            this.tbcRP.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbcRP.Location = new System.Drawing.Point(42, 254);
            this.tbcRP.Name = "tbcRP";
            this.tbcRP.SelectedIndex = 0;
            this.tbcRP.Size = new System.Drawing.Size(519, 26);
            this.tbcRP.TabIndex = 227;
            this.tbcRP.SelectedIndexChanged += new System.EventHandler(this.tbcRP_SelectedIndexChanged);
            // 
            // tbpRP
            // 
            this.tbpRP.BackColor = System.Drawing.Color.Transparent;
            this.tbpRP.Location = new System.Drawing.Point(4, 24);
            this.tbpRP.Name = "tbpRP";
            this.tbpRP.Padding = new System.Windows.Forms.Padding(3);
            this.tbpRP.Size = new System.Drawing.Size(511, 0);
            this.tbpRP.TabIndex = 0;
            this.tbpRP.Text = "处方单";
            this.tbpRP.UseVisualStyleBackColor = true;
            // 
            // tbpInjection
            // 
            this.tbpInjection.BackColor = System.Drawing.Color.Transparent;
            this.tbpInjection.Location = new System.Drawing.Point(4, 24);
            this.tbpInjection.Name = "tbpInjection";
            this.tbpInjection.Padding = new System.Windows.Forms.Padding(3);
            this.tbpInjection.Size = new System.Drawing.Size(511, 0);
            this.tbpInjection.TabIndex = 1;
            this.tbpInjection.Text = "分组处方单";
            this.tbpInjection.UseVisualStyleBackColor = true;
            // 
            // pnlRP
            // 
            this.pnlRP.Controls.Add(this.label29);
            this.pnlRP.Controls.Add(this.txtMemo);
            this.pnlRP.Controls.Add(this.lblCost);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow9);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow5);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow4);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow3);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow2);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow8);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow1);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow6);
            this.pnlRP.Controls.Add(this.mdcPrescriptionRow7);
            this.pnlRP.Location = new System.Drawing.Point(1, 308);
            this.pnlRP.Name = "pnlRP";
            this.pnlRP.Size = new System.Drawing.Size(570, 362);
            this.pnlRP.TabIndex = 228;
            // 
            // chkPack
            // 
            this.chkPack.AutoSize = true;
            this.chkPack.Checked = true;
            this.chkPack.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkPack.Location = new System.Drawing.Point(340, 255);
            this.chkPack.Name = "chkPack";
            this.chkPack.Size = new System.Drawing.Size(48, 16);
            this.chkPack.TabIndex = 235;
            this.chkPack.Text = "拆零";
            this.chkPack.ThreeState = true;
            this.chkPack.UseVisualStyleBackColor = true;
            this.chkPack.CheckStateChanged += new System.EventHandler(this.chkPack_CheckStateChanged);
            // 
            // btnInjection
            // 
            this.btnInjection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInjection.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInjection.ForeColor = System.Drawing.Color.Navy;
            this.btnInjection.Location = new System.Drawing.Point(150, 226);
            this.btnInjection.Name = "btnInjection";
            this.btnInjection.Size = new System.Drawing.Size(77, 23);
            this.btnInjection.TabIndex = 230;
            this.btnInjection.Text = "生成注射单";
            this.btnInjection.UseVisualStyleBackColor = true;
            this.btnInjection.Click += new System.EventHandler(this.btnInjection_Click);
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.ForeColor = System.Drawing.Color.Navy;
            this.btnClear.Location = new System.Drawing.Point(232, 226);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(48, 23);
            this.btnClear.TabIndex = 231;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(317, 192);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 232;
            this.label15.Text = "有效日期：";
            // 
            // numPackCount
            // 
            this.numPackCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numPackCount.Enabled = false;
            this.numPackCount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numPackCount.Location = new System.Drawing.Point(390, 250);
            this.numPackCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPackCount.Name = "numPackCount";
            this.numPackCount.Size = new System.Drawing.Size(50, 21);
            this.numPackCount.TabIndex = 236;
            this.numPackCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numPackCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPackCount.ValueChanged += new System.EventHandler(this.numPackCount_ValueChanged);
            this.numPackCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numPackCount_KeyDown);
            this.numPackCount.Validated += new System.EventHandler(this.numPackCount_Validated);
            // 
            // lblPickUnit
            // 
            this.lblPickUnit.AutoSize = true;
            this.lblPickUnit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPickUnit.Location = new System.Drawing.Point(442, 251);
            this.lblPickUnit.Name = "lblPickUnit";
            this.lblPickUnit.Size = new System.Drawing.Size(25, 16);
            this.lblPickUnit.TabIndex = 237;
            this.lblPickUnit.Text = "包";
            // 
            // cboSubject
            // 
            this.cboSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cboSubject.Location = new System.Drawing.Point(54, 105);
            this.cboSubject.Name = "cboSubject";
            this.cboSubject.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cboSubject.Size = new System.Drawing.Size(64, 21);
            this.cboSubject.TabIndex = 238;
            // 
            // injectionGroupList1
            // 
            this.injectionGroupList1.BackColor = System.Drawing.SystemColors.Control;
            this.injectionGroupList1.Font = new System.Drawing.Font("宋体", 9F);
            this.injectionGroupList1.InjectionID = "";
            this.injectionGroupList1.Location = new System.Drawing.Point(499, 246);
            this.injectionGroupList1.Name = "injectionGroupList1";
            this.injectionGroupList1.Size = new System.Drawing.Size(162, 201);
            this.injectionGroupList1.TabIndex = 229;
            this.injectionGroupList1.GroupEntering += new InjectionGroupList.GroupEventHandler(this.injectionGroupList1_GroupEntering);
            this.injectionGroupList1.MdcValidated += new System.EventHandler(this.Mdc_Validated);
            // 
            // pagePrescription1
            // 
            this.pagePrescription1.CurrentPrescriptionID = "";
            this.pagePrescription1.IsMedicalRecord = true;
            this.pagePrescription1.Location = new System.Drawing.Point(321, 221);
            this.pagePrescription1.Name = "pagePrescription1";
            this.pagePrescription1.PageCount = 0;
            this.pagePrescription1.PageType = 'X';
            this.pagePrescription1.Size = new System.Drawing.Size(213, 28);
            this.pagePrescription1.TabIndex = 234;
            this.pagePrescription1.Visible = false;
            // 
            // effectiveDate
            // 
            this.effectiveDate.Location = new System.Drawing.Point(383, 188);
            this.effectiveDate.Name = "effectiveDate";
            this.effectiveDate.Size = new System.Drawing.Size(133, 26);
            this.effectiveDate.TabIndex = 233;
            // 
            // txtClinicalDiagnosis
            // 
            this.txtClinicalDiagnosis.BackColor = System.Drawing.Color.White;
            this.txtClinicalDiagnosis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.txtClinicalDiagnosis.DropDownWidth = 400;
            this.txtClinicalDiagnosis.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.txtClinicalDiagnosis.FoucDownContrl = this.txtAddress;
            this.txtClinicalDiagnosis.FoucEnterContrl = this.txtAddress;
            this.txtClinicalDiagnosis.FoucLeftContrl = this.txtPersonNo;
            this.txtClinicalDiagnosis.FoucRightContrl = this.dtpPrescriptionDate;
            this.txtClinicalDiagnosis.FoucUpContrl = this.txtPersonNo;
            this.txtClinicalDiagnosis.IllNameSource = IllNameSourceType.YBPTMdc;
            this.txtClinicalDiagnosis.Location = new System.Drawing.Point(84, 138);
            this.txtClinicalDiagnosis.MdcType = 'X';
            this.txtClinicalDiagnosis.Name = "txtClinicalDiagnosis";
            this.txtClinicalDiagnosis.NodeType = "ZD";
            this.txtClinicalDiagnosis.Size = new System.Drawing.Size(193, 20);
            this.txtClinicalDiagnosis.TabIndex = 0;
            this.txtClinicalDiagnosis.SelectedIndexChanged += new System.EventHandler(this.txtClinicalDiagnosis_SelectedIndexChanged);
            // 
            // mdcPrescriptionRow9
            // 
            this.mdcPrescriptionRow9.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow9.Count = "";
            this.mdcPrescriptionRow9.CurCount = 0F;
            this.mdcPrescriptionRow9.FoucDownContrl = this.txtMemo;
            this.mdcPrescriptionRow9.FoucEnterContrl = this.txtMemo;
            this.mdcPrescriptionRow9.FoucLeftContrl = null;
            this.mdcPrescriptionRow9.FoucRightContrl = null;
            this.mdcPrescriptionRow9.FoucUpContrl = this.mdcPrescriptionRow8;
            this.mdcPrescriptionRow9.ID = "";
            this.mdcPrescriptionRow9.InPrice = 0F;
            this.mdcPrescriptionRow9.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow9.IsCheck = true;
            this.mdcPrescriptionRow9.IsCheckPack = this.chkPack;
            this.mdcPrescriptionRow9.Location = new System.Drawing.Point(16, 238);
            this.mdcPrescriptionRow9.MdcCostSum = 0F;
            this.mdcPrescriptionRow9.MdcSum = 0F;
            this.mdcPrescriptionRow9.MedicalInsuranceID = null;
            this.mdcPrescriptionRow9.Name = "mdcPrescriptionRow9";
            this.mdcPrescriptionRow9.NameMdc = "";
            this.mdcPrescriptionRow9.OutPrice = 0F;
            this.mdcPrescriptionRow9.PriceCode = "";
            this.mdcPrescriptionRow9.RelationID = "";
            this.mdcPrescriptionRow9.Size = new System.Drawing.Size(537, 23);
            this.mdcPrescriptionRow9.SkinTest = "";
            this.mdcPrescriptionRow9.Standards = "";
            this.mdcPrescriptionRow9.TabIndex = 77;
            this.mdcPrescriptionRow9.TempPrice = 0F;
            this.mdcPrescriptionRow9.TypeCode = "";
            this.mdcPrescriptionRow9.Unit = "";
            this.mdcPrescriptionRow9.UnitCode = "";
            this.mdcPrescriptionRow9.UseWay = "";
            this.mdcPrescriptionRow9.YBPrice = 0F;
            this.mdcPrescriptionRow9.MdcEntering += new MdcPrescriptionRow.MdcEventHandler(this.mdcPrescriptionRow1_MdcEntering);
            this.mdcPrescriptionRow9.MdcValidated += new System.EventHandler(this.mdcPrescriptionRow1_MdcValidated);
            this.mdcPrescriptionRow9.Enter += new System.EventHandler(this.mdcPrescriptionRow1_Enter);
            // 
            // mdcPrescriptionRow8
            // 
            this.mdcPrescriptionRow8.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow8.Count = "";
            this.mdcPrescriptionRow8.CurCount = 0F;
            this.mdcPrescriptionRow8.FoucDownContrl = this.mdcPrescriptionRow9;
            this.mdcPrescriptionRow8.FoucEnterContrl = this.mdcPrescriptionRow9;
            this.mdcPrescriptionRow8.FoucLeftContrl = null;
            this.mdcPrescriptionRow8.FoucRightContrl = null;
            this.mdcPrescriptionRow8.FoucUpContrl = this.mdcPrescriptionRow7;
            this.mdcPrescriptionRow8.ID = "";
            this.mdcPrescriptionRow8.InPrice = 0F;
            this.mdcPrescriptionRow8.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow8.IsCheck = true;
            this.mdcPrescriptionRow8.IsCheckPack = this.chkPack;
            this.mdcPrescriptionRow8.Location = new System.Drawing.Point(16, 209);
            this.mdcPrescriptionRow8.MdcCostSum = 0F;
            this.mdcPrescriptionRow8.MdcSum = 0F;
            this.mdcPrescriptionRow8.MedicalInsuranceID = null;
            this.mdcPrescriptionRow8.Name = "mdcPrescriptionRow8";
            this.mdcPrescriptionRow8.NameMdc = "";
            this.mdcPrescriptionRow8.OutPrice = 0F;
            this.mdcPrescriptionRow8.PriceCode = "";
            this.mdcPrescriptionRow8.RelationID = "";
            this.mdcPrescriptionRow8.Size = new System.Drawing.Size(537, 23);
            this.mdcPrescriptionRow8.SkinTest = "";
            this.mdcPrescriptionRow8.Standards = "";
            this.mdcPrescriptionRow8.TabIndex = 76;
            this.mdcPrescriptionRow8.TempPrice = 0F;
            this.mdcPrescriptionRow8.TypeCode = "";
            this.mdcPrescriptionRow8.Unit = "";
            this.mdcPrescriptionRow8.UnitCode = "";
            this.mdcPrescriptionRow8.UseWay = "";
            this.mdcPrescriptionRow8.YBPrice = 0F;
            this.mdcPrescriptionRow8.MdcEntering += new MdcPrescriptionRow.MdcEventHandler(this.mdcPrescriptionRow1_MdcEntering);
            this.mdcPrescriptionRow8.MdcValidated += new System.EventHandler(this.mdcPrescriptionRow1_MdcValidated);
            this.mdcPrescriptionRow8.Enter += new System.EventHandler(this.mdcPrescriptionRow1_Enter);
            // 
            // mdcPrescriptionRow7
            // 
            this.mdcPrescriptionRow7.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow7.Count = "";
            this.mdcPrescriptionRow7.CurCount = 0F;
            this.mdcPrescriptionRow7.FoucDownContrl = this.mdcPrescriptionRow8;
            this.mdcPrescriptionRow7.FoucEnterContrl = this.mdcPrescriptionRow8;
            this.mdcPrescriptionRow7.FoucLeftContrl = null;
            this.mdcPrescriptionRow7.FoucRightContrl = null;
            this.mdcPrescriptionRow7.FoucUpContrl = this.mdcPrescriptionRow6;
            this.mdcPrescriptionRow7.ID = "";
            this.mdcPrescriptionRow7.InPrice = 0F;
            this.mdcPrescriptionRow7.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow7.IsCheck = true;
            this.mdcPrescriptionRow7.IsCheckPack = this.chkPack;
            this.mdcPrescriptionRow7.Location = new System.Drawing.Point(16, 178);
            this.mdcPrescriptionRow7.MdcCostSum = 0F;
            this.mdcPrescriptionRow7.MdcSum = 0F;
            this.mdcPrescriptionRow7.MedicalInsuranceID = null;
            this.mdcPrescriptionRow7.Name = "mdcPrescriptionRow7";
            this.mdcPrescriptionRow7.NameMdc = "";
            this.mdcPrescriptionRow7.OutPrice = 0F;
            this.mdcPrescriptionRow7.PriceCode = "";
            this.mdcPrescriptionRow7.RelationID = "";
            this.mdcPrescriptionRow7.Size = new System.Drawing.Size(537, 23);
            this.mdcPrescriptionRow7.SkinTest = "";
            this.mdcPrescriptionRow7.Standards = "";
            this.mdcPrescriptionRow7.TabIndex = 75;
            this.mdcPrescriptionRow7.TempPrice = 0F;
            this.mdcPrescriptionRow7.TypeCode = "";
            this.mdcPrescriptionRow7.Unit = "";
            this.mdcPrescriptionRow7.UnitCode = "";
            this.mdcPrescriptionRow7.UseWay = "";
            this.mdcPrescriptionRow7.YBPrice = 0F;
            this.mdcPrescriptionRow7.MdcEntering += new MdcPrescriptionRow.MdcEventHandler(this.mdcPrescriptionRow1_MdcEntering);
            this.mdcPrescriptionRow7.MdcValidated += new System.EventHandler(this.mdcPrescriptionRow1_MdcValidated);
            this.mdcPrescriptionRow7.Enter += new System.EventHandler(this.mdcPrescriptionRow1_Enter);
            // 
            // mdcPrescriptionRow6
            // 
            this.mdcPrescriptionRow6.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow6.Count = "";
            this.mdcPrescriptionRow6.CurCount = 0F;
            this.mdcPrescriptionRow6.FoucDownContrl = this.mdcPrescriptionRow7;
            this.mdcPrescriptionRow6.FoucEnterContrl = this.mdcPrescriptionRow7;
            this.mdcPrescriptionRow6.FoucLeftContrl = null;
            this.mdcPrescriptionRow6.FoucRightContrl = null;
            this.mdcPrescriptionRow6.FoucUpContrl = this.mdcPrescriptionRow5;
            this.mdcPrescriptionRow6.ID = "";
            this.mdcPrescriptionRow6.InPrice = 0F;
            this.mdcPrescriptionRow6.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow6.IsCheck = true;
            this.mdcPrescriptionRow6.IsCheckPack = this.chkPack;
            this.mdcPrescriptionRow6.Location = new System.Drawing.Point(16, 145);
            this.mdcPrescriptionRow6.MdcCostSum = 0F;
            this.mdcPrescriptionRow6.MdcSum = 0F;
            this.mdcPrescriptionRow6.MedicalInsuranceID = null;
            this.mdcPrescriptionRow6.Name = "mdcPrescriptionRow6";
            this.mdcPrescriptionRow6.NameMdc = "";
            this.mdcPrescriptionRow6.OutPrice = 0F;
            this.mdcPrescriptionRow6.PriceCode = "";
            this.mdcPrescriptionRow6.RelationID = "";
            this.mdcPrescriptionRow6.Size = new System.Drawing.Size(537, 23);
            this.mdcPrescriptionRow6.SkinTest = "";
            this.mdcPrescriptionRow6.Standards = "";
            this.mdcPrescriptionRow6.TabIndex = 63;
            this.mdcPrescriptionRow6.TempPrice = 0F;
            this.mdcPrescriptionRow6.TypeCode = "";
            this.mdcPrescriptionRow6.Unit = "";
            this.mdcPrescriptionRow6.UnitCode = "";
            this.mdcPrescriptionRow6.UseWay = "";
            this.mdcPrescriptionRow6.YBPrice = 0F;
            this.mdcPrescriptionRow6.MdcEntering += new MdcPrescriptionRow.MdcEventHandler(this.mdcPrescriptionRow1_MdcEntering);
            this.mdcPrescriptionRow6.MdcValidated += new System.EventHandler(this.mdcPrescriptionRow1_MdcValidated);
            this.mdcPrescriptionRow6.Enter += new System.EventHandler(this.mdcPrescriptionRow1_Enter);
            // 
            // mdcPrescriptionRow5
            // 
            this.mdcPrescriptionRow5.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow5.Count = "";
            this.mdcPrescriptionRow5.CurCount = 0F;
            this.mdcPrescriptionRow5.FoucDownContrl = this.mdcPrescriptionRow6;
            this.mdcPrescriptionRow5.FoucEnterContrl = this.mdcPrescriptionRow6;
            this.mdcPrescriptionRow5.FoucLeftContrl = null;
            this.mdcPrescriptionRow5.FoucRightContrl = null;
            this.mdcPrescriptionRow5.FoucUpContrl = this.mdcPrescriptionRow4;
            this.mdcPrescriptionRow5.ID = "";
            this.mdcPrescriptionRow5.InPrice = 0F;
            this.mdcPrescriptionRow5.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow5.IsCheck = true;
            this.mdcPrescriptionRow5.IsCheckPack = this.chkPack;
            this.mdcPrescriptionRow5.Location = new System.Drawing.Point(16, 116);
            this.mdcPrescriptionRow5.MdcCostSum = 0F;
            this.mdcPrescriptionRow5.MdcSum = 0F;
            this.mdcPrescriptionRow5.MedicalInsuranceID = null;
            this.mdcPrescriptionRow5.Name = "mdcPrescriptionRow5";
            this.mdcPrescriptionRow5.NameMdc = "";
            this.mdcPrescriptionRow5.OutPrice = 0F;
            this.mdcPrescriptionRow5.PriceCode = "";
            this.mdcPrescriptionRow5.RelationID = "";
            this.mdcPrescriptionRow5.Size = new System.Drawing.Size(537, 23);
            this.mdcPrescriptionRow5.SkinTest = "";
            this.mdcPrescriptionRow5.Standards = "";
            this.mdcPrescriptionRow5.TabIndex = 39;
            this.mdcPrescriptionRow5.TempPrice = 0F;
            this.mdcPrescriptionRow5.TypeCode = "";
            this.mdcPrescriptionRow5.Unit = "";
            this.mdcPrescriptionRow5.UnitCode = "";
            this.mdcPrescriptionRow5.UseWay = "";
            this.mdcPrescriptionRow5.YBPrice = 0F;
            this.mdcPrescriptionRow5.MdcEntering += new MdcPrescriptionRow.MdcEventHandler(this.mdcPrescriptionRow1_MdcEntering);
            this.mdcPrescriptionRow5.MdcValidated += new System.EventHandler(this.mdcPrescriptionRow1_MdcValidated);
            this.mdcPrescriptionRow5.Enter += new System.EventHandler(this.mdcPrescriptionRow1_Enter);
            // 
            // mdcPrescriptionRow4
            // 
            this.mdcPrescriptionRow4.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow4.Count = "";
            this.mdcPrescriptionRow4.CurCount = 0F;
            this.mdcPrescriptionRow4.FoucDownContrl = this.mdcPrescriptionRow5;
            this.mdcPrescriptionRow4.FoucEnterContrl = this.mdcPrescriptionRow5;
            this.mdcPrescriptionRow4.FoucLeftContrl = null;
            this.mdcPrescriptionRow4.FoucRightContrl = null;
            this.mdcPrescriptionRow4.FoucUpContrl = this.mdcPrescriptionRow3;
            this.mdcPrescriptionRow4.ID = "";
            this.mdcPrescriptionRow4.InPrice = 0F;
            this.mdcPrescriptionRow4.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow4.IsCheck = true;
            this.mdcPrescriptionRow4.IsCheckPack = this.chkPack;
            this.mdcPrescriptionRow4.Location = new System.Drawing.Point(16, 87);
            this.mdcPrescriptionRow4.MdcCostSum = 0F;
            this.mdcPrescriptionRow4.MdcSum = 0F;
            this.mdcPrescriptionRow4.MedicalInsuranceID = null;
            this.mdcPrescriptionRow4.Name = "mdcPrescriptionRow4";
            this.mdcPrescriptionRow4.NameMdc = "";
            this.mdcPrescriptionRow4.OutPrice = 0F;
            this.mdcPrescriptionRow4.PriceCode = "";
            this.mdcPrescriptionRow4.RelationID = "";
            this.mdcPrescriptionRow4.Size = new System.Drawing.Size(537, 23);
            this.mdcPrescriptionRow4.SkinTest = "";
            this.mdcPrescriptionRow4.Standards = "";
            this.mdcPrescriptionRow4.TabIndex = 38;
            this.mdcPrescriptionRow4.TempPrice = 0F;
            this.mdcPrescriptionRow4.TypeCode = "";
            this.mdcPrescriptionRow4.Unit = "";
            this.mdcPrescriptionRow4.UnitCode = "";
            this.mdcPrescriptionRow4.UseWay = "";
            this.mdcPrescriptionRow4.YBPrice = 0F;
            this.mdcPrescriptionRow4.MdcEntering += new MdcPrescriptionRow.MdcEventHandler(this.mdcPrescriptionRow1_MdcEntering);
            this.mdcPrescriptionRow4.MdcValidated += new System.EventHandler(this.mdcPrescriptionRow1_MdcValidated);
            this.mdcPrescriptionRow4.Enter += new System.EventHandler(this.mdcPrescriptionRow1_Enter);
            // 
            // mdcPrescriptionRow3
            // 
            this.mdcPrescriptionRow3.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow3.Count = "";
            this.mdcPrescriptionRow3.CurCount = 0F;
            this.mdcPrescriptionRow3.FoucDownContrl = this.mdcPrescriptionRow4;
            this.mdcPrescriptionRow3.FoucEnterContrl = this.mdcPrescriptionRow4;
            this.mdcPrescriptionRow3.FoucLeftContrl = null;
            this.mdcPrescriptionRow3.FoucRightContrl = null;
            this.mdcPrescriptionRow3.FoucUpContrl = this.mdcPrescriptionRow2;
            this.mdcPrescriptionRow3.ID = "";
            this.mdcPrescriptionRow3.InPrice = 0F;
            this.mdcPrescriptionRow3.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow3.IsCheck = true;
            this.mdcPrescriptionRow3.IsCheckPack = this.chkPack;
            this.mdcPrescriptionRow3.Location = new System.Drawing.Point(16, 58);
            this.mdcPrescriptionRow3.MdcCostSum = 0F;
            this.mdcPrescriptionRow3.MdcSum = 0F;
            this.mdcPrescriptionRow3.MedicalInsuranceID = null;
            this.mdcPrescriptionRow3.Name = "mdcPrescriptionRow3";
            this.mdcPrescriptionRow3.NameMdc = "";
            this.mdcPrescriptionRow3.OutPrice = 0F;
            this.mdcPrescriptionRow3.PriceCode = "";
            this.mdcPrescriptionRow3.RelationID = "";
            this.mdcPrescriptionRow3.Size = new System.Drawing.Size(537, 23);
            this.mdcPrescriptionRow3.SkinTest = "";
            this.mdcPrescriptionRow3.Standards = "";
            this.mdcPrescriptionRow3.TabIndex = 37;
            this.mdcPrescriptionRow3.TempPrice = 0F;
            this.mdcPrescriptionRow3.TypeCode = "";
            this.mdcPrescriptionRow3.Unit = "";
            this.mdcPrescriptionRow3.UnitCode = "";
            this.mdcPrescriptionRow3.UseWay = "";
            this.mdcPrescriptionRow3.YBPrice = 0F;
            this.mdcPrescriptionRow3.MdcEntering += new MdcPrescriptionRow.MdcEventHandler(this.mdcPrescriptionRow1_MdcEntering);
            this.mdcPrescriptionRow3.MdcValidated += new System.EventHandler(this.mdcPrescriptionRow1_MdcValidated);
            this.mdcPrescriptionRow3.Enter += new System.EventHandler(this.mdcPrescriptionRow1_Enter);
            // 
            // mdcPrescriptionRow2
            // 
            this.mdcPrescriptionRow2.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow2.Count = "";
            this.mdcPrescriptionRow2.CurCount = 0F;
            this.mdcPrescriptionRow2.FoucDownContrl = this.mdcPrescriptionRow3;
            this.mdcPrescriptionRow2.FoucEnterContrl = this.mdcPrescriptionRow3;
            this.mdcPrescriptionRow2.FoucLeftContrl = null;
            this.mdcPrescriptionRow2.FoucRightContrl = null;
            this.mdcPrescriptionRow2.FoucUpContrl = this.mdcPrescriptionRow1;
            this.mdcPrescriptionRow2.ID = "";
            this.mdcPrescriptionRow2.InPrice = 0F;
            this.mdcPrescriptionRow2.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow2.IsCheck = true;
            this.mdcPrescriptionRow2.IsCheckPack = this.chkPack;
            this.mdcPrescriptionRow2.Location = new System.Drawing.Point(16, 29);
            this.mdcPrescriptionRow2.MdcCostSum = 0F;
            this.mdcPrescriptionRow2.MdcSum = 0F;
            this.mdcPrescriptionRow2.MedicalInsuranceID = null;
            this.mdcPrescriptionRow2.Name = "mdcPrescriptionRow2";
            this.mdcPrescriptionRow2.NameMdc = "";
            this.mdcPrescriptionRow2.OutPrice = 0F;
            this.mdcPrescriptionRow2.PriceCode = "";
            this.mdcPrescriptionRow2.RelationID = "";
            this.mdcPrescriptionRow2.Size = new System.Drawing.Size(537, 23);
            this.mdcPrescriptionRow2.SkinTest = "";
            this.mdcPrescriptionRow2.Standards = "";
            this.mdcPrescriptionRow2.TabIndex = 36;
            this.mdcPrescriptionRow2.TempPrice = 0F;
            this.mdcPrescriptionRow2.TypeCode = "";
            this.mdcPrescriptionRow2.Unit = "";
            this.mdcPrescriptionRow2.UnitCode = "";
            this.mdcPrescriptionRow2.UseWay = "";
            this.mdcPrescriptionRow2.YBPrice = 0F;
            this.mdcPrescriptionRow2.MdcEntering += new MdcPrescriptionRow.MdcEventHandler(this.mdcPrescriptionRow1_MdcEntering);
            this.mdcPrescriptionRow2.MdcValidated += new System.EventHandler(this.mdcPrescriptionRow1_MdcValidated);
            this.mdcPrescriptionRow2.Enter += new System.EventHandler(this.mdcPrescriptionRow1_Enter);
            // 
            // mdcPrescriptionRow1
            // 
            this.mdcPrescriptionRow1.BackColor = System.Drawing.Color.White;
            this.mdcPrescriptionRow1.Count = "";
            this.mdcPrescriptionRow1.CurCount = 0F;
            this.mdcPrescriptionRow1.FoucDownContrl = this.mdcPrescriptionRow2;
            this.mdcPrescriptionRow1.FoucEnterContrl = this.mdcPrescriptionRow2;
            this.mdcPrescriptionRow1.FoucLeftContrl = null;
            this.mdcPrescriptionRow1.FoucRightContrl = null;
            this.mdcPrescriptionRow1.FoucUpContrl = this.txtTelephone;
            this.mdcPrescriptionRow1.ID = "";
            this.mdcPrescriptionRow1.InPrice = 0F;
            this.mdcPrescriptionRow1.InStorageDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.mdcPrescriptionRow1.IsCheck = true;
            this.mdcPrescriptionRow1.IsCheckPack = this.chkPack;
            this.mdcPrescriptionRow1.Location = new System.Drawing.Point(16, 0);
            this.mdcPrescriptionRow1.MdcCostSum = 0F;
            this.mdcPrescriptionRow1.MdcSum = 0F;
            this.mdcPrescriptionRow1.MedicalInsuranceID = null;
            this.mdcPrescriptionRow1.Name = "mdcPrescriptionRow1";
            this.mdcPrescriptionRow1.NameMdc = "";
            this.mdcPrescriptionRow1.OutPrice = 0F;
            this.mdcPrescriptionRow1.PriceCode = "";
            this.mdcPrescriptionRow1.RelationID = "";
            this.mdcPrescriptionRow1.Size = new System.Drawing.Size(537, 23);
            this.mdcPrescriptionRow1.SkinTest = "";
            this.mdcPrescriptionRow1.Standards = "";
            this.mdcPrescriptionRow1.TabIndex = 35;
            this.mdcPrescriptionRow1.TempPrice = 0F;
            this.mdcPrescriptionRow1.TypeCode = "";
            this.mdcPrescriptionRow1.Unit = "";
            this.mdcPrescriptionRow1.UnitCode = "";
            this.mdcPrescriptionRow1.UseWay = "";
            this.mdcPrescriptionRow1.YBPrice = 0F;
            this.mdcPrescriptionRow1.MdcEntering += new MdcPrescriptionRow.MdcEventHandler(this.mdcPrescriptionRow1_MdcEntering);
            this.mdcPrescriptionRow1.MdcValidated += new System.EventHandler(this.mdcPrescriptionRow1_MdcValidated);
            this.mdcPrescriptionRow1.Enter += new System.EventHandler(this.mdcPrescriptionRow1_Enter);
            // 
            // txtWeight
            // 
            this.txtWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWeight.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtWeight.Location = new System.Drawing.Point(461, 77);
            this.txtWeight.MaxLength = 3;
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new System.Drawing.Size(26, 21);
            this.txtWeight.TabIndex = 70;
            this.txtWeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtWeight_KeyDown);
            // 
            // txtAge
            // 
            this.txtAge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAge.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAge.Location = new System.Drawing.Point(354, 77);
            this.txtAge.MaxLength = 3;
            this.txtAge.Name = "txtAge";
            this.txtAge.Size = new System.Drawing.Size(26, 21);
            this.txtAge.TabIndex = 69;
            this.txtAge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAge_KeyDown);
            // 
            // MdcPrescriptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cboSubject);
            this.Controls.Add(this.injectionGroupList1);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lblPickUnit);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.numPackCount);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.chkPack);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.pagePrescription1);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.effectiveDate);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.txtPrescriptionDoctor);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtAllocationDruggist);
            this.Controls.Add(this.btnInjection);
            this.Controls.Add(this.txtClinicalDiagnosis);
            this.Controls.Add(this.txtExamineDoctor);
            this.Controls.Add(this.pnlRP);
            this.Controls.Add(this.txtCheckDruggist);
            this.Controls.Add(this.tbcRP);
            this.Controls.Add(this.txtSum);
            this.Controls.Add(this.lblPatientID);
            this.Controls.Add(this.txtSendDruggist);
            this.Controls.Add(this.cboSex);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtHealthyID);
            this.Controls.Add(this.cboPayType);
            this.Controls.Add(this.lblMR);
            this.Controls.Add(this.txtTelephone);
            this.Controls.Add(this.lblMdcChsCodeMsg);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboNation);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.cboPrescriptionType);
            this.Controls.Add(this.txtMdcChsCode);
            this.Controls.Add(this.cboMdcChsCode);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.txtAge);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cboAgeUnit);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.dtpPrescriptionDate);
            this.Controls.Add(this.txtPersonNo);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.lblCaptionClear);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblCaptionUse);
            this.Controls.Add(this.lblRP);
            this.Controls.Add(this.lblCaptionCount);
            this.Controls.Add(this.lblCaptionStandards);
            this.Controls.Add(this.lblCaptionName);
            this.Controls.Add(this.lblINChs);
            this.Controls.Add(this.txtPatientNo);
            this.Controls.Add(this.label22);
            this.Name = "MdcPrescriptionView";
            this.Size = new System.Drawing.Size(570, 754);
            this.Load += new System.EventHandler(this.MdcPrescriptionView_Load);
            this.Resize += new System.EventHandler(this.MdcPrescriptionView_Resize);
            this.tbcRP.ResumeLayout(false);
            this.pnlRP.ResumeLayout(false);
            this.pnlRP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPackCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtTelephone;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ComboBox cboNation;
        /// <summary>
        /// Hidden label holding the cost total as text; ToUIPrescription parses it into Cost, and
        /// OpenPrescription restores it from the header.
        /// </summary>
        private System.Windows.Forms.Label lblCost;
        /// <summary>
        /// Weight box; an empty text is saved as 0, and other text must parse as a float.
        /// </summary>
        private NumberTextBox txtWeight;
        private NumberTextBox txtAge;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtSendDruggist;
        private System.Windows.Forms.TextBox txtCheckDruggist;
        private System.Windows.Forms.TextBox txtExamineDoctor;
        private System.Windows.Forms.TextBox txtAllocationDruggist;
        private System.Windows.Forms.Label lblCaptionClear;
        private System.Windows.Forms.Label lblCaptionUse;
        private System.Windows.Forms.Label lblCaptionCount;
        private System.Windows.Forms.Label lblCaptionStandards;
        private System.Windows.Forms.Label lblCaptionName;
        private System.Windows.Forms.Label lblINChs;
        private System.Windows.Forms.TextBox txtPatientNo;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblRP;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPersonNo;
        private System.Windows.Forms.DateTimePicker dtpPrescriptionDate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboAgeUnit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox line1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHealthyID;
        private System.Windows.Forms.ComboBox cboSex;
        public System.Windows.Forms.ComboBox cboPrescriptionType;
        public System.Windows.Forms.ComboBox cboMdcChsCode;
        public System.Windows.Forms.TextBox txtName;
        public System.Windows.Forms.TextBox txtMdcChsCode;
        public System.Windows.Forms.Label lblMdcChsCodeMsg;
        public System.Windows.Forms.Button btnAdd;
        public System.Windows.Forms.TextBox txtMemo;
        public System.Windows.Forms.Label lblID;
        public System.Windows.Forms.Label lblMR;
        /// <summary>
        /// Sum text box; SumPrescription writes 0.00-format totals here and locks it, and
        /// ToUIPrescription saves its text as Formal.
        /// </summary>
        public System.Windows.Forms.TextBox txtSum;
        public MdcPrescriptionRow mdcPrescriptionRow9;
        public MdcPrescriptionRow mdcPrescriptionRow8;
        public MdcPrescriptionRow mdcPrescriptionRow7;
        public MdcPrescriptionRow mdcPrescriptionRow6;
        public MdcPrescriptionRow mdcPrescriptionRow5;
        public MdcPrescriptionRow mdcPrescriptionRow4;
        public MdcPrescriptionRow mdcPrescriptionRow3;
        public MdcPrescriptionRow mdcPrescriptionRow2;
        /// <summary>
        /// First drug row, the target of Enter from the phone box and pack count and of FocusMdc;
        /// its name alone decides whether btnAdd_Click saves first.
        /// </summary>
        public MdcPrescriptionRow mdcPrescriptionRow1;
        /// <summary>
        /// Hidden label holding the bound patient ID; empty or 0 means no patient yet, and the save
        /// methods then create one.
        /// </summary>
        private System.Windows.Forms.Label lblPatientID;
        private System.Windows.Forms.TabPage tbpRP;
        private System.Windows.Forms.TabPage tbpInjection;
        /// <summary>
        /// Parent of the nine drug rows, looked up by name; the rows must stay direct children of
        /// this panel.
        /// </summary>
        private System.Windows.Forms.Panel pnlRP;
        /// <summary>
        /// Holds the injection groups for the ID in InjectionID; the tab handler opens it and
        /// SaveInjection saves it.
        /// </summary>
        private InjectionGroupList injectionGroupList1;
        public System.Windows.Forms.Button btnInjection;
        public System.Windows.Forms.Button btnClear;
        /// <summary>
        /// Tab 0 is the drug rows and tbpInjection the grouped sheets; changing the selection runs
        /// tbcRP_SelectedIndexChanged.
        /// </summary>
        public System.Windows.Forms.TabControl tbcRP;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Holds the effective date; it is set with yyMMdd text and read through GetDate for the
        /// header.
        /// </summary>
        private EffectiveDate effectiveDate;
        /// <summary>
        /// Pager over the patient's prescriptions; its OpenPage callback loads the chosen
        /// prescription.
        /// </summary>
        public PagePrescription pagePrescription1;
        /// <summary>
        /// Three-state pack switch that enables numPackCount and chooses its value.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPack;
        /// <summary>
        /// Pack multiplier for totals and stock checks; its minimum is 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numPackCount;
        private System.Windows.Forms.Label lblPickUnit;
        public System.Windows.Forms.TextBox txtPrescriptionDoctor;
        public System.Windows.Forms.ComboBox cboPayType;
        /// <summary>
        /// A TextBox despite its prefix; it stays read-only in both modes and is filled by code.
        /// </summary>
        public System.Windows.Forms.TextBox cboSubject;
        /// <summary>
        /// Diagnosis entry box of type ComboxChsCode; OpenPrescription puts the stored diagnosis
        /// into it as its only item.
        /// </summary>
        public ComboxChsCode txtClinicalDiagnosis;

        #endregion
    }
}
