/*
 * Handles the main form's toolbar actions for saving, previewing and printing patient records and
 * prescriptions. SaveAll picks a branch from the selected tab of tbcPrescription and validates the
 * view on that tab. It may copy the clinical diagnosis into the medical record, then hands off to
 * PrescriptionSave, ItemPrescriptionSave or ChinesePrescriptionSave. Those save methods can call
 * tsbPrint_Click before writing, and the preview and print handlers call SaveAll(false) when the
 * UserLogin.SaveSate flags show unsaved work, so isShow and isOnlySave decide which side runs.
 * SysConfig.SavedPinting is shared global state that preview and print set for a while and restore
 * in finally. Each FastReport output is built from a one-element array registered as data and a
 * template file from GetReportPath.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Windows.BaseInter;
using FastReport;
using FastReport.Data;
using NormeTra.RHPS.Windows.Login;
using NormeTra.MIRIVEX.Ctrl;
using NormeTra.MIRIVEX.Net;
using NormeTra.MIRIVEX.Talking;

namespace NormeTra.RHPS
    {
    public partial class frmMain : Form
        {

        #region 菜单操作操作

        /// <summary>
        /// 保存处方信息
        /// </summary>
        /// <param name="prescrip">处方实体类</param>
        /// <param name="isOnlySave">是否为仅仅保存，不包括打印</param>
        private bool PrescriptionSave( Prescription prescrip, bool isOnlySave )
            {
            // Setting this flag first means that when tsbPrint_Click is reached below, its
            // SaveSate.Prescription check already reads true. The Injection flag is not touched
            // here, so the print handler's check on the western tab still depends on it.
            UserLogin.SaveSate.Prescription = true;//处方及病例病历将保存，设置默认值


            // With the BRIMETEC connection on, the patient ID handed to the view's Save is either
            // the current patient's or one replaced by Save_BRIMETEC. Without the connection, the
            // view saves with only the prescription.
            if (Config.IsConnectBRIMETEC)
                {
                // This is the default ID for the Save call below. It is kept unless the
                // multi-machine branch overwrites it through the out parameter.
                string PatientID = UserLogin.CurrentPatient.PaientID;

                // The BRIMETEC work applies only to the tbpRP sub-tab. An injection sheet on
                // tbpInjection skips straight to printing and saving, keeping the current
                // patient's ID.
                if (mdcPrescriptionView.tbcRP.SelectedTab.Name == "tbpRP")//保存西药处方单
                    {
                    // This is called with the prescription's PersonID and Name before
                    // CurrentPatient.IsServer is read below.
                    mainFCD.GetCurrentPatientMember(prescrip.PersonID, prescrip.Name);
                    // Only the "多机版" connection version saves the patient file and record here and
                    // may rewrite PatientID; any other ConnectVer value goes directly to print and
                    // save.
                    if (Config.ConnectVer.Equals("多机版"))
                        {
                        // Patient info and the record are written before the BRIMETEC save, so
                        // they are already stored if that later call throws.
                        if (UserLogin.CurrentPatient.IsServer && SysConfig.IsMedicalRecord)//修改
                            {
                            //保存 病历档
                            patientInfoView1.Save();
                            medicalRecordsEdit1.Save();
                            }
                        // The prescription goes to BRIMETEC only when updating is allowed and the
                        // user is not marked as paid. For example, IsUserUpdate true with
                        // IsUserPay true skips this call and keeps the current patient's ID.
                        if (BRIMETEC_DB.IsUserUpdate && BRIMETEC_DB.IsUserPay == false)
                            {
                            mdcPrescriptionView.Save_BRIMETEC( prescrip, out PatientID );
                            }

                        }
                    }
                // Printing runs before the view's Save, so the report is built from what is on
                // screen. isOnlySave is true when SaveAll was called with isShow false, which
                // stops a save started by preview or print from printing again.
                if (SysConfig.SavedPinting && isOnlySave == false)//是否保存后打印
                    {
                    tsbPrint_Click( null, null );
                    }
                mdcPrescriptionView.Save( prescrip, PatientID );//静态的变量打印报表时无法联动，故传入
                // This is the only return on this path. Errors from any of the saves leave as
                // exceptions, which tsbSave_Click or the preview and print handlers catch and
                // show.
                return true;
                }
            else
                {
                // Same print-then-save order as the BRIMETEC branch, but the view's Save gets no
                // patient ID.
                if (SysConfig.SavedPinting && isOnlySave == false)//是否保存后打印
                    {
                    tsbPrint_Click( null, null );
                    }
                mdcPrescriptionView.Save( prescrip );
                return true;
                }
            }

        /// <summary>
        /// 中药处方保存
        /// </summary>
        private bool ChinesePrescriptionSave( ChinesePrescription prescripChs, bool isOnlySave )
            {
            // Setting this first lets tsbPrint_Click, reached below, find
            // SaveSate.ChinesePrescription already true, so it does not call SaveAll again.
            UserLogin.SaveSate.ChinesePrescription = true;//处方及病例病历将保存，设置默认值
            // This mirrors PrescriptionSave for the Chinese-medicine view, but there is no sub-tab
            // check: every Chinese prescription goes through the BRIMETEC steps when the
            // connection is on.
            if (Config.IsConnectBRIMETEC)
                {
                mainFCD.GetCurrentPatientMember( prescripChs.PersonID, prescripChs.Name );
                // Read after the GetCurrentPatientMember call. This stays the value passed to
                // SaveChs unless SaveChs_BRIMETEC overwrites it through its out parameter.
                string PatientID = UserLogin.CurrentPatient.PaientID;
                if (Config.ConnectVer.Equals("多机版"))
                    {
                    if (UserLogin.CurrentPatient.IsServer && SysConfig.IsMedicalRecord)//修改
                        {
                        //保存 病历档
                        patientInfoView1.Save();
                        medicalRecordsEdit1.Save();
                        }
                    // Same gate as the western path: IsUserUpdate must be true and IsUserPay
                    // false, otherwise PatientID keeps the current patient's value.
                    if (BRIMETEC_DB.IsUserUpdate && BRIMETEC_DB.IsUserPay == false)
                        {
                        mdcChsPrescriptionView1.SaveChs_BRIMETEC( prescripChs, out PatientID );//多机版还原
                        }
                    }
                // Printing happens before SaveChs. When isOnlySave is true, as with
                // SaveAll(false), printing is skipped.
                if (SysConfig.SavedPinting && isOnlySave == false)//是否保存后打印
                    {
                    tsbPrint_Click( null, null );
                    }
                mdcChsPrescriptionView1.SaveChs( prescripChs, PatientID );
                return true;
                }
            else
                {
                if (SysConfig.SavedPinting && isOnlySave == false)//是否保存后打印
                    {
                    tsbPrint_Click( null, null );
                    }
                // The non-BRIMETEC path saves the Chinese prescription without a patient ID and
                // also reports true.
                mdcChsPrescriptionView1.SaveChs( prescripChs );
                return true;
                }
            }

        /// <summary>
        /// 保存当前页面的内容
        /// </summary>
        /// <param name="isShow">是否为保存后显示</param>
        private void SaveAll(bool isShow)
            {
            // The tab's Name string picks the branch. A tab not listed here, or a renamed tab
            // page, makes SaveAll do nothing without any message.
            string CurrentTageName = tbcPrescription.SelectedTab.Name;
            switch (CurrentTageName)
                {
                //------ 基本情况 tabPage The First  ------
                case "tbpPatientInfo"://选择的是基本信息界面
                    {

                    // A failed patient-info save stops here, so the record tab is not opened and
                    // pnlPM stays as it was.
                    if (!patientInfoView1.Save()) return;

                    #region 保存基本信息后跳转到病历录入界面
                    // The record tab may have been taken out of the tab control. It is put back at
                    // index 1 before it is selected, because a page that is not in TabPages cannot
                    // become SelectedTab.
                    if (!tbcPrescription.TabPages.Contains(tbpMedicalRecords))
                        {
                        tbcPrescription.TabPages.Insert(1, tbpMedicalRecords);
                        spcMedicalRecords.Panel2.RightToLeft = RightToLeft.No;

                        }
                    tbcPrescription.SelectedTab = tbpMedicalRecords;

                    // Open runs before the doctor and subject defaults below, so the defaults are
                    // applied to the fields after Open.
                    medicalRecordsEdit1.Open();

                    #region 是否获取客户端名称
                    // Doctor name precedence is MIRIVEXRealName, then MdcUserName, then an
                    // existing IDoctor, then SysConfig.MRDoctor. For example, with MdcUserName
                    // empty, IDoctor empty and MIRIVEXRealName set, IDoctor first gets MRDoctor
                    // and is then replaced by MIRIVEXRealName.
                    if (string.IsNullOrEmpty(UserLogin.MdcUserName))
                        {
                        if (string.IsNullOrEmpty(medicalRecordsEdit1.IDoctor))
                            medicalRecordsEdit1.IDoctor = SysConfig.MRDoctor;
                        }
                    else
                        {
                        medicalRecordsEdit1.IDoctor = UserLogin.MdcUserName;
                        }
                    if (!string.IsNullOrEmpty(UserLogin.MIRIVEXRealName))
                        {
                        medicalRecordsEdit1.IDoctor = UserLogin.MIRIVEXRealName;
                        }
                    // The subject is defaulted only when empty, so an existing subject is kept.
                    if (string.IsNullOrEmpty(medicalRecordsEdit1.ISubject))
                        medicalRecordsEdit1.ISubject = UserLogin.DoctorSubjectStudio;
                    #endregion

                    RefreshGrid();
                    // pnlPM is enabled only on this success path, after the grid is refreshed.
                    pnlPM.Enabled = true;
                    #endregion
                    break;
                    }
                //------ 病例病历 tabPage  ------
                case "tbpMedicalRecords"://选择的是病历病历界面
                    {
                    if (!medicalRecordsEdit1.Enabled) return;//没有选中患者，即dataGridView1.CurrentRow.Index==-1
                    // In Default mode only the memo is saved, with ShowSave running first when
                    // isShow is set. In Add or Edit mode the full record is saved and the view
                    // moves on to a prescription tab.
                    if (medicalRecordsEdit1.State == ModeState.Default)
                        {
                        if (isShow) ShowSave();
                        medicalRecordsEdit1.SaveMemo();
                        }
                    else
                        {
                        //start added by 2008 保存病历同时保存默认的患者信息
                        if (UserLogin.CurrentPatient.IsServer && SysConfig.IsMedicalRecord)
                            {
                            // The result is ignored, so a failed patient-info save does not stop
                            // the record save below.
                            patientInfoView1.Save();
                            }
                        //end added by 2008 保存病历同时保存默认的患者信息
                        if (!medicalRecordsEdit1.Save()) return;
                        // The western prescription tab is preferred. The Chinese tab is selected
                        // only when the western one is not in the tab control.
                        if (tbcPrescription.TabPages.Contains(tbpMdcPrescription))
                            {
                            tbcPrescription.SelectedTab = tbpMdcPrescription;
                            }
                        else
                            {
                            tbcPrescription.SelectedTab = tbpMdcChsPrescription;
                            }
                        }
                    break;
                    }
                //------ 西医处方 tabPage The Second  ------
                case "tbpMdcPrescription":
                    {
                    if (!picMdcPrescription.Enabled) return;//没有选中患者，即dataGridView1.CurrentRow.Index==-1
                    // Moving focus to the name box lets the previously focused control get its
                    // Leave and validation events before ToUIPrescription reads the fields.
                    mdcPrescriptionView.txtName.Focus();
                    // && binds tighter than ||, so this reads as: prescription mode Default on
                    // tbpRP, or group mode Default on tbpInjection. Either case means there is
                    // nothing to save.
                    if (mdcPrescriptionView.MdcPrescriptionModeState == ModeState.Default && mdcPrescriptionView.tbcRP.SelectedTab.Name == "tbpRP" ||
                        mdcPrescriptionView.MdcGroupModeState == ModeState.Default && mdcPrescriptionView.tbcRP.SelectedTab.Name == "tbpInjection")//in tab
                        {
                        //默认模式，无需保存
                        }
                    else//Add,Edit
                        {
                        #region 检验是否可以保存
                        // The name is trimmed, so a name made only of spaces is rejected.
                        if (string.IsNullOrEmpty( mdcPrescriptionView.txtName.Text.Trim() ))
                            {
                            MessageBox.Show( "未填写患者姓名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                            return;
                            }

                        // One snapshot of the UI is validated, synced to the record, saved and
                        // used for VisitDate, so all of these see the same data.
                        Prescription CurPrescripTemp = mdcPrescriptionView.ToUIPrescription();
                        // Injection sheets are checked by InjectionList and prescriptions by
                        // MedicineDetail, so the other list may be empty.
                        if (mdcPrescriptionView.tbcRP.SelectedTab.Name == "tbpInjection")//注射单
                            {
                            if (CurPrescripTemp.InjectionList.Count == 0)
                                {
                                MessageBox.Show( "该注射单为空，请录入药品信息再保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                                return;
                                }
                            }
                        else//处方单
                            {
                            if (CurPrescripTemp.MedicineDetail.Count == 0)
                                {
                                MessageBox.Show( "该处方单为空，请录入药品信息再保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                                return;
                                }
                            }
                        #endregion
                        #region 添加病历档案
                        // The diagnosis is copied into the record only when all of these hold:
                        // record use is on, the record tab is in Edit mode, MedicalRecordID
                        // contains 'B', the record's diagnosis is empty and the prescription's is
                        // not. The record is then saved only if chief complaint and subject are
                        // both filled. For example, with the subject empty the text is copied but
                        // not saved here.
                        if (SysConfig.IsMedicalRecord)//体现为一个开关,是否使用病历档
                            {
                            if (medicalRecordsEdit1.State == ModeState.Edit)//病历档案的Tab是否有编辑过，是则保存
                                if (CurPrescripTemp.MedicalRecordID.IndexOf( 'B' ) > -1)
                                    {
                                    if (string.IsNullOrEmpty( medicalRecordsEdit1.IClinicalDiagnosis ) && !string.IsNullOrEmpty( mdcPrescriptionView.txtClinicalDiagnosis.Text ))
                                        {
                                        medicalRecordsEdit1.IClinicalDiagnosis = mdcPrescriptionView.txtClinicalDiagnosis.Text;//added 2008-12-02
                                        if (!string.IsNullOrEmpty( medicalRecordsEdit1.IChiefComplaint ) && !string.IsNullOrEmpty( medicalRecordsEdit1.ISubject )) medicalRecordsEdit1.Save();
                                        }
                                    }
                            }
                        #endregion
                        // isOnlySave is !isShow. The toolbar Save (isShow true) may print
                        // afterwards, depending on SysConfig.SavedPinting, while SaveAll(false)
                        // from preview or print only saves.
                        if (PrescriptionSave( CurPrescripTemp, !isShow ))//默认为保存后显示
                            {
                            // VisitDate on the shared current patient follows the prescription
                            // date only after PrescriptionSave returns true.
                            UserLogin.CurrentPatient.VisitDate = CurPrescripTemp.PrescriptionDate;
                            if (isShow) ShowSave();
                            RefreshGrid();
                            }
                        }
                    break;
                    }
                //------ ------
                case "tbpItemPrescription":
                    {
                    if (picItemPrescription.Enabled == false) return;//没有选中患者，即dataGridView1.CurrentRow.Index==-1

                    itemPrescriptionView1.txtName.Focus();
                    // Default mode returns instead of breaking. The effect is the same, since
                    // nothing follows the switch.
                    if (itemPrescriptionView1.MdcPrescriptionModeState == ModeState.Default)
                        {
                        return;
                        }
                    //Add,Edit
                    #region 检验是否可以保存

                    if (string.IsNullOrEmpty( itemPrescriptionView1.txtName.Text.Trim() ))
                        {
                        MessageBox.Show( "未填写患者姓名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        return;
                        }

                    Prescription CurPrescripTemp = itemPrescriptionView1.ToUIPrescription();
                    // Items are counted only through InjectionList; MedicineDetail is not checked
                    // on this tab.
                    if (CurPrescripTemp.InjectionList.Count == 0)
                        {
                        MessageBox.Show( "该项目处方单为空，请录入项目信息再保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        return;
                        }
                    #endregion
                    #region 添加病历档案
                    if (SysConfig.IsMedicalRecord)//体现为一个开关,是否使用病历档
                        {
                        if (medicalRecordsEdit1.State == ModeState.Edit)//病历档案的Tab是否有编辑过，是则保存
                            if (CurPrescripTemp.MedicalRecordID.IndexOf( 'B' ) > -1)
                                {
                                // The diagnosis text here is read from mdcPrescriptionView's
                                // txtClinicalDiagnosis, the western view's box, not from
                                // itemPrescriptionView1.
                                if (string.IsNullOrEmpty( medicalRecordsEdit1.IClinicalDiagnosis ) && !string.IsNullOrEmpty( mdcPrescriptionView.txtClinicalDiagnosis.Text ))
                                    {
                                    medicalRecordsEdit1.IClinicalDiagnosis = mdcPrescriptionView.txtClinicalDiagnosis.Text;//added 2008-12-02
                                    if (!string.IsNullOrEmpty( medicalRecordsEdit1.IChiefComplaint ) && !string.IsNullOrEmpty( medicalRecordsEdit1.ISubject )) medicalRecordsEdit1.Save();
                                    }
                                }
                        }
                    #endregion
                    // ItemPrescriptionSave gets the same !isShow flag, so a save started from
                    // preview or print passes isOnlySave true.
                    if (ItemPrescriptionSave( CurPrescripTemp, !isShow ))//默认为保存后显示
                        {
                        UserLogin.CurrentPatient.VisitDate = CurPrescripTemp.PrescriptionDate;
                        if (isShow) ShowSave();
                        RefreshGrid();
                        }
                    break;
                    }
                //------ ------
                case "tbpMdcChsPrescription":
                    {
                    if (!picMdcChsPrescription.Enabled) return;//没有选中患者，即dataGridView1.CurrentRow.Index==-1
                    mdcChsPrescriptionView1.txtChsName.Focus();
                    // Default mode means nothing was added or edited on the Chinese view, so the
                    // method returns.
                    if (mdcChsPrescriptionView1.MdcChsPrescriptionModeState == ModeState.Default)
                        {
                        return;
                        }
                    else//Add,Edit
                        #region 检验是否可以保存
                        {
                        if (string.IsNullOrEmpty( mdcChsPrescriptionView1.txtChsName.Text ))
                            {
                            MessageBox.Show( "请填写患者姓名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                            return;
                            }

                        ChinesePrescription CurPrescripTemp = mdcChsPrescriptionView1.ToUIChinesePrescription();

                        // Only ChineseMedicineDetail decides whether the prescription is empty.
                        if (CurPrescripTemp.ChineseMedicineDetail.Count == 0)
                            {
                            MessageBox.Show( "该处方无中药记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                            return;
                            }
                        #endregion
                        #region 添加病历档案
                        if (SysConfig.IsMedicalRecord)//体现为一个开关,是否使用病历档
                            {
                            if (medicalRecordsEdit1.State == ModeState.Edit)//病历档案的Tab是否有编辑过，是则保存
                                if (CurPrescripTemp.MedicalRecordID.IndexOf( 'B' ) > -1)
                                    {
                                    // This uses the same diagnosis sync as the western tab, but
                                    // with the Chinese view's diagnosis box, and the record is
                                    // saved without the chief-complaint and subject checks.
                                    if (string.IsNullOrEmpty( medicalRecordsEdit1.IClinicalDiagnosis ) && !string.IsNullOrEmpty( mdcChsPrescriptionView1.txtChsClinicalDiagnosis.Text ))
                                        {
                                        medicalRecordsEdit1.IClinicalDiagnosis = mdcChsPrescriptionView1.txtChsClinicalDiagnosis.Text;
                                        medicalRecordsEdit1.Save();
                                        }
                                    }
                            }
                        #endregion
                        // isOnlySave is !isShow, as on the other tabs. On success the grid is
                        // refreshed.
                        if (ChinesePrescriptionSave( CurPrescripTemp, !isShow ))//默认为保存后显示
                            {
                            if (isShow) ShowSave();
                            RefreshGrid();
                            }

                        }
                    break;
                    }
                //------ ------
                case "tbpMessage":
                    {
                    // Send runs only when btnSend is enabled. With it disabled, Save does nothing
                    // on this tab.
                    if (btnSend.Enabled)
                        btnSend_Click( null, null );
                    break;
                    }
                }
            }


        private void tsbSave_Click(object sender, EventArgs e)
            {
            try
                {
                // isShow true allows a print after saving and shows the save result. Any exception
                // from the save chain ends up in the message box below instead of leaving the
                // event handler.
                SaveAll(true);
                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        private void tsbBase_Click(object sender, EventArgs e)
            {
            try
                {
                NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm p = null;
                // ROOT_SUJECT is the subject used when no tree node is selected. A selected node's
                // Text replaces it on the prescription and patient tabs, but the default branch
                // always uses it.
                string Subjectname = ROOT_SUJECT;

                #region 添加方剂选项
                // The constructor's boolean chooses the western (true) or Chinese (false) library.
                // The no-argument constructor is used on the patient and default paths when both
                // SysConfig.IsMdc and IsMdcChs are on.
                switch (tbcPrescription.SelectedTab.Name)
                    {
                    case "tbpMdcPrescription"://西药处方单及注射单
                        if (tvwMdcMoublePrescription.SelectedNode != null) //在tvwwMdcMoublePrescription中选中的节点，则将科室（科室与方剂二选其一）或方剂显示的Tag赋给Subjectnamne
                            {
                            Subjectname = tvwMdcMoublePrescription.SelectedNode.Text;
                            }
                        p = new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm(true, Subjectname);
                        // PercentComplete is attached to the form's Completed event before the
                        // modal dialog opens, so it receives events raised while the dialog runs.
                        p.Completed += new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm.CompleteHandler(PercentComplete);
                        p.ShowDialog();
                        break;
                    case "tbpMdcChsPrescription"://中药处方单
                        if (tvwMdcChsMoublePrescription.SelectedNode != null) //在tvwMdcChsMoublePrescription中选中的节点，则将科室（科室与方剂二选其一）或方剂显示的Tag赋给Subjectnamne
                            {
                            Subjectname = tvwMdcChsMoublePrescription.SelectedNode.Text;
                            }

                        p = new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm(false, Subjectname);
                        p.Completed += new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm.CompleteHandler(PercentComplete);
                        p.ShowDialog();
                        break;
                    case "tbpPatientInfo"://修改患者信息
                        if (tvwPaientInfo.SelectedNode != null) //在tvwPaientInfo中选中的节点，则将其显示的文本赋给Subjectnamne
                            {
                            Subjectname = tvwPaientInfo.SelectedNode.Text;
                            }
                        // For example, IsMdc true and IsMdcChs false give BaseInfoFrm(true,
                        // Subjectname), while both false give BaseInfoFrm(false, Subjectname).
                        if (SysConfig.IsMdc && SysConfig.IsMdcChs)//哪种模式都可以
                            p = new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm();
                        else
                            {
                            if (SysConfig.IsMdc)//修改西药处方，新建处方患者修改时，也将中药方剂库改成西药方剂库
                                p = new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm(true, Subjectname);
                            else
                                p = new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm(false, Subjectname);
                            }
                        p.Completed += new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm.CompleteHandler(PercentComplete);
                        p.ShowDialog();
                        // Only the patient tab refreshes the patient tree, after the dialog
                        // closes.
                        RefreshNodePatient();
                        break;


                    // Every other tab, including the record and item tabs, lands here and never
                    // uses a tree node's text.
                    default://没有切换页时，就小窗口，要唤醒对应的界面与功能
                        if (SysConfig.IsMdc && SysConfig.IsMdcChs)//哪种模式都可以
                            p = new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm();
                        else
                            {
                            if (SysConfig.IsMdc)//修改西药处方，新建处方患者修改时，也将中药方剂库改成西药方剂库
                                p = new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm(true, Subjectname);
                            else
                                p = new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm(false, Subjectname);
                            }
                        p.Completed += new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm.CompleteHandler(PercentComplete);
                        p.ShowDialog();
                        break;


                    }
                #endregion
                // Every case assigns p before showing it, so p is set here. It is disposed because
                // a form shown with ShowDialog is not disposed when it closes.
                p.Dispose();

                // Both formula trees and all four views are reloaded, whichever tab opened the
                // dialog.
                RefreshNode();
                RefreshNodeChs();

                medicalRecordsEdit1.InitLoad();
                patientInfoView1.InitLoad();
                mdcPrescriptionView.InitLoad();
                mdcChsPrescriptionView1.InitLoad();
                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        private void tsbPreview_Click(object sender, EventArgs e)
            {
            // The caller's SavedPinting is kept and written back in finally, so the temporary true
            // set for Default mode does not outlast this preview.
            bool savedPinting = SysConfig.SavedPinting;
            Report rep = null;
            try
                {
                // Moving focus to txtFindName and pumping messages with DoEvents lets the field
                // being edited commit its value before any view is read.
                txtFindName.Focus();
                Application.DoEvents();
                // Patient and record tabs preview through patientInfoView1 and return.
                // Prescription tabs save first when needed, then fall through to the report.
                switch (tbcPrescription.SelectedTab.Name)//默认保存完毕，主要预览最终菜单的当前界面
                    {
                    case "tbpPatientInfo"://选择的是基本信息界面
                    case "tbpMedicalRecords"://选择的是病历病历界面
                        patientInfoView1.Preview();
                        return;//不需要保存了
                    case "tbpMdcPrescription":
                        if (mdcPrescriptionView.MdcPrescriptionModeState == ModeState.Default)//in tab
                            SysConfig.SavedPinting = true;//视为保存打印
                        else
                            {
                            // Saves only when a flag shows unsaved work. SaveAll(false) passes
                            // isOnlySave true, so this save does not start a print.
                            if (!UserLogin.SaveSate.Injection || !UserLogin.SaveSate.Prescription)
                                SaveAll(false);
                            }
                        break;
                    case "tbpItemPrescription":
                        if (itemPrescriptionView1.MdcPrescriptionModeState == ModeState.Default)
                            SysConfig.SavedPinting = true;//视为保存打印
                        else
                            {
                            if (!UserLogin.SaveSate.Item)
                                SaveAll(false);
                            }
                        break;
                    case "tbpMdcChsPrescription":
                        if (mdcChsPrescriptionView1.MdcChsPrescriptionModeState == ModeState.Default)
                            SysConfig.SavedPinting = true;//视为保存打印
                        else
                            {
                            if (!UserLogin.SaveSate.ChinesePrescription)
                                SaveAll(false);
                            }
                        break;
                    }
                // The template path is checked after any save, so the save stays done even when
                // the template file is missing.
                if (!File.Exists(GetReportPath()))
                    {
                    MessageBox.Show("设置的报表摸版文件不存在，请重新设置。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                rep = new Report();
                // UIStyle is a static FastReport setting rather than a per-report one, so it
                // applies to every report window shown afterwards.
                FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2010Silver;

                // Each tab branch wraps one prescription in a one-element array and registers it
                // as the data source named "Prescription" or "ChinesePrescription".
                if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
                    {
                    Prescription[] prescipArray = new Prescription[1];
                    prescipArray[0] = mdcPrescriptionView.ToUIPrescription();
                    // This rejects an empty name, or a prescription with neither medicine lines
                    // nor injections; one filled list is enough. Both operands of | are evaluated.
                    if (prescipArray[0].Name.Length == 0 | (prescipArray[0].MedicineDetail.Count == 0 && prescipArray[0].InjectionList.Count == 0))
                        {
                        MessageBox.Show("该处方数据不完整，无患者姓名或无处方药。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                        }
                    Application.DoEvents();

                    // Any printer name other than the "默认打印机" literal is set on the report. That
                    // literal leaves FastReport's default printer in place.
                    if (CurMoublePrescription.PrinterName != "默认打印机")
                        {
                        rep.PrintSettings.Printer = CurMoublePrescription.PrinterName;
                        }
                    rep.RegisterData(prescipArray, "Prescription");
                    // DoublePass makes FastReport prepare the report twice, so values known only
                    // at the end, such as the total page count, can appear on earlier pages.
                    rep.DoublePass = true;
                    rep.Load(GetReportPath());

                    //------ 实际的险种 ------
                    rep.SetParameterValue( "Organ", SysConfig.Organ );
                    // FileName is built as name, kind and PrescriptionID. For example, Name "A"
                    // and PrescriptionID "P1" give "A_西医处方_P1".
                    rep.FileName = prescipArray[0].Name + "_西医处方_" + prescipArray[0].PrescriptionID;
                    rep.Show();
                    rep.Dispose();
                    }
                if (tbcPrescription.SelectedTab.Name == "tbpItemPrescription")
                    {
                    Prescription[] prescipArray = new Prescription[1];
                    prescipArray[0] = itemPrescriptionView1.ToUIPrescription();
                    if (prescipArray[0].Name.Length == 0 | (prescipArray[0].MedicineDetail.Count == 0 && prescipArray[0].InjectionList.Count == 0))
                        {
                        MessageBox.Show("该处方数据不完整，无患者姓名或无处方药。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                        }
                    Application.DoEvents();

                    if (CurMoublePrescription.PrinterName != "默认打印机")
                        {
                        rep.PrintSettings.Printer = CurMoublePrescription.PrinterName;
                        }
                    rep.RegisterData(prescipArray, "Prescription");
                    rep.DoublePass = true;
                    rep.Load(GetReportPath());

                    //------ 实际的险种 ------
                    rep.SetParameterValue( "Organ", SysConfig.Organ );
                    // Same naming scheme as the western branch, with "_项目处方_" as the middle part.
                    rep.FileName = prescipArray[0].Name + "_项目处方_" + prescipArray[0].PrescriptionID;
                    rep.Show();
                    rep.Dispose();
                    }
                if (tbcPrescription.SelectedTab.Name == "tbpMdcChsPrescription")
                    {
                    ChinesePrescription[] ChineseprescipArray = new ChinesePrescription[1];

                    ChineseprescipArray[0] = mdcChsPrescriptionView1.ToUIChinesePrescription();
                    // The Chinese preview needs a name and at least one ChineseMedicineDetail
                    // line.
                    if (ChineseprescipArray[0].Name.Length == 0 | ChineseprescipArray[0].ChineseMedicineDetail.Count == 0)
                        {
                        MessageBox.Show("该处方数据不完整，无患者姓名或无处方药。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                        }
                    if (CurMoublePrescription.PrinterName != "默认打印机")
                        {
                        rep.PrintSettings.Printer = CurMoublePrescription.PrinterName;
                        }
                    rep.RegisterData(ChineseprescipArray, "ChinesePrescription");
                    rep.Load(GetReportPath());

                    //------ 实际的险种 ------
                    rep.SetParameterValue( "Organ", SysConfig.Organ );
                    rep.DoublePass = true;
                    rep.FileName = ChineseprescipArray[0].Name + "_中医处方_" + ChineseprescipArray[0].PrescriptionID;
                    rep.Show();
                    rep.Dispose();
                    }
                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                // Restores the global flag and disposes the report on every exit, including the
                // early returns after a failed check.
                SysConfig.SavedPinting = savedPinting;
                if (rep != null) rep.Dispose();
                }
            }

        private void tsbPrint_Click(object sender, EventArgs e)
            {
            // This mirrors tsbPreview_Click, but sends the report straight to the printer and uses
            // the same SavedPinting save-and-restore.
            bool savedPinting = SysConfig.SavedPinting;
            Report rep = null;
            try
                {
                // There is no focus change or DoEvents before this switch. Focus is moved inside
                // each report branch instead.
                switch (tbcPrescription.SelectedTab.Name)//默认保存完毕，主要预览最终菜单的当前界面
                    {
                    case "tbpPatientInfo"://选择的是基本信息界面
                    case "tbpMedicalRecords"://选择的是病历病历界面
                        patientInfoView1.Print();
                        return;//直接返回
                    case "tbpMdcPrescription":
                        if (mdcPrescriptionView.MdcPrescriptionModeState == ModeState.Default)//in tab
                            SysConfig.SavedPinting = true;//视为保存打印
                        else
                            {
                            // A save runs if either the Prescription or the Injection flag is
                            // false. Because PrescriptionSave sets only the Prescription flag, the
                            // Injection flag decides this check when printing is started from a
                            // save.
                            if (!UserLogin.SaveSate.Prescription || !UserLogin.SaveSate.Injection)
                                SaveAll(false);
                            }
                        break;
                    case "tbpItemPrescription":
                        if (itemPrescriptionView1.MdcPrescriptionModeState == ModeState.Default)
                            SysConfig.SavedPinting = true;//视为保存打印
                        else
                            {
                            if (!UserLogin.SaveSate.Item)
                                SaveAll(false);
                            }
                        break;
                    case "tbpMdcChsPrescription":
                        if (mdcChsPrescriptionView1.MdcChsPrescriptionModeState == ModeState.Default)
                            SysConfig.SavedPinting = true;//视为保存打印
                        else
                            {
                            if (!UserLogin.SaveSate.ChinesePrescription)
                                SaveAll(false);
                            }
                        break;
                    }
                if (!File.Exists(GetReportPath()))
                    {
                    MessageBox.Show("设置的报表摸版文件不存在，请重新设置。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                rep = new Report();
                // Applied before each direct print, as in preview.
                FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2010Silver;//默认常规式打印界面

                if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
                    {
                    mdcPrescriptionView.txtName.Focus();
                    Prescription[] prescipArray = new Prescription[1];
                    prescipArray[0] = mdcPrescriptionView.ToUIPrescription();
                    if (prescipArray[0].Name.Length == 0 | (prescipArray[0].MedicineDetail.Count == 0 && prescipArray[0].InjectionList.Count == 0))
                        {
                        MessageBox.Show("该处方数据不完整，无患者姓名或无处方药。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                        }
                    Application.DoEvents();
                    rep.RegisterData(prescipArray, "Prescription");
                    rep.Load(GetReportPath());

                    //------ 实际的险种 ------
                    rep.SetParameterValue( "Organ", SysConfig.Organ );
                    rep.PrintSettings.ShowDialog = false;//false表示直接打印
                    rep.DoublePass = true;
                    // The printer is set after Load here, while preview sets it before Load.
                    if (CurMoublePrescription.PrinterName != "默认打印机")
                        {
                        rep.PrintSettings.Printer = CurMoublePrescription.PrinterName;
                        }
                    rep.FileName = prescipArray[0].Name + "_西医处方_" + prescipArray[0].PrescriptionID;
                    rep.Print();
                    rep.Dispose();
                    }
                if (tbcPrescription.SelectedTab.Name == "tbpItemPrescription")
                    {
                    itemPrescriptionView1.txtName.Focus();
                    Prescription[] prescipArray = new Prescription[1];
                    prescipArray[0] = itemPrescriptionView1.ToUIPrescription();
                    // Item printing rejects the sheet when InjectionList is empty, even if
                    // MedicineDetail has lines, while preview accepts either list.
                    if (prescipArray[0].Name.Length == 0 | (prescipArray[0].InjectionList.Count == 0))
                        {
                        MessageBox.Show("该处方数据不完整，无患者姓名或无处方药。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                        }
                    Application.DoEvents();
                    rep.RegisterData(prescipArray, "Prescription");
                    rep.Load(GetReportPath());

                    //------ 实际的险种 ------
                    rep.SetParameterValue( "Organ", SysConfig.Organ );
                    rep.PrintSettings.ShowDialog = false;//false表示直接打印
                    rep.DoublePass = true;
                    if (CurMoublePrescription.PrinterName != "默认打印机")
                        {
                        rep.PrintSettings.Printer = CurMoublePrescription.PrinterName;
                        }
                    rep.FileName = prescipArray[0].Name + "_项目处方_" + prescipArray[0].PrescriptionID;
                    rep.Print();
                    rep.Dispose();
                    }
                if (tbcPrescription.SelectedTab.Name == "tbpMdcChsPrescription")
                    {
                    mdcChsPrescriptionView1.txtChsName.Focus();
                    ChinesePrescription[] ChineseprescipArray = new ChinesePrescription[1];

                    ChineseprescipArray[0] = mdcChsPrescriptionView1.ToUIChinesePrescription();
                    // A Chinese prescription is printed only with a name and at least one medicine
                    // line.
                    if (ChineseprescipArray[0].Name.Length == 0 | ChineseprescipArray[0].ChineseMedicineDetail.Count == 0)
                        {
                        MessageBox.Show("该处方数据不完整，无患者姓名或无处方药。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                        }
                    rep.RegisterData(ChineseprescipArray, "ChinesePrescription");
                    rep.Load(GetReportPath());

                    //------ 实际的险种 ------
                    rep.SetParameterValue( "Organ", SysConfig.Organ );
                    rep.PrintSettings.ShowDialog = false;//false表示直接打印
                    rep.DoublePass = true;
                    if (CurMoublePrescription.PrinterName != "默认打印机")
                        {
                        rep.PrintSettings.Printer = CurMoublePrescription.PrinterName;
                        }
                    rep.FileName = ChineseprescipArray[0].Name + "_中医处方_" + ChineseprescipArray[0].PrescriptionID;
                    rep.Print();
                    rep.Dispose();
                    }
                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                // Restores the caller's SavedPinting and disposes the report on every path out,
                // including the early returns.
                SysConfig.SavedPinting = savedPinting;
                if (rep != null) rep.Dispose();
                }
            }

        private void tsmiMdcIn_Click(object sender, EventArgs e)
            {
            try
                {
                NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm p = null;

                // Only the western prescription tab opens the "药品库" library and refreshes the
                // western tree. Every other tab, patient info included, opens "中药库" and refreshes
                // the Chinese tree.
                if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
                    {
                    p = new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm( true, "药品库" );
                    p.Completed += new BaseInfoFrm.CompleteHandler( PercentComplete );
                    p.ShowDialog();
                    RefreshNode();
                    }
                else
                    {
                    p = new NormeTra.RHPS.Windows.BaseInter.BaseInfoFrm( false, "中药库" );
                    p.Completed += new BaseInfoFrm.CompleteHandler( PercentComplete );
                    p.ShowDialog();
                    RefreshNodeChs();
                    }
                // p is assigned on both paths and disposed after the modal dialog closes.
                p.Dispose();

                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        #endregion

        }
    }
