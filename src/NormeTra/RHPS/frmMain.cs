/*
 * Builds and wires the main prescription window and its medical-insurance hookup. Init runs once:
 * it loads SysConfig first and then uses it, together with the UserLogin state, to choose which
 * tabs, menus and toolbar controls appear. It creates the patient view in code, hooks up
 * child-view events, sets panel sizes and loads the trees and grids. When Config.IsConnectBRIMETEC
 * is set, it finishes with PayDllLoad and PayDllInit, which feed pay-way codes into each matching
 * IPay plug-in and merge its card tabs and menus into this form. LoginVissit turns a read
 * medical-insurance card into a stored patient plus medical record and returns the new patient ID.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using NormeTra.Net.Unit;
using NormeTra.MIRIVEX.Net;
using NormeTra.MIRIVEX.Talking;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.DBUtility;
using NormeTra.BRIMETEC.PayBase;
using Bind = NormeTra.RHPS.Facade.Bind;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 处方管理系统主窗体
    /// </summary>
    public partial class frmMain : Form
    {
        #region 窗体属性和方法
        #region 窗体初始化相关

        /// <summary>
        /// 窗体初始化代码
        /// </summary>
        private void Init()
        {
            // SysConfig must be loaded before anything else here, because nearly every later
            // visibility flag and view property reads from it.
            SysConfig.Load();
            UserLogin.SaveSate.ChinesePrescription = true;
            UserLogin.SaveSate.MedicalRecords = true;
            UserLogin.SaveSate.PatientInfo = true;
            UserLogin.SaveSate.Prescription = true;
            UserLogin.SaveSate.Injection = true;

            // The keyboard layout is switched to the user's configured input language before any
            // text box gets focus.
            InputLanguage.CurrentInputLanguage = Config.GetUserLanguage(SysConfig.InputLanguage);

            #region HisComputers版本
            // The HisComputers login type shows the Chinese-medicine code lookup controls and the
            // local/server choice. Other types hide them. rdoLocal is checked in both branches, so
            // the local source is always the starting choice.
            if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
            {
                mdcChsPrescriptionView1.lblMdcChsChsCodeMsg.Visible = true;
                this.mdcChsPrescriptionView1.txtMdcChsChsCode.Visible = true;
                this.mdcChsPrescriptionView1.cboMdcChsChsCode.Visible = true;
                rdoLocal.Checked = true;
                rdoLocal.Visible = true;
                rdoServer.Visible = true;
            }
            else
            {
                this.mdcChsPrescriptionView1.lblMdcChsChsCodeMsg.Visible = false;
                this.mdcChsPrescriptionView1.txtMdcChsChsCode.Visible = false;
                this.mdcChsPrescriptionView1.cboMdcChsChsCode.Visible = false;
                rdoLocal.Checked = true;
                rdoLocal.Visible = false;
                rdoServer.Visible = false;
            }
            #endregion
            btnClinicLog.Visible = SysConfig.IsMedicalRecord;
            // The patient view is created in code rather than by the designer, so it has to be
            // added to picPatientInfo, docked and have all its events attached here before
            // anything calls it.
            patientInfoView1 = new PatientInfoView();
            this.picPatientInfo.Controls.Add(this.patientInfoView1);
            this.patientInfoView1.Dock = DockStyle.Fill;
            this.patientInfoView1.SelectMedicalRecord += new PatientInfoView.SelectEventHandler(SelectMedicalRecord);
            this.patientInfoView1.ItemEnter += new PatientInfoView.EnterHander(PatientItemEnter);
            this.patientInfoView1.cboMoubleMR.SelectedIndexChanged += new EventHandler(cboMoubleMR_SelectedIndexChanged);
            this.patientInfoView1.MouseDown += new MouseEventHandler(Main_MouseDown);
            this.chsMdcFormulae1.SaveOver += new ChsMdcFormulae.SaveOverHandler(chsMdcFormulae1_SaveOver);
            patientInfoView1.PatientChange += new PatientInfoView.PatientChangeHandler(patientInfoView1_PatientChange);
            #region
            // Clear runs before InitLoad so the view starts empty and then loads its lookup data.
            patientInfoView1.Clear();
            patientInfoView1.InitLoad();

            this.medicalRecordsEdit1.Clear();
            this.medicalRecordsEdit1.InitLoad();
            this.medicalRecordsEdit1.ItemEnter += new MedicalRecordsEdit.EnterHander(MedicalRecordItemNode);
            // Each host panel takes its size from the child view it holds, so changes to a view's
            // layout flow through to the panel.
            this.picPatientInfo.Width = patientInfoView1.GetWidth();
            this.picPatientInfo.Height = patientInfoView1.GetHeight();
            this.picMedicalRecords.Width = medicalRecordsEdit1.GetWidth();
            this.picMedicalRecords.Height = medicalRecordsEdit1.GetHeight();
            this.picMdcChsPrescription.Width = mdcChsPrescriptionView1.GetWidth();
            this.picMdcChsPrescription.Height = mdcChsPrescriptionView1.GetHeight();
            this.picMdcPrescription.Width = mdcPrescriptionView.GetWidth();
            this.picMdcPrescription.Height = mdcPrescriptionView.GetHeight();
            this.picItemPrescription.Width = itemPrescriptionView1.GetWidth();
            this.picItemPrescription.Height = itemPrescriptionView1.GetHeight();

            #region 中药处方初始化
            // The three prescription views are initialized before their EffectDay, amount and flag
            // properties are set, and before their combo-box events are attached.
            this.mdcPrescriptionView.Init();
            this.mdcChsPrescriptionView1.Init();
            this.itemPrescriptionView1.Init();
            this.mdcPrescriptionView.EffectDay = SysConfig.MdcEffectDay;
            this.mdcChsPrescriptionView1.EffectDay = SysConfig.MdcChsEffectDay;
            this.mdcChsPrescriptionView1.SelectChsMdcFormulae += new MdcChsPrescriptionView.SelectChsMdcFormulaeHandler(mdcChsPrescriptionView1_SelectChsMdcFormulae);
            this.mdcPrescriptionView.cboPrescriptionType.SelectedIndexChanged += new EventHandler(cboPrescriptionType_SelectedIndexChanged);
            this.mdcChsPrescriptionView1.cboChsPrescriptionType.SelectedIndexChanged += new EventHandler(cboChsPrescriptionType_SelectedIndexChanged);
            this.mdcPrescriptionView.PrescriptionRowEnter += new MdcPrescriptionView.MdcPrescriptionRowEnter(mdcPrescriptionRow1_Enter);
            this.mdcPrescriptionView.txtMemo.Enter += new EventHandler(txtMemo_Enter);
            this.itemPrescriptionView1.cboPrescriptionType.SelectedIndexChanged += new EventHandler(cboItemPrescriptionType_SelectedIndexChanged);
            itemPrescriptionView1.SubjectType_PRO = UserLogin.DoctorSubjectStudio;
            this.mdcChsPrescriptionView1.PrescriptionRowEnter += new MdcChsPrescriptionView.MdcPrescriptionRowEnter(mdcChsPrescriptionRow1_Enter);
            this.mdcChsPrescriptionView1.txtChsMemo.Enter += new EventHandler(txtChsMemo_Enter);
            mdcChsPrescriptionView1.MdcChsAmount = SysConfig.MdcChsAmount;
            mdcChsPrescriptionView1.MdcChsUseCount = SysConfig.MdcChsUseCount;
            mdcChsPrescriptionView1.IsMedicalRecord_PRO = SysConfig.IsMedicalRecord;
            mdcChsPrescriptionView1.pagePrescription2.IsMedicalRecord = SysConfig.IsMedicalRecord;
            this.mdcPrescriptionView.IsMedicalRecord_PRO = SysConfig.IsMedicalRecord;
            this.mdcPrescriptionView.pagePrescription1.IsMedicalRecord = SysConfig.IsMedicalRecord;
            this.mdcChsPrescriptionView1.IsMdcChs9_18_PRO = SysConfig.MdcChs9_18;
            this.mdcPrescriptionView.PrescriptionDoctor_PRO = SysConfig.PrescriptionDoctor;
            mdcPrescriptionView.SubjectType_PRO = UserLogin.DoctorSubjectStudio;
            mdcPrescriptionView.MoubleMdc_PRO = SysConfig.MoubleMdc;
            mdcPrescriptionView.MoubleInjection_PRO = SysConfig.MoubleInjection;
            mdcChsPrescriptionView1.PrescriptionDoctor_PRO = SysConfig.PrescriptionDoctorChs;
            mdcChsPrescriptionView1.SubjectType_PRO = UserLogin.DoctorSubjectStudio;
            mdcChsPrescriptionView1.MoubleMdc_PRO = SysConfig.MoubleMdcChs;
            #endregion
            #region 初始化处方树
            // The trees and grids are filled before RefreshGrid runs, so the refresh works on
            // populated structures.
            InitNode();
            InitChsNode();
            InitNodeChsFormulae();
            InitNodeFormulae();
            InitNodeMedicalMouble();
            InitPatientNode();
            InitNodeMedicalRecord();
            InitGridData();
            InitGridDataHistory();
            InitGridDataDelay();
            InitGridOutPatientsFees();
            RefreshGrid();
            // Tabs are added in this order: patient info, medical records, Western prescription,
            // then Chinese and item prescriptions. That order becomes the tab order the user sees.
            if (SysConfig.IsMedicalRecord)
            {
                tabPages.Add(tbpPatientInfo);
                tabPages.Add(tbpMedicalRecords);
            }
            if (SysConfig.IsMdc)
            {
                tabPages.Add(tbpMdcPrescription);
                tsmiDownMdc.Visible = true;
            }
            if (SysConfig.IsMedicalRecord)
            {
                tsmMakeMR.Visible = true;
                toolStripMenuItem10.Visible = true;
                tsmiCreateMR.Visible = true;
                tsbMakeMR.Visible = true;
                tsmMake.Visible = true;
                toolStripMenuItem12.Visible = true;
                // With medical records enabled, both views are loaded a second time after their
                // tabs and menus exist.
                medicalRecordsEdit1.InitLoad();
                patientInfoView1.InitLoad();
            }
            else
            {
                tsmMakeMR.Visible = false;
                toolStripMenuItem10.Visible = false;
                tsmiCreateMR.Visible = false;
                tsbMakeMR.Visible = false;
                tsmMake.Visible = false;
                toolStripMenuItem12.Visible = false;
            }
            // The Chinese-medicine database menu is shown and enabled together, only when IsMdcChs
            // is set.
            tsmiChsDB.Enabled = tsmiChsDB.Visible = SysConfig.IsMdcChs;
            if (SysConfig.IsMdcChs)
            {
                tabPages.Add(tbpMdcChsPrescription);
                tabPages.Add(tbpItemPrescription);
                tsmiDownMdcChs.Visible = true;
            }
            #region 初始化处方树内容
            mdcPrescriptionView.ClearText();
            mdcChsPrescriptionView1.ClearTextChs();
            itemPrescriptionView1.ClearText();
            // The download and password-edit menus depend on the BRIMETEC connection setting.
            tsmiDown.Enabled = tsmEditPassword.Enabled = Config.IsConnectBRIMETEC;
            tsbConnect.Visible = Config.IsConnectBRIMETEC;

            #endregion
            #region 初始化公医通相关内容

            // Each doctor and pay-way control is wrapped in a ToolStripControlHost so it can sit
            // on the toolbar.
            ToolStripControlHost host1 = new ToolStripControlHost(this.lblDoctor);
            host1.Alignment = ToolStripItemAlignment.Left;
            ToolStripControlHost host2 = new ToolStripControlHost(this.cboDoctor);
            host2.Alignment = ToolStripItemAlignment.Left;
            ToolStripControlHost host3 = new ToolStripControlHost(this.lblPayWay);
            host3.Alignment = ToolStripItemAlignment.Left;
            ToolStripControlHost host4 = new ToolStripControlHost(this.cboPayWay);
            host4.Alignment = ToolStripItemAlignment.Left;
            ToolStripControlHost host5 = new ToolStripControlHost(this.btnPaying);
            host5.Alignment = ToolStripItemAlignment.Left;
            ToolStripControlHost host6 = new ToolStripControlHost(this.chkIsPrintTicket);
            host6.Alignment = ToolStripItemAlignment.Left;
            ToolStripControlHost host7 = new ToolStripControlHost(this.btnPrintPreTicket);
            host7.Alignment = ToolStripItemAlignment.Left;
            // The hosts go in at offsets 1 to 7 after tsbSPInfo. Because that index is looked up
            // again each time, the controls end up in the order lblDoctor, cboDoctor, lblPayWay,
            // cboPayWay, btnPaying, chkIsPrintTicket, btnPrintPreTicket.
            tspTool.Items.Insert(tspTool.Items.IndexOf(this.tsbSPInfo) + 1, host1);
            tspTool.Items.Insert(tspTool.Items.IndexOf(this.tsbSPInfo) + 2, host2);
            tspTool.Items.Insert(tspTool.Items.IndexOf(this.tsbSPInfo) + 3, host3);
            tspTool.Items.Insert(tspTool.Items.IndexOf(this.tsbSPInfo) + 4, host4);
            tspTool.Items.Insert(tspTool.Items.IndexOf(this.tsbSPInfo) + 5, host5);
            tspTool.Items.Insert(tspTool.Items.IndexOf(this.tsbSPInfo) + 6, host6);
            tspTool.Items.Insert(tspTool.Items.IndexOf(this.tsbSPInfo) + 7, host7);
            btnPaying.Visible = false;
            // Only the HisPerson login type shows the ticket controls and fills the doctor list.
            // Every other type hides the doctor label and combo box.
            if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
            {
                chkIsPrintTicket.Visible = true;
                btnPrintPreTicket.Visible = true;
                BindBRIMETECDoctor();
            }
            else
            {
                chkIsPrintTicket.Visible = false;
                btnPrintPreTicket.Visible = false;
                cboDoctor.Visible = false;
                lblDoctor.Visible = false;
            }
            #endregion
            // The account with LoginID 1 is the only one that gets the user-management,
            // login-password and import menus.
            if (UserLogin.LoginID == 1)
            {
                tsmiLoginPdw.Visible = true;
                tsmiUser.Visible = true;
                tsmImportOld.Visible = true;
                toolStripSeparator10.Visible = true;
            }
            else
            {
                tsmiUser.Visible = false;
                tsmiLoginPdw.Visible = false;
                tsmImportOld.Visible = false;
                toolStripSeparator10.Visible = false;
            }
            // The saved MIRIVEX credentials fill the login boxes only when a user name is present.
            if (!String.IsNullOrEmpty(UserLogin.MIRIVEXUserName))
            {
                txtLoginName.Text = UserLogin.MIRIVEXUserName;
                txtLoginPwd.Text = UserLogin.MIRIVEXUserPwd;
            }
            chatMessageBox1.DoctorSex = UserLogin.MIRIVEXUserSex;
            if (UserLogin.IsAutoLogin)
            {
                tsmiDown.Visible = false;
            }
            #endregion
            #endregion
            #region 初始化医保
            // PayDllLoad runs before PayDllInit, and both run only when the BRIMETEC connection is
            // configured.
            if (Config.IsConnectBRIMETEC)
            {
                PayDllLoad();
                PayDllInit();
            }
            #region 默认打印接待单
            // When IPay reports insurance payment, printing the reception ticket is on by default.
            if (IPay.IsYBPay)
            {
                chkIsPrintTicket.Checked = true;
            }
            #endregion
            if (Config.IsConnectBRIMETEC)
            {
                if (UserLogin.LoginDBType.IndexOf("HisPerson") >= 0)
                {
                    // The doctor-selection handler is called directly with null arguments to apply
                    // the first doctor picked by BindBRIMETECDoctor. It is only called for
                    // HisPerson, the only case where that list was bound.
                    cboDoctor_SelectedIndexChanged(null, null);
                }
                // SubjectType_PRO is set on the views again here, after the doctor handler has
                // run.
                itemPrescriptionView1.SubjectType_PRO = UserLogin.DoctorSubjectStudio;
                mdcPrescriptionView.SubjectType_PRO = UserLogin.DoctorSubjectStudio;
                mdcChsPrescriptionView1.SubjectType_PRO = UserLogin.DoctorSubjectStudio;
                itemPrescriptionView1.SubjectType_PRO = UserLogin.DoctorSubjectStudio;
            }
            #endregion
        }

        /// <summary>
        /// The existing add/remove node is removed by its key before the new one is built, so the
        /// tree never holds more than one such node at a time.
        /// </summary>
        void mdcChsPrescriptionView1_SelectChsMdcFormulae(string id)
        {
            tvwMdcChsMoublePrescription.Nodes.RemoveByKey(ADDCUT_MDC);
            ShowChsFormulaePart(Converter.StrToInt(id));
        }

        /// <summary>
        /// 按固定宽度将字符串分行,续行前可加空格
        /// </summary>
        string ToStringLine(string str, bool headBlank = false)
        {
            // Wraps the text into lines of 16 characters, or 19 when headBlank is set. Example: 40
            // characters without headBlank gives count 2 with remainder 8, so count rises to 3 and
            // the lines hold characters 0–15, 16–31 and 32–39. An empty string gives count 0 and
            // returns an empty string.
            System.Text.StringBuilder sbHinst = new StringBuilder();
            int chars = 16;
            if (headBlank)
            {
                chars += 3;
            }
            int len = str.Length;
            int yu = len % chars;
            int count = len / chars;
            if (yu > 0)
                count++;
            string head = "";
            for (int i = 0; i < count; i++)
            {
                // With headBlank set, every line after the first starts with the head prefix. The
                // first line never gets it.
                if (headBlank && i > 0)
                {
                    head = " ";
                }
                int itemLen = (i + 1) * chars;
                // Any slice that would run past the end takes the rest of the string instead,
                // which avoids an out-of-range Substring.
                if (itemLen < len)
                    sbHinst.AppendLine(head + str.Substring(i * chars, chars));
                else
                    sbHinst.AppendLine(head + str.Substring(i * chars));
            }
            return sbHinst.ToString();
        }
        string NodeChsTip(string mdcList)
        {
            // The list is split on single spaces and each piece is wrapped separately with
            // continuation prefixes. Empty pieces from repeated spaces add nothing, because
            // ToStringLine returns an empty string for them.
            string[] mdcArry = mdcList.Split(' ');
            System.Text.StringBuilder sbTip = new StringBuilder();
            foreach (string mdc in mdcArry)
            {
                sbTip.Append(ToStringLine(mdc, true));
            }
            return sbTip.ToString();
        }

        private void ShowChsFormulaePart(int id)
        {
            // Builds one parent node keyed ADDCUT_MDC, using image index 14, with one child per
            // part row for the given formula. Each child is keyed "ADD_" plus the part ID and uses
            // image index 15.
            ChsFormulaePartDetailBLL chsDetBLL = new ChsFormulaePartDetailBLL();
            ChsFormulaePartBLL chsFormulaePartBLL = new ChsFormulaePartBLL();
            DataTable chsDt = chsFormulaePartBLL.GetChsFormulaePartList(id);
            TreeNode partNode = new TreeNode("处方加减", 14, 14);
            partNode.Name = ADDCUT_MDC;
            foreach (DataRow row in chsDt.Rows)
            {
                int partID = Converter.StrToInt(row["ID"].ToString());
                string partList = chsDetBLL.GetChsFormulaePartListString(partID);
                // The node text is the row's Function value, a colon, and the part list. The
                // tooltip holds the same content wrapped by ToStringLine so long lists stay
                // readable.
                TreeNode node = new TreeNode(row["Function"] + ":" + partList, 15, 15);
                node.Name = "ADD_" + partID;
                node.ToolTipText = ToStringLine(row["Function"].ToString(), false) + NodeChsTip(partList);
                partNode.Nodes.Add(node);
            }
            // The parent node is only added to the tree when the formula has at least one part, so
            // a formula with no parts leaves no empty node behind.
            if (chsDt.Rows.Count > 0)
            {
                this.tvwMdcChsMoublePrescription.Nodes.Add(partNode);
                partNode.ExpandAll();
            }
        }

        /// <summary>
        /// Fills the doctor combo box from a dictionary through a BindingSource. The dictionary
        /// keys are shown and the values are used as the selected value.
        /// </summary>
        private void BindBRIMETECDoctor()
        {
            cboDoctor.Visible = true;
            lblDoctor.Visible = true;
            HP_OutPatientsFeesBLL payBLL = new HP_OutPatientsFeesBLL();
            cboDoctor.Items.Clear();
            cboDoctor.ValueMember = "Value";
            cboDoctor.DisplayMember = "Key";
            BindingSource bind = new BindingSource();
            Dictionary<string, string> list = payBLL.GetUserInfoSubjectType(true);
            // When the dictionary is empty, no data source is set and nothing is selected, so the
            // combo box stays empty after the Clear.
            if (list.Count > 0)
            {
                bind.DataSource = list;
                cboDoctor.DataSource = bind;
                cboDoctor.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 医保接口清空
        /// </summary>
        private void PayDallClear()
        {
            // Removes the card menu and card tab by the fixed keys that PayDllInit assigns, and
            // also removes the member tab.
            tsmiNet.DropDownItems.RemoveByKey("mnuYBCard");
            tbcPrescriptionData.TabPages.RemoveByKey("tbpYBCard");
            tbcPrescriptionData.TabPages.Remove(this.tabMember);
        }
        /// <summary>
        /// 医保接口初始化
        /// </summary>
        private void PayDllInit()
        {
            try
            {
                // The single default pay-way entry is used only when BRIMETEC is not connected.
                // Otherwise the list from mainFCD replaces it and also becomes the pay-way combo
                // box's data source.
                Bind[] payWayBind = new Bind[] { new Bind("医保卡", "88888888") };
                if (Config.IsConnectBRIMETEC)
                {
                    payWayBind = mainFCD.GetBaseInfoJG_BRIMETEC();
                    this.cboPayWay.DisplayMember = "Name";
                    this.cboPayWay.ValueMember = "Value";
                    this.cboPayWay.DataSource = payWayBind;
                }
                Dictionary<string, string> payWaySet = new Dictionary<string, string>();
                IPay ipay = null;
                foreach (Bind bind in payWayBind)
                {
                    // Every pay way's code and name goes into payWaySet. Dictionary.Add throws on
                    // a duplicate code, and the outer catch reports that in a message box.
                    payWaySet.Add(bind.Code, bind.Name);
                    // Only pay ways whose name matches a loaded plug-in in YB_Tool.PayDllList are
                    // set up. Each match gets its own pay-way code before it is initialized.
                    if (YB_Tool.PayDllList.ContainsKey(bind.Name))
                    {
                        ipay = YB_Tool.PayDllList[bind.Name];
                        ipay.SetPayWayCode(bind.Code);
                        string tranString = "";
                        if (Config.IsConnectBRIMETEC)
                        {
                            // The transaction connection string comes from PS_DB for the
                            // standalone version and from CP_DB otherwise. In the CP_DB case, its
                            // text also decides whether BRIMETEC_DB.strVerType is HisComputers or
                            // Computers.
                            if (Config.ConnectVer == "单机版")
                            {
                                tranString = PS_DB.ConnectionStringLocalTransaction;
                            }
                            else
                            {
                                tranString = CP_DB.ConnectionStringLocalTransaction;
                                if (tranString.IndexOf("GBHMS") > 0)
                                {
                                    BRIMETEC_DB.strVerType = "HisComputers";
                                }
                                else
                                {
                                    BRIMETEC_DB.strVerType = "Computers";
                                }
                            }
                            ipay.SetConnectionString(tranString);
                            // The plug-in's Init argument is built from the version type and
                            // version with a "_Doctor" suffix. Without a connection, it gets empty
                            // strings for both the connection string and the Init argument.
                            ipay.Init(BRIMETEC_DB.strVerType + "_" + BRIMETEC_DB.Version + "_Doctor");
                        }
                        else
                        {
                            ipay.SetConnectionString(tranString);
                            ipay.Init("");
                        }
                        // When the plug-in shows card tabs, its first page is renamed tbpYBCard so
                        // PayDallClear can find it by key. The tab control is then rebuilt with
                        // the plug-in pages first, followed by the member tab (only when
                        // connected), today's, history and online tabs.
                        if (ipay.CardTabControl.TabCount > 0 && ipay.CardTabControl.Visible)
                        {
                            ipay.CardTabControl.TabPages[0].Name = "tbpYBCard";
                            ipay.CardTabControl.TabPages[0].BackColor = System.Drawing.Color.White;
                            ArrayList list = new ArrayList(ipay.CardTabControl.TabPages as ICollection);

                            if (Config.IsConnectBRIMETEC)
                            {
                                list.Add(tabMember);
                            }
                            list.Add(tbpTodayMdc);
                            list.Add(tbpHistoryMdc);
                            list.Add(tbpOnline);
                            tbcPrescriptionData.TabPages.Clear();
                            tbcPrescriptionData.TabPages.AddRange(list.ToArray(typeof(TabPage)) as TabPage[]);
                            ipay.ReadCardInfoEvent += new IPay.ReadCardInfoHandle(IPay_ReadCardInfoEvent);
                        }
                        ToolStripMenuItem tsmi = null;
                        // A failing CardMenus call is swallowed, so a plug-in without a card menu
                        // simply adds none.
                        try
                        {
                            tsmi = ipay.CardMenus();
                        }
                        catch { }
                        if (tsmi != null)
                        {
                            tsmi.Name = "mnuYBCard";
                            // Without a BRIMETEC connection, every card-menu item is disabled when
                            // the plug-in is flagged as a test one.
                            if (!Config.IsConnectBRIMETEC)
                            {
                                foreach (ToolStripItem t in tsmi.DropDownItems)
                                {
                                    t.Enabled = !YB_Tool.PayDllList[bind.Name].IsTestYB;
                                }
                            }
                            // Any existing card menu is removed before the new one is added, so
                            // only the latest matched plug-in's menu stays under tsmiNet.
                            if (tsmiNet.DropDownItems.ContainsKey("mnuYBCard"))
                            {
                                tsmiNet.DropDownItems.RemoveByKey("mnuYBCard");
                            }
                            tsmiNet.DropDownItems.Add(tsmi);
                        }
                    }
                }
                // ipay holds the last plug-in matched in the loop. Only that one receives the full
                // set of pay-way codes and names.
                if (ipay != null)
                {
                    ipay.SetSystemPayWay(payWaySet);
                }
                // The insurance list database is used only when its .mdb file exists under the
                // setup path.
                YB_List_DB.IsYB_DB = File.Exists(BRIMETEC_DB.SetupPath + "GBHMS_DB\\YB_Data.mdb");
                if (YB_List_DB.IsYB_DB)
                {
                    // For HisComputers, PS_DB's connection string is pointed at the copy of the
                    // .mdb under the application startup folder.
                    if (BRIMETEC_DB.strVerType == "HisComputers")
                    {
                        string path = Application.StartupPath + "\\GBHMS_DB\\YB_Data.mdb";
                        PS_DB.ConnectionStringLocalTransaction = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}", path, "YB_DB_PASSWORD");
                    }
                    // With no connection string available, IsYB_DB is switched back off so later
                    // code does not use the list database.
                    if (!string.IsNullOrEmpty(PS_DB.ConnectionStringLocalTransaction))
                    {
                        YB_List_DB.Connect(PS_DB.ConnectionStringLocalTransaction);
                    }
                    else
                    {
                        YB_List_DB.IsYB_DB = false;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private string LoginVissit(MedicareCardInfo cardInfo)
        {
            // Builds a new patient from the card data, with a fresh ID, today's date without a
            // time part, an age unit of years, and blank address and phone.
            PatientInfo patientInfo = new PatientInfo();
            patientInfo.AgeUnit = "岁";
            patientInfo.Address = "";
            patientInfo.HealthyID = cardInfo.CardID;
            patientInfo.ID = mainFCD.GetNewIDPatient();
            patientInfo.LoginDate = System.DateTime.Now.Date;
            // The card holder's own name, age and PersonID are used when the relation is "本人" or
            // no related name is given. Otherwise the related person's name is used, PersonID is
            // left blank and Age is not set. The card age is converted with 0 passed as the
            // fallback.
            if (cardInfo.Related == "本人" || String.IsNullOrEmpty(cardInfo.RelatedName))
            {
                patientInfo.Name = cardInfo.Name;
                patientInfo.Age = Converter.StrToInt(cardInfo.Age, 0);
                patientInfo.PersonID = cardInfo.PersonID;
            }
            else
            {
                patientInfo.Name = cardInfo.RelatedName;
                patientInfo.PersonID = "";
            }
            patientInfo.Nation = cardInfo.Nation;
            // Sex is stored as true only when the card says "男". Any other value, including an
            // empty one, is stored as false.
            patientInfo.Sex = cardInfo.Sex == "男" ? true : false;
            patientInfo.Telephone = "";
            patientInfoBLL.Insert(patientInfo);
            PatientInfoMedical patientInfoMedical = new PatientInfoMedical();
            patientInfoMedical.ID = patientInfo.ID;
            // The medical record is marked as an insurance fee type, gets a default "无" allergy
            // history, and takes the card address as its unit name.
            patientInfoMedical.FeesType = "医保";
            patientInfoMedical.AllergiesHistory = "无";
            patientInfoMedical.UnitName = cardInfo.Address;
            //删除的患者留下的资料（同一编号）则更新
            if (patientInfoMedicalBLL.IsExistPatientInfo(patientInfo.ID)) patientInfoMedicalBLL.Update(patientInfoMedical);
            else patientInfoMedicalBLL.Insert(patientInfoMedical);
            // The returned ID is the one from GetNewIDPatient, which is shared by the patient and
            // its medical record.
            return patientInfo.ID;
        }
        #endregion
        #endregion
    }
}
