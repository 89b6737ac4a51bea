/*
 * Handles the main window's menu, toolbar, tab and row events for a prescription program. It
 * clears saved records, applies the options dialog, switches between the patient-info,
 * medical-record, western and Chinese prescription tabs, downloads medicine dictionaries, and
 * looks patients up by code. Most handlers wrap their work in try/catch and show the exception
 * text in a message box, so a failure ends that handler without closing the form. The options
 * handler and the connection timer read the same flags in Config and Properties.Settings.Default
 * and set the same menu items, so a later timer tick can override what the options dialog set. Row
 * events feed the summing routines and duplicate-code checks. Both patient-search regions follow
 * one key sequence: Enter in the code box fills a drop-down, Down moves into it, and Enter or a
 * closed-list selection loads the patient.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CalmeVik.RHPS.Common;
using CalmeVik.RHPS.Facade;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.DBUtility;
using CalmeVik.RHPS.Ctrl;
using CalmeVik.RHPS.CCommonCtrl;
using CalmeVik.RHPS.Windows.Login;
using CalmeVik.Windows.OnLineUpdate;


namespace CalmeVik.RHPS
{
    ///<summary>
    /// 类(frmMain)
    /// 描述：主窗口
    ///</summary>
    public partial class frmMain : Form
    {
        

        /// <summary>
        /// Asks for confirmation, then calls Delete on six business-logic objects in a fixed order.
        /// The grid is refreshed and all four editors are cleared only after every call returns, so
        /// the screen stops showing records that were just removed.
        /// </summary>
        private void tsmDeleteHistory_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("删除前，请备份数据。\n清除历史记录，主要是将已保存的患者病历处方记录全部删除。\n是否确定现在删除历史记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Five helpers are created for this call only; patientInfoBLL used below is a
                    // form field rather than a local.
                    PrescriptionInfoBLL priInfoBLL = new PrescriptionInfoBLL();
                    PrescriptionMedicineBLL priMedBLL = new PrescriptionMedicineBLL();
                    PrescriptionChineseMedicineBLL priChsMedBLL = new PrescriptionChineseMedicineBLL();
                    PatientInfoMedicalBLL patinfoMdBLL = new PatientInfoMedicalBLL();
                    MedicalRecordsBLL medrecordsBLL = new MedicalRecordsBLL();
                    // If any Delete throws, the catch shows the message. Calls already made are
                    // not undone here, and the refresh and clearing steps are skipped.
                    patientInfoBLL.Delete();
                    patinfoMdBLL.Delete();
                    medrecordsBLL.Delete();
                    priInfoBLL.Delete();
                    priMedBLL.Delete();
                    priChsMedBLL.Delete();
                    MessageBox.Show("清除历史记录完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The grid is refreshed before the text fields are cleared, so nothing still
                    // on screen refers to a removed row.
                    RefreshGrid();
                    ClearText();
                    ClearTextChs();
                    this.patientInfoView1.Clear();
                    this.medicalRecordsEdit1.Clear();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Shows the About dialog modally and then disposes it, because a form shown with
        /// ShowDialog is hidden rather than disposed when it closes.
        /// </summary>
        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            frmAbout dlg = new frmAbout();
            dlg.ShowDialog();
            dlg.Dispose();
        }


        /// <summary>
        /// Opens the online-update dialog modally, passing false to its constructor, and disposes
        /// it once it closes.
        /// </summary>
        private void tsmiUpdate_Click(object sender, EventArgs e)
        {
            OnUpdateFrm dlg = new OnUpdateFrm(false);
            dlg.ShowDialog();
            dlg.Dispose();
   
        }



        /// <summary>
        /// Applies the options dialog. On OK it rebuilds the prescription tabs, menu visibility and
        /// doctor fields from the settings. On either result it then resets the code-lookup
        /// controls, the status date text and the member tab, and clears every editor.
        /// </summary>
        private void tsmiOption_Click(object sender, EventArgs e)
        {
            try
            {
                frmSysDisposition frmDlg = new frmSysDisposition();

                if (frmDlg.ShowDialog() == DialogResult.OK)
                {
                    // Accepting the options resets the current patient's IsServer flag, which the
                    // patient-search handlers below set to true after they load a patient.
                    UserLogin .CurrentPatient .IsServer =false;

                    InputLanguage.CurrentInputLanguage = Config.GetUserLanguage(Properties.Settings.Default.InputLanguage);
                    // Collects the tabs to show in display order. Patient info and medical records
                    // come first when medical-record mode is on, followed by the western and then
                    // the Chinese prescription tab, each behind its own switch.
                    List<TabPage> lstT = new List<TabPage>();
                    if (Properties.Settings.Default.IsMedicalRecord)//处方管理，状态
                    {
                        lstT.Add(tbpPatientInfo);
                        lstT.Add(tbpMedicalRecords);
                        tsmMakeMR.Visible = true;
                        this.toolStripMenuItem10.Visible = true;
                        this.tsmiCreateMR.Visible = true;
                        this.tsbMakeMR.Visible = true;
                        this.tsmMake.Visible = true;
                        toolStripMenuItem12.Visible = true;

                        // Both editors are reinitialised only when medical-record mode is on.
                        medicalRecordsEdit1.InitLoad();
                        patientInfoView1.InitLoad();
                        // In medical-record mode both row panels start disabled. The tab-change
                        // handler enables a panel once a patient name is present; outside this
                        // mode both panels stay enabled.
                        picMdcChsPrescription.Enabled = false;
                        picMdcPrescription.Enabled = false;
                    }
                    else
                    {
                        tsmMakeMR.Visible = false;
                        this.toolStripMenuItem10.Visible = false;
                        this.tsmiCreateMR.Visible = false;
                        this.tsbMakeMR.Visible = false;
                        this.tsmMake.Visible = false;
                        toolStripMenuItem12.Visible = false;
                        picMdcChsPrescription.Enabled = true;
                        picMdcPrescription.Enabled = true;
                    }
                    if (Properties.Settings.Default.IsMdc)
                    {
                        lstT.Add(tbpMdcPrescription);
                        tsmiDownMdc.Visible = true;
                    }
                    else
                    {
                        tsmiDownMdc.Visible = false;
                    }
                    if (Properties.Settings.Default.IsMdcChs)
                    {

                        lstT.Add(tbpMdcChsPrescription);
                        tsmiDownMdcChs.Visible = true;
                    }
                    else
                    {
                        tsmiDownMdcChs.Visible = false;
                    }
                    // Clearing before AddRange rebuilds the strip from scratch, so a switched-off
                    // page disappears and the order follows lstT, not the previous layout.
                    tbcPrescription.TabPages.Clear();
                    tbcPrescription.TabPages.AddRange(lstT.ToArray());
                    // Both prescription pages receive the same mode flag, so their behaviour
                    // matches the tabs just built.
                    pagePrescription1.IsMedicalRecord=pagePrescription2.IsMedicalRecord =Properties.Settings.Default.IsMedicalRecord;

                    // Without a logged-in user name, the doctor boxes take the default doctor from
                    // settings and stay editable, and the download and password menus are
                    // disabled. With a user name, the boxes show that name and are locked.
                    if (string.IsNullOrEmpty(UserLogin.UserName))
                    {
                        this.txtChsPrescriptionDoctor.Text= txtPrescriptionDoctor.Text=Properties.Settings.Default.PrescriptionDoctor;
                        this.txtChsPrescriptionDoctor.Enabled = txtPrescriptionDoctor.Enabled = true;
                        this.tsmiDown.Enabled = false;
                        this.tsmEditPassword.Enabled = false;


                    }
                    else
                    {
                        this.tsmiDown.Enabled = true;
                        this.txtChsPrescriptionDoctor.Text=  txtPrescriptionDoctor.Text = UserLogin.UserName;
                        this.txtChsPrescriptionDoctor.Enabled = txtPrescriptionDoctor.Enabled = false;
                        // The formula-relation menu follows the Chinese-medicine switch, so it is
                        // disabled whenever that tab is hidden.
                        this.tsmiChsFormulaeRelation.Enabled = Properties.Settings.Default.IsMdcChs;
                        this.tsmEditPassword.Enabled = true;


                    }
                    // Calls the New toolbar handler with null arguments to reset the current
                    // prescription under the new settings.
                    this.tsbNew_Click(null, null);


                }
                else
                {                   
                    // On cancel, the connection flag and the connection version are still copied
                    // from the dialog into Config. This happens before the Dispose below, so the
                    // dialog's properties are read while it is still alive.
                    Config.IsConnectBRIMETEC = frmDlg.IsConnectBRIMETEC;
                    Config.ConnectVer = frmDlg.ConnectTypeVer;
                  

                }
                frmDlg.Dispose();
                // The code-lookup labels, boxes, combos and the local/server radio buttons appear
                // only when LoginDBType contains the fixed marker string. rdoLocal is left checked
                // in both branches.
                if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                {
                    lblMdcChsChsCodeMsg.Visible = lblMdcChsCodeMsg.Visible = true ;

                    txtMdcChsChsCode.Visible = txtMdcChsCode.Visible = true;

                    cboMdcChsChsCode.Visible = cboMdcChsCode.Visible = true;
                    
                    rdoLocal.Checked = true;
                    rdoLocal.Visible = true;
                    rdoServer.Visible = true;

                 
                }
                else
                {
                    lblMdcChsChsCodeMsg.Visible = lblMdcChsCodeMsg.Visible = false;

                    txtMdcChsChsCode.Visible = txtMdcChsCode.Visible =false;

                    cboMdcChsChsCode.Visible = cboMdcChsCode.Visible = false;

                    rdoLocal.Checked = true;
                    rdoLocal.Visible = false;
                    rdoServer.Visible = false;

                }




                // Builds the status text from today's date. For example, the format "{0} ({1}
                // {2})" with an empty ChineseTwentyFourDay would end in two spaces before the
                // closing parenthesis, so the shorter format drops that part.
                DateTime dateNow = DateTime.Now.Date;
                ChineseCalendar calendar = new ChineseCalendar(dateNow);
                string datemsg = string.Format("{0} ({1}  {2})", calendar.DateShortString, calendar.ChineseDateStringMD, calendar.ChineseTwentyFourDay);
                if (string.IsNullOrEmpty(calendar.ChineseTwentyFourDay))
                {
                    datemsg = string.Format("{0} ({1})", calendar.DateShortString, calendar.ChineseDateStringMD);
                }
                // With the connection flag on, the label also names the current user, and the
                // member tab is added at most once. The Contains check stops a second Add when the
                // options are applied repeatedly.
                if (Config.IsConnectBRIMETEC)
                {
                    tsbLblLogin.Text = datemsg + "    当前用户：" + UserLogin.UserName;
                    if (!tabPatient.TabPages.Contains(tabMember)) { tabPatient.TabPages.Add(tabMember); }
                }
                else
                {
                    tabPatient.TabPages.Remove(tabMember);
                    tsbLblLogin.Text = datemsg;
                }
                // The tooltip carries the longer DateMessage text, while the label keeps the short
                // form.
                tsbLblLogin.ToolTipText = calendar.DateMessage;

                
                // The clinic-log button follows medical-record mode, and every editor is cleared
                // so no data entered under the old settings stays on screen.
                this.btnClinicLog.Visible = Properties.Settings.Default.IsMedicalRecord;

                medicalRecordsEdit1.Clear();
                patientInfoView1.Clear();
                ClearText();
                ClearTextChs();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        

        /// <summary>
        /// Runs when the prescription tab changes. It first re-enables the common toolbar and menu
        /// commands, disables copy and paste, and hides the payment controls. Each case then turns
        /// back on only what its tab supports. A null selection returns before any change.
        /// </summary>
        private void tbcPrescription_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tbcPrescription.SelectedTab == null) { return; }
                tsbNew.Enabled = true;
                tsbDelay.Enabled = true;
                tsbSave.Enabled = true;
                tsbPreview.Enabled = true;
                tsbPrint.Enabled = true;

                tsmiNew.Enabled = true;
                tsmiDelay.Enabled = true;
                tsmiSave.Enabled = true;
                tsmiPreview.Enabled = true;
                tsmiPrint.Enabled = true;
                tsmiCreate.Enabled = true;
                tsmCopyF.Enabled = false;
                tsmPasteF.Enabled = false;

                // The chained assignment works right to left, so chkIsPay.Visible,
                // chkIsPay.Checked and tsbSPInfo.Visible all become false.
                tsbSPInfo.Visible = chkIsPay.Checked = chkIsPay.Visible = false;

                switch (tbcPrescription.SelectedTab.Name)
                {

                    case "tbpMdcPrescription":
                        // When Open on the western page returns less than 1, a blank prescription
                        // is opened and btnAdd.Tag is set to the string "true". Otherwise the tag
                        // is cleared, so code reading the tag can tell which path ran.
                        if (pagePrescription1.Open() < 1)
                        {
                            this.OpenPrescription("");
                            this.btnAdd.Tag = "true";
                        }
                        else
                        {
                            btnAdd.Tag = null;
                        }

                  
                        // In medical-record mode the western row panel is usable only while
                        // txtName holds text. Outside that mode, its enabled state stays as the
                        // options handler set it.
                        if (Properties.Settings.Default.IsMedicalRecord)
                        {
                            if (string.IsNullOrEmpty(txtName.Text))
                            {
                                this.picMdcPrescription.Enabled = false;
                            }
                            else
                            {
                                this.picMdcPrescription.Enabled = true;
                            }
                        }
                        // Copy is always available on this tab. Paste is enabled only when the
                        // pasteboard's MedicineList is non-empty, so an empty list with Count 0
                        // keeps it disabled.
                        tsmCopyF.Enabled = true;
                        if (CurPasteBoard.MedicineList.Count > 0)
                        {
                            tsmPasteF.Enabled = true;
                        }
                        else
                        {
                            tsmPasteF.Enabled = false;
                        }

                        // With the remote connection on, the payment box and info button are
                        // shown, and the box is checked, exactly when IsUserPay is true.
                        if (Config.IsConnectBRIMETEC)
                        {
                            tsbSPInfo.Visible = chkIsPay.Checked = chkIsPay.Visible =BRIMETEC_DB.IsUserPay;
                        }
                         
                        break;
                    case "tbpMdcChsPrescription":
                        // Same open-or-create step as the western tab, using pagePrescription2 and
                        // btnAddChs.Tag.
                        if (pagePrescription2.Open() < 1)
                        {
                            this.OpenPrescriptionChs("");
                            this.btnAddChs.Tag = "true";
                        }
                        else
                        {
                            btnAddChs.Tag = null;
                        }
                        
                        // Calls the inner Chinese tab handler directly, so its state is refreshed
                        // as if its own tab had changed.
                        this.tbcChsMdc_SelectedIndexChanged(null, null);
                       
                        if(Properties.Settings.Default .IsMedicalRecord )
                        {
                            if(string.IsNullOrEmpty (txtChsName .Text))
                            {
                                this.picMdcChsPrescription.Enabled  = false;
                            }
                            else
                            {
                                this.picMdcChsPrescription .Enabled =true ;
                            }
                        }
                        tsmCopyF.Enabled = true;
                        // Paste on this tab depends on the pasteboard's ChineseMedicineList, not
                        // on the western list.
                        if (CurPasteBoard.ChineseMedicineList.Count > 0)
                        {
                            tsmPasteF.Enabled = true;
                        }
                        else
                        {
                            tsmPasteF.Enabled = false;
                        }
                        if (Config.IsConnectBRIMETEC)
                        {
                            tsbSPInfo.Visible = chkIsPay.Checked = chkIsPay.Visible =BRIMETEC_DB.IsUserPay;
                        }
                        break;
                    case "tbpPatientInfo":

                        // Opens the patient view. When the MoubleMR setting is non-empty, that
                        // text is put into the view's cboMoubleMR.
                        patientInfoView1.Open();

                        if (!String.IsNullOrEmpty(Properties.Settings.Default.MoubleMR))
                        {
                            patientInfoView1.cboMoubleMR.Text = Properties.Settings.Default.MoubleMR; 
                        }
                        tsbSPInfo.Visible = chkIsPay.Checked = chkIsPay.Visible = false;
                        break;
                    case "tbpMedicalRecords":

                        // The editor is opened only in the Wait state, so returning to this tab
                        // does not reopen a record in progress. The doctor and subject fall back
                        // to settings only when they are empty, so typed values are kept.
                        if (medicalRecordsEdit1.State == ModeState.Wait)
                        {
                            medicalRecordsEdit1.Open();
                            if (string.IsNullOrEmpty(medicalRecordsEdit1.IDoctor))
                            {
                                medicalRecordsEdit1.IDoctor = Properties.Settings.Default.MRDoctor;
                            }
                            if (string.IsNullOrEmpty(medicalRecordsEdit1.ISubject))
                            {
                                medicalRecordsEdit1.ISubject = Properties.Settings.Default.SubjectTypeMR;
                            }

                        }

                        tsbSPInfo.Visible = chkIsPay.Checked = chkIsPay.Visible = false;
                        
                        break;

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Opens the WelcomeRHPSHelp.htm topic from the file set as hlpRHPS.HelpNamespace.
        /// </summary>
        private void tsmiHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, hlpRHPS.HelpNamespace, "WelcomeRHPSHelp.htm");
        }



        /// <summary>
        /// When the MdcChs9_18 setting is on and the row being left has a medicine name, runs
        /// Check1819 over the whole Chinese row panel. A row with an empty name skips the check.
        /// </summary>
        private void mdcChsPrescriptionRow_Leave(object sender, EventArgs e)
        {
            try
            {
                if (Properties.Settings.Default.MdcChs9_18)
                {
                    MdcChsPrescriptionRow ctrl = sender as MdcChsPrescriptionRow;
                    if (!string.IsNullOrEmpty(ctrl.NameMdc))
                    {
                        check1819.Check1819(this.picMdcChsPrescription);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same check as on leaving a row, raised while a row clears its text. The test uses
        /// sender.ToString() instead of a name property, and there is no try/catch, so an exception
        /// from Check1819 reaches the caller.
        /// </summary>
        private void mdcChsPrescriptionRow_ClearingText(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.MdcChs9_18)
                if (!string.IsNullOrEmpty(sender.ToString()))
                {
                    check1819.Check1819(this.picMdcChsPrescription);
                }
        }

        

       

        /// <summary>
        /// Optionally empties the western medicine dictionary, then inserts every row returned by
        /// GetMdcRoom through the facade and reports progress after each insert. Answering No keeps
        /// the existing entries, and the new rows are inserted alongside them.
        /// </summary>
        private void tsmiDownMdc_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("下载前，是否全部清空药品库？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    DictionaryMdcBLL dicMdcBLL = new DictionaryMdcBLL();
                    dicMdcBLL.Delete();

                }

                DataTable mdcdt = this.mainFCD.GetMdcRoom();
                for(int j =0;j<mdcdt.Rows.Count;j++)
                {
                    this.mainFCD.Insert(this.mainFCD.ToDictionaryMdc(mdcdt.Rows[j]));
                    // Gives the integer percentage of rows done. With 250 rows, j = 0 gives 100 /
                    // 250 = 0, j = 124 gives 12500 / 250 = 50, and the last row gives 100. An
                    // empty table skips the loop, so there is no division by zero and no progress
                    // call.
                    int val2 = ( j + 1) * 100 / mdcdt.Rows.Count;

                    this.PercentComplete(val2);
                }

               
                // A failed insert jumps to the catch, leaving the rows already inserted in place
                // and skipping this message.
                MessageBox.Show("下载完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the western download, but using the Chinese dictionary, GetMdcChsRoom and
        /// ToDictionaryMdcChs.
        /// </summary>
        private void tsmiDownMdcChs_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("下载前，是否全部清空中药库？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    DictionaryMdcChsBLL dicMdcBLL = new DictionaryMdcChsBLL();
                    dicMdcBLL.Delete();

                }


                DataTable mdcChsdt = this.mainFCD.GetMdcChsRoom();
                for (int j = 0; j < mdcChsdt.Rows.Count; j++)
                {
                    this.mainFCD.Insert(this.mainFCD.ToDictionaryMdcChs(mdcChsdt.Rows[j]));
                    // Same integer formula; for example, with 40 rows, j = 9 gives 1000 / 40 = 25.
                    int val2 = (j + 1) * 100 / mdcChsdt.Rows.Count;

                    this.PercentComplete(val2);
                }

                MessageBox.Show("下载完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Routes the dialog's Completed event to PercentComplete only while the dialog is open.
        /// Removing the handler with a new delegate instance works, because delegates for the same
        /// method on the same target compare equal.
        /// </summary>
        private void tsmiChsFormulaeRelation_Click(object sender, EventArgs e)
        {
            try
            {
                MdcFormulaeRelation dlg = new MdcFormulaeRelation();
                dlg.Completed += new MdcFormulaeRelation.CompleteHandler(PercentComplete);
                dlg.ShowDialog();
                dlg.Completed -= new MdcFormulaeRelation.CompleteHandler(PercentComplete);
                dlg.Dispose();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Looks for barCode among the IDs of rows mdcPrescriptionRow1 to mdcPrescriptionRow9; the
        /// loop stops before 10. On the first match it focuses that row, calls SetFoucsCount and
        /// sets e.Cancel, so the raising row can tell the code is already listed. Rows with an
        /// empty ID are skipped. Each named control must exist on picMdcPrescription.
        /// </summary>
        private void mdcPrescriptionRow6_MdcEntering(string barCode, CancelEventArgs e)
        {
            for (int i = 1; i < 10; i++)
            {
                string ctrlName = "mdcPrescriptionRow" + i;
                MdcPrescriptionRow ctrl = this.picMdcPrescription.Controls[ctrlName] as MdcPrescriptionRow;
                if (!string.IsNullOrEmpty(ctrl.ID))
                {
                    if (ctrl.ID == barCode.ToString())
                    {
                        ctrl.Focus();
                        ctrl.SetFoucsCount();
                        e.Cancel = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same search over the Chinese rows mdcChsPrescriptionRow1 to mdcChsPrescriptionRow30,
        /// because the loop runs while i &lt; 31.
        /// </summary>
        private void mdcChsPrescriptionRow22_MdcEntering(string barCode, CancelEventArgs e)
        {
            for (int i = 1; i < 31; i++)
            {
                string ctrlName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow ctrl = this.picMdcChsPrescription.Controls[ctrlName] as MdcChsPrescriptionRow;
                if (!string.IsNullOrEmpty(ctrl.ID))
                {
                    if (ctrl.ID == barCode.ToString())
                    {
                        ctrl.Focus();
                        ctrl.SetFoucsCount();
                        e.Cancel = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the western totals after a row validates.
        /// </summary>
        private void mdcPrescriptionRow1_MdcValidated(object sender, EventArgs e)
        {
            this.SumPrescription();
        }

        /// <summary>
        /// The Chinese totals depend on both the rows and numAmount, so a row change and an amount
        /// change both rerun SumChsPrescription.
        /// </summary>
        private void mdcChsPrescriptionRow22_MdcValidated(object sender, EventArgs e)
        {
            this.SumChsPrescription();
        }

        private void numAmount_Validated(object sender, EventArgs e)
        {
            this.SumChsPrescription();
        }

        /// <summary>
        /// Opens the password dialog for UserLogin.UserID and disposes it after it closes.
        /// </summary>
        private void tsmEditPassword_Click(object sender, EventArgs e)
        {
            EditPasswordFrm dlg = new EditPasswordFrm(UserLogin.UserID);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        /// <summary>
        /// This button is visible while disconnected, and clicking it tries to reconnect. On
        /// success it shows the connected button, restarts tmrStatic and re-enables the
        /// prescription tabs. On failure it keeps them disabled and chooses the error text by
        /// comparing Config.ConnectVer with a fixed string. The cursor is reset on every path
        /// through this block, including the catch.
        /// </summary>
        private void tsbDisConnect_Click(object sender, EventArgs e)
        {
            try
            {
                if (Config.IsConnectBRIMETEC)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The wait cursor set just above covers the blocking Connect call.
                    if (BRIMETEC_DB.Connect())
                    {
                        this.Cursor = Cursors.Default;
                        this.tsbConnect.Visible = true;
                        this.tsbDisConnect.Visible = false;
                        tmrStatic.Enabled = true;
                        tbcPrescription.Enabled = true;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        this.tsbConnect.Visible = false;
                        this.tsbDisConnect.Visible = true;
                        tmrStatic.Enabled = false;
                        tbcPrescription.Enabled = false;

                        if (Config.ConnectVer.Equals("多机版本"))
                        {
                            MessageBox.Show("连接失败！请检查网络是否正常或连接的SQL Server服务器是否启动。", "失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("连接失败！请检查稍后重新连接。", "失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// While the connection flag is on, each tick re-enables the download, formula-relation and
        /// password menus and then polls IsConnect. When IsConnect returns false, the timer
        /// disables itself and the tabs, and it stays off until the reconnect button succeeds. With
        /// the flag off, both connection buttons are hidden and those menus are disabled,
        /// overriding the options handler.
        /// </summary>
        private void tmrStatic_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Config.IsConnectBRIMETEC)
                {
                    tsmiDown.Enabled = true;
                    this.tsmiChsFormulaeRelation.Enabled = true;
                    this.tsmEditPassword.Enabled = true;
                    this.tsmChsFormulaeRelation.Enabled = true;
                    
                    
                    if (BRIMETEC_DB.IsConnect())
                    {
                        this.tsbConnect.Visible = true;
                        this.tsbDisConnect.Visible = false;
                        tbcPrescription.Enabled = true;
                        
                    }
                    else
                    {
                        
                        this.tsbConnect.Visible = false;
                        this.tsbDisConnect.Visible = true;
                        tmrStatic.Enabled = false;
                        tbcPrescription.Enabled = false;
                    }
                }
                else
                {

                    this.tsbConnect.Visible = false;
                    this.tsbDisConnect.Visible = false;
                    tsmiDown.Enabled = false;
                    this.tsmiChsFormulaeRelation.Enabled = false;
                    this.tsmEditPassword.Enabled = false;
                    this.tsmChsFormulaeRelation.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }


        #region 西药

        /// <summary>
        /// Enter runs a code lookup and shows the results in cboMdcChsCode as a drop-down 120
        /// pixels high. With no results, the list holds only the ITEM_DEFAULT placeholder. An empty
        /// search box makes Enter return at once.
        /// </summary>
        private void txtMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrEmpty(txtMdcChsCode.Text))
                    {
                        return;
                    }
                    this.cboMdcChsCode.Items.Clear();
                    // This western-region handler uses the same GetPatientInfoByChsCode_G lookup
                    // as the Chinese region; only the fields filled afterwards differ.
                    this.cboMdcChsCode.Items.AddRange(mainFCD.GetPatientInfoByChsCode_G(txtMdcChsCode.Text));
                    this.cboMdcChsCode.ValueMember = "No";
                    this.cboMdcChsCode.DisplayMember = "Name";
                    // Clearing SelectedItem means no candidate starts selected, so only a user
                    // choice loads a patient.
                    this.cboMdcChsCode.SelectedItem = null;
                    if (this.cboMdcChsCode.Items.Count == 0)
                    {
                        this.cboMdcChsCode.Items.Clear();
                        this.cboMdcChsCode.Items.Add(ITEM_DEFAULT);


                    }
                    else
                    {
                        this.cboMdcChsCode.DropDownHeight = 120;
                        this.cboMdcChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }

                }
                #region

                // Down with text present opens the list if needed, selects the first item and
                // moves focus there, so the user can continue with the arrow keys and Enter.
                if (e.KeyCode == Keys.Down && !string.IsNullOrEmpty(txtMdcChsCode.Text))
                {
                    if (!cboMdcChsCode.DroppedDown)
                    {
                        this.cboMdcChsCode.DroppedDown = true;
                    }

                    if (this.cboMdcChsCode.Items.Count > 0)
                    {
                        this.cboMdcChsCode.SelectedIndex = 0;
                    }
                    this.cboMdcChsCode.Focus();
                }

                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enter loads the selected candidate. GetPatientInfoByID_G is queried with its Code; when
        /// rows come back, the western fields are cleared and refilled and IsServer is set. Enter
        /// with no Bind selected, such as the placeholder, clears the search box and refocuses it.
        /// </summary>
        private void cboMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Return)
                {
                    Bind bd = this.cboMdcChsCode.SelectedItem as Bind;
                    if (bd != null)
                    {
                        DataTable dt = this.mainFCD.GetPatientInfoByID_G(bd.Code);
                        if (dt.Rows.Count > 0)
                        {
                            this.ClearText();
                            ShowPatientInfo(dt);
                            Facade.UserLogin.CurrentPatient.IsServer = true;
                        }
                        // The code goes into lblPatientID even when the lookup found no row. The
                        // combo is then reset to the placeholder, the search box is emptied, and
                        // focus moves to the first western row.
                        this.lblPatientID.Text = bd.Code;
                        this.cboMdcChsCode.Items.Clear();
                        this.cboMdcChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboMdcChsCode.Text = "";
                        this.txtMdcChsCode.Text = "";
                        this.mdcPrescriptionRow1.Focus();


                    }
                    else
                    {
                        this.txtMdcChsCode.Text = "";
                        this.txtMdcChsCode.Focus();
                    }
                }
                // Up returns to the search box only when the list is closed, and puts the caret at
                // the end of the text.
                if (e.KeyCode == Keys.Up)
                {
                    if (!this.cboMdcChsCode.DroppedDown)
                    {
                        this.txtMdcChsCode.SelectionStart = txtMdcChsCode.Text.Length;
                        this.txtMdcChsCode.Focus();
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Performs the same load as Enter, but only while the list is closed, so selection changes
        /// in an open list are ignored. If clearing the items raises this handler again,
        /// SelectedItem is no longer a Bind and the null check ends that call.
        /// </summary>
        private void cboMdcChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                Bind bd = this.cboMdcChsCode.SelectedItem as Bind;
                if (bd != null)
                {
                    if (!cboMdcChsCode.DroppedDown)
                    {
                        DataTable dt = this.mainFCD.GetPatientInfoByID_G(bd.Code);
                        if (dt.Rows.Count > 0)
                        {
                            this.ClearText();
                            ShowPatientInfo(dt);
                            Facade.UserLogin.CurrentPatient.IsServer = true;

                        }
                        this.lblPatientID.Text = bd.Code;
                        this.cboMdcChsCode.Items.Clear();
                        this.cboMdcChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboMdcChsCode.Text = "";
                        this.txtMdcChsCode.Text = "";
                        this.mdcPrescriptionRow1.Focus();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion


        #region 中药

        /// <summary>
        /// Chinese-side copy of the western search-box handler, filling cboMdcChsChsCode from the
        /// same lookup.
        /// </summary>
        private void txtMdcChsChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrEmpty(txtMdcChsChsCode.Text))
                    {
                        return;
                    }

                    this.cboMdcChsChsCode.Items.Clear();
                    this.cboMdcChsChsCode.Items.AddRange(mainFCD.GetPatientInfoByChsCode_G(txtMdcChsChsCode.Text));
                    this.cboMdcChsChsCode.ValueMember = "No";
                    this.cboMdcChsChsCode.DisplayMember = "Name";
                    this.cboMdcChsChsCode.SelectedItem = null;
                    if (this.cboMdcChsChsCode.Items.Count == 0)
                    {
                        this.cboMdcChsChsCode.Items.Clear();
                        this.cboMdcChsChsCode.Items.Add(ITEM_DEFAULT);


                    }
                    else
                    {
                        this.cboMdcChsChsCode.DropDownHeight = 120;
                        this.cboMdcChsChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }

                }
                #region

                if (e.KeyCode == Keys.Down && !string.IsNullOrEmpty(txtMdcChsChsCode.Text))
                {
                    if (!cboMdcChsChsCode.DroppedDown)
                    {
                        this.cboMdcChsChsCode.DroppedDown = true;
                    }

                    if (this.cboMdcChsChsCode.Items.Count > 0)
                    {
                        this.cboMdcChsChsCode.SelectedIndex = 0;
                    }
                    this.cboMdcChsChsCode.Focus();
                }

                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the chosen patient into the Chinese fields through ClearTextChs and
        /// ShowPatientInfoChs and focuses the first Chinese row.
        /// </summary>
        private void cboMdcChsChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Return)
                {
                    Bind bd = this.cboMdcChsChsCode.SelectedItem as Bind;
                    if (bd != null)
                    {
                        DataTable dt = this.mainFCD.GetPatientInfoByID_G(bd.Code);
                        if (dt.Rows.Count > 0)
                        {
                            this.ClearTextChs();
                            ShowPatientInfoChs(dt);
                            CalmeVik.RHPS.Facade.UserLogin.CurrentPatient.IsServer = true;
                        }
                        // lblPatientID is shared with the western search, so whichever search runs
                        // last sets it.
                        this.lblPatientID.Text = bd.Code;
                        this.cboMdcChsChsCode.Items.Clear();
                        this.cboMdcChsChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboMdcChsChsCode.Text = "";
                        this.txtMdcChsChsCode.Text = "";
                        this.mdcChsPrescriptionRow1.Focus();
                    }
                    else
                    {
                        this.txtMdcChsChsCode.Text = "";
                        this.txtMdcChsChsCode.Focus();
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    if (!this.cboMdcChsChsCode.DroppedDown)
                    {
                        this.txtMdcChsChsCode.SelectionStart = txtMdcChsChsCode.Text.Length;
                        this.txtMdcChsChsCode.Focus();
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closed-list selection path for the Chinese combo, matching the western handler step for
        /// step.
        /// </summary>
        private void cboMdcChsChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Bind bd = this.cboMdcChsChsCode.SelectedItem as Bind;
                if (bd != null)
                {
                    if (!cboMdcChsChsCode.DroppedDown)
                    {
                        DataTable dt = this.mainFCD.GetPatientInfoByID_G(bd.Code);
                        if (dt.Rows.Count > 0)
                        {
                            this.ClearTextChs();
                            ShowPatientInfoChs(dt);
                            CalmeVik.RHPS.Facade.UserLogin.CurrentPatient.IsServer = true;

                        }
                        this.lblPatientID.Text = bd.Code;
                        this.cboMdcChsChsCode.Items.Clear();
                        this.cboMdcChsChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboMdcChsChsCode.Text = "";
                        this.txtMdcChsChsCode.Text = "";
                        this.mdcChsPrescriptionRow1.Focus();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }




        #endregion


    }
}
