/*
 * Records payments for a prescription, builds and orders the columns of three patient grids, loads
 * a member card into the form, and switches the prescription views between viewing and editing.
 * The two PayFeesEnd_GBHMS overloads write, in order, a fee header, optional per-item retail rows,
 * a guide record and a pay-way record, all keyed by the fee number shown in lblFeesID. MemberShow
 * reads a card, looks up the matching patient, replaces UserLogin.CurrentPatient and then opens
 * the medical-record tab or a prescription view depending on SysConfig flags. Each grid-init
 * method adds columns by name and then calls a sort method that looks those names up, so a sort
 * method only works after its init has run.
 */
using System;
using System.Data;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;
using System.Drawing.Text;
using System.Windows.Forms;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.Net.Unit;

namespace NormeTra.RHPS
{
    public partial class frmMain : Form
    {
        #region 缴费
        /// <summary>
        /// Saves the payment for a Western prescription and returns the fee number, which is taken
        /// from the lblFeesID label text rather than generated here. Both prescrip.Formal and
        /// nebSum.Text must parse as numbers, because float.Parse throws on empty or non-numeric
        /// text before anything is inserted.
        /// </summary>
        private string PayFeesEnd_GBHMS(Prescription prescrip, string payWayCode)
        {
            ItemFees Fees = new ItemFees();
            Fees.ID = lblFeesID.Text;
            Fees.PatientName = prescrip.Name;
            // Total paid is the prescription's Formal amount plus the sum box, e.g. Formal "10"
            // and nebSum "25.5" give 35.5.
            Fees.Pay = float.Parse(prescrip.Formal) + float.Parse(nebSum.Text);
            // Only the date part is kept, and the retail rows below copy this same value so all
            // records of one payment share one date.
            Fees.PayDate = System.DateTime.Now.Date;
            Fees.PayWay = payWayCode;
            Fees.Worker = UserLogin.MdcUserName;
            itemFeesBLL.Insert(Fees);

            RetailFees retailFees;
            //诊查费
            if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
            {
                // Runs only when the login database type contains "HisPerson". The first retail
                // row is the examination fee: the prescription ID as item, count 1, discount 100
                // and the Formal amount as price.
                retailFees = new RetailFees();
                retailFees.FeesID = Fees.ID;
                retailFees.ItemID = prescrip.PrescriptionID;
                retailFees.Count = 1;
                retailFees.Discount = 100;
                retailFees.PayDate = Fees.PayDate;
                retailFees.Price = float.Parse(prescrip.Formal);
                retailFees.PayWayCode = payWayCode;
                retailFeesBLL.Insert(retailFees);

                // Each row of dgvInfos becomes one retail row, so the grid needs cells named Code,
                // Count, Discount and Price. Convert.ToInt32 and Convert.ToSingle turn a null cell
                // value into 0.
                foreach (DataGridViewRow dr in dgvInfos.Rows)
                {
                    retailFees = new RetailFees();
                    retailFees.FeesID = Fees.ID;
                    retailFees.ItemID = dr.Cells["Code"].Value.ToString();
                    retailFees.Count = Convert.ToInt32(dr.Cells["Count"].Value);
                    retailFees.Discount = Convert.ToInt32(dr.Cells["Discount"].Value);
                    retailFees.PayDate = Fees.PayDate;
                    retailFees.Price = Convert.ToSingle(dr.Cells["Price"].Value);
                    retailFees.PayWayCode = payWayCode;
                    retailFeesBLL.Insert(retailFees);
                }
            }

            // Written whatever the database type, keyed by the fee number and the logged-in
            // doctor's ID.
            consumptionBLL.InsertGuideRecord(Fees.ID, UserLogin.MdcUserID);

            // The amount is the float total converted to decimal, so it carries the float's
            // rounding; the fee number is read from the label again and matches Fees.ID.
            itemPayWayRetailBLL.Insert(lblFeesID.Text, Convert.ToDecimal(Fees.Pay), payWayCode, UserLogin.MdcUserName);
            return Fees.ID;
        }

        /// <summary>
        /// Same steps as the Western overload but for a Chinese prescription; the two bodies are
        /// identical, so any change to one must be copied to the other.
        /// </summary>
        private string PayFeesEnd_GBHMS(ChinesePrescription prescrip, string payWayCode)
        {
            ItemFees Fees = new ItemFees();
            Fees.ID = lblFeesID.Text;
            Fees.PatientName = prescrip.Name;
            Fees.Pay = float.Parse(prescrip.Formal) + float.Parse(nebSum.Text);
            Fees.PayDate = System.DateTime.Now.Date;
            Fees.PayWay = payWayCode;
            Fees.Worker = UserLogin.MdcUserName;
            itemFeesBLL.Insert(Fees);

            RetailFees retailFees;
            //诊查费
            if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
            {
                retailFees = new RetailFees();
                retailFees.FeesID = Fees.ID;
                retailFees.ItemID = prescrip.PrescriptionID;
                retailFees.Count = 1;
                retailFees.Discount = 100;
                retailFees.PayDate = Fees.PayDate;
                retailFees.Price = float.Parse(prescrip.Formal);
                retailFees.PayWayCode = payWayCode;
                retailFeesBLL.Insert(retailFees);

                foreach (DataGridViewRow dr in dgvInfos.Rows)
                {
                    retailFees = new RetailFees();
                    retailFees.FeesID = Fees.ID;
                    retailFees.ItemID = dr.Cells["Code"].Value.ToString();
                    retailFees.Count = Convert.ToInt32(dr.Cells["Count"].Value);
                    retailFees.Discount = Convert.ToInt32(dr.Cells["Discount"].Value);
                    retailFees.PayDate = Fees.PayDate;
                    retailFees.Price = Convert.ToSingle(dr.Cells["Price"].Value);
                    retailFees.PayWayCode = payWayCode;
                    retailFeesBLL.Insert(retailFees);
                }
            }

            consumptionBLL.InsertGuideRecord(Fees.ID, UserLogin.MdcUserID);

            itemPayWayRetailBLL.Insert(lblFeesID.Text, Convert.ToDecimal(Fees.Pay), payWayCode, UserLogin.MdcUserName);
            return Fees.ID;
        }
        #endregion

        #region 处方      
        /// <summary>
        /// Builds the columns of the delay grid, binding PatientID, Name, Sex and Age by
        /// DataPropertyName and adding an unbound link column named Get. The column names matter
        /// because ColumnGridDataDelaySort looks each one up by name.
        /// </summary>
        private void InitGridDataDelay()
        {
            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();//创建表示 TextBox 控件的列
            // Columns size to their content, except Name, whose own Fill mode below makes it take
            // the leftover width.
            dgvDelay.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            column1.HeaderText = "患者编号";
            column1.DataPropertyName = "PatientID";
            column1.Name = "PatientID";
            dgvDelay.Columns.Add(column1);

            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            column2.HeaderText = "姓名";//设置此列成员的中显示的文本
            column2.DataPropertyName = "Name";
            column2.Name = "Name";
            column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvDelay.Columns.Add(column2);

            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            column3.HeaderText = "性别";
            column3.DataPropertyName = "Sex";
            column3.Name = "Sex";
            dgvDelay.Columns.Add(column3);

            DataGridViewTextBoxColumn column4 = new DataGridViewTextBoxColumn();
            column4.HeaderText = "年龄";
            column4.DataPropertyName = "Age";
            column4.Name = "Age";
            dgvDelay.Columns.Add(column4);

            DataGridViewLinkColumn linkGet = new DataGridViewLinkColumn();
            linkGet.Name = "Get";
            linkGet.HeaderText = " ";
            dgvDelay.Columns.Add(linkGet);
            // Set after the column is added; the column object is the same, so the order of these
            // two lines does not matter.
            linkGet.Text = "取单";

            ColumnGridDataDelaySort();
        }

        private void ColumnGridDataDelaySort()
        {
            // Display order becomes Get, Name, Sex, Age. PatientID is hidden but stays in each
            // row's cells, so the patient number can still be read from a row.
            dgvDelay.RowHeadersWidth = 25;
            dgvDelay.Columns["Get"].DisplayIndex = 0;
            dgvDelay.Columns["Name"].DisplayIndex = 1;
            dgvDelay.Columns["Sex"].DisplayIndex = 2;
            dgvDelay.Columns["Age"].DisplayIndex = 3;
            dgvDelay.Columns["Name"].Width = 80;
            dgvDelay.Columns["Sex"].Width = 55;
            dgvDelay.Columns["Age"].Width = 55;
            dgvDelay.Columns["Get"].Width = 40;
            dgvDelay.Columns["PatientID"].Visible = false;
        }

        /// <summary>
        /// Blanks only the five member text boxes; UserLogin.CurrentPatient is left as it is.
        /// </summary>
        private void ClearMemberInfo()
        {
            txtMemberCardID.Text = "";
            txtMemberCardName.Text = "";
            txtMemberCardSex.Text = "";
            txtMemberDiscount.Text = "";
            txtCach.Text = "";
        }

        /// <summary>
        /// Looks up a member card and, if one is found, fills the member fields, sets the current
        /// patient and opens the matching view. If the card lookup returns no rows, nothing on the
        /// form changes.
        /// </summary>
        private void MemberShow(string item)//根据会员ID显示会员信息
        {
            // Only the first returned row is used when several match.
            DataTable dt = mainFCD.GetMemberCardInfo(item);
            if (dt.Rows.Count > 0)
            {
                YB_Tool.YBCardTabInfoClear();
                DataRow dr = dt.Rows[0];
                string identityCard = dr["IdentityCard"].ToString();
                string name = dr["Name"].ToString();
                DataTable dtPatientInfo = patientInfoBLL.GetPatientInfo(identityCard, name);
                // A card with no matching patient, looked up by identity card and name, triggers
                // the new-patient toolbar handler with null sender and arguments, before the
                // member fields are filled.
                if (dtPatientInfo.Rows.Count == 0) tsbNew_Click(null, null);
                txtMemberCardID.Text = dr["ID"].ToString();
                txtMemberCardName.Text = name;
                txtMemberCardSex.Text = dr["Sex"].ToString();
                txtMemberDiscount.Text = dr["Discount"].ToString();
                txtCach.Text = dr["Cash"].ToString();
                // The current patient is replaced by a fresh object after IsPayed, so values from
                // any earlier patient are dropped.
                IsPayed();
                UserLogin.CurrentPatient = new PaientPass();
                // The patient is known, so the patient ID and last visit date come from the first
                // patient row.
                if (dtPatientInfo.Rows.Count > 0)
                {
                    UserLogin.CurrentPatient.PaientID = dtPatientInfo.Rows[0]["ID"].ToString();
                    UserLogin.CurrentPatient.VisitDate = dtPatientInfo.Rows[0]["LoginDate"].ToString();
                    UserLogin.CurrentPatient.PatientName = name;

                    // Called only after the patient ID, visit date and name have been set on
                    // CurrentPatient.
                    this.UnPayedPrescriptionShow();
                    this.ShowDataHC_FeesRow();

                    if (SysConfig.IsMedicalRecord)
                    {
                        medicalRecordsEdit1.State = ModeState.View;
                        patientInfoView1.Open();
                        tbcPrescription.SelectedTab = tbpPatientInfo;
                        // The medical-records tab is inserted at position 1 only when it is
                        // missing, so repeated calls do not add it twice.
                        if (!tbcPrescription.TabPages.Contains(tbpMedicalRecords))
                        {
                            tbcPrescription.TabPages.Insert(1, tbpMedicalRecords);
                            spcMedicalRecords.Panel2.RightToLeft = RightToLeft.No;
                        }
                        if (!string.IsNullOrEmpty(SysConfig.MoubleMR))
                        {
                            patientInfoView1.cboMoubleMR.Text = SysConfig.MoubleMR;
                        }
                    }
                    else
                    {
                        if (SysConfig.IsMdc)
                        {
                            // If the Western view reports open prescriptions (a count above 0),
                            // its tab is selected and the method returns early. That skips the
                            // Chinese view and the final MemberCardID line, so the card ID is set
                            // here instead. Otherwise an empty prescription is opened.
                            if (mdcPrescriptionView.PageOpen() > 0)
                            {
                                tbcPrescription.SelectedTab = tbpMdcPrescription;
                                UserLogin.CurrentPatient.MemberCardID = dr["ID"].ToString();
                                return;
                            }
                            mdcPrescriptionView.OpenPrescription("");
                        }
                        // Unlike the unknown-patient branch below, the Chinese view is checked
                        // here without testing SysConfig.IsMdcChs.
                        if (mdcChsPrescriptionView1.pagePrescription2.Open() > 0)
                        {
                            tbcPrescription.SelectedTab = tbpMdcChsPrescription;
                        }
                        else
                        {
                            mdcChsPrescriptionView1.OpenPrescriptionChs("");
                        }
                    }
                }
                else
                {
                    // Unknown patient: the raw card table is passed to the views, which fill
                    // themselves from it.
                    if (SysConfig.IsMedicalRecord)
                    {
                        patientInfoView1.Open();
                        patientInfoView1.ShowMember(dt);
                        tbcPrescription.SelectedTab = tbpPatientInfo;
                        if (!tbcPrescription.TabPages.Contains(tbpMedicalRecords))
                        {
                            tbcPrescription.TabPages.Insert(1, tbpMedicalRecords);
                            spcMedicalRecords.Panel2.RightToLeft = RightToLeft.No;
                        }
                        if (!string.IsNullOrEmpty(SysConfig.MoubleMR))
                        {
                            patientInfoView1.cboMoubleMR.Text = SysConfig.MoubleMR;
                        }
                    }
                    else
                    {
                        if (SysConfig.IsMdc)
                        {
                            mdcPrescriptionView.ShowMemberPrescription(dt);
                        }
                        if (SysConfig.IsMdcChs)
                        {
                            mdcChsPrescriptionView1.ShowMemberPrescriptionChs(dt);
                        }
                    }
                }
                // Reached on every path that does not return early at the Western-view check.
                UserLogin.CurrentPatient.MemberCardID = dr["ID"].ToString();
            }
        }

        /// <summary>
        /// An id containing an uppercase "X" switches the Western view to view mode. Any other id,
        /// including an empty one, switches the Chinese view.
        /// </summary>
        private void ModeView(string id)
        {
            if (id.IndexOf("X") > -1)
            {
                mdcPrescriptionView.ModeViewMdc();
            }
            else
            {
                mdcChsPrescriptionView1.ModeViewMdcChs();
            }
        }

        /// <summary>
        /// Same routing by "X" as ModeView, but only a view currently in View state is switched, so
        /// one already editing is left alone.
        /// </summary>
        private void ModeEdit(string id)//界面类型编辑
        {
            if (id.IndexOf("X") > -1)
            {
                if (mdcPrescriptionView.MdcPrescriptionModeState == ModeState.View)
                {
                    mdcPrescriptionView.ModeEditMdc();
                }
            }
            else
            {
                if (mdcChsPrescriptionView1.MdcChsPrescriptionModeState == ModeState.View)
                {
                    mdcChsPrescriptionView1.ModeEditMdcChs();
                }
            }
        }
        #endregion

        #region 历史数据
        private void InitGridDataHistory()
        {
            // With auto-generation off, only the six columns added here appear even if the bound
            // source has more fields.
            dgvHistoryMdc.AutoGenerateColumns = false;
            dgvHistoryMdc.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();//创建表示 TextBox 控件的列
            column1.HeaderText = "处方编号";
            column1.DataPropertyName = "ID";
            column1.Name = "ID";
            dgvHistoryMdc.Columns.Add(column1);

            DataGridViewTextBoxColumn column5 = new DataGridViewTextBoxColumn();//创建表示 TextBox 控件的列
            column5.HeaderText = "患者编号";
            column5.DataPropertyName = "PatientID";
            column5.Name = "PatientID";
            dgvHistoryMdc.Columns.Add(column5);

            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            column2.HeaderText = "姓名";//设置此列成员的中显示的文本
            column2.DataPropertyName = "Name";
            column2.Name = "Name";
            dgvHistoryMdc.Columns.Add(column2);

            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            column3.HeaderText = "性别";
            column3.DataPropertyName = "Sex";
            column3.Name = "Sex";
            dgvHistoryMdc.Columns.Add(column3);

            DataGridViewTextBoxColumn column4 = new DataGridViewTextBoxColumn();
            column4.HeaderText = "年龄";
            column4.DataPropertyName = "Age";
            column4.Name = "Age";
            dgvHistoryMdc.Columns.Add(column4);

            DataGridViewTextBoxColumn column6 = new DataGridViewTextBoxColumn();
            column6.HeaderText = "最近就诊";
            column6.DataPropertyName = "LoginDate";
            column6.Name = "LoginDate";
            dgvHistoryMdc.Columns.Add(column6);

            // The default search range runs from one month before today to yesterday. AddMonths
            // keeps the day number but clamps it to the last day of a shorter month.
            dtpEnd.Value = System.DateTime.Now.Date.AddDays(-1);
            dtpStart.Value = System.DateTime.Now.Date.AddMonths(-1);

            ColumnGridDataHisSort();
        }

        private void ColumnGridDataHisSort()
        {
            // Display order becomes Name, Sex, Age, LoginDate, ID. Both ID and PatientID are
            // hidden but remain readable from each row's cells.
            dgvHistoryMdc.RowHeadersWidth = 25;
            dgvHistoryMdc.Columns["Name"].DisplayIndex = 0;
            dgvHistoryMdc.Columns["Sex"].DisplayIndex = 1;
            dgvHistoryMdc.Columns["Age"].DisplayIndex = 2;
            dgvHistoryMdc.Columns["LoginDate"].DisplayIndex = 3;
            dgvHistoryMdc.Columns["ID"].DisplayIndex = 4;
            dgvHistoryMdc.Columns["Sex"].Width = 35;
            dgvHistoryMdc.Columns["Age"].Width = 35;
            dgvHistoryMdc.Columns["PatientID"].Visible = false;
            dgvHistoryMdc.Columns["ID"].Visible = false;
        }
        #endregion

        #region 今日诊断信息处理
        private void InitGridData()
        {
            // Auto-generation is off here too, so only the columns added below are shown.
            dgvToday.AutoGenerateColumns = false;
            dgvToday.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();//创建表示 TextBox 控件的列
            column1.HeaderText = "处方编号";
            column1.DataPropertyName = "ID";
            column1.Name = "ID";
            dgvToday.Columns.Add(column1);

            DataGridViewTextBoxColumn column5 = new DataGridViewTextBoxColumn();//创建表示 TextBox 控件的列
            column5.HeaderText = "患者编号";
            column5.DataPropertyName = "PatientID";
            column5.Name = "PatientID";
            dgvToday.Columns.Add(column5);

            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            column2.HeaderText = "姓名";//设置此列成员的中显示的文本
            column2.DataPropertyName = "Name";
            column2.Name = "Name";
            dgvToday.Columns.Add(column2);

            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            column3.HeaderText = "性别";
            column3.DataPropertyName = "Sex";
            column3.Name = "Sex";
            dgvToday.Columns.Add(column3);

            DataGridViewTextBoxColumn column4 = new DataGridViewTextBoxColumn();
            column4.HeaderText = "年龄";
            column4.DataPropertyName = "Age";
            column4.Name = "Age";
            dgvToday.Columns.Add(column4);

            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            // The subject column takes its header from ROOT_SUJECT and starts hidden;
            // ColumnGridDataSort still gives it display slot 3.
            column.HeaderText = ROOT_SUJECT;
            column.DataPropertyName = "SubjectType";
            column.Name = "SubjectType";
            column.Visible = false;
            dgvToday.Columns.Add(column);

            ColumnGridDataSort();
        }

        private void ColumnGridDataSort()
        {
            // Display order becomes Name, Sex, Age, SubjectType, ID. ID and PatientID are hidden,
            // and Name's Fill mode overrides the grid-wide AllCells sizing so it takes the
            // leftover width.
            dgvToday.RowHeadersWidth = 25;
            dgvToday.Columns["Name"].DisplayIndex = 0;
            dgvToday.Columns["Sex"].DisplayIndex = 1;
            dgvToday.Columns["Age"].DisplayIndex = 2;
            dgvToday.Columns["SubjectType"].DisplayIndex = 3;
            dgvToday.Columns["ID"].DisplayIndex = 4;
            dgvToday.Columns["ID"].Width = 80;
            dgvToday.Columns["Name"].Width = 60;
            dgvToday.Columns["Sex"].Width = 35;
            dgvToday.Columns["Age"].Width = 35;
            dgvToday.Columns["Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvToday.Columns["PatientID"].Visible = false;
            dgvToday.Columns["ID"].Visible = false;
        }
        #endregion

        /// <summary>
        /// Passes the progress value to PercentComplete and shows the success message only when the
        /// value is above 100. A value of exactly 100 updates the progress without the message, so
        /// completion has to be reported as a number greater than 100.
        /// </summary>
        private void BackUp_Complete(int curPress)
        {
            PercentComplete(curPress);
            if (curPress > 100)
            {
                MessageBox.Show("件备份成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
