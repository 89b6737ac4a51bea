using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.Ctrl
{
	public class ItemPrescriptionView : UserControl
	{
		private System.Windows.Forms.TextBox txtTelephone;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Button btnDelete;

		private System.Windows.Forms.ComboBox cboNation;
		private System.Windows.Forms.Label lblCost;
		private NumberTextBox txtWeight;
		private NumberTextBox txtAge;

		private System.Windows.Forms.TextBox txtSendDruggist;
		private System.Windows.Forms.TextBox txtCheckDruggist;
		private System.Windows.Forms.TextBox txtExamineDoctor;
		private System.Windows.Forms.TextBox txtAllocationDruggist;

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
		private System.Windows.Forms.GroupBox gpbFoot;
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
		public Label lblMdcChsCodeMsg;

		public System.Windows.Forms.Button btnAdd;

		public Label lblID;

		public Label lblMR;
		public TextBox txtSum;
		private Label lblPatientID;
		public static string PayWay = "";
		private InjectionGroupList injectionGroupList1;
		public Button btnClear;
		private Label label15;
		private EffectiveDate effectiveDate;
		public PagePrescription pagePrescription1;
		public TextBox txtPrescriptionDoctor;
		public ComboBox cboPayType;

		private System.ComponentModel.IContainer components = null;

		public ModeState MdcGroupModeState
		{
			get
			{
				return injectionGroupList1.GroupModeState;
			}
		}

		public string InjectionGroupCharType
		{
			get
			{
				return injectionGroupList1.GroupCharType;
			}
			set
			{
				injectionGroupList1.GroupCharType = value;
			}
		}

		public event MdcPrescriptionRowEnter PrescriptionRowEnter;
		public delegate void MdcPrescriptionRowEnter(object sender, EventArgs e);

		public event GroupEventHandler GroupEntering;
		public delegate void GroupEventHandler(object sender, EventArgs e);

		public event MdcAddPrescriptionHandler PrescriptionAdd;
		public delegate void MdcAddPrescriptionHandler(object sender, EventArgs e);

		public event OpenPageHandler OpenedPage;
		public delegate void OpenPageHandler(string id);

		public bool IsSameData()
		{
			if (txtName.Text == UserLogin.CurrentPatient.PatientName && 
				UserLogin.CurrentPatient.VisitDate.IndexOf(dtpPrescriptionDate.Value.ToString("yyyy-MM-dd")) > -1)
				return true;
			else
				return false;
		}

		public int GetWidth()
		{
			return cboPrescriptionType.Left + cboPrescriptionType.Width + 10;
		}

		public int GetHeight()
		{
			return txtPrescriptionDoctor.Location.Y + txtCheckDruggist.Height * 4 + 10;
		}

		public void FocusMdc()
		{
			Application.DoEvents();
		}

		public int PageOpen()
		{
			return pagePrescription1.Open();
		}

		public int MdcAmount = 3;
		FormulaeMdcDetailBLL formulaeMdcDetailBLL = new FormulaeMdcDetailBLL();

		public ModeState MdcPrescriptionModeState = ModeState.Edit;
		NormeTra.RHPS.Facade.MainFCD mainFCD = new NormeTra.RHPS.Facade.MainFCD();

		private NormeTra.RHPS.BLL.GPrescriptionInfoBLL gPrescriptionInfoBLL = new NormeTra.RHPS.BLL.GPrescriptionInfoBLL();
		private NormeTra.RHPS.BLL.PrescriptionInfoBLL prescriptionInfoBLL = new NormeTra.RHPS.BLL.PrescriptionInfoBLL();

		private NormeTra.RHPS.BLL.GPatientInfoBLL gPatientInfoBLL = new NormeTra.RHPS.BLL.GPatientInfoBLL();
		private NormeTra.RHPS.BLL.PatientInfoBLL patientInfoBLL = new NormeTra.RHPS.BLL.PatientInfoBLL();
		private NormeTra.RHPS.BLL.MdcRoomBLL mdcRoomBLL = new NormeTra.RHPS.BLL.MdcRoomBLL();

		private NormeTra.RHPS.BLL.BaseInfoBLL baseInfoBLL = new NormeTra.RHPS.BLL.BaseInfoBLL();

		public bool IsMedicalRecord_PRO = false;
		public string PrescriptionDoctor_PRO = "";
		public string SubjectType_PRO = "";
		public string MoubleMdc_PRO = "";
		public string MoubleInjection_PRO = "";
		public string CurrentMoubleMdc = "";
		public string CurrentMoubleInjection = "";
		public int EffectDay = 3;

		private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";
		private const string NO_RELATION = "未与库房药品关联，或库房没有该药品！";

		public ItemPrescriptionView()
		{
			InitializeComponent();
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}

		public TextBox cboSubject;

		public ComboxChsCode txtClinicalDiagnosis;

		void Mdc_Validated(object sender, EventArgs e)
		{
			if (Config.IsConnectBRIMETEC)
			{
				SumInjectionGroup();
			}
		}

		public void AddRowData(string barCode)
		{
			if (MdcPrescriptionModeState == ModeState.View) return;
			if (!this.Enabled)
			{
				return; //集团线不能编辑处方
			}

			txtSum.Text = "0.00";
			lblCost.Text = "0.00";
			bool isFull = false;

			if (Config.IsConnectBRIMETEC)
			{
				if (isFull)
				{
					MessageBox.Show("单处方药品数量已满，要添加完整，需另开处方。", "提示", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}

				SumInjectionGroup();
			}
		}

		public void ShowFormuleaData(TreeNode node)
		{
			if (node == null)
				return;

			if (MdcPrescriptionModeState == ModeState.View) return;
			if (!this.Enabled)
			{
				return; //集团线不能编辑处方
			}

			if (node.Name.IndexOf("FJ") == -1) return;
			string id = node.Tag as string;

			int a_formulaeid = 0;
			if (!String.IsNullOrEmpty(id))
			{
				a_formulaeid = int.Parse(id);
			}

			txtSum.Text = "0.00";
			lblCost.Text = "0.00";
			DataTable a_source = formulaeMdcDetailBLL.GetFormulaeMdcDetail(a_formulaeid);

			if (Config.IsConnectBRIMETEC)
			{
				SumInjectionGroup();
			}
		}


		#region 处方更新
		public void Save(Prescription prescrip)
		{
			Save(prescrip, "");
		}

		public void InitLoad()
		{
			DataTable mz = baseInfoBLL.GetBaseInfos('C', "MZ");

			string[] nations = Tool.ToDataTableArrary(mz, "Name");
			cboNation.Items.Clear();
			cboNation.Items.Add("汉族");
			cboNation.Items.AddRange(nations);
		}

		public void Init()
		{
			if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0) //HisComputers
			{
				if (!IsMedicalRecord_PRO) //非门诊站点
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

			DataTable mz = baseInfoBLL.GetBaseInfos('C', "MZ");

			string[] nations = Tool.ToDataTableArrary(mz, "Name");
			cboNation.Items.Clear();
			cboNation.Items.Add("汉族");
			cboNation.Items.AddRange(nations);

			pagePrescription1.IsMedicalRecord = IsMedicalRecord_PRO;
			pagePrescription1.OpenPage += new PagePrescription.OpenPageHandler(PagePrescription_OpenPage);
		}

		public void RefreshNode(TreeNode sujectRoot)
		{
		}

		void PagePrescription_OpenPage(string id)
		{
			OpenPrescription(id);
			if (OpenedPage != null)
			{
				OpenedPage(id);
			}
		}

		public int SaveInjection()
		{
			int result = injectionGroupList1.Save();
			return result;
		}

		public void Save_BRIMETEC(Prescription prescrip, out string patientID)
		{
			patientID = "";
			GPatientInfoBLL g_pbll = new GPatientInfoBLL();
			PatientInfoG item = ToPrescriptionPatientInfoG(prescrip);
			PrescriptionInfoG item_p = ToPrescriptionPrescriptionInfoG(prescrip);

			GPrescriptionInfoBLL g_pibll = new GPrescriptionInfoBLL();
			GPrescriptionMedicineBLL g_pmbll = new GPrescriptionMedicineBLL();

			if (lblPatientID.Text.Equals("0") | String.IsNullOrEmpty(lblPatientID.Text))
			{
				if (!String.IsNullOrEmpty(item.PersonID))
				{
					DataTable dt_p = g_pbll.GetPatientInfoByPID(item.PersonID);
					if (dt_p.Rows.Count > 0)
					{
						if (dt_p.Rows[0]["Name"].ToString() == item.Name)
						{
							item.ID = lblPatientID.Text = patientID = dt_p.Rows[0]["ID"].ToString();
						}
					}
				}
			}

			if (lblPatientID.Text.Equals("0") | String.IsNullOrEmpty(lblPatientID.Text))
			{
				string newID = DateTime.Now.ToString("yyMMdd") + "0";
				if (UserLogin.MdcUserID > -1)
					newID += UserLogin.MdcUserID.ToString("00");
				else
				{
					newID += "00";
				}

				PatientInfoBLL p_pbll = new PatientInfoBLL();
				string s = p_pbll.GetNewID(newID);
				if (g_pbll.IsExistID(s))
				{
					s = g_pbll.GetNewID(newID);
				}

				item.ID = patientID = s;
				item_p.PatientID = item.ID;
				g_pbll.Insert(item);
			}
			else
			{
				item.ID = patientID = lblPatientID.Text;
				item_p.PatientID = item.ID; ;
				if (g_pbll.IsExistID(patientID))
				{
					g_pbll.Update(item);
				}
				else
				{
					g_pbll.Insert(item);
				}
			}

			if (g_pibll.GetPrescriptionInfoByID(item_p.ID).Rows.Count > 0)
			{
				g_pibll.Update(item_p);
				g_pmbll.Delete(item_p.ID);
			}
			else
			{
				g_pibll.Insert(item_p);
			}

			foreach (Medicine bc in prescrip.MedicineDetail)
			{
				bc.RelationID = bc.ID;
				bc.ID = item_p.ID;
				int row = g_pmbll.Insert(bc);
				if (row < 1)
				{
					System.Threading.Thread.Sleep(100);
					if (g_pmbll.Insert(bc) < 1)
					{
						throw new Exception("处方药品保存失败！");
					}
				}
			}
		}

		public void Save(Prescription prescrip, string patientID)
		{
			PatientInfo item = ToPrescriptionPatientInfo(prescrip);
			PrescriptionInfo item_p = ToPrescriptionPrescriptionInfo(prescrip);
			CurrentMoubleMdc = item_p.PrescriptionType;
			CurrentMoubleInjection = item_p.InjectionType;
			UserLogin.CurrentPatient.VisitDate = item_p.PrescriptionDate.ToString("yyyy-MM-dd");
			if (lblPatientID.Text.Equals("0") | String.IsNullOrEmpty(lblPatientID.Text))
			{
				if (String.IsNullOrEmpty(patientID) || patientID == "0")
				{
					string newID = DateTime.Now.ToString("yyMMdd") + "0";
					if (UserLogin.MdcUserID > -1)
						newID += UserLogin.MdcUserID.ToString("00");
					else
					{
						newID += "00";
					}
					item.ID = patientInfoBLL.GetNewID(newID);
				}
				else
				{
					item.ID = patientID;
				}


				item_p.PatientID = item.ID;
				patientInfoBLL.Insert(item);
			}
			else
			{
				item.ID = lblPatientID.Text;
				if (patientInfoBLL.IsExistPatientInfo(item.ID))
				{
					item_p.PatientID = item.ID;
					patientInfoBLL.Update(item);
				}
				else
				{
					item_p.PatientID = item.ID;
					patientInfoBLL.Insert(item);
				}
			}

			if (prescriptionInfoBLL.GetPrescriptionInfoByID(item_p.ID).Rows.Count > 0)
			{
				prescriptionInfoBLL.Update(item_p);
			}
			else
			{
				prescriptionInfoBLL.Insert(item_p);
			}

			injectionGroupList1.InjectionID = item_p.ID;
			SaveInjection();

			if (!IsMedicalRecord_PRO)
			{
				UserLogin.CurrentPatient.PatientName = item.Name;
				UserLogin.CurrentPatient.PaientID = item.ID;
				UserLogin.CurrentPatient.VisitDate = item_p.PrescriptionDate.ToString("yyyy-MM-dd");
			}

			pagePrescription1.Open();
			btnAdd.Tag = null;
		}

		public PrescriptionInfoG ToPrescriptionPrescriptionInfoG(Prescription prescription)
		{
			PrescriptionInfoG result = new PrescriptionInfoG();
			result.AllocateDruggist = prescription.AllocateDruggist;
			result.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
			result.DruggistSender = prescription.DruggistSender;
			result.FeesType = prescription.FeesType;
			result.Formal = prescription.Formal;
			result.MedicalRecordID = prescription.MedicalRecordID;
			result.PrescribingDoctor = prescription.PrescribingDoctor;
			result.PrescriptionDate = dtpPrescriptionDate.Value;
			result.Cost = prescription.Cost;
			result.PrescriptionType = CurrentMoubleMdc;
			result.Remark = prescription.Remarks;
			result.ReviewDoctor = prescription.ReviewDoctor;
			result.ReviewDruggist = prescription.ReviewDruggist;
			result.SubjectType = prescription.SubjectType;
			result.ID = lblID.Text;
			result.IsPrescribe = false;

			result.MID = UserLogin.CurrentPatient.MedicalRecordID;
			result.RecordType = Int32.Parse(UserLogin.CurrentPatient.MedicalType);

			result.EffectiveCode = effectiveDate.GetDate();
			return result;
		}

		public PrescriptionInfo ToPrescriptionPrescriptionInfo(Prescription prescription)
		{
			PrescriptionInfo result = new PrescriptionInfo();
			result.AllocateDruggist = prescription.AllocateDruggist;
			result.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
			result.DruggistSender = prescription.DruggistSender;
			result.FeesType = prescription.FeesType;
			result.Formal = prescription.Formal;
			result.MedicalRecordID = prescription.MedicalRecordID;
			result.PrescribingDoctor = prescription.PrescribingDoctor;
			result.PrescriptionDate = Convert.ToDateTime(prescription.PrescriptionDate);
			result.PrescriptionType = cboPrescriptionType.Text;
			if (Config.IsConnectBRIMETEC)
			{
				result.IsPrescribe = !BRIMETEC_DB.IsUserUpdate;
			}
			result.PrescriptionType = CurrentMoubleMdc;
			result.InjectionType = cboPrescriptionType.Text;
			result.Cost = prescription.Cost;
			result.Remark = prescription.Remarks;
			result.ReviewDoctor = prescription.ReviewDoctor;
			result.ReviewDruggist = prescription.ReviewDruggist;
			result.SubjectType = prescription.SubjectType;
			result.ID = lblID.Text;

			result.EffectiveCode = effectiveDate.GetDate();
			if (IsMedicalRecord_PRO)
			{
				result.RecordType = Int32.Parse(UserLogin.CurrentPatient.MedicalType);
				result.MID = UserLogin.CurrentPatient.MedicalRecordID;
			}
			else
			{
				result.RecordType = 0;
				result.MID = UserLogin.CurrentPatient.PaientID;
			}
			return result;
		}

		public PatientInfoG ToPrescriptionPatientInfoG(Prescription prescription)
		{
			PatientInfoG item = new PatientInfoG();
			item.Address = prescription.Address;
			if (String.IsNullOrEmpty(txtAge.Text))
			{
				item.Age = 0;
			}
			else
			{
				item.Age = Single.Parse(txtAge.Text);
			}
			item.AgeUnit = cboAgeUnit.Text;
			item.LoginDate = DateTime.Now.Date;
			item.Name = prescription.Name;
			item.PersonID = prescription.PersonID;
			item.HealthyID = prescription.HealthyID;
			item.Nation = prescription.Nation;
			item.Sex = false;
			item.Telephone = prescription.Telephone;
			item.ChsCode = Common.Tool.ToChsCode(prescription.Name);

			if (prescription.Sex.Equals("男"))
				item.Sex = true;

			if (String.IsNullOrEmpty(prescription.Weight))
				item.Weight = 0;
			else
				item.Weight = Single.Parse(prescription.Weight);


			item.State = 11;
			return item;
		}
		public PatientInfo ToPrescriptionPatientInfo(Prescription prescription)
		{
			PatientInfo item = new PatientInfo();
			item.Address = prescription.Address;
			if (String.IsNullOrEmpty(txtAge.Text))
			{
				item.Age = 0;
			}
			else
			{
				item.Age = Single.Parse(txtAge.Text);
			}
			item.AgeUnit = cboAgeUnit.Text;
			item.LoginDate = DateTime.Now.Date;
			item.Name = prescription.Name;
			item.Nation = prescription.Nation;
			item.PersonID = prescription.PersonID;
			item.HealthyID = prescription.HealthyID;
			item.Sex = false;
			item.Telephone = prescription.Telephone;

			if (prescription.Sex.Equals("男"))
				item.Sex = true;

			if (String.IsNullOrEmpty(prescription.Weight))
				item.Weight = 0;
			else
				item.Weight = Single.Parse(prescription.Weight);

			return item;
		}

		public Prescription ToUIPrescription()
		{
			Prescription result = new Prescription();
			result.Address = txtAddress.Text;
			result.Age = txtAge.Text + cboAgeUnit.Text;
			result.AllocateDruggist = txtAllocationDruggist.Text;
			result.ClinicalDiagnosis = txtClinicalDiagnosis.Text;
			result.DruggistSender = txtSendDruggist.Text;
			result.FeesType = cboPayType.Text;
			result.Formal = txtSum.Text;
			result.HealthyID = txtHealthyID.Text;
			result.MedicalRecordID = txtPatientNo.Text;
			result.Name = txtName.Text;
			result.Nation = cboNation.Text;
			result.PersonID = txtPersonNo.Text;
			result.PrescribingDoctor = txtPrescriptionDoctor.Text;
			result.PrescriptionDate = dtpPrescriptionDate.Value.ToString("yyyy年MM月dd日");
			result.PrescriptionID = lblID.Text;
			result.ReviewDoctor = txtExamineDoctor.Text;
			result.ReviewDruggist = txtCheckDruggist.Text;
			result.Sex = cboSex.Text;
			result.SubjectType = cboSubject.Text;
			result.Weight = txtWeight.Text;
			result.Telephone = txtTelephone.Text;
			result.Remarks = "";
			if (UserLogin.IsVisitFingerQRPrint)
			{
				if (UserLogin.CurrentPatient.PaientID != "0" && !string.IsNullOrEmpty(UserLogin.CurrentPatient.PaientID))
				{
					result.VisitFingerQRCode = NormeTra.RHPS.Common.ConstTool.MIRIVEXUrl + UserLogin.GetVisitFingerQRCode(effectiveDate.Value);
				}
			}
			if (result.MedicineDetail.Count == 0)
			{
				result.InjectionList = injectionGroupList1.ToGroupItemInjectionList();
			}
			Application.DoEvents();
			return result;
		}

		public List<Medicine> ToUIMedicineList()
		{
			List<Medicine> list = new List<Medicine>();
			return list;
		}
		#endregion

		#region 模式切换
		public void ModeViewMdc()
		{
			this.BackColor = System.Drawing.Color.White;
			btnAdd.Enabled = true;
			btnDelete.Enabled = false;
			btnClear.Visible = false;
			lblMdcChsCodeMsg.Visible = false;
			txtMdcChsCode.Visible = false;
			cboMdcChsCode.Visible = false;
			effectiveDate.ModeView();
			txtAddress.ReadOnly = true;
			txtAge.ReadOnly = true;
			cboAgeUnit.Enabled = false;
			txtAllocationDruggist.ReadOnly = true;
			txtClinicalDiagnosis.Enabled = false;
			txtSendDruggist.ReadOnly = true;
			cboPayType.Enabled = false;
			txtSum.ReadOnly = true;
			txtHealthyID.ReadOnly = true;
			txtPatientNo.ReadOnly = true;
			txtTelephone.ReadOnly = true;
			txtName.ReadOnly = true;
			txtPersonNo.ReadOnly = true;
			txtPrescriptionDoctor.ReadOnly = true;
			dtpPrescriptionDate.Enabled = false;
			txtExamineDoctor.ReadOnly = true;
			txtCheckDruggist.ReadOnly = true;
			cboSex.Enabled = false;
			cboSubject.ReadOnly = true;
			txtWeight.ReadOnly = true;
			cboPrescriptionType.Enabled = false;
			cboNation.Enabled = false;

			txtTelephone.BackColor = this.BackColor;
			txtAddress.BackColor = this.BackColor;
			txtAge.BackColor = this.BackColor;
			cboAgeUnit.BackColor = this.BackColor;
			txtAllocationDruggist.BackColor = this.BackColor;
			txtClinicalDiagnosis.BackColor = this.BackColor;
			txtSendDruggist.BackColor = this.BackColor;
			cboPayType.BackColor = this.BackColor;
			txtSum.BackColor = this.BackColor;
			txtHealthyID.BackColor = this.BackColor;
			txtPatientNo.BackColor = this.BackColor;
			txtName.BackColor = this.BackColor;
			txtPersonNo.BackColor = this.BackColor;
			txtPrescriptionDoctor.BackColor = this.BackColor;
			dtpPrescriptionDate.BackColor = this.BackColor;
			txtExamineDoctor.BackColor = this.BackColor;
			txtCheckDruggist.BackColor = this.BackColor;
			cboSex.BackColor = this.BackColor;
			cboSubject.BackColor = this.BackColor;
			txtWeight.BackColor = this.BackColor;
			cboPrescriptionType.BackColor = this.BackColor;

			txtTelephone.BorderStyle = BorderStyle.None;
			txtAddress.BorderStyle = BorderStyle.None;
			txtAge.BorderStyle = BorderStyle.None;
			txtAllocationDruggist.BorderStyle = BorderStyle.None;
			txtSendDruggist.BorderStyle = BorderStyle.None;
			cboSubject.BorderStyle = BorderStyle.None;
			txtSum.BorderStyle = BorderStyle.None;
			txtHealthyID.BorderStyle = BorderStyle.None;
			txtPatientNo.BorderStyle = BorderStyle.None;
			txtName.BorderStyle = BorderStyle.None;
			txtPersonNo.BorderStyle = BorderStyle.None;
			txtPrescriptionDoctor.BorderStyle = BorderStyle.None;
			txtExamineDoctor.BorderStyle = BorderStyle.None;
			txtCheckDruggist.BorderStyle = BorderStyle.None;
			txtWeight.BorderStyle = BorderStyle.None;

			lblINChs.Visible = false;
			lblCaptionName.Visible = false;
			lblCaptionStandards.Visible = false;
			lblCaptionCount.Visible = false;
			lblCaptionUse.Visible = false;

			injectionGroupList1.ModeView();

			MdcPrescriptionModeState = ModeState.View;
		}

		public void ModeEditMdc()
		{
			lblMdcChsCodeMsg.Visible = false;
			txtMdcChsCode.Visible = false;
			cboMdcChsCode.Visible = false;

			btnClear.Visible = true;

			if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0) //HisComputers
			{
				if (!IsMedicalRecord_PRO) //如果不是门诊模块
				{
					lblMdcChsCodeMsg.Visible = true;
					txtMdcChsCode.Visible = true;
					cboMdcChsCode.Visible = true;
				}
			}

			btnAdd.Enabled = true;
			btnDelete.Enabled = true;

			txtAddress.ReadOnly = false;
			txtAge.ReadOnly = false;
			cboAgeUnit.Enabled = true;
			txtAllocationDruggist.ReadOnly = false;
			txtClinicalDiagnosis.Enabled = true;
			txtSendDruggist.ReadOnly = false;
			cboPayType.Enabled = true;
			txtSum.ReadOnly = false;
			txtHealthyID.ReadOnly = false;
			txtPatientNo.ReadOnly = false;
			txtName.ReadOnly = false;
			txtPersonNo.ReadOnly = false;
			txtPrescriptionDoctor.ReadOnly = false;
			dtpPrescriptionDate.Enabled = true;
			txtExamineDoctor.ReadOnly = false;
			txtCheckDruggist.ReadOnly = false;
			cboSex.Enabled = true;
			cboSubject.ReadOnly = true;
			cboNation.Enabled = true;
			txtWeight.ReadOnly = false;
			cboPrescriptionType.Enabled = true;
			txtTelephone.ReadOnly = false;
			effectiveDate.ModeEdit();

			txtAddress.BackColor = Color.White;
			txtAge.BackColor = Color.White;
			cboAgeUnit.BackColor = Color.White;
			txtAllocationDruggist.BackColor = Color.White;
			txtClinicalDiagnosis.BackColor = Color.White;
			txtSendDruggist.BackColor = Color.White;
			cboPayType.BackColor = Color.White;
			txtSum.BackColor = Color.White;
			txtHealthyID.BackColor = Color.White;
			txtPatientNo.BackColor = Color.White;
			txtName.BackColor = Color.White;
			txtPersonNo.BackColor = Color.White;
			txtPrescriptionDoctor.BackColor = Color.White;
			dtpPrescriptionDate.BackColor = Color.White;
			txtExamineDoctor.BackColor = Color.White;
			txtCheckDruggist.BackColor = Color.White;
			cboSex.BackColor = Color.White;
			cboSubject.BackColor = Color.White;
			txtWeight.BackColor = Color.White;
			cboPrescriptionType.BackColor = Color.White;
			txtTelephone.BackColor = Color.White;

			txtTelephone.BorderStyle = BorderStyle.FixedSingle;
			txtAddress.BorderStyle = BorderStyle.FixedSingle;
			txtAge.BorderStyle = BorderStyle.FixedSingle;
			txtAllocationDruggist.BorderStyle = BorderStyle.FixedSingle;
			txtSendDruggist.BorderStyle = BorderStyle.FixedSingle;
			txtSum.BorderStyle = BorderStyle.FixedSingle;
			txtHealthyID.BorderStyle = BorderStyle.FixedSingle;
			txtPatientNo.BorderStyle = BorderStyle.FixedSingle;
			txtName.BorderStyle = BorderStyle.FixedSingle;
			txtPersonNo.BorderStyle = BorderStyle.FixedSingle;
			txtPrescriptionDoctor.BorderStyle = BorderStyle.FixedSingle;
			txtExamineDoctor.BorderStyle = BorderStyle.FixedSingle;
			txtCheckDruggist.BorderStyle = BorderStyle.FixedSingle;
			txtWeight.BorderStyle = BorderStyle.FixedSingle;

			lblINChs.Visible = true;
			lblCaptionName.Visible = true;
			lblCaptionStandards.Visible = true;
			lblCaptionCount.Visible = true;
			lblCaptionUse.Visible = true;

			injectionGroupList1.ModeEdit();

			MdcPrescriptionModeState = ModeState.Edit;
		}

		public Consumption ToConsumption(Prescription prescription)
		{
			Consumption item = new Consumption();
			item.ID = prescription.PrescriptionID;
			item.Amount = Convert.ToInt16(prescription.PackCount);
			item.Cost = prescription.Cost;
			item.PayDate = DateTime.Now.Date;
			item.RealPay = Single.Parse(prescription.Formal);
			item.Worker = UserLogin.MdcUserName;
			item.IsPrescribe = false;
			return item;
		}
		#endregion

		string GetItemNewID()
		{
			string id = "MR" + DateTime.Now.ToString("yyMMdd") + "0";
			if (UserLogin.MdcUserID > -1)
				id += UserLogin.MdcUserID.ToString("00");
			else
			{
				id += "00";
			}
			if (Config.IsConnectBRIMETEC)
			{
				string gid = id + "00001";
				if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
				{
					gid = gPrescriptionInfoBLL.GetNewID(id);
				}
				string mid = prescriptionInfoBLL.GetNewID(id);

				if (Int32.Parse(gid.Substring(gid.Length - 4, 4)) > Int32.Parse(mid.Substring(mid.Length - 4, 4)))
					return gid;
				else
					return mid;
			}
			else
			{
				return prescriptionInfoBLL.GetNewID(id);
			}
		}

		public void OpenPrescription(string id)
		{
			cboSubject.Text = UserLogin.DoctorSubjectStudio;
			cboPrescriptionType.SelectedIndex = 0;

			string injectionType = "";

			bool isPrescribe = false;
			if (String.IsNullOrEmpty(id))
			{
				isPrescribe = true;
			}
			if (String.IsNullOrEmpty(id))
			{
				lblPatientID.Text = UserLogin.CurrentPatient.PaientID;
				lblID.Text = GetItemNewID();
				txtClinicalDiagnosis.Items.Clear();
				txtClinicalDiagnosis.Text = "";
				CurrentMoubleInjection = MoubleInjection_PRO;
				CurrentMoubleMdc = MoubleMdc_PRO;
			}

			DataRow dr = null;
			dtpPrescriptionDate.Value = DateTime.Now.Date;
			DataTable p = new DataTable();
			if (UserLogin.CurrentPatient.IsServer)
			{
				p = gPrescriptionInfoBLL.GetPrescriptionInfoByID(id);
			}
			else
			{
				p = prescriptionInfoBLL.GetPrescriptionInfoByID(id);
			}

			txtPatientNo.Text = "";
			if (p.Rows.Count > 0)
			{
				dr = p.Rows[0];
				txtAllocationDruggist.Text = dr["AllocateDruggist"].ToString();
				if (!String.IsNullOrEmpty(dr["ClinicalDiagnosis"].ToString()))
				{
					txtClinicalDiagnosis.Items.Clear();
					txtClinicalDiagnosis.Items.Add(dr["ClinicalDiagnosis"].ToString());
					if (txtClinicalDiagnosis.Text != dr["ClinicalDiagnosis"].ToString())
					{
						txtClinicalDiagnosis.Text = dr["ClinicalDiagnosis"].ToString();
					}
					txtClinicalDiagnosis.Height = 20;
				}
				else
				{
					txtClinicalDiagnosis.Text = "";
				}
				txtSendDruggist.Text = dr["DruggistSender"].ToString();
				if (dr["IsPrescribe"] != null && dr["IsPrescribe"] != DBNull.Value)
				{
					isPrescribe = !Boolean.Parse(dr["IsPrescribe"].ToString());
				}
				cboPayType.Text = PrescriptionInfo.GetFeesType(dr["FeesType"].ToString());
				txtSum.Text = dr["Formal"].ToString();
				txtPatientNo.Text = dr["MedicalRecordID"].ToString();
				txtPrescriptionDoctor.Text = dr["PrescribingDoctor"].ToString();
				dtpPrescriptionDate.Value = Convert.ToDateTime(dr["PrescriptionDate"]);
				txtExamineDoctor.Text = dr["ReviewDoctor"].ToString();
				txtCheckDruggist.Text = dr["ReviewDruggist"].ToString();
				cboPrescriptionType.Text = dr["InjectionType"].ToString();
				cboSubject.Text = dr["SubjectType"].ToString();
				effectiveDate.SetDate(dr["EffectiveCode"].ToString());
				lblCost.Text = dr["Cost"].ToString();
				CurrentMoubleMdc = dr["Type"].ToString();
				injectionType = dr["InjectionType"].ToString();
				lblID.Text = id;
				lblPatientID.Text = dr["PatientID"].ToString();
			}
			else
			{
				if (Config.IsConnectBRIMETEC)
				{
					txtPrescriptionDoctor.Text = UserLogin.MdcUserName;
				}
				else
				{
					txtPrescriptionDoctor.Text = PrescriptionDoctor_PRO;
				}

				if (!String.IsNullOrEmpty(UserLogin.MIRIVEXRealName))
				{
					txtPrescriptionDoctor.Text = UserLogin.MIRIVEXRealName;
				}

			}

			if (IsMedicalRecord_PRO)
			{
				if (String.IsNullOrEmpty(txtPatientNo.Text))
				{
					txtPatientNo.Text = UserLogin.CurrentPatient.MedicalRecordID;
				}
			}

			DataTable tbl = new DataTable();

			if (UserLogin.CurrentPatient.IsServer)
			{
				tbl = gPatientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
			}
			else
			{
				tbl = patientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
			}
			if (tbl.Rows.Count > 0)
			{
				dr = tbl.Rows[0];
				txtHealthyID.Text = dr["HealthyID"].ToString();
				txtAddress.Text = dr["Address"].ToString();
				txtAge.Text = Common.Tool.GetAge(dr["Age"].ToString(), dr["PersonID"].ToString(), Convert.ToDateTime(dr["LoginDate"]), dr["AgeUnit"].ToString());
				cboAgeUnit.Text = dr["AgeUnit"].ToString();
				txtName.Text = dr["Name"].ToString();
				if (Boolean.Parse(dr["Sex"].ToString()))
				{
					cboSex.Text = "男";
				}
				else
				{
					cboSex.Text = "女";
				}
				txtPersonNo.Text = dr["PersonID"].ToString();
				txtWeight.Text = dr["Weight"].ToString();
				cboNation.Text = dr["Nation"].ToString();
				txtTelephone.Text = dr["Telephone"].ToString();
			}

			injectionGroupList1.Open(id);

			if (p.Rows.Count > 0)
			{
				UserLogin.SaveSate.Item = true;
			}
			if (Config.IsConnectBRIMETEC & Config.ConnectVer.Equals("多机版"))
			{
				if (!BRIMETEC_DB.IsUserPay)
				{
					isPrescribe = IsBRIMETECPrescribeState(UserLogin.CurrentPatient.PaientID, id);
				}
			}
			#region 模式切换初始化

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
					string ptID = UserLogin.CurrentPatient.PaientID;
					if (!BRIMETEC_DB.IsUserPay)
					{
						isPrescribe = IsBRIMETECPrescribeState(ptID, id);
						if (!BRIMETEC_DB.IsUserUpdate)
						{
							isPrescribe = true;
						}
					}

					if (isPrescribe)
					{
						ModeEditMdc();
						SumInjectionGroup();
					}
				}
				else
				{
					if (BRIMETEC_DB.IsUserPay)
					{
						if (p.Rows.Count > 0 && !isPrescribe)
						{
							ModeViewMdc();
						}
						else
						{
							ModeEditMdc();
							SumInjectionGroup();
						}
					}
				}
			}

			#endregion
		}

		public bool IsBRIMETECPrescribeState(string patientID, string presctipID)
		{
			if (String.IsNullOrEmpty(presctipID)) return true;
			GPrescriptionInfoBLL g_p_inBLL = new GPrescriptionInfoBLL();
			GPatientInfoBLL g_pinBLL = new GPatientInfoBLL();

			DataTable dt = g_pinBLL.GetPatientInfoByID(patientID);
			if (dt.Rows.Count > 0)
			{
				int intState = int.Parse(dt.Rows[0]["State"].ToString());
				if (intState <= 11)
				{
					if (UserLogin.LoginDBType.IndexOf("Computers") >= 0)
					{
						DataTable dtg_p = g_p_inBLL.GetPrescriptionInfoByID(presctipID);
						if (dtg_p.Rows.Count > 0)
						{
							if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
							{
								bool bl = Convert.ToBoolean(dtg_p.Rows[0]["IsPrescribe"]);
								return (!bl);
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
				else if (intState == 12)
				{
					DataTable dtg_p = g_p_inBLL.GetPrescriptionInfoByID(presctipID);
					if (dtg_p.Rows.Count > 0)
					{
						bool bl = Convert.ToBoolean(dtg_p.Rows[0]["IsPrescribe"]);
						return (!bl);
					}
				}

			}
			return false;
		}

		public void ShowPatientInfo(DataTable tbl)
		{
			if (tbl.Rows.Count > 0)
			{
				pagePrescription1.Visible = false;
				DataRow dr = tbl.Rows[0];
				lblPatientID.Text = dr["ID"].ToString();
				txtName.Text = dr["Name"].ToString();
				if (Convert.ToBoolean(dr["Sex"]))
				{
					cboSex.Text = "男";
				}
				else
				{
					cboSex.Text = "女";
				}
				txtAge.Text = Common.Tool.GetAge(dr["Age"].ToString(), dr["PersonID"].ToString(), Convert.ToDateTime(dr["LoginDate"]), dr["AgeUnit"].ToString());
				cboAgeUnit.Text = dr["AgeUnit"].ToString();
				txtWeight.Text = dr["Weight"].ToString();
				txtPersonNo.Text = dr["PersonID"].ToString();
				txtAddress.Text = dr["Address"].ToString();
				txtHealthyID.Text = dr["HealthyID"].ToString();
				txtTelephone.Text = dr["Telephone"].ToString();
				int State = Convert.ToInt32(dr["State"]);
				UserLogin.CurrentPatient = new PaientPass();
				UserLogin.CurrentPatient.PaientID = lblPatientID.Text;
				UserLogin.CurrentPatient.VisitDate = DateTime.Now.ToString("yyyy-MM-dd");

				if (PageOpen() > 0)
				{

				}
			}
		}

		public void ReComputer()
		{
			float mdcSum = 0;
			float tmp_countAllow = 0;
			int tmp_count = 0;

			txtSum.Text = Math.Round(Convert.ToDouble((mdcSum * tmp_count)), 2).ToString("0.00");
			txtSum.Enabled = false;
		}

		void SumInjectionGroup()
		{
			if (MdcPrescriptionModeState == ModeState.View) return;
			float mdcSum = 0;

			float mdcCostSum = 0;

			List<ClinicInjection> lst_group = injectionGroupList1.ToGroupItemInjectionList();
			for (int i = 0; i < lst_group.Count; i++)
			{
				ClinicInjection item = lst_group[i];
				if (!String.IsNullOrEmpty(item.DrugName))
				{
					mdcSum += item.MdcSum;
					mdcCostSum += item.MdcCostSum;
				}
			}

			if (lst_group.Count > 0)
			{
				txtSum.Text = Math.Round(Convert.ToDouble(mdcSum), 2).ToString("0.00");
				lblCost.Text = Math.Round(Convert.ToDouble(mdcCostSum), 2).ToString("0.00");
				txtSum.Enabled = false;
			}
			else
			{
				txtSum.Text = "0.00";
				lblCost.Text = "0.00";
			}
		}

		public void SetPerson()
		{
			if (MdcPrescriptionModeState == ModeState.View) return;
			if (!Config.ConnectVer.Equals("多机版"))
			{
				txtAllocationDruggist.Text = SysConfig.AllocationDruggist;
				txtSendDruggist.Text = SysConfig.SendDruggist;
				txtExamineDoctor.Text = SysConfig.ExamineDoctor;
				txtCheckDruggist.Text = SysConfig.CheckDruggist;
			}
			else
			{
				txtAllocationDruggist.Text = "";
				txtSendDruggist.Text = "";
				txtExamineDoctor.Text = "";
				txtCheckDruggist.Text = "";
			}
		}

		public void ClearText()
		{
			txtAddress.Text = "";
			txtAge.Text = "";
			lblPatientID.Text = "0";
			cboAgeUnit.Text = "岁";
			txtClinicalDiagnosis.Items.Clear();
			txtClinicalDiagnosis.Text = "";
			cboPrescriptionType.SelectedIndex = 0;
			cboPayType.Text = "自费";
			txtSum.Text = "0.00";
			txtHealthyID.Text = "";
			txtPatientNo.Text = "";
			txtName.Text = "";
			txtPersonNo.Text = "";
			cboNation.Text = "汉族";
			txtTelephone.Text = "";
			effectiveDate.SetDate(DateTime.Now.AddDays(EffectDay).ToString("yyMMdd"));
			pagePrescription1.Visible = false;
			if (string.IsNullOrEmpty(UserLogin.MdcUserName))
			{
				txtPrescriptionDoctor.Text = PrescriptionDoctor_PRO;
				txtPrescriptionDoctor.Enabled = true;
			}
			else
			{
				txtPrescriptionDoctor.Text = UserLogin.MdcUserName;
				txtPrescriptionDoctor.Enabled = false;
			}

			if (!String.IsNullOrEmpty(UserLogin.MIRIVEXRealName))
			{
				txtPrescriptionDoctor.Text = UserLogin.MIRIVEXRealName;
			}

			cboSex.Text = "男";
			cboSubject.Text = SubjectType_PRO;
			txtWeight.Text = "";
			cboPrescriptionType.Text = MoubleMdc_PRO;

			cboMdcChsCode.Items.Clear();
			cboMdcChsCode.Items.Add(ITEM_DEFAULT);
			SetPerson();
			ClearMedicine();
		}

		public void ClearMedicine()
		{
			effectiveDate.SetDate(DateTime.Now.AddDays(EffectDay).ToString("yyMMdd"));
			btnAdd.Tag = null;
			dtpPrescriptionDate.Value = DateTime.Now.Date;
			lblID.Text = GetItemNewID();
			if (string.IsNullOrEmpty(UserLogin.MdcUserName))
			{
				txtPrescriptionDoctor.Enabled = true;
			}
			else
			{
				txtPrescriptionDoctor.Text = UserLogin.MdcUserName;
				txtPrescriptionDoctor.Enabled = false;
			}
			if (!String.IsNullOrEmpty(UserLogin.MIRIVEXRealName))
			{
				txtPrescriptionDoctor.Text = UserLogin.MIRIVEXRealName;
				txtPrescriptionDoctor.Enabled = false;
			}
			injectionGroupList1.ClearText();
		}

		public void Resize_Injection()
		{
			injectionGroupList1.Location = new System.Drawing.Point(0, lblINChs.Location.Y + lblINChs.Height + 5);
			injectionGroupList1.Width = this.Width;
			injectionGroupList1.Height = this.gpbFoot.Location.Y - lblINChs.Location.Y - lblINChs.Height - 5;
			injectionGroupList1.ResizePnal();
		}

		public void ShowData(PrescriptionDelay prescriptionDelay)
		{
			lblPatientID.Text = UserLogin.CurrentPatient.PaientID;
			pagePrescription1.Open();
			if (!String.IsNullOrEmpty(prescriptionDelay.IsPrescriptionAdd))
			{
				if (prescriptionDelay.IsPrescriptionAdd.IndexOf("true") > -1)
				{
					ClearMedicine();
					ModeEditMdc();
				}
			}

			lblPatientID.Text = UserLogin.CurrentPatient.PaientID;
			cboPayType.Text = prescriptionDelay.Prescription.FeesType;
			txtHealthyID.Text = prescriptionDelay.Patient.HealthyID;
			txtName.Text = prescriptionDelay.Patient.Name;
			cboSex.Text = prescriptionDelay.Patient.Sex ? "男" : "女";
			cboNation.Text = prescriptionDelay.Patient.Nation;
			txtAge.Text = prescriptionDelay.Patient.Age.ToString();
			cboAgeUnit.Text = prescriptionDelay.Patient.AgeUnit;
			txtWeight.Text = prescriptionDelay.Patient.Weight.ToString();
			cboSubject.Text = prescriptionDelay.Prescription.SubjectType;
			cboPrescriptionType.Text = CurrentMoubleInjection = prescriptionDelay.Prescription.PrescriptionType;
			txtPersonNo.Text = prescriptionDelay.Patient.PersonID;
			txtClinicalDiagnosis.Text = prescriptionDelay.Prescription.ClinicalDiagnosis;
			txtPatientNo.Text = prescriptionDelay.Prescription.MedicalRecordID;
			txtAddress.Text = prescriptionDelay.Patient.Address;
			txtPrescriptionDoctor.Text = prescriptionDelay.Prescription.PrescribingDoctor;
			txtExamineDoctor.Text = prescriptionDelay.Prescription.ReviewDoctor;
			txtSum.Text = prescriptionDelay.Prescription.Formal;
			txtAllocationDruggist.Text = prescriptionDelay.Prescription.AllocateDruggist;
			txtCheckDruggist.Text = prescriptionDelay.Prescription.ReviewDruggist;
			txtSendDruggist.Text = prescriptionDelay.Prescription.DruggistSender;

			dtpPrescriptionDate.Value = prescriptionDelay.Prescription.PrescriptionDate;
			effectiveDate.SetDate(prescriptionDelay.Prescription.EffectiveCode);
		}

		public void ShowMemberPrescription(DataTable member)
		{
			ClearText();
			ClearMedicine();
			if (member.Rows.Count > 0)
			{
				DataRow dr = member.Rows[0];
				txtAddress.Text = dr["Address"].ToString();
				if (!dr["Birthday"].ToString().Equals(""))
				{
					txtAge.Text = Convert.ToString(Tool.WholeYearsSince(DateTime.Parse(dr["Birthday"].ToString())));
				}
				cboAgeUnit.Text = "岁";
				txtName.Text = dr["Name"].ToString();
				cboSex.Text = dr["Sex"].ToString();
				txtPersonNo.Text = dr["IdentityCard"].ToString();
				txtTelephone.Text = dr["Telephone"].ToString();
				cboPayType.Text = "自费";
			}
		}

		public void ShowMemberPrescription(NormeTra.BRIMETEC.PayBase.MedicareCardInfo cardInfo)
		{
			ClearText();
			ClearMedicine();
			if (!String.IsNullOrEmpty(cardInfo.CardID))
			{
				txtAddress.Text = cardInfo.Address;
				cboAgeUnit.Text = "岁";
				if (cardInfo.Related == "本人" || String.IsNullOrEmpty(cardInfo.RelatedName))
				{
					txtAge.Text = cardInfo.Age;
					txtName.Text = cardInfo.Name;
					cboSex.Text = cardInfo.Sex;
					txtPersonNo.Text = cardInfo.PersonID;
				}
				else
				{
					txtName.Text = cardInfo.RelatedName;
				}
				cboPayType.Text = "医保";
				txtHealthyID.Text = cardInfo.CardID;
				lblPatientID.Text = cardInfo.PatientID;
			}
		}

		#region ControlEvent

		private void cboPayType_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtHealthyID.Focus();
			}
		}

		private void cboSex_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				cboNation.Focus();
			}
		}

		private void txtAge_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				cboAgeUnit.Focus();
			}
			if (e.KeyCode == Keys.Up)
			{
				txtName.Focus();
			}
		}

		private void cboAgeUnit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtWeight.Focus();
			}

		}

		private void txtWeight_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{

				cboSubject.Focus();
			}
			if (e.KeyCode == Keys.Up)
			{
				txtAge.Focus();
			}
		}

		void cboSubject_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtPatientNo.Focus();
			}

		}

		private void txtPatientNo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtPersonNo.Focus();
			}
			if (e.KeyCode == Keys.Up)
			{
				txtWeight.Focus();
			}
		}

		private void txtPersonNo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtClinicalDiagnosis.Focus();
			}
			if (e.KeyCode == Keys.Up)
			{
				txtPatientNo.Focus();
			}
		}

		private void txtClinicalDiagnosis_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtAddress.Focus();
			}
			if (e.KeyCode == Keys.Up)
			{
				txtPersonNo.Focus();
			}
		}

		private void txtAddress_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtTelephone.Focus();
			}
			if (e.KeyCode == Keys.Up)
			{
				txtClinicalDiagnosis.Focus();
			}
		}

		private void txtMemo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtPrescriptionDoctor.Focus();
			}
		}

		private void txtPrescriptionDoctor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtExamineDoctor.Focus();
			}
		}

		private void txtExamineDoctor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtSum.Focus();
			}
		}

		private void txtSum_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtAllocationDruggist.Focus();
			}
		}

		private void txtAllocationDruggist_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtCheckDruggist.Focus();
			}
		}

		private void txtCheckDruggist_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtSendDruggist.Focus();
			}
		}

		private void txtSendDruggist_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
			}
		}

		private void txtHealthyID_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtName.Focus();
			}
		}

		private void txtName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				cboSex.Focus();
			}
			if (e.KeyCode == Keys.Up)
			{
				txtHealthyID.Focus();
			}
		}

		private void cboMdcChsCode_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				Facade.Bind b = cboMdcChsCode.SelectedItem as Facade.Bind;
				if (b != null)
				{
					if (!this.cboMdcChsCode.DroppedDown)
					{
						DataTable tbl = mainFCD.GetPatientInfoByID_G(b.Code);
						if (tbl.Rows.Count > 0)
						{
							ClearText();
							ShowPatientInfo(tbl);
						}
						lblPatientID.Text = b.Code;
						cboMdcChsCode.Items.Clear();
						cboMdcChsCode.Items.Add(ITEM_DEFAULT);
						cboMdcChsCode.Text = "";
						txtMdcChsCode.Text = "";
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void txtMdcChsCode_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Return)
				{
					if (String.IsNullOrEmpty(txtMdcChsCode.Text))
						return;
					cboMdcChsCode.Items.Clear();
					cboMdcChsCode.Items.AddRange(mainFCD.GetPatientInfoByChsCode_G(txtMdcChsCode.Text));
					cboMdcChsCode.ValueMember = "No";
					cboMdcChsCode.DisplayMember = "Name";
					cboMdcChsCode.SelectedItem = null;
					if (cboMdcChsCode.Items.Count == 0)
					{
						cboMdcChsCode.Items.Clear();
						cboMdcChsCode.Items.Add(ITEM_DEFAULT);
					}
					else
					{
						cboMdcChsCode.DropDownHeight = 120;
						cboMdcChsCode.DroppedDown = true;
						this.Cursor = Cursors.Default;
					}
				}
				if (e.KeyCode == Keys.Down)
				{
					if (!String.IsNullOrEmpty(txtMdcChsCode.Text))
					{
						if (!cboMdcChsCode.DroppedDown) cboMdcChsCode.DroppedDown = true;
						if (cboMdcChsCode.Items.Count > 0) cboMdcChsCode.SelectedIndex = 0;
						cboMdcChsCode.Focus();
					}
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void cboMdcChsCode_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Return)
				{
					Facade.Bind b = cboMdcChsCode.SelectedItem as Facade.Bind;
					if (b != null)
					{
						DataTable tbl = mainFCD.GetPatientInfoByID_G(b.Code);
						if (tbl.Rows.Count > 0)
						{
							ClearText();
							ShowPatientInfo(tbl);
						}
						lblPatientID.Text = b.Code;
						cboMdcChsCode.Items.Clear();
						cboMdcChsCode.Items.Add(ITEM_DEFAULT);
						cboMdcChsCode.Text = "";
						txtMdcChsCode.Text = "";
					}
					else
					{
						txtMdcChsCode.Text = "";
						txtMdcChsCode.Focus();
					}
				}
				if (e.KeyCode == Keys.Up)
				{
					if (!cboMdcChsCode.DroppedDown)
					{
						txtMdcChsCode.SelectionStart = txtMdcChsCode.Text.Length;
						txtMdcChsCode.Focus();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		#endregion

		private void cboNation_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtAge.Focus();
			}
		}

		private void txtTelephone_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
			}
			if (e.KeyCode == Keys.Up)
			{
				txtAddress.Focus();
			}
		}

		public void btnAdd_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("是否还继续新建处方？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
			{
				ClearMedicine();
				ModeEditMdc();
				btnAdd.Tag = "true";
				cboSubject.Text = UserLogin.DoctorSubjectStudio;
				if (String.IsNullOrEmpty(UserLogin.CurrentPatient.YBCardID))
				{
					cboPayType.Text = "自费";
				}
				else
				{
					cboPayType.Text = "医保";
				}

				UserLogin.SaveSate.Prescription = false;
				UserLogin.SaveSate.Injection = true;
				if (SysConfig.IsMedicalRecord && Config.LoginDBType.IndexOf("HisPerson") > -1)
				{
					UserLogin.CurrentPatient.VisitDate = DateTime.Now.ToString("yyyy-MM-dd");
				}

				if (PrescriptionAdd != null)
				{
					PrescriptionAdd(sender, e);
				}
				injectionGroupList1.InjectionID = lblID.Text;

				txtSum.Text = "0.00";

				SetPerson();
				cboPrescriptionType.Text = CurrentMoubleMdc;
			}
		}
		#region 西药部分
		private void mdcPrescriptionRow1_MdcEntering(string barCode, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void mdcPrescriptionRow1_Enter(object sender, EventArgs e)
		{
			if (PrescriptionRowEnter != null)
			{
				PrescriptionRowEnter(sender, e);
			}
		}
		#endregion

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("是否删除处方？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
			{
				if (Config.ConnectVer.Equals("多机版"))
				{
					GPrescriptionInfoBLL g_pibll = new GPrescriptionInfoBLL();
					GPrescriptionMedicineBLL g_pmbll = new GPrescriptionMedicineBLL();
					g_pmbll.Delete(lblID.Text);
					g_pibll.Delete(lblID.Text);
				}

				PrescriptionMedicineBLL pmbll = new PrescriptionMedicineBLL();
				pmbll.Delete(lblID.Text);
				prescriptionInfoBLL.Delete(lblID.Text);

				InjectionDetailBLL idbll = new InjectionDetailBLL();
				idbll.Delete(lblID.Text);

				if (PrescriptionAdd != null)
				{
					PrescriptionAdd(lblID.Text, null);
				}
				ClearMedicine();
				if (pagePrescription1.Open() < 1)
				{
				}
			}
		}

		#region 窗口大小调整
		private void MdcPrescriptionView_Resize(object sender, EventArgs e)
		{
			Resize_cbo();
		}
		public void Resize_cbo()
		{
			if (this.Width > cboMdcChsCode.Width)
			{
				cboMdcChsCode.DropDownWidth = this.Width - cboMdcChsCode.Width;
			}

			if (btnAdd.Top > cboMdcChsCode.Top)
			{
				cboMdcChsCode.DropDownHeight = btnAdd.Top - cboMdcChsCode.Top;
			}
			effectiveDate.SetAlign();
		}
		public void SetWidthGoupList(int width)
		{
			injectionGroupList1.Width = width;
		}
		#endregion


		private void txtTelephone_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar < '0' || e.KeyChar > '9')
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
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			UserLogin.SaveSate.Injection = false;
			injectionGroupList1.ClearText();
		}

		private void btnInjection_Click(object sender, EventArgs e)
		{
			UserLogin.SaveSate.Injection = false;
			injectionGroupList1.Clear();

			InjectionGroup group = new InjectionGroup(0);
			group.Clear();
			if (group.ItemCount > 0)
			{
				injectionGroupList1.AddGroup(group);
			}
			if (injectionGroupList1.GroupList.Count == 0)
			{
				injectionGroupList1.AddGroup(new InjectionGroup(0));
			}
		}

		private void injectionGroupList1_GroupEntering(object sender, EventArgs e)
		{
			if (GroupEntering != null)
				GroupEntering(sender, e);
		}

		private void txtClinicalDiagnosis_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblMR = new System.Windows.Forms.Label();
			this.txtTelephone = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.cboNation = new System.Windows.Forms.ComboBox();
			this.txtMdcChsCode = new System.Windows.Forms.TextBox();
			this.cboMdcChsCode = new System.Windows.Forms.ComboBox();
			this.lblMdcChsCodeMsg = new System.Windows.Forms.Label();
			this.lblCost = new System.Windows.Forms.Label();
			this.txtSendDruggist = new System.Windows.Forms.TextBox();
			this.txtSum = new System.Windows.Forms.TextBox();
			this.txtCheckDruggist = new System.Windows.Forms.TextBox();
			this.txtExamineDoctor = new System.Windows.Forms.TextBox();
			this.txtAllocationDruggist = new System.Windows.Forms.TextBox();
			this.txtPrescriptionDoctor = new System.Windows.Forms.TextBox();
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
			this.gpbFoot = new System.Windows.Forms.GroupBox();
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
			this.btnClear = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.cboSubject = new System.Windows.Forms.TextBox();
			this.injectionGroupList1 = new InjectionGroupList();
			this.pagePrescription1 = new PagePrescription();
			this.effectiveDate = new EffectiveDate();
			this.txtClinicalDiagnosis = new ComboxChsCode();
			this.txtWeight = new NumberTextBox();
			this.txtAge = new NumberTextBox();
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
			this.lblCost.Location = new System.Drawing.Point(543, 704);
			this.lblCost.Name = "lblCost";
			this.lblCost.Size = new System.Drawing.Size(11, 12);
			this.lblCost.TabIndex = 71;
			this.lblCost.Text = "0";
			this.lblCost.Visible = false;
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
			// lblCaptionUse
			// 
			this.lblCaptionUse.BackColor = System.Drawing.SystemColors.Control;
			this.lblCaptionUse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCaptionUse.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCaptionUse.Location = new System.Drawing.Point(333, 256);
			this.lblCaptionUse.Name = "lblCaptionUse";
			this.lblCaptionUse.Size = new System.Drawing.Size(224, 23);
			this.lblCaptionUse.TabIndex = 55;
			this.lblCaptionUse.Text = "穴位";
			this.lblCaptionUse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCaptionCount
			// 
			this.lblCaptionCount.BackColor = System.Drawing.SystemColors.Control;
			this.lblCaptionCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCaptionCount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCaptionCount.Location = new System.Drawing.Point(261, 256);
			this.lblCaptionCount.Name = "lblCaptionCount";
			this.lblCaptionCount.Size = new System.Drawing.Size(75, 23);
			this.lblCaptionCount.TabIndex = 54;
			this.lblCaptionCount.Text = "疗程";
			this.lblCaptionCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCaptionStandards
			// 
			this.lblCaptionStandards.BackColor = System.Drawing.SystemColors.Control;
			this.lblCaptionStandards.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCaptionStandards.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCaptionStandards.Location = new System.Drawing.Point(192, 256);
			this.lblCaptionStandards.Name = "lblCaptionStandards";
			this.lblCaptionStandards.Size = new System.Drawing.Size(70, 23);
			this.lblCaptionStandards.TabIndex = 53;
			this.lblCaptionStandards.Text = "数量/单位";
			this.lblCaptionStandards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCaptionName
			// 
			this.lblCaptionName.BackColor = System.Drawing.SystemColors.Control;
			this.lblCaptionName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCaptionName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblCaptionName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCaptionName.Location = new System.Drawing.Point(73, 256);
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
			this.lblINChs.Location = new System.Drawing.Point(5, 256);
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
			// gpbFoot
			// 
			this.gpbFoot.BackColor = System.Drawing.Color.White;
			this.gpbFoot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gpbFoot.Location = new System.Drawing.Point(17, 673);
			this.gpbFoot.Name = "gpbFoot";
			this.gpbFoot.Size = new System.Drawing.Size(540, 3);
			this.gpbFoot.TabIndex = 41;
			this.gpbFoot.TabStop = false;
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
			this.label1.Text = "项目处方笺";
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
			this.injectionGroupList1.GroupType = 1;
			this.injectionGroupList1.InjectionID = "";
			this.injectionGroupList1.Location = new System.Drawing.Point(3, 282);
			this.injectionGroupList1.Name = "injectionGroupList1";
			this.injectionGroupList1.Size = new System.Drawing.Size(583, 385);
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
			this.pagePrescription1.PageType = 'M';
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
			// ItemPrescriptionView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.cboSubject);
			this.Controls.Add(this.injectionGroupList1);
			this.Controls.Add(this.lblCost);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.pagePrescription1);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.effectiveDate);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.gpbFoot);
			this.Controls.Add(this.txtPrescriptionDoctor);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.txtAllocationDruggist);
			this.Controls.Add(this.txtClinicalDiagnosis);
			this.Controls.Add(this.txtExamineDoctor);
			this.Controls.Add(this.txtCheckDruggist);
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
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblCaptionUse);
			this.Controls.Add(this.lblRP);
			this.Controls.Add(this.lblCaptionCount);
			this.Controls.Add(this.lblCaptionStandards);
			this.Controls.Add(this.lblCaptionName);
			this.Controls.Add(this.lblINChs);
			this.Controls.Add(this.txtPatientNo);
			this.Controls.Add(this.label22);
			this.Name = "ItemPrescriptionView";
			this.Size = new System.Drawing.Size(643, 754);
			this.Load += new System.EventHandler(this.MdcPrescriptionView_Load);
			this.Resize += new System.EventHandler(this.MdcPrescriptionView_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
