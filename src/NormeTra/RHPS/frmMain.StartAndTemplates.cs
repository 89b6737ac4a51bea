/*
 * Builds the main doctor window and manages its prescription template trees. The constructor loads
 * usage lists, sizes controls, and shows or hides tabs, buttons and menus according to the
 * BRIMETEC connection, login database type, connection mode and auto-login. frmMain_Shown then
 * centres the prescription panels, writes the date and user into the status bar, and restores the
 * splitter positions. InitNode rebuilds the Western and item template trees and then calls
 * RefreshNode, which adds the usage, injection and memo roots below the template root. Tree,
 * combo-box and key handlers route actions to the embedded prescription views.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using NormeTra.RHPS;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Facade;
using NormeTra.Net.Unit;
using MessageBox = NormeTra.MIRIVEX.Ctrl.PopupMessageBox;
using System.ComponentModel.Design;
using NormeTra.BRIMETEC.PayBase;
using NormeTra.RHPS.Ctrl;

namespace NormeTra.RHPS
{
    /// <summary>
    /// MainFrame 的摘要说明。
    /// </summary>
    public partial class frmMain : System.Windows.Forms.Form
    {
        //子面板组新添
        ChsFormulaeBLL chsFormulaeBLL = new ChsFormulaeBLL();
        DirFormulaeBLL dirFormulaeBLL = new DirFormulaeBLL();
        FormulaeBLL formulaeBLL = new FormulaeBLL();
        #region 病历库 - 处方库

        DirMedicalMoubleBLL dirMedicalMoubleBLL = new DirMedicalMoubleBLL();

        /// <summary>
        /// 病历库.
        /// 病历库中数据都分为已经用户和未使用用户
        /// </summary>
        MedicalMoubleRecordsBLL medicalMoubleRecordsBLL = new MedicalMoubleRecordsBLL();

        //添加物质备案
        FeesItemRelationBLL feesItemRelationBLL = new FeesItemRelationBLL();
        //更方便的统一管理病例页面的TabPage
        List<TabPage> tabPages = new List<TabPage>();

        /// <summary>
        /// Usage roots for the template trees. RefreshNode removes these nodes and replaces them
        /// with new ones, so a reference taken before that call points to a detached node.
        /// </summary>
        TreeNode useRoot = new TreeNode("用量用法", 7, 7);
        TreeNode useItemRoot = new TreeNode("项目用法", 7, 7);
        TreeNode injRoot = new TreeNode("注射用法", 13, 13);
        TreeNode memoRoot = new TreeNode("备注", 9, 9);
        TreeNode useChsRoot = new TreeNode("用量用法");
        TreeNode memoChsRoot = new TreeNode("备注");

        /// <summary>
        /// 主诉 - 病例页
        /// </summary>
        TreeNode nodeChiefComplaint = null;
        /// <summary>
        /// 现病史
        /// </summary>
        TreeNode nodePresentIllnessHistory = null;
        /// <summary>
        /// 既往史
        /// </summary>
        TreeNode nodePastHistory = null;
        /// <summary>
        /// 个人史
        /// </summary>
        TreeNode nodePersonalHistory = null;
        /// <summary>
        /// 家族史
        /// </summary>
        TreeNode nodeFamillyHistory = null;
        /// <summary>
        /// 月经生育史
        /// </summary>
        TreeNode nodeMenorrheaChildbearingHistory = null;
        /// <summary>
        /// 体格检查
        /// </summary>
        TreeNode nodePhysicalExamination = null;
        /// <summary>
        /// 实验室检查
        /// </summary>
        TreeNode nodeLaboratoryFindings = null;
        /// <summary>
        /// 治疗过程
        /// </summary>
        TreeNode nodeTherapeuticObservations = null;
        /// <summary>
        /// 诊断病名 
        /// </summary>
        TreeNode nodeClinicalDiagnosis = null;

        #region 诊断库树节点 - 西药处方

        /// <summary>
        /// 诊断库 - 医学类型 - 病名
        /// </summary>
        TreeNode mdcDiagnosisNode = null;

        TreeNode mdcChsDiagnosisNode = null;

        #endregion

        #region 数据库操作对象
        /// <summary>
        /// The constructor wires its progress event to BackUp_Complete before InitializeComponent
        /// runs.
        /// </summary>
        AccessDataBase sqlDatabase = new AccessDataBase();
        #endregion
        /// <summary>
        /// Image indexes 5 and 4 pick icons from the tree's image list, in the same way as the two
        /// numbers on the usage roots above.
        /// </summary>
        TreeNode formulaeRoot = new TreeNode("方剂", 5, 5);
        TreeNode backRoot = new TreeNode("回收站", 4, 4);
        #endregion

        #region 零售独享
        /// <summary>
        /// 零售可用支付方式
        /// </summary>
        ItemPayWayRetailBLL itemPayWayRetailBLL = new ItemPayWayRetailBLL();

        /// <summary>
        /// 零售病人
        /// </summary>
        PatientInfoBLL patientInfoBLL = new PatientInfoBLL();

        /// <summary>
        /// 国标病人
        /// </summary>
        GPatientInfoBLL gPatientInfoBLL = new GPatientInfoBLL();

        /// <summary>
        /// 零售处方
        /// </summary>
        PrescriptionInfoBLL prescriptionInfoBLL = new PrescriptionInfoBLL();

        /// <summary>
        /// 国标处方
        /// </summary>
        GPrescriptionInfoBLL gPrescriptionInfoBLL = new GPrescriptionInfoBLL();

        /// <summary>
        /// 国标消费
        /// </summary>
        ItemFeesBLL itemFeesBLL = new ItemFeesBLL();

        /// <summary>
        /// 零售消费
        /// </summary>
        RetailFeesBLL retailFeesBLL = new RetailFeesBLL();

        #endregion

        /// <summary>
        /// Holds the template prescription currently being worked on.
        /// </summary>
        MoublePrescription CurMoublePrescription = null;

        #region 零售独享
        /// <summary>
        /// 药品消费
        /// </summary>
        ConsumptionBLL consumptionBLL = new ConsumptionBLL();
        #endregion
        #region 删药库存需求
        /// <summary>
        /// 描述 - ML 处方行数据层
        /// </summary>
        MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        #endregion
        #region 删药库存需求
        /// <summary>
        /// 描述 - ML 处方行数据层
        /// </summary>
        MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        #endregion

        /// <summary>
        /// Shared clipboard object for this form's prescription editing.
        /// </summary>
        PasteBoard CurPasteBoard = new PasteBoard();

        MainFCD mainFCD = new MainFCD();
        LoginFCD loginFCD = new LoginFCD();


        #region 系统变量
        /// <summary>
        /// 当前病历号
        /// </summary>
        public string CurrentPaientID = "";
        /// <summary>
        /// 当前病历号
        /// </summary>
        public string CurrentMedicalRecordID = "";

        /// <summary>
        /// 当前病情诊断 （门诊、复诊）
        /// </summary>
        public string CurrentMedicalType = "";
        /// <summary>
        /// 就诊时间
        /// </summary>
        public DateTime VisitDate = DateTime.Parse("2000-01-01");
        #endregion
        /// <summary>
        /// Medicare card data for the current patient, created empty when the form is built.
        /// </summary>
        public BRIMETEC.PayBase.MedicareCardInfo medicareCardInfo = new NormeTra.BRIMETEC.PayBase.MedicareCardInfo();
        private BRIMETEC.Model.FeesTicket lastFeesTicket = new BRIMETEC.Model.FeesTicket();

        /// <summary>
        /// 处方药品消费
        /// </summary>
        PrescriptionMedicineBLL prescriptionMedicineBLL = new PrescriptionMedicineBLL();

        
        #region 病历库独享

        /// <summary>
        /// 病历库- 优化版
        /// </summary>
        DirMedicalRecordsBLL dirMedicalRecordsBLL = new DirMedicalRecordsBLL();

        /// <summary>
        /// 病历库 - 字段值 - 优化版
        /// </summary>
        MedicalRecordFieldBLL medicalRecordFieldBLL = new MedicalRecordFieldBLL();
        #endregion

        /// <summary>
        /// 处方库
        /// </summary>
        MoublePrescriptionBLL moublePrescriptionBLL = new MoublePrescriptionBLL();

        /// <summary>
        /// 基本信息中间表 - 主要包装TB_BaseInfo 用于通用
        /// </summary>
        BaseInfoBLL baseInfoBLL = new BaseInfoBLL();

        /// <summary>
        /// 中药方剂库
        /// </summary>
        DirChsFormulaeBLL dirChsFormulaeBLL = new DirChsFormulaeBLL();
        #region 病历库独享
        /// <summary>
        /// 病历库
        /// </summary>
        MoubleMedicalRecordBLL moubleMedicalRecordBLL = new MoubleMedicalRecordBLL();
        #endregion

        #region 延期挂号相关
        /// <summary>
        /// Delayed-registration entries keyed by a string id. A duplicate key cannot be stored
        /// twice in a Dictionary.
        /// </summary>
        Dictionary<string, PrescriptionDelay> dirPatinetInfo = new Dictionary<string, PrescriptionDelay>();

        #endregion

        /// <summary>
        /// 会员降级节点
        /// </summary>
        TreeNode nodeWork = new TreeNode();

        TreeNode nodeOccup = new TreeNode();

        /// <summary>
        /// 只能加载一次
        /// </summary>
        bool oneTime = false;

        /// <summary>
        /// Designer container for components. It stays null unless designer code assigns it.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Chat list groups, set up by the chat initialisation the constructor calls.
        /// </summary>
        NormeTra.MIRIVEX.Ctrl.ChatListItem onLineGroup = null;

        NormeTra.MIRIVEX.Ctrl.ChatListItem historyGroup = null;

        PatientInfoMedicalBLL patientInfoMedicalBLL = new PatientInfoMedicalBLL();

        MessageDetailBLL messageDetailBLL = new MessageDetailBLL();

        int imgKey = 0;

        int intence = 1;

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmMain()
        {
            // Any exception during construction is shown in a dialog and the remaining setup steps
            // are skipped, including the update-check thread at the end.
            try
            {
                BaseInfoBLL useInfoBLL = new BaseInfoBLL();
                // BindUseInfo is set through the type name, so every prescription row shares one
                // usage table: 'X'/"YF" for Western rows and 'Z'/"JF" for Chinese rows. It is set
                // before InitializeComponent, so rows built by designer code can already read it.
                NormeTra.RHPS.Ctrl.MdcPrescriptionRow.BindUseInfo = useInfoBLL.GetBaseInfos('X', "YF");
                NormeTra.RHPS.Ctrl.MdcChsPrescriptionRow.BindUseInfo = useInfoBLL.GetBaseInfos('Z', "JF");
                sqlDatabase.PercentCompleting += new AccessDataBase.PercentCompleteEventHandler(BackUp_Complete);

                // Designer controls must exist before the title, Init and the layout code below
                // touch them.
                InitializeComponent();
                this.Text = "好好医医生端V" +CommonTool.Version;
                this.Init();
                #region 布局
                // Auto-width mode scales the form and then widens the listed combo boxes by the
                // given amounts, 15 or 20. Each view then resizes its own combo boxes to match.
                if (SysConfig.IsAutoWidth)
                {
                    AutoReSizeForm.SetInitTag(this);
                    AutoReSizeForm.SetFormSize(this);

                    AutoReSizeForm.SetPrescriptionRowSize(mdcPrescriptionView);

                    AutoReSizeForm.SetPrescriptionRowSize(mdcChsPrescriptionView1);
                    AutoReSizeForm.SetAlongWidth(mdcChsPrescriptionView1, "cboChsCodeFormulae", 15);
                    AutoReSizeForm.SetAlongWidth(mdcPrescriptionView, "cboMdcChsCode", 15);
                    AutoReSizeForm.SetAlongWidth(mdcChsPrescriptionView1, "cboMdcChsChsCode", 15);

                    AutoReSizeForm.SetAlongWidth(picPatientInfo, "cboMdcChsCode", 20);

                    AutoReSizeForm.SetAlongWidth(cboMemberDrugName, 15);
                    AutoReSizeForm.SetAlongWidth(cboMPChsCode, 15);
                    patientInfoView1.Resize_cbo();
                    mdcPrescriptionView.Resize_cbo();
                    mdcChsPrescriptionView1.Resize_cbo();
                    itemPrescriptionView1.Resize_cbo();

                    // The member drug drop-down opens at twice the width and twice the height of
                    // the box.
                    cboMemberDrugName.DropDownWidth = cboMemberDrugName.Width * 2;
                    cboMemberDrugName.DropDownHeight = cboMemberDrugName.Height * 2;

                    cboMPChsCode.DropDownWidth = cboMPChsCode.Width * 5;
                    cboMPChsCode.DropDownHeight = cboMPChsCode.Width * 2;

                    mdcPrescriptionView.SetWidthGoupList(mdcPrescriptionView.Width);
                }
                #endregion

                #region Tab显示管理
                // The prescription tab control is refilled from the tabPages list, so only pages
                // in that list are shown, in list order.
                tbcPrescription.TabPages.Clear();
                tbcPrescription.TabPages.AddRange(tabPages.ToArray());
                
                // Without a BRIMETEC connection the member tab is removed. With one, the
                // temporary-patient tab and every delay command are hidden instead. The fees tab
                // is kept only when connected.
                if (!Config.IsConnectBRIMETEC)
                {
                    tbcPrescriptionData.TabPages.Remove(this.tabMember);
                }

                if (Config.IsConnectBRIMETEC)
                {
                    tabPatient.TabPages.Remove(tabTempPatient);
                    tsmDelay.Visible = false;
                    tsbDelay.Visible = false;
                    tsmiDelay.Visible = false;

                    //增加数据库类型为HisPerson和HisComputers时不能将联机患者挂号
                    if ((RHPS.Facade.UserLogin.LoginDBType.IndexOf("HisPerson") >= 0) || (RHPS.Facade.UserLogin.LoginDBType.IndexOf("HisComputers") >= 0))
                    {
                        this.lblFeesID.Visible = true;
                        this.label28.Visible = true;
                        this.txtMPChsCode.Visible = true;
                        this.cboMPChsCode.Visible = true;
                        this.numCount.Visible = true;
                        this.label32.Visible = true;
                    }
                    else
                    {
                        this.lblFeesID.Visible = false;
                        this.label28.Visible = false;
                        this.txtMPChsCode.Visible = false;
                        this.cboMPChsCode.Visible = false;
                        this.numCount.Visible = false;
                        this.label32.Visible = false;
                    }
                }
                else
                {
                    tabPatient.TabPages.Remove(tbpFees);
                }
                #endregion
                //同步处方为病历中处方
                mdcChsPrescriptionView1.IsMedicalRecord_PRO = SysConfig.IsMedicalRecord;
                mdcChsPrescriptionView1.pagePrescription2.IsMedicalRecord = SysConfig.IsMedicalRecord;
                mdcPrescriptionView.IsMedicalRecord_PRO = SysConfig.IsMedicalRecord;
                mdcPrescriptionView.pagePrescription1.IsMedicalRecord = SysConfig.IsMedicalRecord;

                mdcPrescriptionView.Resize_Injection();
                itemPrescriptionView1.Resize_Injection();

                frmMainChatInit();

                // When connected, the pay button and pay-way controls follow
                // BRIMETEC_DB.IsUserPay. The doctor selector is always hidden when the login
                // database type contains "Computers", which also covers "HisComputers".
                if (Config.IsConnectBRIMETEC)
                {
                    if (UserLogin.LoginDBType.IndexOf("Computers") >= 0)
                    {
                        cboDoctor.Visible = false;
                        lblDoctor.Visible = false;
                    }
                    else
                    {
                        cboDoctor.Visible = BRIMETEC_DB.IsUserPay;
                        lblDoctor.Visible = BRIMETEC_DB.IsUserPay;
                    }

                    btnPaying.Visible = BRIMETEC_DB.IsUserPay;

                    lblPayWay.Visible = BRIMETEC_DB.IsUserPay;
                    cboPayWay.Visible = BRIMETEC_DB.IsUserPay;
                }
                else
                {
                    btnPaying.Visible = false;
                    cboDoctor.Visible = false;
                    lblDoctor.Visible = false;
                    lblPayWay.Visible = false;
                    cboPayWay.Visible = false;
                    chkIsPrintTicket.Visible = false;
                    btnPrintPreTicket.Visible = false;
                }

                // In the multi-machine connection mode, the prescription setting panels and the
                // login password and user menus are hidden. In every other mode they are shown.
                if (Config.ConnectVer.Equals("多机版"))
                {
                    pnlSetChsPrescription.Visible = false;
                    pnlSetPrescription.Visible = false;
                    tsmiLoginPdw.Visible = false;
                    tsmiUser.Visible = false;
                }
                else
                {
                    pnlSetChsPrescription.Visible = true;
                    pnlSetPrescription.Visible = true;
                    tsmiLoginPdw.Visible = true;
                    tsmiUser.Visible = true;
                }

                // This runs after the connection-mode block, so auto-login hides tsmiUser and
                // tsmiLoginPdw even where that block showed them.
                if (UserLogin.IsAutoLogin)
                {
                    tsmiMdcIn.Visible = false;
                    tsmiUser.Visible = false;
                    tsmiLoginPdw.Visible = false;
                    tsmiLoginPdw.Visible = false;
                    tsmiDown.Visible = false;
                    this.tsmEditPassword.Visible = false;
                }

              // The update check runs on its own thread, so the constructor returns without
              // waiting for it.
              Thread check = new Thread(new ThreadStart(AutoUpdateNewVerson));
              check.Start();
            }
            catch (System.Exception ex)
            {
                // The full name is written out because MessageBox in this file is an alias for
                // PopupMessageBox.
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Values above 99 hide the progress bar and values from 1 to 99 show it at that value. For
        /// example, 100 hides the bar, 45 shows it at 45, and 0 or a negative value leaves it as it
        /// was.
        /// </summary>
        private void PercentComplete(int Percent)
        {
            if (Percent > 99)
            {
                this.tspBar.Visible = false;
            }
            else if (Percent > 0)
            {
                this.tspBar.Visible = true;
                this.tspBar.Value = Percent;
            }
        }

        private void patientInfoView1_PatientChange(string pid)
        {
            // Switching patient puts the medical record editor back into its empty state.
            medicalRecordsEdit1.State = ModeState.Empty;
        }

        /// <summary>
        ///ESC - 关闭; PageDown - 处方保存； PageUp - 新建处方; Insert - 新增处方行
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //Alt + I 发送图片
            if (keyData == (Keys.Alt | Keys.I))
            {
                btnImgSend_Click(null, null);
                return true;
            }

            switch (keyData)
            {
                case Keys.Escape:  //关闭
                    this.Close();
                    return true;
                case Keys.Next:  //保存
                    tsbSave_Click(null, null);
                    return true;
                // F2 calls the pay button's click handler.
                case Keys.F2:    //退费
                    btnPaying_Click(null, null);
                    return true;
                case Keys.Prior:  //新建处方
                    tsbNew_Click(null, null);
                    return true;
                case Keys.Insert:
                    // Insert adds a row to whichever prescription tab is selected, and only while
                    // its view or panel is enabled. It returns true in every case, so the key
                    // never reaches the focused control.
                    if (tbcPrescription.SelectedTab.Name.Equals("tbpMdcPrescription"))
                    {
                        if (this.mdcPrescriptionView.Enabled)
                        {
                            mdcPrescriptionView.btnAdd_Click(null, null);
                        }
                    }
                    if (tbcPrescription.SelectedTab.Name.Equals("tbpMdcChsPrescription"))
                    {
                        if (this.picMdcChsPrescription.Enabled)
                        {
                            mdcChsPrescriptionView1.btnAddChs_Click(null, null);
                        }
                    }
                    return true;
                default:
                    break;
            }
            // Keys not handled above go through the normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Only the direct children of the first root node are searched. The first child whose Text
        /// exactly equals name is selected. When nothing matches, the root is still expanded and
        /// the selection does not change.
        /// </summary>
        private void FindNode(TreeView tree, string name)
        {
            tree.Nodes[0].Expand();
            foreach (TreeNode subNode in tree.Nodes[0].Nodes)
            {
                if (subNode.Text == name)
                {
                    tree.SelectedNode = subNode;
                    break;
                }
            }
        }

        /// <summary>
        /// Called after a Chinese formula is saved. With no node selected, nothing happens.
        /// </summary>
        private void chsMdcFormulae1_SaveOver(TreeNode tree)
        {
            if (tvwChsFormulae.SelectedNode != null)
            {
                // A selected node whose Name contains "FJ_" is renamed to the saved node's text.
                if (tvwChsFormulae.SelectedNode.Name.IndexOf("FJ_") > -1)
                {
                    tvwChsFormulae.SelectedNode.Text = tree.Text;
                }
                else
                {
                    if (tvwChsFormulae.SelectedNode.Parent != null)
                    {
                        // When the selected node is inside the recycle bin, the whole tree is
                        // rebuilt. The saved node is then reselected by its Name, if the rebuilt
                        // tree contains it.
                        if (tvwChsFormulae.SelectedNode.Parent.Name == BACK_ROOT_CODE)
                        {
                            InitNodeChsFormulae();
                            if (tvwChsFormulae.Nodes.Find(tree.Name, true).Length > 0)
                            {
                                tvwChsFormulae.SelectedNode = tvwChsFormulae.Nodes.Find(tree.Name, true)[0];
                            }

                            return;
                        }
                    }

                    // Find searches the whole tree by Name. The saved node is added under the
                    // selection only when no node with that Name exists yet, which keeps
                    // duplicates out.
                    TreeNode[] nodes = tvwChsFormulae.Nodes.Find(tree.Name, true);

                    if (nodes == null || nodes.Length < 1)
                    {
                        tvwChsFormulae.SelectedNode.Nodes.Add(tree);
                    }
                }
            }
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // The four prescription panels are centred inside their splitter panels once the form
            // has its final size.
            SetAlignMid(spMdcPrescription.Panel1, picMdcPrescription);
            SetAlignMid(spcChsMdc.Panel1, picMdcChsPrescription);
            SetAlignMid(spcPatientInfo.Panel1, picPatientInfo);
            SetAlignMid(spcMedicalRecords.Panel1, picMedicalRecords);

            DateTime date = DateTime.Now.Date;

            ChineseCalendar ce = new ChineseCalendar(date);

            // The text reads "short date (lunar month and day  solar term)". When there is no
            // solar term that day, the shorter form without it is used instead.
            string dateS = string.Format("{0} ({1}  {2})", ce.DateShortString, ce.ChineseDateStringMD, ce.ChineseTwentyFourDay);

            if (String.IsNullOrEmpty(ce.ChineseTwentyFourDay))
            {
                dateS = string.Format("{0} ({1})", ce.DateShortString, ce.ChineseDateStringMD);
            }

            //如果所绑定的用户id为零. 2, 1, 提示未绑定药房
            if (Config.IsConnectBRIMETEC)
            {
                // The status text shows the login name and either the bound pharmacy user or a
                // not-bound note. The doctor combo box is preset to that user only when it is
                // visible.
                tsbLblLogin.Text = dateS + string.Format("    当前用户：{0}  ({1})", UserLogin.LoginName, (String.IsNullOrEmpty(UserLogin.MdcUserName) ? "未绑定药房用户" : UserLogin.MdcUserName));
                if (!string.IsNullOrEmpty(UserLogin.MdcUserName))
                {
                    if (this.cboDoctor.Visible == true)
                    {
                        this.cboDoctor.Text = UserLogin.MdcUserName;
                    }
                }
            }
            else
            {
                tsbLblLogin.Text = dateS + "    当前用户：" + UserLogin.LoginName + "(未绑定药房)";
            }
            tsbLblLogin.ToolTipText = ce.DateMessage;

            string[] arr;
            try
            {
                // SysConfig.SplitterDistance holds splitter positions joined by underscores. The
                // four parts, in order, are for the outer split, the Western, Chinese and item
                // prescription splitters. With fewer than two parts, only minimum panel sizes are
                // set. Any exception is swallowed, so the form still shows with whatever sizes
                // were applied before it.
                arr = SysConfig.SplitterDistance.Split('_');
                if (arr.Length < 2)
                {
                    splitContainer1.Panel1MinSize = 400;
                    spMdcPrescription.Panel1MinSize = 590;
                    spcChsMdc.Panel1MinSize = 530;
                    spItemPrescription.Panel1MinSize = 590;
                }
                else
                {
                    splitContainer1.SplitterDistance = Converter.StrToInt(arr[0], 1033);
                    spMdcPrescription.SplitterDistance = Converter.StrToInt(arr[1], 799);
                    spcChsMdc.SplitterDistance = Converter.StrToInt(arr[2], 728);
                    spItemPrescription.SplitterDistance = Converter.StrToInt(arr[3], 799);
                }
            }
            catch (System.Exception ex)
            { }
        }

        /// <summary>
        /// Centres pnlPrescription inside pnlMid. An axis with more than 3 pixels of spare room
        /// gets half of it as its offset, otherwise 1.
        /// </summary>
        private void SetAlignMid(System.Windows.Forms.SplitterPanel pnlMid, System.Windows.Forms.Panel pnlPrescription)
        {
            int x = 1;
            int y = 1;
            int width = pnlMid.Width - pnlPrescription.Width;
            int height = pnlMid.Height - pnlPrescription.Height;
            if (width > 3)
            {
                x = width / 2;
            }
            if (height > 3)
            {
                y = height / 2;
            }
            // When there is no vertical room, the horizontal offset moves 10 pixels left if it is
            // larger than 10. For example, with 200 spare pixels across and 2 down, x becomes 100,
            // y becomes 1, and x ends at 90.
            if (y == 1)
            {
                //处方灰色栏位偏差
                if (x > 10)
                {
                    x -= 10;
                }
            }

            // The scroll position and the panel location are both set to the same point.
            pnlMid.AutoScrollPosition = new System.Drawing.Point(x, y);
            pnlPrescription.Location = new System.Drawing.Point(x, y);
        }

        /// <summary>
        /// An id containing "X" opens in the Western view and any other id opens in the Chinese
        /// base-prescription view. If the matching tab was removed from the tab control, nothing
        /// happens.
        /// </summary>
        private void Open(string id)
        {
            if (id.IndexOf("X") > -1)
            {
                if (tbcPrescription.TabPages.Contains(tbpMdcPrescription))
                {
                    tbcPrescription.SelectedTab = tbpMdcPrescription;
                    mdcPrescriptionView.OpenPrescription(id);
                }
            }
            else
            {
                if (tbcPrescription.TabPages.Contains(tbpMdcChsPrescription))
                {
                    tbcPrescription.SelectedTab = tbpMdcChsPrescription;
                    tbcChsMdc.SelectedTab = tbpChsBasePrescription;
                    mdcChsPrescriptionView1.OpenPrescriptionChs(id);
                }
            }
        }

        #region Tree Node

        /// <summary>
        /// Removes the current usage, injection and memo roots and rebuilds them from base info
        /// tables, then appends them after whatever the trees already hold.
        /// </summary>
        private void RefreshNode()
        {
            tvwMdcMoublePrescription.Nodes.Remove(useRoot);
            tvwMdcMoublePrescription.Nodes.Remove(injRoot);
            tvwMdcMoublePrescription.Nodes.Remove(memoRoot);
            tvwItemMoublePrescription.Nodes.Remove(useItemRoot);

            // Item usage entries come from category 'C'/"YFXM". Each row's Name becomes a child
            // node with image 8 and selected image 0.
            useItemRoot = new TreeNode("项目用法", 7, 7);
            useItemRoot.Name = "nodeUseWay";

            DataTable useWay1 = baseInfoBLL.GetBaseInfos('C', "YFXM");
            foreach (DataRow row in useWay1.Rows)
            {
                string name = row["Name"].ToString();
                TreeNode node = new TreeNode(name, 8, 0);

                useItemRoot.Nodes.Add(node);
            }

            tvwItemMoublePrescription.Nodes.Add(useItemRoot);
            // The Western usage root and the item usage root both have the Name "nodeUseWay", so a
            // Find by that name can return nodes from both trees.
            useRoot = new TreeNode(ROOT_USEWAY, 7, 7);
            useRoot.Name = "nodeUseWay";

            // Western usage comes from 'X'/"YF", injection usage from 'X'/"ZS", and memos from
            // 'X'/"BZ". Memo children use image 10 instead of 8.
            DataTable useWay = baseInfoBLL.GetBaseInfos('X', "YF");
            foreach (DataRow row in useWay.Rows)
            {
                string name = row["Name"].ToString();
                TreeNode node = new TreeNode(name, 8, 0);

                useRoot.Nodes.Add(node);
            }

            tvwMdcMoublePrescription.Nodes.Add(useRoot);

            injRoot = new TreeNode(ROOT_INJ_USEWAY, 13, 13);
            injRoot.Name = "nodeInjUseWay";

            DataTable injWay = baseInfoBLL.GetBaseInfos('X', "ZS");
            foreach (DataRow row in injWay.Rows)
            {
                string name = row["Name"].ToString();
                TreeNode node = new TreeNode(name, 8, 0);

                injRoot.Nodes.Add(node);
            }

            tvwMdcMoublePrescription.Nodes.Add(injRoot);

            memoRoot = new TreeNode(ROOT_MEMO, 9, 9);
            memoRoot.Name = "nodeMemo";

            DataTable memo = baseInfoBLL.GetBaseInfos('X', "BZ");
            foreach (DataRow row in memo.Rows)
            {
                string name = row["Name"].ToString();
                TreeNode node = new TreeNode(name, 10, 0);

                memoRoot.Nodes.Add(node);
            }

            tvwMdcMoublePrescription.Nodes.Add(memoRoot);
        }

        /// <summary>
        /// Fills both template trees and both prescription-type combo boxes. Template type 1 goes
        /// to the Western tree and view, and type 2 goes to the item tree and view.
        /// </summary>
        private void InitNode()
        {
            TreeNode root = new TreeNode(ROOT_TEXT, 1, 1);
            root.Name = "nodeRoot";

            MoublePrescription[] datas = moublePrescriptionBLL.ToMoublePrescription(moublePrescriptionBLL.SelectType(1));
            foreach (MoublePrescription mp in datas)
            {
                TreeNode node = new TreeNode(mp.Name, 2, 0);
                // The node Name holds the template ID, so nodes can be found by ID while the Text
                // shows the template name.
                node.Name = mp.ID.ToString();

                root.Nodes.Add(node);
            }

            // The tree is cleared before the new root is added. RefreshNode runs afterwards, so
            // its usage roots come after the template root and are not cleared away.
            tvwMdcMoublePrescription.Nodes.Clear();
            tvwMdcMoublePrescription.Nodes.Add(root);

            mdcPrescriptionView.cboPrescriptionType.Items.Clear();
            mdcPrescriptionView.cboPrescriptionType.DisplayMember = "Name";
            // The combo box holds the MoublePrescription objects themselves and shows their Name
            // through DisplayMember.
            mdcPrescriptionView.cboPrescriptionType.Items.AddRange(datas);

            TreeNode root1 = new TreeNode(ROOT_TEXT, 1, 1);
            root1.Name = "nodeRoot";
            // datas is reassigned here, so the item combo box below receives the type 2 templates.
            datas = moublePrescriptionBLL.ToMoublePrescription(moublePrescriptionBLL.SelectType(2));
            foreach (MoublePrescription mp in datas)
            {
                TreeNode node = new TreeNode(mp.Name, 2, 0);
                node.Name = mp.ID.ToString();

                root1.Nodes.Add(node);
            }

            tvwItemMoublePrescription.Nodes.Clear();
            tvwItemMoublePrescription.Nodes.Add(root1);

            //项目处方
            RefreshNode();
            itemPrescriptionView1.cboPrescriptionType.Items.Clear();
            itemPrescriptionView1.cboPrescriptionType.DisplayMember = "Name";
            itemPrescriptionView1.cboPrescriptionType.Items.AddRange(datas);
        }

        #endregion

        private void splitContainer3_Panel2_Resize(object sender, EventArgs e)
        {
            try
            {
                // Keeps the Western prescription panel centred whenever the panel is resized.
                SetAlignMid(spMdcPrescription.Panel1, picMdcPrescription);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tvwMdcMoublePrescription_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Only template nodes, meaning direct children of the ROOT_TEXT root, are handled.
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Text == ROOT_TEXT)
                    {
                        // && binds tighter than ||, so the node text is copied in two cases: a
                        // prescription is being added on the RP tab, or a group is being added on
                        // the injection tab.
                        if (mdcPrescriptionView.MdcPrescriptionModeState == ModeState.Add && mdcPrescriptionView.tbcRP.SelectedTab.Name == "tbpRP" ||
                            mdcPrescriptionView.MdcGroupModeState == ModeState.Add && mdcPrescriptionView.tbcRP.SelectedTab.Name == "tbpInjection")
                        {
                            mdcPrescriptionView.cboPrescriptionType.Text = e.Node.Text;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does nothing when no template is given or when the active sub-tab's mode is Empty.
        /// Otherwise it recolours the Western view with the template's back and font colours.
        /// </summary>
        private void RefreshMoublePrescription(MoublePrescription selectMouble)
        {
            if (selectMouble == null)
            { }
            else if ((mdcPrescriptionView.MdcGroupModeState == ModeState.Empty && mdcPrescriptionView.tbcRP.SelectedTab.Name == "tbpInjection") || (mdcPrescriptionView.MdcPrescriptionModeState == ModeState.Empty && mdcPrescriptionView.tbcRP.SelectedTab.Name == "tbpRP"))
            { }
            else
            {
                Color backColor = CommonTool.BackColorPrescription(selectMouble.BackColor);
                Color foreColor = CommonTool.FontColorPrescription(selectMouble.FontColor);
                mdcPrescriptionView.BackColor = backColor;
                foreach (Control one in mdcPrescriptionView.Controls)
                {
                    foreach (Control two in one.Controls)
                    {
                        // Type names are matched as substrings of the full name, which includes
                        // the namespace, so a match index is always above 0. Prescription rows get
                        // the back colour, and their direct text boxes get the font colour.
                        if (two.GetType().ToString().IndexOf("MdcPrescriptionRow") > 0)
                        {
                            two.BackColor = backColor;
                            foreach (Control vc in two.Controls)
                            {
                                if (vc.GetType().ToString().IndexOf("TextBox") > 0)
                                {
                                    vc.ForeColor = foreColor;
                                }
                            }
                        }
                        else if (two.GetType().ToString().ToLower().IndexOf("panel") > 0)
                        {
                            two.BackColor = backColor;
                            foreach (Control three in two.Controls)
                            {
                                three.BackColor = backColor;
                                foreach (Control four in three.Controls)
                                {
                                    four.BackColor = backColor;
                                    foreach (Control five in four.Controls)
                                    {
                                        five.BackColor = backColor;
                                        foreach (Control six in five.Controls)
                                        {
                                            if (six.GetType().ToString().IndexOf("TextBox") > 0 || six.GetType().ToString().IndexOf("Button") > 0)
                                            {
                                                six.ForeColor = foreColor;
                                            }
                                            else
                                                six.BackColor = backColor;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A top-level child whose type name contains TextBox or ComboBox gets the font
                    // colour. The single | evaluates both tests.
                    if (one.GetType().ToString().IndexOf("TextBox") > 0 | one.GetType().ToString().IndexOf("ComboBox") > 0)
                    {
                        one.ForeColor = foreColor;

                    }
                    else
                    { }
                }
            }
        }

        private void cboMoubleMR_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The template chosen in the patient view's medical record combo box is matched by
                // name against the patient-info tree. Any exception is shown in a dialog.
                MoubleMedicalRecord selectMM = patientInfoView1.cboMoubleMR.SelectedItem as MoubleMedicalRecord;

                FindNode(this.tvwPaientInfo, selectMM.Name);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
