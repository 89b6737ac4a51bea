/*
 * Creates and lays out the main window's controls, menus, context menus and chat panel, and wires
 * their events to handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using NormeTra.Net.Unit;
using NormeTra.RHPS.Ctrl;
using NormeTra.MIRIVEX.Talking;


namespace NormeTra.RHPS
{
    /// <summary>
    /// 主菜单窗体
    /// </summary>
    public partial class frmMain : Form
    {

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode("普通");
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode("急诊");
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode("儿科");
            System.Windows.Forms.TreeNode treeNode52 = new System.Windows.Forms.TreeNode("麻、精一");
            System.Windows.Forms.TreeNode treeNode53 = new System.Windows.Forms.TreeNode("精二");
            System.Windows.Forms.TreeNode treeNode54 = new System.Windows.Forms.TreeNode("病例模板", new System.Windows.Forms.TreeNode[] { treeNode49, treeNode50, treeNode51, treeNode52, treeNode53 });
            System.Windows.Forms.TreeNode treeNode55 = new System.Windows.Forms.TreeNode("普通");
            System.Windows.Forms.TreeNode treeNode56 = new System.Windows.Forms.TreeNode("急诊");
            System.Windows.Forms.TreeNode treeNode57 = new System.Windows.Forms.TreeNode("儿科");
            System.Windows.Forms.TreeNode treeNode58 = new System.Windows.Forms.TreeNode("麻、精一");
            System.Windows.Forms.TreeNode treeNode59 = new System.Windows.Forms.TreeNode("精二");
            System.Windows.Forms.TreeNode treeNode60 = new System.Windows.Forms.TreeNode(ROOT_TEXT, new System.Windows.Forms.TreeNode[] { treeNode55, treeNode56, treeNode57, treeNode58, treeNode59 });
            System.Windows.Forms.TreeNode treeNode61 = new System.Windows.Forms.TreeNode("普通");
            System.Windows.Forms.TreeNode treeNode62 = new System.Windows.Forms.TreeNode("急诊");
            System.Windows.Forms.TreeNode treeNode63 = new System.Windows.Forms.TreeNode("儿科");
            System.Windows.Forms.TreeNode treeNode64 = new System.Windows.Forms.TreeNode("麻、精一");
            System.Windows.Forms.TreeNode treeNode65 = new System.Windows.Forms.TreeNode("精二");
            System.Windows.Forms.TreeNode treeNode66 = new System.Windows.Forms.TreeNode(ROOT_TEXT, new System.Windows.Forms.TreeNode[] { treeNode61, treeNode62, treeNode63, treeNode64, treeNode65 });
            System.Windows.Forms.TreeNode treeNode67 = new System.Windows.Forms.TreeNode("普通", 2, 0);
            System.Windows.Forms.TreeNode treeNode68 = new System.Windows.Forms.TreeNode(ROOT_TEXT, 1, 0, new System.Windows.Forms.TreeNode[] { treeNode67 });
            pnlTop = new System.Windows.Forms.Panel();
            btnPrintPreTicket = new System.Windows.Forms.Button();
            chkIsPrintTicket = new System.Windows.Forms.CheckBox();
            cboPayWay = new System.Windows.Forms.ComboBox();
            lblPayWay = new System.Windows.Forms.Label();
            lblDoctor = new System.Windows.Forms.Label();
            cboDoctor = new System.Windows.Forms.ComboBox();
            btnPaying = new System.Windows.Forms.Button();
            tspTool = new System.Windows.Forms.ToolStrip();
            tsbNew = new System.Windows.Forms.ToolStripButton();
            tsbDelay = new System.Windows.Forms.ToolStripButton();
            tsbSave = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            tsbPreview = new System.Windows.Forms.ToolStripButton();
            tsbPrint = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tsbMakeMR = new System.Windows.Forms.ToolStripButton();
            tsbBase = new System.Windows.Forms.ToolStripButton();
            tsbOnlineUpdate = new System.Windows.Forms.ToolStripButton();
            tsbHelp = new System.Windows.Forms.ToolStripButton();
            tsbLblLogin = new System.Windows.Forms.ToolStripLabel();
            tsbSPInfo = new System.Windows.Forms.ToolStripSeparator();
            tspBar = new System.Windows.Forms.ToolStripProgressBar();
            tsbConnect = new System.Windows.Forms.ToolStripLabel();
            tsbDisConnect = new System.Windows.Forms.ToolStripButton();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            tsmiPresctiption = new System.Windows.Forms.ToolStripMenuItem();
            tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDelay = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            tsmPasteF = new System.Windows.Forms.ToolStripMenuItem();
            tsmCopyF = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            tsmImportOld = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            tsmiPreview = new System.Windows.Forms.ToolStripMenuItem();
            tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            tsmMakeMR = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            tsmiCreateMR = new System.Windows.Forms.ToolStripMenuItem();
            tsmiCreate = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            tmsiSystem = new System.Windows.Forms.ToolStripMenuItem();
            tsmiMdcIn = new System.Windows.Forms.ToolStripMenuItem();
            tsmiBase = new System.Windows.Forms.ToolStripMenuItem();
            tsmiChsDB = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            tsmiUser = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLoginPdw = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            tsmiBackUp = new System.Windows.Forms.ToolStripMenuItem();
            tsmiRestore = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            tsmOptimize = new System.Windows.Forms.ToolStripMenuItem();
            tsmDeleteHistory = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            tsmiOption = new System.Windows.Forms.ToolStripMenuItem();
            tsmiNet = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDown = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDownMdc = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDownMdcChs = new System.Windows.Forms.ToolStripMenuItem();
            tsmiChsFormulaeRelation = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            tsmEditPassword = new System.Windows.Forms.ToolStripMenuItem();
            tsmiAboutSystem = new System.Windows.Forms.ToolStripMenuItem();
            tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            升级ToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            tsmiUpdate = new System.Windows.Forms.ToolStripMenuItem();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            tbcPrescription = new System.Windows.Forms.TabControl();
            tbpPatientInfo = new System.Windows.Forms.TabPage();
            spcPatientInfo = new System.Windows.Forms.SplitContainer();
            picPatientInfo = new System.Windows.Forms.Panel();
            tvwPaientInfo = new System.Windows.Forms.TreeView();
            imgMedicalRecord = new System.Windows.Forms.ImageList(components);
            tbpMedicalRecords = new System.Windows.Forms.TabPage();
            spcMedicalRecords = new System.Windows.Forms.SplitContainer();
            picMedicalRecords = new System.Windows.Forms.Panel();
            medicalRecordsEdit1 = new NormeTra.RHPS.Ctrl.MedicalRecordsEdit();
            tbcMedicalRecords = new System.Windows.Forms.TabControl();
            tbpMedicalParm = new System.Windows.Forms.TabPage();
            tvwMedicalRecords = new System.Windows.Forms.TreeView();
            tbpMedicalMouble = new System.Windows.Forms.TabPage();
            panel12 = new System.Windows.Forms.Panel();
            tvwDirMedical = new System.Windows.Forms.TreeView();
            imgFormulae = new System.Windows.Forms.ImageList(components);
            panel10 = new System.Windows.Forms.Panel();
            btnMedicalClear = new System.Windows.Forms.Button();
            btnMedicalFind = new System.Windows.Forms.Button();
            txtMedicalFind = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            tbpMdcPrescription = new System.Windows.Forms.TabPage();
            spMdcPrescription = new System.Windows.Forms.SplitContainer();
            picMdcPrescription = new System.Windows.Forms.Panel();
            mdcPrescriptionView = new NormeTra.RHPS.Ctrl.MdcPrescriptionView();
            tbcMdc = new System.Windows.Forms.TabControl();
            tbpBasePrescription = new System.Windows.Forms.TabPage();
            pnlSetPrescription = new System.Windows.Forms.Panel();
            tvwMdcMoublePrescription = new System.Windows.Forms.TreeView();
            imgPresctiption = new System.Windows.Forms.ImageList(components);
            panel9 = new System.Windows.Forms.Panel();
            btnSetPrescription = new System.Windows.Forms.Button();
            tbpFormulae = new System.Windows.Forms.TabPage();
            panel8 = new System.Windows.Forms.Panel();
            tvwFormulae = new System.Windows.Forms.TreeView();
            panel5 = new System.Windows.Forms.Panel();
            btnClear = new System.Windows.Forms.Button();
            btnFindFormulae = new System.Windows.Forms.Button();
            txtFormulaeFind = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            tbpMdcChsPrescription = new System.Windows.Forms.TabPage();
            spcChsMdc = new System.Windows.Forms.SplitContainer();
            picMdcChsPrescription = new System.Windows.Forms.Panel();
            mdcChsPrescriptionView1 = new NormeTra.RHPS.Ctrl.MdcChsPrescriptionView();
            picMdcFormulae = new System.Windows.Forms.Panel();
            chsMdcFormulae1 = new NormeTra.RHPS.Ctrl.ChsMdcFormulae();
            tbcChsMdc = new System.Windows.Forms.TabControl();
            tbpChsBasePrescription = new System.Windows.Forms.TabPage();
            panel11 = new System.Windows.Forms.Panel();
            tvwMdcChsMoublePrescription = new System.Windows.Forms.TreeView();
            pnlSetChsPrescription = new System.Windows.Forms.Panel();
            btnChsSetPrescription = new System.Windows.Forms.Button();
            tbcChsFormulae = new System.Windows.Forms.TabPage();
            pnlChsFormnlaeDir = new System.Windows.Forms.Panel();
            tvwChsFormulae = new System.Windows.Forms.TreeView();
            pnlChsFormnlaeFind = new System.Windows.Forms.Panel();
            txtChsFormulaeFunction = new System.Windows.Forms.TextBox();
            txtChsFormulaeDir = new System.Windows.Forms.TextBox();
            btnNextFind = new System.Windows.Forms.Button();
            rdoChsFunction = new System.Windows.Forms.RadioButton();
            rdoChsDir = new System.Windows.Forms.RadioButton();
            tbpItemPrescription = new System.Windows.Forms.TabPage();
            spItemPrescription = new System.Windows.Forms.SplitContainer();
            picItemPrescription = new System.Windows.Forms.Panel();
            itemPrescriptionView1 = new NormeTra.RHPS.Ctrl.ItemPrescriptionView();
            tbcItem = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            panel14 = new System.Windows.Forms.Panel();
            tvwItemMoublePrescription = new System.Windows.Forms.TreeView();
            tbpMessage = new System.Windows.Forms.TabPage();
            splitContainer4 = new System.Windows.Forms.SplitContainer();
            panel7 = new System.Windows.Forms.Panel();
            pngReg = new System.Windows.Forms.Panel();
            lnkMIRIVEXUse = new System.Windows.Forms.LinkLabel();
            lnkMIRIVEX = new System.Windows.Forms.LinkLabel();
            label3 = new System.Windows.Forms.Label();
            btnRegDoctor = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            btnLoginOut = new System.Windows.Forms.Button();
            btnConnect = new System.Windows.Forms.Button();
            lblLastLoginDate = new System.Windows.Forms.Label();
            txtLoginName = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            txtLoginPwd = new System.Windows.Forms.TextBox();
            splitContainer3 = new System.Windows.Forms.SplitContainer();
            chatMessageBox1 = new NormeTra.MIRIVEX.Ctrl.ChatMessageBox();
            btnFile = new System.Windows.Forms.Button();
            btnImgSend = new System.Windows.Forms.Button();
            btnSend = new System.Windows.Forms.Button();
            txtSend = new System.Windows.Forms.TextBox();
            splitContainer2 = new System.Windows.Forms.SplitContainer();
            tabPatient = new System.Windows.Forms.TabControl();
            tabTempPatient = new System.Windows.Forms.TabPage();
            dgvDelay = new System.Windows.Forms.DataGridView();
            tbpFees = new System.Windows.Forms.TabPage();
            panel6 = new System.Windows.Forms.Panel();
            dgvInfos = new System.Windows.Forms.DataGridView();
            pnlPM = new System.Windows.Forms.Panel();
            lblFeesID = new System.Windows.Forms.Label();
            nebSum = new NormeTra.RHPS.Ctrl.NumberTextBox();
            label33 = new System.Windows.Forms.Label();
            txtMPChsCode = new System.Windows.Forms.TextBox();
            label28 = new System.Windows.Forms.Label();
            label32 = new System.Windows.Forms.Label();
            cboMPChsCode = new System.Windows.Forms.ComboBox();
            numCount = new NormeTra.RHPS.Ctrl.NumberTextBox();
            tbcPrescriptionData = new System.Windows.Forms.TabControl();
            tabMember = new System.Windows.Forms.TabPage();
            groupBox2 = new System.Windows.Forms.GroupBox();
            txtCach = new System.Windows.Forms.TextBox();
            txtMemberDiscount = new System.Windows.Forms.TextBox();
            txtMemberCardSex = new System.Windows.Forms.TextBox();
            txtMemberCardName = new System.Windows.Forms.TextBox();
            txtMemberCardID = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            txtDrugName = new System.Windows.Forms.TextBox();
            cboMemberDrugName = new System.Windows.Forms.ComboBox();
            txtPhone = new System.Windows.Forms.TextBox();
            rdoPhone = new System.Windows.Forms.RadioButton();
            txtCardID = new System.Windows.Forms.TextBox();
            rdbID = new System.Windows.Forms.RadioButton();
            tbpTodayMdc = new System.Windows.Forms.TabPage();
            pnlTodayTop = new System.Windows.Forms.Panel();
            panel4 = new System.Windows.Forms.Panel();
            dgvToday = new System.Windows.Forms.DataGridView();
            panel2 = new System.Windows.Forms.Panel();
            btnFindP = new System.Windows.Forms.Button();
            txtFindPName = new System.Windows.Forms.TextBox();
            label24 = new System.Windows.Forms.Label();
            pnlTodayButtom = new System.Windows.Forms.Panel();
            lblToop = new System.Windows.Forms.Label();
            lblTodayMsg = new System.Windows.Forms.Label();
            tbpHistoryMdc = new System.Windows.Forms.TabPage();
            panel3 = new System.Windows.Forms.Panel();
            dgvHistoryMdc = new System.Windows.Forms.DataGridView();
            pnlHistory = new System.Windows.Forms.Panel();
            lblFindMsg = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            lnkExpand = new System.Windows.Forms.LinkLabel();
            chkFindPhone = new System.Windows.Forms.CheckBox();
            txtFindPhone = new System.Windows.Forms.TextBox();
            btnClinicLog = new System.Windows.Forms.Button();
            rdoServer = new System.Windows.Forms.RadioButton();
            rdoLocal = new System.Windows.Forms.RadioButton();
            cboFindSex = new System.Windows.Forms.ComboBox();
            chkSex = new System.Windows.Forms.CheckBox();
            chkDate = new System.Windows.Forms.CheckBox();
            txtFindClinicalDiagnosis = new System.Windows.Forms.TextBox();
            chkClinicalDiagnosis = new System.Windows.Forms.CheckBox();
            chkFindName = new System.Windows.Forms.CheckBox();
            label23 = new System.Windows.Forms.Label();
            dtpEnd = new System.Windows.Forms.DateTimePicker();
            dtpStart = new System.Windows.Forms.DateTimePicker();
            txtFindName = new System.Windows.Forms.TextBox();
            btnFind = new System.Windows.Forms.Button();
            lblDateFind = new System.Windows.Forms.Label();
            tbpOnline = new System.Windows.Forms.TabPage();
            chatListBox1 = new NormeTra.MIRIVEX.Ctrl.ChatListBox();
            imageChartList = new System.Windows.Forms.ImageList(components);
            cmdTreeView = new System.Windows.Forms.ContextMenuStrip(components);
            tsmCreatePrescription = new System.Windows.Forms.ToolStripMenuItem();
            tsmEditPrescription = new System.Windows.Forms.ToolStripMenuItem();
            tsmDeletePrescription = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            tsmBaseInfo = new System.Windows.Forms.ToolStripMenuItem();
            cmdTVWChsFormulae = new System.Windows.Forms.ContextMenuStrip(components);
            tsmAddDir = new System.Windows.Forms.ToolStripMenuItem();
            tsmEditDir = new System.Windows.Forms.ToolStripMenuItem();
            tsmDeleteDir = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            tsmAddChsFormulae = new System.Windows.Forms.ToolStripMenuItem();
            tsmEditChsFormulae = new System.Windows.Forms.ToolStripMenuItem();
            tsmDeleteChsFormulae = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            tsmChsFormulaeRelation = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            tsmReFresh = new System.Windows.Forms.ToolStripMenuItem();
            sfdBackUp = new System.Windows.Forms.SaveFileDialog();
            ofdRestore = new System.Windows.Forms.OpenFileDialog();
            hlpRHPS = new System.Windows.Forms.HelpProvider();
            tmrStatic = new System.Windows.Forms.Timer(components);
            toolTip = new System.Windows.Forms.ToolTip(components);
            cmdTVMedicalRecord = new System.Windows.Forms.ContextMenuStrip(components);
            tsmDirMR = new System.Windows.Forms.ToolStripMenuItem();
            tsmEditDirMR = new System.Windows.Forms.ToolStripMenuItem();
            tsmDeleteDirMR = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            tsmAddItem = new System.Windows.Forms.ToolStripMenuItem();
            tsmEditItem = new System.Windows.Forms.ToolStripMenuItem();
            tsmDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            tsmRefreshMR = new System.Windows.Forms.ToolStripMenuItem();
            cmdMedicalRecord = new System.Windows.Forms.ContextMenuStrip(components);
            tsmAddMoubleMR = new System.Windows.Forms.ToolStripMenuItem();
            tsmEditMoubleMR = new System.Windows.Forms.ToolStripMenuItem();
            tsmDeleteMoubleMR = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            tsmBaseInfoMR = new System.Windows.Forms.ToolStripMenuItem();
            cmsMain = new System.Windows.Forms.ContextMenuStrip(components);
            tsmNew = new System.Windows.Forms.ToolStripMenuItem();
            tsmDelay = new System.Windows.Forms.ToolStripMenuItem();
            tsmSave = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            tsmPasteMdc = new System.Windows.Forms.ToolStripMenuItem();
            tsmCopyMdc = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            tsmYBMedical = new System.Windows.Forms.ToolStripMenuItem();
            tsmQJXX = new System.Windows.Forms.ToolStripMenuItem();
            tsmJZLGSSXX = new System.Windows.Forms.ToolStripMenuItem();
            tsmSXXX = new System.Windows.Forms.ToolStripMenuItem();
            tsmHLCZCL = new System.Windows.Forms.ToolStripMenuItem();
            tsmAddMedicalMoubleRecords = new System.Windows.Forms.ToolStripMenuItem();
            tsmAddFormulae = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            tsmPreview = new System.Windows.Forms.ToolStripMenuItem();
            tsmPrint = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            tsmMake = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            tsmHelp = new System.Windows.Forms.ToolStripMenuItem();
            error = new System.Windows.Forms.ErrorProvider(components);
            timerMsgArrived = new System.Windows.Forms.Timer(components);
            cmdPatient = new System.Windows.Forms.ContextMenuStrip(components);
            tsmPatientFees = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            pnlTop.SuspendLayout();
            tspTool.SuspendLayout();
            menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tbcPrescription.SuspendLayout();
            tbpPatientInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spcPatientInfo)).BeginInit();
            spcPatientInfo.Panel1.SuspendLayout();
            spcPatientInfo.Panel2.SuspendLayout();
            spcPatientInfo.SuspendLayout();
            tbpMedicalRecords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spcMedicalRecords)).BeginInit();
            spcMedicalRecords.Panel1.SuspendLayout();
            spcMedicalRecords.Panel2.SuspendLayout();
            spcMedicalRecords.SuspendLayout();
            picMedicalRecords.SuspendLayout();
            tbcMedicalRecords.SuspendLayout();
            tbpMedicalParm.SuspendLayout();
            tbpMedicalMouble.SuspendLayout();
            panel12.SuspendLayout();
            panel10.SuspendLayout();
            tbpMdcPrescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spMdcPrescription)).BeginInit();
            spMdcPrescription.Panel1.SuspendLayout();
            spMdcPrescription.Panel2.SuspendLayout();
            spMdcPrescription.SuspendLayout();
            picMdcPrescription.SuspendLayout();
            tbcMdc.SuspendLayout();
            tbpBasePrescription.SuspendLayout();
            pnlSetPrescription.SuspendLayout();
            panel9.SuspendLayout();
            tbpFormulae.SuspendLayout();
            panel8.SuspendLayout();
            panel5.SuspendLayout();
            tbpMdcChsPrescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spcChsMdc)).BeginInit();
            spcChsMdc.Panel1.SuspendLayout();
            spcChsMdc.Panel2.SuspendLayout();
            spcChsMdc.SuspendLayout();
            picMdcChsPrescription.SuspendLayout();
            picMdcFormulae.SuspendLayout();
            tbcChsMdc.SuspendLayout();
            tbpChsBasePrescription.SuspendLayout();
            panel11.SuspendLayout();
            pnlSetChsPrescription.SuspendLayout();
            tbcChsFormulae.SuspendLayout();
            pnlChsFormnlaeDir.SuspendLayout();
            pnlChsFormnlaeFind.SuspendLayout();
            tbpItemPrescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spItemPrescription)).BeginInit();
            spItemPrescription.Panel1.SuspendLayout();
            spItemPrescription.Panel2.SuspendLayout();
            spItemPrescription.SuspendLayout();
            picItemPrescription.SuspendLayout();
            tbcItem.SuspendLayout();
            tabPage1.SuspendLayout();
            panel14.SuspendLayout();
            tbpMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer4)).BeginInit();
            splitContainer4.Panel1.SuspendLayout();
            splitContainer4.Panel2.SuspendLayout();
            splitContainer4.SuspendLayout();
            panel7.SuspendLayout();
            pngReg.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer3)).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            tabPatient.SuspendLayout();
            tabTempPatient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvDelay)).BeginInit();
            tbpFees.SuspendLayout();
            panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvInfos)).BeginInit();
            pnlPM.SuspendLayout();
            tbcPrescriptionData.SuspendLayout();
            tabMember.SuspendLayout();
            groupBox2.SuspendLayout();
            tbpTodayMdc.SuspendLayout();
            pnlTodayTop.SuspendLayout();
            panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvToday)).BeginInit();
            panel2.SuspendLayout();
            pnlTodayButtom.SuspendLayout();
            tbpHistoryMdc.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvHistoryMdc)).BeginInit();
            pnlHistory.SuspendLayout();
            panel1.SuspendLayout();
            tbpOnline.SuspendLayout();
            cmdTreeView.SuspendLayout();
            cmdTVWChsFormulae.SuspendLayout();
            cmdTVMedicalRecord.SuspendLayout();
            cmdMedicalRecord.SuspendLayout();
            cmsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(error)).BeginInit();
            cmdPatient.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(btnPrintPreTicket);
            pnlTop.Controls.Add(chkIsPrintTicket);
            pnlTop.Controls.Add(cboPayWay);
            pnlTop.Controls.Add(lblPayWay);
            pnlTop.Controls.Add(lblDoctor);
            pnlTop.Controls.Add(cboDoctor);
            pnlTop.Controls.Add(btnPaying);
            pnlTop.Controls.Add(tspTool);
            pnlTop.Controls.Add(menuStrip1);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(1020, 62);
            pnlTop.TabIndex = 0;
            // 
            // btnPrintPreTicket
            // 
            btnPrintPreTicket.Enabled = false;
            btnPrintPreTicket.Location = new System.Drawing.Point(896, 0);
            btnPrintPreTicket.Name = "btnPrintPreTicket";
            btnPrintPreTicket.Size = new System.Drawing.Size(95, 21);
            btnPrintPreTicket.TabIndex = 9;
            btnPrintPreTicket.Text = "打印前一小票";
            btnPrintPreTicket.UseVisualStyleBackColor = true;
            btnPrintPreTicket.Click += new System.EventHandler(btnPrintPreTicket_Click);
            // 
            // chkIsPrintTicket
            // 
            chkIsPrintTicket.AutoSize = true;
            chkIsPrintTicket.Location = new System.Drawing.Point(763, 4);
            chkIsPrintTicket.Name = "chkIsPrintTicket";
            chkIsPrintTicket.Size = new System.Drawing.Size(72, 16);
            chkIsPrintTicket.TabIndex = 8;
            chkIsPrintTicket.Text = "小票打印";
            chkIsPrintTicket.UseVisualStyleBackColor = true;
            // 
            // cboPayWay
            // 
            cboPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboPayWay.FormattingEnabled = true;
            cboPayWay.Location = new System.Drawing.Point(668, 2);
            cboPayWay.Name = "cboPayWay";
            cboPayWay.Size = new System.Drawing.Size(58, 20);
            cboPayWay.TabIndex = 7;
            cboPayWay.SelectedIndexChanged += new System.EventHandler(cboPayWay_SelectedIndexChanged);
            // 
            // lblPayWay
            // 
            lblPayWay.AutoSize = true;
            lblPayWay.Location = new System.Drawing.Point(597, 2);
            lblPayWay.Name = "lblPayWay";
            lblPayWay.Size = new System.Drawing.Size(65, 12);
            lblPayWay.TabIndex = 6;
            lblPayWay.Text = "结算方式：";
            lblPayWay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDoctor
            // 
            lblDoctor.AutoSize = true;
            lblDoctor.Location = new System.Drawing.Point(436, 6);
            lblDoctor.Name = "lblDoctor";
            lblDoctor.Size = new System.Drawing.Size(41, 12);
            lblDoctor.TabIndex = 5;
            lblDoctor.Text = "医师：";
            lblDoctor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboDoctor
            // 
            cboDoctor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDoctor.FormattingEnabled = true;
            cboDoctor.Location = new System.Drawing.Point(496, 6);
            cboDoctor.Name = "cboDoctor";
            cboDoctor.Size = new System.Drawing.Size(54, 20);
            cboDoctor.TabIndex = 4;
            cboDoctor.SelectedIndexChanged += new System.EventHandler(cboDoctor_SelectedIndexChanged);
            // 
            // btnPaying
            // 
            btnPaying.Location = new System.Drawing.Point(375, 0);
            btnPaying.Name = "btnPaying";
            btnPaying.Size = new System.Drawing.Size(41, 25);
            btnPaying.TabIndex = 3;
            btnPaying.Text = "结算(&F2)";
            btnPaying.UseVisualStyleBackColor = true;
            btnPaying.Click += new System.EventHandler(btnPaying_Click);
            // 
            // tspTool
            // 
            tspTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsbNew,
            tsbDelay,
            tsbSave,
            toolStripSeparator2,
            tsbPreview,
            tsbPrint,
            toolStripSeparator1,
            tsbMakeMR,
            tsbBase,
            tsbOnlineUpdate,
            tsbHelp,
            tsbLblLogin,
            tsbSPInfo,
            tspBar,
            tsbConnect,
            tsbDisConnect});
            tspTool.Location = new System.Drawing.Point(0, 25);
            tspTool.Name = "tspTool";
            tspTool.Size = new System.Drawing.Size(1020, 39);
            tspTool.TabIndex = 1;
            // 
            // tsbNew
            // 
            tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
            tsbNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbNew.Name = "tsbNew";
            tsbNew.Size = new System.Drawing.Size(36, 36);
            tsbNew.Text = "新键";
            tsbNew.Click += new System.EventHandler(tsbNew_Click);
            // 
            // tsbDelay
            // 
            tsbDelay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbDelay.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelay.Image")));
            tsbDelay.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbDelay.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbDelay.Name = "tsbDelay";
            tsbDelay.Size = new System.Drawing.Size(36, 36);
            tsbDelay.Text = "挂单";
            tsbDelay.Click += new System.EventHandler(tsbDelay_Click);
            // 
            // tsbSave
            // 
            tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            tsbSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbSave.Name = "tsbSave";
            tsbSave.Size = new System.Drawing.Size(36, 36);
            tsbSave.Text = "保存";
            tsbSave.Click += new System.EventHandler(tsbSave_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbPreview
            // 
            tsbPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbPreview.Image = ((System.Drawing.Image)(resources.GetObject("tsbPreview.Image")));
            tsbPreview.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbPreview.Name = "tsbPreview";
            tsbPreview.Size = new System.Drawing.Size(36, 36);
            tsbPreview.Text = "预览";
            tsbPreview.Click += new System.EventHandler(tsbPreview_Click);
            // 
            // tsbPrint
            // 
            tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrint.Image")));
            tsbPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbPrint.Name = "tsbPrint";
            tsbPrint.Size = new System.Drawing.Size(36, 36);
            tsbPrint.Text = "打印";
            tsbPrint.Click += new System.EventHandler(tsbPrint_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbMakeMR
            // 
            tsbMakeMR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbMakeMR.Image = ((System.Drawing.Image)(resources.GetObject("tsbMakeMR.Image")));
            tsbMakeMR.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbMakeMR.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbMakeMR.Name = "tsbMakeMR";
            tsbMakeMR.Size = new System.Drawing.Size(36, 36);
            tsbMakeMR.Text = "生成病案";
            tsbMakeMR.Click += new System.EventHandler(tsbMakeMR_Click);
            // 
            // tsbBase
            // 
            tsbBase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbBase.Image = ((System.Drawing.Image)(resources.GetObject("tsbBase.Image")));
            tsbBase.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbBase.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbBase.Name = "tsbBase";
            tsbBase.Size = new System.Drawing.Size(36, 36);
            tsbBase.Text = "基础参数";
            tsbBase.Click += new System.EventHandler(tsbBase_Click);
            // 
            // tsbOnlineUpdate
            // 
            tsbOnlineUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbOnlineUpdate.Image = global::NormeTra.RHPS.Properties.Resources.update;
            tsbOnlineUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbOnlineUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbOnlineUpdate.Name = "tsbOnlineUpdate";
            tsbOnlineUpdate.Size = new System.Drawing.Size(36, 36);
            tsbOnlineUpdate.Text = "在线升级";
            tsbOnlineUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tsbOnlineUpdate.Click += new System.EventHandler(tsbOnlineUpdate_Click);
            // 
            // tsbHelp
            // 
            tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            tsbHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbHelp.Name = "tsbHelp";
            tsbHelp.Size = new System.Drawing.Size(36, 36);
            tsbHelp.Text = "帮助";
            tsbHelp.Click += new System.EventHandler(tsmiHelp_Click);
            // 
            // tsbLblLogin
            // 
            tsbLblLogin.AutoSize = false;
            tsbLblLogin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tsbLblLogin.ForeColor = System.Drawing.Color.Navy;
            tsbLblLogin.Name = "tsbLblLogin";
            tsbLblLogin.Size = new System.Drawing.Size(380, 36);
            tsbLblLogin.Text = "登陆用户：";
            tsbLblLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tsbSPInfo
            // 
            tsbSPInfo.Name = "tsbSPInfo";
            tsbSPInfo.Size = new System.Drawing.Size(6, 39);
            tsbSPInfo.Visible = false;
            // 
            // tspBar
            // 
            tspBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            tspBar.Name = "tspBar";
            tspBar.Size = new System.Drawing.Size(160, 36);
            tspBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            tspBar.Visible = false;
            // 
            // tsbConnect
            // 
            tsbConnect.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            tsbConnect.Image = ((System.Drawing.Image)(resources.GetObject("tsbConnect.Image")));
            tsbConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbConnect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbConnect.Name = "tsbConnect";
            tsbConnect.Size = new System.Drawing.Size(76, 36);
            tsbConnect.Text = "已连接";
            // 
            // tsbDisConnect
            // 
            tsbDisConnect.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            tsbDisConnect.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tsbDisConnect.ForeColor = System.Drawing.Color.Blue;
            tsbDisConnect.Image = ((System.Drawing.Image)(resources.GetObject("tsbDisConnect.Image")));
            tsbDisConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbDisConnect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbDisConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbDisConnect.Name = "tsbDisConnect";
            tsbDisConnect.Size = new System.Drawing.Size(89, 36);
            tsbDisConnect.Text = "重新连接";
            tsbDisConnect.Visible = false;
            tsbDisConnect.Click += new System.EventHandler(tsbDisConnect_Click);
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiPresctiption,
            tmsiSystem,
            tsmiNet,
            tsmiAboutSystem});
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(1020, 25);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            // 
            // tsmiPresctiption
            // 
            tsmiPresctiption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiNew,
            tsmiDelay,
            tsmiSave,
            toolStripMenuItem4,
            tsmPasteF,
            tsmCopyF,
            toolStripSeparator10,
            tsmImportOld,
            toolStripMenuItem15,
            tsmiPreview,
            tsmiPrint,
            toolStripMenuItem5,
            tsmMakeMR,
            toolStripMenuItem10,
            tsmiCreateMR,
            tsmiCreate,
            toolStripMenuItem8,
            tsmExit});
            tsmiPresctiption.Name = "tsmiPresctiption";
            tsmiPresctiption.Size = new System.Drawing.Size(68, 21);
            tsmiPresctiption.Text = "病历处方";
            // 
            // tsmiNew
            // 
            tsmiNew.Image = ((System.Drawing.Image)(resources.GetObject("tsmiNew.Image")));
            tsmiNew.Name = "tsmiNew";
            tsmiNew.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.N)
                            | System.Windows.Forms.Keys.Alt)));
            tsmiNew.Size = new System.Drawing.Size(172, 22);
            tsmiNew.Text = "新建";
            tsmiNew.Click += new System.EventHandler(tsbNew_Click);
            // 
            // tsmiDelay
            // 
            tsmiDelay.Name = "tsmiDelay";
            tsmiDelay.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D)));
            tsmiDelay.Size = new System.Drawing.Size(172, 22);
            tsmiDelay.Text = "挂单";
            tsmiDelay.Click += new System.EventHandler(tsbDelay_Click);
            // 
            // tsmiSave
            // 
            tsmiSave.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSave.Image")));
            tsmiSave.Name = "tsmiSave";
            tsmiSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            tsmiSave.Size = new System.Drawing.Size(172, 22);
            tsmiSave.Text = "保存";
            tsmiSave.Click += new System.EventHandler(tsbSave_Click);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new System.Drawing.Size(169, 6);
            // 
            // tsmPasteF
            // 
            tsmPasteF.Enabled = false;
            tsmPasteF.Name = "tsmPasteF";
            tsmPasteF.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Z)));
            tsmPasteF.Size = new System.Drawing.Size(172, 22);
            tsmPasteF.Text = "粘贴方剂";
            tsmPasteF.Click += new System.EventHandler(tsmPasteMdc_Click);
            // 
            // tsmCopyF
            // 
            tsmCopyF.Enabled = false;
            tsmCopyF.Name = "tsmCopyF";
            tsmCopyF.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F)));
            tsmCopyF.Size = new System.Drawing.Size(172, 22);
            tsmCopyF.Text = "复制方剂";
            tsmCopyF.Click += new System.EventHandler(tsmCopyMdc_Click);
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new System.Drawing.Size(169, 6);
            // 
            // tsmImportOld
            // 
            tsmImportOld.Name = "tsmImportOld";
            tsmImportOld.Size = new System.Drawing.Size(172, 22);
            tsmImportOld.Text = "旧版本数据库导入";
            tsmImportOld.Click += new System.EventHandler(tsmImportOld_Click);
            // 
            // toolStripMenuItem15
            // 
            toolStripMenuItem15.Name = "toolStripMenuItem15";
            toolStripMenuItem15.Size = new System.Drawing.Size(169, 6);
            // 
            // tsmiPreview
            // 
            tsmiPreview.Name = "tsmiPreview";
            tsmiPreview.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.V)
                            | System.Windows.Forms.Keys.Alt)));
            tsmiPreview.Size = new System.Drawing.Size(172, 22);
            tsmiPreview.Text = "预览";
            tsmiPreview.Click += new System.EventHandler(tsbPreview_Click);
            // 
            // tsmiPrint
            // 
            tsmiPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPrint.Image")));
            tsmiPrint.Name = "tsmiPrint";
            tsmiPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P)));
            tsmiPrint.Size = new System.Drawing.Size(172, 22);
            tsmiPrint.Text = "打印";
            tsmiPrint.Click += new System.EventHandler(tsbPrint_Click);
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new System.Drawing.Size(169, 6);
            // 
            // tsmMakeMR
            // 
            tsmMakeMR.Name = "tsmMakeMR";
            tsmMakeMR.Size = new System.Drawing.Size(172, 22);
            tsmMakeMR.Text = "生成病案";
            tsmMakeMR.Click += new System.EventHandler(tsmMakeMR_Click);
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new System.Drawing.Size(169, 6);
            // 
            // tsmiCreateMR
            // 
            tsmiCreateMR.Name = "tsmiCreateMR";
            tsmiCreateMR.Size = new System.Drawing.Size(172, 22);
            tsmiCreateMR.Text = "自定义病历模版";
            tsmiCreateMR.Click += new System.EventHandler(tsmiCreateMR_Click);
            // 
            // tsmiCreate
            // 
            tsmiCreate.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCreate.Image")));
            tsmiCreate.Name = "tsmiCreate";
            tsmiCreate.Size = new System.Drawing.Size(172, 22);
            tsmiCreate.Text = "自定义处方模版";
            tsmiCreate.Click += new System.EventHandler(tsmCreatePrescription_Click);
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.Name = "toolStripMenuItem8";
            toolStripMenuItem8.Size = new System.Drawing.Size(169, 6);
            // 
            // tsmExit
            // 
            tsmExit.Image = ((System.Drawing.Image)(resources.GetObject("tsmExit.Image")));
            tsmExit.Name = "tsmExit";
            tsmExit.Size = new System.Drawing.Size(172, 22);
            tsmExit.Text = "退出";
            tsmExit.Click += new System.EventHandler(tsmExit_Click);
            // 
            // tmsiSystem
            // 
            tmsiSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiMdcIn,
            tsmiBase,
            tsmiChsDB,
            toolStripSeparator9,
            tsmiUser,
            tsmiLoginPdw,
            toolStripMenuItem6,
            tsmiBackUp,
            tsmiRestore,
            toolStripMenuItem9,
            tsmOptimize,
            tsmDeleteHistory,
            toolStripSeparator3,
            tsmiOption});
            tmsiSystem.Name = "tmsiSystem";
            tmsiSystem.Size = new System.Drawing.Size(44, 21);
            tmsiSystem.Text = "系统";
            // 
            // tsmiMdcIn
            // 
            tsmiMdcIn.Name = "tsmiMdcIn";
            tsmiMdcIn.Size = new System.Drawing.Size(148, 22);
            tsmiMdcIn.Text = "药品导入";
            tsmiMdcIn.Click += new System.EventHandler(tsmiMdcIn_Click);
            // 
            // tsmiBase
            // 
            tsmiBase.Image = ((System.Drawing.Image)(resources.GetObject("tsmiBase.Image")));
            tsmiBase.Name = "tsmiBase";
            tsmiBase.Size = new System.Drawing.Size(148, 22);
            tsmiBase.Text = "基础参数";
            tsmiBase.Click += new System.EventHandler(tsbBase_Click);
            // 
            // tsmiChsDB
            // 
            tsmiChsDB.Name = "tsmiChsDB";
            tsmiChsDB.Size = new System.Drawing.Size(148, 22);
            tsmiChsDB.Text = "中医方剂库";
            tsmiChsDB.Click += new System.EventHandler(tsmiChsDB_Click);
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmiUser
            // 
            tsmiUser.Name = "tsmiUser";
            tsmiUser.Size = new System.Drawing.Size(148, 22);
            tsmiUser.Text = "用户";
            tsmiUser.Click += new System.EventHandler(tsmiUser_Click);
            // 
            // tsmiLoginPdw
            // 
            tsmiLoginPdw.Name = "tsmiLoginPdw";
            tsmiLoginPdw.Size = new System.Drawing.Size(148, 22);
            tsmiLoginPdw.Text = "修改密码";
            tsmiLoginPdw.Click += new System.EventHandler(tsmiLoginPdw_Click);
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmiBackUp
            // 
            tsmiBackUp.Name = "tsmiBackUp";
            tsmiBackUp.Size = new System.Drawing.Size(148, 22);
            tsmiBackUp.Text = "备份";
            tsmiBackUp.Click += new System.EventHandler(tsmiBackUp_Click);
            // 
            // tsmiRestore
            // 
            tsmiRestore.Name = "tsmiRestore";
            tsmiRestore.ShortcutKeys = System.Windows.Forms.Keys.F3;
            tsmiRestore.Size = new System.Drawing.Size(148, 22);
            tsmiRestore.Text = "还原";
            tsmiRestore.Click += new System.EventHandler(tsmiRestore_Click);
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.Name = "toolStripMenuItem9";
            toolStripMenuItem9.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmOptimize
            // 
            tsmOptimize.Name = "tsmOptimize";
            tsmOptimize.Size = new System.Drawing.Size(148, 22);
            tsmOptimize.Text = "优化数据库";
            tsmOptimize.Click += new System.EventHandler(tsmOptimize_Click);
            // 
            // tsmDeleteHistory
            // 
            tsmDeleteHistory.Image = ((System.Drawing.Image)(resources.GetObject("tsmDeleteHistory.Image")));
            tsmDeleteHistory.Name = "tsmDeleteHistory";
            tsmDeleteHistory.Size = new System.Drawing.Size(148, 22);
            tsmDeleteHistory.Text = "清除历史数据";
            tsmDeleteHistory.Click += new System.EventHandler(tsmDeleteHistory_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmiOption
            // 
            tsmiOption.Name = "tsmiOption";
            tsmiOption.Size = new System.Drawing.Size(148, 22);
            tsmiOption.Text = "选项...";
            tsmiOption.Click += new System.EventHandler(tsmiOption_Click);
            // 
            // tsmiNet
            // 
            tsmiNet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiDown,
            tsmiChsFormulaeRelation,
            toolStripMenuItem7,
            tsmEditPassword});
            tsmiNet.Name = "tsmiNet";
            tsmiNet.Size = new System.Drawing.Size(44, 21);
            tsmiNet.Text = "网络";
            // 
            // tsmiDown
            // 
            tsmiDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiDownMdc,
            tsmiDownMdcChs});
            tsmiDown.Name = "tsmiDown";
            tsmiDown.Size = new System.Drawing.Size(148, 22);
            tsmiDown.Text = "下载药品信息";
            // 
            // tsmiDownMdc
            // 
            tsmiDownMdc.Name = "tsmiDownMdc";
            tsmiDownMdc.Size = new System.Drawing.Size(100, 22);
            tsmiDownMdc.Text = "药品";
            tsmiDownMdc.Click += new System.EventHandler(tsmiDownMdc_Click);
            // 
            // tsmiDownMdcChs
            // 
            tsmiDownMdcChs.Name = "tsmiDownMdcChs";
            tsmiDownMdcChs.Size = new System.Drawing.Size(100, 22);
            tsmiDownMdcChs.Text = "中药";
            tsmiDownMdcChs.Click += new System.EventHandler(tsmiDownMdcChs_Click);
            // 
            // tsmiChsFormulaeRelation
            // 
            tsmiChsFormulaeRelation.Enabled = false;
            tsmiChsFormulaeRelation.Name = "tsmiChsFormulaeRelation";
            tsmiChsFormulaeRelation.Size = new System.Drawing.Size(148, 22);
            tsmiChsFormulaeRelation.Text = "中医方剂关联";
            tsmiChsFormulaeRelation.Click += new System.EventHandler(tsmiChsFormulaeRelation_Click);
            // 
            // toolStripMenuItem7
            // 
            toolStripMenuItem7.Name = "toolStripMenuItem7";
            toolStripMenuItem7.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmEditPassword
            // 
            tsmEditPassword.Name = "tsmEditPassword";
            tsmEditPassword.Size = new System.Drawing.Size(148, 22);
            tsmEditPassword.Text = "修改药房密码";
            tsmEditPassword.Click += new System.EventHandler(tsmEditPassword_Click);
            // 
            // tsmiAboutSystem
            // 
            tsmiAboutSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiAbout,
            tsmiHelp,
            升级ToolStripMenuItem,
            tsmiUpdate});
            tsmiAboutSystem.Name = "tsmiAboutSystem";
            tsmiAboutSystem.Size = new System.Drawing.Size(44, 21);
            tsmiAboutSystem.Text = "关于";
            // 
            // tsmiAbout
            // 
            tsmiAbout.Image = global::NormeTra.RHPS.Properties.Resources.HHylogo;
            tsmiAbout.Name = "tsmiAbout";
            tsmiAbout.Size = new System.Drawing.Size(121, 22);
            tsmiAbout.Text = "关于";
            tsmiAbout.Click += new System.EventHandler(tsmiAbout_Click);
            // 
            // tsmiHelp
            // 
            tsmiHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsmiHelp.Image")));
            tsmiHelp.Name = "tsmiHelp";
            tsmiHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            tsmiHelp.Size = new System.Drawing.Size(121, 22);
            tsmiHelp.Text = "帮助";
            tsmiHelp.Click += new System.EventHandler(tsmiHelp_Click);
            // 
            // 升级ToolStripMenuItem
            // 
            升级ToolStripMenuItem.Name = "升级ToolStripMenuItem";
            升级ToolStripMenuItem.Size = new System.Drawing.Size(118, 6);
            // 
            // tsmiUpdate
            // 
            tsmiUpdate.Image = ((System.Drawing.Image)(resources.GetObject("tsmiUpdate.Image")));
            tsmiUpdate.Name = "tsmiUpdate";
            tsmiUpdate.Size = new System.Drawing.Size(121, 22);
            tsmiUpdate.Text = "升级";
            tsmiUpdate.Click += new System.EventHandler(tsmiUpdate_Click);
            // 
            // splitContainer1
            // 
            splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 62);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(tbcPrescription);
            splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            splitContainer1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            splitContainer1.Size = new System.Drawing.Size(1020, 657);
            splitContainer1.SplitterDistance = 773;
            splitContainer1.TabIndex = 2;
            // 
            // tbcPrescription
            // 
            tbcPrescription.Controls.Add(tbpPatientInfo);
            tbcPrescription.Controls.Add(tbpMedicalRecords);
            tbcPrescription.Controls.Add(tbpMdcPrescription);
            tbcPrescription.Controls.Add(tbpMdcChsPrescription);
            tbcPrescription.Controls.Add(tbpItemPrescription);
            tbcPrescription.Controls.Add(tbpMessage);
            tbcPrescription.Dock = System.Windows.Forms.DockStyle.Fill;
            tbcPrescription.Location = new System.Drawing.Point(0, 0);
            tbcPrescription.Name = "tbcPrescription";
            tbcPrescription.SelectedIndex = 0;
            tbcPrescription.Size = new System.Drawing.Size(769, 653);
            tbcPrescription.TabIndex = 1;
            tbcPrescription.SelectedIndexChanged += new System.EventHandler(tbcPrescription_SelectedIndexChanged);
            tbcPrescription.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(tbcPrescription_Selecting);
            tbcPrescription.Click += new System.EventHandler(Panel1_Click);
            // 
            // tbpPatientInfo
            // 
            tbpPatientInfo.Controls.Add(spcPatientInfo);
            tbpPatientInfo.Location = new System.Drawing.Point(4, 22);
            tbpPatientInfo.Name = "tbpPatientInfo";
            tbpPatientInfo.Size = new System.Drawing.Size(761, 627);
            tbpPatientInfo.TabIndex = 2;
            tbpPatientInfo.Text = "患者资料";
            tbpPatientInfo.UseVisualStyleBackColor = true;
            tbpPatientInfo.Click += new System.EventHandler(tbpPatientInfo_Click);
            // 
            // spcPatientInfo
            // 
            spcPatientInfo.BackColor = System.Drawing.SystemColors.Control;
            spcPatientInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            spcPatientInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            spcPatientInfo.Location = new System.Drawing.Point(0, 0);
            spcPatientInfo.Name = "spcPatientInfo";
            // 
            // spcPatientInfo.Panel1
            // 
            spcPatientInfo.Panel1.AutoScroll = true;
            spcPatientInfo.Panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            spcPatientInfo.Panel1.Controls.Add(picPatientInfo);
            spcPatientInfo.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spcPatientInfo.Panel1.Click += new System.EventHandler(Panel1_Click);
            spcPatientInfo.Panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(spcPatientInfo_Panel1_MouseDown);
            spcPatientInfo.Panel1.Resize += new System.EventHandler(splitContainer3_Panel2_Resize_2);
            // 
            // spcPatientInfo.Panel2
            // 
            spcPatientInfo.Panel2.AutoScroll = true;
            spcPatientInfo.Panel2.BackColor = System.Drawing.SystemColors.Control;
            spcPatientInfo.Panel2.Controls.Add(tvwPaientInfo);
            spcPatientInfo.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spcPatientInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spcPatientInfo.Size = new System.Drawing.Size(761, 627);
            spcPatientInfo.SplitterDistance = 601;
            spcPatientInfo.TabIndex = 0;
            // 
            // picPatientInfo
            // 
            picPatientInfo.Location = new System.Drawing.Point(3, 63);
            picPatientInfo.Name = "picPatientInfo";
            picPatientInfo.Size = new System.Drawing.Size(273, 128);
            picPatientInfo.TabIndex = 1;
            // 
            // tvwPaientInfo
            // 
            tvwPaientInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            tvwPaientInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            tvwPaientInfo.FullRowSelect = true;
            tvwPaientInfo.ImageIndex = 0;
            tvwPaientInfo.ImageList = imgMedicalRecord;
            tvwPaientInfo.Location = new System.Drawing.Point(0, 0);
            tvwPaientInfo.Name = "tvwPaientInfo";
            treeNode49.Name = "mblCommon";
            treeNode49.Text = "普通";
            treeNode50.Name = "mblEmergencyCall";
            treeNode50.Text = "急诊";
            treeNode51.Name = "mblPediatric";
            treeNode51.Text = "儿科";
            treeNode52.Name = "mblAnaesthesiaFirst";
            treeNode52.Text = "麻、精一";
            treeNode53.Name = "mblAnaesthesiaSecond";
            treeNode53.Text = "精二";
            treeNode54.Name = "moubleRoot";
            treeNode54.Text = "病例模板";
            tvwPaientInfo.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode54});
            tvwPaientInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tvwPaientInfo.SelectedImageIndex = 0;
            tvwPaientInfo.Size = new System.Drawing.Size(152, 623);
            tvwPaientInfo.TabIndex = 1;
            tvwPaientInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tvwPaientInfo_AfterSelect);
            tvwPaientInfo.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(tvwPaientInfo_NodeMouseDoubleClick);
            tvwPaientInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(tvwPaientInfo_MouseDown);
            // 
            // imgMedicalRecord
            // 
            imgMedicalRecord.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgMedicalRecord.ImageStream")));
            imgMedicalRecord.TransparentColor = System.Drawing.Color.Transparent;
            imgMedicalRecord.Images.SetKeyName(0, "Selected.ico");
            imgMedicalRecord.Images.SetKeyName(1, "tableColumns.png");
            imgMedicalRecord.Images.SetKeyName(2, "CLSDFOLD.ICO");
            imgMedicalRecord.Images.SetKeyName(3, "OPENFOLD.ICO");
            imgMedicalRecord.Images.SetKeyName(4, "Mouble.png");
            imgMedicalRecord.Images.SetKeyName(5, "DistributionListUpdateMembers.png");
            imgMedicalRecord.Images.SetKeyName(6, "DistributionListSelectMembers.png");
            imgMedicalRecord.Images.SetKeyName(7, "SHOT1.ICO");
            imgMedicalRecord.Images.SetKeyName(8, "CorrectionFluid.ico");
            imgMedicalRecord.Images.SetKeyName(9, "HeaderFooterPreviousSection.png");
            imgMedicalRecord.Images.SetKeyName(10, "moubleMR.ICO");
            imgMedicalRecord.Images.SetKeyName(11, "building_add.png");
            imgMedicalRecord.Images.SetKeyName(12, "building_go.png");
            // 
            // tbpMedicalRecords
            // 
            tbpMedicalRecords.Controls.Add(spcMedicalRecords);
            tbpMedicalRecords.Location = new System.Drawing.Point(4, 22);
            tbpMedicalRecords.Name = "tbpMedicalRecords";
            tbpMedicalRecords.Size = new System.Drawing.Size(761, 627);
            tbpMedicalRecords.TabIndex = 3;
            tbpMedicalRecords.Text = "病历记录";
            tbpMedicalRecords.UseVisualStyleBackColor = true;
            // 
            // spcMedicalRecords
            // 
            spcMedicalRecords.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            spcMedicalRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            spcMedicalRecords.Location = new System.Drawing.Point(0, 0);
            spcMedicalRecords.Name = "spcMedicalRecords";
            // 
            // spcMedicalRecords.Panel1
            // 
            spcMedicalRecords.Panel1.AutoScroll = true;
            spcMedicalRecords.Panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            spcMedicalRecords.Panel1.Controls.Add(picMedicalRecords);
            spcMedicalRecords.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spcMedicalRecords.Panel1.Click += new System.EventHandler(Panel1_Click);
            spcMedicalRecords.Panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(Main_MouseDown);
            spcMedicalRecords.Panel1.Resize += new System.EventHandler(splitContainer3_Panel2_Resize_3);
            // 
            // spcMedicalRecords.Panel2
            // 
            spcMedicalRecords.Panel2.AutoScroll = true;
            spcMedicalRecords.Panel2.BackColor = System.Drawing.SystemColors.Control;
            spcMedicalRecords.Panel2.Controls.Add(tbcMedicalRecords);
            spcMedicalRecords.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spcMedicalRecords.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spcMedicalRecords.Size = new System.Drawing.Size(761, 627);
            spcMedicalRecords.SplitterDistance = 580;
            spcMedicalRecords.TabIndex = 0;
            // 
            // picMedicalRecords
            // 
            picMedicalRecords.Controls.Add(medicalRecordsEdit1);
            picMedicalRecords.Location = new System.Drawing.Point(15, 70);
            picMedicalRecords.Name = "picMedicalRecords";
            picMedicalRecords.Size = new System.Drawing.Size(200, 100);
            picMedicalRecords.TabIndex = 0;
            // 
            // medicalRecordsEdit1
            // 
            medicalRecordsEdit1.BackColor = System.Drawing.Color.White;
            medicalRecordsEdit1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            medicalRecordsEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            medicalRecordsEdit1.IChiefComplaint = "";
            medicalRecordsEdit1.IClinicalDiagnosis = "";
            medicalRecordsEdit1.IDoctor = "";
            medicalRecordsEdit1.IFamillyHistory = "";
            medicalRecordsEdit1.ILaboratoryFindings = "";
            medicalRecordsEdit1.IMenorrheaChildbearingHistory = "";
            medicalRecordsEdit1.IPastHistory = "";
            medicalRecordsEdit1.IPersonalHistory = "";
            medicalRecordsEdit1.IPhysicalExamination = "";
            medicalRecordsEdit1.IPresentIllnessHistory = "";
            medicalRecordsEdit1.ISubject = "";
            medicalRecordsEdit1.ITherapeuticObservations = "";
            medicalRecordsEdit1.Location = new System.Drawing.Point(0, 0);
            medicalRecordsEdit1.Name = "medicalRecordsEdit1";
            medicalRecordsEdit1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            medicalRecordsEdit1.Size = new System.Drawing.Size(200, 100);
            medicalRecordsEdit1.TabIndex = 0;
            medicalRecordsEdit1.TypeCode = "1";
            medicalRecordsEdit1.MouseDown += new System.Windows.Forms.MouseEventHandler(Main_MouseDown);
            // 
            // tbcMedicalRecords
            // 
            tbcMedicalRecords.Controls.Add(tbpMedicalParm);
            tbcMedicalRecords.Controls.Add(tbpMedicalMouble);
            tbcMedicalRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            tbcMedicalRecords.Location = new System.Drawing.Point(0, 0);
            tbcMedicalRecords.Name = "tbcMedicalRecords";
            tbcMedicalRecords.SelectedIndex = 0;
            tbcMedicalRecords.Size = new System.Drawing.Size(173, 623);
            tbcMedicalRecords.TabIndex = 2;
            // 
            // tbpMedicalParm
            // 
            tbpMedicalParm.Controls.Add(tvwMedicalRecords);
            tbpMedicalParm.Location = new System.Drawing.Point(4, 22);
            tbpMedicalParm.Name = "tbpMedicalParm";
            tbpMedicalParm.Padding = new System.Windows.Forms.Padding(3);
            tbpMedicalParm.Size = new System.Drawing.Size(165, 597);
            tbpMedicalParm.TabIndex = 0;
            tbpMedicalParm.Text = "病历参数";
            tbpMedicalParm.UseVisualStyleBackColor = true;
            // 
            // tvwMedicalRecords
            // 
            tvwMedicalRecords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tvwMedicalRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            tvwMedicalRecords.ImageIndex = 0;
            tvwMedicalRecords.ImageList = imgMedicalRecord;
            tvwMedicalRecords.Location = new System.Drawing.Point(3, 3);
            tvwMedicalRecords.Name = "tvwMedicalRecords";
            tvwMedicalRecords.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tvwMedicalRecords.SelectedImageIndex = 0;
            tvwMedicalRecords.Size = new System.Drawing.Size(159, 591);
            tvwMedicalRecords.TabIndex = 1;
            tvwMedicalRecords.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(tvwMedicalRecords_AfterCollapse);
            tvwMedicalRecords.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(tvwMedicalRecords_AfterExpand);
            tvwMedicalRecords.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(tvwMedicalRecords_NodeMouseDoubleClick);
            tvwMedicalRecords.MouseDown += new System.Windows.Forms.MouseEventHandler(tvwMedicalRecords_MouseDown);
            // 
            // tbpMedicalMouble
            // 
            tbpMedicalMouble.Controls.Add(panel12);
            tbpMedicalMouble.Controls.Add(panel10);
            tbpMedicalMouble.Location = new System.Drawing.Point(4, 22);
            tbpMedicalMouble.Name = "tbpMedicalMouble";
            tbpMedicalMouble.Padding = new System.Windows.Forms.Padding(3);
            tbpMedicalMouble.Size = new System.Drawing.Size(165, 597);
            tbpMedicalMouble.TabIndex = 1;
            tbpMedicalMouble.Text = "病历库";
            tbpMedicalMouble.UseVisualStyleBackColor = true;
            // 
            // panel12
            // 
            panel12.Controls.Add(tvwDirMedical);
            panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            panel12.Location = new System.Drawing.Point(3, 88);
            panel12.Name = "panel12";
            panel12.Size = new System.Drawing.Size(159, 506);
            panel12.TabIndex = 1;
            // 
            // tvwDirMedical
            // 
            tvwDirMedical.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tvwDirMedical.Dock = System.Windows.Forms.DockStyle.Fill;
            tvwDirMedical.ImageIndex = 0;
            tvwDirMedical.ImageList = imgFormulae;
            tvwDirMedical.Location = new System.Drawing.Point(0, 0);
            tvwDirMedical.Name = "tvwDirMedical";
            tvwDirMedical.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tvwDirMedical.SelectedImageIndex = 0;
            tvwDirMedical.Size = new System.Drawing.Size(159, 506);
            tvwDirMedical.TabIndex = 2;
            tvwDirMedical.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(tvwDirMedical_AfterCollapse);
            tvwDirMedical.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(tvwDirMedical_AfterExpand);
            tvwDirMedical.DoubleClick += new System.EventHandler(tvwDirMedical_DoubleClick);
            tvwDirMedical.MouseDown += new System.Windows.Forms.MouseEventHandler(tvwDirMedical_MouseDown);
            // 
            // imgFormulae
            // 
            imgFormulae.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgFormulae.ImageStream")));
            imgFormulae.TransparentColor = System.Drawing.Color.Transparent;
            imgFormulae.Images.SetKeyName(0, "Selected.ico");
            imgFormulae.Images.SetKeyName(1, "Adress.ico");
            imgFormulae.Images.SetKeyName(2, "CLSDFOLD.ICO");
            imgFormulae.Images.SetKeyName(3, "OPENFOLD.ICO");
            imgFormulae.Images.SetKeyName(4, "Shell32 063.ico");
            imgFormulae.Images.SetKeyName(5, "list.ico");
            // 
            // panel10
            // 
            panel10.Controls.Add(btnMedicalClear);
            panel10.Controls.Add(btnMedicalFind);
            panel10.Controls.Add(txtMedicalFind);
            panel10.Controls.Add(label10);
            panel10.Dock = System.Windows.Forms.DockStyle.Top;
            panel10.Location = new System.Drawing.Point(3, 3);
            panel10.Name = "panel10";
            panel10.Size = new System.Drawing.Size(159, 85);
            panel10.TabIndex = 0;
            // 
            // btnMedicalClear
            // 
            btnMedicalClear.Location = new System.Drawing.Point(90, 42);
            btnMedicalClear.Name = "btnMedicalClear";
            btnMedicalClear.Size = new System.Drawing.Size(56, 30);
            btnMedicalClear.TabIndex = 7;
            btnMedicalClear.Text = "清空";
            btnMedicalClear.UseVisualStyleBackColor = true;
            btnMedicalClear.Click += new System.EventHandler(btnMedicalClear_Click);
            // 
            // btnMedicalFind
            // 
            btnMedicalFind.Location = new System.Drawing.Point(12, 42);
            btnMedicalFind.Name = "btnMedicalFind";
            btnMedicalFind.Size = new System.Drawing.Size(56, 30);
            btnMedicalFind.TabIndex = 6;
            btnMedicalFind.Text = "查找";
            btnMedicalFind.UseVisualStyleBackColor = true;
            btnMedicalFind.Click += new System.EventHandler(btnMedicalFind_Click);
            // 
            // txtMedicalFind
            // 
            txtMedicalFind.Location = new System.Drawing.Point(39, 12);
            txtMedicalFind.Name = "txtMedicalFind";
            txtMedicalFind.Size = new System.Drawing.Size(116, 21);
            txtMedicalFind.TabIndex = 5;
            txtMedicalFind.KeyDown += new System.Windows.Forms.KeyEventHandler(txtMedicalFind_KeyDown);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(4, 15);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(29, 12);
            label10.TabIndex = 4;
            label10.Text = "内容";
            // 
            // tbpMdcPrescription
            // 
            tbpMdcPrescription.Controls.Add(spMdcPrescription);
            tbpMdcPrescription.Location = new System.Drawing.Point(4, 22);
            tbpMdcPrescription.Name = "tbpMdcPrescription";
            tbpMdcPrescription.Padding = new System.Windows.Forms.Padding(3);
            tbpMdcPrescription.Size = new System.Drawing.Size(761, 627);
            tbpMdcPrescription.TabIndex = 0;
            tbpMdcPrescription.Text = "西药、中成药处方";
            tbpMdcPrescription.UseVisualStyleBackColor = true;
            // 
            // spMdcPrescription
            // 
            spMdcPrescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            spMdcPrescription.Dock = System.Windows.Forms.DockStyle.Fill;
            spMdcPrescription.Location = new System.Drawing.Point(3, 3);
            spMdcPrescription.Name = "spMdcPrescription";
            // 
            // spMdcPrescription.Panel1
            // 
            spMdcPrescription.Panel1.AutoScroll = true;
            spMdcPrescription.Panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            spMdcPrescription.Panel1.Controls.Add(picMdcPrescription);
            spMdcPrescription.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spMdcPrescription.Panel1.Click += new System.EventHandler(Panel1_Click);
            spMdcPrescription.Panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(Main_MouseDown);
            spMdcPrescription.Panel1.Resize += new System.EventHandler(splitContainer3_Panel2_Resize);
            // 
            // spMdcPrescription.Panel2
            // 
            spMdcPrescription.Panel2.AutoScroll = true;
            spMdcPrescription.Panel2.BackColor = System.Drawing.SystemColors.Control;
            spMdcPrescription.Panel2.Controls.Add(tbcMdc);
            spMdcPrescription.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spMdcPrescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spMdcPrescription.Size = new System.Drawing.Size(755, 621);
            spMdcPrescription.SplitterDistance = 569;
            spMdcPrescription.TabIndex = 0;
            // 
            // picMdcPrescription
            // 
            picMdcPrescription.Controls.Add(mdcPrescriptionView);
            picMdcPrescription.Location = new System.Drawing.Point(86, 40);
            picMdcPrescription.Name = "picMdcPrescription";
            picMdcPrescription.Size = new System.Drawing.Size(428, 191);
            picMdcPrescription.TabIndex = 1;
            // 
            // mdcPrescriptionView
            // 
            mdcPrescriptionView.BackColor = System.Drawing.Color.White;
            mdcPrescriptionView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            mdcPrescriptionView.Dock = System.Windows.Forms.DockStyle.Fill;
            mdcPrescriptionView.InjectionGroupCharType = "①-⑨";
            mdcPrescriptionView.Location = new System.Drawing.Point(0, 0);
            mdcPrescriptionView.Name = "mdcPrescriptionView";
            mdcPrescriptionView.Size = new System.Drawing.Size(428, 191);
            mdcPrescriptionView.TabIndex = 0;
            mdcPrescriptionView.GroupEntering += new NormeTra.RHPS.Ctrl.MdcPrescriptionView.GroupEventHandler(mdcPrescriptionView_GroupEntering);
            mdcPrescriptionView.TabChange += new NormeTra.RHPS.Ctrl.MdcPrescriptionView.TabChangeEventHandler(mdcPrescriptionView_TabChange);
            mdcPrescriptionView.PrescriptionAdd += new NormeTra.RHPS.Ctrl.MdcPrescriptionView.MdcAddPrescriptionHandler(mdcPrescriptionView_PrescriptionAdd);
            mdcPrescriptionView.OpenedPage += new NormeTra.RHPS.Ctrl.MdcPrescriptionView.OpenPageHandler(mdcPrescriptionView_OpenPage);
            mdcPrescriptionView.MouseDown += new System.Windows.Forms.MouseEventHandler(Main_MouseDown);
            // 
            // tbcMdc
            // 
            tbcMdc.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            tbcMdc.Controls.Add(tbpBasePrescription);
            tbcMdc.Controls.Add(tbpFormulae);
            tbcMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            tbcMdc.Location = new System.Drawing.Point(0, 0);
            tbcMdc.Name = "tbcMdc";
            tbcMdc.SelectedIndex = 0;
            tbcMdc.Size = new System.Drawing.Size(178, 617);
            tbcMdc.TabIndex = 3;
            tbcMdc.SelectedIndexChanged += new System.EventHandler(tbcMdc_SelectedIndexChanged);
            // 
            // tbpBasePrescription
            // 
            tbpBasePrescription.Controls.Add(pnlSetPrescription);
            tbpBasePrescription.Controls.Add(panel9);
            tbpBasePrescription.Location = new System.Drawing.Point(4, 25);
            tbpBasePrescription.Name = "tbpBasePrescription";
            tbpBasePrescription.Padding = new System.Windows.Forms.Padding(3);
            tbpBasePrescription.Size = new System.Drawing.Size(170, 588);
            tbpBasePrescription.TabIndex = 0;
            tbpBasePrescription.Text = "处方参数";
            tbpBasePrescription.UseVisualStyleBackColor = true;
            // 
            // pnlSetPrescription
            // 
            pnlSetPrescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlSetPrescription.Controls.Add(tvwMdcMoublePrescription);
            pnlSetPrescription.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlSetPrescription.Location = new System.Drawing.Point(3, 47);
            pnlSetPrescription.Name = "pnlSetPrescription";
            pnlSetPrescription.Size = new System.Drawing.Size(164, 538);
            pnlSetPrescription.TabIndex = 1;
            // 
            // tvwMdcMoublePrescription
            // 
            tvwMdcMoublePrescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            tvwMdcMoublePrescription.Dock = System.Windows.Forms.DockStyle.Fill;
            tvwMdcMoublePrescription.FullRowSelect = true;
            tvwMdcMoublePrescription.ImageIndex = 0;
            tvwMdcMoublePrescription.ImageList = imgPresctiption;
            tvwMdcMoublePrescription.Location = new System.Drawing.Point(0, 0);
            tvwMdcMoublePrescription.Name = "tvwMdcMoublePrescription";
            treeNode55.Name = "mblCommon";
            treeNode55.Text = "普通";
            treeNode56.Name = "mblEmergencyCall";
            treeNode56.Text = "急诊";
            treeNode57.Name = "mblPediatric";
            treeNode57.Text = "儿科";
            treeNode58.Name = "mblAnaesthesiaFirst";
            treeNode58.Text = "麻、精一";
            treeNode59.Name = "mblAnaesthesiaSecond";
            treeNode59.Text = "精二";
            treeNode60.Name = "moubleRoot";
            treeNode60.Text = ROOT_TEXT;
            tvwMdcMoublePrescription.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode60});
            tvwMdcMoublePrescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tvwMdcMoublePrescription.SelectedImageIndex = 0;
            tvwMdcMoublePrescription.Size = new System.Drawing.Size(162, 536);
            tvwMdcMoublePrescription.TabIndex = 0;
            tvwMdcMoublePrescription.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tvwMdcMoublePrescription_AfterSelect);
            tvwMdcMoublePrescription.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(tvwMdcMoublePrescription_NodeMouseDoubleClick);
            tvwMdcMoublePrescription.MouseDown += new System.Windows.Forms.MouseEventHandler(tvwMdcMoublePrescription_MouseDown);
            // 
            // imgPresctiption
            // 
            imgPresctiption.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgPresctiption.ImageStream")));
            imgPresctiption.TransparentColor = System.Drawing.Color.Transparent;
            imgPresctiption.Images.SetKeyName(0, "Selected.ico");
            imgPresctiption.Images.SetKeyName(1, "Mouble.ICO");
            imgPresctiption.Images.SetKeyName(2, "Prescription.ICO");
            imgPresctiption.Images.SetKeyName(3, "SubjectType.ICO");
            imgPresctiption.Images.SetKeyName(4, "Subject.ICO");
            imgPresctiption.Images.SetKeyName(5, "CDiagnosis.ICO");
            imgPresctiption.Images.SetKeyName(6, "Diagnosis.ICO");
            imgPresctiption.Images.SetKeyName(7, "UseWay.ICO");
            imgPresctiption.Images.SetKeyName(8, "Use.ICO");
            imgPresctiption.Images.SetKeyName(9, "EditMemo.ICO");
            imgPresctiption.Images.SetKeyName(10, "Memo.ICO");
            imgPresctiption.Images.SetKeyName(11, "UseChs16.ICO");
            imgPresctiption.Images.SetKeyName(12, "UseMdcChs16.ICO");
            imgPresctiption.Images.SetKeyName(13, "Disinfect.ico");
            imgPresctiption.Images.SetKeyName(14, "building_add.png");
            imgPresctiption.Images.SetKeyName(15, "building_go.png");
            // 
            // panel9
            // 
            panel9.Controls.Add(btnSetPrescription);
            panel9.Dock = System.Windows.Forms.DockStyle.Top;
            panel9.Location = new System.Drawing.Point(3, 3);
            panel9.Name = "panel9";
            panel9.Size = new System.Drawing.Size(164, 44);
            panel9.TabIndex = 2;
            // 
            // btnSetPrescription
            // 
            btnSetPrescription.Location = new System.Drawing.Point(3, 3);
            btnSetPrescription.Name = "btnSetPrescription";
            btnSetPrescription.Size = new System.Drawing.Size(62, 34);
            btnSetPrescription.TabIndex = 1;
            btnSetPrescription.Text = "参数设置";
            btnSetPrescription.UseVisualStyleBackColor = true;
            btnSetPrescription.Click += new System.EventHandler(btnSetPrescription_Click);
            // 
            // tbpFormulae
            // 
            tbpFormulae.Controls.Add(panel8);
            tbpFormulae.Controls.Add(panel5);
            tbpFormulae.Location = new System.Drawing.Point(4, 25);
            tbpFormulae.Name = "tbpFormulae";
            tbpFormulae.Padding = new System.Windows.Forms.Padding(3);
            tbpFormulae.Size = new System.Drawing.Size(170, 588);
            tbpFormulae.TabIndex = 1;
            tbpFormulae.Text = "处方库";
            tbpFormulae.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            panel8.Controls.Add(tvwFormulae);
            panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            panel8.Location = new System.Drawing.Point(3, 80);
            panel8.Name = "panel8";
            panel8.Size = new System.Drawing.Size(164, 505);
            panel8.TabIndex = 1;
            // 
            // tvwFormulae
            // 
            tvwFormulae.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tvwFormulae.Dock = System.Windows.Forms.DockStyle.Fill;
            tvwFormulae.ImageIndex = 0;
            tvwFormulae.ImageList = imgFormulae;
            tvwFormulae.Location = new System.Drawing.Point(0, 0);
            tvwFormulae.Name = "tvwFormulae";
            tvwFormulae.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tvwFormulae.SelectedImageIndex = 0;
            tvwFormulae.Size = new System.Drawing.Size(164, 505);
            tvwFormulae.TabIndex = 1;
            tvwFormulae.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(tvwFormulae_AfterCollapse);
            tvwFormulae.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(tvwFormulae_AfterExpand);
            tvwFormulae.DoubleClick += new System.EventHandler(tvwFormulae_DoubleClick);
            tvwFormulae.MouseDown += new System.Windows.Forms.MouseEventHandler(tvwFormulae_MouseDown);
            // 
            // panel5
            // 
            panel5.Controls.Add(btnClear);
            panel5.Controls.Add(btnFindFormulae);
            panel5.Controls.Add(txtFormulaeFind);
            panel5.Controls.Add(label4);
            panel5.Dock = System.Windows.Forms.DockStyle.Top;
            panel5.Location = new System.Drawing.Point(3, 3);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(164, 77);
            panel5.TabIndex = 0;
            // 
            // btnClear
            // 
            btnClear.Location = new System.Drawing.Point(89, 41);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(56, 30);
            btnClear.TabIndex = 3;
            btnClear.Text = "清空";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += new System.EventHandler(btnClear_Click);
            // 
            // btnFindFormulae
            // 
            btnFindFormulae.Location = new System.Drawing.Point(11, 41);
            btnFindFormulae.Name = "btnFindFormulae";
            btnFindFormulae.Size = new System.Drawing.Size(56, 30);
            btnFindFormulae.TabIndex = 2;
            btnFindFormulae.Text = "查找";
            btnFindFormulae.UseVisualStyleBackColor = true;
            btnFindFormulae.Click += new System.EventHandler(btnFindFormulae_Click);
            // 
            // txtFormulaeFind
            // 
            txtFormulaeFind.Location = new System.Drawing.Point(38, 11);
            txtFormulaeFind.Name = "txtFormulaeFind";
            txtFormulaeFind.Size = new System.Drawing.Size(116, 21);
            txtFormulaeFind.TabIndex = 1;
            txtFormulaeFind.KeyDown += new System.Windows.Forms.KeyEventHandler(txtFormulaeFind_KeyDown);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(3, 14);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(29, 12);
            label4.TabIndex = 0;
            label4.Text = "内容";
            // 
            // tbpMdcChsPrescription
            // 
            tbpMdcChsPrescription.Controls.Add(spcChsMdc);
            tbpMdcChsPrescription.Location = new System.Drawing.Point(4, 22);
            tbpMdcChsPrescription.Name = "tbpMdcChsPrescription";
            tbpMdcChsPrescription.Padding = new System.Windows.Forms.Padding(3);
            tbpMdcChsPrescription.Size = new System.Drawing.Size(761, 627);
            tbpMdcChsPrescription.TabIndex = 1;
            tbpMdcChsPrescription.Text = "中药处方";
            tbpMdcChsPrescription.UseVisualStyleBackColor = true;
            // 
            // spcChsMdc
            // 
            spcChsMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            spcChsMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            spcChsMdc.Location = new System.Drawing.Point(3, 3);
            spcChsMdc.Name = "spcChsMdc";
            // 
            // spcChsMdc.Panel1
            // 
            spcChsMdc.Panel1.AutoScroll = true;
            spcChsMdc.Panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            spcChsMdc.Panel1.Controls.Add(picMdcChsPrescription);
            spcChsMdc.Panel1.Controls.Add(picMdcFormulae);
            spcChsMdc.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spcChsMdc.Panel1.Click += new System.EventHandler(Panel1_Click);
            spcChsMdc.Panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(Main_MouseDown);
            spcChsMdc.Panel1.Resize += new System.EventHandler(splitContainer3_Panel2_Resize_1);
            // 
            // spcChsMdc.Panel2
            // 
            spcChsMdc.Panel2.AutoScroll = true;
            spcChsMdc.Panel2.BackColor = System.Drawing.SystemColors.Control;
            spcChsMdc.Panel2.Controls.Add(tbcChsMdc);
            spcChsMdc.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spcChsMdc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spcChsMdc.Size = new System.Drawing.Size(755, 621);
            spcChsMdc.SplitterDistance = 499;
            spcChsMdc.TabIndex = 1;
            // 
            // picMdcChsPrescription
            // 
            picMdcChsPrescription.BackColor = System.Drawing.Color.White;
            picMdcChsPrescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            picMdcChsPrescription.Controls.Add(mdcChsPrescriptionView1);
            picMdcChsPrescription.Location = new System.Drawing.Point(163, 639);
            picMdcChsPrescription.Name = "picMdcChsPrescription";
            picMdcChsPrescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
            picMdcChsPrescription.Size = new System.Drawing.Size(500, 725);
            picMdcChsPrescription.TabIndex = 6;
            // 
            // mdcChsPrescriptionView1
            // 
            mdcChsPrescriptionView1.BackColor = System.Drawing.Color.White;
            mdcChsPrescriptionView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            mdcChsPrescriptionView1.Dock = System.Windows.Forms.DockStyle.Fill;
            mdcChsPrescriptionView1.Location = new System.Drawing.Point(0, 0);
            mdcChsPrescriptionView1.Name = "mdcChsPrescriptionView1";
            mdcChsPrescriptionView1.Size = new System.Drawing.Size(498, 723);
            mdcChsPrescriptionView1.TabIndex = 0;
            mdcChsPrescriptionView1.PrescriptionAdd += new NormeTra.RHPS.Ctrl.MdcChsPrescriptionView.MdcAddPrescriptionHandler(mdcChsPrescriptionView1_PrescriptionAdd);
            mdcChsPrescriptionView1.MouseDown += new System.Windows.Forms.MouseEventHandler(Main_MouseDown);
            // 
            // picMdcFormulae
            // 
            picMdcFormulae.Controls.Add(chsMdcFormulae1);
            picMdcFormulae.Location = new System.Drawing.Point(27, 680);
            picMdcFormulae.Name = "picMdcFormulae";
            picMdcFormulae.Size = new System.Drawing.Size(200, 100);
            picMdcFormulae.TabIndex = 5;
            picMdcFormulae.Visible = false;
            // 
            // chsMdcFormulae1
            // 
            chsMdcFormulae1.BackColor = System.Drawing.Color.White;
            chsMdcFormulae1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            chsMdcFormulae1.Dock = System.Windows.Forms.DockStyle.Fill;
            chsMdcFormulae1.Location = new System.Drawing.Point(0, 0);
            chsMdcFormulae1.Name = "chsMdcFormulae1";
            chsMdcFormulae1.Size = new System.Drawing.Size(200, 100);
            chsMdcFormulae1.TabIndex = 4;
            // 
            // tbcChsMdc
            // 
            tbcChsMdc.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            tbcChsMdc.Controls.Add(tbpChsBasePrescription);
            tbcChsMdc.Controls.Add(tbcChsFormulae);
            tbcChsMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            tbcChsMdc.HotTrack = true;
            tbcChsMdc.Location = new System.Drawing.Point(0, 0);
            tbcChsMdc.Multiline = true;
            tbcChsMdc.Name = "tbcChsMdc";
            tbcChsMdc.SelectedIndex = 0;
            tbcChsMdc.Size = new System.Drawing.Size(248, 617);
            tbcChsMdc.TabIndex = 1;
            tbcChsMdc.SelectedIndexChanged += new System.EventHandler(tbcChsMdc_SelectedIndexChanged);
            // 
            // tbpChsBasePrescription
            // 
            tbpChsBasePrescription.Controls.Add(panel11);
            tbpChsBasePrescription.Controls.Add(pnlSetChsPrescription);
            tbpChsBasePrescription.Location = new System.Drawing.Point(4, 25);
            tbpChsBasePrescription.Name = "tbpChsBasePrescription";
            tbpChsBasePrescription.Padding = new System.Windows.Forms.Padding(3);
            tbpChsBasePrescription.Size = new System.Drawing.Size(240, 588);
            tbpChsBasePrescription.TabIndex = 0;
            tbpChsBasePrescription.Text = "处方参数";
            tbpChsBasePrescription.UseVisualStyleBackColor = true;
            // 
            // panel11
            // 
            panel11.Controls.Add(tvwMdcChsMoublePrescription);
            panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            panel11.Location = new System.Drawing.Point(3, 47);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(234, 538);
            panel11.TabIndex = 2;
            // 
            // tvwMdcChsMoublePrescription
            // 
            tvwMdcChsMoublePrescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tvwMdcChsMoublePrescription.Dock = System.Windows.Forms.DockStyle.Fill;
            tvwMdcChsMoublePrescription.FullRowSelect = true;
            tvwMdcChsMoublePrescription.ImageIndex = 0;
            tvwMdcChsMoublePrescription.ImageList = imgPresctiption;
            tvwMdcChsMoublePrescription.Location = new System.Drawing.Point(0, 0);
            tvwMdcChsMoublePrescription.Name = "tvwMdcChsMoublePrescription";
            treeNode61.Name = "mblCommon";
            treeNode61.Text = "普通";
            treeNode62.Name = "mblEmergencyCall";
            treeNode62.Text = "急诊";
            treeNode63.Name = "mblPediatric";
            treeNode63.Text = "儿科";
            treeNode64.Name = "mblAnaesthesiaFirst";
            treeNode64.Text = "麻、精一";
            treeNode65.Name = "mblAnaesthesiaSecond";
            treeNode65.Text = "精二";
            treeNode66.Name = "moubleRoot";
            treeNode66.Text = ROOT_TEXT;
            tvwMdcChsMoublePrescription.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode66});
            tvwMdcChsMoublePrescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tvwMdcChsMoublePrescription.SelectedImageIndex = 0;
            tvwMdcChsMoublePrescription.ShowNodeToolTips = true;
            tvwMdcChsMoublePrescription.Size = new System.Drawing.Size(234, 538);
            tvwMdcChsMoublePrescription.TabIndex = 0;
            tvwMdcChsMoublePrescription.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tvwMdcChsMoublePrescription_AfterSelect);
            tvwMdcChsMoublePrescription.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(tvwMdcChsMoublePrescription_NodeMouseDoubleClick);
            tvwMdcChsMoublePrescription.MouseDown += new System.Windows.Forms.MouseEventHandler(tvwMdcChsMoublePrescription_MouseDown);
            // 
            // pnlSetChsPrescription
            // 
            pnlSetChsPrescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlSetChsPrescription.Controls.Add(btnChsSetPrescription);
            pnlSetChsPrescription.Dock = System.Windows.Forms.DockStyle.Top;
            pnlSetChsPrescription.Location = new System.Drawing.Point(3, 3);
            pnlSetChsPrescription.Name = "pnlSetChsPrescription";
            pnlSetChsPrescription.Size = new System.Drawing.Size(234, 44);
            pnlSetChsPrescription.TabIndex = 1;
            // 
            // btnChsSetPrescription
            // 
            btnChsSetPrescription.Location = new System.Drawing.Point(4, 3);
            btnChsSetPrescription.Name = "btnChsSetPrescription";
            btnChsSetPrescription.Size = new System.Drawing.Size(62, 34);
            btnChsSetPrescription.TabIndex = 0;
            btnChsSetPrescription.Text = "参数设置";
            btnChsSetPrescription.UseVisualStyleBackColor = true;
            btnChsSetPrescription.Click += new System.EventHandler(btnChsSetPrescription_Click);
            // 
            // tbcChsFormulae
            // 
            tbcChsFormulae.Controls.Add(pnlChsFormnlaeDir);
            tbcChsFormulae.Controls.Add(pnlChsFormnlaeFind);
            tbcChsFormulae.Location = new System.Drawing.Point(4, 25);
            tbcChsFormulae.Name = "tbcChsFormulae";
            tbcChsFormulae.Padding = new System.Windows.Forms.Padding(3);
            tbcChsFormulae.Size = new System.Drawing.Size(240, 588);
            tbcChsFormulae.TabIndex = 1;
            tbcChsFormulae.Text = "中医方剂库";
            tbcChsFormulae.UseVisualStyleBackColor = true;
            // 
            // pnlChsFormnlaeDir
            // 
            pnlChsFormnlaeDir.Controls.Add(tvwChsFormulae);
            pnlChsFormnlaeDir.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlChsFormnlaeDir.Location = new System.Drawing.Point(3, 168);
            pnlChsFormnlaeDir.Name = "pnlChsFormnlaeDir";
            pnlChsFormnlaeDir.Size = new System.Drawing.Size(234, 417);
            pnlChsFormnlaeDir.TabIndex = 2;
            // 
            // tvwChsFormulae
            // 
            tvwChsFormulae.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tvwChsFormulae.Dock = System.Windows.Forms.DockStyle.Fill;
            tvwChsFormulae.ImageIndex = 0;
            tvwChsFormulae.ImageList = imgFormulae;
            tvwChsFormulae.Location = new System.Drawing.Point(0, 0);
            tvwChsFormulae.Name = "tvwChsFormulae";
            tvwChsFormulae.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tvwChsFormulae.SelectedImageIndex = 0;
            tvwChsFormulae.Size = new System.Drawing.Size(234, 417);
            tvwChsFormulae.TabIndex = 0;
            tvwChsFormulae.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(tvwChsFormulae_AfterCollapse);
            tvwChsFormulae.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(tvwChsFormulae_AfterExpand);
            tvwChsFormulae.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tvwChsFormulae_AfterSelect);
            tvwChsFormulae.MouseDown += new System.Windows.Forms.MouseEventHandler(tvwChsFormulae_MouseDown);
            // 
            // pnlChsFormnlaeFind
            // 
            pnlChsFormnlaeFind.Controls.Add(txtChsFormulaeFunction);
            pnlChsFormnlaeFind.Controls.Add(txtChsFormulaeDir);
            pnlChsFormnlaeFind.Controls.Add(btnNextFind);
            pnlChsFormnlaeFind.Controls.Add(rdoChsFunction);
            pnlChsFormnlaeFind.Controls.Add(rdoChsDir);
            pnlChsFormnlaeFind.Dock = System.Windows.Forms.DockStyle.Top;
            pnlChsFormnlaeFind.Location = new System.Drawing.Point(3, 3);
            pnlChsFormnlaeFind.Name = "pnlChsFormnlaeFind";
            pnlChsFormnlaeFind.Size = new System.Drawing.Size(234, 165);
            pnlChsFormnlaeFind.TabIndex = 1;
            // 
            // txtChsFormulaeFunction
            // 
            txtChsFormulaeFunction.Enabled = false;
            txtChsFormulaeFunction.Location = new System.Drawing.Point(30, 86);
            txtChsFormulaeFunction.Name = "txtChsFormulaeFunction";
            txtChsFormulaeFunction.Size = new System.Drawing.Size(117, 21);
            txtChsFormulaeFunction.TabIndex = 4;
            txtChsFormulaeFunction.KeyDown += new System.Windows.Forms.KeyEventHandler(txtChsFormulaeFunction_KeyDown);
            // 
            // txtChsFormulaeDir
            // 
            txtChsFormulaeDir.Location = new System.Drawing.Point(30, 34);
            txtChsFormulaeDir.Name = "txtChsFormulaeDir";
            txtChsFormulaeDir.Size = new System.Drawing.Size(117, 21);
            txtChsFormulaeDir.TabIndex = 3;
            txtChsFormulaeDir.KeyDown += new System.Windows.Forms.KeyEventHandler(txtChsFormulaeDir_KeyDown);
            // 
            // btnNextFind
            // 
            btnNextFind.Location = new System.Drawing.Point(72, 117);
            btnNextFind.Name = "btnNextFind";
            btnNextFind.Size = new System.Drawing.Size(75, 23);
            btnNextFind.TabIndex = 2;
            btnNextFind.Text = "查找下一个";
            btnNextFind.UseVisualStyleBackColor = true;
            btnNextFind.Click += new System.EventHandler(btnNextFind_Click);
            // 
            // rdoChsFunction
            // 
            rdoChsFunction.AutoSize = true;
            rdoChsFunction.Location = new System.Drawing.Point(3, 64);
            rdoChsFunction.Name = "rdoChsFunction";
            rdoChsFunction.Size = new System.Drawing.Size(83, 16);
            rdoChsFunction.TabIndex = 1;
            rdoChsFunction.TabStop = true;
            rdoChsFunction.Text = "功用及主治";
            rdoChsFunction.UseVisualStyleBackColor = true;
            rdoChsFunction.CheckedChanged += new System.EventHandler(rdoChsFunction_CheckedChanged);
            // 
            // rdoChsDir
            // 
            rdoChsDir.Checked = true;
            rdoChsDir.Location = new System.Drawing.Point(4, 11);
            rdoChsDir.Name = "rdoChsDir";
            rdoChsDir.Size = new System.Drawing.Size(83, 28);
            rdoChsDir.TabIndex = 0;
            rdoChsDir.TabStop = true;
            rdoChsDir.Text = "方剂及目录";
            rdoChsDir.UseVisualStyleBackColor = true;
            rdoChsDir.CheckedChanged += new System.EventHandler(rdoChsDir_CheckedChanged);
            // 
            // tbpItemPrescription
            // 
            tbpItemPrescription.Controls.Add(spItemPrescription);
            tbpItemPrescription.Location = new System.Drawing.Point(4, 22);
            tbpItemPrescription.Name = "tbpItemPrescription";
            tbpItemPrescription.Size = new System.Drawing.Size(761, 627);
            tbpItemPrescription.TabIndex = 5;
            tbpItemPrescription.Text = "项目处方";
            tbpItemPrescription.UseVisualStyleBackColor = true;
            // 
            // spItemPrescription
            // 
            spItemPrescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            spItemPrescription.Dock = System.Windows.Forms.DockStyle.Fill;
            spItemPrescription.Location = new System.Drawing.Point(0, 0);
            spItemPrescription.Name = "spItemPrescription";
            // 
            // spItemPrescription.Panel1
            // 
            spItemPrescription.Panel1.AutoScroll = true;
            spItemPrescription.Panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            spItemPrescription.Panel1.Controls.Add(picItemPrescription);
            spItemPrescription.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spItemPrescription.Panel1.Click += new System.EventHandler(Panel1_Click);
            spItemPrescription.Panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(Main_MouseDown);
            spItemPrescription.Panel1.Resize += new System.EventHandler(splitContainer3_Panel2_Resize);
            // 
            // spItemPrescription.Panel2
            // 
            spItemPrescription.Panel2.AutoScroll = true;
            spItemPrescription.Panel2.BackColor = System.Drawing.SystemColors.Control;
            spItemPrescription.Panel2.Controls.Add(tbcItem);
            spItemPrescription.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spItemPrescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
            spItemPrescription.Size = new System.Drawing.Size(761, 627);
            spItemPrescription.SplitterDistance = 573;
            spItemPrescription.TabIndex = 1;
            // 
            // picItemPrescription
            // 
            picItemPrescription.Controls.Add(itemPrescriptionView1);
            picItemPrescription.Location = new System.Drawing.Point(28, 17);
            picItemPrescription.Name = "picItemPrescription";
            picItemPrescription.Size = new System.Drawing.Size(476, 101);
            picItemPrescription.TabIndex = 1;
            // 
            // itemPrescriptionView1
            // 
            itemPrescriptionView1.BackColor = System.Drawing.Color.White;
            itemPrescriptionView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            itemPrescriptionView1.Dock = System.Windows.Forms.DockStyle.Fill;
            itemPrescriptionView1.InjectionGroupCharType = "①-⑨";
            itemPrescriptionView1.Location = new System.Drawing.Point(0, 0);
            itemPrescriptionView1.Name = "itemPrescriptionView1";
            itemPrescriptionView1.Size = new System.Drawing.Size(476, 101);
            itemPrescriptionView1.TabIndex = 0;
            itemPrescriptionView1.GroupEntering += new NormeTra.RHPS.Ctrl.ItemPrescriptionView.GroupEventHandler(itemPrescriptionView1_GroupEntering);
            itemPrescriptionView1.PrescriptionAdd += new NormeTra.RHPS.Ctrl.ItemPrescriptionView.MdcAddPrescriptionHandler(itemPrescriptionView_PrescriptionAdd);
            // 
            // tbcItem
            // 
            tbcItem.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            tbcItem.Controls.Add(tabPage1);
            tbcItem.Dock = System.Windows.Forms.DockStyle.Fill;
            tbcItem.Location = new System.Drawing.Point(0, 0);
            tbcItem.Name = "tbcItem";
            tbcItem.SelectedIndex = 0;
            tbcItem.Size = new System.Drawing.Size(180, 623);
            tbcItem.TabIndex = 3;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(panel14);
            tabPage1.Location = new System.Drawing.Point(4, 25);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(172, 594);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "处方参数";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel14
            // 
            panel14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel14.Controls.Add(tvwItemMoublePrescription);
            panel14.Dock = System.Windows.Forms.DockStyle.Fill;
            panel14.Location = new System.Drawing.Point(3, 3);
            panel14.Name = "panel14";
            panel14.Size = new System.Drawing.Size(166, 588);
            panel14.TabIndex = 1;
            // 
            // tvwItemMoublePrescription
            // 
            tvwItemMoublePrescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            tvwItemMoublePrescription.Dock = System.Windows.Forms.DockStyle.Fill;
            tvwItemMoublePrescription.FullRowSelect = true;
            tvwItemMoublePrescription.ImageIndex = 0;
            tvwItemMoublePrescription.ImageList = imgPresctiption;
            tvwItemMoublePrescription.Location = new System.Drawing.Point(0, 0);
            tvwItemMoublePrescription.Name = "tvwItemMoublePrescription";
            treeNode67.ImageIndex = 2;
            treeNode67.Name = "mblCommon";
            treeNode67.SelectedImageIndex = 0;
            treeNode67.Text = "普通";
            treeNode68.ImageIndex = 1;
            treeNode68.Name = "moubleRoot";
            treeNode68.SelectedImageIndex = 0;
            treeNode68.Text = ROOT_TEXT;
            tvwItemMoublePrescription.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode68});
            tvwItemMoublePrescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tvwItemMoublePrescription.SelectedImageIndex = 0;
            tvwItemMoublePrescription.Size = new System.Drawing.Size(164, 586);
            tvwItemMoublePrescription.TabIndex = 0;
            tvwItemMoublePrescription.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tvwItemMoublePrescription_AfterSelect);
            tvwItemMoublePrescription.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(tvwItemMoublePrescription_NodeMouseDoubleClick);
            tvwItemMoublePrescription.MouseDown += new System.Windows.Forms.MouseEventHandler(tvwItemMoublePrescription_MouseDown);
            // 
            // tbpMessage
            // 
            tbpMessage.Controls.Add(splitContainer4);
            tbpMessage.Location = new System.Drawing.Point(4, 22);
            tbpMessage.Name = "tbpMessage";
            tbpMessage.Size = new System.Drawing.Size(761, 627);
            tbpMessage.TabIndex = 4;
            tbpMessage.Text = "患者在线反馈";
            tbpMessage.UseVisualStyleBackColor = true;
            // 
            // splitContainer4
            // 
            splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainer4.IsSplitterFixed = true;
            splitContainer4.Location = new System.Drawing.Point(0, 0);
            splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            splitContainer4.Panel1.Controls.Add(panel7);
            splitContainer4.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            splitContainer4.Panel1MinSize = 230;
            // 
            // splitContainer4.Panel2
            // 
            splitContainer4.Panel2.Controls.Add(splitContainer3);
            splitContainer4.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            splitContainer4.Panel2MinSize = 230;
            splitContainer4.Size = new System.Drawing.Size(761, 627);
            splitContainer4.SplitterDistance = 230;
            splitContainer4.TabIndex = 2;
            // 
            // panel7
            // 
            panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel7.Controls.Add(pngReg);
            panel7.Controls.Add(groupBox1);
            panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            panel7.Location = new System.Drawing.Point(0, 0);
            panel7.Name = "panel7";
            panel7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            panel7.Size = new System.Drawing.Size(230, 627);
            panel7.TabIndex = 0;
            // 
            // pngReg
            // 
            pngReg.Controls.Add(lnkMIRIVEXUse);
            pngReg.Controls.Add(lnkMIRIVEX);
            pngReg.Controls.Add(label3);
            pngReg.Controls.Add(btnRegDoctor);
            pngReg.Location = new System.Drawing.Point(6, 244);
            pngReg.Name = "pngReg";
            pngReg.Size = new System.Drawing.Size(182, 193);
            pngReg.TabIndex = 15;
            // 
            // lnkMIRIVEXUse
            // 
            lnkMIRIVEXUse.AutoSize = true;
            lnkMIRIVEXUse.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lnkMIRIVEXUse.Location = new System.Drawing.Point(17, 103);
            lnkMIRIVEXUse.Name = "lnkMIRIVEXUse";
            lnkMIRIVEXUse.Size = new System.Drawing.Size(77, 14);
            lnkMIRIVEXUse.TabIndex = 19;
            lnkMIRIVEXUse.TabStop = true;
            lnkMIRIVEXUse.Text = "好好医使用";
            lnkMIRIVEXUse.Click += new System.EventHandler(lnkMIRIVEXUse_Click);
            // 
            // lnkMIRIVEX
            // 
            lnkMIRIVEX.AutoSize = true;
            lnkMIRIVEX.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lnkMIRIVEX.Location = new System.Drawing.Point(17, 78);
            lnkMIRIVEX.Name = "lnkMIRIVEX";
            lnkMIRIVEX.Size = new System.Drawing.Size(77, 14);
            lnkMIRIVEX.TabIndex = 18;
            lnkMIRIVEX.TabStop = true;
            lnkMIRIVEX.Text = "好好医简介";
            lnkMIRIVEX.Click += new System.EventHandler(lnkMIRIVEX_Click);
            // 
            // label3
            // 
            label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label3.ForeColor = System.Drawing.Color.Navy;
            label3.Location = new System.Drawing.Point(14, 12);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(122, 62);
            label3.TabIndex = 17;
            label3.Text = "   注册好好医帐号，实现患者在线对接，反馈治疗情况。";
            // 
            // btnRegDoctor
            // 
            btnRegDoctor.Location = new System.Drawing.Point(17, 127);
            btnRegDoctor.Name = "btnRegDoctor";
            btnRegDoctor.Size = new System.Drawing.Size(75, 32);
            btnRegDoctor.TabIndex = 16;
            btnRegDoctor.Text = "注册账号";
            btnRegDoctor.UseVisualStyleBackColor = true;
            btnRegDoctor.Click += new System.EventHandler(btnRegDoctor_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(btnLoginOut);
            groupBox1.Controls.Add(btnConnect);
            groupBox1.Controls.Add(lblLastLoginDate);
            groupBox1.Controls.Add(txtLoginName);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtLoginPwd);
            groupBox1.Location = new System.Drawing.Point(6, 13);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(182, 225);
            groupBox1.TabIndex = 14;
            groupBox1.TabStop = false;
            groupBox1.Text = "好好医网";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 30);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(47, 12);
            label1.TabIndex = 7;
            label1.Text = "账 号：";
            // 
            // btnLoginOut
            // 
            btnLoginOut.Enabled = false;
            btnLoginOut.Location = new System.Drawing.Point(108, 113);
            btnLoginOut.Name = "btnLoginOut";
            btnLoginOut.Size = new System.Drawing.Size(63, 32);
            btnLoginOut.TabIndex = 13;
            btnLoginOut.Text = "离线";
            btnLoginOut.UseVisualStyleBackColor = true;
            btnLoginOut.Click += new System.EventHandler(btnLoginOut_Click);
            // 
            // btnConnect
            // 
            btnConnect.Location = new System.Drawing.Point(15, 113);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new System.Drawing.Size(67, 32);
            btnConnect.TabIndex = 0;
            btnConnect.Text = "登陆";
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.Click += new System.EventHandler(btnConnect_Click);
            // 
            // lblLastLoginDate
            // 
            lblLastLoginDate.ForeColor = System.Drawing.Color.Navy;
            lblLastLoginDate.Location = new System.Drawing.Point(6, 161);
            lblLastLoginDate.Name = "lblLastLoginDate";
            lblLastLoginDate.Size = new System.Drawing.Size(166, 49);
            lblLastLoginDate.TabIndex = 12;
            lblLastLoginDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtLoginName
            // 
            txtLoginName.Location = new System.Drawing.Point(56, 27);
            txtLoginName.Name = "txtLoginName";
            txtLoginName.Size = new System.Drawing.Size(100, 21);
            txtLoginName.TabIndex = 8;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(8, 64);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(47, 12);
            label2.TabIndex = 9;
            label2.Text = "密 码：";
            // 
            // txtLoginPwd
            // 
            txtLoginPwd.Location = new System.Drawing.Point(56, 61);
            txtLoginPwd.Name = "txtLoginPwd";
            txtLoginPwd.PasswordChar = '*';
            txtLoginPwd.Size = new System.Drawing.Size(100, 21);
            txtLoginPwd.TabIndex = 10;
            // 
            // splitContainer3
            // 
            splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer3.IsSplitterFixed = true;
            splitContainer3.Location = new System.Drawing.Point(0, 0);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            splitContainer3.Panel1.Controls.Add(chatMessageBox1);
            splitContainer3.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // splitContainer3.Panel2
            // 
            splitContainer3.Panel2.Controls.Add(btnFile);
            splitContainer3.Panel2.Controls.Add(btnImgSend);
            splitContainer3.Panel2.Controls.Add(btnSend);
            splitContainer3.Panel2.Controls.Add(txtSend);
            splitContainer3.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            splitContainer3.Panel2MinSize = 140;
            splitContainer3.Size = new System.Drawing.Size(527, 627);
            splitContainer3.SplitterDistance = 418;
            splitContainer3.TabIndex = 1;
            // 
            // chatMessageBox1
            // 
            chatMessageBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            chatMessageBox1.FileServer = null;
            chatMessageBox1.Location = new System.Drawing.Point(0, 0);
            chatMessageBox1.Name = "chatMessageBox1";
            chatMessageBox1.Size = new System.Drawing.Size(523, 414);
            chatMessageBox1.TabIndex = 0;
            chatMessageBox1.Load += new System.EventHandler(chatMessageBox1_Load);
            // 
            // btnFile
            // 
            btnFile.Location = new System.Drawing.Point(135, 118);
            btnFile.Name = "btnFile";
            btnFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            btnFile.Size = new System.Drawing.Size(88, 34);
            btnFile.TabIndex = 3;
            btnFile.Text = "发送文件(&F)";
            btnFile.UseVisualStyleBackColor = true;
            btnFile.Click += new System.EventHandler(btnFile_Click);
            // 
            // btnImgSend
            // 
            btnImgSend.Location = new System.Drawing.Point(19, 118);
            btnImgSend.Name = "btnImgSend";
            btnImgSend.RightToLeft = System.Windows.Forms.RightToLeft.No;
            btnImgSend.Size = new System.Drawing.Size(89, 34);
            btnImgSend.TabIndex = 2;
            btnImgSend.Text = "发送图片(&I)";
            btnImgSend.UseVisualStyleBackColor = true;
            btnImgSend.Click += new System.EventHandler(btnImgSend_Click);
            // 
            // btnSend
            // 
            btnSend.Location = new System.Drawing.Point(422, 118);
            btnSend.Name = "btnSend";
            btnSend.RightToLeft = System.Windows.Forms.RightToLeft.No;
            btnSend.Size = new System.Drawing.Size(94, 34);
            btnSend.TabIndex = 1;
            btnSend.Text = "发送(&S)";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += new System.EventHandler(btnSend_Click);
            // 
            // txtSend
            // 
            txtSend.Dock = System.Windows.Forms.DockStyle.Top;
            txtSend.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtSend.Location = new System.Drawing.Point(0, 0);
            txtSend.Multiline = true;
            txtSend.Name = "txtSend";
            txtSend.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtSend.Size = new System.Drawing.Size(523, 102);
            txtSend.TabIndex = 0;
            // 
            // splitContainer2
            // 
            splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(tabPatient);
            splitContainer2.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(tbcPrescriptionData);
            splitContainer2.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            splitContainer2.Size = new System.Drawing.Size(243, 657);
            splitContainer2.SplitterDistance = 250;
            splitContainer2.TabIndex = 1;
            // 
            // tabPatient
            // 
            tabPatient.Controls.Add(tabTempPatient);
            tabPatient.Controls.Add(tbpFees);
            tabPatient.Dock = System.Windows.Forms.DockStyle.Fill;
            tabPatient.Location = new System.Drawing.Point(0, 0);
            tabPatient.Name = "tabPatient";
            tabPatient.SelectedIndex = 0;
            tabPatient.Size = new System.Drawing.Size(239, 246);
            tabPatient.TabIndex = 0;
            // 
            // tabTempPatient
            // 
            tabTempPatient.Controls.Add(dgvDelay);
            tabTempPatient.Location = new System.Drawing.Point(4, 22);
            tabTempPatient.Name = "tabTempPatient";
            tabTempPatient.Padding = new System.Windows.Forms.Padding(3);
            tabTempPatient.Size = new System.Drawing.Size(231, 220);
            tabTempPatient.TabIndex = 0;
            tabTempPatient.Text = "挂单/取单";
            tabTempPatient.UseVisualStyleBackColor = true;
            // 
            // dgvDelay
            // 
            dgvDelay.AllowUserToAddRows = false;
            dgvDelay.AllowUserToDeleteRows = false;
            dgvDelay.BackgroundColor = System.Drawing.Color.White;
            dgvDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dgvDelay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvDelay.Location = new System.Drawing.Point(3, 3);
            dgvDelay.Name = "dgvDelay";
            dgvDelay.ReadOnly = true;
            dgvDelay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            dgvDelay.RowTemplate.Height = 23;
            dgvDelay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvDelay.Size = new System.Drawing.Size(225, 214);
            dgvDelay.TabIndex = 0;
            dgvDelay.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvDelay_CellClick);
            // 
            // tbpFees
            // 
            tbpFees.Controls.Add(panel6);
            tbpFees.Controls.Add(pnlPM);
            tbpFees.Location = new System.Drawing.Point(4, 22);
            tbpFees.Name = "tbpFees";
            tbpFees.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tbpFees.Size = new System.Drawing.Size(227, 218);
            tbpFees.TabIndex = 2;
            tbpFees.Text = "划价收费";
            tbpFees.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            panel6.Controls.Add(dgvInfos);
            panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            panel6.Location = new System.Drawing.Point(0, 99);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(227, 119);
            panel6.TabIndex = 28;
            // 
            // dgvInfos
            // 
            dgvInfos.AllowUserToAddRows = false;
            dgvInfos.BackgroundColor = System.Drawing.Color.White;
            dgvInfos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dgvInfos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvInfos.Location = new System.Drawing.Point(0, 0);
            dgvInfos.MultiSelect = false;
            dgvInfos.Name = "dgvInfos";
            dgvInfos.ReadOnly = true;
            dgvInfos.RowTemplate.Height = 23;
            dgvInfos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvInfos.Size = new System.Drawing.Size(227, 119);
            dgvInfos.TabIndex = 26;
            dgvInfos.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(dgvInfos_RowsRemoved);
            dgvInfos.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(dgvInfos_UserDeletingRow);
            dgvInfos.KeyDown += new System.Windows.Forms.KeyEventHandler(dgv_KeyDown);
            dgvInfos.DoubleClick += new System.EventHandler(dgvInfos_DoubleClick);
            // 
            // pnlPM
            // 
            pnlPM.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pnlPM.Controls.Add(lblFeesID);
            pnlPM.Controls.Add(nebSum);
            pnlPM.Controls.Add(label33);
            pnlPM.Controls.Add(txtMPChsCode);
            pnlPM.Controls.Add(label28);
            pnlPM.Controls.Add(label32);
            pnlPM.Controls.Add(cboMPChsCode);
            pnlPM.Controls.Add(numCount);
            pnlPM.Dock = System.Windows.Forms.DockStyle.Top;
            pnlPM.Enabled = false;
            pnlPM.Location = new System.Drawing.Point(0, 0);
            pnlPM.Name = "pnlPM";
            pnlPM.Size = new System.Drawing.Size(227, 99);
            pnlPM.TabIndex = 27;
            // 
            // lblFeesID
            // 
            lblFeesID.AutoSize = true;
            lblFeesID.Location = new System.Drawing.Point(3, 77);
            lblFeesID.Name = "lblFeesID";
            lblFeesID.Size = new System.Drawing.Size(0, 12);
            lblFeesID.TabIndex = 30;
            lblFeesID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nebSum
            // 
            nebSum.BackColor = System.Drawing.Color.White;
            nebSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            nebSum.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            nebSum.ForeColor = System.Drawing.Color.Navy;
            nebSum.ImeMode = System.Windows.Forms.ImeMode.Disable;
            nebSum.Location = new System.Drawing.Point(96, 64);
            nebSum.Name = "nebSum";
            nebSum.ReadOnly = true;
            nebSum.Size = new System.Drawing.Size(103, 29);
            nebSum.TabIndex = 28;
            nebSum.Text = "0.00";
            nebSum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Location = new System.Drawing.Point(57, 65);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(29, 12);
            label33.TabIndex = 27;
            label33.Text = "合计";
            // 
            // txtMPChsCode
            // 
            txtMPChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMPChsCode.ImeMode = System.Windows.Forms.ImeMode.On;
            txtMPChsCode.Location = new System.Drawing.Point(96, 8);
            txtMPChsCode.Name = "txtMPChsCode";
            txtMPChsCode.Size = new System.Drawing.Size(57, 21);
            txtMPChsCode.TabIndex = 26;
            txtMPChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(txtMPChsCode_KeyDown);
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label28.ForeColor = System.Drawing.Color.Navy;
            label28.Location = new System.Drawing.Point(16, 9);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(83, 12);
            label28.TabIndex = 23;
            label28.Text = "输入拼音码：";
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new System.Drawing.Point(56, 37);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(29, 12);
            label32.TabIndex = 20;
            label32.Text = "数量";
            // 
            // cboMPChsCode
            // 
            cboMPChsCode.DropDownWidth = 650;
            cboMPChsCode.FormattingEnabled = true;
            cboMPChsCode.Location = new System.Drawing.Point(97, 8);
            cboMPChsCode.Name = "cboMPChsCode";
            cboMPChsCode.Size = new System.Drawing.Size(72, 20);
            cboMPChsCode.TabIndex = 21;
            cboMPChsCode.SelectedIndexChanged += new System.EventHandler(cboMPChsCode_SelectedIndexChanged);
            cboMPChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(cboMPChsCode_KeyDown);
            // 
            // numCount
            // 
            numCount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            numCount.Location = new System.Drawing.Point(96, 36);
            numCount.Name = "numCount";
            numCount.Size = new System.Drawing.Size(73, 21);
            numCount.TabIndex = 25;
            numCount.KeyDown += new System.Windows.Forms.KeyEventHandler(numCount_KeyDown);
            numCount.Validating += new System.ComponentModel.CancelEventHandler(numCount_Validating);
            // 
            // tbcPrescriptionData
            // 
            tbcPrescriptionData.Controls.Add(tabMember);
            tbcPrescriptionData.Controls.Add(tbpTodayMdc);
            tbcPrescriptionData.Controls.Add(tbpHistoryMdc);
            tbcPrescriptionData.Controls.Add(tbpOnline);
            tbcPrescriptionData.Dock = System.Windows.Forms.DockStyle.Fill;
            tbcPrescriptionData.ImageList = imageChartList;
            tbcPrescriptionData.Location = new System.Drawing.Point(0, 0);
            tbcPrescriptionData.Name = "tbcPrescriptionData";
            tbcPrescriptionData.SelectedIndex = 0;
            tbcPrescriptionData.Size = new System.Drawing.Size(239, 399);
            tbcPrescriptionData.TabIndex = 1;
            tbcPrescriptionData.SelectedIndexChanged += new System.EventHandler(tbcPrescriptionData_SelectedIndexChanged);
            // 
            // tabMember
            // 
            tabMember.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            tabMember.Controls.Add(groupBox2);
            tabMember.Controls.Add(label27);
            tabMember.Controls.Add(txtDrugName);
            tabMember.Controls.Add(cboMemberDrugName);
            tabMember.Controls.Add(txtPhone);
            tabMember.Controls.Add(rdoPhone);
            tabMember.Controls.Add(txtCardID);
            tabMember.Controls.Add(rdbID);
            tabMember.Location = new System.Drawing.Point(4, 23);
            tabMember.Name = "tabMember";
            tabMember.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tabMember.Size = new System.Drawing.Size(231, 372);
            tabMember.TabIndex = 1;
            tabMember.Text = "诊疗卡";
            tabMember.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(txtCach);
            groupBox2.Controls.Add(txtMemberDiscount);
            groupBox2.Controls.Add(txtMemberCardSex);
            groupBox2.Controls.Add(txtMemberCardName);
            groupBox2.Controls.Add(txtMemberCardID);
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(label5);
            groupBox2.Location = new System.Drawing.Point(15, 105);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(217, 250);
            groupBox2.TabIndex = 37;
            groupBox2.TabStop = false;
            groupBox2.Text = "卡信息";
            // 
            // txtCach
            // 
            txtCach.Location = new System.Drawing.Point(81, 146);
            txtCach.Name = "txtCach";
            txtCach.ReadOnly = true;
            txtCach.Size = new System.Drawing.Size(108, 21);
            txtCach.TabIndex = 9;
            // 
            // txtMemberDiscount
            // 
            txtMemberDiscount.Location = new System.Drawing.Point(80, 114);
            txtMemberDiscount.Name = "txtMemberDiscount";
            txtMemberDiscount.ReadOnly = true;
            txtMemberDiscount.Size = new System.Drawing.Size(109, 21);
            txtMemberDiscount.TabIndex = 8;
            // 
            // txtMemberCardSex
            // 
            txtMemberCardSex.Location = new System.Drawing.Point(80, 82);
            txtMemberCardSex.Name = "txtMemberCardSex";
            txtMemberCardSex.ReadOnly = true;
            txtMemberCardSex.Size = new System.Drawing.Size(55, 21);
            txtMemberCardSex.TabIndex = 7;
            // 
            // txtMemberCardName
            // 
            txtMemberCardName.Location = new System.Drawing.Point(80, 50);
            txtMemberCardName.Name = "txtMemberCardName";
            txtMemberCardName.ReadOnly = true;
            txtMemberCardName.Size = new System.Drawing.Size(109, 21);
            txtMemberCardName.TabIndex = 6;
            // 
            // txtMemberCardID
            // 
            txtMemberCardID.Location = new System.Drawing.Point(80, 19);
            txtMemberCardID.Name = "txtMemberCardID";
            txtMemberCardID.ReadOnly = true;
            txtMemberCardID.Size = new System.Drawing.Size(109, 21);
            txtMemberCardID.TabIndex = 5;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(5, 148);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(53, 12);
            label9.TabIndex = 4;
            label9.Text = "卡内余额";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(4, 118);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(53, 12);
            label8.TabIndex = 3;
            label8.Text = "诊疗折扣";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(28, 85);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(29, 12);
            label7.TabIndex = 2;
            label7.Text = "性别";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(28, 28);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(29, 12);
            label6.TabIndex = 1;
            label6.Text = "卡号";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(28, 56);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(29, 12);
            label5.TabIndex = 0;
            label5.Text = "姓名";
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(22, 69);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(29, 12);
            label27.TabIndex = 36;
            label27.Text = "姓名";
            // 
            // txtDrugName
            // 
            txtDrugName.Location = new System.Drawing.Point(95, 66);
            txtDrugName.Name = "txtDrugName";
            txtDrugName.Size = new System.Drawing.Size(74, 21);
            txtDrugName.TabIndex = 35;
            txtDrugName.KeyDown += new System.Windows.Forms.KeyEventHandler(txtDrugName_KeyDown);
            // 
            // cboMemberDrugName
            // 
            cboMemberDrugName.DropDownWidth = 400;
            cboMemberDrugName.FormattingEnabled = true;
            cboMemberDrugName.Location = new System.Drawing.Point(95, 66);
            cboMemberDrugName.Name = "cboMemberDrugName";
            cboMemberDrugName.Size = new System.Drawing.Size(94, 20);
            cboMemberDrugName.TabIndex = 34;
            cboMemberDrugName.SelectedIndexChanged += new System.EventHandler(cboMemberDrugName_SelectedIndexChanged);
            cboMemberDrugName.KeyDown += new System.Windows.Forms.KeyEventHandler(cboMemberDrugName_KeyDown);
            // 
            // txtPhone
            // 
            txtPhone.ImeMode = System.Windows.Forms.ImeMode.Disable;
            txtPhone.Location = new System.Drawing.Point(95, 37);
            txtPhone.Name = "txtPhone";
            txtPhone.Size = new System.Drawing.Size(94, 21);
            txtPhone.TabIndex = 25;
            txtPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(txtPhone_KeyDown);
            // 
            // rdoPhone
            // 
            rdoPhone.AutoSize = true;
            rdoPhone.Location = new System.Drawing.Point(4, 42);
            rdoPhone.Name = "rdoPhone";
            rdoPhone.Size = new System.Drawing.Size(83, 16);
            rdoPhone.TabIndex = 24;
            rdoPhone.Text = "电话或手机";
            rdoPhone.UseVisualStyleBackColor = true;
            // 
            // txtCardID
            // 
            txtCardID.Location = new System.Drawing.Point(95, 10);
            txtCardID.Name = "txtCardID";
            txtCardID.Size = new System.Drawing.Size(94, 21);
            txtCardID.TabIndex = 18;
            txtCardID.KeyDown += new System.Windows.Forms.KeyEventHandler(txtCardID_KeyDown);
            // 
            // rdbID
            // 
            rdbID.AutoSize = true;
            rdbID.Checked = true;
            rdbID.Location = new System.Drawing.Point(4, 15);
            rdbID.Name = "rdbID";
            rdbID.Size = new System.Drawing.Size(47, 16);
            rdbID.TabIndex = 17;
            rdbID.TabStop = true;
            rdbID.Text = "卡号";
            rdbID.UseVisualStyleBackColor = true;
            // 
            // tbpTodayMdc
            // 
            tbpTodayMdc.Controls.Add(pnlTodayTop);
            tbpTodayMdc.Controls.Add(pnlTodayButtom);
            tbpTodayMdc.Location = new System.Drawing.Point(4, 23);
            tbpTodayMdc.Name = "tbpTodayMdc";
            tbpTodayMdc.Padding = new System.Windows.Forms.Padding(3);
            tbpTodayMdc.Size = new System.Drawing.Size(231, 372);
            tbpTodayMdc.TabIndex = 0;
            tbpTodayMdc.Text = "今日患者";
            tbpTodayMdc.UseVisualStyleBackColor = true;
            // 
            // pnlTodayTop
            // 
            pnlTodayTop.Controls.Add(panel4);
            pnlTodayTop.Controls.Add(panel2);
            pnlTodayTop.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlTodayTop.Location = new System.Drawing.Point(3, 3);
            pnlTodayTop.Name = "pnlTodayTop";
            pnlTodayTop.Size = new System.Drawing.Size(225, 331);
            pnlTodayTop.TabIndex = 72;
            // 
            // panel4
            // 
            panel4.Controls.Add(dgvToday);
            panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(0, 57);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(225, 274);
            panel4.TabIndex = 2;
            // 
            // dgvToday
            // 
            dgvToday.AllowUserToAddRows = false;
            dgvToday.BackgroundColor = System.Drawing.Color.White;
            dgvToday.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dgvToday.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvToday.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvToday.Location = new System.Drawing.Point(0, 0);
            dgvToday.MultiSelect = false;
            dgvToday.Name = "dgvToday";
            dgvToday.ReadOnly = true;
            dgvToday.RightToLeft = System.Windows.Forms.RightToLeft.No;
            dgvToday.RowTemplate.Height = 23;
            dgvToday.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvToday.Size = new System.Drawing.Size(225, 274);
            dgvToday.TabIndex = 0;
            dgvToday.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(dgvToday_UserDeletingRow);
            dgvToday.KeyDown += new System.Windows.Forms.KeyEventHandler(dgv_KeyDown);
            dgvToday.DoubleClick += new System.EventHandler(dgvToday_DoubleClick);
            dgvToday.MouseDown += new System.Windows.Forms.MouseEventHandler(dgvToday_MouseDown);
            // 
            // panel2
            // 
            panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel2.Controls.Add(btnFindP);
            panel2.Controls.Add(txtFindPName);
            panel2.Controls.Add(label24);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(225, 57);
            panel2.TabIndex = 1;
            // 
            // btnFindP
            // 
            btnFindP.Location = new System.Drawing.Point(134, 16);
            btnFindP.Name = "btnFindP";
            btnFindP.Size = new System.Drawing.Size(50, 22);
            btnFindP.TabIndex = 76;
            btnFindP.Text = "查找";
            btnFindP.UseVisualStyleBackColor = true;
            btnFindP.Click += new System.EventHandler(btnFindP_Click);
            // 
            // txtFindPName
            // 
            txtFindPName.Location = new System.Drawing.Point(49, 17);
            txtFindPName.Name = "txtFindPName";
            txtFindPName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtFindPName.Size = new System.Drawing.Size(83, 21);
            txtFindPName.TabIndex = 75;
            txtFindPName.KeyDown += new System.Windows.Forms.KeyEventHandler(txtFindPName_KeyDown);
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(15, 21);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(29, 12);
            label24.TabIndex = 74;
            label24.Text = "姓名";
            // 
            // pnlTodayButtom
            // 
            pnlTodayButtom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pnlTodayButtom.Controls.Add(lblToop);
            pnlTodayButtom.Controls.Add(lblTodayMsg);
            pnlTodayButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlTodayButtom.Location = new System.Drawing.Point(3, 334);
            pnlTodayButtom.Name = "pnlTodayButtom";
            pnlTodayButtom.Size = new System.Drawing.Size(225, 35);
            pnlTodayButtom.TabIndex = 71;
            // 
            // lblToop
            // 
            lblToop.Location = new System.Drawing.Point(102, 6);
            lblToop.Name = "lblToop";
            lblToop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblToop.Size = new System.Drawing.Size(122, 31);
            lblToop.TabIndex = 72;
            lblToop.Text = "鼠标双击网格记录，\r\n查看患者详细信息";
            // 
            // lblTodayMsg
            // 
            lblTodayMsg.AutoSize = true;
            lblTodayMsg.Location = new System.Drawing.Point(10, 10);
            lblTodayMsg.Name = "lblTodayMsg";
            lblTodayMsg.Size = new System.Drawing.Size(59, 12);
            lblTodayMsg.TabIndex = 71;
            lblTodayMsg.Text = "共 {0} 张";
            // 
            // tbpHistoryMdc
            // 
            tbpHistoryMdc.Controls.Add(panel3);
            tbpHistoryMdc.Controls.Add(pnlHistory);
            tbpHistoryMdc.Controls.Add(panel1);
            tbpHistoryMdc.Location = new System.Drawing.Point(4, 23);
            tbpHistoryMdc.Name = "tbpHistoryMdc";
            tbpHistoryMdc.Size = new System.Drawing.Size(231, 372);
            tbpHistoryMdc.TabIndex = 1;
            tbpHistoryMdc.Text = "历史患者";
            tbpHistoryMdc.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            panel3.Controls.Add(dgvHistoryMdc);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(0, 219);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(231, 118);
            panel3.TabIndex = 73;
            // 
            // dgvHistoryMdc
            // 
            dgvHistoryMdc.AllowUserToAddRows = false;
            dgvHistoryMdc.BackgroundColor = System.Drawing.Color.White;
            dgvHistoryMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dgvHistoryMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvHistoryMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvHistoryMdc.Location = new System.Drawing.Point(0, 0);
            dgvHistoryMdc.Name = "dgvHistoryMdc";
            dgvHistoryMdc.ReadOnly = true;
            dgvHistoryMdc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            dgvHistoryMdc.RowTemplate.Height = 23;
            dgvHistoryMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvHistoryMdc.Size = new System.Drawing.Size(231, 118);
            dgvHistoryMdc.TabIndex = 0;
            dgvHistoryMdc.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(dgvHistoryMdc_UserDeletingRow);
            dgvHistoryMdc.KeyDown += new System.Windows.Forms.KeyEventHandler(dgv_KeyDown);
            dgvHistoryMdc.DoubleClick += new System.EventHandler(dgvHistoryMdc_DoubleClick);
            dgvHistoryMdc.MouseDown += new System.Windows.Forms.MouseEventHandler(dgvHistoryMdc_MouseDown);
            // 
            // pnlHistory
            // 
            pnlHistory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pnlHistory.Controls.Add(lblFindMsg);
            pnlHistory.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlHistory.Location = new System.Drawing.Point(0, 337);
            pnlHistory.Name = "pnlHistory";
            pnlHistory.Size = new System.Drawing.Size(231, 35);
            pnlHistory.TabIndex = 72;
            // 
            // lblFindMsg
            // 
            lblFindMsg.AutoSize = true;
            lblFindMsg.Location = new System.Drawing.Point(12, 10);
            lblFindMsg.Name = "lblFindMsg";
            lblFindMsg.Size = new System.Drawing.Size(59, 12);
            lblFindMsg.TabIndex = 0;
            lblFindMsg.Text = "找到 0 张";
            // 
            // panel1
            // 
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel1.Controls.Add(lnkExpand);
            panel1.Controls.Add(chkFindPhone);
            panel1.Controls.Add(txtFindPhone);
            panel1.Controls.Add(btnClinicLog);
            panel1.Controls.Add(rdoServer);
            panel1.Controls.Add(rdoLocal);
            panel1.Controls.Add(cboFindSex);
            panel1.Controls.Add(chkSex);
            panel1.Controls.Add(chkDate);
            panel1.Controls.Add(txtFindClinicalDiagnosis);
            panel1.Controls.Add(chkClinicalDiagnosis);
            panel1.Controls.Add(chkFindName);
            panel1.Controls.Add(label23);
            panel1.Controls.Add(dtpEnd);
            panel1.Controls.Add(dtpStart);
            panel1.Controls.Add(txtFindName);
            panel1.Controls.Add(btnFind);
            panel1.Controls.Add(lblDateFind);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(231, 219);
            panel1.TabIndex = 71;
            // 
            // lnkExpand
            // 
            lnkExpand.AutoSize = true;
            lnkExpand.Location = new System.Drawing.Point(209, 15);
            lnkExpand.Name = "lnkExpand";
            lnkExpand.Size = new System.Drawing.Size(29, 12);
            lnkExpand.TabIndex = 87;
            lnkExpand.TabStop = true;
            lnkExpand.Text = "更多";
            lnkExpand.Visible = false;
            lnkExpand.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkExpand_LinkClicked);
            // 
            // chkFindPhone
            // 
            chkFindPhone.AutoSize = true;
            chkFindPhone.Location = new System.Drawing.Point(10, 36);
            chkFindPhone.Name = "chkFindPhone";
            chkFindPhone.RightToLeft = System.Windows.Forms.RightToLeft.No;
            chkFindPhone.Size = new System.Drawing.Size(48, 16);
            chkFindPhone.TabIndex = 86;
            chkFindPhone.Text = "电话";
            chkFindPhone.UseVisualStyleBackColor = true;
            chkFindPhone.CheckedChanged += new System.EventHandler(chkFindPhone_CheckedChanged);
            // 
            // txtFindPhone
            // 
            txtFindPhone.Enabled = false;
            txtFindPhone.Location = new System.Drawing.Point(60, 32);
            txtFindPhone.Name = "txtFindPhone";
            txtFindPhone.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtFindPhone.Size = new System.Drawing.Size(78, 21);
            txtFindPhone.TabIndex = 85;
            txtFindPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(txtFindPhone_KeyDown);
            txtFindPhone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtFindPhone_KeyPress);
            // 
            // btnClinicLog
            // 
            btnClinicLog.Location = new System.Drawing.Point(142, 32);
            btnClinicLog.Name = "btnClinicLog";
            btnClinicLog.Size = new System.Drawing.Size(65, 27);
            btnClinicLog.TabIndex = 84;
            btnClinicLog.Text = "门诊日志";
            btnClinicLog.UseVisualStyleBackColor = true;
            btnClinicLog.Click += new System.EventHandler(btnClinicLog_Click);
            // 
            // rdoServer
            // 
            rdoServer.AutoSize = true;
            rdoServer.Location = new System.Drawing.Point(79, 191);
            rdoServer.Name = "rdoServer";
            rdoServer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            rdoServer.Size = new System.Drawing.Size(59, 16);
            rdoServer.TabIndex = 83;
            rdoServer.TabStop = true;
            rdoServer.Text = "服务器";
            rdoServer.UseVisualStyleBackColor = true;
            rdoServer.CheckedChanged += new System.EventHandler(rdoServer_CheckedChanged);
            // 
            // rdoLocal
            // 
            rdoLocal.AutoSize = true;
            rdoLocal.Checked = true;
            rdoLocal.Location = new System.Drawing.Point(9, 192);
            rdoLocal.Name = "rdoLocal";
            rdoLocal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            rdoLocal.Size = new System.Drawing.Size(47, 16);
            rdoLocal.TabIndex = 82;
            rdoLocal.TabStop = true;
            rdoLocal.Text = "本地";
            rdoLocal.UseVisualStyleBackColor = true;
            rdoLocal.CheckedChanged += new System.EventHandler(rdoLocal_CheckedChanged);
            // 
            // cboFindSex
            // 
            cboFindSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboFindSex.Enabled = false;
            cboFindSex.FormattingEnabled = true;
            cboFindSex.Items.AddRange(new object[] {
                "男",
                "女",
                " "});
            cboFindSex.Location = new System.Drawing.Point(60, 85);
            cboFindSex.Name = "cboFindSex";
            cboFindSex.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cboFindSex.Size = new System.Drawing.Size(78, 20);
            cboFindSex.TabIndex = 81;
            // 
            // chkSex
            // 
            chkSex.AutoSize = true;
            chkSex.Location = new System.Drawing.Point(10, 84);
            chkSex.Name = "chkSex";
            chkSex.RightToLeft = System.Windows.Forms.RightToLeft.No;
            chkSex.Size = new System.Drawing.Size(48, 16);
            chkSex.TabIndex = 80;
            chkSex.Text = "性别";
            chkSex.UseVisualStyleBackColor = true;
            chkSex.CheckedChanged += new System.EventHandler(chkSex_CheckedChanged);
            // 
            // chkDate
            // 
            chkDate.AutoSize = true;
            chkDate.Location = new System.Drawing.Point(10, 110);
            chkDate.Name = "chkDate";
            chkDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            chkDate.Size = new System.Drawing.Size(48, 16);
            chkDate.TabIndex = 79;
            chkDate.Text = "日期";
            chkDate.UseVisualStyleBackColor = true;
            chkDate.CheckedChanged += new System.EventHandler(chkDate_CheckedChanged);
            // 
            // txtFindClinicalDiagnosis
            // 
            txtFindClinicalDiagnosis.Enabled = false;
            txtFindClinicalDiagnosis.Location = new System.Drawing.Point(60, 58);
            txtFindClinicalDiagnosis.Name = "txtFindClinicalDiagnosis";
            txtFindClinicalDiagnosis.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtFindClinicalDiagnosis.Size = new System.Drawing.Size(78, 21);
            txtFindClinicalDiagnosis.TabIndex = 78;
            txtFindClinicalDiagnosis.KeyDown += new System.Windows.Forms.KeyEventHandler(txtFindClinicalDiagnosis_KeyDown);
            // 
            // chkClinicalDiagnosis
            // 
            chkClinicalDiagnosis.AutoSize = true;
            chkClinicalDiagnosis.Location = new System.Drawing.Point(10, 59);
            chkClinicalDiagnosis.Name = "chkClinicalDiagnosis";
            chkClinicalDiagnosis.RightToLeft = System.Windows.Forms.RightToLeft.No;
            chkClinicalDiagnosis.Size = new System.Drawing.Size(48, 16);
            chkClinicalDiagnosis.TabIndex = 77;
            chkClinicalDiagnosis.Text = "诊断";
            chkClinicalDiagnosis.UseVisualStyleBackColor = true;
            chkClinicalDiagnosis.CheckedChanged += new System.EventHandler(chkClinicalDiagnosis_CheckedChanged);
            // 
            // chkFindName
            // 
            chkFindName.AutoSize = true;
            chkFindName.Checked = true;
            chkFindName.CheckState = System.Windows.Forms.CheckState.Checked;
            chkFindName.Location = new System.Drawing.Point(10, 10);
            chkFindName.Name = "chkFindName";
            chkFindName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            chkFindName.Size = new System.Drawing.Size(48, 16);
            chkFindName.TabIndex = 76;
            chkFindName.Text = "姓名";
            chkFindName.UseVisualStyleBackColor = true;
            chkFindName.CheckedChanged += new System.EventHandler(chkFindName_CheckedChanged);
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(26, 162);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(29, 12);
            label23.TabIndex = 75;
            label23.Text = "结束";
            // 
            // dtpEnd
            // 
            dtpEnd.Enabled = false;
            dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpEnd.Location = new System.Drawing.Point(57, 160);
            dtpEnd.Name = "dtpEnd";
            dtpEnd.Size = new System.Drawing.Size(81, 21);
            dtpEnd.TabIndex = 74;
            // 
            // dtpStart
            // 
            dtpStart.Enabled = false;
            dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpStart.Location = new System.Drawing.Point(57, 131);
            dtpStart.Name = "dtpStart";
            dtpStart.Size = new System.Drawing.Size(81, 21);
            dtpStart.TabIndex = 71;
            // 
            // txtFindName
            // 
            txtFindName.Location = new System.Drawing.Point(60, 6);
            txtFindName.Name = "txtFindName";
            txtFindName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtFindName.Size = new System.Drawing.Size(78, 21);
            txtFindName.TabIndex = 73;
            txtFindName.KeyDown += new System.Windows.Forms.KeyEventHandler(txtFindName_KeyDown);
            // 
            // btnFind
            // 
            btnFind.Location = new System.Drawing.Point(142, 2);
            btnFind.Name = "btnFind";
            btnFind.Size = new System.Drawing.Size(65, 27);
            btnFind.TabIndex = 72;
            btnFind.Text = "查找";
            btnFind.UseVisualStyleBackColor = true;
            btnFind.Click += new System.EventHandler(btnFind_Click);
            // 
            // lblDateFind
            // 
            lblDateFind.AutoSize = true;
            lblDateFind.Location = new System.Drawing.Point(25, 135);
            lblDateFind.Name = "lblDateFind";
            lblDateFind.Size = new System.Drawing.Size(29, 12);
            lblDateFind.TabIndex = 71;
            lblDateFind.Text = "开始";
            // 
            // tbpOnline
            // 
            tbpOnline.Controls.Add(chatListBox1);
            tbpOnline.Location = new System.Drawing.Point(4, 23);
            tbpOnline.Name = "tbpOnline";
            tbpOnline.Size = new System.Drawing.Size(227, 370);
            tbpOnline.TabIndex = 3;
            tbpOnline.Text = "在线患者";
            tbpOnline.UseVisualStyleBackColor = true;
            // 
            // chatListBox1
            // 
            chatListBox1.BackColor = System.Drawing.Color.White;
            chatListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            chatListBox1.ForeColor = System.Drawing.Color.DarkOrange;
            chatListBox1.HasTwinkle = false;
            chatListBox1.Location = new System.Drawing.Point(0, 0);
            chatListBox1.Name = "chatListBox1";
            chatListBox1.SelectSubItem = null;
            chatListBox1.Size = new System.Drawing.Size(227, 370);
            chatListBox1.TabIndex = 0;
            chatListBox1.Text = "chatListBox1";
            chatListBox1.DoubleClickSubItem += new NormeTra.MIRIVEX.Ctrl.ChatListBox.ChatListEventHandler(chatListBox1_DoubleClickSubItem);
            // 
            // imageChartList
            // 
            imageChartList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageChartList.ImageStream")));
            imageChartList.TransparentColor = System.Drawing.Color.Transparent;
            imageChartList.Images.SetKeyName(0, "1.png");
            imageChartList.Images.SetKeyName(1, "0.png");
            imageChartList.Images.SetKeyName(2, "-1.png");
            // 
            // cmdTreeView
            // 
            cmdTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmCreatePrescription,
            tsmEditPrescription,
            tsmDeletePrescription,
            toolStripMenuItem1,
            tsmBaseInfo});
            cmdTreeView.Name = "cmdTreeView";
            cmdTreeView.Size = new System.Drawing.Size(149, 98);
            // 
            // tsmCreatePrescription
            // 
            tsmCreatePrescription.Image = ((System.Drawing.Image)(resources.GetObject("tsmCreatePrescription.Image")));
            tsmCreatePrescription.Name = "tsmCreatePrescription";
            tsmCreatePrescription.Size = new System.Drawing.Size(148, 22);
            tsmCreatePrescription.Text = "创建处方模板";
            tsmCreatePrescription.Click += new System.EventHandler(tsmCreatePrescription_Click);
            // 
            // tsmEditPrescription
            // 
            tsmEditPrescription.Name = "tsmEditPrescription";
            tsmEditPrescription.Size = new System.Drawing.Size(148, 22);
            tsmEditPrescription.Text = "修改处方模板";
            tsmEditPrescription.Click += new System.EventHandler(tsmEditPrescription_Click);
            // 
            // tsmDeletePrescription
            // 
            tsmDeletePrescription.Name = "tsmDeletePrescription";
            tsmDeletePrescription.Size = new System.Drawing.Size(148, 22);
            tsmDeletePrescription.Text = "删除处方模板";
            tsmDeletePrescription.Click += new System.EventHandler(tsmDeletePrescription_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmBaseInfo
            // 
            tsmBaseInfo.Image = ((System.Drawing.Image)(resources.GetObject("tsmBaseInfo.Image")));
            tsmBaseInfo.Name = "tsmBaseInfo";
            tsmBaseInfo.Size = new System.Drawing.Size(148, 22);
            tsmBaseInfo.Text = "基础参数";
            tsmBaseInfo.Click += new System.EventHandler(tsmBaseInfo_Click);
            // 
            // cmdTVWChsFormulae
            // 
            cmdTVWChsFormulae.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmAddDir,
            tsmEditDir,
            tsmDeleteDir,
            toolStripMenuItem2,
            tsmAddChsFormulae,
            tsmEditChsFormulae,
            tsmDeleteChsFormulae,
            toolStripMenuItem3,
            tsmChsFormulaeRelation,
            toolStripSeparator4,
            tsmReFresh});
            cmdTVWChsFormulae.Name = "cmdTVWChsFormulae";
            cmdTVWChsFormulae.Size = new System.Drawing.Size(149, 198);
            // 
            // tsmAddDir
            // 
            tsmAddDir.Image = ((System.Drawing.Image)(resources.GetObject("tsmAddDir.Image")));
            tsmAddDir.Name = "tsmAddDir";
            tsmAddDir.Size = new System.Drawing.Size(148, 22);
            tsmAddDir.Text = "添加目录";
            tsmAddDir.Click += new System.EventHandler(tsmAddDir_Click);
            // 
            // tsmEditDir
            // 
            tsmEditDir.Name = "tsmEditDir";
            tsmEditDir.Size = new System.Drawing.Size(148, 22);
            tsmEditDir.Text = "修改目录";
            tsmEditDir.Click += new System.EventHandler(tsmEditDir_Click);
            // 
            // tsmDeleteDir
            // 
            tsmDeleteDir.Name = "tsmDeleteDir";
            tsmDeleteDir.Size = new System.Drawing.Size(148, 22);
            tsmDeleteDir.Text = "删除目录";
            tsmDeleteDir.Click += new System.EventHandler(tsmDeleteDir_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmAddChsFormulae
            // 
            tsmAddChsFormulae.Image = ((System.Drawing.Image)(resources.GetObject("tsmAddChsFormulae.Image")));
            tsmAddChsFormulae.Name = "tsmAddChsFormulae";
            tsmAddChsFormulae.Size = new System.Drawing.Size(148, 22);
            tsmAddChsFormulae.Text = "添加方剂";
            tsmAddChsFormulae.Click += new System.EventHandler(tsmAddChsFormulae_Click);
            // 
            // tsmEditChsFormulae
            // 
            tsmEditChsFormulae.Name = "tsmEditChsFormulae";
            tsmEditChsFormulae.Size = new System.Drawing.Size(148, 22);
            tsmEditChsFormulae.Text = "修改方剂";
            tsmEditChsFormulae.Click += new System.EventHandler(tsmEditChsFormulae_Click);
            // 
            // tsmDeleteChsFormulae
            // 
            tsmDeleteChsFormulae.Name = "tsmDeleteChsFormulae";
            tsmDeleteChsFormulae.Size = new System.Drawing.Size(148, 22);
            tsmDeleteChsFormulae.Text = "删除方剂";
            tsmDeleteChsFormulae.Click += new System.EventHandler(tsmDeleteChsFormulae_Click);
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmChsFormulaeRelation
            // 
            tsmChsFormulaeRelation.Name = "tsmChsFormulaeRelation";
            tsmChsFormulaeRelation.Size = new System.Drawing.Size(148, 22);
            tsmChsFormulaeRelation.Text = "中医方剂关联";
            tsmChsFormulaeRelation.Click += new System.EventHandler(tsmiChsFormulaeRelation_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmReFresh
            // 
            tsmReFresh.Image = ((System.Drawing.Image)(resources.GetObject("tsmReFresh.Image")));
            tsmReFresh.Name = "tsmReFresh";
            tsmReFresh.Size = new System.Drawing.Size(148, 22);
            tsmReFresh.Text = "刷新";
            tsmReFresh.Click += new System.EventHandler(tsmReFresh_Click);
            // 
            // sfdBackUp
            // 
            sfdBackUp.DefaultExt = "bak";
            sfdBackUp.Filter = "备份文件(*.bak)|*.bak|所有文件(*.*)|*.*";
            sfdBackUp.RestoreDirectory = true;
            // 
            // ofdRestore
            // 
            ofdRestore.Filter = "备份文件(*.bak)|*.bak|所有文件(*.*)|*.*";
            ofdRestore.RestoreDirectory = true;
            ofdRestore.Title = "选择备份数据";
            // 
            // hlpRHPS
            // 
            hlpRHPS.HelpNamespace = "RHPS_Help.chm";
            // 
            // tmrStatic
            // 
            tmrStatic.Enabled = true;
            tmrStatic.Interval = 10000;
            tmrStatic.Tick += new System.EventHandler(tmrStatic_Tick);
            // 
            // cmdTVMedicalRecord
            // 
            cmdTVMedicalRecord.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmDirMR,
            tsmEditDirMR,
            tsmDeleteDirMR,
            toolStripSeparator5,
            tsmAddItem,
            tsmEditItem,
            tsmDeleteItem,
            toolStripSeparator6,
            tsmRefreshMR});
            cmdTVMedicalRecord.Name = "cmdTVWChsFormulae";
            cmdTVMedicalRecord.Size = new System.Drawing.Size(125, 170);
            // 
            // tsmDirMR
            // 
            tsmDirMR.Image = ((System.Drawing.Image)(resources.GetObject("tsmDirMR.Image")));
            tsmDirMR.Name = "tsmDirMR";
            tsmDirMR.Size = new System.Drawing.Size(124, 22);
            tsmDirMR.Text = "添加目录";
            tsmDirMR.Click += new System.EventHandler(tsmDirMR_Click);
            // 
            // tsmEditDirMR
            // 
            tsmEditDirMR.Name = "tsmEditDirMR";
            tsmEditDirMR.Size = new System.Drawing.Size(124, 22);
            tsmEditDirMR.Text = "修改目录";
            tsmEditDirMR.Click += new System.EventHandler(tsmEditDirMR_Click);
            // 
            // tsmDeleteDirMR
            // 
            tsmDeleteDirMR.Name = "tsmDeleteDirMR";
            tsmDeleteDirMR.Size = new System.Drawing.Size(124, 22);
            tsmDeleteDirMR.Text = "删除目录";
            tsmDeleteDirMR.Click += new System.EventHandler(tsmDeleteDirMR_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(121, 6);
            // 
            // tsmAddItem
            // 
            tsmAddItem.Image = ((System.Drawing.Image)(resources.GetObject("tsmAddItem.Image")));
            tsmAddItem.Name = "tsmAddItem";
            tsmAddItem.Size = new System.Drawing.Size(124, 22);
            tsmAddItem.Text = "添加内容";
            tsmAddItem.Click += new System.EventHandler(tsmAddItem_Click);
            // 
            // tsmEditItem
            // 
            tsmEditItem.Name = "tsmEditItem";
            tsmEditItem.Size = new System.Drawing.Size(124, 22);
            tsmEditItem.Text = "修改内容";
            tsmEditItem.Click += new System.EventHandler(tsmEditItem_Click);
            // 
            // tsmDeleteItem
            // 
            tsmDeleteItem.Name = "tsmDeleteItem";
            tsmDeleteItem.Size = new System.Drawing.Size(124, 22);
            tsmDeleteItem.Text = "删除内容";
            tsmDeleteItem.Click += new System.EventHandler(tsmDeleteItem_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(121, 6);
            // 
            // tsmRefreshMR
            // 
            tsmRefreshMR.Image = ((System.Drawing.Image)(resources.GetObject("tsmRefreshMR.Image")));
            tsmRefreshMR.Name = "tsmRefreshMR";
            tsmRefreshMR.Size = new System.Drawing.Size(124, 22);
            tsmRefreshMR.Text = "刷新";
            tsmRefreshMR.Click += new System.EventHandler(tsmRefreshMR_Click);
            // 
            // cmdMedicalRecord
            // 
            cmdMedicalRecord.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmAddMoubleMR,
            tsmEditMoubleMR,
            tsmDeleteMoubleMR,
            toolStripSeparator8,
            tsmBaseInfoMR});
            cmdMedicalRecord.Name = "cmdTreeView";
            cmdMedicalRecord.Size = new System.Drawing.Size(149, 98);
            // 
            // tsmAddMoubleMR
            // 
            tsmAddMoubleMR.Image = ((System.Drawing.Image)(resources.GetObject("tsmAddMoubleMR.Image")));
            tsmAddMoubleMR.Name = "tsmAddMoubleMR";
            tsmAddMoubleMR.Size = new System.Drawing.Size(148, 22);
            tsmAddMoubleMR.Text = "创建病历模板";
            tsmAddMoubleMR.Click += new System.EventHandler(tsmAddMoubleMR_Click);
            // 
            // tsmEditMoubleMR
            // 
            tsmEditMoubleMR.Name = "tsmEditMoubleMR";
            tsmEditMoubleMR.Size = new System.Drawing.Size(148, 22);
            tsmEditMoubleMR.Text = "修改病历模板";
            tsmEditMoubleMR.Click += new System.EventHandler(tsmEditMoubleMR_Click);
            // 
            // tsmDeleteMoubleMR
            // 
            tsmDeleteMoubleMR.Name = "tsmDeleteMoubleMR";
            tsmDeleteMoubleMR.Size = new System.Drawing.Size(148, 22);
            tsmDeleteMoubleMR.Text = "删除病历模板";
            tsmDeleteMoubleMR.Click += new System.EventHandler(tsmDeleteMoubleMR_Click);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmBaseInfoMR
            // 
            tsmBaseInfoMR.Image = ((System.Drawing.Image)(resources.GetObject("tsmBaseInfoMR.Image")));
            tsmBaseInfoMR.Name = "tsmBaseInfoMR";
            tsmBaseInfoMR.Size = new System.Drawing.Size(148, 22);
            tsmBaseInfoMR.Text = "基础参数";
            tsmBaseInfoMR.Click += new System.EventHandler(tsmBaseInfoMR_Click);
            // 
            // cmsMain
            // 
            cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmNew,
            tsmDelay,
            tsmSave,
            toolStripMenuItem11,
            tsmPasteMdc,
            tsmCopyMdc,
            toolStripSeparator11,
            tsmYBMedical,
            tsmAddMedicalMoubleRecords,
            tsmAddFormulae,
            toolStripMenuItem14,
            tsmPreview,
            tsmPrint,
            toolStripMenuItem12,
            tsmMake,
            toolStripMenuItem13,
            tsmHelp});
            cmsMain.Name = "cmsMain";
            cmsMain.Size = new System.Drawing.Size(137, 298);
            // 
            // tsmNew
            // 
            tsmNew.Image = global::NormeTra.RHPS.Properties.Resources.New;
            tsmNew.Name = "tsmNew";
            tsmNew.Size = new System.Drawing.Size(136, 22);
            tsmNew.Text = "新建";
            tsmNew.Click += new System.EventHandler(tsbNew_Click);
            // 
            // tsmDelay
            // 
            tsmDelay.Name = "tsmDelay";
            tsmDelay.Size = new System.Drawing.Size(136, 22);
            tsmDelay.Text = "挂单";
            tsmDelay.Click += new System.EventHandler(tsbDelay_Click);
            // 
            // tsmSave
            // 
            tsmSave.Image = global::NormeTra.RHPS.Properties.Resources.Save32;
            tsmSave.Name = "tsmSave";
            tsmSave.Size = new System.Drawing.Size(136, 22);
            tsmSave.Text = "保存";
            tsmSave.Click += new System.EventHandler(tsbSave_Click);
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Size = new System.Drawing.Size(133, 6);
            // 
            // tsmPasteMdc
            // 
            tsmPasteMdc.Name = "tsmPasteMdc";
            tsmPasteMdc.Size = new System.Drawing.Size(136, 22);
            tsmPasteMdc.Text = "粘贴方剂";
            tsmPasteMdc.Click += new System.EventHandler(tsmPasteMdc_Click);
            // 
            // tsmCopyMdc
            // 
            tsmCopyMdc.Name = "tsmCopyMdc";
            tsmCopyMdc.Size = new System.Drawing.Size(136, 22);
            tsmCopyMdc.Text = "复制方剂";
            tsmCopyMdc.Click += new System.EventHandler(tsmCopyMdc_Click);
            // 
            // toolStripSeparator11
            // 
            toolStripSeparator11.Name = "toolStripSeparator11";
            toolStripSeparator11.Size = new System.Drawing.Size(133, 6);
            // 
            // tsmYBMedical
            // 
            tsmYBMedical.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmQJXX,
            tsmJZLGSSXX,
            tsmSXXX,
            tsmHLCZCL});
            tsmYBMedical.Name = "tsmYBMedical";
            tsmYBMedical.Size = new System.Drawing.Size(136, 22);
            tsmYBMedical.Text = "医疗记录";
            // 
            // tsmQJXX
            // 
            tsmQJXX.Name = "tsmQJXX";
            tsmQJXX.Size = new System.Drawing.Size(172, 22);
            tsmQJXX.Text = "抢救信息";
            tsmQJXX.Click += new System.EventHandler(tsmQJXX_Click);
            // 
            // tsmJZLGSSXX
            // 
            tsmJZLGSSXX.Name = "tsmJZLGSSXX";
            tsmJZLGSSXX.Size = new System.Drawing.Size(172, 22);
            tsmJZLGSSXX.Text = "急诊留观手术信息";
            tsmJZLGSSXX.Click += new System.EventHandler(tsmJZLGSSXX_Click);
            // 
            // tsmSXXX
            // 
            tsmSXXX.Name = "tsmSXXX";
            tsmSXXX.Size = new System.Drawing.Size(172, 22);
            tsmSXXX.Text = "输血信息";
            tsmSXXX.Click += new System.EventHandler(tsmSXXX_Click);
            // 
            // tsmHLCZCL
            // 
            tsmHLCZCL.Name = "tsmHLCZCL";
            tsmHLCZCL.Size = new System.Drawing.Size(172, 22);
            tsmHLCZCL.Text = "护理操作测量记录";
            tsmHLCZCL.Click += new System.EventHandler(tsmHLCZCL_Click);
            // 
            // tsmAddMedicalMoubleRecords
            // 
            tsmAddMedicalMoubleRecords.Name = "tsmAddMedicalMoubleRecords";
            tsmAddMedicalMoubleRecords.Size = new System.Drawing.Size(136, 22);
            tsmAddMedicalMoubleRecords.Text = "加入病历库";
            tsmAddMedicalMoubleRecords.Click += new System.EventHandler(tsmAddMedicalMoubleRecords_Click);
            // 
            // tsmAddFormulae
            // 
            tsmAddFormulae.Name = "tsmAddFormulae";
            tsmAddFormulae.Size = new System.Drawing.Size(136, 22);
            tsmAddFormulae.Text = "加入处方库";
            tsmAddFormulae.Click += new System.EventHandler(tsmAddFormulae_Click);
            // 
            // toolStripMenuItem14
            // 
            toolStripMenuItem14.Name = "toolStripMenuItem14";
            toolStripMenuItem14.Size = new System.Drawing.Size(133, 6);
            // 
            // tsmPreview
            // 
            tsmPreview.Name = "tsmPreview";
            tsmPreview.Size = new System.Drawing.Size(136, 22);
            tsmPreview.Text = "预览";
            tsmPreview.Click += new System.EventHandler(tsbPreview_Click);
            // 
            // tsmPrint
            // 
            tsmPrint.Image = global::NormeTra.RHPS.Properties.Resources.print;
            tsmPrint.Name = "tsmPrint";
            tsmPrint.Size = new System.Drawing.Size(136, 22);
            tsmPrint.Text = "打印";
            tsmPrint.Click += new System.EventHandler(tsbPrint_Click);
            // 
            // toolStripMenuItem12
            // 
            toolStripMenuItem12.Name = "toolStripMenuItem12";
            toolStripMenuItem12.Size = new System.Drawing.Size(133, 6);
            // 
            // tsmMake
            // 
            tsmMake.Name = "tsmMake";
            tsmMake.Size = new System.Drawing.Size(136, 22);
            tsmMake.Text = "生成病案";
            tsmMake.Click += new System.EventHandler(tsmMakeMR_Click);
            // 
            // toolStripMenuItem13
            // 
            toolStripMenuItem13.Name = "toolStripMenuItem13";
            toolStripMenuItem13.Size = new System.Drawing.Size(133, 6);
            // 
            // tsmHelp
            // 
            tsmHelp.Image = global::NormeTra.RHPS.Properties.Resources.Help;
            tsmHelp.Name = "tsmHelp";
            tsmHelp.Size = new System.Drawing.Size(136, 22);
            tsmHelp.Text = "帮助";
            tsmHelp.Click += new System.EventHandler(tsmiHelp_Click);
            // 
            // error
            // 
            error.ContainerControl = this;
            // 
            // timerMsgArrived
            // 
            timerMsgArrived.Interval = 500;
            timerMsgArrived.Tick += new System.EventHandler(timerMsgArrived_Tick);
            // 
            // cmdPatient
            // 
            cmdPatient.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmPatientFees});
            cmdPatient.Name = "cmdPatient";
            cmdPatient.Size = new System.Drawing.Size(125, 26);
            // 
            // tsmPatientFees
            // 
            tsmPatientFees.Name = "tsmPatientFees";
            tsmPatientFees.Size = new System.Drawing.Size(124, 22);
            tsmPatientFees.Text = "费用清单";
            tsmPatientFees.Click += new System.EventHandler(tsmPatientFees_Click);
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new System.Drawing.Size(149, 6);
            // 
            // frmMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1020, 719);
            Controls.Add(splitContainer1);
            Controls.Add(pnlTop);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MainMenuStrip = menuStrip1;
            Name = "frmMain";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "好好医医生端";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmMain_FormClosing);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmMain_FormClosed);
            Load += new System.EventHandler(frmMain_Load);
            Shown += new System.EventHandler(frmMain_Shown);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            tspTool.ResumeLayout(false);
            tspTool.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            tbcPrescription.ResumeLayout(false);
            tbpPatientInfo.ResumeLayout(false);
            spcPatientInfo.Panel1.ResumeLayout(false);
            spcPatientInfo.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spcPatientInfo)).EndInit();
            spcPatientInfo.ResumeLayout(false);
            tbpMedicalRecords.ResumeLayout(false);
            spcMedicalRecords.Panel1.ResumeLayout(false);
            spcMedicalRecords.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spcMedicalRecords)).EndInit();
            spcMedicalRecords.ResumeLayout(false);
            picMedicalRecords.ResumeLayout(false);
            tbcMedicalRecords.ResumeLayout(false);
            tbpMedicalParm.ResumeLayout(false);
            tbpMedicalMouble.ResumeLayout(false);
            panel12.ResumeLayout(false);
            panel10.ResumeLayout(false);
            panel10.PerformLayout();
            tbpMdcPrescription.ResumeLayout(false);
            spMdcPrescription.Panel1.ResumeLayout(false);
            spMdcPrescription.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spMdcPrescription)).EndInit();
            spMdcPrescription.ResumeLayout(false);
            picMdcPrescription.ResumeLayout(false);
            tbcMdc.ResumeLayout(false);
            tbpBasePrescription.ResumeLayout(false);
            pnlSetPrescription.ResumeLayout(false);
            panel9.ResumeLayout(false);
            tbpFormulae.ResumeLayout(false);
            panel8.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            tbpMdcChsPrescription.ResumeLayout(false);
            spcChsMdc.Panel1.ResumeLayout(false);
            spcChsMdc.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spcChsMdc)).EndInit();
            spcChsMdc.ResumeLayout(false);
            picMdcChsPrescription.ResumeLayout(false);
            picMdcFormulae.ResumeLayout(false);
            tbcChsMdc.ResumeLayout(false);
            tbpChsBasePrescription.ResumeLayout(false);
            panel11.ResumeLayout(false);
            pnlSetChsPrescription.ResumeLayout(false);
            tbcChsFormulae.ResumeLayout(false);
            pnlChsFormnlaeDir.ResumeLayout(false);
            pnlChsFormnlaeFind.ResumeLayout(false);
            pnlChsFormnlaeFind.PerformLayout();
            tbpItemPrescription.ResumeLayout(false);
            spItemPrescription.Panel1.ResumeLayout(false);
            spItemPrescription.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spItemPrescription)).EndInit();
            spItemPrescription.ResumeLayout(false);
            picItemPrescription.ResumeLayout(false);
            tbcItem.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            panel14.ResumeLayout(false);
            tbpMessage.ResumeLayout(false);
            splitContainer4.Panel1.ResumeLayout(false);
            splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer4)).EndInit();
            splitContainer4.ResumeLayout(false);
            panel7.ResumeLayout(false);
            pngReg.ResumeLayout(false);
            pngReg.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer3)).EndInit();
            splitContainer3.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).EndInit();
            splitContainer2.ResumeLayout(false);
            tabPatient.ResumeLayout(false);
            tabTempPatient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvDelay)).EndInit();
            tbpFees.ResumeLayout(false);
            panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvInfos)).EndInit();
            pnlPM.ResumeLayout(false);
            pnlPM.PerformLayout();
            tbcPrescriptionData.ResumeLayout(false);
            tabMember.ResumeLayout(false);
            tabMember.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            tbpTodayMdc.ResumeLayout(false);
            pnlTodayTop.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvToday)).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            pnlTodayButtom.ResumeLayout(false);
            pnlTodayButtom.PerformLayout();
            tbpHistoryMdc.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvHistoryMdc)).EndInit();
            pnlHistory.ResumeLayout(false);
            pnlHistory.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            tbpOnline.ResumeLayout(false);
            cmdTreeView.ResumeLayout(false);
            cmdTVWChsFormulae.ResumeLayout(false);
            cmdTVMedicalRecord.ResumeLayout(false);
            cmdMedicalRecord.ResumeLayout(false);
            cmsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(error)).EndInit();
            cmdPatient.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
