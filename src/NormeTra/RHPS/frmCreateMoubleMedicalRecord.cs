/*
 * Lets a user create or edit a medical-record print template record (name, print type, printer and
 * report file) and open the FastReport designer on report files. Either constructor fills the
 * printer and type lists, then the Load event copies MdcMoublePrescription into the controls. OK
 * checks the name and the report file, rebuilds the model from the controls, and inserts or
 * updates it through the BLL depending on whether the ID box still reads 0. The report combo is
 * refilled from the template folder under the startup path each time it opens. Both designer
 * buttons load the same two generated sample patient histories, so a layout can be built against
 * realistic fields. The caller reads MdcMoublePrescription after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NormeTra.RHPS.Common ;
using NormeTra.RHPS.Model ;

namespace NormeTra.RHPS
{
    /// <summary>
    /// Returns DialogResult.OK only after a successful save; the cancel button closes it without
    /// touching the database.
    /// </summary>
    public class frmCreateMoubleMedicalRecord : Form
    {
        /// <summary>
        /// The path is relative to Application.StartupPath. The leading and trailing backslashes
        /// let it sit directly between the startup path and a file name: StartupPath "X" plus this
        /// plus "A" gives "X\TemplateClinicHistory\A".
        /// </summary>
        const string REPORT_DIR = @"\TemplateClinicHistory\"; //报表摸版目录

        /// <summary>
        /// Handles data access for template records: the duplicate-name check, insert, update, and
        /// the lookup that recovers a new record's ID.
        /// </summary>
        private BLL.MoubleMedicalRecordBLL moublePrescriptionBLL = new BLL.MoubleMedicalRecordBLL();

        /// <summary>
        /// This is both the input and the result of the dialog. A constructor may supply the record
        /// to edit, Load shows it, and a successful OK replaces it with a new object built from the
        /// controls, with its ID filled in after an insert.
        /// </summary>
        public Model.MoubleMedicalRecord MdcMoublePrescription = new Model.MoubleMedicalRecord();

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboPrint;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnEditReport;
        private System.Windows.Forms.ComboBox cboPrescriptionReport;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ErrorProvider err;
        private System.Windows.Forms.Label lblName;
        private Button btnCreateReport;
        private Label label3;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The field keeps its default new model, which is non-null, so Load still passes it to
        /// ShowData.
        /// </summary>
        public frmCreateMoubleMedicalRecord()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// The record is stored before Init but shown only in Load, after the lists are filled, so
        /// its printer and type can match list items. Passing null leaves the controls at their
        /// designer defaults with ID "0", so OK then inserts.
        /// </summary>
        public frmCreateMoubleMedicalRecord(Model.MoubleMedicalRecord mdcMoublePrescription)
        {
            InitializeComponent();
            this.MdcMoublePrescription = mdcMoublePrescription;
            Init();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires the Validating, DropDown, Click and Load handlers below.
        /// cboType is a drop-down list, so its text can only be one of its items. txtID is
        /// read-only and starts at "0", the value OK treats as a new record.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateMoubleMedicalRecord));
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboPrint = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnEditReport = new System.Windows.Forms.Button();
            this.cboPrescriptionReport = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblText = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblName = new System.Windows.Forms.Label();
            this.btnCreateReport = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(56, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(91, 89);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(134, 21);
            this.txtName.TabIndex = 1;
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(315, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "打印机";
            // 
            // cboPrint
            // 
            this.cboPrint.FormattingEnabled = true;
            this.cboPrint.Location = new System.Drawing.Point(367, 91);
            this.cboPrint.Name = "cboPrint";
            this.cboPrint.Size = new System.Drawing.Size(127, 20);
            this.cboPrint.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "病历记录";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(32, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "病历模板";
            // 
            // btnEditReport
            // 
            this.btnEditReport.Location = new System.Drawing.Point(231, 48);
            this.btnEditReport.Name = "btnEditReport";
            this.btnEditReport.Size = new System.Drawing.Size(94, 23);
            this.btnEditReport.TabIndex = 9;
            this.btnEditReport.Text = "修改打印模版";
            this.btnEditReport.UseVisualStyleBackColor = true;
            this.btnEditReport.Click += new System.EventHandler(this.btnEditReport_Click);
            // 
            // cboPrescriptionReport
            // 
            this.cboPrescriptionReport.FormattingEnabled = true;
            this.cboPrescriptionReport.Location = new System.Drawing.Point(91, 51);
            this.cboPrescriptionReport.Name = "cboPrescriptionReport";
            this.cboPrescriptionReport.Size = new System.Drawing.Size(134, 20);
            this.cboPrescriptionReport.TabIndex = 10;
            this.cboPrescriptionReport.DropDown += new System.EventHandler(this.cboPrescriptionReport_DropDown);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(272, 229);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 30);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(410, 229);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 29);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.CausesValidation = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.Items.AddRange(new object[] {
            "单条打印",
            "完整打印"});
            this.cboType.Location = new System.Drawing.Point(91, 127);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(134, 20);
            this.cboType.TabIndex = 14;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(494, 95);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(0, 12);
            this.lblText.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(343, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 16;
            this.label6.Text = "ID";
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(367, 48);
            this.txtID.Name = "txtID";
            this.txtID.ReadOnly = true;
            this.txtID.Size = new System.Drawing.Size(127, 21);
            this.txtID.TabIndex = 17;
            this.txtID.Text = "0";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(20, 209);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(481, 3);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(201, 54);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(0, 12);
            this.lblName.TabIndex = 19;
            this.lblName.Visible = false;
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.Location = new System.Drawing.Point(34, 8);
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.Size = new System.Drawing.Size(121, 23);
            this.btnCreateReport.TabIndex = 20;
            this.btnCreateReport.Text = "新建模版";
            this.btnCreateReport.UseVisualStyleBackColor = true;
            this.btnCreateReport.Click += new System.EventHandler(this.btnCreateReport_Click);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Location = new System.Drawing.Point(36, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(439, 40);
            this.label3.TabIndex = 21;
            this.label3.Text = "说明：\r\n    单条打印：主要打印选中的病历记录。如单个初诊记录，单个复诊记录。\r\n    完整打印：主要打印本次病历相关的初诊，复诊记录完全打印。";
            // 
            // frmCreateMoubleMedicalRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 281);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCreateReport);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cboPrescriptionReport);
            this.Controls.Add(this.btnEditReport);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboPrint);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateMoubleMedicalRecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自定义病历模板";
            this.Load += new System.EventHandler(this.frmCreateMoublePrescription_Load);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Must run after InitializeComponent, which creates the combos it fills.
        /// </summary>
        private void Init()
        {
            #region 打印机列表
            // Printer names come from CustomPrintPaperSize. If the list is empty, a name can still
            // be typed, because cboPrint is an editable combo.
            cboPrint.Items.Clear();
            cboPrint.Items.AddRange(CustomPrintPaperSize.GetPrinterList().ToArray());
            #endregion 
            // The designer already added these two items, so clearing before re-adding keeps
            // exactly two. ShowData's Type must equal one of them for cboType to select it.
            cboType.Items.Clear();
            cboType.Items.Add("单条打印");
            cboType.Items.Add("完整打印");
        }

        /// <summary>
        /// Builds a new object from the current control values, and every field comes from text, so
        /// an unselected combo yields an empty string. Convert.ToInt32 gets either the designer's
        /// "0" or an ID that ShowData wrote from an int, since txtID is read-only.
        /// </summary>
        private Model.MoubleMedicalRecord ToUIMoubleMedicalRecord()
        {
            return new Model.MoubleMedicalRecord()
            {
                ID = Convert.ToInt32(txtID.Text),
                Name = txtName.Text,
                Type=cboType.Text,
                ReportName = cboPrescriptionReport.Text,
                PrinterName = cboPrint.Text
            };
        }

        /// <summary>
        /// Copies a record into the controls. The hidden lblName keeps the name as loaded, so
        /// txtName_Validating can tell an unchanged name from a new one. Loading "A" and leaving it
        /// skips the duplicate check, while renaming it to "B" asks the BLL whether "B" exists.
        /// </summary>
        private void ShowData(Model.MoubleMedicalRecord mp)
        {
            txtID.Text = mp.ID.ToString();
            lblName.Text = txtName.Text = mp.Name ;
            cboType.Text = mp.Type;
            cboPrescriptionReport.SelectedText = mp.ReportName;
            cboPrint.Text =  mp.PrinterName;
        }

        /// <summary>
        /// Runs after the constructor, so the lists from Init are already filled when the values
        /// are shown.
        /// </summary>
        private void frmCreateMoublePrescription_Load(object sender, EventArgs e)
        {
            if ( MdcMoublePrescription != null )
            {
                ShowData(MdcMoublePrescription);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            txtName.Text = lblName.Text;
            this.Close();
        }

        /// <summary>
        /// Each failed check marks the control with the ErrorProvider and returns without setting
        /// DialogResult, so the dialog stays open for correction.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears any earlier marks, including one left by txtName_Validating, so only this
                // attempt's problem is shown.
                err.Clear();
                if (txtName.Text == "")
                {
                    err.SetError(txtName, "不能为空！");
                    return;
                }
                if (cboPrescriptionReport.Text == "")
                {
                    err.SetError(cboPrescriptionReport, "不能为空！");
                    return;
                }
                string filepath = REPORT_DIR;
                // The selected name is resolved against the template folder. A typed name, or a
                // file deleted since the list was filled, stops the save here.
                if (!File.Exists(Application.StartupPath + filepath + cboPrescriptionReport.Text))
                {
                    err.SetError(cboPrescriptionReport, "选择的打印摸版文件不存在！");
                    return;
                }

                // The field is replaced before the database call, so if Insert or Update throws,
                // it already holds the unsaved values.
                MdcMoublePrescription = ToUIMoubleMedicalRecord();
                // An ID of "0" means the record was never saved: either a new dialog or one given
                // a record whose ID is 0.
                if (txtID.Text.Equals("0"))
                {
                    moublePrescriptionBLL.Insert(MdcMoublePrescription);
                    // Insert does not hand back the new ID here, so the ID is recovered by looking
                    // the record up by name. This relies on names being unique, which
                    // txtName_Validating enforces. If no row comes back, the ID stays 0.
                    DataTable dt = moublePrescriptionBLL.Select(MdcMoublePrescription.Name);
                    if (dt.Rows.Count > 0)
                    {
                        MdcMoublePrescription.ID = Convert.ToInt32(dt.Rows[0]["ID"]);
                    }
                }
                else
                {
                    moublePrescriptionBLL.Update(MdcMoublePrescription);
                }
                // Setting DialogResult on a modal form closes it and returns OK to the caller, who
                // can then read MdcMoublePrescription.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure, from the file check through the database call, is shown in a
                // message box and leaves the dialog open.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Runs when focus leaves txtName. Only a changed name is checked, so an edited record may
        /// keep its own name. Cancelling the event keeps focus in the box until a free name is
        /// entered.
        /// </summary>
        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            // Clears every mark on the form, not just the one on the name box.
            err.Clear();
            if (lblName.Text != txtName.Text)
            {
                if (moublePrescriptionBLL.IsExist(txtName.Text))
                {
                    err.SetError(txtName, "该名称已经存在，请重新命名！");
                    e.Cancel = true;
                }
            }
        }

        #region 创建报表模版
        //报表模版
        private void btnCreateReport_Click(object sender, EventArgs e)
        {
            // Starts from an empty report. Nothing is saved here; any layout is written from
            // inside the designer.
            FastReport.Report _rpt = new FastReport.Report();
            // The sample data is registered under ClinicHistory, the data source name a layout
            // refers to. Here the list itself is registered, while btnEditReport_Click registers
            // an array of the same records.
            List<ClinicHistory> lidCUH = ToTestData();
            _rpt.RegisterData(lidCUH, "ClinicHistory");
            // The Organ parameter takes the configured SysConfig.Organ value, so layout elements
            // that use it show real text in the designer.
            _rpt.SetParameterValue("Organ", SysConfig.Organ);

            #region 报表设计增加课换功能
            // UIStyle is a static FastReport setting, so it changes the look of every designer
            // opened later in the process, not only this one.
            FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2010Silver;
            // DoublePass makes FastReport prepare the report twice, so values that depend on the
            // whole report, such as the total page count, are available while pages are built.
            _rpt.DoublePass = true;
            // Design blocks until the designer window is closed, so Dispose runs only afterwards.
            _rpt.Design();
            _rpt.Dispose();
            #endregion
        }

        /// <summary>
        /// Builds two sample patient histories, each with an initial visit and two follow-up visits
        /// numbered 2 and 3. Every visit carries two Western-medicine prescriptions of two drugs
        /// each and two Chinese-medicine prescriptions of four herbs each, so every nested list has
        /// more than one row to lay out.
        /// </summary>
        private List<ClinicHistory> ToTestData()
        {
            List<ClinicHistory> _list = new List<ClinicHistory>();
            ClinicHistory _obj = new ClinicHistory();
            _obj.HealthyID = "Y1000221";
            _obj.Address = "重庆渝北区";
            _obj.Age = "36岁";
            _obj.Name = "测试";
            _obj.Sex = "男";
            _obj.PersonID = "420231023192116792";
            _obj.Weight = "62";
            _obj.Nation = "汉族";
            _obj.PatientID = "12090921001";
            _obj.MedicalRecordID = "B12090921001";
            _obj.AllergiesHistory = "无";
            _obj.BloodGroup = "A型";
            _obj.MaritalStatus = "已婚";
            _obj.NativePlace = "重庆";
            _obj.Occupation = "教师";
            _obj.FeesType = "医保";
            _obj.Telephone = "13099999999";
            // Each visit's prescription lists come from a fresh call, so no list is shared between
            // visits.
            _obj.ClinicInitialVisit = ToClinicInitialVisitTest();
            _obj.ClinicInitialVisit.PrescriptionList = GetClinicPrescriptionTest();
            _obj.ClinicInitialVisit.ChinesePrescriptionList = GetClinicChinesePrescriptionTest();

            ClinicAppointmentOnly _clinicAppointmentOnly = ToClinicAppointmentOnlyTest();
            _clinicAppointmentOnly.PrescriptionList = GetClinicPrescriptionTest();
            _clinicAppointmentOnly.ChinesePrescriptionList = GetClinicChinesePrescriptionTest();

            _obj.ClinicAppointmentOnlyList.Add(_clinicAppointmentOnly);
            // A second visit object is created for the same list; only its visit number and time
            // differ from the first.
            _clinicAppointmentOnly = ToClinicAppointmentOnlyTest();
            _clinicAppointmentOnly.InTurnVisit = 3;
            _clinicAppointmentOnly.VisitDate = DateTime.Parse("2012-10-16 10:12");
            _clinicAppointmentOnly.PrescriptionList = GetClinicPrescriptionTest();
            _clinicAppointmentOnly.ChinesePrescriptionList = GetClinicChinesePrescriptionTest();
            _obj.ClinicAppointmentOnlyList.Add(_clinicAppointmentOnly);

            _list.Add(_obj);

            // The second record follows the same pattern with different personal values and leaves
            // Telephone unset, so a layout can be checked with an empty field.
            _obj = new ClinicHistory();
            _obj.HealthyID = "Y2222222";
            _obj.Address = "上海黄普区";
            _obj.Age = "44岁";
            _obj.Name = "测试11";
            _obj.Sex = "男";
            _obj.PersonID = "220231023192116792";
            _obj.Weight = "66";
            _obj.Nation = "汉族";
            _obj.PatientID = "12090921001";
            _obj.MedicalRecordID = "B12010921002";
            _obj.AllergiesHistory = "无";
            _obj.BloodGroup = "O型";
            _obj.MaritalStatus = "已婚";
            _obj.NativePlace = "上海";
            _obj.Occupation = "行政人员";
            _obj.FeesType = "公费";
            _obj.ClinicInitialVisit = ToClinicInitialVisitTest();
            _obj.ClinicInitialVisit.PrescriptionList = GetClinicPrescriptionTest();
            _obj.ClinicInitialVisit.ChinesePrescriptionList = GetClinicChinesePrescriptionTest();

            _clinicAppointmentOnly = ToClinicAppointmentOnlyTest();
            _clinicAppointmentOnly.PrescriptionList = GetClinicPrescriptionTest();
            _clinicAppointmentOnly.ChinesePrescriptionList = GetClinicChinesePrescriptionTest();
            _obj.ClinicAppointmentOnlyList.Add(_clinicAppointmentOnly);
            _clinicAppointmentOnly = ToClinicAppointmentOnlyTest();
            _clinicAppointmentOnly.InTurnVisit = 3;
            _clinicAppointmentOnly.VisitDate = DateTime.Parse("2012-10-16 14:12");
            _clinicAppointmentOnly.PrescriptionList = GetClinicPrescriptionTest();
            _clinicAppointmentOnly.ChinesePrescriptionList = GetClinicChinesePrescriptionTest();
            _obj.ClinicAppointmentOnlyList.Add(_clinicAppointmentOnly);

            _list.Add(_obj);

            return _list;
        }

        /// <summary>
        /// Returns two prescriptions with two medicines each. Count is set as text, so a layout
        /// that totals it must convert it first.
        /// </summary>
        private static List<Model.ClinicPrescription> GetClinicPrescriptionTest()
        {
            List<Model.ClinicPrescription> lid = new List<ClinicPrescription>();
            ClinicPrescription clinicPrescription = new ClinicPrescription();
            clinicPrescription.AllocateDruggist = "调配人员";
            clinicPrescription.DruggistSender = "发药人员";
            clinicPrescription.Formal = "金额人员";
            clinicPrescription.PrescriptionID = "X12101010001";
            clinicPrescription.PrescribingDoctor = "医师人员";
            clinicPrescription.PrescriptionDate = Convert.ToDateTime("2012-10-10");
            clinicPrescription.Remarks = "备注说明";
            clinicPrescription.ReviewDoctor = "审核人员";
            clinicPrescription.ReviewDruggist = "核对人员";
            Model.Medicine Medicine = new Medicine();
            Medicine.ID = "001";
            Medicine.Count = "10";
            Medicine.Usage = "用法1";
            Medicine.DrugName = "药品名称1";
            Medicine.Standards = "规格1";
            Medicine.Unit = "盒";
            clinicPrescription.MedicineDetail.Add(Medicine);

            Medicine = new Medicine();
            Medicine.ID = "002";
            Medicine.Count = "20";
            Medicine.Usage = "用法2";
            Medicine.DrugName = "药品名称3";
            Medicine.Standards = "规格4";
            Medicine.Unit = "盒";
            clinicPrescription.MedicineDetail.Add(Medicine);
            lid.Add(clinicPrescription);

            clinicPrescription = new ClinicPrescription();
            clinicPrescription.AllocateDruggist = "2调配人员";
            clinicPrescription.DruggistSender = "2发药人员";
            clinicPrescription.Formal = "2金额人员";
            clinicPrescription.PrescriptionID = "X12101010002";
            clinicPrescription.PrescribingDoctor = "2医师人员";
            clinicPrescription.PrescriptionDate = Convert.ToDateTime("2012-10-12");
            clinicPrescription.Remarks = "2备注说明";
            clinicPrescription.ReviewDoctor = "2审核人员";
            clinicPrescription.ReviewDruggist = "2核对人员";
            Medicine = new Medicine();
            Medicine.ID = "002";
            Medicine.Count = "210";
            Medicine.Usage = "2用法1";
            Medicine.DrugName = "2药品名称1";
            Medicine.Standards = "2规格1";
            Medicine.Unit = "2盒";
            clinicPrescription.MedicineDetail.Add(Medicine);

            Medicine = new Medicine();
            Medicine.ID = "002";
            Medicine.Count = "20";
            Medicine.Usage = "2用法2";
            Medicine.DrugName = "2药品名称3";
            Medicine.Standards = "2规格4";
            Medicine.Unit = "2盒";
            clinicPrescription.MedicineDetail.Add(Medicine);
            lid.Add(clinicPrescription);

            return lid;
        }

        /// <summary>
        /// Has the same shape as the Western list plus Recipes, with four herbs per prescription,
        /// all in grams.
        /// </summary>
        private static List<Model.ClinicChinesePrescription> GetClinicChinesePrescriptionTest()
        {
            List<Model.ClinicChinesePrescription> lid = new List<ClinicChinesePrescription>();
            ClinicChinesePrescription clinicChinesePrescription = new ClinicChinesePrescription();
            clinicChinesePrescription.AllocateDruggist = "调配人员";
            clinicChinesePrescription.DruggistSender = "发药人员";
            clinicChinesePrescription.Formal = "金额人员";
            clinicChinesePrescription.PrescriptionID = "X12101010001";
            clinicChinesePrescription.PrescribingDoctor = "医师人员";
            clinicChinesePrescription.PrescriptionDate = Convert.ToDateTime("2012-10-10");
            clinicChinesePrescription.Remarks = "备注说明";
            clinicChinesePrescription.ReviewDoctor = "审核人员";
            clinicChinesePrescription.ReviewDruggist = "核对人员";
            clinicChinesePrescription.Recipes = "2";
            ChineseMedicine ChineseMedicine = new ChineseMedicine();
            ChineseMedicine.ID = "001";
            ChineseMedicine.Count = "10";
            ChineseMedicine.Usage = "（用法1）";
            ChineseMedicine.DrugName = "名称1";
            ChineseMedicine.Unit = "g";
            clinicChinesePrescription.ChineseMedicineDetail.Add(ChineseMedicine);

            ChineseMedicine = new ChineseMedicine();
            ChineseMedicine.ID = "002";
            ChineseMedicine.Count = "100";
            ChineseMedicine.Usage = "（用法2）";
            ChineseMedicine.DrugName = "名称2";
            ChineseMedicine.Unit = "g";
            clinicChinesePrescription.ChineseMedicineDetail.Add(ChineseMedicine);

            ChineseMedicine = new ChineseMedicine();
            ChineseMedicine.ID = "003";
            ChineseMedicine.Count = "300";
            ChineseMedicine.Usage = "（用法3）";
            ChineseMedicine.DrugName = "名称3";
            ChineseMedicine.Unit = "g";
            clinicChinesePrescription.ChineseMedicineDetail.Add(ChineseMedicine);

            ChineseMedicine = new ChineseMedicine();
            ChineseMedicine.ID = "004";
            ChineseMedicine.Count = "104";
            ChineseMedicine.Usage = "（用法4）";
            ChineseMedicine.DrugName = "名称4";
            ChineseMedicine.Unit = "g";
            clinicChinesePrescription.ChineseMedicineDetail.Add(ChineseMedicine);
            lid.Add(clinicChinesePrescription);

            clinicChinesePrescription = new ClinicChinesePrescription();
            clinicChinesePrescription.AllocateDruggist = "2调配人员";
            clinicChinesePrescription.DruggistSender = "2发药人员";
            clinicChinesePrescription.Formal = "2金额人员";
            clinicChinesePrescription.PrescriptionID = "2X12101010001";
            clinicChinesePrescription.PrescribingDoctor = "2医师人员";
            clinicChinesePrescription.PrescriptionDate = Convert.ToDateTime("2012-10-10");
            clinicChinesePrescription.Remarks = "2备注说明";
            clinicChinesePrescription.ReviewDoctor = "2审核人员";
            clinicChinesePrescription.ReviewDruggist = "2核对人员";
            clinicChinesePrescription.Recipes = "2";
            ChineseMedicine = new ChineseMedicine();
            ChineseMedicine.ID = "001";
            ChineseMedicine.Count = "10";
            ChineseMedicine.Usage = "2用法1";
            ChineseMedicine.DrugName = "2名称1";
            ChineseMedicine.Unit = "g";
            clinicChinesePrescription.ChineseMedicineDetail.Add(ChineseMedicine);

            ChineseMedicine = new ChineseMedicine();
            ChineseMedicine.ID = "002";
            ChineseMedicine.Count = "2100";
            ChineseMedicine.Usage = "2用法2";
            ChineseMedicine.DrugName = "2名称2";
            ChineseMedicine.Unit = "g";
            clinicChinesePrescription.ChineseMedicineDetail.Add(ChineseMedicine);

            ChineseMedicine = new ChineseMedicine();
            ChineseMedicine.ID = "003";
            ChineseMedicine.Count = "300";
            ChineseMedicine.Usage = "2用法3";
            ChineseMedicine.DrugName = "2名称3";
            ChineseMedicine.Unit = "g";
            clinicChinesePrescription.ChineseMedicineDetail.Add(ChineseMedicine);

            ChineseMedicine = new ChineseMedicine();
            ChineseMedicine.ID = "004";
            ChineseMedicine.Count = "104";
            ChineseMedicine.Usage = "2用法4";
            ChineseMedicine.DrugName = "2名称4";
            ChineseMedicine.Unit = "g";
            clinicChinesePrescription.ChineseMedicineDetail.Add(ChineseMedicine);
            lid.Add(clinicChinesePrescription);

            return lid;
        }

        /// <summary>
        /// Builds a sample follow-up visit. InTurnVisit defaults to 2, and callers override it for
        /// the next visit. The long texts describe what each section should hold, giving the layout
        /// realistic lengths to wrap.
        /// </summary>
        private static ClinicAppointmentOnly ToClinicAppointmentOnlyTest()
        {
            return new ClinicAppointmentOnly()
            {
                InTurnVisit = 2,
                Subject = "内科",
                VisitDate = DateTime.Parse("2012-10-10 10:10"),
                ChiefComplaint = "用简炼的文字，记录病人自觉最痛苦的一个或几个症状，及其部位、性质、特点、时间等。",
                PresentIllnessHistory = "详细记录本次发病的时间、诱因、主要临床表现，伴有的其他症状，治疗经过及实验室检查结果等。",
                PastHistory = "记录以往患病情况。",
                PersonalHistory = "记录出生地及长期居留地，生活习惯及有无烟、酒、药物等嗜好，职业与工作条件及有无工业毒物、粉尘、放射性物质接触史，有无冶游史。",
                FamillyHistory = "父母、兄弟、姐妹健康状况，有无与患者类似疾病，有无家族遗传倾向的疾病。",
                MenorrheaChildbearingHistory = "婚姻状况、结婚年龄、配偶健康状况、有无子女等。女性患者记录初潮年龄、行经期天数 、间隔天数、末次月经时间（或闭经年龄），月经量、痛经及生育等情况。",
                PhysicalExamination = "内容包括体温、脉搏、呼吸、血压，一般情况，皮肤、粘膜，全身浅表淋巴结，头部及其器官，颈部，胸部（胸廓、肺部、心脏、血管），腹部（肝、脾等），直肠肛门，外生殖器，脊柱，四肢，神经系统等。",
                LaboratoryFindings = "本次疾病相关的主要检查及其结果。应分类按检查时间顺序记录检查结果，如系在其他医疗机构所作检查，应当写明该机构名称及检查号.",
                ClinicalDiagnosis = "医师根据患者情况，综合分析所作出的诊断。",
                Doctor = "医师签名",
                TherapeuticObservations = "治疗及处理建议",
                Explain = "复诊相关病历备注说明",
                MRPicture = Tool.ToBitmapByte(NormeTra.RHPS.Properties.Resources.RHCPS)
            };
        }

        /// <summary>
        /// Holds the same content as the follow-up sample minus the visit number, with its own
        /// remark text. Both samples turn the RHCPS resource into bytes through Tool.ToBitmapByte
        /// for the picture field.
        /// </summary>
        private static ClinicInitialVisit ToClinicInitialVisitTest()
        {
            return new ClinicInitialVisit()
            {
                Subject = "内科",
                VisitDate = DateTime.Parse("2012-10-10 10:10"),
                ChiefComplaint = "用简炼的文字，记录病人自觉最痛苦的一个或几个症状，及其部位、性质、特点、时间等。",
                PresentIllnessHistory = "详细记录本次发病的时间、诱因、主要临床表现，伴有的其他症状，治疗经过及实验室检查结果等。",
                PastHistory = "记录以往患病情况。",
                PersonalHistory = "记录出生地及长期居留地，生活习惯及有无烟、酒、药物等嗜好，职业与工作条件及有无工业毒物、粉尘、放射性物质接触史，有无冶游史。",
                FamillyHistory = "父母、兄弟、姐妹健康状况，有无与患者类似疾病，有无家族遗传倾向的疾病。",
                MenorrheaChildbearingHistory = "婚姻状况、结婚年龄、配偶健康状况、有无子女等。女性患者记录初潮年龄、行经期天数 、间隔天数、末次月经时间（或闭经年龄），月经量、痛经及生育等情况。",
                PhysicalExamination = "内容包括体温、脉搏、呼吸、血压，一般情况，皮肤、粘膜，全身浅表淋巴结，头部及其器官，颈部，胸部（胸廓、肺部、心脏、血管），腹部（肝、脾等），直肠肛门，外生殖器，脊柱，四肢，神经系统等。",
                LaboratoryFindings = "本次疾病相关的主要检查及其结果。应分类按检查时间顺序记录检查结果，如系在其他医疗机构所作检查，应当写明该机构名称及检查号.",
                ClinicalDiagnosis = "医师根据患者情况，综合分析所作出的诊断。",
                Doctor = "医师签名",
                TherapeuticObservations = "治疗及处理建议",
                Explain = "初诊相关病历备注说明",
                MRPicture = Tool.ToBitmapByte(NormeTra.RHPS.Properties.Resources.RHCPS)
            };
        }
        #endregion

        /// <summary>
        /// Reloads the file list on each opening, so templates saved from the designer appear
        /// without reopening the dialog. With DisplayMember set to Name, the combo's Text is each
        /// item's Name, which the OK and edit handlers append to the template path.
        /// </summary>
        private void cboPrescriptionReport_DropDown(object sender, EventArgs e)
        {
            cboPrescriptionReport.Items.Clear();
            cboPrescriptionReport.Items.AddRange(Tool.GetFiles(Application.StartupPath + REPORT_DIR));
            cboPrescriptionReport.DisplayMember = "Name";
        }

        /// <summary>
        /// Opens an existing template in the designer with the same sample data and parameter as
        /// the create button. Like OK, it needs a selected name whose file still exists.
        /// </summary>
        private void btnEditReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(cboPrescriptionReport.Text))
                {
                    err.SetError(cboPrescriptionReport, "请选择需要修改的打印摸版！");
                    return;
                }
                string filepath = REPORT_DIR;
                if (!File.Exists(Application.StartupPath + filepath + cboPrescriptionReport.Text))
                {
                    err.SetError(cboPrescriptionReport, "选择的打印摸版文件已不存在！");
                    return;
                }
                FastReport.Report _rpt = new FastReport.Report();
                try
                {

                _rpt.DoublePass = true;
                // The data and the Organ parameter are set after Load, since loading a file
                // replaces the report's contents.
                _rpt.Load(Application.StartupPath + filepath + cboPrescriptionReport.Text);

                #region 报表设计增加课换功能
                FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2010Silver;                              
                // Registers an array of the sample histories under ClinicHistory, the same name
                // the create button uses, so templates made there bind here.
                _rpt.RegisterData(ToTestData().ToArray(), "ClinicHistory");
                _rpt.SetParameterValue("Organ", SysConfig.Organ);

                // Blocks until the designer closes, and edits are saved from inside it. The report
                // is disposed only after the designer has closed.
                _rpt.Design();
                #endregion
                }
                finally
                {
                    _rpt.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
