/*
 * Switches the prescription control into edit mode, resets it for a new prescription, and maps its
 * fields and a ChinesePrescription into patient, prescription and consumption models. It also
 * handles Enter/Up keyboard navigation and formula lookup. ClearTextChs resets the patient header
 * and then calls SetPerson and ClearMedicineChs; ClearMedicineChs empties the 36 medicine rows and
 * fetches a new prescription ID. The To* converters read some values from the ChinesePrescription
 * and others straight from the controls and UserLogin.CurrentPatient, so the form and current
 * patient must match the prescription when they run. Enter in the formula code box fills a
 * dropdown of matches, and GetFormulae raises SelectChsMdcFormulae and then fills rows by the room
 * or local path depending on Config.IsConnectBRIMETEC.
 */
namespace NormeTra.RHPS.Ctrl
{
    using NormeTra.RHPS.BLL;
    using NormeTra.RHPS.Common;
    using NormeTra.RHPS.Facade;
    using NormeTra.RHPS.Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MdcChsPrescriptionView : UserControl
    {
        // Methods
        public void ModeEditMdcChs()
        {
            // The patient pinyin lookup controls start hidden. They are shown again only when
            // LoginDBType contains "HisComputers" and IsMedicalRecord_PRO is false; in every other
            // case they stay hidden.
            this.lblMdcChsChsCodeMsg.Visible = false;
            this.txtMdcChsChsCode.Visible = false;
            this.cboMdcChsChsCode.Visible = false;
            if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
            {
                if (!this.IsMedicalRecord_PRO)
                {
                    this.lblMdcChsChsCodeMsg.Visible = true;
                    this.txtMdcChsChsCode.Visible = true;
                    this.cboMdcChsChsCode.Visible = true;
                }
            }
            // Unlocks the header fields. Text boxes are switched through ReadOnly, while combo
            // boxes, the date picker and numAmount use Enabled. txtChsClinicalDiagnosis is
            // switched with Enabled, as it also holds an Items list.
            this.btnAddChs.Enabled = true;
            this.btnDeleteChs.Enabled = true;
            this.cboChsNation.Enabled = true;
            this.txtChsAddress.ReadOnly = false;
            this.txtChsAge.ReadOnly = false;
            this.cboChsAgeUnit.Enabled = true;
            this.txtChsAllocationDruggist.ReadOnly = false;
            this.txtChsClinicalDiagnosis.Enabled = true;
            this.txtChsSendDruggist.ReadOnly = false;
            this.cboChsPayType.Enabled = true;
            this.txtChsSum.ReadOnly = false;
            this.txtChsHealthyID.ReadOnly = false;
            this.txtChsPatientNo.ReadOnly = false;
            this.txtChsName.ReadOnly = false;
            this.txtChsPersonNo.ReadOnly = false;
            this.txtChsPrescriptionDoctor.ReadOnly = false;
            this.dtpChsPrescriptionDate.Enabled = true;
            this.txtChsMemo.ReadOnly = false;
            this.txtChsExamineDoctor.ReadOnly = false;
            this.txtChsCheckDruggist.ReadOnly = false;
            this.cboChsSex.Enabled = true;
            // cboChsSubject stays disabled in edit mode, although it gets the same white
            // background below as the editable fields.
            this.cboChsSubject.Enabled = false;
            this.txtChsWeight.ReadOnly = false;
            this.txtChsTelephone.ReadOnly = false;
            this.cboChsPrescriptionType.Enabled = true;
            this.numAmount.Enabled = true;
            this.lblChsCode.Visible = true;
            this.txtChsCodeFormulae.Visible = true;
            this.cboChsCodeFormulae.Visible = true;
            this.btnClear.Visible = true;
            // White backgrounds and single-line borders give the editable fields one look.
            this.numAmount.BackColor = Color.White;
            this.txtChsAddress.BackColor = Color.White;
            this.txtChsAge.BackColor = Color.White;
            this.cboChsAgeUnit.BackColor = Color.White;
            this.txtChsAllocationDruggist.BackColor = Color.White;
            this.txtChsClinicalDiagnosis.BackColor = Color.White;
            this.txtChsSendDruggist.BackColor = Color.White;
            this.cboChsPayType.BackColor = Color.White;
            this.txtChsSum.BackColor = Color.White;
            this.txtChsHealthyID.BackColor = Color.White;
            this.txtChsPatientNo.BackColor = Color.White;
            this.txtChsName.BackColor = Color.White;
            this.txtChsPersonNo.BackColor = Color.White;
            this.txtChsPrescriptionDoctor.BackColor = Color.White;
            this.dtpChsPrescriptionDate.BackColor = Color.White;
            this.txtChsMemo.BackColor = Color.White;
            this.txtChsExamineDoctor.BackColor = Color.White;
            this.txtChsCheckDruggist.BackColor = Color.White;
            this.cboChsSex.BackColor = Color.White;
            this.cboChsSubject.BackColor = Color.White;
            this.txtChsWeight.BackColor = Color.White;
            this.cboChsPrescriptionType.BackColor = Color.White;
            this.txtChsTelephone.BackColor = Color.White;
            this.txtChsTelephone.BorderStyle = BorderStyle.FixedSingle;
            this.numAmount.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsAddress.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsAge.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsAllocationDruggist.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsSendDruggist.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsSum.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsHealthyID.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsPatientNo.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsName.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsPersonNo.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsPrescriptionDoctor.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsMemo.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsExamineDoctor.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsCheckDruggist.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsWeight.BorderStyle = BorderStyle.FixedSingle;
            // effectiveDate and each prescription row have their own ModeEdit, so switching mode
            // here also covers those child controls.
            this.effectiveDate.ModeEdit();
            // 0x25 is 37, so i runs from 1 to 36 and reaches mdcChsPrescriptionRow1 through
            // mdcChsPrescriptionRow36. Each one must be a direct child of this control, because
            // the name lookup is cast straight to MdcChsPrescriptionRow and used.
            for (int i = 1; i < 0x25; i++)
            {
                string name = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow ctr = (MdcChsPrescriptionRow)this.Controls[name];
                ctr.ModeEdit();
            }
            // The mode state is set last, after every control has been switched. SetPerson reads
            // this state to decide whether to fill staff names.
            this.MdcChsPrescriptionModeState = ModeState.Edit;
        }

        /// <summary>
        /// Builds the PatientInfoG from the prescription. Age and age unit come from txtChsAge and
        /// cboChsAgeUnit, not from the prescription, so the form must be showing this patient.
        /// </summary>
        public PatientInfoG ToPrescriptionPatientInfoG(ChinesePrescription prescription)
        {
            PatientInfoG ret = new PatientInfoG();
            ret.Address = prescription.Address;
            // Empty age text becomes 0. Any other text goes through float.Parse, which throws on
            // text that is not a number.
            if (string.IsNullOrEmpty(this.txtChsAge.Text))
            {
                ret.Age = 0f;
            }
            else
            {
                ret.Age = float.Parse(this.txtChsAge.Text);
            }
            ret.AgeUnit = this.cboChsAgeUnit.Text;
            // LoginDate is today's date with no time part.
            ret.LoginDate = DateTime.Now.Date;
            ret.Name = prescription.Name;
            ret.Nation = prescription.Nation;
            ret.ChsCode = Tool.ToChsCode(prescription.Name);
            ret.PersonID = prescription.PersonID;
            ret.HealthyID = prescription.HealthyID;
            // Sex is stored as a bool. It is true only when prescription.Sex equals "男" exactly,
            // and false for any other value, including "女".
            ret.Sex = false;
            ret.Telephone = prescription.Telephone;
            if (prescription.Sex.Equals("男"))
            {
                ret.Sex = true;
            }
            // Weight follows the same rule as age: empty gives 0, and other text is parsed with
            // float.Parse.
            if (string.IsNullOrEmpty(prescription.Weight))
            {
                ret.Weight = 0f;
            }
            else
            {
                ret.Weight = float.Parse(prescription.Weight);
            }
            // State is set to 11 here; ToPrescriptionPatientInfo sets no State.
            ret.State = 11;
            return ret;
        }

        /// <summary>
        /// Does the same mapping as ToPrescriptionPatientInfoG for the PatientInfo model, but
        /// without ChsCode and State.
        /// </summary>
        public PatientInfo ToPrescriptionPatientInfo(ChinesePrescription prescription)
        {
            PatientInfo ret = new PatientInfo();
            ret.Address = prescription.Address;
            if (string.IsNullOrEmpty(this.txtChsAge.Text))
            {
                ret.Age = 0f;
            }
            else
            {
                ret.Age = float.Parse(this.txtChsAge.Text);
            }
            ret.AgeUnit = this.cboChsAgeUnit.Text;
            ret.LoginDate = DateTime.Now.Date;
            ret.Name = prescription.Name;
            ret.Nation = prescription.Nation;
            ret.PersonID = prescription.PersonID;
            ret.HealthyID = prescription.HealthyID;
            ret.Sex = false;
            ret.Telephone = prescription.Telephone;
            if (prescription.Sex.Equals("男"))
            {
                ret.Sex = true;
            }
            if (string.IsNullOrEmpty(prescription.Weight))
            {
                ret.Weight = 0f;
            }
            else
            {
                ret.Weight = float.Parse(prescription.Weight);
            }
            return ret;
        }

        /// <summary>
        /// Mixes two sources. Staff, diagnosis, fees and cost come from the prescription, while
        /// date, prescription type, number of recipes, ID and effective code are read from the
        /// controls.
        /// </summary>
        public NormeTra.RHPS.Model.PrescriptionInfo ToPrescriptionPrescriptionInfo(ChinesePrescription prescription)
        {
            PrescriptionInfo prescriptionInfo = new PrescriptionInfo();
            prescriptionInfo.AllocateDruggist = prescription.AllocateDruggist;
            prescriptionInfo.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
            prescriptionInfo.DruggistSender = prescription.DruggistSender;
            prescriptionInfo.FeesType = prescription.FeesType;
            prescriptionInfo.Formal = prescription.Formal;
            prescriptionInfo.MedicalRecordID = prescription.MedicalRecordID;
            prescriptionInfo.PrescribingDoctor = prescription.PrescribingDoctor;
            prescriptionInfo.PrescriptionDate = this.dtpChsPrescriptionDate.Value;
            prescriptionInfo.PrescriptionType = this.cboChsPrescriptionType.Text;
            prescriptionInfo.InjectionType = "";
            // numAmount.Value is a decimal, and Convert.ToInt32 rounds it to the nearest integer
            // with halves going to the even number, so 2.5 gives 2 and 3.5 gives 4.
            prescriptionInfo.Recipes = Convert.ToInt32(this.numAmount.Value);
            prescriptionInfo.Remark = prescription.Remarks;
            prescriptionInfo.ReviewDoctor = prescription.ReviewDoctor;
            prescriptionInfo.ReviewDruggist = prescription.ReviewDruggist;
            prescriptionInfo.SubjectType = prescription.SubjectType;
            prescriptionInfo.Cost = prescription.Cost;
            prescriptionInfo.ID = this.lblChsID.Text;
            // With IsMedicalRecord_PRO set, RecordType is parsed from CurrentPatient.MedicalType
            // ("2" gives 2) and MID is the medical record ID. Otherwise RecordType is 0 and MID is
            // the patient ID. UserLogin.CurrentPatient must already be set, as ShowPatientInfoChs
            // does.
            if (this.IsMedicalRecord_PRO)
            {
                prescriptionInfo.RecordType = int.Parse(UserLogin.CurrentPatient.MedicalType);
                prescriptionInfo.MID = UserLogin.CurrentPatient.MedicalRecordID;
            }
            else
            {
                prescriptionInfo.RecordType = 0;
                prescriptionInfo.MID = UserLogin.CurrentPatient.PaientID;
            }
            prescriptionInfo.EffectiveCode = this.effectiveDate.GetDate();
            return prescriptionInfo;
        }

        /// <summary>
        /// Differs from ToPrescriptionPrescriptionInfo in four ways: EffectiveCode comes from the
        /// prescription instead of effectiveDate, IsPrescribe is copied from BRIMETEC_DB,
        /// InjectionType is not set, and MID and RecordType always use the medical record fields
        /// whatever IsMedicalRecord_PRO is.
        /// </summary>
        public PrescriptionInfoG ToPrescriptionPrescriptionInfoG(ChinesePrescription prescription)
        {
            PrescriptionInfoG prescriptionInfo = new PrescriptionInfoG();
            prescriptionInfo.AllocateDruggist = prescription.AllocateDruggist;
            prescriptionInfo.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
            prescriptionInfo.DruggistSender = prescription.DruggistSender;
            prescriptionInfo.FeesType = prescription.FeesType;
            prescriptionInfo.Formal = prescription.Formal;
            prescriptionInfo.MedicalRecordID = prescription.MedicalRecordID;
            prescriptionInfo.PrescribingDoctor = prescription.PrescribingDoctor;
            prescriptionInfo.PrescriptionDate = this.dtpChsPrescriptionDate.Value;
            prescriptionInfo.PrescriptionType = this.cboChsPrescriptionType.Text;
            prescriptionInfo.Recipes = Convert.ToInt32(this.numAmount.Value);
            prescriptionInfo.Remark = prescription.Remarks;
            prescriptionInfo.ReviewDoctor = prescription.ReviewDoctor;
            prescriptionInfo.ReviewDruggist = prescription.ReviewDruggist;
            prescriptionInfo.SubjectType = prescription.SubjectType;
            prescriptionInfo.Cost = prescription.Cost;
            prescriptionInfo.EffectiveCode = prescription.EffectiveCode;
            prescriptionInfo.ID = this.lblChsID.Text;
            prescriptionInfo.IsPrescribe = BRIMETEC_DB.IsPrescribe;
            prescriptionInfo.MID = UserLogin.CurrentPatient.MedicalRecordID;
            // int.Parse throws if MedicalType is empty or not a whole number.
            prescriptionInfo.RecordType = int.Parse(UserLogin.CurrentPatient.MedicalType);
            return prescriptionInfo;
        }

        /// <summary>
        /// Fills the four staff name boxes only outside View mode, so a displayed prescription
        /// keeps the names it was loaded with.
        /// </summary>
        public void SetPerson()
        {
            if (this.MdcChsPrescriptionModeState != ModeState.View)
            {
                // When Config.ConnectVer is anything other than "多机版", the names come from the
                // SysConfig defaults; for "多机版" the four boxes are blanked.
                if (!Config.ConnectVer.Equals("多机版"))
                {
                    this.txtChsAllocationDruggist.Text = SysConfig.AllocationDruggistChs;
                    this.txtChsSendDruggist.Text = SysConfig.SendDruggistChs;
                    this.txtChsExamineDoctor.Text = SysConfig.ExamineDoctorChs;
                    this.txtChsCheckDruggist.Text = SysConfig.CheckDruggistChs;
                }
                else
                {
                    this.txtChsAllocationDruggist.Text = "";
                    this.txtChsSendDruggist.Text = "";
                    this.txtChsExamineDoctor.Text = "";
                    this.txtChsCheckDruggist.Text = "";
                }
            }
        }

        /// <summary>
        /// Resets the whole form for a new prescription. Order matters: header defaults come first,
        /// then SetPerson, which reads the current mode state, then ClearMedicineChs, which empties
        /// the rows and assigns a new ID.
        /// </summary>
        public void ClearTextChs()
        {
            // The patient pinyin dropdown is reset to a single prompt item asking for a pinyin
            // code followed by Enter.
            this.cboMdcChsChsCode.Items.Clear();
            this.cboMdcChsChsCode.Items.Add("请输入拼音码，然后按回车键");
            // lblPatientID goes back to "0" until ShowPatientInfoChs writes the ID of a loaded
            // row.
            this.lblPatientID.Text = "0";
            this.txtChsAddress.Text = "";
            this.txtChsAge.Text = "";
            this.cboChsAgeUnit.Text = "岁";
            this.txtChsClinicalDiagnosis.Items.Clear();
            this.txtChsClinicalDiagnosis.Text = "";
            this.cboChsPayType.Text = "自费";
            this.txtChsSum.Text = "0.00";
            this.txtChsHealthyID.Text = "";
            this.txtChsPatientNo.Text = "";
            this.txtChsName.Text = "";
            this.txtChsPersonNo.Text = "";
            this.cboChsNation.Text = "汉族";
            this.txtChsTelephone.Text = "";
            // The effective date is today plus EffectDay days in yyMMdd form, so with EffectDay 3
            // it is three days ahead. ClearMedicineChs sets it again the same way.
            this.effectiveDate.SetDate(DateTime.Now.AddDays((double)this.EffectDay).ToString("yyMMdd"));
            // Doctor name order: MIRIVEXRealName if set, else MdcUserName, else
            // PrescriptionDoctor_PRO. The box stays editable only in the last case.
            if (string.IsNullOrEmpty(UserLogin.MdcUserName))
            {
                this.txtChsPrescriptionDoctor.Text = PrescriptionDoctor_PRO;
                this.txtChsPrescriptionDoctor.Enabled = true;
            }
            else
            {
                this.txtChsPrescriptionDoctor.Text = UserLogin.MdcUserName;
                txtChsPrescriptionDoctor.Enabled = false;
            }
            if (!string.IsNullOrEmpty(UserLogin.MIRIVEXRealName))
            {
                this.txtChsPrescriptionDoctor.Text = UserLogin.MIRIVEXRealName;
                txtChsPrescriptionDoctor.Enabled = false;
            }
            this.txtChsMemo.Text = "";
            this.cboChsSex.Text = "男";
            this.cboChsSubject.Text = this.SubjectType_PRO;
            this.txtChsWeight.Text = "";
            // numAmount resets to MdcChsAmount. The static MdcChsPrescriptionRow.UnitCount is set
            // from MdcChsUseCount, so this value is shared by every row instance.
            this.numAmount.Value = MdcChsAmount;
            MdcChsPrescriptionRow.UnitCount = this.MdcChsUseCount;
            this.cboChsPrescriptionType.Text = this.MoubleMdc_PRO;
            // check1819 gets a new ChsContraindication instance on each full clear; GetFormulae
            // and GetFormulaeRoom later call Check1819 on it.
            this.check1819 = new ChsContraindication();
            this.SetPerson();
            this.ClearMedicineChs();
        }

        /// <summary>
        /// Clears only the medicine part. Each row is emptied with IsCheck set back to true, the
        /// prescription date becomes today, and a new ID is fetched from prescriptionInfoBLL.
        /// </summary>
        public void ClearMedicineChs()
        {
            this.effectiveDate.SetDate(DateTime.Now.AddDays((double)this.EffectDay).ToString("yyMMdd"));
            this.dtpChsPrescriptionDate.Value = DateTime.Now.Date;
            for (int i = 1; i < 0x25; i++)
            {
                string name = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow ctr = (MdcChsPrescriptionRow)this.Controls[name];
                ctr.IsCheck = true;
                ctr.ClearText();
            }
            // The ID prefix is "ZR", today's yyMMdd, "0", then the user ID with at least two
            // digits. User 7 gives ZR+yyMMdd+"007", any negative ID gives ZR+yyMMdd+"000", and
            // user 123 adds three digits. GetNewID takes this prefix and returns the full ID shown
            // in lblChsID.
            string str2 = "ZR" + DateTime.Now.ToString("yyMMdd") + "0";
            if (UserLogin.MdcUserID > -1)
            {
                str2 = str2 + UserLogin.MdcUserID.ToString("00");
            }
            else
            {
                str2 = str2 + "00";
            }
            this.lblChsID.Text = this.prescriptionInfoBLL.GetNewID(str2);
            // btnAddChs.Tag is reset to null along with the new ID.
            this.btnAddChs.Tag = null;
            // Follows the same doctor rules as ClearTextChs, except that with no MdcUserName the
            // current text is kept instead of being replaced by PrescriptionDoctor_PRO.
            if (string.IsNullOrEmpty(UserLogin.MdcUserName))
            {
                this.txtChsPrescriptionDoctor.Enabled = true;
            }
            else
            {
                this.txtChsPrescriptionDoctor.Text = UserLogin.MdcUserName;
                txtChsPrescriptionDoctor.Enabled = false;
            }
            if (!string.IsNullOrEmpty(UserLogin.MIRIVEXRealName))
            {
                this.txtChsPrescriptionDoctor.Text = UserLogin.MIRIVEXRealName;
                this.txtChsPrescriptionDoctor.Enabled = false;
            }
        }

        /// <summary>
        /// Recipes and Formal are strings parsed with short.Parse and float.Parse, so either one
        /// throws if it is empty or not a number. PayDate is today and Worker is MdcUserName.
        /// </summary>
        public Consumption ToConsumption(ChinesePrescription prescription)
        {
            return new Consumption { ID = prescription.PrescriptionID, Amount = short.Parse(prescription.Recipes), Cost = prescription.Cost, PayDate = DateTime.Now.Date, RealPay = float.Parse(prescription.Formal), Worker = UserLogin.MdcUserName, IsPrescribe = BRIMETEC_DB.IsPrescribe };
        }

        /// <summary>
        /// Uses only the first row of tbl and does nothing when the table is empty. It fills the
        /// patient header, then replaces UserLogin.CurrentPatient with a new PaientPass that holds
        /// only the patient ID and today's visit date.
        /// </summary>
        public void ShowPatientInfoChs(DataTable tbl)
        {
            if (tbl.Rows.Count > 0)
            {
                // pagePrescription2 is hidden before the fields are filled and opened only after
                // CurrentPatient has been set.
                this.pagePrescription2.Visible = false;
                DataRow dr = tbl.Rows[0];
                this.lblPatientID.Text = dr["ID"].ToString();
                this.txtChsName.Text = dr["Name"].ToString();
                // The Sex column is read as a bool: true shows "男" and false shows "女".
                if (Convert.ToBoolean(dr["Sex"]))
                {
                    this.cboChsSex.Text = "男";
                }
                else
                {
                    this.cboChsSex.Text = "女";
                }
                // The age shown is computed by Tool.GetAge from the stored age, person ID, login
                // date and unit, not copied straight from the Age column.
                this.txtChsAge.Text = Tool.GetAge(dr["Age"].ToString(), dr["PersonID"].ToString(), Convert.ToDateTime(dr["LoginDate"]), dr["AgeUnit"].ToString());
                this.cboChsAgeUnit.Text = dr["AgeUnit"].ToString();
                this.txtChsWeight.Text = dr["Weight"].ToString();
                this.txtChsPersonNo.Text = dr["PersonID"].ToString();
                this.txtChsAddress.Text = dr["Address"].ToString();
                this.txtChsHealthyID.Text = dr["HealthyID"].ToString();
                UserLogin.CurrentPatient = new PaientPass();
                UserLogin.CurrentPatient.PaientID = this.lblPatientID.Text;//序号
                UserLogin.CurrentPatient.VisitDate = DateTime.Now.ToString("yyyy-MM-dd");

                if (this.pagePrescription2.Open() > 0)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Enter moves focus along fixed chains. One runs HealthyID, Name, Sex, Nation. Another
        /// runs Age, AgeUnit, Weight, Subject, PatientNo, PersonNo, ClinicalDiagnosis, Address,
        /// Telephone. A third runs Memo, Amount, PrescriptionDoctor, ExamineDoctor, Sum,
        /// AllocationDruggist, CheckDruggist, SendDruggist. PayType leads into HealthyID. Up steps
        /// back only in some fields.
        /// </summary>
        private void txtChsMemo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.numAmount.Focus();
            }
        }

        private void numAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsPrescriptionDoctor.Focus();
            }
        }

        private void txtChsHealthyID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsName.Focus();
            }
        }

        private void txtChsName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.cboChsSex.Focus();
            }
            // Up moves back to the previous field. Both checks run, but a key event has only one
            // KeyCode, so at most one of them matches.
            if (e.KeyCode == Keys.Up)
            {
                txtChsHealthyID.Focus();
            }
        }

        private void cboChsSex_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cboChsNation.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtChsName.Focus();
            }
        }

        private void txtChsAge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.cboChsAgeUnit.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.cboChsNation.Focus();
            }
        }

        private void cboChsPayType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsHealthyID.Focus();
            }
        }

        private void cboChsAgeUnit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsWeight.Focus();
            }
        }

        private void txtChsWeight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.cboChsSubject.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtChsAge.Focus();
            }
        }

        private void cboChsSubject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsPatientNo.Focus();
            }
        }

        private void txtChsPatientNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsPersonNo.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtChsWeight.Focus();
            }
        }

        private void txtChsPersonNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsClinicalDiagnosis.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtChsPatientNo.Focus();
            }
        }

        private void txtChsClinicalDiagnosis_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsAddress.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtChsPersonNo.Focus();
            }
        }

        private void txtChsAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsTelephone.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtChsClinicalDiagnosis.Focus();
            }
        }

        private void txtChsPrescriptionDoctor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsExamineDoctor.Focus();
            }
        }

        private void txtChsExamineDoctor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsSum.Focus();
            }
        }

        private void txtChsSum_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsAllocationDruggist.Focus();
            }
        }

        private void txtChsAllocationDruggist_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsCheckDruggist.Focus();
            }
        }

        private void txtChsCheckDruggist_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtChsSendDruggist.Focus();
            }
        }

        /// <summary>
        /// The empty body means Enter in the last field of the staff chain moves focus nowhere.
        /// </summary>
        private void txtChsSendDruggist_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Clears every MdcChsPrescriptionRow among the direct children, found by type name, and
        /// then recomputes the total through SumChsPrescription. Unlike ClearMedicineChs, it leaves
        /// IsCheck and the prescription ID as they are.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            foreach (Control ctr in base.Controls)
            {
                // Matches on the full type name string. IndexOf must be above 0, so a type name
                // that starts with MdcChsPrescriptionRow would not count.
                if (ctr.GetType().ToString().IndexOf("MdcChsPrescriptionRow") > 0)
                {
                    MdcChsPrescriptionRow row = ctr as MdcChsPrescriptionRow;
                    row.ClearText();
                }
            }
            this.SumChsPrescription();
        }

        /// <summary>
        /// Turns formula rows into dropdown items. Name is the formula name padded to 20
        /// characters, followed by "|功效：" and its function. Discrip is MainFunction passed to
        /// Tool.ToLineString with 0x19 (25). Value is the ID. An empty table gives an empty array.
        /// </summary>
        private BindItem[] ToFormulae(DataTable tbl)
        {
            BindItem[] items = new BindItem[tbl.Rows.Count];
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                DataRow row = tbl.Rows[i];
                items[i] = new BindItem();
                items[i].Name = Tool.PadRightFaxed(row["Name"].ToString(), 20, ' ') + "|功效：" + row["Function"].ToString();
                items[i].Discrip = Tool.ToLineString(0x19, row["MainFunction"].ToString());
                items[i].Value = row["ID"].ToString();
            }
            return items;
        }

        /// <summary>
        /// Enter searches formulae by code, Down moves into the results or into the first row, and
        /// Up goes back to txtChsTelephone. Any exception is shown in a message box instead of
        /// being passed to the caller.
        /// </summary>
        private void txtChsCodeFormulae_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // With empty search text, Enter ends the handler without touching the
                    // dropdown.
                    if (string.IsNullOrEmpty(this.txtChsCodeFormulae.Text))
                    {
                        return;
                    }
                    this.cboChsCodeFormulae.Items.Clear();
                    // The query is "%" followed by the trimmed text after Tool.ToStrDBC, so the
                    // typed code is matched after a leading wildcard.
                    this.cboChsCodeFormulae.Items.AddRange(this.ToFormulae(this.chsFormulaeBLL.GetChsFormulaeByChsCode("%" + Tool.ToStrDBC(this.txtChsCodeFormulae.Text.Trim()))));
                    // ValueMember and DisplayMember point at BindItem properties, so the list
                    // shows Name. Setting SelectedItem to null leaves nothing picked.
                    this.cboChsCodeFormulae.ValueMember = "Value";
                    this.cboChsCodeFormulae.DisplayMember = "Name";
                    this.cboChsCodeFormulae.SelectedItem = null;
                    // When nothing matches, the single prompt item is put back; otherwise the list
                    // opens at once.
                    if (this.cboChsCodeFormulae.Items.Count == 0)
                    {
                        this.cboChsCodeFormulae.Items.Clear();
                        this.cboChsCodeFormulae.Items.Add("请输入拼音码，然后按回车键");
                    }
                    else
                    {
                        this.cboChsCodeFormulae.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                if (e.KeyCode == Keys.Down)
                {
                    // With search text, Down opens the list, selects the first item if there is
                    // one, and moves focus to it. With no text it jumps straight to
                    // mdcChsPrescriptionRow1.
                    if (!string.IsNullOrEmpty(this.txtChsCodeFormulae.Text))
                    {
                        if (!this.cboChsCodeFormulae.DroppedDown) this.cboChsCodeFormulae.DroppedDown = true;
                        if (this.cboChsCodeFormulae.Items.Count > 0) this.cboChsCodeFormulae.SelectedIndex = 0;
                        this.cboChsCodeFormulae.Focus();
                    }
                    else
                    {
                        this.mdcChsPrescriptionRow1.Focus();
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    this.txtChsTelephone.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Hides the tooltip, loads the formula's detail rows, and adds them through
        /// AddRoomFormulae. It then runs check1819.Check1819 on this control when IsMdcChs9_18_PRO
        /// is set.
        /// </summary>
        private void GetFormulaeRoom(int id)
        {
            this.toolTip.Hide(this);
            ChsFormulaeDetailBLL bll = new ChsFormulaeDetailBLL();
            DataTable t = bll.GetChsFormulaeDetailByFormulaeID(id);
            this.AddRoomFormulae(t.Select(), id);
            if (this.IsMdcChs9_18_PRO)
            {
                this.check1819.Check1819(this);
            }
        }

        /// <summary>
        /// Raises SelectChsMdcFormulae with the id as text before any rows are added. It then fills
        /// rows through GetFormulaeRoom when Config.IsConnectBRIMETEC is true, and through
        /// AddLocalFormulae otherwise.
        /// </summary>
        private void GetFormulae(int id)
        {
            if (this.SelectChsMdcFormulae != null)
            {
                this.SelectChsMdcFormulae(id.ToString());
            }
            if (Config.IsConnectBRIMETEC)
            {
                this.GetFormulaeRoom(id);
                // SumChsPrescription runs after GetFormulaeRoom in this branch; the local branch
                // below does not call SumChsPrescription itself.
                this.SumChsPrescription();
            }
            else
            {
                this.toolTip.Hide(this);
                ChsFormulaeDetailBLL bll = new ChsFormulaeDetailBLL();
                DataTable t = bll.GetChsFormulaeDetailByFormulaeID(id);
                this.AddLocalFormulae(t.Select(), id);
                if (this.IsMdcChs9_18_PRO)
                {
                    this.check1819.Check1819(this);
                }
            }
        }
    }
}
