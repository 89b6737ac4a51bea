/*
 * Holds the fixed texts, per-window state, control fields and disposal logic of the main form
 * class. The string constants fall into three groups: captions for tree roots and grouping nodes,
 * prompt texts for empty entry boxes, and report export subfolder names. The subfolder names begin
 * and end with a backslash, so they join directly onto a base folder and a file name without
 * adding separators. Nine TreeNode fields keep section nodes of a tree, CurMoublePrescription
 * keeps the template being worked on, and IsOneTime and the static State carry flags from one
 * event handler to the next. The many control fields are only declared here, and Dispose releases
 * the non-control components the form owns.
 */
#region using 名字空间

using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using CalmeVik.RHPS.Ctrl;
using CalmeVik.RHPS.Model;

#endregion using 名字空间

namespace CalmeVik.RHPS
{
    #region Class

    /// <summary>
    /// 西医处方、中药处方、中药录入的主程序
    /// </summary>
    public partial class frmMain : Form
    {

        #region 变量和常量

        /// <summary>
        /// 处方模板树根
        /// </summary>
        private const string ROOT_TEXT = "处方模板";
        /// <summary>
        /// 病历模板树根
        /// </summary>
        private const string ROOT_MEDICAL = "病历模板";
        /// <summary>
        /// 职业根
        /// </summary>
        private const string ROOT_WORK = "职业";
        /// <summary>
        /// 过敏史根
        /// </summary>
        private const string ROOT_OCCUP = "过敏史";
        /// <summary>
        /// 科别根
        /// </summary>
        private const string ROOT_SUJECT = "科别";
        /// <summary>
        /// 用法用量
        /// </summary>
        private const string ROOT_USEWAY = "用量用法";
        /// <summary>
        /// 中药煎法
        /// </summary>
        private const string ROOT_USEWAY_CHS = "煎法";
        /// <summary>
        /// 备注
        /// </summary>
        private const string ROOT_MEMO = "备注";
        /// <summary>
        /// 默认值
        /// </summary>
        private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";
        /// <summary>
        /// 中药方剂未与药品关联时的错误提示
        /// </summary>
        private const string NO_RELATION = "中药方剂未与库房药品关联，或库房没有该药品！";
        /// <summary>
        /// 默认值
        /// </summary>
        private const string ITEM_DEFAULT_NAME = "请输入姓名，然后按回车键";
        /// <summary>
        /// 报表汇出目录
        /// </summary>
        private const string REPORT_DIR = "\\TemplateReport\\";
        /// <summary>
        /// 中药报表汇出目录
        /// </summary>
        private const string REPORT_DIR_CHS = "\\ChinaTemplateReport\\";
        /// <summary>
        /// 病例报表汇出目录
        /// </summary>
        private const string REPORT_DIR_MR = "\\TemplateClinicHistory\\";

        /// <summary>
        /// 当前模板实体
        /// </summary>
        private MoublePrescription CurMoublePrescription;

        /// <summary>
        /// 中药方剂根
        /// </summary>
        private const string FORM_ROOT = "方剂";
        /// <summary>
        /// 中药方剂根（最前面的排序）
        /// </summary>
        private const string FORM_ROOT_CODE = "FJ";

        /// <summary>
        /// 回收站根
        /// </summary>
        private const string BACK_ROOT = "回收站";
        /// <summary>
        /// 回收站根
        /// </summary>
        private const string BACK_ROOT_CODE = "HS";

        /// <summary>
        /// 辩证节点
        /// </summary>
        private TreeNode nodeChiefComplaint;
        /// <summary>
        /// 病例特点节点
        /// </summary>
        private TreeNode nodePresentIllnessHistory;
        /// <summary>
        /// 主诉节点
        /// </summary>
        private TreeNode nodePastHistory;
        /// <summary>
        /// 辩证依据节点
        /// </summary>
        private TreeNode nodePersonalHistory;
        /// <summary>
        /// 方义节点
        /// </summary>
        private TreeNode nodeFamillyHistory;
        /// <summary>
        /// 用药禁忌节点
        /// </summary>
        private TreeNode nodeMenorrheaChildbearingHistory;
        /// <summary>
        /// 处理意见节点
        /// </summary>
        private TreeNode nodePhysicalExamination;
        /// <summary>
        /// 药剂服法节点
        /// </summary>
        private TreeNode nodeLaboratoryFindings;
        /// <summary>
        /// 辩病依据节点
        /// </summary>
        private TreeNode nodeTherapeuticObservations;

        /// 是否开始计价时临时使用，可以无须更新弹出窗口
        private bool IsOneTime = false;
        /// <summary>
        /// Because it is static, this value belongs to the class rather than to one window. Every
        /// frmMain instance reads and writes the same State, and it lasts for the whole process,
        /// not only until a window closes. Unlike IsOneTime it has no initializer, so it holds the
        /// default value of frmCurrentState until something assigns it.
        /// </summary>
        static frmCurrentState State;
        #endregion 变量和常量

        #region 控件

        /// <summary>
        /// Container for the form's non-control components. Dispose releases it only when it is not
        /// null, so any code that uses it must allow it to stay null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Field order has no effect at run time. Where a control appears and when it gets focus
        /// come from its own Location, Dock and TabIndex settings, not from its place in this list.
        /// </summary>
        private Panel pnlTop;
        private SplitContainer splitContainer1;
        /// <summary>
        /// One of five TreeView fields, with tvwMdcChsMoublePrescription, tvwChsFormulae,
        /// tvwPaientInfo and tvwMedicalRecords. A TreeNode can be bound to only one tree at a time,
        /// so adding a node such as nodeChiefComplaint to a second tree without first removing it
        /// throws.
        /// </summary>
        private TreeView tvwMdcMoublePrescription;
        private TabControl tbcPrescription;
        private TabPage tbpMdcPrescription;
        private TabPage tbpMdcChsPrescription;
        private SplitContainer splitContainer2;
        private TabControl tabPatient;
        private TabPage tabTempPatient;
        private DataGridView dgvDelay;
        private TabControl tbcPrescriptionData;
        private TabPage tbpTodayMdc;
        /// <summary>
        /// dgvDelay, dgvToday and dgvHistoryMdc are the window's three DataGridView fields. When a
        /// grid is bound to a data source, edits meant to persist belong in that source, because
        /// rebinding redraws the cells from it.
        /// </summary>
        private DataGridView dgvToday;
        private TabPage tbpHistoryMdc;
        private SplitContainer spMdcPrescription;
        private Label label1;
        private Panel picMdcPrescription;
        private GroupBox line1;
        private Label label2;
        /// <summary>
        /// Like the other ComboBox fields here, this one accepts typed text unless its
        /// DropDownStyle is DropDownList. Code that reads it must handle SelectedIndex -1 and a
        /// null SelectedItem whenever the user typed a value instead of picking one.
        /// </summary>
        private ComboBox cboPayType;
        private Label label3;
        private Label label4;
        private Label lblID;
        private ComboBox cboPrescriptionType;
        private TextBox txtHealthyID;
        /// <summary>
        /// If a prompt such as ITEM_DEFAULT_NAME is placed in a box as its Text, it cannot be told
        /// apart from user input. Any read must compare against the prompt before treating the
        /// value as a name.
        /// </summary>
        private TextBox txtName;
        private Label label5;
        private ComboBox cboSex;
        private Label label6;
        private Label label7;
        private ComboBox cboAgeUnit;
        /// <summary>
        /// Toolbar whose buttons, all with the tsb prefix, are declared scattered through this
        /// list. Several of them share a stem with menu items (tsbSave and tsmiSave, tsbPrint and
        /// tsmiPrint).
        /// </summary>
        private ToolStrip tspTool;
        private ToolStripButton tsbNew;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsmiPresctiption;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private TextBox txtAddress;
        private Label label12;
        private TextBox txtPersonNo;
        private DateTimePicker dtpPrescriptionDate;
        private Label label14;
        private Label label13;
        private GroupBox groupBox1;
        private Label label15;
        /// <summary>
        /// Nine MdcPrescriptionRow fields, numbered 1 to 9, are declared out of numeric order and
        /// in two batches, the last three near cboNation. Code that handles the rows by field name
        /// must list all nine.
        /// </summary>
        private MdcPrescriptionRow mdcPrescriptionRow1;
        private MdcPrescriptionRow mdcPrescriptionRow2;
        private MdcPrescriptionRow mdcPrescriptionRow5;
        private MdcPrescriptionRow mdcPrescriptionRow4;
        private MdcPrescriptionRow mdcPrescriptionRow3;
        private GroupBox groupBox2;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label21;
        private Label label20;
        private TextBox txtPatientNo;
        private Label label22;
        private Label lblCaptionName;
        private Label lblINChs;
        private Label lblCaptionStandards;
        private Label lblCaptionCount;
        private Label lblCaptionUse;
        private Label lblCaptionClear;
        private TextBox txtSendDruggist;
        /// <summary>
        /// A plain TextBox, not a NumberTextBox, so it holds a string. Any arithmetic on it must
        /// parse that string and must cope with text that fails to parse.
        /// </summary>
        private TextBox txtSum;
        private TextBox txtCheckDruggist;
        private TextBox txtExamineDoctor;
        private TextBox txtAllocationDruggist;
        private TextBox txtPrescriptionDoctor;
        private Label label29;
        private MdcPrescriptionRow mdcPrescriptionRow6;
        private TextBox txtMemo;
        /// <summary>
        /// Context menu declared together with the create, edit, delete and base-info items that
        /// follow it. cmdTVWChsFormulae, cmdTVMedicalRecord, cmdMedicalRecord and cmsMain are the
        /// other context menus.
        /// </summary>
        private ContextMenuStrip cmdTreeView;
        private ToolStripMenuItem tsmCreatePrescription;
        private ToolStripMenuItem tsmEditPrescription;
        private ToolStripMenuItem tsmDeletePrescription;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmBaseInfo;
        private ComboBox cboSubject;
        private TextBox txtClinicalDiagnosis;
        /// <summary>
        /// NumberTextBox comes from the CalmeVik.RHPS namespaces imported above, not from Windows
        /// Forms. Age and weight use it on both forms, while the sum boxes are plain TextBox
        /// fields.
        /// </summary>
        private NumberTextBox txtAge;
        private NumberTextBox txtWeight;
        /// <summary>
        /// From here to label59, the Chinese form repeats most Western fields with a Chs infix:
        /// txtChsName, cboChsSex, txtChsSum, txtChsMemo and others. A field added or renamed on one
        /// form usually needs its twin on the other.
        /// </summary>
        private SplitContainer spcChsMdc;
        private TreeView tvwMdcChsMoublePrescription;
        private Panel picMdcChsPrescription;
        private NumberTextBox txtChsWeight;
        private NumberTextBox txtChsAge;
        private TextBox txtChsClinicalDiagnosis;
        private ComboBox cboChsSubject;
        private TextBox txtChsMemo;
        private Label label30;
        private TextBox txtChsAddress;
        private TextBox txtChsSendDruggist;
        private TextBox txtChsSum;
        private TextBox txtChsCheckDruggist;
        private TextBox txtChsExamineDoctor;
        private TextBox txtChsAllocationDruggist;
        private TextBox txtChsPrescriptionDoctor;
        private TextBox txtChsPatientNo;
        private Label label37;
        private Label label38;
        private Label label39;
        private Label label40;
        private Label label41;
        private Label label42;
        private Label label43;
        private GroupBox groupBox3;
        private Label label44;
        private GroupBox groupBox4;
        private Label label45;
        private Label label46;
        private TextBox txtChsPersonNo;
        private DateTimePicker dtpChsPrescriptionDate;
        private Label label47;
        private Label label48;
        private Label label49;
        private Label label50;
        private Label label51;
        private ComboBox cboChsAgeUnit;
        private Label label52;
        private ComboBox cboChsSex;
        private Label label53;
        private TextBox txtChsName;
        private Label label54;
        private TextBox txtChsHealthyID;
        private ComboBox cboChsPrescriptionType;
        private Label lblChsID;
        private Label label56;
        private Label label57;
        private ComboBox cboChsPayType;
        private Label label58;
        private GroupBox groupBox5;
        private Label label59;
        /// <summary>
        /// Thirty MdcChsPrescriptionRow fields are declared out of order: rows 1 to 22 here and
        /// rows 23 to 30 further down. The number in a field name need not match the row's position
        /// on screen.
        /// </summary>
        private MdcChsPrescriptionRow mdcChsPrescriptionRow2;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow1;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow7;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow6;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow5;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow4;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow3;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow10;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow9;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow8;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow12;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow11;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow16;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow15;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow14;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow13;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow20;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow19;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow18;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow17;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow22;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow21;
        /// <summary>
        /// Value is a decimal kept within Minimum and Maximum, which default to 0 and 100.
        /// Assigning a Value outside that range throws ArgumentOutOfRangeException rather than
        /// clamping.
        /// </summary>
        private NumericUpDown numAmount;
        private Label label31;
        private TabControl tbcChsMdc;
        private TabPage tbpChsBasePrescription;
        /// <summary>
        /// Declared as a TabPage despite its tbc prefix; tbcChsMdc is the TabControl.
        /// </summary>
        private TabPage tbcChsFormulae;
        private TreeView tvwChsFormulae;
        /// <summary>
        /// ChsMdcFormulae comes from the imported CalmeVik namespaces, as do PatientInfoView,
        /// MedicalRecordsEdit and PagePrescription below.
        /// </summary>
        private ChsMdcFormulae chsMdcFormulae1;
        private Panel picMdcFormulae;
        private ContextMenuStrip cmdTVWChsFormulae;
        private ToolStripMenuItem tsmAddDir;
        private ToolStripMenuItem tsmEditDir;
        private ToolStripMenuItem tsmDeleteDir;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmAddChsFormulae;
        private ToolStripMenuItem tsmEditChsFormulae;
        private ToolStripMenuItem tsmDeleteChsFormulae;
        /// <summary>
        /// Nodes pick images by index or by key. Inserting or reordering images shifts every node
        /// that uses an index, while nodes that use a key are unaffected.
        /// </summary>
        private ImageList imgFormulae;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsmReFresh;
        /// <summary>
        /// A ComboBox and TextBox pair with a label. The same pattern appears in txtMdcChsCode with
        /// cboMdcChsCode, and in txtMdcChsChsCode with cboMdcChsChsCode.
        /// </summary>
        private ComboBox cboChsCodeFormulae;
        private TextBox txtChsCodeFormulae;
        private Label lblChsCode;
        private Button btnClear;
        private Label lblPatientID;
        private DataGridView dgvHistoryMdc;
        private Panel pnlTodayTop;
        private Panel pnlTodayButtom;
        private Label lblTodayMsg;
        private Panel panel1;
        private Panel panel3;
        private Panel pnlHistory;
        private Label lblDateFind;
        /// <summary>
        /// Nothing in the DateTimePicker type keeps dtpStart at or before dtpEnd, so a search must
        /// handle a reversed range. Value also carries a time of day, so a range counted in whole
        /// days needs the Date part of each value.
        /// </summary>
        private DateTimePicker dtpEnd;
        private DateTimePicker dtpStart;
        private TextBox txtFindName;
        private Button btnFind;
        private Label label23;
        private Label lblFindMsg;
        private ImageList imgPresctiption;
        private ToolStripMenuItem tsmiNew;
        private ToolStripMenuItem tsmiSave;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tsmiPreview;
        private ToolStripMenuItem tsmiPrint;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem tsmiCreate;
        private ToolStripMenuItem tmsiSystem;
        private ToolStripMenuItem tsmiMdcIn;
        private ToolStripMenuItem tsmiBase;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem tsmiBackUp;
        private ToolStripMenuItem tsmiRestore;
        private ToolStripMenuItem tsmiOption;
        private ToolStripMenuItem tsmiAboutSystem;
        private ToolStripMenuItem tsmiAbout;
        private ToolStripMenuItem tsmiHelp;
        /// <summary>
        /// Declared as a ToolStripSeparator despite its name, so it is a divider line and raises no
        /// useful Click. tsmiUpdate is the menu item.
        /// </summary>
        private ToolStripSeparator 升级ToolStripMenuItem;
        private ToolStripMenuItem tsmiUpdate;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbPreview;
        private ToolStripButton tsbPrint;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbBase;
        private ToolStripMenuItem tsmiDelay;
        private ToolStripButton tsbDelay;
        /// <summary>
        /// Assigning a Value outside Minimum and Maximum throws, so progress counts must be
        /// clamped, or the bounds set, before Value is assigned.
        /// </summary>
        private ToolStripProgressBar tspBar;
        /// <summary>
        /// Like ofdRestore below, ShowDialog returns a DialogResult. FileName is only meaningful
        /// when that result is OK.
        /// </summary>
        private SaveFileDialog sfdBackUp;
        private OpenFileDialog ofdRestore;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem tsmExit;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem tsmOptimize;
        private ToolStripMenuItem tsmDeleteHistory;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbHelp;
        /// <summary>
        /// A HelpProvider attaches help text or help topics to controls per control, through its
        /// SetHelpString and SetHelpKeyword methods.
        /// </summary>
        private HelpProvider hlpRHPS;
        private ToolStripMenuItem tsmiNet;
        private ToolStripMenuItem tsmiDown;
        private ToolStripMenuItem tsmiDownMdc;
        private ToolStripMenuItem tsmiDownMdcChs;
        private ToolStripMenuItem tsmiChsFormulaeRelation;
        private ToolStripMenuItem tsmChsFormulaeRelation;
        private ToolStripSeparator toolStripSeparator4;
        private Label lblCost;
        private Label lblChsCost;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem tsmEditPassword;
        private ToolStripButton tsbDisConnect;
        /// <summary>
        /// The Windows Forms Timer raises Tick on the UI thread and only while Enabled. Its handler
        /// can touch controls directly, but the window does not respond while the handler runs.
        /// </summary>
        private System.Windows.Forms.Timer tmrStatic;
        /// <summary>
        /// A ToolStripLabel despite the tsb prefix; tsbLblLogin is another label on the same strip.
        /// </summary>
        private ToolStripLabel tsbConnect;
        private ComboBox cboMdcChsCode;
        private Label lblMdcChsCodeMsg;
        private TextBox txtMdcChsCode;
        private TextBox txtMdcChsChsCode;
        private ComboBox cboMdcChsChsCode;
        private Label lblMdcChsChsCodeMsg;
        private MdcPrescriptionRow mdcPrescriptionRow9;
        private MdcPrescriptionRow mdcPrescriptionRow8;
        private MdcPrescriptionRow mdcPrescriptionRow7;
        /// <summary>
        /// Rows 23 to 30 of the Chinese form, declared apart from rows 1 to 22.
        /// </summary>
        private MdcChsPrescriptionRow mdcChsPrescriptionRow30;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow29;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow27;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow28;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow26;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow25;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow23;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow24;
        private ComboBox cboNation;
        private ComboBox cboChsNation;
        /// <summary>
        /// Tip texts are set per control through SetToolTip, so this one component serves every
        /// control on the form.
        /// </summary>
        private ToolTip toolTip;
        private Panel pnlChsFormnlaeDir;
        private Panel pnlChsFormnlaeFind;
        /// <summary>
        /// rdoChsFunction and rdoChsDir, like rdoLocal with rdoServer and rdoPhone with rdbID,
        /// exclude each other automatically only when they share the same parent container and keep
        /// AutoCheck on.
        /// </summary>
        private RadioButton rdoChsFunction;
        private RadioButton rdoChsDir;
        private Button btnNextFind;
        private TextBox txtChsFormulaeFunction;
        private TextBox txtChsFormulaeDir;
        private TabPage tbpPatientInfo;
        private TabPage tbpMedicalRecords;
        private SplitContainer spcPatientInfo;
        private PatientInfoView patientInfoView1;
        private Panel picPatientInfo;
        private SplitContainer spcMedicalRecords;
        private Panel picMedicalRecords;
        private MedicalRecordsEdit medicalRecordsEdit1;
        private TreeView tvwPaientInfo;
        private TreeView tvwMedicalRecords;
        private ContextMenuStrip cmdTVMedicalRecord;
        private ToolStripMenuItem tsmDirMR;
        private ToolStripMenuItem tsmEditDirMR;
        private ToolStripMenuItem tsmDeleteDirMR;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem tsmAddItem;
        private ToolStripMenuItem tsmEditItem;
        private ToolStripMenuItem tsmDeleteItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem tsmRefreshMR;
        private ImageList imgMedicalRecord;
        private PagePrescription pagePrescription1;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnDeleteChs;
        private Button btnAddChs;
        private PagePrescription pagePrescription2;
        private Panel panel4;
        private Panel panel2;
        private TextBox txtFindPName;
        private Label label24;
        private Button btnFindP;
        /// <summary>
        /// The check boxes chkFindName, chkClinicalDiagnosis, chkDate and chkSex are declared
        /// beside the matching criterion inputs txtFindPName, txtFindClinicalDiagnosis and
        /// cboFindSex.
        /// </summary>
        private CheckBox chkFindName;
        private TextBox txtFindClinicalDiagnosis;
        private CheckBox chkClinicalDiagnosis;
        private CheckBox chkDate;
        private CheckBox chkSex;
        private ComboBox cboFindSex;
        private ContextMenuStrip cmdMedicalRecord;
        private ToolStripMenuItem tsmAddMoubleMR;
        private ToolStripMenuItem tsmEditMoubleMR;
        private ToolStripMenuItem tsmDeleteMoubleMR;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem tsmBaseInfoMR;
        private ToolStripMenuItem tsmMakeMR;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem tsmiCreateMR;
        private ToolStripButton tsbMakeMR;
        /// <summary>
        /// cmsMain's items share stems with the main menu and toolbar (tsmNew, tsmSave, tsmPrint),
        /// but they are separate ToolStripMenuItem objects with their own Click events.
        /// </summary>
        private ContextMenuStrip cmsMain;
        private ToolStripMenuItem tsmNew;
        private ToolStripMenuItem tsmDelay;
        private ToolStripMenuItem tsmSave;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem tsmPreview;
        private ToolStripMenuItem tsmPrint;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem tsmMake;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem tsmHelp;
        private Label lblToop;
        private ToolStripLabel tsbLblLogin;
        private ToolStripMenuItem tsmCopyMdc;
        private ToolStripMenuItem tsmPasteMdc;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripMenuItem tsmPasteF;
        private ToolStripMenuItem tsmCopyF;
        private ToolStripSeparator toolStripMenuItem15;
        private RadioButton rdoLocal;
        private RadioButton rdoServer;
        /// <summary>
        /// Unless ThreeState is on, Checked fully reflects this box. With ThreeState on, CheckState
        /// can also be Indeterminate, which Checked reports as true.
        /// </summary>
        private CheckBox chkIsPay;
        private ToolStripSeparator tsbSPInfo;
        private Button btnClinicLog;
        private TextBox txtTelephone;
        private Label label25;
        private TextBox txtChsTelephone;
        private Label label26;
        /// <summary>
        /// A TabPage holding the txtPhone and rdoPhone pair, the txtCardID and rdbID pair, and the
        /// txtDrugName and cboMemberDrugName pair.
        /// </summary>
        private TabPage tabMember;
        private TextBox txtPhone;
        private RadioButton rdoPhone;
        private TextBox txtCardID;
        private RadioButton rdbID;
        private Label label27;
        private TextBox txtDrugName;
        private ComboBox cboMemberDrugName;

        #endregion 控件

        #region 构造与析构

        /// <summary>
        /// 释放所有资源的析构函数
        /// </summary>
        /// <param name="disposing">The disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call. From a finalizer it is false,
            // and other managed objects may already be finalized, so the container is released
            // only in the true case.
            if (disposing && (components != null))
            {
                // Disposing a container disposes every component added to it.
                components.Dispose();
            }
            // Runs whatever disposing is, so the Form base class releases its window handle and
            // its child controls. That is why the control fields above need no disposal of their
            // own.
            base.Dispose(disposing);
        }

        #endregion 构造与析构
    }

    #endregion Class
}
