/*
 * Turns what is entered on the main form's Western-medicine and Chinese-herbal prescription tabs
 * into model objects and writes them to storage. The ToUI methods read fixed sets of numbered row
 * controls into medicine lists and a ChinesePrescription. The ToPrescription* builders split a
 * prescription into a patient record and a prescription header, in a plain and a G variant, and
 * take age, date, recipe count and the current patient's identifiers straight from form controls
 * and UserLogin. Save and SaveChs choose or generate a patient ID, insert or update the patient,
 * upsert the header, replace its medicine rows and then refresh the form. Save_BRIMETEC does the
 * same writes through the G business classes and hands back the patient ID it used, and
 * IsBRIMETECPrescribeState derives a flag from stored state and the login database type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Resources;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Facade;
using CalmeVik.RHPS.Common;

namespace CalmeVik.RHPS
{
    public partial class frmMain : Form
    {
        #region 生成处方

        /// <summary>
        /// 获取西药处方药品列表
        /// </summary>
        /// <returns>处方药品列表Medicine</returns>
        private List<Medicine> ToUIMedicineList()
        {
            List<Medicine> list = new List<Medicine>();
            // Visits the nine rows mdcPrescriptionRow1 through mdcPrescriptionRow9. The cast
            // result is dereferenced without a check, so every one of those names must exist among
            // picMdcPrescription's child controls.
            for (int i = 1; i < 10; i++)
            {
                string ctrlName = "mdcPrescriptionRow" + i.ToString();
                CalmeVik.RHPS.Ctrl.MdcPrescriptionRow row = (CalmeVik.RHPS.Ctrl.MdcPrescriptionRow)picMdcPrescription.Controls[ctrlName];
                // A row with an empty drug name is skipped, so blank rows leave no gaps. For
                // example, if only rows 2 and 5 are filled, the list holds two items in row order.
                if (string.IsNullOrEmpty(row.NameMdc)) continue;

                Medicine medicine = new Medicine();
                medicine.DrugName = row.NameMdc;
                medicine.Standards = row.Standards;
                medicine.Count = row.Count;
                medicine.Unit = row.Unit;
                medicine.Usage = row.UseWay;
                medicine.ID = row.ID;
                medicine.RelationID = row.RelationID;
                medicine.InPrice = row.InPrice;
                medicine.OutPrice = row.OutPrice;
                medicine.PriceCode = row.PriceCode;
                medicine.UnitCode = row.UnitCode;
                medicine.InStorageDate = row.InStorageDate;

                list.Add(medicine);
            }
            return list;
        }

        /// <summary>
        /// 获取中药处方药品列表
        /// </summary>
        /// <returns>处方药品列表ChineseMedicine</returns>
        private List<ChineseMedicine> ToUIChineseMedicineList()
        {
            List<ChineseMedicine> list = new List<ChineseMedicine>();
            // Same pattern over the thirty herbal rows mdcChsPrescriptionRow1 to 30. Standards is
            // not copied here because herbal rows are read without it.
            for (int i = 1; i < 31; i++)
            {
                string ctrlName = "mdcChsPrescriptionRow" + i.ToString();
                CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow row = (CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow)picMdcChsPrescription.Controls[ctrlName];
                if (string.IsNullOrEmpty(row.NameMdc)) continue;

                ChineseMedicine medicine = new ChineseMedicine();
                medicine.DrugName = row.NameMdc;
                medicine.Count = row.Count;
                medicine.Unit = row.Unit;
                medicine.Usage = row.UseWay;
                medicine.ID = row.ID;
                medicine.RelationID = row.RelationID;
                medicine.InPrice = row.InPrice;
                medicine.OutPrice = row.OutPrice;
                medicine.PriceCode = row.PriceCode;
                medicine.UnitCode = row.UnitCode;
                medicine.InStorageDate = row.InStorageDate;

                list.Add(medicine);
            }
            return list;
        }

        /// <summary>
        /// 获取中药处方
        /// </summary>
        /// <returns>中药处方</returns>
        private ChinesePrescription ToUIChinesePrescription()
        {
            ChinesePrescription item = new ChinesePrescription();
            item.Address = this.txtChsAddress.Text;

            // Age is kept as one string: the number text followed directly by the unit text from
            // the combo box. The PatientInfo builders instead parse txtChsAge alone into a float.
            item.Age = this.txtChsAge.Text + this.cboChsAgeUnit.Text;
            item.AllocateDruggist = this.txtChsAllocationDruggist.Text;          
            item.Nation = this.cboChsNation.Text;
            item.ClinicalDiagnosis = this.txtChsClinicalDiagnosis.Text;
            item.DruggistSender = this.txtChsSendDruggist.Text;
            item.FeesType = this.cboChsPayType.Text;
            item.Formal = this.txtChsSum.Text;
            item.Telephone = txtChsTelephone.Text;

            item.HealthyID = this.txtChsHealthyID.Text;
            item.MedicalRecordID = this.txtChsPatientNo.Text;
            item.Name = this.txtChsName.Text;
            item.PersonID = this.txtChsPersonNo.Text;
            item.PrescribingDoctor = this.txtChsPrescriptionDoctor.Text;
            // The date becomes text with a four-digit year and two-digit month and day, each
            // followed by 年, 月 or 日. The header builders later read the same picker as a DateTime.
            item.PrescriptionDate = this.dtpChsPrescriptionDate.Value.ToString("yyyy年MM月dd日");
            item.PrescriptionID = this.lblChsID.Text;
            item.Remarks = this.txtChsMemo.Text;
            item.ReviewDoctor = this.txtChsExamineDoctor.Text;
            item.ReviewDruggist = this.txtChsCheckDruggist.Text;
            item.Sex = this.cboChsSex.Text;
            item.SubjectType = this.cboChsSubject.Text;

            item.Weight = this.txtChsWeight.Text;
            // Recipes is the decimal spinner value turned into a string; for example, a spinner
            // value of 3 gives "3".
            item.Recipes = this.numAmount.Value.ToString();

            List<ChineseMedicine> chsMedicineDetail = new List<ChineseMedicine>();
            // Walks the same thirty rows as ToUIChineseMedicineList, but this loop also checks the
            // dose count.
            for (int i = 1; i < 31; i++)
            {
                string ctrlName = "mdcChsPrescriptionRow" + i.ToString();
                CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow row = (CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow)picMdcChsPrescription.Controls[ctrlName];
                if (string.IsNullOrEmpty(row.NameMdc)) continue;
                // A named row with no count is flagged on screen through CountErr and left out of
                // the detail list. Nothing in the returned object signals the omission, so the
                // only trace is the row's own error display. Rows that pass are reset with
                // CountDefault, which means building the prescription also changes how the rows
                // look.
                if (string.IsNullOrEmpty(row.Count))
                {
                    row.CountErr("未录入数量！");
                }
                else
                {
                    row.CountDefault();

                    ChineseMedicine medicine = new ChineseMedicine();
                    medicine.DrugName = row.NameMdc;
                    medicine.Count = row.Count;
                    medicine.Unit = row.Unit;
                    medicine.Usage = row.UseWay;
                    medicine.ID = row.ID;
                    medicine.RelationID = row.RelationID;
                    medicine.InPrice = row.InPrice;
                    medicine.OutPrice = row.OutPrice;
                    medicine.PriceCode = row.PriceCode;
                    medicine.UnitCode = row.UnitCode;
                    medicine.InStorageDate = row.InStorageDate;

                    chsMedicineDetail.Add(medicine);
                }
            }
            item.ChineseMedicineDetail = chsMedicineDetail;

            return item;
        }
        #endregion

        #region 生成处方信息
        
        //广东化验室处方的病人、处方信息
        private PatientInfoG ToPrescriptionPatientInfoG(Prescription prescription)
        {
            PatientInfoG patient = new PatientInfoG();
            patient.Address = prescription.Address;
            // Age comes from txtAge, not from the prescription. Empty text gives 0, and
            // non-numeric text makes float.Parse throw a FormatException.
            if (string.IsNullOrEmpty(this.txtAge.Text))
            {
                patient.Age = 0;
            }
            else
            {
                patient.Age = float.Parse(this.txtAge.Text);
            }
            patient.AgeUnit = this.cboAgeUnit.Text;
            // Taking Date drops the time of day, so LoginDate is today's date at midnight.
            patient.LoginDate = DateTime.Now.Date;
            patient.Name = prescription.Name;
            patient.PersonID = prescription.PersonID;
            patient.HealthyID = prescription.HealthyID;
            patient.Nation = prescription.Nation;
            // Sex starts false and becomes true only when prescription.Sex equals "男" exactly. Any
            // other text, including empty, stays false, and a null Sex would throw.
            patient.Sex = false;
            patient.Telephone = prescription.Telephone;
            // Only the G builders fill ChsCode; it is computed from the patient name through
            // Tool.ToChsCode.
            patient.ChsCode = Tool.ToChsCode(prescription.Name);
            if (prescription.Sex.Equals("男"))
            {
                patient.Sex = true;
            }
            // Weight follows the same rule as age: empty gives 0, otherwise float.Parse, which
            // throws on non-numeric text.
            if (string.IsNullOrEmpty(prescription.Weight))
            {
                patient.Weight = 0;
            }
            else
            {
                patient.Weight = float.Parse(prescription.Weight);
            }

            // The 11 written here falls in the state <= 11 branch of IsBRIMETECPrescribeState when
            // that record is read back.
            patient.State = 11; //设置state为11，表示上传到LIS系统中
            return patient;
       }

       /// <summary>
       /// Same field mapping as the G builder above, but into PatientInfo. It sets no ChsCode and
       /// no State.
       /// </summary>
       private PatientInfo ToPrescriptionPatientInfo(Prescription prescription)
        {
            PatientInfo patient = new PatientInfo();
            patient.Address = prescription.Address;
            if (string.IsNullOrEmpty(this.txtAge.Text))
            {
                patient.Age = 0;
            }
            else
            {
                patient.Age = float.Parse(this.txtAge.Text);
            }
            patient.AgeUnit = this.cboAgeUnit.Text;
            patient.LoginDate = DateTime.Now.Date;
            patient.Name = prescription.Name;
            patient.Nation = prescription.Nation;
            patient.PersonID = prescription.PersonID;
            patient.HealthyID = prescription.HealthyID;
            patient.Sex = false;
            patient.Telephone = prescription.Telephone;

            if (prescription.Sex.Equals("男"))
            {
                patient.Sex = true;
            }
            if (string.IsNullOrEmpty(prescription.Weight))
            {
                patient.Weight = 0;
            }
            else
            {
                patient.Weight = float.Parse(prescription.Weight);
            }
            return patient;
        }
        //广东化验室处方的中草药病人、处方信息
        private PatientInfoG ToPrescriptionPatientInfoG(ChinesePrescription prescription)
        {
            // Herbal counterpart of the Western G patient builder. Age and age unit are read from
            // the herbal tab's txtChsAge and cboChsAgeUnit.
            PatientInfoG patient = new PatientInfoG();
            patient.Address = prescription.Address;
            if (string.IsNullOrEmpty(this.txtChsAge.Text))
            {
                patient.Age = 0;
            }
            else
            {
                patient.Age = float.Parse(this.txtChsAge.Text);
            }

            patient.AgeUnit = this.cboChsAgeUnit.Text;
            patient.LoginDate = DateTime.Now.Date;
            patient.Name = prescription.Name;
            patient.Nation = prescription.Nation;
            patient.ChsCode = Tool.ToChsCode(prescription.Name);
            
            patient.PersonID = prescription.PersonID;
            patient.HealthyID = prescription.HealthyID;
            patient.Sex = false;
            patient.Telephone = prescription.Telephone;
          

            if (prescription.Sex.Equals("男"))
            {
                patient.Sex = true;
            }
            if (string.IsNullOrEmpty(prescription.Weight))
            {
                patient.Weight = 0;
            }
            else
            {
                patient.Weight = float.Parse(prescription.Weight);
            }
            patient.State = 11;  //设置state为11，表示上传到LIS系统中
            return patient;
         }

        //中草药病人信息
        private PatientInfo ToPrescriptionPatientInfo(ChinesePrescription prescription)
        {
            // Plain herbal patient record. It uses the same age, sex and weight rules as the other
            // builders and sets no ChsCode or State.
            PatientInfo patient = new PatientInfo();
            patient.Address = prescription.Address;
            if (string.IsNullOrEmpty(this.txtChsAge.Text))
            {
                patient.Age = 0;
            }
            else
            {
                patient.Age = float.Parse(this.txtChsAge.Text);
            }
            patient.AgeUnit = this.cboChsAgeUnit.Text;
            patient.LoginDate = DateTime.Now.Date;
            patient.Name = prescription.Name;
            patient.Nation = prescription.Nation;
            patient.PersonID = prescription.PersonID;
            patient.HealthyID = prescription.HealthyID;
            patient.Sex = false;
            patient.Telephone = prescription.Telephone;
            if (prescription.Sex.Equals("男"))
            {
                patient.Sex = true;
            }
            if (string.IsNullOrEmpty(prescription.Weight))
            {
                patient.Weight = 0;
            }
            else
            {
                patient.Weight = float.Parse(prescription.Weight);
            }
            return patient;
        }

        //广东化验室处方的中草药处方信息
        private PrescriptionInfoG ToPrescriptionPrescriptionInfoG(ChinesePrescription prescription)
        {
            PrescriptionInfoG prescriptionInfo = new PrescriptionInfoG();
            prescriptionInfo.AllocateDruggist = prescription.AllocateDruggist;
            prescriptionInfo.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
            prescriptionInfo.DruggistSender = prescription.DruggistSender;
            prescriptionInfo.FeesType = prescription.FeesType;
            prescriptionInfo.Formal = prescription.Formal;
            prescriptionInfo.MedicalRecordID = prescription.MedicalRecordID;
            prescriptionInfo.PrescribingDoctor = prescription.PrescribingDoctor;
            // The date is read again from the picker as a DateTime instead of parsing the
            // formatted string stored on the prescription.
            prescriptionInfo.PrescriptionDate = this.dtpChsPrescriptionDate.Value;
            prescriptionInfo.PrescriptionType = this.cboChsPrescriptionType.Text;
            // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to the
            // even neighbour. Whole spinner values pass through unchanged.
            prescriptionInfo.Recipes = Convert.ToInt32(this.numAmount.Value);
            prescriptionInfo.Remark = prescription.Remarks;
            prescriptionInfo.ReviewDoctor = prescription.ReviewDoctor;
            prescriptionInfo.ReviewDruggist = prescription.ReviewDruggist;
            prescriptionInfo.SubjectType = prescription.SubjectType;
            prescriptionInfo.ID = this.lblChsID.Text;

            // Herbal G headers take IsPrescribe from BRIMETEC_DB.IsPrescribe, while the Western G
            // builder always writes false.
            prescriptionInfo.IsPrescribe = BRIMETEC_DB.IsPrescribe;
            // G headers always use the current patient's MedicalRecordID and parsed MedicalType,
            // whatever the IsMedicalRecord setting says. int.Parse throws if MedicalType is not an
            // integer string.
            prescriptionInfo.MID = CalmeVik.RHPS.Facade.UserLogin.CurrentPatient.MedicalRecordID;
            prescriptionInfo.RecordType =int.Parse(CalmeVik.RHPS.Facade.UserLogin.CurrentPatient.MedicalType);
            return prescriptionInfo;
        }

        //中草药处方信息
        private PrescriptionInfo ToPrescriptionPrescriptionInfo(ChinesePrescription prescription)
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
            prescriptionInfo.Recipes = Convert.ToInt32(this.numAmount.Value);
            prescriptionInfo.Remark = prescription.Remarks;
            prescriptionInfo.ReviewDoctor = prescription.ReviewDoctor;
            prescriptionInfo.ReviewDruggist = prescription.ReviewDruggist;
            prescriptionInfo.SubjectType = prescription.SubjectType;
            prescriptionInfo.ID = this.lblChsID.Text;

            // With IsMedicalRecord on, RecordType is the parsed MedicalType and MID is the medical
            // record ID. With it off, RecordType is 0 and MID is CurrentPatient.PaientID, which
            // Save and SaveChs set to the saved patient ID in that same mode.
            if (Properties.Settings.Default.IsMedicalRecord)
            {
                prescriptionInfo.RecordType = Int32.Parse(UserLogin.CurrentPatient.MedicalType); 
                prescriptionInfo.MID = UserLogin.CurrentPatient.MedicalRecordID;
            }
            else
            {
                prescriptionInfo.RecordType = 0;
                prescriptionInfo.MID = UserLogin.CurrentPatient.PaientID;
            }
            return prescriptionInfo;
        }

        //广东化验室处方的西药处方信息
        private PrescriptionInfoG ToPrescriptionPrescriptionInfoG(Prescription prescription)
        {
            PrescriptionInfoG prescriptionInfo = new PrescriptionInfoG();
            prescriptionInfo.AllocateDruggist = prescription.AllocateDruggist;
                  prescriptionInfo.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
            prescriptionInfo.DruggistSender = prescription.DruggistSender;
            prescriptionInfo.FeesType = prescription.FeesType;
            prescriptionInfo.Formal = prescription.Formal;
            prescriptionInfo.MedicalRecordID = prescription.MedicalRecordID;
            prescriptionInfo.PrescribingDoctor = prescription.PrescribingDoctor;
            prescriptionInfo.PrescriptionDate = this.dtpPrescriptionDate.Value;
            prescriptionInfo.PrescriptionType = this.cboPrescriptionType.Text;
            // Western prescriptions always count as one recipe; only the herbal builders read
            // numAmount.
            prescriptionInfo.Recipes = 1;
            prescriptionInfo.Remark = prescription.Remarks;
            prescriptionInfo.ReviewDoctor = prescription.ReviewDoctor;
            prescriptionInfo.ReviewDruggist = prescription.ReviewDruggist;
            prescriptionInfo.SubjectType = prescription.SubjectType;
            // The header ID is whatever lblID shows. Save uses it as the key to decide between
            // update and insert.
            prescriptionInfo.ID = this.lblID.Text;
            prescriptionInfo.IsPrescribe = false;

            prescriptionInfo.MID = CalmeVik.RHPS.Facade.UserLogin.CurrentPatient.MedicalRecordID;
            // Int32.Parse throws a FormatException when MedicalType is not numeric, so a current
            // patient with a usable MedicalType must be set before this runs.
            prescriptionInfo.RecordType = Int32.Parse(CalmeVik.RHPS.Facade.UserLogin.CurrentPatient.MedicalType);

            return prescriptionInfo;
        }

        //西药处方信息
        private PrescriptionInfo ToPrescriptionPrescriptionInfo(Prescription prescription)
        {
            PrescriptionInfo prescriptionInfo = new PrescriptionInfo();
            prescriptionInfo.AllocateDruggist = prescription.AllocateDruggist;

            prescriptionInfo.ClinicalDiagnosis = prescription.ClinicalDiagnosis;
            prescriptionInfo.DruggistSender = prescription.DruggistSender;
            prescriptionInfo.FeesType = prescription.FeesType;
            prescriptionInfo.Formal = prescription.Formal;
            prescriptionInfo.MedicalRecordID = prescription.MedicalRecordID;
            prescriptionInfo.PrescribingDoctor = prescription.PrescribingDoctor;
            prescriptionInfo.PrescriptionDate = this.dtpPrescriptionDate.Value;
            prescriptionInfo.PrescriptionType = this.cboPrescriptionType.Text;
            prescriptionInfo.Recipes = 1;
            prescriptionInfo.Remark = prescription.Remarks;
            prescriptionInfo.ReviewDoctor = prescription.ReviewDoctor;
            prescriptionInfo.ReviewDruggist = prescription.ReviewDruggist;
            prescriptionInfo.SubjectType = prescription.SubjectType;
            prescriptionInfo.ID = this.lblID.Text;

            // Same record-type rule as the herbal builder: the medical record ID and type when the
            // setting is on, otherwise PaientID with type 0.
            if (Properties.Settings.Default.IsMedicalRecord)
            {
                prescriptionInfo.RecordType = Int32.Parse(UserLogin.CurrentPatient.MedicalType); 
                prescriptionInfo.MID = UserLogin.CurrentPatient.MedicalRecordID;
            }
            else
            {
                prescriptionInfo.RecordType = 0;
                prescriptionInfo.MID = UserLogin.CurrentPatient.PaientID;
            }
            return prescriptionInfo;
        }
        #endregion

        #region 保存

        //判断选择的处方是否是在广东化验室已经留样了的处方
        private bool IsBRIMETECPrescribeState(string patientID, string presctipID)
        {
            // An empty prescription ID counts as a new prescription and returns true before any
            // lookup.
            if (string.IsNullOrEmpty(presctipID)) return true; //新建的处方

            GPrescriptionInfoBLL prescriptionInfoBLL = new GPrescriptionInfoBLL();
            GPatientInfoBLL patientInfoBLL = new GPatientInfoBLL();
         
            // The patient is looked up in the G store. If no row is found, the method falls
            // through to the final false.
            DataTable dt = patientInfoBLL.GetPatientInfoByID(patientID);
            if (dt.Rows.Count > 0)
            {
                // Precondition: the State column must hold an integer string, or int.Parse throws.
                int state = int.Parse(dt.Rows[0]["State"].ToString());
                if (state <= 11)  //注册中心及 11--LIS或11--LAND
                {
                    // A login database type containing "Computers" leads into the lookup below.
                    // Any other type returns true for state <= 11 without checking the
                    // prescription. Because "HisComputers" also contains "Computers", the inner
                    // check narrows this branch rather than being a separate case.
                    if (UserLogin.LoginDBType.IndexOf("Computers") >= 0) //是自助机数据库
                    {
                        DataTable subDt = prescriptionInfoBLL.GetPrescriptionInfoByID(presctipID);
                        // Trace: state 11, LoginDBType containing "HisComputers", and a stored
                        // prescription whose IsPrescribe is true returns false. The same case with
                        // another "Computers" type returns true, and a missing prescription
                        // returns false.
                        if (subDt.Rows.Count > 0) //大处方是已留样的已打印的
                        {
                            if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)  //是自助医生站数据库
                            {
                                bool isPrescribe = Convert.ToBoolean(subDt.Rows[0]["IsPrescribe"]);
                                return !isPrescribe;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else  //不存在此处方，则为新建处方
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true; //医生站
                    }
                }
                else if (state == 12)
                {
                    // For state 12 the LoginDBType is not consulted. A stored prescription gives
                    // the inverse of its IsPrescribe, and a missing one falls to false, as does
                    // any state above 12.
                    DataTable subDt = prescriptionInfoBLL.GetPrescriptionInfoByID(presctipID);
                    if (subDt.Rows.Count > 0) //大处方是已留样的已打印的
                    {
                        bool isPrescribe = Convert.ToBoolean(subDt.Rows[0]["IsPrescribe"]);
                        return !isPrescribe;
                    }
                }
            }
            return false;
        }

        private void Open(string id)
        {
            // An ID containing "X" is treated as Western and opened on the Western tab. Any other
            // ID goes to the herbal tab, whose base sub-tab is selected first. If the matching tab
            // page has been removed from tbcPrescription, nothing happens. A null id throws.
            if (id.IndexOf("X") > -1)
            {
                if (this.tbcPrescription.TabPages.Contains(this.tbpMdcPrescription))
                {
                    this.tbcPrescription.SelectedTab = this.tbpMdcPrescription;
                    OpenPrescription(id);
                }
            }
            else
            {
                if (this.tbcPrescription.TabPages.Contains(this.tbpMdcChsPrescription))
                {
                    this.tbcPrescription.SelectedTab = this.tbpMdcChsPrescription;
                    this.tbcChsMdc.SelectedTab = this.tbpChsBasePrescription;
                    OpenPrescriptionChs(id);
                }
            }
        }

        //保存西药处方
        private void Save(Prescription prescrip)
        {
            // An empty patientID means a new patient gets a generated ID when the form shows none.
            Save(prescrip,"");
        }

        //保存西药处方
        private void Save(Prescription prescrip,string patientID)
        {
            PatientInfo p = ToPrescriptionPatientInfo(prescrip);
            PrescriptionInfo pre = ToPrescriptionPrescriptionInfo(prescrip);
            // A patient-ID label of "0" or empty means no stored patient is loaded. The
            // non-short-circuit | evaluates both tests, which is harmless because Text is a
            // string.
            if ((this.lblPatientID.Text.Equals("0")) | (String.IsNullOrEmpty(this.lblPatientID.Text)))
            {
                // A patientID passed in, such as the one Save_BRIMETEC returns, takes the place of
                // generating a new one.
                if (string.IsNullOrEmpty(patientID))
                {
                    //新增，需计算患者档案编号、患者ID
                    string firstStr = DateTime.Now.ToString("yyMMdd") + "0";  //201402270#
                    if (UserLogin.UserID > -1)
                    {
                        firstStr = firstStr + UserLogin.UserID.ToString("00");
                    }
                    else
                    {
                        firstStr = firstStr + "00";
                    }
                    p.ID = patientInfoBLL.GetNewID(firstStr);
                }
                else
                {
                    p.ID = patientID;
                }
                    pre.PatientID = p.ID;
                    patientInfoBLL.Insert(p);
            }
            else
            {
                p.ID = this.lblPatientID.Text;
                // A loaded patient ID is reused. The record is updated if it exists and inserted
                // under that same ID if it does not, so the header always gets pre.PatientID set.
                if (patientInfoBLL.IsExistPatientInfo(p.ID))
                {
                    pre.PatientID = p.ID;
                    patientInfoBLL.Update(p);
                }
                else
                {
                    pre.PatientID = p.ID;
                    patientInfoBLL.Insert(p);
                }
            }

            PrescriptionMedicineBLL preMedicineDetailBLL = new PrescriptionMedicineBLL();
            // The header is upserted by pre.ID. On update, its old medicine rows are deleted first
            // so the loop below re-inserts the full current list. On insert, no delete is needed.
            if (prescriptionInfoBLL.GetPrescriptionInfoByID(pre.ID).Rows.Count > 0)
            {
                prescriptionInfoBLL.Update(pre);
                preMedicineDetailBLL.Delete(pre.ID);
            }
            else
            {
                prescriptionInfoBLL.Insert(pre);
            }

            foreach (Medicine medicine in prescrip.MedicineDetail)
            {
                // RelationID falls back to the drug's own ID before that ID is overwritten with
                // the prescription ID; reversing the two steps would lose the drug ID. These
                // objects belong to prescrip.MedicineDetail and stay changed after the call.
                if (string.IsNullOrEmpty(medicine.RelationID)) medicine.RelationID = medicine.ID;
                medicine.ID = pre.ID;
                preMedicineDetailBLL.Insert(medicine);
            }
            // Only when IsMedicalRecord is off does the current patient take the saved ID and
            // visit date. That PaientID is what the non-record branch of the header builder reads
            // next time.
            if (!Properties.Settings.Default.IsMedicalRecord)
            {
                CalmeVik.RHPS.Facade.UserLogin.CurrentPatient.PaientID = p.ID;
                CalmeVik.RHPS.Facade.UserLogin.CurrentPatient.VisitDate = pre.PrescriptionDate.ToString("yyyy-MM-dd");
            }

            // After saving, the form shows the save result, reopens the Western page, clears
            // btnAdd.Tag and refreshes the grid. Save_BRIMETEC does none of these.
            ShowSave();
            this.pagePrescription1.Open();
            this.btnAdd.Tag = null;
            RefreshGrid();
        }

        /// <summary>
        /// 广州化验室采样
        /// </summary>
        private void Save_BRIMETEC(Prescription prescrip, out string patientID)
        {
            // The out value is set first so it is assigned on every path, and then overwritten
            // with the ID actually used.
            patientID = "";
            GPatientInfoBLL patientInfoBLL = new GPatientInfoBLL();
            PatientInfoG p = ToPrescriptionPatientInfoG(prescrip);
            PrescriptionInfoG pre = ToPrescriptionPrescriptionInfoG(prescrip);

            GPrescriptionInfoBLL prescriptionInfoBLL = new GPrescriptionInfoBLL();

            GPrescriptionMedicineBLL preMedicineDetailBLL = new GPrescriptionMedicineBLL();

            if ((this.lblPatientID.Text.Equals("0")) | (String.IsNullOrEmpty(this.lblPatientID.Text)))
            {
                //新增，需计算患者档案编号、患者ID
                string firstStr = DateTime.Now.ToString("yyMMdd") + "0";  //201402270#
                if (UserLogin.UserID > -1)
                {
                    firstStr = firstStr + UserLogin.UserID.ToString("00");
                }
                else
                {
                    firstStr = firstStr + "00";
                }
                // A new ID is drawn from the plain PatientInfoBLL first. If the G store already
                // has that ID, the G store's own GetNewID supplies a replacement, and that
                // replacement is not checked again.
                CalmeVik.RHPS.BLL.PatientInfoBLL pLab = new CalmeVik.RHPS.BLL.PatientInfoBLL();
                string ids = pLab.GetNewID(firstStr);
                if (patientInfoBLL.IsExistID(ids))
                {
                    ids = patientInfoBLL.GetNewID(firstStr);
                }
                patientID = p.ID = ids;

                pre.PatientID = p.ID;
                patientInfoBLL.Insert(p);
            }
            else
            {
                // An ID already shown on the form is used for both stores. The G patient is
                // updated if present and inserted otherwise.
                patientID = p.ID = this.lblPatientID.Text;
                pre.PatientID = p.ID;
                if (patientInfoBLL.IsExistID(p.ID))
                {
                    patientInfoBLL.Update(p);
                }
                else
                {
                    patientInfoBLL.Insert(p);
                }
            }

            // Same header upsert and delete-then-reinsert of medicine rows as in Save, but against
            // the G tables.
            if (prescriptionInfoBLL.GetPrescriptionInfoByID(pre.ID).Rows.Count > 0)
            {
                prescriptionInfoBLL.Update(pre);
                preMedicineDetailBLL.Delete(pre.ID);
            }
            else
            {
                prescriptionInfoBLL.Insert(pre);
            }

            // This loop changes the same Medicine objects. A later Save on the same prescription
            // finds RelationID already filled and ID already equal to the prescription ID, so it
            // inserts the same values.
            foreach (Medicine medicine in prescrip.MedicineDetail)
            {
                if (string.IsNullOrEmpty(medicine.RelationID)) medicine.RelationID = medicine.ID;
                medicine.ID = pre.ID;
                preMedicineDetailBLL.Insert(medicine);
            }
        }

        /// <summary>
        /// An empty patientID lets SaveChs generate a patient ID when the form shows none.
        /// </summary>
        private void SaveChs(ChinesePrescription prescrip)
        {
            SaveChs(prescrip,"");
        }

        /// <summary>
        /// Herbal counterpart of Save. Patient handling, the header upsert and the write-back rules
        /// are the same; detail rows go through PrescriptionChineseMedicineBLL, and the herbal page
        /// and button are refreshed.
        /// </summary>
        private void SaveChs(ChinesePrescription prescrip,string patientID)
        {
            PatientInfo p = ToPrescriptionPatientInfo(prescrip);
            PrescriptionInfo pre = ToPrescriptionPrescriptionInfo(prescrip);

            if ((this.lblPatientID.Text.Equals("0")) | (String.IsNullOrEmpty(this.lblPatientID.Text)))
            {
                if (string.IsNullOrEmpty(patientID))
                {
                //新增，需计算患者档案编号、患者ID
                string firstStr = DateTime.Now.ToString("yyMMdd") + "0";  //201404270#
                // Same prefix rule as Save: date, "0", then the user ID padded to two digits, or
                // "00" for a negative ID.
                if (UserLogin.UserID > -1)
                {
                    firstStr = firstStr + UserLogin.UserID.ToString("00");
                }
                else
                {
                    firstStr = firstStr + "00";
                }
                     p.ID = patientInfoBLL.GetNewID(firstStr);
                }
                else
                {
                    p.ID = patientID;
                }
                pre.PatientID = p.ID;
                patientInfoBLL.Insert(p);
            }
            else
            {
                p.ID = this.lblPatientID.Text;
                if (patientInfoBLL.IsExistPatientInfo(p.ID))
                {
                    pre.PatientID = p.ID;
                    patientInfoBLL.Update(p);
                }
                else
                {
                    pre.PatientID = p.ID;
                    patientInfoBLL.Insert(p);
                }
            }

            PrescriptionChineseMedicineBLL preChsMedicineDetailBLL = new PrescriptionChineseMedicineBLL();

            // On update, the stored herbal rows for this prescription are deleted before the
            // current ChineseMedicineDetail is inserted, so rows left out by the count check in
            // ToUIChinesePrescription are dropped from storage.
            if (prescriptionInfoBLL.GetPrescriptionInfoByID(pre.ID).Rows.Count > 0)
            {
                prescriptionInfoBLL.Update(pre);
                preChsMedicineDetailBLL.Delete(pre.ID);
            }
            else
            {
                prescriptionInfoBLL.Insert(pre);
            }
            foreach (ChineseMedicine medicine in prescrip.ChineseMedicineDetail)
            {
                // RelationID keeps the original drug ID before ID is overwritten with the
                // prescription ID, the same order as in Save.
                if (string.IsNullOrEmpty(medicine.RelationID)) medicine.RelationID = medicine.ID;
                medicine.ID = pre.ID;
                preChsMedicineDetailBLL.Insert(medicine);
            }
            if (!Properties.Settings.Default.IsMedicalRecord)
            {
                CalmeVik.RHPS.Facade.UserLogin.CurrentPatient.PaientID = p.ID;
                CalmeVik.RHPS.Facade.UserLogin.CurrentPatient.VisitDate = pre.PrescriptionDate.ToString("yyyy-MM-dd");
            }
            
            // Refresh mirrors Save, but reopens pagePrescription2 and clears btnAddChs.Tag.
            ShowSave();
            this.pagePrescription2.Open();
            this.btnAddChs.Tag = null;
            RefreshGrid();
        }
        #endregion
    }


}
