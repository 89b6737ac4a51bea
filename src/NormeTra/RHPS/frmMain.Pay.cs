/*
 * Handles a medicare card read, loads payment plugins, and turns the current fee grid and
 * prescriptions into a fee ticket. A card read stores the card in medicareCardInfo and picks the
 * payment way from the card's PayName, which is the key that PayDllLoad uses for the plugins in
 * Common.YB_Tool.PayDllList. It then resolves or creates UserLogin.CurrentPatient and calls
 * UnPayedPrescriptionShow, which adds that patient's unpaid prescriptions to dgvInfos as rows.
 * ToUIFeesTicket later reads dgvInfos, nebSum, cboDoctor and medicareCardInfo, so these must
 * already reflect the same patient. IsPayed decides whether the caller may move on while the fee
 * total is non-zero, settling through btnPaying_Click if the user agrees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using NormeTra.Net.Unit;
using System.IO;
using NormeTra.BRIMETEC.PayBase;
using NormeTra.RHPS.Model;
using System.Reflection;
using System.Data.SqlClient;
using NormeTra.RHPS.Common;
using NormeTra.BRIMETEC.Model;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.BLL;

namespace NormeTra.RHPS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Reacts to card info in two ways. An empty CardID clears the card. Otherwise the method
        /// fills the card's doctor and department parameters, stores the card, and looks the
        /// patient up. It uses the health card number for the cardholder and RelatedPatientID for a
        /// family member. It creates a patient when none is found, then refreshes the view chosen
        /// by the configured mode (medical record, MDC or MdcChs).
        /// </summary>
        private void IPay_ReadCardInfoEvent(MedicareCardInfo cardInfo)
        {
            try
            {
                // An empty card ID means the card was removed. If the fee total is positive and
                // the login type contains "HisPerson", the user is asked whether the fee items
                // should be cleared too.
                if (string.IsNullOrEmpty(cardInfo.CardID))
                {
                    if (Converter.StrToInt(nebSum.Text, 0) > 0)
                    {
                        if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
                        {
                            if (MessageBox.Show("是否同时清空收费项目？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                ClearFees();
                            }
                        }
                    }
                    // The payment way falls back to the cash entry. medicareCardInfo is replaced
                    // with an empty instance, so ToUIFeesTicket finds no card name and keeps the
                    // name taken from the prescriptions.
                    cboPayWay.Text = "现金";
                    medicareCardInfo = new MedicareCardInfo();
                    return;
                }

                float sum;
                // tsbNew_Click starts a fresh record only when two tests pass. First, the
                // patient-info save flag must be set, or the card must have no related patient
                // while no patient is loaded. Second, the total must be zero, or the card's
                // related patient must differ from the loaded one. Example: loaded patient "P1"
                // and card related to "P2" gives a new record. An empty RelatedPatientID with a
                // total of 30 keeps the record.
                if (UserLogin.SaveSate.PatientInfo ||
                    (string.IsNullOrEmpty(cardInfo.RelatedPatientID) && string.IsNullOrEmpty(UserLogin.CurrentPatient.PatientName)))
                {
                    sum = Converter.StrToFloat(nebSum.Text, 0);
                    if (sum == 0 || (UserLogin.CurrentPatient.PaientID != cardInfo.RelatedPatientID && !string.IsNullOrEmpty(cardInfo.RelatedPatientID)))
                    {
                        tsbNew_Click(null, null);
                    }
                }

                //setp2 单机版保存科室医生
                if (Config.ConnectVer == "单机版")
                {
                    // In standalone mode the doctor data come from cboDoctor. Its value is split
                    // on '|': index 1 is the department code, 2 the department name, 3 the doctor
                    // number and 4 DoctorNationID. Example: "a|01|Dept|D07|N9" gives SubjectNo
                    // "01" and DoctorNo "D07". A value with fewer than five fields throws, and the
                    // outer catch shows the error.
                    cardInfo.MedicalNoParameter = lblFeesID.Text;
                    cardInfo.DoctorNameParameter = cboDoctor.Text;
                    if (cboDoctor.Text != "无")
                    {
                        string selectItemValue = cboDoctor.SelectedValue as string;
                        if (!string.IsNullOrEmpty(selectItemValue))
                        {
                            string[] strs = selectItemValue.Split('|');
                            cardInfo.DoctorNoParameter = strs[3];
                            cardInfo.SubjectNoParameter = strs[1];
                            cardInfo.SubjectNameParameter = strs[2];
                            cardInfo.DoctorNationID = strs[4];
                        }
                    }
                }
                else
                {
                    // In connected mode the parameters are taken from the logged-in user instead
                    // of from the combo box.
                    cardInfo.MedicalNoParameter = UserLogin.CurrentPatient.MedicalRecordID;
                    cardInfo.DoctorNameParameter = UserLogin.LoginName;
                    cardInfo.DoctorNoParameter = UserLogin.LoginID.ToString();
                    cardInfo.SubjectNoParameter = UserLogin.DoctorSubjectStudioCode;
                    cardInfo.SubjectNameParameter = UserLogin.DoctorSubjectStudio;
                }
                //setp3
                medicareCardInfo = cardInfo;
                // The payment way shown follows the plugin that read the card, because plugins are
                // registered under their PayName.
                cboPayWay.Text = cardInfo.PayName;

                //step4 获取患者
                if (string.IsNullOrEmpty(medicareCardInfo.Related) && UserLogin.CurrentPatient.PatientName != cardInfo.Name && !string.IsNullOrEmpty(UserLogin.CurrentPatient.PatientName))
                {
                    // The card has no Related value, and a different patient is already loaded.
                    // The card is therefore tied to that patient as a family member: the patient's
                    // name and ID are recorded on the card and a warning says the card is not the
                    // patient's own. The method stops here without any lookup, and the current
                    // patient is left as it was.
                    medicareCardInfo.RelatedName = UserLogin.CurrentPatient.PatientName;
                    medicareCardInfo.RelatedPatientID = UserLogin.CurrentPatient.PaientID;
                    MessageBox.Show("非本人医保卡刷卡。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DataTable patientTable = new DataTable();
                // The lookup key follows the relation. For the cardholder, or when no related name
                // is set, the card number is matched as the health ID. For a family member, the
                // related patient ID is used.
                if (medicareCardInfo.Related == "本人" || string.IsNullOrEmpty(medicareCardInfo.RelatedName))//姓名关联方式为本人 或 没有关联姓名
                {
                    patientTable = patientInfoBLL.GetPatientInfoByHealthyID(cardInfo.CardID);
                }
                else//姓名关联方式为家庭成员
                {
                    patientTable = patientInfoBLL.GetPatientInfoByID(cardInfo.RelatedPatientID);
                }
                // No match gives a new patient: the ID comes from mainFCD.GetNewIDPatient and the
                // visit date is today, in "yyyy-MM-dd" form. The name follows the same
                // cardholder/family rule as the lookup. This runs before the mode branches, and
                // the medical-record branch below replaces this patient again.
                if (patientTable.Rows.Count == 0)
                {
                    UserLogin.CurrentPatient = new PaientPass();
                    UserLogin.CurrentPatient.PaientID = mainFCD.GetNewIDPatient();
                    UserLogin.CurrentPatient.VisitDate = DateTime.Now.ToString("yyyy-MM-dd");
                    if (medicareCardInfo.Related == "本人" || string.IsNullOrEmpty(medicareCardInfo.RelatedName))
                    {
                        UserLogin.CurrentPatient.PatientName = cardInfo.Name;
                    }
                    else
                    {
                        UserLogin.CurrentPatient.PatientName = cardInfo.RelatedName;
                    }
                    medicareCardInfo.PatientID = UserLogin.CurrentPatient.PaientID;
                    UserLogin.CurrentPatient.YBCardID = cardInfo.CardID;
                }

                // The modes are tested in order and only one runs. A patient row that was found is
                // applied to CurrentPatient only inside these branches. If no mode matches, the
                // current patient is left unchanged.
                if (SysConfig.IsMedicalRecord)
                {
                    if (patientTable.Rows.Count > 0)
                    {
                        // Only the first matching row is used. LoginDate becomes the visit date,
                        // which UnPayedPrescriptionShow later parses to decide whether unpaid
                        // prescriptions are shown.
                        UserLogin.CurrentPatient = new PaientPass();
                        UserLogin.CurrentPatient.PaientID = patientTable.Rows[0]["ID"].ToString();
                        UserLogin.CurrentPatient.VisitDate = patientTable.Rows[0]["LoginDate"].ToString();
                        if (medicareCardInfo.Related == "本人" || string.IsNullOrEmpty(medicareCardInfo.RelatedName))
                        {
                            UserLogin.CurrentPatient.PatientName = cardInfo.Name;
                        }
                        else
                        {
                            UserLogin.CurrentPatient.PatientName = cardInfo.RelatedName;
                        }
                        medicareCardInfo.PatientID = UserLogin.CurrentPatient.PaientID;
                        UserLogin.CurrentPatient.YBCardID = cardInfo.CardID;
                        ShowDataHC_FeesRow();
                    }
                    else
                    {
                        UserLogin.CurrentPatient = new PaientPass();
                        // In medical-record mode an unknown patient gets its ID from LoginVissit
                        // with the card, not from GetNewIDPatient, so the ID set earlier is
                        // discarded.
                        UserLogin.CurrentPatient.PaientID = LoginVissit(medicareCardInfo);
                        UserLogin.CurrentPatient.VisitDate = DateTime.Now.Date.ToString("yyyy-MM-dd");
                        UserLogin.CurrentPatient.YBCardID = cardInfo.CardID;
                        if (medicareCardInfo.Related == "本人" || string.IsNullOrEmpty(medicareCardInfo.RelatedName))
                        {
                            UserLogin.CurrentPatient.PatientName = cardInfo.Name;
                        }
                        else
                        {
                            UserLogin.CurrentPatient.PatientName = cardInfo.RelatedName;
                        }
                        medicareCardInfo.PatientID = UserLogin.CurrentPatient.PaientID;
                        ShowDataHC_FeesRow();
                    }
                    //重新加载
                    patientInfoView1.Open();
                    UnPayedPrescriptionShow();
                    tbcPrescription.SelectedTab = tbpPatientInfo;
                }
                else if (SysConfig.IsMdc && tbcPrescription.SelectedTab == tbpMdcPrescription)
                {
                    // This branch runs only while the MDC prescription tab is already selected. A
                    // patient that was found is loaded and the MDC page is reopened.
                    if (patientTable.Rows.Count > 0)
                    {
                        UserLogin.CurrentPatient = new PaientPass();
                        UserLogin.CurrentPatient.PaientID = patientTable.Rows[0]["ID"].ToString();
                        UserLogin.CurrentPatient.VisitDate = patientTable.Rows[0]["LoginDate"].ToString();
                        UserLogin.CurrentPatient.YBCardID = cardInfo.CardID;
                        if (medicareCardInfo.Related == "本人" || string.IsNullOrEmpty(medicareCardInfo.RelatedName))
                        {
                            UserLogin.CurrentPatient.PatientName = cardInfo.Name;
                        }
                        else
                        {
                            UserLogin.CurrentPatient.PatientName = cardInfo.RelatedName;
                        }
                        medicareCardInfo.PatientID = UserLogin.CurrentPatient.PaientID;
                        ShowDataHC_FeesRow();
                        mdcPrescriptionView.PageOpen();

                    }
                    // The member's prescription is shown from the card when the MDC name box is
                    // empty and the card carries a name. This happens even when no patient row was
                    // found.
                    if (string.IsNullOrEmpty(mdcPrescriptionView.txtName.Text) && !string.IsNullOrEmpty(medicareCardInfo.Name))
                    {
                        mdcPrescriptionView.ShowMemberPrescription(medicareCardInfo);
                    }
                    UnPayedPrescriptionShow();
                }
                else if (SysConfig.IsMdcChs)
                {
                    if (patientTable.Rows.Count > 0)
                    {
                        UserLogin.CurrentPatient = new PaientPass();
                        UserLogin.CurrentPatient.PaientID = patientTable.Rows[0]["ID"].ToString();
                        UserLogin.CurrentPatient.VisitDate = patientTable.Rows[0]["LoginDate"].ToString();
                        UserLogin.CurrentPatient.YBCardID = cardInfo.CardID;
                        if (medicareCardInfo.Related == "本人" || string.IsNullOrEmpty(medicareCardInfo.RelatedName))
                        {
                            UserLogin.CurrentPatient.PatientName = cardInfo.Name;
                        }
                        else
                        {
                            UserLogin.CurrentPatient.PatientName = cardInfo.RelatedName;
                        }
                        medicareCardInfo.PatientID = UserLogin.CurrentPatient.PaientID;
                        ShowDataHC_FeesRow();
                        // Same loading as the MDC branch, but it reopens the Chinese-medicine
                        // prescription page.
                        mdcChsPrescriptionView1.pagePrescription2.Open();
                    }
                    if (string.IsNullOrEmpty(mdcChsPrescriptionView1.txtChsName.Text) && !string.IsNullOrEmpty(medicareCardInfo.Name))
                    {
                        mdcChsPrescriptionView1.ShowMemberPrescriptionChs(medicareCardInfo);
                    }
                    // Unlike the MDC branch, this mode always switches to its own tab, whatever
                    // tab was selected before.
                    tbcPrescription.SelectedTab = tbpMdcChsPrescription;
                    UnPayedPrescriptionShow();
                }
            }
            catch (Exception ex)
            {
                // Any exception is only shown to the user. Steps already done stay in effect, for
                // example medicareCardInfo may already hold the new card.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the payment plugin list from scratch. The default folder is PayDLL under the
        /// startup path. When BRIMETEC is connected in standalone mode, the PayDLL folder under
        /// BRIMETEC's setup path is used instead, unless that folder is missing or holds no files.
        /// </summary>
        private void PayDllLoad()
        {
            Common.YB_Tool.PayDllList.Clear();
            DirectoryInfo dir = new DirectoryInfo(Application.StartupPath + "\\PayDLL\\");
            if (Config.IsConnectBRIMETEC)
            {
                if (Config.ConnectVer == "单机版")
                {
                    dir = new DirectoryInfo(BRIMETEC_DB.SetupPath + "\\PayDLL\\");
                    if (dir.Exists)
                    {
                        // The emptiness test counts files of any type, so a folder holding only
                        // non-DLL files still replaces the default and then yields no plugins.
                        if (dir.GetFiles().Length == 0)
                        {
                            dir = new DirectoryInfo(Application.StartupPath + "\\PayDLL\\");
                        }
                    }
                    else
                    {
                        dir = new DirectoryInfo(Application.StartupPath + "\\PayDLL\\");
                    }
                }
            }
            if (!dir.Exists) return;
            // An absent folder leaves the list empty. Otherwise each DLL is checked by its file
            // name.
            foreach (FileInfo fileInfo in dir.GetFiles("*.dll"))
            {
                // The file name must contain "Pay" after its first character and must not contain
                // "PayBase". Example: "YBPay.dll" passes because the index is 2. "PayCard.dll"
                // fails because the index is 0. A file with "PayBase" in its name is skipped.
                if ((fileInfo.Name.IndexOf("Pay") > 0) & (fileInfo.Name.IndexOf("PayBase") < 0))
                {
                    try
                    {
                        // The file is read into memory and loaded with Assembly.Load(byte[]), so
                        // the assembly is not loaded from its path.
                        using (FileStream fs = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read))
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                int i;
                                byte[] data = new byte[fileInfo.Length];
                                while ((i = fs.Read(data, 0, data.Length)) > 0)
                                {
                                    ms.Write(data, 0, data.Length);
                                }
                                Assembly bef = Assembly.Load(ms.ToArray());
                                Type[] types = bef.GetTypes();
                                foreach (Type type in types)
                                {
                                    // Only classes whose direct base type is named IPay are
                                    // created, so deeper subclasses are skipped.
                                    // Activator.CreateInstance needs a parameterless constructor;
                                    // if it is missing, the throw falls into this file's catch.
                                    if (type.IsClass && type.BaseType.Name.Equals("IPay"))
                                    {
                                        object obj = Activator.CreateInstance(type);
                                        IPay pay = obj as IPay;
                                        if (Config.ConnectVer == "单机版")
                                        {
                                            // The plugin's setup path matches the folder choice
                                            // above: BRIMETEC's setup path in standalone mode, the
                                            // startup path otherwise.
                                            pay.SysSetupPath = BRIMETEC_DB.SetupPath;
                                        }
                                        else
                                        {
                                            pay.SysSetupPath = Application.StartupPath;
                                        }
                                        // The PayName is the dictionary key, so the first plugin
                                        // with a given name is kept and later ones are dropped.
                                        // Card reads later put this same name into cboPayWay.
                                        if (!Common.YB_Tool.PayDllList.ContainsKey(pay.PayName)) Common.YB_Tool.PayDllList.Add(pay.PayName, pay);
                                    }
                                }
                                // These values are assigned through the IPay type itself, so they
                                // are shared by all plugins. They are refreshed after each
                                // assembly is processed.
                                IPay.CurrentLoginName = UserLogin.MdcUserName;
                                IPay.CurrentLoginID = UserLogin.MdcUserID.ToString();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is reported for each file and the loop goes on. Plugins
                        // already added from that assembly before the failure stay in the list.
                        MessageBox.Show("加载支付库失败：" + ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the caller may go on. Fees are cleared and true is returned when user
        /// payment is off. True is returned with no clearing when there is no fee tab or the total
        /// is zero. Otherwise the user is asked: Yes settles through btnPaying_Click, then clears
        /// and returns true. No clears the fees and returns false.
        /// </summary>
        private bool IsPayed()
        {
            if (!BRIMETEC_DB.IsUserPay)
            {
                ClearFees();
                return true;
            }
            if (!tabPatient.TabPages.Contains(tbpFees))
            {
                return true;
            }
            float sum = Converter.StrToFloat(nebSum.Text, 0);
            if (sum == 0)
            {
                return true;
            }
            if (MessageBox.Show("存在未结算记录，是否现在结算？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                btnPaying_Click(null, null);
                ClearFees();
                return true;
            }
            ClearFees();
            return false;
        }

        /// <summary>
        /// Lists the current patient's unpaid prescriptions in dgvInfos, one row each. Existing
        /// rows with the same code are reused, and the totals are recomputed after the loop.
        /// Nothing happens without the fee tab.
        /// </summary>
        private void UnPayedPrescriptionShow()
        {
            if (!tabPatient.TabPages.Contains(tbpFees)) return;
            bool isWaitPayMdc = false;
            // For "HisComputers" logins, the wait-pay flag is passed to the query and each row
            // must also pass the BRIMETEC prescribe-state check.
            if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
            {
                isWaitPayMdc = true;
            }
            numCount.Text = "1";
            DateTime dateBegin = DateTime.Now;
            // A visit date longer than eight characters, such as the "yyyy-MM-dd" form set on card
            // reads, is parsed. A shorter one falls back to now. A visit before today ends the
            // method, so only today's visit shows unpaid prescriptions.
            if (UserLogin.CurrentPatient.VisitDate.Length > 8)
            {
                dateBegin = DateTime.Parse(UserLogin.CurrentPatient.VisitDate);
            }
            if (dateBegin.Date < DateTime.Now.Date) return;
            DataTable dataTable = prescriptionInfoBLL.UnPayedPrescription(UserLogin.CurrentPatient.PaientID, dateBegin, isWaitPayMdc);
            if (dataTable.Rows.Count <= 0) return;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                {
                    if (!mdcPrescriptionView.IsBRIMETECPrescribeState(UserLogin.CurrentPatient.PaientID, dataRow["ID"].ToString()))
                    {
                        continue;
                    }
                }
                // A grid row matches when its Code cell equals the prescription ID. Object.Equals
                // is used here, so both values must have the same type to match.
                var items = dgvInfos.Rows.Cast<DataGridViewRow>().Where(p => p.Cells["Code"].Value.Equals(dataRow["ID"])).ToList();
                DataGridViewRow dr = null;
                if (!(items.Count > 0))
                {
                    // A new row is appended and its ID cell gets the row count, so numbering
                    // starts at 1. A reused row enables pnlPM and has its cells overwritten.
                    dgvInfos.RowCount++;
                    dr = dgvInfos.Rows[dgvInfos.RowCount - 1];
                    dr.Cells["ID"].Value = dgvInfos.RowCount;
                }
                else
                {
                    pnlPM.Enabled = true;
                    dr = items[0];
                }
                dr.Cells["Code"].Value = dataRow["ID"];
                // The row name depends on a letter in the prescription ID. "X" gives the drug
                // prescription label and "M" the item prescription label; anything else gives the
                // Chinese-medicine label. "X" is tested first, so an ID with both letters is
                // labelled as a drug prescription.
                if (dr.Cells["Code"].Value.ToString().IndexOf("X") >= 0)
                {
                    dr.Cells["Name"].Value = "药品处方";
                }
                else if (dr.Cells["Code"].Value.ToString().IndexOf("M") >= 0)
                {
                    dr.Cells["Name"].Value = "项目处方";
                }
                else
                {
                    dr.Cells["Name"].Value = "中药处方";
                }
                // Each prescription is billed as one sheet at its full Formal amount: count 1,
                // both discounts 100, and price, temp price and sum all equal to Formal.
                // ComputePMRow handles each row, and RePMCompute runs once after the loop.
                dr.Cells["Unit"].Value = "张";
                dr.Cells["Price"].Value = dataRow["Formal"];
                dr.Cells["TempPrice"].Value = dataRow["Formal"];
                dr.Cells["Count"].Value = "1";
                dr.Cells["Discount"].Value = "100";
                dr.Cells["PeopleDiscount"].Value = "100";
                dr.Cells["Sum"].Value = dataRow["Formal"];

                ComputePMRow(dr);
            }
            RePMCompute();
        }

        /// <summary>
        /// Builds a FeesTicket from the form and the two prescription lists. The patient name comes
        /// from the card if it has one, else the first Chinese prescription, else the first western
        /// one. Age, sex and diagnosis come from the last prescription that sets them, and Chinese
        /// prescriptions are processed after western ones.
        /// </summary>
        private FeesTicket ToUIFeesTicket(List<Prescription> prescList, List<ChinesePrescription> chsPrescList, string payWay, string  payWayCode)
        {
            FeesTicket fee = new FeesTicket();
            fee.ID = lblFeesID.Text;
            fee.LoginID = UserLogin.LoginID.ToString();
            fee.LoginName = string.IsNullOrEmpty(UserLogin.MdcUserName) ? UserLogin.LoginName : UserLogin.MdcUserName;
            fee.PatientID = UserLogin.CurrentPatient.PaientID;
            if (prescList.Count > 0)
            {
                fee.PatientName = prescList[0].Name;
            }
            if (chsPrescList.Count > 0)
            {
                fee.PatientName = chsPrescList[0].Name;
            }
            if (medicareCardInfo != null && !string.IsNullOrEmpty(medicareCardInfo.Name))
            {
                fee.PatientName = medicareCardInfo.Name;
            }
            fee.PayDate = DateTime.Now;
            fee.PayWay = payWay;
            fee.PayWayCode = payWayCode;
            // The total is read from nebSum as shown and is not summed from the items.
            // LargeTotalSum is that same total converted through Tool.GetLargeMoney.
            fee.TotalSum = Converter.ToDecimal(nebSum.Text, 0);
            fee.LargeTotalSum = Tool.GetLargeMoney(Convert.ToDouble(fee.TotalSum));
            fee.BillingClerk = string.IsNullOrEmpty(UserLogin.MdcUserName) ? UserLogin.LoginName : UserLogin.MdcUserName;

            // These two items collect prescription rows, whose codes contain "R", into one western
            // and one Chinese MDC fee line.
            FeesItem MDCFeesItem = new FeesItem();
            FeesItem MDCChsFeesItem = new FeesItem();
            foreach (DataGridViewRow row in dgvInfos.Rows)
            {
                FeesItem item = new FeesItem();
                item.ItemID = row.Cells["Code"].Value.ToString();
                // A row whose code lacks "R" is copied as its own fee item, and every cell it
                // reads must hold a value. A row with "R" is dropped unless IsMdcFees is set. In
                // that case a code with "X" adds to the western line and a code with "Z" adds to
                // the Chinese line. An "R" code with neither letter is dropped.
                if (item.ItemID.IndexOf("R") < 0)
                {
                    item.Count = Convert.ToInt32(row.Cells["Count"].Value);
                    item.Discount = Convert.ToInt32(row.Cells["Discount"].Value);
                    item.EndPrice = Convert.ToSingle(row.Cells["Price"].Value);
                    item.MedicalInsuranceID = row.Cells["MedicalInsuranceID"].Value.ToString();
                    item.Name = row.Cells["Name"].Value.ToString();
                    item.Price = Convert.ToSingle(row.Cells["Price"].Value);
                    item.Sum = Convert.ToSingle(row.Cells["Sum"].Value);
                    item.Unit = row.Cells["Unit"].Value.ToString();
                    item.FeesType = row.Cells["Type"].Value.ToString();
                    item.SubjectStudio = row.Cells["SubjectStudio"].Value.ToString();
                    item.SubjectStudioCode = row.Cells["SubjectStudioCode"].Value.ToString();
                    fee.FeesItemList.Add(item);
                }
                else
                {
                    if (BRIMETEC_POSConfig.IsMdcFees)
                    {
                        if (item.ItemID.IndexOf("X") > -1)
                        {
                            // The merged line adds up count, price and sum, and its ID comes from
                            // the last row merged. Example: rows "RX1" (price 10, sum 10) and
                            // "RX2" (price 5, sum 5) give ID "ARX2", count 2, price 15 and sum 15.
                            MDCFeesItem.ItemID = "A" + item.ItemID;
                            MDCFeesItem.Count += 1;
                            MDCFeesItem.Discount = 100;
                            MDCFeesItem.FeesType = BRIMETEC_POSConfig.MdcFees;
                            MDCFeesItem.Name = BRIMETEC_POSConfig.MdcFees;
                            MDCFeesItem.Price += Convert.ToSingle(row.Cells["Price"].Value);
                            MDCFeesItem.SubjectStudio = "药房";
                            MDCFeesItem.Unit = "张";
                            MDCFeesItem.Sum += Convert.ToSingle(row.Cells["Sum"].Value);
                        }
                        if (item.ItemID.IndexOf("Z") > -1)
                        {
                            MDCChsFeesItem.ItemID = "A" + item.ItemID;
                            MDCChsFeesItem.Count += 1;
                            MDCChsFeesItem.Discount = 100;
                            MDCChsFeesItem.FeesType = BRIMETEC_POSConfig.MdcChsFees;
                            MDCChsFeesItem.Name = BRIMETEC_POSConfig.MdcChsFees;
                            MDCChsFeesItem.Price += Convert.ToSingle(row.Cells["Price"].Value);
                            MDCChsFeesItem.SubjectStudio = "药房";
                            MDCChsFeesItem.Unit = "张";
                            MDCChsFeesItem.Sum += Convert.ToSingle(row.Cells["Sum"].Value);
                            MDCChsFeesItem.TypeCode = "ZY";
                        }
                    }
                }
            }
            if (BRIMETEC_POSConfig.IsMdcFees)
            {
                // A merged line is added only if its sum is positive, and it goes after all the
                // direct grid items.
                if (MDCFeesItem.Sum > 0)
                {
                    fee.FeesItemList.Add(MDCFeesItem);
                }
                if (MDCChsFeesItem.Sum > 0)
                {
                    fee.FeesItemList.Add(MDCChsFeesItem);
                }
            }
            // The doctor value is split on '|' in the same way as in the card handler: index 1 is
            // the department code, 2 the department name and 3 the doctor ID.
            string selectItemValue = cboDoctor.SelectedValue as string;
            if (!string.IsNullOrEmpty(selectItemValue))
            {
                string[] strs = selectItemValue.Split('|');
                if (strs.Length > 2)
                {
                    fee.SubjectTypeName = strs[2];
                    fee.SubjectTypeCode = strs[1];
                    fee.PrescribingDoctorID = strs[3];
                }
            }
            // The prescribing doctor's name is the combo box text, so it is set even when the
            // value has no fields.
            fee.PrescribingDoctor = cboDoctor.Text;

            List<FeesMedicine> feesMedicines = new List<FeesMedicine>();
            // Each western prescription becomes a FeesMedicine. Recipes default to 1 and the total
            // comes from Formal. Each drug is entered at its out price with a discount of 100.
            foreach (Prescription prescription in prescList)
            {
                Prescription prescriptionModel = prescription;
                fee.PatientAge = prescriptionModel.Age;
                fee.PatientSex = prescriptionModel.Sex;
                FeesMedicine feesMedicine = new FeesMedicine();
                feesMedicine.ID = prescriptionModel.PrescriptionID;
                feesMedicine.Recipes = Converter.StrToInt(prescriptionModel.PackCount, 1);
                feesMedicine.TotalSum = Converter.ToDecimal(prescriptionModel.Formal, 0);
                if (!string.IsNullOrEmpty(prescriptionModel.ClinicalDiagnosis))
                {
                    fee.ClinicalDiagnosis = prescriptionModel.ClinicalDiagnosis;
                }
                foreach (Model.Medicine medicine in prescriptionModel.MedicineDetail)
                {
                    Model.Medicine medicineModel = medicine;
                    BRIMETEC.Model.Medicine onlineMedicineModel = new BRIMETEC.Model.Medicine();
                    onlineMedicineModel.Count = Converter.StrToInt(medicineModel.Count, 1);
                    onlineMedicineModel.Discount = 100;
                    onlineMedicineModel.EndPrice = (float)medicineModel.OutPrice;
                    onlineMedicineModel.ID = medicineModel.ID;
                    onlineMedicineModel.Name = medicineModel.DrugName;
                    onlineMedicineModel.Price = (float)medicineModel.OutPrice;
                    onlineMedicineModel.Standards = medicineModel.Standards;
                    // A western drug's line sum does not use the recipe count. Example: count 3 at
                    // 2.5 gives 7.5.
                    onlineMedicineModel.SUM = onlineMedicineModel.Count * onlineMedicineModel.EndPrice;
                    onlineMedicineModel.Unit = medicineModel.Unit;
                    onlineMedicineModel.UseWay = medicineModel.Usage;
                    onlineMedicineModel.MedicalInsuranceID = medicineModel.MedicalInsuranceID;
                    onlineMedicineModel.TypeCode = medicineModel.TypeCode;
                    // Batch number, expiry and maker come from the first sell record for the drug,
                    // if there is one. Otherwise they stay unset.
                    DataTable tbSell = mainFCD.GetSell(medicineModel.ID);
                    if (tbSell.Rows.Count > 0)
                    {
                        DataRow dr = tbSell.Rows[0];
                        onlineMedicineModel.BatchNumber = dr["BatchNumber"].ToString();
                        onlineMedicineModel.EffectiveDate = dr["EffectiveDate"].ToString();
                        onlineMedicineModel.ProductionFactory = dr["ProductionFactory"].ToString();
                    }
                    feesMedicine.MedicineList.Add(onlineMedicineModel);
                }
                feesMedicines.Add(feesMedicine);
            }
            List<FeesChineseMedicine> feesChineseMedicines = new List<FeesChineseMedicine>();
            foreach (ChinesePrescription chsPrescription in chsPrescList)
            {
                fee.PatientAge = chsPrescription.Age;
                fee.PatientSex = chsPrescription.Sex;
                FeesChineseMedicine feesMedicine = new FeesChineseMedicine();
                feesMedicine.ID = chsPrescription.PrescriptionID;
                feesMedicine.Recipes = Converter.StrToInt(chsPrescription.Recipes, 1);
                feesMedicine.TotalSum = Converter.ToDecimal(chsPrescription.Formal, 0);
                if (!string.IsNullOrEmpty(chsPrescription.ClinicalDiagnosis))
                {
                    fee.ClinicalDiagnosis = chsPrescription.ClinicalDiagnosis;
                }
                foreach (Model.ChineseMedicine medicine in chsPrescription.ChineseMedicineDetail)
                {
                    Model.ChineseMedicine medicineModel = medicine;
                    BRIMETEC.Model.ChineseMedicine onlineMedicineModel = new BRIMETEC.Model.ChineseMedicine();
                    onlineMedicineModel.Count = Converter.StrToInt(medicineModel.Count, 1);
                    onlineMedicineModel.Discount = 100;
                    onlineMedicineModel.EndPrice = (float)medicineModel.OutPrice;
                    onlineMedicineModel.ID = medicineModel.ID;
                    onlineMedicineModel.Name = medicineModel.DrugName;
                    onlineMedicineModel.Price = (float)medicineModel.OutPrice;
                    onlineMedicineModel.Standards = medicineModel.Standards;
                    onlineMedicineModel.MedicalInsuranceID = medicineModel.MedicalInsuranceID;
                    // A Chinese herb's line sum is multiplied by the number of recipes. Example: 7
                    // recipes times count 10 at 0.3 gives 21.
                    onlineMedicineModel.SUM = (int)feesMedicine.Recipes * onlineMedicineModel.Count * onlineMedicineModel.EndPrice;
                    onlineMedicineModel.Unit = medicineModel.Unit;
                    onlineMedicineModel.TypeCode = medicineModel.TypeCode;
                    feesMedicine.MedicineList.Add(onlineMedicineModel);
                }
                feesChineseMedicines.Add(feesMedicine);
            }
            // Each western prescription's own fee items are appended last. They take the
            // department from the doctor combo and the treatment-fee type, and these values are
            // written onto the item objects the prescription holds.
            foreach (Prescription prescription in prescList)
            {
                Prescription prescriptionModel = prescription;
                foreach (BRIMETEC.Model.FeesItem onlineFeesItem in prescriptionModel.FeesItemList)
                {
                    onlineFeesItem.SubjectStudio = fee.SubjectTypeName;
                    onlineFeesItem.SubjectStudioCode = fee.SubjectTypeCode;
                    onlineFeesItem.FeesType = "治疗费";
                    fee.FeesItemList.Add(onlineFeesItem);
                }
            }
            fee.SetList(feesMedicines, feesChineseMedicines);
            return fee;
        }

    }
}
