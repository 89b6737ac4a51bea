/*
 * Runs outpatient checkout on the main form and prints the receipt ticket. PayedAll loads the
 * patient's unpaid prescriptions, builds a fee header and retail fee lines from the grid, and
 * turns them into a FeesTicket. When the pay way allows third-party pay, that ticket is sent to a
 * pay DLL, and an over-limit reply pushes adjusted prices back into the ticket, retail lines and
 * prescriptions through the SetOverHeadFeesTicket overloads. It then stores the fee records, marks
 * each prescription paid, updates the patient state and prints through PrintTicket.
 * FindFeesItemRelation expands a fee code into related items, gated by database version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;

using NormeTra.Ctrl.SM;
using NormeTra.BRIMETEC.Model;
using NormeTra.BRIMETEC.PayBase;
using NormeTra.MIRIVEX.Ctrl;
using NormeTra.MIRIVEX.Net;
using NormeTra.MIRIVEX.Talking;
using NormeTra.Net.Unit;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using Bind = NormeTra.RHPS.Facade.Bind;


namespace NormeTra.RHPS
{
    public partial class frmMain : Form
    {
        #region 门诊收费（小票打印，未缴费用，退药收费）

        /// <summary>
        /// 收银处理
        /// </summary>
        private void PayedAll()
        {
            // Holds the last stage reached ("01" to "06"); the catch appends it to the error
            // dialog title so a failure shows which stage threw.
            string step = "";

            try
            {
                // A zero sum or a user without pay rights returns before anything is changed or
                // disabled.
                float sum = Converter.StrToFloat(nebSum.Text, 0F);
                if (sum == 0 || !BRIMETEC_DB.IsUserPay) return;

                // When medical records are required, an empty PatientID or "0" counts as an
                // unsaved patient and blocks checkout.
                if (SysConfig.IsMedicalRecord)
                {
                    if(String.IsNullOrEmpty(this.patientInfoView1.PatientID) || this.patientInfoView1.PatientID == "0")
                    {
                        MessageBox.Show("未录入患者信息，或患者信息未保存，结算失败。", "失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                if (this.tabPatient.Contains(this.tbpFees))
                {
                    // A new fee ID is drawn only when the fees tab is present; otherwise lblFeesID
                    // keeps its current text, and every later record uses that text as its FeesID.
                    this.lblFeesID.Text = GetItemFeesNewID();
                }
                // The button stays disabled from here on; every early return below and the catch
                // turn it back on, so any new exit path must do the same or the button stays
                // locked.
                this.btnPaying.Enabled = false;

                // Only cash opens a dialog, showing the sum to two decimals, and cancelling it
                // aborts. "诊疗卡" and any other pay way go on with no dialog.
                switch (this.cboPayWay.Text)
                {
                    case "现金":
                        using (PayCash payCash = new PayCash(sum.ToString("0.00"), false))
                        {
                            if (payCash.ShowDialog() != DialogResult.OK)
                            {
                                this.btnPaying.Enabled = true;
                                return;
                            }
                        }
                        break;

                    case "诊疗卡":
                        break;
                }

                // The Bind code of the selected pay way is stamped on every fee, retail and
                // pay-way record written below.
                Bind pEntity = this.cboPayWay.SelectedValue as Bind;
                string payWayCode = pEntity.Code;

                DateTime dtreg = DateTime.Now;
                // A VisitDate longer than 8 characters is parsed as the registration date; shorter
                // or empty values leave the current time.
                if(UserLogin.CurrentPatient.VisitDate.Length > 8)
                {
                    dtreg = DateTime.Parse(UserLogin.CurrentPatient.VisitDate);
                }

                DataTable unPayedPrescription = this.prescriptionInfoBLL.UnPayedPrescription(UserLogin.CurrentPatient.PaientID, dtreg, false);
                List<Prescription> prescriptionList = new List<Prescription>();
                List<ChinesePrescription> prescriptionChsList = new List<ChinesePrescription>();
                // Each unpaid row is loaded as a full object: IDs containing "X" or "M" (e.g.
                // "M12") become Western prescriptions, and all others become Chinese
                // prescriptions.
                foreach (DataRow dr in unPayedPrescription.Rows)
                {
                    string code = dr["ID"].ToString();
                    if (code.IndexOf("X") >= 0 || code.IndexOf("M") >= 0)
                    {
                        Prescription tmp = this.prescriptionInfoBLL.GetPrescription(code);
                        prescriptionList.Add(tmp);

                    }
                    else
                    {
                        prescriptionChsList.Add(this.prescriptionInfoBLL.GetChinesePrescription(code));
                    }
                }

                step = "01";
                
                // itemFees and retailFeesList are always created but only filled for a HisPerson
                // login type; otherwise they stay empty, so the early-return branch below prints
                // no ticket.
                ItemFees itemFees = new ItemFees();
                List<RetailFees> retailFeesList = new List<RetailFees>();
                //只有HIS项目数据才进行插入以及删除（2016-12-20 09:23）
                if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
                {
                    //出诊挂号的收费模式
                    itemFees.ID = this.lblFeesID.Text;
                    itemFees.PayDate = DateTime.Now.Date;
                    itemFees.PatientName = UserLogin.CurrentPatient.PatientName;
                    itemFees.Pay = float.Parse(this.nebSum.Text);
                    itemFees.PayWay = payWayCode;
                    itemFees.Worker = UserLogin.MdcUserName;
                    itemFees.PatientID = UserLogin.CurrentPatient.PaientID;

                    // Each grid row becomes retail lines. A code without "M" gives one line from
                    // the row's own cells. A code with "M" is expanded into one line per fee item
                    // of the matching unpaid prescription.
                    foreach (DataGridViewRow row in this.dgvInfos.Rows)
                    {
                        if (row.Cells["Code"].Value.ToString().IndexOf("M") < 0)
                        {
                            RetailFees retailFees = new RetailFees();
                            retailFees.FeesID = this.lblFeesID.Text;
                            retailFees.ItemID = row.Cells["Code"].Value.ToString();
                            retailFees.Count = Convert.ToInt32(row.Cells["Count"].Value);
                            retailFees.Discount = Convert.ToInt32(row.Cells["Discount"].Value);
                            retailFees.PayDate = DateTime.Now;
                            retailFees.Price = Convert.ToSingle(row.Cells["Price"].Value);
                            retailFees.PayWayCode = payWayCode;
                            // Codes containing "R" are built but not added, so they get no retail
                            // record.
                            if(retailFees.ItemID.IndexOf("R") < 0)
                            {
                                retailFeesList.Add(retailFees);
                            }
                        }
                        else
                        {
                            // Matches the grid code exactly against the prescriptions loaded from
                            // the unpaid table above.
                            Prescription pres = prescriptionList.Find(P => P.PrescriptionID == row.Cells["Code"].Value.ToString());
                            foreach (FeesItem fees in pres.FeesItemList)
                            {
                                RetailFees retailFees = new RetailFees();
                                retailFees.FeesID = this.lblFeesID.Text;
                                retailFees.ItemID = fees.ItemID;
                                retailFees.Count = fees.Count;
                                retailFees.Discount = Convert.ToInt32(fees.Discount);
                                retailFees.PayDate = DateTime.Now;
                                retailFees.Price = fees.Price;
                                retailFees.PayWayCode = payWayCode;
                                retailFeesList.Add(retailFees);

                            }
                        }
                    }
                }

                step = "02";

                string cboItemText = this.cboPayWay.Text;
                // The ticket is kept as lastFeesTicket and the pre-ticket print button is enabled,
                // so it can be reprinted even if a later step aborts.
                FeesTicket feesTicket = this.ToUIFeesTicket(prescriptionList, prescriptionChsList, cboItemText, payWayCode);
                this.lastFeesTicket = feesTicket;
                this.btnPrintPreTicket.Enabled = true;

                // Third-party payment needs a read card and calls the pay DLL keyed by the pay-way
                // text, passing the ticket as XML.
                if (YB_Tool.IsAllowThirdPay(cboItemText))
                {
                    if (String.IsNullOrEmpty(this.medicareCardInfo.CardID))
                    {
                        MessageBox.Show("请读取医保卡信息后再操作。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        YB_Tool.YBCardTabInfoClear();
                        this.medicareCardInfo = new MedicareCardInfo();
                        this.btnPaying.Enabled = true;
                        return;
                    }

                    ResponsePay payResponse = YB_Tool.PayDllList[cboItemText].Paying(feesTicket.ToXml());
                    // State above 0 clears the card data and asks for the card to be read again.
                    // State below 0 just aborts. Only 0 continues.
                    if(payResponse.State > 0)
                    {
                        MessageBox.Show("请读取医保卡信息后再操作。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        YB_Tool.YBCardTabInfoClear();
                        this.medicareCardInfo = new MedicareCardInfo();
                        this.btnPaying.Enabled = true;
                        return;
                    }
                    else if (payResponse.State < 0)
                    {
                        this.btnPaying.Enabled = true;
                        return;
                    }

                    feesTicket.CardAccountID = payResponse.CardInfo.CardID;
                    feesTicket.PatientSex = payResponse.CardInfo.Sex;
                    feesTicket.PatientAge = payResponse.CardInfo.Age;
                    feesTicket.CardAccountBeforeCash = payResponse.CardInfo.CardAccountBefore;
                    feesTicket.CardAccountCash = payResponse.CardInfo.CardAccount;
                    feesTicket.CardCashPayItems = payResponse.CardInfo.CardCashPayItems;
                    feesTicket.CardOutCashPay = new Dictionary<string, string>();
                    // Each cash item is split on '|', and its first field is mapped to its third,
                    // e.g. "A|x|12.50" gives CardOutCashPay["A"] = "12.50".
                    foreach(string item in payResponse.CardInfo.CardCashPayItems)
                    {
                        string[] tempSum = item.Split('|');
                        feesTicket.CardOutCashPay.Add(tempSum[0], tempSum[2]);
                    }

                    // RealPay is taken from TotalSum at this point, before any over-limit
                    // adjustment below.
                    feesTicket.RealPay = feesTicket.TotalSum.ToString("0.00");

                    feesTicket.CardPayItems = new Dictionary<string, string>();
                    // Each card pay item is split on ':' into key and value, e.g. "fund:30.00"
                    // gives CardPayItems["fund"] = "30.00".
                    foreach (string item in payResponse.CardInfo.CardPayItems)
                    {
                        string[] tempSum = item.Split(':');
                        feesTicket.CardPayItems.Add(tempSum[0], tempSum[1]);
                    }
                    // This KeyData is later copied onto every retail record and pay-way save,
                    // tying them to this payment reply.
                    feesTicket.Response_KeyData = payResponse.KeyData;

                    // The ticket is adjusted first, because the three overloads read its adjusted
                    // prices. The shown sum and itemFees.Pay follow the new TotalSum.
                    if (payResponse.CardInfo.IsOverHead)
                    {
                        feesTicket.SetOverHeadFeesTicket(payResponse.CardInfo.OverHeadDataGridView, payResponse.CardInfo.OverHeadSum);

                        this.nebSum.Text = feesTicket.TotalSum.ToString("0.00");
                        itemFees.Pay = Convert.ToSingle(feesTicket.TotalSum);
                        SetOverHeadFeesTicket(retailFeesList, feesTicket);
                        SetOverHeadFeesTicket(prescriptionChsList, feesTicket);
                        SetOverHeadFeesTicket(prescriptionList, feesTicket);

                    }

                    step = "03";
                    // Card data is reset after a successful call, so the next checkout must read a
                    // card again.
                    this.medicareCardInfo = new MedicareCardInfo();
                    YB_Tool.YBCardTabInfoClear();
                }
                else
                {
                    // Other non-cash pay ways only ask for confirmation. The wording changes when
                    // the pay DLL is in test mode or IPay.IsYBPay is false, and Cancel aborts with
                    // nothing stored.
                    if (this.cboPayWay.Text != "现金")
                    {
                        string strMessage = string.Format("是否确定［{0}］结帐 ￥{1} ？", this.cboPayWay.Text, this.nebSum.Text);
                        if (YB_Tool.PayDllList.ContainsKey(this.cboPayWay.Text))
                        {
                            if (YB_Tool.PayDllList[this.cboPayWay.Text].IsTestYB == true || IPay.IsYBPay == false)
                            {
                                strMessage = string.Format("医保结算尚未开通，是否确定［{0}］记帐 ￥{1} ？", this.cboPayWay.Text, this.nebSum.Text);
                            }
                        }

                        if (MessageBox.Show(strMessage, "提示", 
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            this.btnPaying.Enabled = true;
                            return;
                        }
                    }
                }

                step = "04";
                //只有HIS项目数据才进行插入以及删除（2016-12-20 09:23）
                if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
                {
                    // The header goes in before its lines. Each retail line gets the reply
                    // KeyData, then the guide record and the pay-way total are written under the
                    // same fee ID.
                    this.itemFeesBLL.Insert(itemFees);
                    foreach(RetailFees rf in retailFeesList)
                    {
                        rf.KeyData = feesTicket.Response_KeyData;
                        retailFeesBLL.Insert(rf);
                    }

                    this.consumptionBLL.InsertGuideRecord(this.lblFeesID.Text, UserLogin.MdcUserID);
                    itemPayWayRetailBLL.Insert(
                        this.lblFeesID.Text, Convert.ToDecimal(itemFees.Pay), payWayCode, UserLogin.MdcUserName);
                }

                //如果是会员卡则插入会员消费记录
                if(!String.IsNullOrEmpty(UserLogin.CurrentPatient.MemberCardID))
                {
                    // Member consumption is recorded with the sum read at the start, not the
                    // over-limit total.
                    mainFCD.InsertMemberConsumption(
                        UserLogin.CurrentPatient.MemberCardID, this.patientInfoView1.PersonID, 0, this.lblFeesID.Text, sum);
                }


                // With no unpaid prescriptions the checkout only covers retail items. A ticket
                // prints only if retail lines exist and printing is checked. The method then
                // returns, skipping prescription payment and the patient state update.
                if (unPayedPrescription.Rows.Count <= 0)
                {
                    if (retailFeesList.Count > 0)
                    {
                        if (this.chkIsPrintTicket.Checked)
                        {
                            this.PrintTicket(feesTicket);
                        }
                    }

                    this.ClearFees();
                    this.btnPaying.Enabled = true;
                    return;
                }


                //回写会诊单医生与诊疗科目信息
                if (this.cboDoctor.Visible)
                {
                    // The selected doctor and subject are written back for the patient; medical
                    // record IDs containing "B" also get them written to the record.
                    HP_OutPatientsFeesBLL tempBLL = new HP_OutPatientsFeesBLL();
                    tempBLL.SetDoctorPrescriptionInfo(this.cboDoctor.Text, UserLogin.DoctorSubjectStudio, feesTicket.PatientID);
                    if(UserLogin.CurrentPatient.MedicalRecordID.IndexOf("B") > -1)
                    {
                        tempBLL.SetDoctorMedicalRecords(feesTicket.PatientID, UserLogin.CurrentPatient.MedicalRecordID, 
                                                        this.cboDoctor.Text, UserLogin.DoctorSubjectStudio);
                    }
                }

                //挂号记录会有处方
                foreach(ChinesePrescription cp in prescriptionChsList)
                {
                    // Each Chinese prescription is stored as one retail line: count 1, discount
                    // 100, price parsed from Formal, which an over-limit reply may have rewritten.
                    RetailFees retailFees = new RetailFees();
                    retailFees.FeesID = this.lblFeesID.Text;
                    retailFees.ItemID = cp.PrescriptionID;
                    retailFees.Count = 1;
                    retailFees.Discount = 100;
                    retailFees.PayDate = DateTime.Now.Date;
                    retailFees.Price = float.Parse(cp.Formal);
                    retailFees.PayWayCode = payWayCode;
                    retailFees.KeyData = feesTicket.Response_KeyData;
                    //只有HIS项目数据才进行插入以及删除（2016-12-20 09:23）
                    if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
                    {
                        this.retailFeesBLL.Insert(retailFees);
                    }

                    // Per prescription: the retail line is inserted (HisPerson only), then Pay,
                    // the pay-way save with KeyData, and finally the prescription is marked paid.
                    this.Pay(cp);
                    this.mainFCD.SaveConsmPayWay(cp.PrescriptionID, cp.Formal, payWayCode, feesTicket.Response_KeyData);
                    this.prescriptionInfoBLL.PayedPrescription(retailFees.ItemID);
                }

                foreach(Prescription p in prescriptionList)
                {
                    // Western prescriptions follow the same one-line-per-prescription pattern as
                    // the Chinese loop above.
                    RetailFees retailFees = new RetailFees();
                    retailFees.FeesID = this.lblFeesID.Text;
                    retailFees.ItemID = p.PrescriptionID;
                    retailFees.Count = 1;
                    retailFees.Discount = 100;
                    retailFees.PayDate = DateTime.Now.Date;
                    retailFees.Price = float.Parse(p.Formal);
                    retailFees.PayWayCode = payWayCode;
                    retailFees.KeyData = feesTicket.Response_KeyData;
                    //只有HIS项目数据才进行插入以及删除（2016-12-20 09:23）
                    if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
                    {
                        this.retailFeesBLL.Insert(retailFees);
                    }

                    this.Pay(p);
                    this.mainFCD.SaveConsmPayWay(p.PrescriptionID, p.Formal, payWayCode, feesTicket.Response_KeyData);
                    this.prescriptionInfoBLL.PayedPrescription(retailFees.ItemID);
                }

                step = "05";
                GPatientInfoBLL bll = new GPatientInfoBLL();
                // The patient state is updated only after every prescription has been marked paid.
                bll.UpdateState(patientInfoView1.PatientID, 13);

                //最后打印为了防止结算中，小票打印出问题
                if (this.chkIsPrintTicket.Checked)
                {
                    // Printing comes after all records are stored. PrintTicket catches its own
                    // errors, so a printer failure cannot stop checkout or reach the catch below.
                    this.PrintTicket(feesTicket);
                }


                step = "06";

                // Clears the fee grid and returns all three prescription views to view mode for
                // the next patient.
                this.ClearFees();
                this.mdcPrescriptionView.ModeViewMdc();
                this.mdcChsPrescriptionView1.ModeViewMdcChs();
                this.itemPrescriptionView1.ModeViewMdc();
                this.btnPaying.Enabled = true;
            }
            catch (Exception ex)
            {
                // Records already written before the failing step are not undone here; the step
                // code in the title shows how far checkout got.
                MessageBox.Show("PayedAll:" + ex.Message, "异常" + step, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.btnPaying.Enabled = true;
            }
        }

        /// <summary>
        /// 设置超出部分费用到零售表
        /// </summary>
        private void SetOverHeadFeesTicket(List<RetailFees> retailFeesList, FeesTicket ticket)
        {
            // Only for HisPerson. Each retail line is matched by ItemID to a ticket fee item,
            // takes that item's discount and price, and the new price is updated by fee ID and
            // item ID.
            if(UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
            {
                foreach (RetailFees curRetailFees in retailFeesList)
                {
                    FeesItem curFees = ticket.FeesItemList.Where(f => f.ItemID == curRetailFees.ItemID).FirstOrDefault();
                    curRetailFees.Discount = Convert.ToInt32(curFees.Discount);
                    curRetailFees.Price = curFees.Price;
                    retailFeesBLL.Update(curRetailFees.FeesID, curRetailFees.ItemID, curRetailFees.Price);
                }
            }
        }

        /// <summary>
        /// 设置超出部分费用到处方表
        /// </summary>
        private void SetOverHeadFeesTicket(List<Prescription> prescriptionList, FeesTicket ticket)
        {
            // For each prescription, Formal becomes the sum of the ticket medicines with that
            // prescription ID, e.g. 12.5 + 7.25 gives "19.75". It is saved and shown in the open
            // view if that view holds the same ID.
            foreach (Prescription curPrescription in prescriptionList)
            {
                IEnumerable<BRIMETEC.Model.Medicine> mdcList = ticket.MedicineFees.MedicineList.Where(P => P.PrescriptionID == curPrescription.PrescriptionID);
                curPrescription.Formal = mdcList.Sum(P => P.SUM).ToString("0.00");
                this.prescriptionInfoBLL.Update(curPrescription.PrescriptionID, curPrescription.Formal);

                if(this.mdcPrescriptionView.lblID.Text == curPrescription.PrescriptionID)
                {
                    this.mdcPrescriptionView.txtSum.Text = curPrescription.Formal;
                }

                // Each medicine line takes the adjusted ticket price as OutPrice, matched by
                // medicine ID within this prescription, and is saved.
                foreach(Model.Medicine curMdc in curPrescription.MedicineDetail)
                {
                    BRIMETEC.Model.Medicine mdc = mdcList.Where(m => m.ID == curMdc.ID).FirstOrDefault();
                    curMdc.OutPrice = mdc.Price;
                    this.prescriptionMedicineBLL.Update(curPrescription.PrescriptionID, curMdc.ID, curMdc.OutPrice);
                }
            }
        }

        /// <summary>
        /// 设置超出部分费用到处方表
        /// </summary>
        private void SetOverHeadFeesTicket(List<ChinesePrescription> prescriptionList, FeesTicket ticket)
        {
            // Same steps as the Western overload, using the Chinese medicine list, the Chinese
            // view and ChineseMedicineDetail.
            foreach (ChinesePrescription curPrescription in prescriptionList)
            {
                IEnumerable<BRIMETEC.Model.ChineseMedicine> mdcList = ticket.ChineseMedicineFees.MedicineList.Where(P => P.PrescriptionID == curPrescription.PrescriptionID);
                curPrescription.Formal = mdcList.Sum(P => P.SUM).ToString("0.00");
                this.prescriptionInfoBLL.Update(curPrescription.PrescriptionID, curPrescription.Formal);

                if (this.mdcChsPrescriptionView1.lblChsID.Text == curPrescription.PrescriptionID)
                {
                    this.mdcChsPrescriptionView1.txtChsSum.Text = curPrescription.Formal;
                }

                foreach (Model.ChineseMedicine curMdc in curPrescription.ChineseMedicineDetail)
                {
                    BRIMETEC.Model.ChineseMedicine mdc = mdcList.Where(m => m.ID == curMdc.ID).FirstOrDefault();
                    curMdc.OutPrice = mdc.Price;
                    prescriptionMedicineBLL.Update(curPrescription.PrescriptionID, curMdc.ID, curMdc.OutPrice);
                }
            }
        }

        /// <summary>
        /// 查找收费项目关联
        /// </summary>
        private void FindFeesItemRelation(string feesCode)
        {
            // Relations are skipped for HisPerson below 2.5 and HisComputers below 2.6. For
            // example, 2.5 with HisComputers returns, while 2.5 with HisPerson continues.
            if ((BRIMETEC_DB.DBVersion < 2.5F && BRIMETEC_DB.strVerType == "HisPerson") || 
                (BRIMETEC_DB.DBVersion < 2.6F && BRIMETEC_DB.strVerType == "HisComputers"))
            {
                return;
            }

            // Type 0 relations are passed to FindMPCode one by one. Type 1 relations are added as
            // rows to the Western prescription view.
            DataTable dt = this.feesItemRelationBLL.GetFeesItemRelation(feesCode, 0);
            foreach (DataRow dr in dt.Rows)
            {
                string relationID = dr["IDCode"].ToString();
                FindMPCode(relationID);
            }

            dt = this.feesItemRelationBLL.GetFeesItemRelation(feesCode, 1);
            foreach (DataRow dr in dt.Rows)
            {
                string relationID = dr["IDCode"].ToString();
                mdcPrescriptionView.AddRowData(relationID);
            }
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        private void PrintTicket(FeesTicket feesTicket, bool isShow = false)
        {
            // Any error, including template load or printer failure, is shown here and not
            // rethrown to the caller.
            try
            {
                using (Report rpt = new Report())
                {
                // Sets the FastReport UI style globally on each call, before the report is built.
                FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2010Silver;
                // The template reads the single ticket through a data source registered under the
                // name "FeesTicket".
                List<FeesTicket> tickets = new List<FeesTicket>();
                tickets.Add(feesTicket);
                rpt.RegisterData(tickets, "FeesTicket");

                // The template path is SetupPath + "TemplateReport\" + TicketStyle. A missing file
                // shows a message and prints nothing.
                string fileName = BRIMETEC_DB.SetupPath + "TemplateReport\\" + BRIMETEC_POSConfig.TicketStyle;
                if (!File.Exists(fileName))
                {
                    MessageBox.Show("未找到小票模板文件，请在[门诊收费]的[参数设置]中设置。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                rpt.Load(fileName);
                rpt.SetParameterValue("Organ", SysConfig.Organ);
                // The print dialog is suppressed. The printer is overridden unless the setting is
                // "默认打印机", which keeps the system default.
                rpt.PrintSettings.ShowDialog = false;
                if (BRIMETEC_POSConfig.TicketPrinter != "默认打印机")
                {
                    rpt.PrintSettings.Printer = BRIMETEC_POSConfig.TicketPrinter;
                }
                // isShow previews the report instead of printing it; checkout always calls this
                // without it, so it prints directly.
                if (isShow)
                {
                    rpt.Show();
                }
                else
                {
                    rpt.Print();
                }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("PrintTicket:" + ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
