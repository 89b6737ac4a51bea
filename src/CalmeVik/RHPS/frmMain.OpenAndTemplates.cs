/*
 * Saves a Chinese-medicine prescription and its patient record, loads western and Chinese
 * prescriptions into the main form's tabs, and builds the template tree with its combo boxes.
 * SaveChs_BRIMETEC writes only through the G-prefixed business objects. OpenPrescription and
 * OpenPrescriptionChs read from either the G-prefixed or the plain business objects, depending on
 * UserLogin.CurrentPatient.IsServer. Both open methods share the lblPatientID label: they set it
 * from the current patient or from the loaded prescription row, then use it to find the patient,
 * so the prescription must be read before the patient. Medicine lines go into fixed, named row
 * controls, nine western and thirty Chinese, and the BRIMETEC configuration flags decide how rows
 * are filled and whether the tab ends in edit or view mode. InitNode builds the template root and
 * then calls RefreshNode, which rebuilds the subject, usage and remark branches from base-info
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BaseInter;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Common;
using CalmeVik.RHPS.Ctrl;
using CalmeVik.RHPS.Facade;
using CalmeVik.RHPS.Model;

namespace CalmeVik.RHPS {
    /// <summary>
    /// 窗体：中药处方工作站窗体主界面
    /// </summary>
    public partial class frmMain : Form {
        /// <summary>
        /// Writes the patient, then the prescription header, then replaces all medicine lines, in
        /// that order, because the header needs the patient ID and the lines need the header ID.
        /// patientID receives the patient ID used in both the new and the existing branch.
        /// </summary>
        private void SaveChs_BRIMETEC(ChinesePrescription prescrip, out string patientID) {
            patientID = "";
            GPatientInfoBLL gPatientInfoBLL = new GPatientInfoBLL();

            PatientInfoG gpatient = ToPrescriptionPatientInfoG(prescrip);
            PrescriptionInfoG gprescription = ToPrescriptionPrescriptionInfoG(prescrip);
            GPrescriptionInfoBLL gPrescriptionInfoBLL = new GPrescriptionInfoBLL();
            GPrescriptionChineseMedicineBLL gPrescriptionChineseMedicineBLL = new GPrescriptionChineseMedicineBLL();
            // An empty label or "0" means the patient is not stored yet, so a new ID is generated
            // and inserted. Any other value is taken as an existing patient ID and that record is
            // updated.
            if (lblPatientID.Text.Equals("0") | string.IsNullOrEmpty(lblPatientID.Text)) {
                //新的患者
                string prefix = DateTime.Now.ToString("yyMMdd") + "0";
                //只有登录才能确认用户
                if (UserLogin.UserID > -1) {
                    // The prefix is six date digits, a "0", then the user ID formatted "00". For
                    // example, user 7 gives a suffix of "007" after the date, and user 123 gives
                    // "0123", because "00" pads but never truncates.
                    prefix = prefix + UserLogin.UserID.ToString("00");
                }
                else {
                    // With no logged-in user (UserID below 0), the suffix is the fixed "000", the
                    // same length as for users 0 to 99.
                    prefix = prefix + "00";
                }

                PatientInfoBLL patientInfoBLL = new PatientInfoBLL();
                // The candidate ID comes from the local patient store. If the G store already
                // holds that ID, the G business object generates a replacement from the same
                // prefix, and that replacement is used directly.
                string ID = patientInfoBLL.GetNewID(prefix);

                if (gPatientInfoBLL.IsExistID(ID)) {
                    ID = gPatientInfoBLL.GetNewID(prefix);
                }

                // The chained assignment puts one ID into the out parameter and onto the patient
                // model, and the prescription is linked to it before the patient insert.
                patientID = gpatient.ID = ID;
                gprescription.PatientID = gpatient.ID;
                gPatientInfoBLL.Insert(gpatient);
            }
            else {
                // Existing patients keep the label's ID, and the prescription is linked to that
                // same ID before the update.
                patientID = gpatient.ID = lblPatientID.Text;
                gprescription.PatientID = gpatient.ID;
                gPatientInfoBLL.Update(gpatient);
            }

            //保存数据库
            if (gPrescriptionInfoBLL.GetPrescriptionInfoByID(gprescription.ID).Rows.Count > 0) {
                // If the header already exists, it is updated and every stored medicine line for
                // it is deleted, so the loop below re-inserts the full current list instead of
                // merging. A new header is simply inserted.
                gPrescriptionInfoBLL.Update(gprescription);
                gPrescriptionChineseMedicineBLL.Delete(gprescription.ID);
            }
            else {
                gPrescriptionInfoBLL.Insert(gprescription);
            }

            // Each detail item is changed in place before insert: its own ID moves into
            // RelationID, and ID becomes the prescription ID, so stored lines are keyed by
            // prescription. A second call with the same object would therefore move the
            // prescription ID into RelationID.
            foreach (var item in prescrip.ChineseMedicineDetail) {
                item.RelationID = item.ID;
                item.ID = gprescription.ID;
                gPrescriptionChineseMedicineBLL.Insert(item);
            }
        }


        /// <summary>
        /// Clears the western tab and fills the patient fields from the first row of a member
        /// table. An empty table leaves the cleared fields as they are. Age is counted in whole
        /// years: the year difference, minus one while this year's birthday is still ahead. For
        /// example, someone born in November counts one year younger in March than the bare year
        /// difference.
        /// </summary>
        private void ShowMemberPrescription(DataTable member) {
            ClearText();
            ClearMedicine();

            if (member.Rows.Count > 0) {
                DataRow row = member.Rows[0];
                txtAddress.Text = row["Address"].ToString();
                // An empty Birthday leaves the age box as cleared. Any non-empty text that
                // DateTime.Parse cannot read throws to the caller.
                if (!row["Birthday"].ToString().Equals("")) {
                    DateTime birthday = DateTime.Parse(row["Birthday"].ToString()).Date;
                    int age = DateTime.Now.Date.Year - birthday.Year;
                    // Today minus age years falls before the birthday exactly when the birthday
                    // has not yet come this year.
                    if (birthday > DateTime.Now.Date.AddYears(-age)) {
                        age--;
                    }
                    txtAge.Text = Convert.ToString(age);
                }
                // The age unit is set to years whether or not a birthday was present.
                cboAgeUnit.Text = "岁";
                txtName.Text = row["Name"].ToString();
                // The Sex column text is copied as it is, whereas OpenPrescription parses Sex as a
                // boolean.
                cboSex.Text = row["Sex"].ToString();
                txtPersonNo.Text = row["IdentityCard"].ToString();
                txtTelephone.Text = row["Telephone"].ToString();
            }
        }
        /// <summary>
        /// Does the same fill for the Chinese tab, but age is the plain difference of calendar
        /// years with no birthday adjustment. It can therefore show one year more than
        /// ShowMemberPrescription gives for the same member.
        /// </summary>
        private void ShowMemberPrescriptionChs(DataTable member) {
            ClearTextChs();
            ClearMedicineChs();

            if (member.Rows.Count > 0) {
                DataRow row = member.Rows[0];
                txtChsAddress.Text = row["Address"].ToString();
                if (!row["Birthday"].ToString().Equals("")) {
                    txtChsAge.Text = Convert.ToString(DateTime.Now.Date.Year - DateTime.Parse(row["Birthday"].ToString()).Year);
                }
                cboChsAgeUnit.Text = "岁";
                txtChsName.Text = row["Name"].ToString();
                cboChsSex.Text = row["Sex"].ToString();
                txtChsPersonNo.Text = row["IdentityCard"].ToString();
                txtChsTelephone.Text = row["Telephone"].ToString();
            }
        }

        /// <summary>
        /// Loads a western prescription by ID into the western tab. A null or empty id starts a new
        /// prescription with a generated ID for the current patient. The steps run in a fixed
        /// order: header, medical-record defaults, patient via lblPatientID, medicine rows, then
        /// edit or view mode.
        /// </summary>
        private void OpenPrescription(string id) {
            string perfix;
            // For a new prescription, the patient label comes from the current patient. The ID
            // prefix is "XR", six date digits, "0" and a two-digit user part, for example "05" for
            // user 5.
            if (string.IsNullOrEmpty(id)) {//新处方
                lblPatientID.Text = UserLogin.CurrentPatient.PaientID;
                perfix = "XR" + DateTime.Now.ToString("yyMMdd") + "0";
                if (UserLogin.UserID > -1) {
                    perfix += UserLogin.UserID.ToString("00");
                }
                else {
                    perfix += "00";
                }
                // IsServer chooses the G-prefixed store or the local one here and for every lookup
                // below, so the ID is generated in the same store the prescription is later read
                // from.
                if (UserLogin.CurrentPatient.IsServer) {
                    lblID.Text = gPrescriptionInfoBLL.GetNewID(perfix);
                }
                else {
                    lblID.Text = prescriptionInfoBLL.GetNewID(perfix);
                }

            }

            DataRow row = null;
            // The date defaults to today and is overwritten only when a header row is found, so a
            // new prescription is dated today.
            dtpPrescriptionDate.Value = DateTime.Now.Date;
            DataTable prescrition = new DataTable();
            if (UserLogin.CurrentPatient.IsServer) {
                // This lookup also runs for an empty id. When no row comes back, the header fields
                // keep their previous contents and lblID keeps its value, either the generated one
                // or the previous one.
                prescrition = gPrescriptionInfoBLL.GetPrescriptionInfoByID(id);
            }
            else {
                prescrition = prescriptionInfoBLL.GetPrescriptionInfoByID(id);
            }
            
            if (prescrition.Rows.Count > 0) {
                row = prescrition.Rows[0];
                txtAllocationDruggist.Text = row["AllocateDruggist"].ToString();
                txtClinicalDiagnosis.Text = row["ClinicalDiagnosis"].ToString();
                txtSendDruggist.Text = row["DruggistSender"].ToString();
                //付费
                cboPayType.Text = PrescriptionInfo.GetFeesType(row["FeesType"].ToString());
                //药费
                txtSum.Text = row["Formal"].ToString();
                txtPatientNo.Text = row["MedicalRecordID"].ToString();
                txtPrescriptionDoctor.Text = row["PrescribingDoctor"].ToString();
                // Convert.ToDateTime throws on DBNull, so a stored header must carry a
                // PrescriptionDate.
                dtpPrescriptionDate.Value = Convert.ToDateTime(row["PrescriptionDate"]);
                txtMemo.Text = row["Remark"].ToString();
                txtExamineDoctor.Text = row["ReviewDoctor"].ToString();
                txtCheckDruggist.Text = row["ReviewDruggist"].ToString();
                cboSubject.Text = row["SubjectType"].ToString();
                cboPrescriptionType.Text = row["Type"].ToString();
                // lblPatientID is replaced by the prescription's own patient, so the lookup below
                // shows the person the prescription belongs to, not just the current patient.
                lblID.Text = id;
                lblPatientID.Text = row["PatientID"].ToString();
            }

            // In medical-record mode, an empty record number falls back to the current patient's
            // number, and focus moves to the first medicine row.
            if (Properties.Settings.Default.IsMedicalRecord) {
                if (string.IsNullOrEmpty(txtPatientNo.Text)) {
                    txtPatientNo.Text = UserLogin.CurrentPatient.MedicalRecordID;
                }
                mdcPrescriptionRow1.Focus();
            }

            DataTable patient = new DataTable();
            if (UserLogin.CurrentPatient.IsServer) {
                // At this point lblPatientID holds either the stored prescription's patient or,
                // for a new prescription, the current patient.
                patient = gPatientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            }
            else {
                patient = patientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            }

            if (patient.Rows.Count > 0) {
                row = patient.Rows[0];
                txtHealthyID.Text = row["HealthyID"].ToString();
                txtAddress.Text = row["Address"].ToString();
                txtAge.Text = row["Age"].ToString();
                cboAgeUnit.Text = row["AgeUnit"].ToString();
                txtName.Text = row["Name"].ToString();
                // Sex is stored as boolean text: true shows male and false shows female. Any other
                // text, including an empty value, makes bool.Parse throw.
                if (bool.Parse(row["Sex"].ToString())) {
                    cboSex.Text = "男";
                }
                else {
                    cboSex.Text = "女";
                }
                txtPersonNo.Text = row["PersonID"].ToString();
                txtWeight.Text = row["Weight"].ToString();
                cboNation.Text = row["Nation"].ToString();
                txtTelephone.Text = row["Telephone"].ToString();
                // The diagnosis is filled only when the header left it empty and a patient row
                // exists. It comes from the medical-record editor in medical-record mode, or is
                // otherwise copied from the Chinese tab.
                if (string.IsNullOrEmpty(txtClinicalDiagnosis.Text)) {
                    if (Properties.Settings.Default.IsMedicalRecord) {
                        txtClinicalDiagnosis.Text = medicalRecordsEdit1.IClinicalDiagnosis;
                    }
                    else {
                        txtClinicalDiagnosis.Text = txtChsClinicalDiagnosis.Text;
                    }
                }
            }

            PrescriptionMedicineBLL prescriptionMedicineBLL = new PrescriptionMedicineBLL();
            GPrescriptionMedicineBLL gprescriptionMedicineBLL = new GPrescriptionMedicineBLL();
            DataTable medicines = new DataTable();
            if (UserLogin.CurrentPatient.IsServer) {
                medicines = gprescriptionMedicineBLL.GetPrescriptionMedicineByID(id);
            }
            else {
                medicines = prescriptionMedicineBLL.GetPrescriptionMedicineByID(id);
            }

            //====金保卡医保接口
            bool IsPrescribe = false;//是否已经处方
            // IsPrescribe starts true only for a new prescription. In the "多机版本" BRIMETEC setup,
            // the BRIMETEC state check replaces it for both new and existing IDs.
            if (string.IsNullOrEmpty(id)) {//新处方
                IsPrescribe = true;
            }
            //从医保得到数据
            if (Config.IsConnectBRIMETEC & Config.ConnectVer.Equals("多机版本")) {
                IsPrescribe = IsBRIMETECPrescribeState(UserLogin.CurrentPatient.PaientID, id);
            }
            // Rows 1 to 9 map by name to controls mdcPrescriptionRow1 to mdcPrescriptionRow9, so
            // medicine lines after the ninth are not shown. Each named control must exist in
            // picMdcPrescription.
            for (int i = 1; i < 10; i++) {
                string controlName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow control = ((MdcPrescriptionRow)picMdcPrescription.Controls[controlName]);
                // Every row is cleared first, so rows past the medicine count end up empty in both
                // branches.
                control.ClearText();

                if (Config.IsConnectBRIMETEC) {//金保接口
                    // Under BRIMETEC, the row's IsCheck flag takes the prescribe state. It decides
                    // whether the row is priced from stock data or only shows the saved line.
                    control.IsCheck = IsPrescribe;
                    if (i > medicines.Rows.Count) {
                        control.ClearText();
                    }
                    else {
                        if (control.IsCheck) {
                            // As soon as any row is priced from stock, the manual total box is
                            // disabled.
                            txtSum.Enabled = false;
                            row = medicines.Rows[i - 1];
                            control.ID = row["ID"].ToString();
                            control.Count = row["Count"].ToString();
                            control.UseWay = row["UseWay"].ToString();
                            BLL.MdcRoomBLL mdcRoomBLL1 = new BLL.MdcRoomBLL();
                            // Stock data is looked up by the saved line's ID, and only its first
                            // row supplies the name, prices and stock count.
                            System.Data.DataTable datatable1 = mdcRoomBLL1.GetSell(control.ID);
                            if (datatable1.Rows.Count > 0) {
                                System.Data.DataRow row1 = datatable1.Rows[0];

                                control.NameMdc = row1["Name"].ToString();
                                control.Standards = row1["Standards"].ToString();
                                control.RelationID = row1["BarCode"].ToString();
                                control.Unit = row1["Unit"].ToString();
                                control.UnitCode = row1["UnitCode"].ToString();
                                // An empty InPrice leaves InPrice unassigned here, but it is still
                                // used in the cost sum below. OutPrice, Count and the line Count
                                // must all parse, or float.Parse throws.
                                if (!string.IsNullOrEmpty(row1["InPrice"].ToString())) {
                                    control.InPrice = float.Parse(row1["InPrice"].ToString());
                                }
                                control.OutPrice = float.Parse(row1["OutPrice"].ToString());
                                control.InStorageDate = Convert.ToDateTime(row1["InStorageDate"]);
                                control.PriceCode = row1["PriceCode"].ToString();
                                control.CurCount = float.Parse(row1["Count"].ToString());
                                float ct = float.Parse(control.Count);
                                // Sums are Count times price, rounded to 3 decimal places. For
                                // example, Count "3" and OutPrice 1.25 give MdcSum 3.75.
                                control.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(ct * control.OutPrice), 3));
                                control.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(ct * control.InPrice), 3));

                                // Rows matched in stock call NameDefault. Rows with no stock match
                                // call NameNo and fall back to the saved line's own text.
                                control.NameDefault();
                            }
                            else {
                                control.NameNo();
                                control.NameMdc = row["Name"].ToString();
                                control.Standards = row["Standards"].ToString();
                                control.Count = row["Count"].ToString();
                                control.Unit = row["Unit"].ToString();
                                control.UseWay = row["UseWay"].ToString();
                            }
                        }

                        else {
                            // Rows not in prescribe state show only the saved text and clear
                            // RelationID, so no stock link or price is set.
                            row = medicines.Rows[i - 1];
                            control.ID = row["ID"].ToString();
                            control.NameMdc = row["Name"].ToString();
                            control.Standards = row["Standards"].ToString();
                            control.Count = row["Count"].ToString();
                            control.Unit = row["Unit"].ToString();
                            control.UseWay = row["UseWay"].ToString();
                            control.RelationID = "";
                        }
                    }
                }
                else {
                    // Without BRIMETEC, IsCheck is not used here. Rows show the saved line's text
                    // with an empty RelationID.
                    if (i > medicines.Rows.Count) {
                        control.ClearText();
                    }
                    else {
                        row = medicines.Rows[i - 1];
                        control.ID = row["ID"].ToString();
                        control.NameMdc = row["Name"].ToString();
                        control.Standards = row["Standards"].ToString();
                        control.Count = row["Count"].ToString();
                        control.Unit = row["Unit"].ToString();
                        control.UseWay = row["UseWay"].ToString();
                        control.RelationID = "";
                    }
                }
            }

            #region 状态
            // Without BRIMETEC, a prescription dated today opens editable and any other date opens
            // read-only. The comparison uses yyyyMMdd text, so time of day does not matter.
            if (!Config.IsConnectBRIMETEC) {
                DateTime date = dtpPrescriptionDate.Value;
                if (date.ToString("yyyyMMdd").Equals(DateTime.Now.ToString("yyyyMMdd"))) {
                    ModeEditMdc();
                }
                else {
                    ModeViewMdc();
                }
            }
            else {//接入医保
                // In the "多机版本" setup, the prescribe state is queried again. If it is set, the tab
                // becomes editable and the sum is recomputed. Otherwise, a prescription with
                // medicines is view-only and an empty one is editable.
                if (Config.ConnectVer.Equals("多机版本")) {
                    string PatientID = UserLogin.CurrentPatient.PaientID;
                    if (IsBRIMETECPrescribeState(PatientID, id)) {//打开的是新处方模式
                        ModeEditMdc();
                        SumPrescription();
                    }
                    else {
                        if (medicines.Rows.Count > 0) {
                            ModeViewMdc();
                        }
                        else {
                            ModeEditMdc();
                        }
                    }
                }
                else {//医保单机版本
                    // In the single-machine setup, the mode changes only when
                    // BRIMETEC_DB.IsUserPay is set. Otherwise the tab keeps the mode it already
                    // had.
                    if (BRIMETEC_DB.IsUserPay) {
                        if (medicines.Rows.Count > 0) {
                            ModeViewMdc();
                        }
                        else {
                            ModeEditMdc();
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Chinese counterpart of OpenPrescription that fills the Chs controls and thirty row
        /// controls. It adds the recipe count from Recipes and, in BRIMETEC prescribe mode, applies
        /// a doctor discount to the sale price.
        /// </summary>
        private void OpenPrescriptionChs(string id) {
            //--新建
            string perfix;
            if (string.IsNullOrEmpty(id)) {//新处方
                lblPatientID.Text = UserLogin.CurrentPatient.PaientID;
                // New Chinese prescriptions use the "ZR" prefix followed by the same date, "0" and
                // user parts as the western "XR" IDs.
                perfix = "ZR" + DateTime.Now.ToString("yyMMdd") + "0";
                if (UserLogin.UserID > -1) {
                    perfix += UserLogin.UserID.ToString("00");
                }
                else {
                    perfix += "00";
                }
                if (UserLogin.CurrentPatient.IsServer) {
                    lblChsID.Text = gPrescriptionInfoBLL.GetNewID(perfix);
                }
                else {
                    lblChsID.Text = prescriptionInfoBLL.GetNewID(perfix);
                }

            }

            DataRow row = null;
            dtpChsPrescriptionDate.Value = DateTime.Now.Date;
            DataTable prescrition = new DataTable();
            if (UserLogin.CurrentPatient.IsServer) {
                prescrition =  gPrescriptionInfoBLL.GetPrescriptionInfoByID(id);
            }
            else {
                prescrition = prescriptionInfoBLL.GetPrescriptionInfoByID(id);
            }
            if (prescrition.Rows.Count > 0) {
                row = prescrition.Rows[0];
                txtChsAllocationDruggist.Text = row["AllocateDruggist"].ToString();
                txtChsClinicalDiagnosis.Text = row["ClinicalDiagnosis"].ToString();
                txtChsSendDruggist.Text = row["DruggistSender"].ToString();
                //付费
                cboChsPayType.Text = PrescriptionInfo.GetFeesType(row["FeesType"].ToString());
                //药费
                txtChsSum.Text = row["Formal"].ToString();
                txtChsPatientNo.Text = row["MedicalRecordID"].ToString();
                txtChsPrescriptionDoctor.Text = row["PrescribingDoctor"].ToString();
                dtpChsPrescriptionDate.Value = Convert.ToDateTime(row["PrescriptionDate"]);
                txtChsMemo.Text = row["Remark"].ToString();
                txtChsExamineDoctor.Text = row["ReviewDoctor"].ToString();
                txtChsCheckDruggist.Text = row["ReviewDruggist"].ToString();
                cboChsSubject.Text = row["SubjectType"].ToString();
                // Recipes must convert to decimal and lie within numAmount's Minimum and Maximum,
                // because NumericUpDown.Value throws outside that range.
                numAmount.Value = Convert.ToDecimal(row["Recipes"]);
                cboChsPrescriptionType.Text = row["Type"].ToString();
                lblChsID.Text = id;
                // lblPatientID is shared with the western tab, so opening either tab changes which
                // patient the other tab resolves.
                lblPatientID.Text = row["PatientID"].ToString();
            }

            if (Properties.Settings.Default.IsMedicalRecord) {
                // Here a record number of "0" also counts as empty and is replaced by the current
                // patient's number.
                if (string.IsNullOrEmpty(txtChsPatientNo.Text) | txtChsPatientNo.Text.Equals("0")) {
                    txtChsPatientNo.Text = UserLogin.CurrentPatient.MedicalRecordID;
                }
                mdcChsPrescriptionRow1.Focus();
            }

            // The result of this first lookup is replaced by whichever store the check below
            // selects.
            DataTable patient = patientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            if (UserLogin.CurrentPatient.IsServer) {
                patient = gPatientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            }
            else {
                patient = patientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            }
            if (patient.Rows.Count > 0) {
                row = patient.Rows[0];
                txtChsHealthyID.Text = row["HealthyID"].ToString();
                txtChsAddress.Text = row["Address"].ToString();
                txtChsAge.Text = row["Age"].ToString();
                cboChsAgeUnit.Text = row["AgeUnit"].ToString();
                txtChsName.Text = row["Name"].ToString();
                if (bool.Parse(row["Sex"].ToString())) {
                    cboChsSex.Text = "男";
                }
                else {
                    cboChsSex.Text = "女";
                }
                txtChsPersonNo.Text = row["PersonID"].ToString();
                txtChsWeight.Text = row["Weight"].ToString();
                cboChsNation.Text = row["Nation"].ToString();
                txtChsTelephone.Text = row["Telephone"].ToString();
            }

            // Unlike the western tab, this fallback runs even when no patient row was found.
            // Outside medical-record mode, it copies the western diagnosis.
            if (string.IsNullOrEmpty(txtChsClinicalDiagnosis.Text)) {
                if (Properties.Settings.Default.IsMedicalRecord) {
                    txtChsClinicalDiagnosis.Text = medicalRecordsEdit1.IClinicalDiagnosis;
                }
                else {
                    txtChsClinicalDiagnosis.Text = txtClinicalDiagnosis.Text;
                }
            }

            PrescriptionChineseMedicineBLL prescriptionMedicineBLL = new PrescriptionChineseMedicineBLL();
            GPrescriptionChineseMedicineBLL gprescriptionMedicineBLL = new GPrescriptionChineseMedicineBLL();
            DataTable medicines = prescriptionMedicineBLL.GetPrescriptionMedicineByID(id);
            if (UserLogin.CurrentPatient.IsServer) {
                medicines =  gprescriptionMedicineBLL.GetPrescriptionMedicineByID(id);
            }
            else {
                medicines = prescriptionMedicineBLL.GetPrescriptionMedicineByID(id);
            }

            //====金保卡医保接口
            bool IsPrescribe = false;//是否已经处方
            if (string.IsNullOrEmpty(id)) {//新处方
                IsPrescribe = true;
            }
            //从医保得到数据
            if (Config.IsConnectBRIMETEC & Config.ConnectVer.Equals("多机版本")) {
                IsPrescribe = IsBRIMETECPrescribeState(UserLogin.CurrentPatient.PaientID, id);
            }
            // Rows 1 to 30 map to controls mdcChsPrescriptionRow1 to mdcChsPrescriptionRow30 in
            // picMdcChsPrescription, so medicine lines after the thirtieth are not shown.
            for (int i = 1; i <= 30; i++) {
                string controlName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow control = (MdcChsPrescriptionRow)picMdcChsPrescription.Controls[controlName];
                control.ClearText();
                if (Config.IsConnectBRIMETEC) {//金保接口
                    control.IsCheck = IsPrescribe;
                    if (i > medicines.Rows.Count) {
                        control.ClearText();
                    }
                    else {
                        if (control.IsCheck) {
                            txtChsSum.Enabled = false;
                            row = medicines.Rows[i - 1];
                            control.ID = row["ID"].ToString();
                            control.Count = row["Count"].ToString();
                            control.UseWay = row["UseWay"].ToString();
                            MdcChsRoomBLL mdcRoomBLL1 = new MdcChsRoomBLL();
                            DataTable datatable1 = mdcRoomBLL1.GetSell(control.ID);
                            if (datatable1.Rows.Count > 0) {
                                DataRow row1 = datatable1.Rows[0];

                                control.NameMdc = row1["Name"].ToString();
                                control.Unit = row1["Unit"].ToString();
                                control.UnitCode = row1["UnitCode"].ToString();
                                if (!string.IsNullOrEmpty(row1["InPrice"].ToString())) {
                                    control.InPrice = float.Parse(row1["InPrice"].ToString());
                                }
                                // In BRIMETEC prescribe mode, the sale price is multiplied by
                                // BRIMETEC_DB.MdcChsDoctorDiscount before it feeds MdcSum. For
                                // example, 10.0 at a discount of 0.9 becomes 9.0, and Count 2 then
                                // gives 18.0.
                                if (BRIMETEC_DB.IsPrescribe) {//是处方模式
                                    control.OutPrice = float.Parse(row1["OutPrice"].ToString()) * BRIMETEC_DB.MdcChsDoctorDiscount;
                                }
                                else {
                                    control.OutPrice = float.Parse(row1["OutPrice"].ToString());
                                }
                                control.InStorageDate = Convert.ToDateTime(row1["InStorageDate"]);
                                control.PriceCode = row1["PriceCode"].ToString();
                                control.CurCount = float.Parse(row1["Count"].ToString());
                                // Here RelationID is the stock row's ID, while the western loop
                                // stores the stock BarCode.
                                control.RelationID = row1["ID"].ToString();
                                float ct = float.Parse(control.Count);
                                // Chinese sums round to 4 decimal places, whereas western sums
                                // round to 3.
                                control.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(ct * control.OutPrice), 4));
                                control.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(ct * control.InPrice), 4));
                            }
                            else {
                                control.RelationID = "";
                                control.NameMdc = row["Name"].ToString();
                                control.Count = row["Count"].ToString();
                                control.Unit = row["Unit"].ToString();
                                control.UseWay = row["UseWay"].ToString();
                            }
                        }
                        else {
                            row = medicines.Rows[i - 1];
                            control.ID = row["ID"].ToString();
                            control.RelationID = "";
                            control.NameMdc = row["Name"].ToString();
                            control.Count = row["Count"].ToString();
                            control.Unit = row["Unit"].ToString();
                            control.UseWay = row["UseWay"].ToString();
                        }
                    }
                }
                else {
                    if (i > medicines.Rows.Count) {
                        control.ClearText();
                    }
                    else {
                        // Without BRIMETEC, this loop does not assign IsCheck. The value already
                        // on the control decides whether RelationID copies the line ID or is
                        // cleared.
                        if (control.IsCheck) {
                            row = medicines.Rows[i - 1];
                            control.ID = row["ID"].ToString();
                            control.RelationID = row["ID"].ToString();
                            control.NameMdc = row["Name"].ToString();
                            control.Count = row["Count"].ToString();
                            control.Unit = row["Unit"].ToString();
                            control.UseWay = row["UseWay"].ToString();
                        }
                        else {
                            row = medicines.Rows[i - 1];
                            control.ID = row["ID"].ToString();
                            control.RelationID = "";
                            control.NameMdc = row["Name"].ToString();
                            control.Count = row["Count"].ToString();
                            control.Unit = row["Unit"].ToString();
                            control.UseWay = row["UseWay"].ToString();
                        }
                    }
                }
            }


            #region 状态
            // Uses the same mode rules as the western tab, applied to the Chinese date, the
            // Chinese edit and view modes, and SumChsPrescription.
            if (!Config.IsConnectBRIMETEC) {
                DateTime date = dtpChsPrescriptionDate.Value;
                if (date.ToString("yyyyMMdd").Equals(DateTime.Now.ToString("yyyyMMdd"))) {
                    ModeEditMdcChs();
                }
                else {
                    ModeViewMdcChs();
                }
            }
            else {//接入医保
                if (Config.ConnectVer.Equals("多机版本")) {
                    string PatientID = UserLogin.CurrentPatient.PaientID;
                    if (IsBRIMETECPrescribeState(PatientID, id)) {//打开的是新处方模式
                        ModeEditMdcChs();
                        SumChsPrescription();
                    }
                    else {
                        if (medicines.Rows.Count > 0) {
                            ModeViewMdcChs();
                        }
                        else {
                            ModeEditMdcChs();
                        }
                    }
                }
                else {//医保单机版本
                    if (BRIMETEC_DB.IsUserPay) {
                        if (medicines.Rows.Count > 0) {
                            ModeViewMdcChs();
                        }
                        else {
                            ModeEditMdcChs();
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Removes the subject, usage and remark branches and rebuilds them from base-info tables,
        /// leaving the template root untouched. It then binds the subject combo to the new subject
        /// nodes and reloads the diagnosis autocomplete list.
        /// </summary>
        private void RefreshNode() {
            // The old branch nodes are removed before the fields are reassigned, because once the
            // fields change nothing refers to the old nodes.
            tvwMdcMoublePrescription.Nodes.Remove(sujectRoot);
            tvwMdcMoublePrescription.Nodes.Remove(useRoot);
            tvwMdcMoublePrescription.Nodes.Remove(memoRoot);


            // Each branch gets its own pair of image indexes. Children use their own image with
            // selected image 0, and branch text comes from the ROOT_ constants that the event
            // handlers compare against.
            sujectRoot = new TreeNode(ROOT_SUJECT, 3, 3);
            sujectRoot.Name = "nodeSubject";
            DataTable typeTable = baseInfoBLL.GetBaseInfos('C', "KB");
            foreach (DataRow item in typeTable.Rows) {
                string title = item["Name"].ToString();
                TreeNode node1 = new TreeNode(title, 4, 0);
                sujectRoot.Nodes.Add(node1);
            }
            tvwMdcMoublePrescription.Nodes.Add(sujectRoot);
            //用法
            useRoot = new TreeNode(ROOT_USEWAY, 7, 7);
            useRoot.Name = "nodeUseWay";
            typeTable = baseInfoBLL.GetBaseInfos('X', "YF");
            foreach (DataRow item in typeTable.Rows) {
                string title = item["Name"].ToString();
                TreeNode node1 = new TreeNode(title, 8, 0);
                useRoot.Nodes.Add(node1);
            }
            tvwMdcMoublePrescription.Nodes.Add(useRoot);

            //备注
            memoRoot = new TreeNode(ROOT_MEMO, 9, 9);
            memoRoot.Name = "nodeMemo";
            typeTable = baseInfoBLL.GetBaseInfos('X', "BZ");
            foreach (DataRow item in typeTable.Rows) {
                string title = item["Name"].ToString();
                TreeNode node1 = new TreeNode(title, 10, 0);
                memoRoot.Nodes.Add(node1);
            }
            tvwMdcMoublePrescription.Nodes.Add(memoRoot);
            // The combo's DataSource is the subject branch's node collection, shown by each node's
            // Text. Its text is then cleared so no subject is preselected.
            cboSubject.DataSource = sujectRoot.Nodes;
            cboSubject.DisplayMember = "Text";
            cboSubject.Text = "";

            // The autocomplete list is cleared before AddRange, so repeated refreshes do not
            // duplicate diagnosis entries.
            txtClinicalDiagnosis.AutoCompleteCustomSource.Clear();
            txtClinicalDiagnosis.AutoCompleteCustomSource.AddRange(Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('X', "ZD"), "Name"));
            txtClinicalDiagnosis.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            txtClinicalDiagnosis.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtClinicalDiagnosis.Text = "";
        }

        /// <summary>
        /// 初始化节点数
        /// </summary>
        private void InitNode() {
            // The template root lists each template from moublePrescriptionBLL.Select(true), keyed
            // by template ID. The tree is cleared before the root is added, so RefreshNode then
            // appends the other branches after it.
            TreeNode root = new TreeNode(ROOT_TEXT, 1, 1);
            root.Name = "nodeRoot";
            MoublePrescription[] moubles = moublePrescriptionBLL.ToMoublePrescription(moublePrescriptionBLL.Select(true));
            foreach (MoublePrescription mouble in moubles) {
                TreeNode nodeMouble = new TreeNode(mouble.Name, 2, 0);
                nodeMouble.Name = mouble.ID.ToString();
                root.Nodes.Add(nodeMouble);
            }
            this.tvwMdcMoublePrescription.Nodes.Clear();
            this.tvwMdcMoublePrescription.Nodes.Add(root);
            RefreshNode();
            // The prescription type combo holds the same template objects shown by Name. That is
            // why SelectedItem can be cast back to MoublePrescription in
            // cboPrescriptionType_SelectedIndexChanged.
            cboPrescriptionType.Items.Clear();
            cboPrescriptionType.DisplayMember = "Name";
            cboPrescriptionType.Items.AddRange(moubles);
        }

        /// <summary>
        /// Recentres the western prescription picture in its panel on each resize. Any exception is
        /// shown in a message box instead of propagating.
        /// </summary>
        private void splitContainer3_Panel2_Resize(object sender, EventArgs e) {
            try {
                SetAlignMid(spMdcPrescription.Panel1, picMdcPrescription);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Top-level nodes have no parent and are ignored. A template node sets the prescription
        /// type only in edit mode, while a subject node sets the subject at any time.
        /// </summary>
        private void tvwMdcMoublePrescription_AfterSelect(object sender, TreeViewEventArgs e) {
            try {
                if (e.Node.Parent != null) {
                    if (e.Node.Parent.Text == ROOT_TEXT) {
                        //点击了节点的顶级节点
                        if (MdcPrescriptionModeState == ModeState.Editing) {
                            cboPrescriptionType.Text = e.Node.Text;
                        }
                    }
                    if (e.Node.Parent.Text == ROOT_SUJECT) {
                        //点击了节点的顶级科目
                        cboSubject.Text = e.Node.Text;
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Colours the western prescription picture from a template. The background goes to the
        /// picture and its row controls, and the font colour goes to text boxes inside rows and to
        /// text boxes and combo boxes placed directly on the picture.
        /// </summary>
        private void RefreshMoublePrescription(MoublePrescription selectMouble) {
            Color colorBack = CommonTool.BackColorPrescription(selectMouble.BackColor);
            Color colorFont = CommonTool.FontColorPrescription(selectMouble.FontColor);

            picMdcPrescription.BackColor = colorBack;
            foreach (Control c in picMdcPrescription.Controls) {
                // Types are matched on full type name text. IndexOf greater than 0 needs the match
                // after the start, which namespaced names such as the row type satisfy.
                if (c.GetType().ToString().IndexOf("MdcPrescriptionRow") > 0) {
                    c.BackColor = colorBack;
                    foreach (Control cChild in c.Controls) {
                        if (cChild.GetType().ToString().IndexOf("TextBox") > 0) {
                            cChild.ForeColor = colorFont;
                        }
                    }
                }
                else {
                    if (c.GetType().ToString().IndexOf("TextBox") > 0 | c.GetType().ToString().IndexOf("ComboBox") > 0) {
                        c.ForeColor = colorFont;
                    }
                }
            }
        }

        private void cboMoubleMR_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // A null selection fails when Name is read, and the error is reported through the
                // message box.
                MoubleMedicalRecord selectMouble = patientInfoView1.cboMoubleMR.SelectedItem as MoubleMedicalRecord;
                FindNode(this.tvwPaientInfo, selectMouble.Name);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Applies the selected template's colours, selects its tree node and stores it as
        /// CurMoublePrescription, in that order. If an earlier step throws, the later steps are
        /// skipped.
        /// </summary>
        private void cboPrescriptionType_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                MoublePrescription selectMouble = cboPrescriptionType.SelectedItem as MoublePrescription;

                RefreshMoublePrescription(selectMouble);

                FindNode(this.tvwMdcMoublePrescription, selectMouble.Name);

                this.CurMoublePrescription = selectMouble;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// On a right click, edit and delete are enabled only when the selected node's parent is
        /// the template root, meaning a template is selected. The context menu then opens at the
        /// mouse position converted to form coordinates.
        /// </summary>
        private void tvwMdcMoublePrescription_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                tsmEditPrescription.Enabled = false;
                tsmDeletePrescription.Enabled = false;
                if (tvwMdcMoublePrescription.SelectedNode != null && tvwMdcMoublePrescription.SelectedNode.Parent != null) {
                    if (tvwMdcMoublePrescription.SelectedNode.Parent.Text == ROOT_TEXT) {
                        tsmEditPrescription.Enabled = true;
                        tsmDeletePrescription.Enabled = true;
                    }
                }
                cmdTreeView.Show(this, PointToClient(Control.MousePosition));
            }
        }
    }
}
