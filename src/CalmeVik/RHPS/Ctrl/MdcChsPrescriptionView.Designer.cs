using CalmeVik.RHPS.Facade;
using CalmeVik.Common.ExceptionHandler;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.Facade.MainAffairsFacade;
using CalmeVik.RHPS.Facade.SystemManagerFacade;
using CalmeVik.Common;
using CalmeVik.RHPS.Facade.BasicInformationFacade;
using System.Windows.Forms;
using CalmeVik.RHPS.InterfaceFacade;

namespace CalmeVik.RHPS.Ctrl
{
	public partial class MdcChsPrescriptionView : System.Windows.Forms.UserControl
	{
		private const string NO_RELATION = "中药方剂未与库房药品关联，或库房没有该药品！";
		private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";

		private MdcChsPrescriptionRow mdcChsPrescriptionRow36;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow35;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow34;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow33;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow31;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow32;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow30;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow29;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow28;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow27;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow25;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow26;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow24;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow23;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow21;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow22;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow20;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow19;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow17;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow18;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow16;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow15;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow13;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow14;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow12;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow11;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow9;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow10;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow8;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow7;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow5;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow6;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow4;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow3;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow1;
		private MdcChsPrescriptionRow mdcChsPrescriptionRow2;
		private System.Windows.Forms.TextBox txtChsTelephone;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label lblChsCost;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.TextBox txtChsCodeFormulae;
		private System.Windows.Forms.Label lblChsCode;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.NumericUpDown numAmount;
		private NumberTextBox txtChsWeight;
		private NumberTextBox txtChsAge;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtChsSendDruggist;
		private System.Windows.Forms.TextBox txtChsCheckDruggist;
		private System.Windows.Forms.TextBox txtChsExamineDoctor;
		private System.Windows.Forms.TextBox txtChsAllocationDruggist;
		private System.Windows.Forms.TextBox txtChsPatientNo;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.TextBox txtChsPersonNo;
		private System.Windows.Forms.DateTimePicker dtpChsPrescriptionDate;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.TextBox txtChsAddress;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.ComboBox cboChsAgeUnit;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.ComboBox cboChsSex;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.TextBox txtChsHealthyID;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.ComboBox cboChsPayType;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label59;
		public System.Windows.Forms.Button btnDeleteChs;
		public System.Windows.Forms.Button btnAddChs;
		public PagePrescription pagePrescription2;
		public System.Windows.Forms.TextBox txtMdcChsChsCode;
		public System.Windows.Forms.ComboBox cboMdcChsChsCode;
		public System.Windows.Forms.Label lblMdcChsChsCodeMsg;
		public System.Windows.Forms.TextBox txtChsClinicalDiagnosis;
		public System.Windows.Forms.ComboBox cboChsPrescriptionType;
		public System.Windows.Forms.Label lblChsID;
		public System.Windows.Forms.TextBox txtChsSum;
		private System.Windows.Forms.ToolTip toolTip;
		public System.Windows.Forms.ComboBox cboChsNation;
		public System.Windows.Forms.TextBox txtChsMemo;
		public System.Windows.Forms.TextBox txtChsName;
		public System.Windows.Forms.Label lblMRCHS;
		public System.Windows.Forms.ComboBox cboChsCodeFormulae;
		private System.Windows.Forms.TextBox txtChsPrescriptionDoctor;
		public System.Windows.Forms.ComboBox cboChsSubject;
		private System.Windows.Forms.Label lblPatientID;
		private EffectiveDate effectiveDate;
		private System.Windows.Forms.Label label1;
		private MdcChsPrescriptionView.MdcPrescriptionRowEnter prescriptionRowEnterHandler;
		private MdcChsPrescriptionView.MdcAddPrescriptionHandler addPrescriptionHandler;

						#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing) 
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

	}
}
