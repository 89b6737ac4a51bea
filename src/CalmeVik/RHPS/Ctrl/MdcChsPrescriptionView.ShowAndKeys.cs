/*
 * Loads a herbal prescription into a grid of numbered row controls and switches the whole screen
 * between a read-only view mode and an edit mode. It also turns the form, together with a
 * ChinesePrescription, into patient, prescription and payment records. ShowData(PrescriptionDelay)
 * fills the header fields and then hands the herb list to the list overload. When
 * Config.IsConnectBRIMETEC is set, that overload replaces each row's saved name, unit, prices and
 * stock with current data from mdcChsRoomBLL.GetSell, then recomputes the totals. The methods
 * share state through UserLogin.CurrentPatient, BRIMETEC_DB.IsPrescribe and the ID held in lblChsID.
 * ClearTextChs resets the header and then calls ClearMedicineChs, which empties the rows and asks
 * prescriptionInfoBLL for a new prescription ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CalmeVik.RHPS.Common;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Facade;

namespace CalmeVik.RHPS.Ctrl
{
    /// <summary>
    /// 门诊处方视图
    /// </summary>
    public partial class MdcChsPrescriptionView : UserControl
    {
        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="prescriptionDelay">中药处方</param>
        public void ShowData(PrescriptionDelay prescriptionDelay)
        {
            // The label takes the patient ID from the session's current patient, not from the
            // patient inside prescriptionDelay.
            lblPatientID.Text = UserLogin.CurrentPatient.PaientID;

            // The int returned by Open is ignored here; ShowPatientInfoChs is where it gets
            // compared with zero.
            pagePrescription2.Open();

            // IsPrescriptionAdd is a string flag. The flag only counts as set when it is
            // non-empty.
            if (!string.IsNullOrEmpty(prescriptionDelay.IsPrescriptionAdd))
            {
                // The substring test is case-sensitive, so "True" does not match. On a match, the
                // rows are emptied and a new ID is generated before edit mode is entered; the
                // details below are then copied in as the start of a new prescription.
                if (prescriptionDelay.IsPrescriptionAdd.IndexOf("true") > -1)
                {
                    ClearMedicineChs();
                    ModeEditMdcChs();
                }
            }

            lblPatientID.Text = UserLogin.CurrentPatient.PaientID;
            cboChsPayType.Text = prescriptionDelay.Prescription.FeesType;
            txtChsHealthyID.Text = prescriptionDelay.Patient.HealthyID;

            txtChsName.Text = prescriptionDelay.Patient.Name;
            // A true Sex maps to 男 and false maps to 女. ShowPatientInfoChs uses the same mapping,
            // and ToPrescriptionPatientInfo reverses it.
            if (prescriptionDelay.Patient.Sex)
            {
                cboChsSex.Text = "男";
            }
            else
            {
                cboChsSex.Text = "女";
            }
            cboChsNation.Text = prescriptionDelay.Patient.Nation;
            txtChsAge.Text = prescriptionDelay.Patient.Age.ToString();
            cboChsAgeUnit.Text = prescriptionDelay.Patient.AgeUnit;
            txtChsWeight.Text = prescriptionDelay.Patient.Weight.ToString();
            cboChsSubject.Text = prescriptionDelay.Prescription.SubjectType;
            cboChsPrescriptionType.Text = prescriptionDelay.Prescription.PrescriptionType;
            txtChsPersonNo.Text = prescriptionDelay.Patient.PersonID;

            txtChsClinicalDiagnosis.Text = prescriptionDelay.Prescription.ClinicalDiagnosis;
            txtChsPatientNo.Text = prescriptionDelay.Prescription.MedicalRecordID;
            txtChsAddress.Text = prescriptionDelay.Patient.Address;

            txtChsMemo.Text = prescriptionDelay.Prescription.Remark;
            txtChsPrescriptionDoctor.Text = prescriptionDelay.Prescription.PrescribingDoctor;
            txtChsExamineDoctor.Text = prescriptionDelay.Prescription.ReviewDoctor;
            txtChsSum.Text = prescriptionDelay.Prescription.Formal;
            txtChsAllocationDruggist.Text = prescriptionDelay.Prescription.AllocateDruggist;
            txtChsCheckDruggist.Text = prescriptionDelay.Prescription.ReviewDruggist;
            txtChsSendDruggist.Text = prescriptionDelay.Prescription.DruggistSender;
            // Recipes is converted to decimal for the NumericUpDown. A value outside the control's
            // Minimum/Maximum makes the assignment throw ArgumentOutOfRangeException.
            numAmount.Value = Convert.ToDecimal(prescriptionDelay.Prescription.Recipes);
            dtpChsPrescriptionDate.Value = prescriptionDelay.Prescription.PrescriptionDate;
            // The effective date arrives as a code string. ClearMedicineChs writes the same
            // control using a yyMMdd-formatted date.
            effectiveDate.SetDate(prescriptionDelay.Prescription.EffectiveCode);

            // With the header filled, the herb rows are loaded by the list overload.
            ShowData(prescriptionDelay.ChineseMedicineDetail);
        }

        /// <summary>
        /// 显示中药处方数据
        /// </summary>
        /// <param name="chineseMdcList">中药列表</param>
        public void ShowData(List<ChineseMedicine> chineseMdcList)
        {
            // The counter starts at 1 because the row controls are named mdcChsPrescriptionRow1,
            // mdcChsPrescriptionRow2 and so on; item i-1 goes into row i. With three herbs, rows 1
            // to 3 are filled and later rows are left as they were. The list must not be longer
            // than the number of named rows, because each index has to find its control.
            for (int i = 1; i <= chineseMdcList.Count; i++)
            {
                ChineseMedicine mdcChs = (ChineseMedicine)chineseMdcList[i-1];
                string mdcName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow mdcChsPrescriptionRow = (MdcChsPrescriptionRow)this.Controls[mdcName];
                // The row is cleared first so that no value from an earlier prescription survives
                // in a field this method does not set.
                mdcChsPrescriptionRow.ClearText();
                mdcChsPrescriptionRow.IsCheck = true;
                mdcChsPrescriptionRow.Count = mdcChs.Count;
                mdcChsPrescriptionRow.NameMdc = mdcChs.DrugName;
                mdcChsPrescriptionRow.ID = mdcChs.ID;
                mdcChsPrescriptionRow.InPrice = mdcChs.InPrice;
                mdcChsPrescriptionRow.InStorageDate = mdcChs.InStorageDate;
                mdcChsPrescriptionRow.OutPrice = mdcChs.OutPrice;
                mdcChsPrescriptionRow.PriceCode = mdcChs.PriceCode;
                mdcChsPrescriptionRow.RelationID = mdcChs.RelationID;
                mdcChsPrescriptionRow.Unit = mdcChs.Unit;
                mdcChsPrescriptionRow.UnitCode = mdcChs.UnitCode;
                mdcChsPrescriptionRow.UseWay = mdcChs.Usage;

                // When connected to the stock database, the saved values just copied are
                // overwritten with current sell data. Otherwise the row keeps exactly what was
                // stored with the prescription.
                if (Config.IsConnectBRIMETEC)
                {
                    // Sell data is looked up by the row's drug ID. Only the first returned row is
                    // used, and an empty result leaves the saved values untouched.
                    DataTable _dtMdc = mdcChsRoomBLL.GetSell(mdcChsPrescriptionRow.ID);
                    if (_dtMdc.Rows.Count > 0)
                    {
                        DataRow drUse = _dtMdc.Rows[0];
                        mdcChsPrescriptionRow.NameMdc = drUse["Name"].ToString();
                        mdcChsPrescriptionRow.Unit = drUse["Unit"].ToString();

                        bool isUnSell = false;
                        // A drug marked as no longer sold takes the else branch below, which
                        // zeroes its prices instead of refreshing them.
                        isUnSell = Convert.ToBoolean(drUse["IsUnSell"]);
                        if (!isUnSell)
                        {
                            mdcChsPrescriptionRow.UnitCode = drUse["UnitCode"].ToString();

                            // The cost price is replaced only when the column is non-empty; a
                            // DBNull value converts to an empty string, so the saved cost price
                            // stays.
                            if (!string.IsNullOrEmpty(drUse["InPrice"].ToString()))
                            {
                                mdcChsPrescriptionRow.InPrice = float.Parse(drUse["InPrice"].ToString());
                            }
                            // When BRIMETEC_DB.IsPrescribe is set, the sell price is scaled by
                            // MdcChsDoctorDiscount. For example, a price of 12.5 with a factor of
                            // 0.8 gives 10.
                            if (BRIMETEC_DB.IsPrescribe)
                            {
                                mdcChsPrescriptionRow.OutPrice = float.Parse(drUse["OutPrice"].ToString()) * BRIMETEC_DB.MdcChsDoctorDiscount;
                            }
                            else
                            {
                                mdcChsPrescriptionRow.OutPrice = float.Parse(drUse["OutPrice"].ToString());
                            }
                            mdcChsPrescriptionRow.InStorageDate = Convert.ToDateTime(drUse["InStorageDate"]);

                            mdcChsPrescriptionRow.PriceCode = drUse["PriceCode"].ToString();
                            // The database Count column goes into CurCount, while the row's own
                            // Count keeps the prescribed quantity copied from the saved herb.
                            mdcChsPrescriptionRow.CurCount = float.Parse(drUse["Count"].ToString());
                            // RelationID is replaced with the ID of the sell record found, tying
                            // the row to the current stock entry.
                            mdcChsPrescriptionRow.RelationID = drUse["ID"].ToString();

                            //药费=售价*数量
                            float mdcCount = float.Parse(mdcChsPrescriptionRow.Count);
                            // Each product is rounded to four decimals through double and then
                            // stored back as float. For example, a quantity of 3 at a price of
                            // 2.35 gives 7.05.
                            mdcChsPrescriptionRow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(mdcCount * mdcChsPrescriptionRow.OutPrice), 4));
                            //成本合计=成本*数量
                            mdcChsPrescriptionRow.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(mdcCount * mdcChsPrescriptionRow.InPrice), 4));

                            // The exact zero test flags an unpriced herb with a dialog and a row
                            // error. The row stays filled, and loading goes on with the next herb.
                            if (mdcChsPrescriptionRow.OutPrice == 0)
                            {
                                MessageBox.Show(string.Format("[{0}]未定价！", mdcChsPrescriptionRow.NameMdc), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                mdcChsPrescriptionRow.CountErr("该药品未定价！");
                            }
                        }
                        else
                        {
                            // For a discontinued herb, the ID, prices, stock and sums are zeroed
                            // so the row adds nothing to the totals. The name and unit set just
                            // above, and the prescribed count, are kept so the user can see which
                            // herb was stopped.
                            mdcChsPrescriptionRow.ID = "";
                            mdcChsPrescriptionRow.UnitCode = "";
                            mdcChsPrescriptionRow.InPrice = 0;
                            mdcChsPrescriptionRow.OutPrice = 0;
                            mdcChsPrescriptionRow.PriceCode = "";
                            mdcChsPrescriptionRow.CurCount = 0;
                            mdcChsPrescriptionRow.RelationID = "";
                            mdcChsPrescriptionRow.MdcSum = 0; //药费
                            mdcChsPrescriptionRow.MdcCostSum = 0; //成本合计

                            MessageBox.Show(string.Format("[{0}]已经停售！", mdcChsPrescriptionRow.NameMdc), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            mdcChsPrescriptionRow.CountErr("该药品已经停售！");
                        }
                        // NameDefault runs on both the sold and the discontinued branch, once the
                        // lookup has found a record.
                        mdcChsPrescriptionRow.NameDefault();
                    }
                }
            }
            
            
            // Totals are recomputed once after every row has been filled, and only in connected
            // mode.
            if (Config.IsConnectBRIMETEC)
            {
                //计算总价及处理费
                SumChsPrescription();
            }

            // When IsMdcChs9_18_PRO is set, the check runs over the whole control after all rows
            // are loaded. It uses the check1819 instance that ClearTextChs recreates.
            if (IsMdcChs9_18_PRO)
            {
                check1819.Check1819(this);
            }
        }

        /// <summary>
        /// 设置为查看模式
        /// </summary>
        public void ModeViewMdcChs()
        {
            // In view mode the add button stays enabled and only delete is disabled.
            btnAddChs.Enabled = true;
            btnDeleteChs.Enabled = false;
            // The code-lookup controls are always hidden in view mode; ModeEditMdcChs decides
            // whether to show them again.
            lblMdcChsChsCodeMsg.Visible = false;
            txtMdcChsChsCode.Visible = false;
            cboMdcChsChsCode.Visible = false;

            cboChsNation.Enabled = false;
            txtChsAddress.ReadOnly = true;
            txtChsAge.ReadOnly = true;
            cboChsAgeUnit.Enabled = false;
            txtChsAllocationDruggist.ReadOnly = true;
            txtChsClinicalDiagnosis.ReadOnly = true;
            txtChsSendDruggist.ReadOnly = true;
            cboChsPayType.Enabled = false;
            txtChsSum.ReadOnly = true;
            txtChsHealthyID.ReadOnly = true;
            txtChsPatientNo.ReadOnly = true;
            txtChsName.ReadOnly = true;
            txtChsPersonNo.ReadOnly = true;
            txtChsPrescriptionDoctor.ReadOnly = true;
            dtpChsPrescriptionDate.Enabled = false;
            txtChsMemo.ReadOnly = true;
            txtChsExamineDoctor.ReadOnly = true;
            txtChsCheckDruggist.ReadOnly = true;
            cboChsSex.Enabled = false;
            cboChsSubject.Enabled = false;
            txtChsWeight.ReadOnly = true;
            cboChsPrescriptionType.Enabled = false;
            numAmount.Enabled = false;
            lblChsCode.Visible=false;
            txtChsCodeFormulae.Visible=false;
            cboChsCodeFormulae.Visible=false;
            btnClear.Visible = false;

            txtChsTelephone.ReadOnly = true;
            txtChsTelephone.BackColor = this.BackColor;

            // Read-only fields get the control's own background, and their borders are removed
            // below, so they read as plain text. ModeEditMdcChs restores a white background and
            // FixedSingle borders on the same fields.
            numAmount.BackColor = this.BackColor;
            txtChsAddress.BackColor = this.BackColor;
            txtChsAge.BackColor = this.BackColor;
            cboChsAgeUnit.BackColor = this.BackColor;
            txtChsAllocationDruggist.BackColor = this.BackColor;
            txtChsClinicalDiagnosis.BackColor = this.BackColor;
            txtChsSendDruggist.BackColor = this.BackColor;
            cboChsPayType.BackColor = this.BackColor;
            txtChsSum.BackColor = this.BackColor;
            txtChsHealthyID.BackColor = this.BackColor;
            txtChsPatientNo.BackColor = this.BackColor;
            txtChsName.BackColor = this.BackColor;
            txtChsPersonNo.BackColor = this.BackColor;
            txtChsPrescriptionDoctor.BackColor = this.BackColor;
            dtpChsPrescriptionDate.BackColor = this.BackColor;
            txtChsMemo.BackColor = this.BackColor;
            txtChsExamineDoctor.BackColor = this.BackColor;
            txtChsCheckDruggist.BackColor = this.BackColor;
            cboChsSex.BackColor = this.BackColor;
            cboChsSubject.BackColor = this.BackColor;
            txtChsWeight.BackColor = this.BackColor;
            cboChsPrescriptionType.BackColor = this.BackColor;

            txtChsTelephone.BorderStyle = BorderStyle.None;
            numAmount.BorderStyle = BorderStyle.None;
            txtChsAddress.BorderStyle = BorderStyle.None;
            txtChsAge.BorderStyle = BorderStyle.None;
            txtChsAllocationDruggist.BorderStyle = BorderStyle.None;
            txtChsClinicalDiagnosis.BorderStyle = BorderStyle.None;
            txtChsSendDruggist.BorderStyle = BorderStyle.None;
            txtChsSum.BorderStyle = BorderStyle.None;
            txtChsHealthyID.BorderStyle = BorderStyle.None;
            txtChsPatientNo.BorderStyle = BorderStyle.None;
            txtChsName.BorderStyle = BorderStyle.None;
            txtChsPersonNo.BorderStyle = BorderStyle.None;
            txtChsPrescriptionDoctor.BorderStyle = BorderStyle.None;
            txtChsMemo.BorderStyle = BorderStyle.None;
            txtChsExamineDoctor.BorderStyle = BorderStyle.None;
            txtChsCheckDruggist.BorderStyle = BorderStyle.None;
            txtChsWeight.BorderStyle = BorderStyle.None;

            // The effective-date control has its own view mode, which is switched along with the
            // form.
            effectiveDate.ModeView();

            // Rows 1 to 36 are looked up by name. Each of them must exist, since every one has its
            // mode switched.
            for (int i = 1; i < 37; i++)
            {
                string mdcName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow mdcChsPrescriptionRow = (MdcChsPrescriptionRow)this.Controls[mdcName];
                mdcChsPrescriptionRow.ModeView();
            }

            //设置模式
            MdcChsPrescriptionModeState = ModeState.View;
        }

        /// <summary>
        /// 设置为编辑模式
        /// </summary>
        public void ModeEditMdcChs()
        {
            // The lookup controls are hidden first and shown again only when the login database
            // type contains "HisComputers" and IsMedicalRecord_PRO is false. Both conditions must
            // hold.
            lblMdcChsChsCodeMsg.Visible = false;
            txtMdcChsChsCode.Visible = false;
            cboMdcChsChsCode.Visible = false;

            if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
            {
                if (!IsMedicalRecord_PRO)
                {
                    lblMdcChsChsCodeMsg.Visible = true;
                    txtMdcChsChsCode.Visible = true;
                    cboMdcChsChsCode.Visible = true;
                }
            }


            // Every field that ModeViewMdcChs locked is unlocked here, one setting per field, in
            // matching order.
            btnAddChs.Enabled = true;
            btnDeleteChs.Enabled = true;
            cboChsNation.Enabled = true;
            txtChsAddress.ReadOnly = false;
            txtChsAge.ReadOnly = false;
            cboChsAgeUnit.Enabled = true;
            txtChsAllocationDruggist.ReadOnly = false;
            txtChsClinicalDiagnosis.ReadOnly = false;
            txtChsSendDruggist.ReadOnly = false;
            cboChsPayType.Enabled = true;
            txtChsSum.ReadOnly = false;
            txtChsHealthyID.ReadOnly = false;
            txtChsPatientNo.ReadOnly = false;
            txtChsName.ReadOnly = false;
            txtChsPersonNo.ReadOnly = false;
            txtChsPrescriptionDoctor.ReadOnly = false;
            dtpChsPrescriptionDate.Enabled = true;
            txtChsMemo.ReadOnly = false;
            txtChsExamineDoctor.ReadOnly = false;
            txtChsCheckDruggist.ReadOnly = false;
            cboChsSex.Enabled = true;
            cboChsSubject.Enabled = true;
            txtChsWeight.ReadOnly = false;
            txtChsTelephone.ReadOnly = false;
            cboChsPrescriptionType.Enabled = true;
            numAmount.Enabled = true;
            lblChsCode.Visible = true;
            txtChsCodeFormulae.Visible = true;
            cboChsCodeFormulae.Visible = true;
            btnClear.Visible = true;

            // A white background and single borders undo the flat look applied in view mode.
            numAmount.BackColor = Color.White;
            txtChsAddress.BackColor = Color.White;
            txtChsAge.BackColor = Color.White;
            cboChsAgeUnit.BackColor = Color.White;
            txtChsAllocationDruggist.BackColor = Color.White;
            txtChsClinicalDiagnosis.BackColor = Color.White;
            txtChsSendDruggist.BackColor = Color.White;
            cboChsPayType.BackColor = Color.White;
            txtChsSum.BackColor = Color.White;
            txtChsHealthyID.BackColor = Color.White;
            txtChsPatientNo.BackColor = Color.White;
            txtChsName.BackColor = Color.White;
            txtChsPersonNo.BackColor = Color.White;
            txtChsPrescriptionDoctor.BackColor = Color.White;
            dtpChsPrescriptionDate.BackColor = Color.White;
            txtChsMemo.BackColor = Color.White;
            txtChsExamineDoctor.BackColor = Color.White;
            txtChsCheckDruggist.BackColor = Color.White;
            cboChsSex.BackColor = Color.White;
            cboChsSubject.BackColor = Color.White;
            txtChsWeight.BackColor = Color.White;
            cboChsPrescriptionType.BackColor = Color.White;
            txtChsTelephone.BackColor = Color.White;

            txtChsTelephone.BorderStyle = BorderStyle.FixedSingle;
            numAmount.BorderStyle = BorderStyle.FixedSingle;
            txtChsAddress.BorderStyle = BorderStyle.FixedSingle;
            txtChsAge.BorderStyle = BorderStyle.FixedSingle;
            txtChsAllocationDruggist.BorderStyle = BorderStyle.FixedSingle;
            txtChsClinicalDiagnosis.BorderStyle = BorderStyle.FixedSingle;
            txtChsSendDruggist.BorderStyle = BorderStyle.FixedSingle;
            txtChsSum.BorderStyle = BorderStyle.FixedSingle;
            txtChsHealthyID.BorderStyle = BorderStyle.FixedSingle;
            txtChsPatientNo.BorderStyle = BorderStyle.FixedSingle;
            txtChsName.BorderStyle = BorderStyle.FixedSingle;
            txtChsPersonNo.BorderStyle = BorderStyle.FixedSingle;
            txtChsPrescriptionDoctor.BorderStyle = BorderStyle.FixedSingle;
            txtChsMemo.BorderStyle = BorderStyle.FixedSingle;
            txtChsExamineDoctor.BorderStyle = BorderStyle.FixedSingle;
            txtChsCheckDruggist.BorderStyle = BorderStyle.FixedSingle;
            txtChsWeight.BorderStyle = BorderStyle.FixedSingle;


            // The effective-date control and every row control are switched to edit mode too, so
            // the whole screen becomes editable together.
            effectiveDate.ModeEdit();

            for (int i = 1; i < 37; i++)
            {
                string mdcName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow mdcChsPrescriptionRow = (MdcChsPrescriptionRow)this.Controls[mdcName];
                mdcChsPrescriptionRow.ModeEdit();
            }

            //设置模式
            MdcChsPrescriptionModeState = ModeState.Edit;
        }

        /// <summary>
        /// 转换为处方患者信息对象
        /// </summary>
        /// <param name="prescription"></param>
        /// <returns></returns>
        public PatientInfoG ToPrescriptionPatientInfoG(ChinesePrescription prescription)
        {
            // Most fields come from the prescription argument, but age and age unit are read
            // straight from the form controls.
            PatientInfoG patientInfo = new PatientInfoG();
            patientInfo.Address = prescription.Address;
            // An empty age is saved as 0. Non-numeric text makes float.Parse throw
            // FormatException.
            if (string.IsNullOrEmpty(txtChsAge.Text))
            {
                patientInfo.Age = 0;
            }
            else
            {
                patientInfo.Age = float.Parse(txtChsAge.Text);
            }
            patientInfo.AgeUnit = cboChsAgeUnit.Text;
            // Only the date part of the current time is stored as the login date.
            patientInfo.LoginDate = DateTime.Now.Date;
            patientInfo.Name = prescription.Name;
            patientInfo.Nation = prescription.Nation;
            // Only this G variant stores a code derived from the patient's name.
            patientInfo.ChsCode = CalmeVik.RHPS.Common.Tool.ToChsCode(prescription.Name);
            patientInfo.PersonID = prescription.PersonID;
            patientInfo.HealthyID = prescription.HealthyID;
            // Sex starts as false and becomes true only for exactly 男. Any other text, including 女
            // or an empty string, stays false. prescription.Sex must not be null, because Equals
            // is called on it.
            patientInfo.Sex = false;
            patientInfo.Telephone = prescription.Telephone;
            if (prescription.Sex.Equals("男"))
            {
                patientInfo.Sex = true;
            }
            // Weight is text on the prescription. Null or empty becomes 0, and anything else must
            // parse as a number.
            if (String.IsNullOrEmpty(prescription.Weight))
            {
                patientInfo.Weight = 0;
            }
            else
            {
                patientInfo.Weight = float.Parse(prescription.Weight);
            }

            // State is always fixed at 11 here. The non-G PatientInfo builder sets no State at
            // all.
            patientInfo.State = 11;
            return patientInfo;
        }

        /// <summary>
        /// 转换为处方患者信息对象
        /// </summary>
        /// <param name="prescription"></param>
        /// <returns></returns>
        public PatientInfo ToPrescriptionPatientInfo(ChinesePrescription prescription)
        {
            // This builds the same field mapping as ToPrescriptionPatientInfoG, but without the
            // name-derived code and the fixed State.
            PatientInfo patientInfo = new PatientInfo();
            patientInfo.Address = prescription.Address;
            if (string.IsNullOrEmpty(txtChsAge.Text))
            {
                patientInfo.Age = 0;
            }
            else
            {
                patientInfo.Age = float.Parse(txtChsAge.Text);
            }
            patientInfo.AgeUnit = cboChsAgeUnit.Text;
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
            if (String.IsNullOrEmpty(prescription.Weight))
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
        /// 转换为处方对象
        /// </summary>
        /// <param name="prescription"></param>
        /// <returns></returns>
        public PrescriptionInfo ToPrescriptionPrescriptionInfo(ChinesePrescription prescription)
        {
            // Prescription fields are copied from the argument, while the date, prescription type
            // and recipe count are read from the form controls.
            PrescriptionInfo prescriptionInfo = new PrescriptionInfo();
            prescriptionInfo.AllocateDruggist = prescription.AllocateDruggist;
            prescriptionInfo.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
            prescriptionInfo.DruggistSender = prescription.DruggistSender;
            prescriptionInfo.FeesType = prescription.FeesType;
            prescriptionInfo.Formal = prescription.Formal;
            prescriptionInfo.MedicalRecordID = prescription.MedicalRecordID;
            prescriptionInfo.PrescribingDoctor = prescription.PrescribingDoctor;
            prescriptionInfo.PrescriptionDate = dtpChsPrescriptionDate.Value;
            prescriptionInfo.PrescriptionType = cboChsPrescriptionType.Text;
            // Herbal prescriptions always get an empty injection type.
            prescriptionInfo.InjectionType = "";
            // Convert.ToInt32 on a decimal rounds half to even, so 2.5 would become 2. A
            // whole-number count passes through unchanged.
            prescriptionInfo.Recipes = Convert.ToInt32(numAmount.Value);
            prescriptionInfo.Remark = prescription.Remarks;
            prescriptionInfo.ReviewDoctor = prescription.ReviewDoctor;
            prescriptionInfo.ReviewDruggist = prescription.ReviewDruggist;
            prescriptionInfo.SubjectType = prescription.SubjectType;
            // The ID comes from lblChsID, which ClearMedicineChs fills, and not from the
            // prescription argument.
            prescriptionInfo.ID = lblChsID.Text;
            // In medical-record mode, the session's medical type must parse as an integer and the
            // medical record ID is used. Otherwise the record type is 0 and the patient ID serves
            // as the MID.
            if (IsMedicalRecord_PRO)
            {
                prescriptionInfo.RecordType = Int32.Parse(UserLogin.CurrentPatient.MedicalType);
                prescriptionInfo.MID = UserLogin.CurrentPatient.MedicalRecordID;
            }
            else
            {
                prescriptionInfo.RecordType = 0;
                prescriptionInfo.MID = UserLogin.CurrentPatient.PaientID;
            } 
            // The effective code is read back from the date control that ClearMedicineChs or
            // ShowData set.
            prescriptionInfo.EffectiveCode = effectiveDate.GetDate();

            return prescriptionInfo;
        }

        /// <summary>
        /// 转换为处方对象
        /// </summary>
        /// <param name="prescription"></param>
        /// <returns></returns>
        public PrescriptionInfoG ToPrescriptionPrescriptionInfoG(ChinesePrescription prescription)
        {
            // Unlike the non-G builder, this one sets no injection type and no effective code. It
            // also always takes the medical-record values from the session patient, whatever
            // IsMedicalRecord_PRO says.
            PrescriptionInfoG prescriptionInfo = new PrescriptionInfoG();
            prescriptionInfo.AllocateDruggist = prescription.AllocateDruggist;
            prescriptionInfo.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
            prescriptionInfo.DruggistSender = prescription.DruggistSender;
            prescriptionInfo.FeesType = prescription.FeesType;
            prescriptionInfo.Formal = prescription.Formal;
            prescriptionInfo.MedicalRecordID = prescription.MedicalRecordID;
            prescriptionInfo.PrescribingDoctor = prescription.PrescribingDoctor;
            prescriptionInfo.PrescriptionDate = dtpChsPrescriptionDate.Value;
            prescriptionInfo.PrescriptionType = cboChsPrescriptionType.Text;
            prescriptionInfo.Recipes = Convert.ToInt32(numAmount.Value);
            prescriptionInfo.Remark = prescription.Remarks;
            prescriptionInfo.ReviewDoctor = prescription.ReviewDoctor;
            prescriptionInfo.ReviewDruggist = prescription.ReviewDruggist;
            prescriptionInfo.SubjectType = prescription.SubjectType;
            prescriptionInfo.ID = lblChsID.Text;

            // The IsPrescribe flag is stored with the record, the same flag that decides whether
            // ShowData applies the price factor.
            prescriptionInfo.IsPrescribe = BRIMETEC_DB.IsPrescribe;

            prescriptionInfo.MID = UserLogin.CurrentPatient.MedicalRecordID;
            prescriptionInfo.RecordType = Int32.Parse(UserLogin.CurrentPatient.MedicalType);

            return prescriptionInfo;
        }

        /// <summary>
        /// 清除控件文本为默认
        /// </summary>
        public void ClearTextChs()
        {
            // The lookup combo is reset so it holds only the default item.
            cboMdcChsChsCode.Items.Clear();
            cboMdcChsChsCode.Items.Add(ITEM_DEFAULT);
            // A patient ID of "0" marks the form as holding no loaded patient.
            lblPatientID.Text = "0";
            txtChsAddress.Text = "";
            txtChsAge.Text = "";
            cboChsAgeUnit.Text = "年";
            txtChsAllocationDruggist.Text = "";
            txtChsClinicalDiagnosis.Text = "";
            txtChsSendDruggist.Text = "";
            cboChsPayType.Text = "自费";
            txtChsSum.Text = "";
            txtChsHealthyID.Text = "";
            txtChsPatientNo.Text = "";
            txtChsName.Text = "";
            txtChsPersonNo.Text = "";
            cboChsNation.Text = "汉族";
            txtChsTelephone.Text = "";
            // The effective date is set EffectDay days from today and formatted as two-digit year,
            // month and day; with EffectDay = 3 it falls three days ahead.
            effectiveDate.SetDate(DateTime.Now.AddDays(EffectDay).ToString("yyMMdd"));
            // Without a logged-in user name, the doctor field gets the PrescriptionDoctor_PRO
            // default and stays editable. Otherwise it is filled with the login name and locked.
            if (string.IsNullOrEmpty(UserLogin.UserName))
            {
                txtChsPrescriptionDoctor.Text = PrescriptionDoctor_PRO;
                txtChsPrescriptionDoctor.Enabled = true;
            }
            else
            {
                txtChsPrescriptionDoctor.Text = UserLogin.UserName;
                txtChsPrescriptionDoctor.Enabled = false;
            }
            txtChsMemo.Text = "";
            txtChsExamineDoctor.Text = "";
            txtChsCheckDruggist.Text = "";
            cboChsSex.Text = "男";
            cboChsSubject.Text = SubjectType_PRO;
            txtChsWeight.Text = "";
            // MdcChsAmount must lie within the NumericUpDown's range, or the assignment throws.
            numAmount.Value = MdcChsAmount;
            // UnitCount is assigned through the row type rather than a single row, so the value
            // applies to all row controls at once.
            MdcChsPrescriptionRow.UnitCount = MdcChsUseCount;
            cboChsPrescriptionType.Text = MoubleMdc_PRO;
            // A fresh checker instance replaces the one that ShowData's check runs on.
            check1819 = new ChsContraindication();
            // The rows are cleared last. ClearMedicineChs also sets the effective date,
            // prescription date and doctor field again, and generates the new ID.
            ClearMedicineChs();
        }

        /// <summary>
        /// 清除中药
        /// </summary>
        public void ClearMedicineChs()
        {
            // Clearing the herbs also resets both dates, so a new prescription never inherits the
            // previous one's dates.
            effectiveDate.SetDate(DateTime.Now.AddDays(EffectDay).ToString("yyMMdd"));
            dtpChsPrescriptionDate.Value = DateTime.Now.Date;
            // Each of the 36 named rows is re-checked and emptied.
            for (int i = 1; i < 37; i++)
            {
                string mdcName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow mdcChsPrescriptionRow = (MdcChsPrescriptionRow)this.Controls[mdcName];
                mdcChsPrescriptionRow.IsCheck = true;
                mdcChsPrescriptionRow.ClearText();
            }

            // The ID seed is "ZR", today's date as yyMMdd, then "0", then the user ID formatted
            // with at least two digits. User 7 gives ...007, and user 123 gives ...0123. With no
            // user (ID -1 or lower), the seed ends in "000".
            string newID = "ZR" + DateTime.Now.ToString("yyMMdd") + "0";
            if (Facade.UserLogin.UserID > -1)
            {
                newID = newID + Facade.UserLogin.UserID.ToString("00");
            }
            else
            {
                newID = newID + "00";
            }
            // GetNewID receives the seed and returns the ID that is displayed. Save methods later
            // read that ID back from lblChsID.
            lblChsID.Text = prescriptionInfoBLL.GetNewID(newID);
            // The add button's Tag is reset along with the rows.
            btnAddChs.Tag = null;


            // With no logged-in name, the doctor field is only unlocked and its current text is
            // kept.
            if (string.IsNullOrEmpty(UserLogin.UserName))
            {
                txtChsPrescriptionDoctor.Enabled = true;
            }
            else
            {
                txtChsPrescriptionDoctor.Text = UserLogin.UserName;
                txtChsPrescriptionDoctor.Enabled = false;
            }
        }

        /// <summary>
        /// 转换为消费单
        /// </summary>
        /// <param name="prescription"></param>
        /// <returns></returns>
        public Consumption ToConsumption(ChinesePrescription prescription)
        {
            // The payment record combines the prescription's ID and recipe count with totals read
            // from the form.
            Consumption consumption = new Consumption();
            consumption.ID = prescription.PrescriptionID;
            // Recipes is text parsed as Int16, so it must be numeric and no larger than 32767.
            consumption.Amount = Int16.Parse(prescription.Recipes);
            // lblChsCost and txtChsSum must both hold numbers before this call; empty text makes
            // float.Parse throw FormatException.
            consumption.Cost = float.Parse(lblChsCost.Text);
            consumption.PayDate = DateTime.Now.Date;
            consumption.RealPay = float.Parse(txtChsSum.Text);
            consumption.Worker = UserLogin.UserName;
            // The IsPrescribe flag is copied so the payment matches how prices were computed.
            consumption.IsPrescribe = BRIMETEC_DB.IsPrescribe;

            return consumption;
        }

        /// <summary>
        /// 获加载据数
        /// </summary>
        /// <param name="tbl">患者数据</param>
        public void ShowPatientInfoChs(DataTable tbl)
        {
            // Only the first row of the table is used, and an empty table leaves the form and
            // session unchanged.
            if (tbl.Rows.Count > 0)
            {
               
                // The page is hidden before the patient fields are overwritten and then opened
                // again once the new current patient is set.
                pagePrescription2.Visible = false;
                DataRow rowCurrPatient = tbl.Rows[0];
                lblPatientID.Text = rowCurrPatient["ID"].ToString();
                txtChsName.Text = rowCurrPatient["Name"].ToString();
                if (Convert.ToBoolean(rowCurrPatient["Sex"]))
                {
                    cboChsSex.Text = "男";
                }
                else
                {
                    cboChsSex.Text = "女";
                }
                txtChsAge.Text = rowCurrPatient["Age"].ToString();
                cboChsAgeUnit.Text = rowCurrPatient["AgeUnit"].ToString();
                txtChsWeight.Text = rowCurrPatient["Weight"].ToString();
                txtChsPersonNo.Text = rowCurrPatient["PersonID"].ToString();
                txtChsAddress.Text = rowCurrPatient["Address"].ToString();
                txtChsHealthyID.Text = rowCurrPatient["HealthyID"].ToString();

                // The session's current patient is replaced by a new object that carries only the
                // ID and visit date. ShowData and the prescription builders read from this object
                // afterwards.
                UserLogin.CurrentPatient = new PaientPass();
                UserLogin.CurrentPatient.PaientID = lblPatientID.Text;
                // The visit date is stored as a yyyy-MM-dd string rather than a DateTime.
                UserLogin.CurrentPatient.VisitDate = DateTime.Now.ToString("yyyy-MM-dd");

               
                if (pagePrescription2.Open() > 0)
                {
                    
                }
            }
        }

        #region 事件处理

        /// <summary>
        /// Enter moves focus along a fixed chain: memo, then amount, then prescribing doctor.
        /// </summary>
        private void txtChsMemo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                numAmount.Focus();
            }
        }

        private void numAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtChsPrescriptionDoctor.Focus();
            }
        }

        /// <summary>
        /// Patient fields chain from pay type to health ID, name, sex and nation on Enter. Up steps
        /// back one field where a handler exists.
        /// </summary>
        private void txtChsHealthyID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtChsName.Focus();
            }
        }

        /// <summary>
        /// From the name field, Enter goes forward to sex and Up goes back to the health ID.
        /// </summary>
        private void txtChsName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cboChsSex.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                txtChsHealthyID.Focus();
            }
        }

        /// <summary>
        /// Sex moves forward to nation or back to name.
        /// </summary>
        private void cboChsSex_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cboChsNation.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                txtChsName.Focus();
            }
        }

        /// <summary>
        /// Enter on age goes to the age unit, and Up returns to nation.
        /// </summary>
        private void txtChsAge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cboChsAgeUnit.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                cboChsNation.Focus();
            }
        }

       
        /// <summary>
        /// Enter on pay type jumps to the health ID, the start of the patient-field chain.
        /// </summary>
        private void cboChsPayType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtChsHealthyID.Focus();
            }
        }
        #endregion
    }
}
