/*
 * Builds full prescription objects from a header row, the patient record and detail rows, and
 * forwards the remaining prescription queries and writes to PrescriptionInfoDAL.
 * GetChinesePrescription fills a ChinesePrescription with herbal medicine lines. GetPrescription
 * fills a Prescription with ordinary medicine lines; when it finds none, it hands the whole build
 * to GetInjectionToPrescription, which reads infusion entries instead. That method merges infusion
 * entries by ID into fee items when the ID contains "M", and into medicine lines otherwise. Insert
 * sets IsPrescribe from the current user-pay flag before saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Common;
using NormeTra.Net.Unit;
using NormeTra.BRIMETEC.Model;
using Medicine = NormeTra.RHPS.Model.Medicine;
using ChineseMedicine = NormeTra.RHPS.Model.ChineseMedicine;

namespace NormeTra.RHPS.BLL
{
    public class PrescriptionInfoBLL
    {
        /// <summary>
        /// Shared by the builders and every pass-through method; GetInjectionToPrescription creates
        /// its own DAL and patient BLL instead of using these fields.
        /// </summary>
        private PrescriptionInfoDAL prescriptionInfoDAL = new PrescriptionInfoDAL();
        private PatientInfoBLL patientInfoBLL = new PatientInfoBLL();
        /// <summary>
        /// Returns a blank ChinesePrescription, not null, when no header row matches id, and
        /// PrescriptionID then stays unset, so callers can tell a miss by checking that field.
        /// </summary>
        public ChinesePrescription GetChinesePrescription(string id)
        {
            ChinesePrescription chinesePrescription = new ChinesePrescription();
            DataTable dt = prescriptionInfoDAL.GetPrescriptionInfoByID(id);
            if (dt.Rows.Count <= 0)
            {
                return chinesePrescription;
            }
            DataRow dr = dt.Rows[0];
            string pid = dr["PatientID"].ToString();
            chinesePrescription.AllocateDruggist = dr["AllocateDruggist"].ToString();
            chinesePrescription.ClinicalDiagnosis = dr["ClinicalDiagnosis"].ToString();
            chinesePrescription.DruggistSender = dr["DruggistSender"].ToString();
            chinesePrescription.FeesType = dr["FeesType"].ToString();
            chinesePrescription.Formal = dr["Formal"].ToString();
            chinesePrescription.Cost = Converter.StrToFloat(dr["Cost"].ToString(), 0);
            chinesePrescription.MedicalRecordID = dr["MedicalRecordID"].ToString();
            chinesePrescription.Recipes = dr["Recipes"].ToString();
            chinesePrescription.PrescribingDoctor = dr["PrescribingDoctor"].ToString();
            chinesePrescription.PrescriptionDate = dr["PrescriptionDate"].ToString();
            chinesePrescription.Remarks = dr["Remark"].ToString();
            chinesePrescription.ReviewDoctor = dr["ReviewDoctor"].ToString();
            chinesePrescription.ReviewDruggist = dr["ReviewDruggist"].ToString();
            chinesePrescription.SubjectType = dr["SubjectType"].ToString();
            chinesePrescription.Cost = Converter.StrToFloat(dr["Cost"].ToString(), 0);
            chinesePrescription.PrescriptionID = id;
            //病人基本信息
            DataTable dtPast = patientInfoBLL.GetPatientInfoByID(pid);
            if (dtPast.Rows.Count > 0)
            {
                chinesePrescription.Telephone = dtPast.Rows[0]["Telephone"].ToString();
                chinesePrescription.Weight = dtPast.Rows[0]["Weight"].ToString();//kg
                chinesePrescription.Address = dtPast.Rows[0]["Address"].ToString();
                // Age and AgeUnit are joined with no separator, so the unit text follows the
                // number directly.
                chinesePrescription.Age = dtPast.Rows[0]["Age"].ToString() + dtPast.Rows[0]["AgeUnit"].ToString();
                chinesePrescription.HealthyID = dtPast.Rows[0]["HealthyID"].ToString();
                chinesePrescription.Name = dtPast.Rows[0]["Name"].ToString();
                chinesePrescription.Nation = dtPast.Rows[0]["Nation"].ToString();
                chinesePrescription.PersonID = dtPast.Rows[0]["PersonID"].ToString();
                // bool.Parse accepts only "True" or "False" (any case, surrounding spaces
                // allowed). True maps to the male label and False to the female one. An empty or
                // any other Sex value throws FormatException and stops the whole build.
                chinesePrescription.Sex = bool.Parse(dtPast.Rows[0]["Sex"].ToString()) ? "男" : "女";
            }
            //处方药品信息
            PrescriptionChineseMedicineBLL ppBLL = new PrescriptionChineseMedicineBLL();
            DataTable dtDetail = ppBLL.GetPrescriptionMedicineByID(id);
            // A header with no detail rows is still returned with its header and patient data;
            // nothing is added to ChineseMedicineDetail.
            if (dtDetail.Rows.Count <= 0)
            {
                return chinesePrescription;
            }
            foreach (DataRow drDetail in dtDetail.Rows)
            {//中草药
                ChineseMedicine medicine = new ChineseMedicine();
                medicine.RelationID = medicine.ID = drDetail["ID"].ToString();
                medicine.Count = drDetail["Count"].ToString();
                medicine.Usage = drDetail["UseWay"].ToString();
                medicine.DrugName = drDetail["Name"].ToString();
                medicine.Unit = drDetail["Unit"].ToString();
                medicine.UnitCode = drDetail["UnitCode"].ToString();
                medicine.Standards = drDetail["Standards"].ToString();
                medicine.MedicalInsuranceID = drDetail["MedicalInsuranceID"].ToString();
                // Price and InPrice are parsed only when the column text is non-empty, so a NULL
                // price leaves OutPrice or InPrice at its default. Convert.ToSingle uses the
                // current culture, so non-numeric text throws.
                if (!string.IsNullOrEmpty(drDetail["Price"].ToString()))
                {
                    medicine.OutPrice = Convert.ToSingle(drDetail["Price"].ToString());
                }
                if (!string.IsNullOrEmpty(drDetail["InPrice"].ToString()))
                {
                    medicine.InPrice = Convert.ToSingle(drDetail["InPrice"].ToString());
                }
                chinesePrescription.ChineseMedicineDetail.Add(medicine);
            }
            return chinesePrescription;
        }
        /// <summary>
        /// This overload takes only an ID and a Formal value, unlike Update(PrescriptionInfo),
        /// which passes a whole record.
        /// </summary>
        public int Update(string id, string formal)
        {
            return prescriptionInfoDAL.Update(id, formal);
        }
        /// <summary>
        /// Maps the header and patient the same way as GetChinesePrescription, but sends the
        /// Recipes column to PackCount and takes medicine lines from PrescriptionMedicineBLL. A
        /// missing header again yields a blank Prescription rather than null.
        /// </summary>
        public Prescription GetPrescription(string id)
        {
            Prescription prescription = new Prescription();
            DataTable dt = prescriptionInfoDAL.GetPrescriptionInfoByID(id);
            if (dt.Rows.Count <= 0)
            {
                return prescription;
            }
            DataRow dr = dt.Rows[0];
            string pid = dr["PatientID"].ToString();
            prescription.AllocateDruggist = dr["AllocateDruggist"].ToString();
            prescription.ClinicalDiagnosis = dr["ClinicalDiagnosis"].ToString();
            prescription.DruggistSender = dr["DruggistSender"].ToString();
            prescription.FeesType = dr["FeesType"].ToString();
            prescription.Formal = dr["Formal"].ToString();
            prescription.MedicalRecordID = dr["MedicalRecordID"].ToString();
            prescription.PackCount = dr["Recipes"].ToString();
            prescription.PrescribingDoctor = dr["PrescribingDoctor"].ToString();
            prescription.PrescriptionDate = dr["PrescriptionDate"].ToString();
            prescription.Remarks = dr["Remark"].ToString();
            prescription.ReviewDoctor = dr["ReviewDoctor"].ToString();
            prescription.ReviewDruggist = dr["ReviewDruggist"].ToString();
            prescription.SubjectType = dr["SubjectType"].ToString();
            prescription.Cost = Converter.StrToFloat(dr["Cost"].ToString(), 0);
            prescription.PrescriptionID = id;
            //病人基本信息
            DataTable dtPast = patientInfoBLL.GetPatientInfoByID(pid);
            if (dtPast.Rows.Count > 0)
            {
                prescription.Telephone = dtPast.Rows[0]["Telephone"].ToString();
                prescription.Weight = dtPast.Rows[0]["Weight"].ToString();//kg
                prescription.Address = dtPast.Rows[0]["Address"].ToString();
                prescription.Age = dtPast.Rows[0]["Age"].ToString() + dtPast.Rows[0]["AgeUnit"].ToString();
                prescription.HealthyID = dtPast.Rows[0]["HealthyID"].ToString();
                prescription.Name = dtPast.Rows[0]["Name"].ToString();
                prescription.Nation = dtPast.Rows[0]["Nation"].ToString();
                prescription.PersonID = dtPast.Rows[0]["PersonID"].ToString();
                prescription.Sex = bool.Parse(dtPast.Rows[0]["Sex"].ToString()) ? "男" : "女";
            }
            //处方药品信息
            MdcRoomBLL mBll = new MdcRoomBLL();
            PrescriptionMedicineBLL ppBLL = new PrescriptionMedicineBLL();
            DataTable dtDetail = ppBLL.GetPrescriptionMedicineByID(id);
            // No ordinary medicine lines means the prescription is handled as an infusion one. The
            // result is rebuilt from scratch by GetInjectionToPrescription, which reads the header
            // and patient again, so everything set above is replaced.
            if (dtDetail.Rows.Count <= 0)
            {
                //输液处方
                return GetInjectionToPrescription(id);
            }
            // The two variables are reused across iterations, but a new Medicine is created for
            // each row, so the list entries stay distinct objects.
            Medicine medicine;
            DataTable dtMedicine;
            foreach (DataRow drDetail in dtDetail.Rows)
            {
                medicine = new Medicine();
                medicine.RelationID = medicine.ID = drDetail["ID"].ToString();
                medicine.Count = drDetail["Count"].ToString();
                medicine.Usage = drDetail["UseWay"].ToString();
                medicine.DrugName = drDetail["Name"].ToString();
                medicine.Standards = drDetail["Standards"].ToString();
                medicine.Unit = drDetail["Unit"].ToString();
                medicine.UnitCode = drDetail["UnitCode"].ToString();
                medicine.MedicalInsuranceID = drDetail["MedicalInsuranceID"].ToString();
                if (!string.IsNullOrEmpty(drDetail["Price"].ToString()))
                {
                    medicine.OutPrice = Convert.ToSingle(drDetail["Price"].ToString());
                }
                if (!string.IsNullOrEmpty(drDetail["InPrice"].ToString()))
                {
                    medicine.InPrice = Convert.ToSingle(drDetail["InPrice"].ToString());
                }
                // Each line costs one extra GetSell lookup by medicine ID. TypeCode comes from the
                // first returned row and stays unset when the lookup finds nothing.
                dtMedicine = mBll.GetSell(medicine.ID);
                if (dtMedicine.Rows.Count > 0)
                {
                    medicine.TypeCode = dtMedicine.Rows[0]["TypeCode"].ToString();
                }
                prescription.MedicineDetail.Add(medicine);
            }
            return prescription;
        }
        /// <summary>
        /// Builds a Prescription whose medicine data come from InjectionDetailBLL entries, with the
        /// same header and patient mapping as GetPrescription. It creates its own DAL and BLL
        /// instances, so it works the same whether called directly or from GetPrescription.
        /// </summary>
        public Prescription GetInjectionToPrescription(string id)
        {
            PrescriptionInfoDAL prescriptionInfoDAL = new PrescriptionInfoDAL();
            PatientInfoBLL patientInfoBLL = new PatientInfoBLL();
            Prescription prescription = new Prescription();
            DataTable dt = prescriptionInfoDAL.GetPrescriptionInfoByID(id);
            if (dt.Rows.Count <= 0)
            {
                return prescription;
            }
            DataRow dr = dt.Rows[0];
            string pid = dr["PatientID"].ToString();
            prescription.AllocateDruggist = dr["AllocateDruggist"].ToString();
            prescription.ClinicalDiagnosis = dr["ClinicalDiagnosis"].ToString();
            prescription.DruggistSender = dr["DruggistSender"].ToString();
            prescription.FeesType = dr["FeesType"].ToString();
            prescription.Formal = dr["Formal"].ToString();
            prescription.MedicalRecordID = dr["MedicalRecordID"].ToString();
            prescription.PackCount = dr["Recipes"].ToString();
            prescription.PrescribingDoctor = dr["PrescribingDoctor"].ToString();
            prescription.PrescriptionDate = dr["PrescriptionDate"].ToString();
            prescription.Remarks = dr["Remark"].ToString();
            prescription.ReviewDoctor = dr["ReviewDoctor"].ToString();
            prescription.ReviewDruggist = dr["ReviewDruggist"].ToString();
            prescription.SubjectType = dr["SubjectType"].ToString();
            prescription.Cost = Converter.StrToFloat(dr["Cost"].ToString(), 0);
            prescription.PrescriptionID = id;
            //病人基本信息
            DataTable dtPast = patientInfoBLL.GetPatientInfoByID(pid);
            if (dtPast.Rows.Count > 0)
            {
                prescription.Telephone = dtPast.Rows[0]["Telephone"].ToString();
                prescription.Weight = dtPast.Rows[0]["Weight"].ToString();//kg
                prescription.Address = dtPast.Rows[0]["Address"].ToString();
                prescription.Age = dtPast.Rows[0]["Age"].ToString() + dtPast.Rows[0]["AgeUnit"].ToString();
                prescription.HealthyID = dtPast.Rows[0]["HealthyID"].ToString();
                prescription.Name = dtPast.Rows[0]["Name"].ToString();
                prescription.Nation = dtPast.Rows[0]["Nation"].ToString();
                prescription.PersonID = dtPast.Rows[0]["PersonID"].ToString();
                prescription.Sex = bool.Parse(dtPast.Rows[0]["Sex"].ToString()) ? "男" : "女";
            }
            //处方药品信息
            PrescriptionMedicineBLL ppBLL = new PrescriptionMedicineBLL();
            InjectionDetailBLL idBLL = new InjectionDetailBLL();
            List<ClinicInjection> listInjectonAll = idBLL.GetInjectionDetail(id);
            // InjectionList is set to the full, unmerged list before the empty check, so callers
            // get it even when no fee items or medicine lines are built.
            prescription.InjectionList = listInjectonAll;
            if (listInjectonAll.Count <= 0)
            {
                return prescription;
            }

            // An ID containing "M" anywhere (case-sensitive) produces fee items; every other ID
            // produces medicine lines.
            if (id.IndexOf("M") >= 0)
            {   //费用方式
                Dictionary<string, FeesItem> dict = new Dictionary<string, FeesItem>();
                FeesItem fesItem;
                int iCont = 0;

                // Entries that share an ID are merged into one FeesItem. The object stored in the
                // dictionary is the same one added to FeesItemList, so later updates through the
                // dictionary show up in the list.
                foreach (ClinicInjection medicine in listInjectonAll)
                {
                    fesItem = new FeesItem();
                    fesItem.ItemID = medicine.ID;
                    fesItem.MedicalInsuranceID = medicine.MedicalInsuranceID;
                    // Count is the entry's Count times its SkinTest value, both parsed with
                    // int.Parse, which throws on empty or non-integer text. For Count "2" and
                    // SkinTest "3" the item count is 6.
                    fesItem.Count = int.Parse(medicine.Count) * int.Parse(medicine.SkinTest);
                    // Discount is always 100, and EndPrice starts equal to Price, which is the
                    // entry's OutPrice.
                    fesItem.Discount = 100;
                    fesItem.EndPrice = fesItem.Price = medicine.OutPrice;
                    fesItem.Name = medicine.DrugName;
                    // The first entry for an ID keeps its MdcSum as Sum, rather than a value
                    // recomputed from count and price.
                    fesItem.Sum = medicine.MdcSum;
                    fesItem.Unit = medicine.Unit;

                    if (dict.ContainsKey(medicine.ID))
                    {
                        iCont = dict[medicine.ID].Count + fesItem.Count;
                        dict[medicine.ID].Count = iCont;
                        // On a repeated ID the counts add up, and Sum is recomputed from the
                        // running total times the current entry's Price, rounded to three
                        // decimals. A stored count of 6 plus a new 2 at price 1.5 gives a count of
                        // 8 and a Sum of 12.
                        dict[medicine.ID].Sum = Convert.ToSingle(Math.Round(Convert.ToDouble(iCont * fesItem.Price), 3));
                    }
                    else
                    {
                        prescription.FeesItemList.Add(fesItem);
                        dict.Add(medicine.ID, fesItem);
                    }
                }
            }
            else
            {
                //药品方式
                Dictionary<string, Medicine> dict = new Dictionary<string, Medicine>();
                // Medicine lines are merged by ID as well, but only Count is combined, so price,
                // usage, type code and storage date all come from the first entry with that ID.
                Medicine medicine;
                foreach (ClinicInjection medicineI in listInjectonAll)
                {
                    medicine = new Medicine();
                    medicine.RelationID = medicine.ID = medicineI.ID;
                    medicine.Count = medicineI.Count;
                    medicine.Usage = medicineI.UseWay;
                    medicine.DrugName = medicineI.DrugName;
                    medicine.Standards = medicineI.Standards;
                    medicine.Unit = medicineI.Unit;
                    medicine.UnitCode = medicineI.UnitCode;
                    medicine.MedicalInsuranceID = medicineI.MedicalInsuranceID;
                    medicine.OutPrice = medicineI.OutPrice;
                    medicine.InPrice = medicineI.InPrice;
                    medicine.TypeCode = medicineI.TypeCode;
                    medicine.InStorageDate = medicineI.InStorageDate;

                    if (dict.ContainsKey(medicineI.ID))
                    {
                        // Counts are summed as integers through Converter.StrToInt and stored back
                        // as text, so "2" and "3" become "5".
                        dict[medicineI.ID].Count = Convert.ToString(Converter.StrToInt(dict[medicineI.ID].Count) + Converter.StrToInt(medicine.Count));
                    }
                    else
                    {
                        prescription.MedicineDetail.Add(medicine);
                        dict.Add(medicineI.ID, medicine);
                    }
                }
            }
            return prescription;
        }
        public int PayedPrescription(string id)
        {
            return prescriptionInfoDAL.PayedPrescription(id);
        }
        /// <summary>
        /// isComputersPay defaults to false and is passed to the DAL unchanged.
        /// </summary>
        public DataTable UnPayedPrescription(string pid, DateTime visitDate, bool isComputersPay = false)
        {
            return prescriptionInfoDAL.UnPayedPrescription(pid, visitDate, isComputersPay);
        }
        public DataTable GetPrescriptionInfo(string pid)
        {
            return prescriptionInfoDAL.GetPrescriptionInfo(pid);
        }
        public DataTable GetPrescriptionInfo(string pid, string mid, int type)
        {
            return prescriptionInfoDAL.GetPrescriptionInfo(pid, mid, type);
        }
        public DataTable GetPrescriptionInfo(string pid, string effectiveCode)
        {
            return prescriptionInfoDAL.GetPrescriptionInfo(pid, effectiveCode);
        }
        public DataTable GetPrescriptionInfo(string pid, string mid, int type, string mdcType)
        {
            return prescriptionInfoDAL.GetPrescriptionInfo(pid, mid, type, mdcType);
        }
        public int Delete()
        {
            return prescriptionInfoDAL.Delete();
        }
        public int Delete(DateTime date)
        {
            return prescriptionInfoDAL.Delete(date);
        }
        /// <summary>
        /// The sql text reaches the DAL exactly as given.
        /// </summary>
        public DataTable GetPrescriptionInfoHistory(string sql)
        {
            return prescriptionInfoDAL.GetPrescriptionInfoHistory(sql);
        }
        public DataTable GetPrescriptionInfoHistory(string name, string start, string end)
        {
            return prescriptionInfoDAL.GetPrescriptionInfoHistory(name, start, end);
        }
        public DataTable GetPrescriptionInfoToday(DateTime dat)
        {
            return prescriptionInfoDAL.GetPrescriptionInfoToday(dat);
        }
        /// <summary>
        /// Uses the same counter scheme as GPrescriptionInfoBLL.GetNewID but always reads
        /// PrescriptionInfoDAL. The first returned row's last three digits are incremented and
        /// zero-padded to three places, so preID "R5" with a first row of "R5041" gives "R5042",
        /// and no rows give "R5001". Values past 999 grow to four digits.
        /// </summary>
        public string GetNewID(string preID)
        {
            int i = 0;
            DataTable dt = prescriptionInfoDAL.GetPrescriptionInfoByPreID(preID);

            if (dt.Rows.Count > 0)
            {
                string id = dt.Rows[0]["ID"].ToString();
                i = int.Parse(id.Substring(id.Length - 3, 3));
            }

            i++;
            return preID + i.ToString("000");
        }
        /// <summary>
        /// whereCount and wherePage are passed through unchanged, and the DAL decides how they are
        /// applied.
        /// </summary>
        public DataTable GetPrescriptionInfoPage(string whereCount, string wherePage)
        {
            return prescriptionInfoDAL.GetPrescriptionInfoPage(whereCount, wherePage);
        }
        public DataTable GetPrescriptionInfoByID(string id)
        {
            return prescriptionInfoDAL.GetPrescriptionInfoByID(id);
        }
        public DataTable GetPrescriptionInfoByDate(DateTime date)
        {
            return prescriptionInfoDAL.GetPrescriptionInfoByDate(date);
        }
        public int Delete(string id)
        {
            return prescriptionInfoDAL.Delete(id);
        }
        public int Update(PrescriptionInfo prescriptionInfo)
        {
            return prescriptionInfoDAL.Update(prescriptionInfo);
        }
        public int Insert(PrescriptionInfo prescriptionInfo)
        {
            // IsPrescribe is overwritten with the inverse of BRIMETEC_DB.IsUserPay on every
            // insert, so any value the caller set is replaced. Update(PrescriptionInfo) does not
            // change this field.
            prescriptionInfo.IsPrescribe = !BRIMETEC_DB.IsUserPay;
            return prescriptionInfoDAL.Insert(prescriptionInfo);
        }
    }
}
