/*
 * Handles the main form's toolbar and menu commands, most of which branch on the name of the
 * selected tbcPrescription tab: patient info, medical records, medicine prescription or Chinese
 * prescription. New resets the current tab for entry. Save stores the tab and moves the user
 * forward through the tabs. Delay snapshots the tab into a PrescriptionDelay and then runs New.
 * Preview and Print feed a one-element array built from the form into a FastReport template.
 * Backup, restore and optimize work on sqlDatabase; restore and optimize set
 * AccessDataBase.IsExit, exit, and relaunch RHPS with a pipe-separated argument string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.Common;
using CalmeVik.RHPS.Ctrl;


namespace CalmeVik.RHPS
{
    /// <summary>
    /// RHPS主窗体
    /// </summary>
    public partial class frmMain : Form
    {

        /// <summary>
        /// Parks the current work so another patient can be seen. It copies five identifying fields
        /// of Facade.UserLogin.CurrentPatient into pd.PaientPass, fills the rest from the selected
        /// tab, hands pd to AddDelayPatient and then clears the form through tsbNew_Click. An empty
        /// patient name on the patient info or prescription tabs returns before anything is stored
        /// or cleared. The medical records tab has no such check, and a tab not listed leaves pd
        /// with only PaientPass filled.
        /// </summary>
        private void tsbDelay_Click(object sender, EventArgs e)
        {
            try
            {
                PrescriptionDelay pd = new PrescriptionDelay();
                // Only these values are copied into the snapshot, so later assigning new values to
                // the current patient's fields, or replacing the current patient as tsbNew_Click
                // does, leaves pd unchanged.
                pd.PaientPass.PaientID = Facade.UserLogin.CurrentPatient.PaientID;
                pd.PaientPass.MedicalRecordID = Facade.UserLogin.CurrentPatient.MedicalRecordID;
                pd.PaientPass.MedicalType = Facade.UserLogin.CurrentPatient.MedicalType;
                pd.PaientPass.VisitDate = Facade.UserLogin.CurrentPatient.VisitDate;
                pd.PaientPass.IsServer = Facade.UserLogin.CurrentPatient.IsServer;
                switch (tbcPrescription.SelectedTab.Name)
                {
                    case "tbpPatientInfo":
                        // The chained assignment gives pd.Patient and
                        // PatientMedicalRecord.PatientInfo the same object, so the name check
                        // below covers both.
                        pd.Patient = pd.PatientMedicalRecord.PatientInfo = patientInfoView1.ToUIPatientInfo();
                        if (string.IsNullOrEmpty(pd.Patient.Name)) 
                            return;
                        pd.PatientMedicalRecord.PatientInfoMedical = patientInfoView1.ToUIPatientInfoMedical();
                        break;
                    case "tbpMedicalRecords":
                        pd.Patient = patientInfoView1.ToUIPatientInfo();
                        pd.MedicalRecord.MedicalRecords = medicalRecordsEdit1.ToUIMedicalRecords();
                        pd.MedicalRecord.TypeCode = medicalRecordsEdit1.TypeCode;
                        break;
                    case "tbpMdcPrescription":
                        // The medicine tab needs a patient name; without one nothing is parked and
                        // the form is not cleared.
                        if (string.IsNullOrEmpty(txtName.Text))
                            return;
                        // ToUIPrescription is called twice, once for the patient part and once for
                        // the prescription part, so each half is read from the form separately.
                        pd.Patient = ToPrescriptionPatientInfo(ToUIPrescription());
                        pd.Prescription = ToPrescriptionPrescriptionInfo(ToUIPrescription());
                        pd.MedicineDetail = ToUIMedicineList();
                        // Tag holds "true" after tsbNew_Click prepared a new prescription, or null
                        // otherwise, so the snapshot records whether this was a new entry.
                        pd.IsPrescriptionAdd = btnAdd.Tag as string;
                        break;
                    case "tbpMdcChsPrescription":
                        if (string.IsNullOrEmpty(txtChsName.Text))
                            return;
                        pd.Patient = ToPrescriptionPatientInfo(ToUIChinesePrescription());
                        pd.Prescription = ToPrescriptionPrescriptionInfo(ToUIChinesePrescription());
                        pd.ChineseMedicineDetail = ToUIChineseMedicineList();
                        pd.IsPrescriptionAdd = btnAddChs.Tag as string;
                        break;
                }
                // In medical-record mode the tab switches to patient info before the snapshot is
                // handed over and the form is reset for the next patient.
                if (Properties.Settings.Default.IsMedicalRecord) tbcPrescription.SelectedTab = tbpPatientInfo;
                AddDelayPatient(pd);
                tsbNew_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the form for a new entry. Both add-button Tags are cleared first, so only the
        /// branch for the tab that ends up selected marks a new prescription with "true". Without
        /// medical-record mode the current patient is replaced by an empty PaientPass and both
        /// prescription forms are cleared. In that mode the patient info tab is forced instead, so
        /// the switch below takes its tbpPatientInfo branch.
        /// </summary>
        private void tsbNew_Click(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Tag = btnAddChs.Tag = null;
                pagePrescription1.Visible = pagePrescription2.Visible = false;
                if (!Properties.Settings.Default.IsMedicalRecord)
                {
                    Facade.UserLogin.CurrentPatient = new PaientPass();
                    ClearText();
                    ClearTextChs();
                }
                else
                {
                    tbcPrescription.SelectedTab = tbpPatientInfo;
                    medicalRecordsEdit1.IDoctor = Properties.Settings.Default.MRDoctor;
                }
                // Payment controls are hidden first and shown again only on the two prescription
                // tabs when Config.IsConnectBRIMETEC is set and BRIMETEC_DB.IsUserPay is true. The
                // chained assignment gives all three the same value, so the pay box starts checked
                // whenever it is visible.
                tsbSPInfo.Visible = chkIsPay.Checked = chkIsPay.Visible = false;

                switch (tbcPrescription.SelectedTab.Name)
                {
                    case "tbpMdcPrescription":
                        ClearText();
                        ModeEditMdc();
                        //自动赋值
                        btnAdd.Tag = "true";
                        if (Config.IsConnectBRIMETEC)
                            tsbSPInfo.Visible = chkIsPay.Checked = chkIsPay.Visible = BRIMETEC_DB.IsUserPay;
                        break;
                    case "tbpMdcChsPrescription":
                        ClearTextChs();
                        ModeEditMdcChs();
                        btnAddChs.Tag = "true";
                        if (Config.IsConnectBRIMETEC)
                            tsbSPInfo.Visible = chkIsPay.Checked = chkIsPay.Visible = BRIMETEC_DB.IsUserPay;
                        break;
                    case "tbpPatientInfo":
                        // Resetting the record to 无记录 means a later Save on the records tab takes
                        // its ShowSave/SaveMemo path instead of saving a full record.
                        medicalRecordsEdit1.State = ModeState.无记录;
                        patientInfoView1.Clear();
                        ClearTextChs();
                        ClearText();
                        patientInfoView1.ModeEdit();
                        patientInfoView1.cboMoubleMR.Text = Properties.Settings.Default.MoubleMR;
                        // A LoginDBType containing "HisComputers" puts the cursor in the code box
                        // rather than the name box.
                        if (Facade.UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                            patientInfoView1.txtMdcChsCode.Focus();
                        else
                            patientInfoView1.txtName.Focus();
                        break;
                    case "tbpMedicalRecords":
                        medicalRecordsEdit1.InitialVisit();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the selected tab and, on success, usually advances to the next tab. The records
        /// and prescription branches first check that their editor is enabled and that there is
        /// something to save, and return quietly otherwise. A missing name or an empty detail list
        /// shows a warning and returns without saving.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            try
            {
                switch (tbcPrescription.SelectedTab.Name)
                {
                    case "tbpPatientInfo":
                        if (!patientInfoView1.Save()) 
                            return;
                        else
                        {
                            // The records tab is inserted at index 1, right after patient info,
                            // only when it is absent, so repeated saves never add it twice.
                            if (!tbcPrescription.TabPages.Contains(tbpMedicalRecords))
                            {
                                tbcPrescription.TabPages.Insert(1, tbpMedicalRecords);
                                spcMedicalRecords.Panel2.RightToLeft = RightToLeft.No;
                            }
                            tbcPrescription.SelectedTab = tbpMedicalRecords;
                            medicalRecordsEdit1.Open();
                            // With no logged-in user name, the doctor falls back to any doctor
                            // already on the record and then to the MRDoctor setting, and the
                            // prescription doctor box is enabled for manual entry. With a user
                            // name, that name replaces whatever was there.
                            if (string.IsNullOrEmpty(Facade.UserLogin.UserName))
                            {
                                if (string.IsNullOrEmpty(medicalRecordsEdit1.IDoctor))
                                    medicalRecordsEdit1.IDoctor = Properties.Settings.Default.MRDoctor;
                                txtPrescriptionDoctor.Enabled = true;
                            }
                            else
                                medicalRecordsEdit1.IDoctor = Facade.UserLogin.UserName;
                            if (string.IsNullOrEmpty(medicalRecordsEdit1.ISubject))
                                medicalRecordsEdit1.ISubject = Properties.Settings.Default.SubjectTypeMR;
                            RefreshGrid();
                        }
                        break;
                    case "tbpMedicalRecords":
                        if (!medicalRecordsEdit1.Enabled) return;
                        // A record still in 无记录 state is not saved as a record: ShowSave runs,
                        // only the memo is saved, and the tab stays where it is.
                        if (medicalRecordsEdit1.State == ModeState.无记录)
                        {
                            ShowSave();
                            medicalRecordsEdit1.SaveMemo();
                            return;
                        }
                        // For a server patient in medical-record mode, the patient info is saved
                        // again alongside the record.
                        if (Facade.UserLogin.CurrentPatient.IsServer & Properties.Settings.Default.IsMedicalRecord)
                            patientInfoView1.Save();
                        if (!medicalRecordsEdit1.Save()) return;
                        // After a successful save the user moves to the medicine prescription tab
                        // when it exists, otherwise to the Chinese one.
                        if (tbcPrescription.TabPages.Contains(tbpMdcPrescription))
                            tbcPrescription.SelectedTab = tbpMdcPrescription;
                        else
                            tbcPrescription.SelectedTab = tbpMdcChsPrescription;
                        break;
                    case "tbpMdcPrescription":
                        if (!picMdcPrescription.Enabled) return;
                        txtName.Focus();
                        // Focus moves to the name box before the checks. A prescription still in
                        // 无记录 state returns without a message.
                        if (MdcPrescriptionModeState == ModeState.无记录) return;
                        if (string.IsNullOrEmpty(txtName.Text))
                        {
                            MessageBox.Show("未填写患者姓名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        Prescription pr = ToUIPrescription();
                        // ToUIPrescription builds the prescription from the form; an empty
                        // medicine list stops the save with a warning.
                        if (pr.MedicineDetail.Count == 0)
                        {
                            MessageBox.Show("该处方无药品记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (Config.IsConnectBRIMETEC)
                        {                          
                            if (BRIMETEC_DB.IsUserPay)
                            {                               
                                // With pay checked, PayCash is shown for the txtSum amount, and
                                // cancelling it aborts the whole save, printing included. On OK,
                                // Pay runs and the chosen pay code is stored against
                                // PrescriptionID and Formal. For a LoginDBType containing
                                // "HisPerson", PayFeesEnd_GBHMS also runs.
                                if (chkIsPay.Checked)
                                {
                                    // The using statement covers only the following if/else, so
                                    // the dialog is disposed once the payment result has been
                                    // handled.
                                    using (PayCash pc = new PayCash(txtSum.Text, false))

                                    if (pc.ShowDialog() == DialogResult.OK)
                                    {
                                        string payCode = pc.PayWayCode;
                                        Pay(pr);
                                        mainFCD.SaveConsmPayWay(pr.PrescriptionID, pr.Formal, payCode);
                                        if (Facade.UserLogin.LoginDBType.IndexOf("HisPerson") >= 0) PayFeesEnd_GBHMS(pr, payCode);
                                    }
                                    else
                                        return;
                                }
                                // Printing runs before Save and reads the form again through
                                // tsbPrint_Click. That handler catches its own exceptions, so a
                                // failed print shows a message and the save still happens.
                                if(Properties.Settings.Default.SavedPinting )tsbPrint_Click(null, null);
                                Save(pr);
                            }
                            else
                            {
                                if (Properties.Settings.Default.SavedPinting)tsbPrint_Click(null, null);
                                // patientInfoID stays empty unless the "多机版本" path runs
                                // Save_BRIMETEC with IsUserUpdate set; that call fills it through
                                // its out parameter before it is passed to Save.
                                string patientInfoID = "";
                                if (Config.ConnectVer.Equals("多机版本"))
                                {
                                    // In the "多机版本" connection, a server patient in medical-record
                                    // mode also has patient info and the medical record saved
                                    // before the prescription.
                                    if (Facade.UserLogin.CurrentPatient.IsServer & Properties.Settings.Default.IsMedicalRecord)
                                    {
                                        patientInfoView1.Save();
                                        medicalRecordsEdit1.Save();
                                    }
                                    //向公共库中保存一份
                                    if (BRIMETEC_DB.IsUserUpdate) Save_BRIMETEC(pr, out patientInfoID);                                    
                                }
                                Save(pr, patientInfoID);
                            }
                        }
                        else
                        {
                            // Without Config.IsConnectBRIMETEC there is no payment step: the
                            // prescription is optionally printed and then saved.
                            if (Properties.Settings.Default.SavedPinting) tsbPrint_Click(null, null);
                            Save(pr);
                        }
                        break;
                    case "tbpMdcChsPrescription":
                        if (!picMdcChsPrescription.Enabled) return;
                        txtChsName.Focus();
                        if (MdcChsPrescriptionModeState == ModeState.无记录) return;
                        if (string.IsNullOrEmpty(txtChsName.Text))
                        {
                            MessageBox.Show("请填写患者姓名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Mirrors the medicine branch, using the Chinese prescription, txtChsSum,
                        // Pay(chs) and SaveChs.
                        ChinesePrescription chs = ToUIChinesePrescription();
                        if (chs.ChineseMedicineDetail.Count == 0)
                        {
                            MessageBox.Show("该处方无中药记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (Config.IsConnectBRIMETEC)
                        {
                            if (BRIMETEC_DB.IsUserPay)
                            {
                                if (chkIsPay.Checked)
                                {
                                    using (PayCash pc = new PayCash(txtChsSum.Text,false))

                                    if (pc.ShowDialog() == DialogResult.OK)
                                    {
                                        string payCode = pc.PayWayCode;
                                        Pay(chs);
                                        mainFCD.SaveConsmPayWay(chs.PrescriptionID, chs.Formal, payCode);
                                        if (Facade.UserLogin.LoginDBType.IndexOf("HisPerson") >= 0) PayFeesEnd_GBHMS(chs, payCode);
                                    }
                                    else
                                        return;
                                }
                                if (Properties.Settings.Default.SavedPinting) tsbPrint_Click(null, null);
                                SaveChs(chs);
                            }
                            else
                            {
                                // Here the optional print runs after the extra "多机版本" saves,
                                // whereas the medicine branch prints first; in both branches it
                                // still precedes the final save.
                                string patientInfoID = "";
                                if (Config.ConnectVer.Equals("多机版本"))
                                {
                                    if (Facade.UserLogin.CurrentPatient.IsServer & Properties.Settings.Default.IsMedicalRecord)
                                    {
                                        patientInfoView1.Save();
                                        medicalRecordsEdit1.Save();
                                    }
                                    if (BRIMETEC_DB.IsUserUpdate) SaveChs_BRIMETEC(chs, out patientInfoID);
                                }
                                if (Properties.Settings.Default.SavedPinting) tsbPrint_Click(null, null);
                                SaveChs(chs, patientInfoID);
                            }
                        }
                        else
                        {
                            if (Properties.Settings.Default.SavedPinting) tsbPrint_Click(null, null);
                            SaveChs(chs);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the base-information editor for the selected tab, then reloads everything that
        /// depends on base data. The bool argument is true on the medicine tab and false on the
        /// Chinese tab. The selected tree node's text, or ROOT_SUJECT when no node is selected, is
        /// passed along as the starting point. On the patient and records tabs, having both IsMdc
        /// and IsMdcChs set selects the parameterless form.
        /// </summary>
        private void tsbBase_Click(object sender, EventArgs e)
        {
            try
            {
                Windows.BaseInter.BaseInfoFrm bif = null;
                string nodeText = ROOT_SUJECT;
                switch (tbcPrescription.SelectedTab.Name)
                {
                    case "tbpMdcPrescription":
                        if (tvwMdcMoublePrescription.SelectedNode != null)
                            nodeText = tvwMdcMoublePrescription.SelectedNode.Text;
                        bif = new Windows.BaseInter.BaseInfoFrm(true, nodeText);
                        // PercentComplete is subscribed so the editor's Completed events reach
                        // this form while the modal dialog is open.
                        bif.Completed += new Windows.BaseInter.BaseInfoFrm.CompleteHandler(PercentComplete);
                        bif.ShowDialog();
                        break;
                    case "tbpMdcChsPrescription":
                        if (tvwMdcChsMoublePrescription.SelectedNode != null)
                            nodeText = tvwMdcChsMoublePrescription.SelectedNode.Text;
                        bif = new Windows.BaseInter.BaseInfoFrm(false, nodeText);
                        bif.Completed += new Windows.BaseInter.BaseInfoFrm.CompleteHandler(PercentComplete);
                        bif.ShowDialog();
                        break;
                    case "tbpPatientInfo":
                        if (tvwPaientInfo.SelectedNode != null)
                            nodeText = tvwPaientInfo.SelectedNode.Text;
                        if (Properties.Settings.Default.IsMdc & Properties.Settings.Default.IsMdcChs)
                            bif = new Windows.BaseInter.BaseInfoFrm();
                        else if (Properties.Settings.Default.IsMdc)
                            bif = new Windows.BaseInter.BaseInfoFrm(true, nodeText);
                        else
                            bif = new Windows.BaseInter.BaseInfoFrm(false, nodeText);
                        bif.Completed += new Windows.BaseInter.BaseInfoFrm.CompleteHandler(PercentComplete);
                        bif.ShowDialog();
                        // Only the patient tab refreshes its patient tree here; the other trees
                        // are refreshed below for every tab.
                        RefreshNodePatient();
                        break;
                    // No tree is read on this tab, so nodeText stays ROOT_SUJECT.
                    case "tbpMedicalRecords":
                        if (Properties.Settings.Default.IsMdc & Properties.Settings.Default.IsMdcChs)
                            bif = new Windows.BaseInter.BaseInfoFrm();
                        else if (Properties.Settings.Default.IsMdc) bif = new Windows.BaseInter.BaseInfoFrm(true, nodeText);
                        else bif = new Windows.BaseInter.BaseInfoFrm(false, nodeText);
                        bif.Completed += new Windows.BaseInter.BaseInfoFrm.CompleteHandler(PercentComplete);
                        bif.ShowDialog();
                        break;
                }
                // These reloads also run for a tab the switch does not list, where no dialog
                // opened. Either way, the trees, both editors and the nation lists pick up
                // base-data changes.
                RefreshNode();
                RefreshNodeChs();
                medicalRecordsEdit1.InitLoad();
                patientInfoView1.InitLoad();
                // The nation lists are rebuilt from the Name column of the base-info rows fetched
                // with these keys, with "汉族" always first. Both combos receive the same array.
                string[] strArr = CalmeVik.RHPS.Common.Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('C', "MZ"), "Name");
                cboChsNation.Items.Clear();
                cboChsNation.Items.Add("汉族");
                cboChsNation.Items.AddRange(strArr);
                cboNation.Items.Clear();
                cboNation.Items.Add("汉族");
                cboNation.Items.AddRange(strArr);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows an on-screen preview. The patient info and records tabs delegate to
        /// patientInfoView1.Preview. On the prescription tabs, the template from GetReportPath must
        /// exist, and a prescription with no name or no detail lines is silently skipped.
        /// </summary>
        private void tsbPreview_Click(object sender, EventArgs e)
        {
            try
            {

                switch (tbcPrescription.SelectedTab.Name)
                {
                    case "tbpPatientInfo":
                    case "tbpMedicalRecords":
                        patientInfoView1.Preview();
                        return;
                }

                if (!System.IO.File.Exists(GetReportPath()))
                {
                    MessageBox.Show("设置的报表摸版文件不存在，请重新设置。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                using (FastReport.Report report = new FastReport.Report())
                {
                // UIStyle is a static FastReport setting, so it applies to every report shown
                // afterwards, not just this one.
                FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2003;
                if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
                {
                    // RegisterData takes an enumerable, so the single prescription is wrapped in a
                    // one-element array and registered as "Prescription", the data source name the
                    // template has to reference.
                    Prescription[] pres = new Prescription[1];
                    pres[0] = ToUIPrescription();
                    if (pres[0].Name.Length == 0 || pres[0].MedicineDetail.Count == 0) return;
                    //报表预览应获取源处方的打印设置
                    if (CurMoublePrescription.PrinterName != "默认打印机")
                        report.PrintSettings.Printer = CurMoublePrescription.PrinterName;
                    report.RegisterData(pres, "Prescription");
                    // DoublePass makes FastReport prepare the report twice, which totals such as
                    // the page count need.
                    report.DoublePass = true;
                    report.Load(GetReportPath());
                    report.Show();
                    report.Dispose();
                }
                else
                {
                    ChinesePrescription[] pres = new ChinesePrescription[1];
                    pres[0] = ToUIChinesePrescription();
                    if (pres[0].Name.Length == 0 || pres[0].ChineseMedicineDetail.Count == 0) return;
                    // Each non-empty usage is wrapped in parentheses for the report, for example
                    // 先煎 becomes (先煎); empty usages stay empty, so no bare () is printed.
                    foreach (ChineseMedicine temp in pres[0].ChineseMedicineDetail)
                    {
                        if (!string.IsNullOrEmpty(temp.Usage))
                            temp.Usage = string.Format("({0})", temp.Usage);
                    }
                    if (CurMoublePrescription.PrinterName != "默认打印机")
                        report.PrintSettings.Printer = CurMoublePrescription.PrinterName;
                    report.RegisterData(pres, "ChinesePrescription");
                    report.Load(GetReportPath());
                    report.DoublePass = true;
                    report.Show();
                    report.Dispose();
                }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints directly with the same data rules as tsbPreview_Click. tsbSave_Click also calls
        /// it when SavedPinting is set. PrintSettings.ShowDialog is false, so no print dialog
        /// interrupts a save, and the printer override works as in preview.
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            try
            {

                switch (tbcPrescription.SelectedTab.Name)
                {
                    case "tbpPatientInfo":
                    case "tbpMedicalRecords":
                        patientInfoView1.Print();
                        return;
                }

                if (!System.IO.File.Exists(GetReportPath()))
                {
                    MessageBox.Show("设置的报表摸版文件不存在，请重新设置。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                using (FastReport.Report report = new FastReport.Report())
                {
                FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2003;
                if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
                {
                    Prescription[] pres = new Prescription[1];
                    pres[0] = ToUIPrescription();
                    if (pres[0].Name.Length == 0 || pres[0].MedicineDetail.Count == 0) return;
                    report.RegisterData(pres, "Prescription");
                    report.Load(GetReportPath());
                    report.PrintSettings.ShowDialog = false;
                    report.DoublePass = true;
                    //设置打印机
                    if (CurMoublePrescription.PrinterName != "默认打印机")
                        report.PrintSettings.Printer = CurMoublePrescription.PrinterName;
                    report.Print();
                    report.Dispose();
                }
                else
                {
                    ChinesePrescription[] pres = new ChinesePrescription[1];
                    pres[0] = ToUIChinesePrescription();
                    if (pres[0].Name.Length == 0 || pres[0].ChineseMedicineDetail.Count == 0) return;
                    // As in preview, the usage text is parenthesised on the objects just built
                    // from the form, just before they are registered.
                    foreach (ChineseMedicine temp in pres[0].ChineseMedicineDetail)
                    {
                        if (!string.IsNullOrEmpty(temp.Usage))
                            temp.Usage = string.Format("({0})", temp.Usage);
                    }
                    report.RegisterData(pres, "ChinesePrescription");
                    report.Load(GetReportPath());
                    report.PrintSettings.ShowDialog = false;
                    report.DoublePass = true;
                    //设置打印机
                    if (CurMoublePrescription.PrinterName != "默认打印机")
                        report.PrintSettings.Printer = CurMoublePrescription.PrinterName;
                    report.Print();
                    report.Dispose();
                }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 药品药材信息入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiMdcIn_Click(object sender, EventArgs e)
        {
            try
            {
                Windows.BaseInter.BaseInfoFrm bif = null;
                // On the medicine tab the editor opens at the "药品库" root and only the medicine
                // tree is refreshed. Any other tab, patient info included, opens the Chinese
                // editor at "中药库" and refreshes only the Chinese tree.
                if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
                {
                    bif = new Windows.BaseInter.BaseInfoFrm(true, "药品库");
                    bif.Completed += new Windows.BaseInter.BaseInfoFrm.CompleteHandler(PercentComplete);
                    bif.ShowDialog();
                    RefreshNode();
                }
                else
                {
                    bif = new Windows.BaseInter.BaseInfoFrm(false, "中药库");
                    bif.Completed += new Windows.BaseInter.BaseInfoFrm.CompleteHandler(PercentComplete);
                    bif.ShowDialog();
                    RefreshNodeChs();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 数据库备份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiBackUp_Click(object sender, EventArgs e)
        {
            try
            {
                // The suggested name is "RHPS备份" plus the date as yyMMdd. The chosen path is then
                // used as a folder that receives report templates and the database file.
                string args = "RHPS备份" + DateTime.Now.ToString("yyMMdd");
                string FileName = args;
                sfdBackUp.Title = "数据备份到"; sfdBackUp.FileName = FileName;
                sfdBackUp.RestoreDirectory = true;
                if (sfdBackUp.ShowDialog() == DialogResult.OK)
                    FileName = sfdBackUp.FileName;
                else
                    return;
                // DoEvents lets pending messages, such as the repaint after the save dialog
                // closes, be handled before the wait cursor is set and the long copy begins.
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;
                // Each template folder constant is appended to the chosen path the same way it is
                // appended to Application.StartupPath below. The folders are created first, and
                // copies overwrite existing files of the same name.
                string RDir = sfdBackUp.FileName + REPORT_DIR;
                string RDirChs = sfdBackUp.FileName + REPORT_DIR_CHS;
                string RDirMR = sfdBackUp.FileName + REPORT_DIR_MR;
                Tool.CreatePath(RDir);
                Tool.CreatePath(RDirChs);
                Tool.CreatePath(RDirMR);
                System.IO.FileInfo[] fifs = Tool.GetFiles(Application.StartupPath + REPORT_DIR);
                foreach (System.IO.FileInfo fif in fifs)
                {
                    System.IO.File.Copy(fif.FullName, RDir + fif.Name, true);
                }
                fifs = Tool.GetFiles(Application.StartupPath + REPORT_DIR_CHS);
                foreach (System.IO.FileInfo fif in fifs)
                {
                    System.IO.File.Copy(fif.FullName, RDirChs + fif.Name, true);
                }
                fifs = Tool.GetFiles(Application.StartupPath + REPORT_DIR_MR);
                foreach (System.IO.FileInfo fif in fifs)
                {
                    System.IO.File.Copy(fif.FullName, RDirMR + fif.Name, true);
                }
                // The database goes into the same folder as DB plus yyMMdd plus .bak: a chosen
                // folder X gives X\DByyMMdd.bak. The form itself is passed to Backup.
                sqlDatabase.Backup(sqlDatabase.DataPath, FileName + "\\DB" + DateTime.Now.ToString("yyMMdd") + ".bak", this);
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // On failure, PercentComplete is driven to 100 and the cursor restored, so the
                // form does not stay in its busy state.
                PercentComplete(100);
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 还原数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiRestore_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("在还原数据库前，建议备份当前数据库。\n是否确定还原数据库？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel) return;
                ofdRestore.RestoreDirectory = true;
                if (ofdRestore.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The file is checked with IsEffective before anything changes; a rejected
                    // file leaves the running database as it was.
                    if (!sqlDatabase.IsEffective(ofdRestore.FileName))
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("该文件不是系统有效数据库文件！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (MessageBox.Show("还原数据库需要重新启动应用程序。\n是否重新启动应用程序？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The restore itself runs in a new RHPS process given
                        // "Restore|file|dataPath". IsExit is set first so frmMain_FormClosing
                        // skips its confirmation while Application.Exit closes the forms.
                        // Application.Exit returns, so Process.Start still runs afterwards.
                        string args = "Restore" + "|" + ofdRestore.FileName + "|" + sqlDatabase.DataPath;
                        AccessDataBase.IsExit = true;
                        Application.Exit();
                        System.Diagnostics.Process.Start("RHPS", args);
                    }
                }
                // This line is also reached after a cancelled file dialog or a declined restart,
                // so the cursor is reset on every path without an exception.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Asks for confirmation only when IsExit is not already set, which is how restore,
        /// optimize and an already-confirmed close avoid a second prompt. After OK it sets IsExit
        /// and calls Application.Exit, so other open forms close without asking again. Any other
        /// answer cancels the close.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!AccessDataBase.IsExit)
            {
                if (MessageBox.Show("是否确定退出？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
                AccessDataBase.IsExit = true;
                Application.Exit();
            }
        }

        /// <summary>
        /// Application.Exit still raises FormClosing, so this menu item goes through the same
        /// confirmation prompt.
        /// </summary>
        private void tsmExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// 数据库优化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmOptimize_Click(object sender, EventArgs e)
        {
            try
            {
                // Like restore, optimization runs in a relaunched RHPS process given
                // "Optimize|dataPath". IsExit is set before exiting so no close prompt appears.
                if (MessageBox.Show("优化数据库需要重新启动应用程序。\n是否重新启动应用程序？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    AccessDataBase.IsExit = true;
                    Application.Exit();
                    System.Diagnostics.Process.Start("RHPS", "Optimize" + "|" + sqlDatabase.DataPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
