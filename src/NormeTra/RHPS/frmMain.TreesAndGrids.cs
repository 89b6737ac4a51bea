/*
 * Drives the main form's clinical workspace. IsSave checks each editing pane in turn (patient
 * info, medical record, Western, Chinese and item prescriptions) and saves the ones that hold
 * work, clearing some when the user declines. Pay writes the consumption, registration and
 * stock-out records. The tree builders fill the template, formulae and medical-record trees in two
 * passes, directories first and entries second, so an entry only appears if its parent's key is
 * already in the tree. Held patients live in dirPatinetInfo, mirrored as rows in dgvDelay;
 * RemoveDelayPatient hands an entry to ShowData, which routes its content to the matching tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Ports;
using Microsoft.Win32;

using Newtonsoft.Json;

using NormeTra.RHPS.Facade;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.DBUtility;
using NormeTra.MIRIVEX.Talking;
using NormeTra.MIRIVEX.Net;

namespace NormeTra.RHPS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// 判断当前病历、处方是否为保存
        /// </summary>
        /// <param name="isMsg"></param>
        /// <returns></returns>
        private bool IsSave(bool isMsg=true)
        {
            // blnYes starts true, so with isMsg false every section that has content is saved
            // without asking. With isMsg true, each prompt overwrites it before it is read.
            bool blnYes = true;
            //基本资料
            if (!UserLogin.SaveSate.PatientInfo)
            {
                // The patient pane counts as having content only when its name box is non-empty;
                // an unnamed patient is not offered for saving and its flag stays false.
                if (!String.IsNullOrEmpty(this.patientInfoView1.txtName.Text))
                {
                    if (isMsg)
                    {
                        blnYes = MessageBox.Show(String.Format("是否保存患者[{0}]的资料？", this.patientInfoView1.txtName.Text), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                    }
                    if (blnYes)
                    {
                        // The flag is raised before Save is called, so later checks treat the
                        // patient data as saved.
                        UserLogin.SaveSate.PatientInfo = true;
                        
                        this.patientInfoView1.Save();
                    }
                }
            }
            //病历
            if (!UserLogin.SaveSate.MedicalRecords)
            {
                // A record is offered for saving only when subject, chief complaint and doctor are
                // all filled; if any one is empty the prompt is skipped.
                if (!String.IsNullOrEmpty(this.medicalRecordsEdit1.ISubject) && !String.IsNullOrEmpty(this.medicalRecordsEdit1.IChiefComplaint) && !String.IsNullOrEmpty(this.medicalRecordsEdit1.IDoctor))
                {
                    if (isMsg)
                    {
                        // The prompt takes the patient's name from the patient pane, not from the
                        // record editor.
                        blnYes = MessageBox.Show(String.Format("是否保存患者[{0}]的病历？", this.patientInfoView1.txtName.Text), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                    }
                    if (blnYes)
                    {
                        UserLogin.SaveSate.MedicalRecords = true;
                        this.medicalRecordsEdit1.Save();
                    }
                }
            }

            //西药处方
            Prescription prescription;
            // This section runs when either the Prescription or the Injection flag is still false;
            // only the Prescription flag is set on saving below.
            if (!UserLogin.SaveSate.Prescription || !UserLogin.SaveSate.Injection)
            {
                // Each guard jumps past the Western section to the Chinese one when the pane is
                // disabled, is in view-only mode or has no patient name.
                if (!this.mdcPrescriptionView.Enabled) goto MdcChsPrescription;
                if (this.mdcPrescriptionView.MdcPrescriptionModeState == ModeState.状态_查看) goto MdcChsPrescription;

                if (String.IsNullOrEmpty(this.mdcPrescriptionView.txtName.Text)) goto MdcChsPrescription;

                    // The pane's content is converted once and the result is used for both the
                    // emptiness check and the save.
                    prescription = mdcPrescriptionView.ToUIPrescription();
                    // A prescription with neither medicine lines nor injections counts as empty
                    // and is skipped.
                    if (prescription.MedicineDetail.Count == 0 && prescription.InjectionList.Count == 0) goto MdcChsPrescription;
 
                    
                        if (isMsg)
                        {
                            blnYes = MessageBox.Show(String.Format("是否保存患者[{0}]的西药处方？", this.mdcPrescriptionView.txtName.Text), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                        }
                        if (blnYes)
                        {
                            UserLogin.SaveSate.Prescription = true;

                            // The unpaid list is refreshed after saving so that the new
                            // prescription appears in it.
                            this.PrescriptionSave(prescription, true);
                            this.UnPayedPrescriptionShow();
                        }
                        else
                        {
                            // Declining discards the Western medicine lines in the pane instead of
                            // leaving them there.
                            this.mdcPrescriptionView.ClearMedicine();
                        }
               }
            // Reached both by falling through the Western section and by its early jumps.
            MdcChsPrescription:
            //中药处方
            if (!UserLogin.SaveSate.ChinesePrescription)
            {
                // This guard tests picMdcChsPrescription.Enabled rather than the Chinese view
                // itself; every guard here jumps on to the item section.
                if (!this.picMdcChsPrescription.Enabled) goto Item;
                if (this.mdcChsPrescriptionView1.MdcChsPrescriptionModeState == ModeState.状态_查看) goto Item;

                if (String.IsNullOrEmpty(this.mdcChsPrescriptionView1.txtChsName.Text)) goto Item;

                ChinesePrescription chsPrescription = mdcChsPrescriptionView1.ToUIChinesePrescription();
                // Only the ChineseMedicineDetail count decides emptiness here.
                if (chsPrescription.ChineseMedicineDetail.Count == 0) goto Item;
                  
                    
                        if (isMsg)
                        {
                            // Unlike the Western and item sections, declining here clears nothing.
                            blnYes = MessageBox.Show(String.Format("是否保存患者[{0}]的中药处方？", this.mdcChsPrescriptionView1.txtChsName.Text), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                        }
                        if (blnYes)
                        {
                            UserLogin.SaveSate.ChinesePrescription = true;


                            // The Chinese prescription is saved through ChinesePrescriptionSave,
                            // then the unpaid list is refreshed as in the Western section.
                            ChinesePrescriptionSave(chsPrescription, true);
                            this.UnPayedPrescriptionShow();


                        }
                
            }

        //项目处方
        Item:
            if (!UserLogin.SaveSate.Item)
            {
                // In the item section the guards return false instead of jumping. The method's
                // result therefore reflects only the item pane: false for a disabled, view-only,
                // unnamed or empty item pane, whatever happened in the earlier sections.
                if (!this.itemPrescriptionView1.Enabled) return false;
                if (this.itemPrescriptionView1.MdcPrescriptionModeState == ModeState.状态_查看) return false;

                if (String.IsNullOrEmpty(this.itemPrescriptionView1.txtName.Text)) return false;

                prescription = itemPrescriptionView1.ToUIPrescription();
                // Same emptiness rule as the Western section: no medicine lines and no injections.
                if (prescription.MedicineDetail.Count == 0 && prescription.InjectionList.Count == 0) return false;
                  
                    
                        if (isMsg)
                        {
                            blnYes = MessageBox.Show(String.Format("是否保存患者[{0}]的项目处方？", this.itemPrescriptionView1.txtName.Text), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                        }
                        if (blnYes)
                        {
                            UserLogin.SaveSate.Item = true;

                            // Item prescriptions go through ItemPrescriptionSave rather than
                            // PrescriptionSave; the unpaid list is refreshed afterwards as well.
                            this.ItemPrescriptionSave(prescription, true);
                            this.UnPayedPrescriptionShow();



                        }
                        else
                        {
                            // Declining clears the item pane's lines, as in the Western section.
                            itemPrescriptionView1.ClearMedicine();
                        }
                }
            // true is also returned when the item flag was already set or when the user declined
            // the item prompt.
            return true;
        }

        /// <summary>
        /// 中药处方支付
        /// </summary>
        /// <param name="prescription"></param>
        private void Pay(ChinesePrescription prescription)
        {
            //判断是否存在
            if (this.mainFCD.IsExitsConsumptionID(prescription.PrescriptionID))
            {
                //基本ID
                string ID = "ZR" + DateTime.Now.ToString("yyMMdd") + "0";
                // A fresh ID is built only when IsExitsConsumptionID reports the current one as
                // present. It starts with "ZR", today's yyMMdd and a literal "0", followed by
                // UserLogin.MdcUserID as two digits; for user 5 the base is "ZR" + date + "005".
                // GetNewIDConsumption derives the final ID from that base.
                if (UserLogin.MdcUserID > -1)
                {
                    ID += UserLogin.MdcUserID.ToString("00");
                }
                else
                {
                    // A negative user number is written as "00", so the base keeps the same
                    // length.
                    ID += "00";
                }
                // The new ID is written both to the prescription and to lblChsID, so the pane
                // shows the ID that is stored.
                mdcChsPrescriptionView1.lblChsID.Text = prescription.PrescriptionID = mainFCD.GetNewIDConsumption(ID);
            }

            // Three writes, in this order: the registration record, the consumption record built
            // by the Chinese pane, then the stock movement through SellChsOut. All of them use the
            // possibly renewed PrescriptionID.
            this.mainFCD.Insert(mainFCD.ToRegisterPrescribe(prescription));
            this.mainFCD.InsertConsumption(mdcChsPrescriptionView1.ToConsumption(prescription));
            this.mainFCD.SellChsOut(prescription); //进出销存
        }

        /// <summary>
        /// 西药处方支付
        /// </summary>
        /// <param name="prescription"></param>
        private void Pay(Prescription prescription)
        {
            //判断是否存在
            if (this.mainFCD.IsExitsConsumptionID(prescription.PrescriptionID))
            {
                //基本ID
                string ID = "XR" + DateTime.Now.ToString("yyMMdd") + "0";
                // Same ID scheme as the Chinese overload but with the prefix "XR"; here the new ID
                // is written only to the prescription object, not to any label.
                if (UserLogin.MdcUserID > -1)
                {
                    ID += UserLogin.MdcUserID.ToString("00");
                }
                else
                {
                    ID += "00";
                }
                prescription.PrescriptionID = mainFCD.GetNewIDConsumption(ID);
            }

            // The consumption record is inserted before the registration record, the reverse of
            // the Chinese overload. SellOut records the stock movement last.
            mainFCD.InsertConsumption(mdcPrescriptionView.ToConsumption(prescription));
            mainFCD.Insert(mainFCD.ToRegisterPrescribe(prescription));
            mainFCD.SellOut(prescription);
        }

        /// <summary>
        /// 导航到病历模板
        /// </summary>
        /// <param name="itemName">病历模块</param>
        private void MedicalRecordItemNode(string itemName)
        {
            // The guard needs at least eight root nodes. InitNodeMedicalRecord adds nine, so a
            // tree it has not yet built is left untouched.
            if (tvwMedicalRecords.Nodes.Count < 8) return;
            // Collapsing everything first means only the chosen category ends up expanded.
            tvwMedicalRecords.CollapseAll();
            switch (itemName)
            {
                case "主诉":
                    nodeChiefComplaint.ExpandAll();
                    break;
                case "现病史":
                    nodePresentIllnessHistory.ExpandAll();
                    break;
                case "既往史":
                    nodePastHistory.ExpandAll();
                    break;
                case "个人史":
                    nodePersonalHistory.ExpandAll();
                    break;
                case "家族史":
                    nodeFamillyHistory.ExpandAll();
                    break;
                case "婚育史":
                    nodeMenorrheaChildbearingHistory.ExpandAll();
                    break;
                case "体格检查":
                    nodePhysicalExamination.ExpandAll();
                    break;
                // nodeClinicalDiagnosis is not among the roots InitNodeMedicalRecord adds, so this
                // case, like any name not listed, leaves the whole tree collapsed.
                case "临床诊断":
                    break;
                case "辅助检查":
                    nodeLaboratoryFindings.ExpandAll();
                    break;
                case "治疗意见":
                    nodeTherapeuticObservations.ExpandAll();
                    break;
            }
        }

        /// <summary>
        /// 保存开启
        /// </summary>
        private void ShowSave()
        {
            // The progress window is stored in the State field, replacing any earlier reference;
            // this method only creates and shows it.
            State = new frmCurrentState("正在保存，请稍后.......");
            State.Show();
        }

        /// <summary>
        /// 根据报表名获得报表路径
        /// </summary>
        /// <returns></returns>
        private string GetReportPath()
        {
            // Returns "" when the selected tab is none of the three prescription tabs, or when
            // that tab's type combo has no MoublePrescription selected.
            string path = "";
            MoublePrescription mp = null;
            // The selected tab's Name decides both which pane's prescription type is read and
            // which report directory constant is joined to the startup path.
            if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
            {
                mp = mdcPrescriptionView.cboPrescriptionType.SelectedItem as MoublePrescription;
                if (mp != null)
                {
                    // The path is joined by plain string concatenation, so REPORT_DIR must carry
                    // its own path separators.
                    path = Application.StartupPath + REPORT_DIR + mp.ReportName;
                }
            }
            if (tbcPrescription.SelectedTab.Name == "tbpMdcChsPrescription")
            {
                mp = mdcChsPrescriptionView1.cboChsPrescriptionType.SelectedItem as MoublePrescription;
                if (mp != null)
                {
                    path = Application.StartupPath + REPORT_DIR_CHS + mp.ReportName;
                }
            }
            if (tbcPrescription.SelectedTab.Name == "tbpItemPrescription")
            {
                mp = itemPrescriptionView1.cboPrescriptionType.SelectedItem as MoublePrescription;
                if (mp != null)
                {
                    path = Application.StartupPath + REPORT_DIR_ITEM + mp.ReportName;
                }
                
            }
            return path;
        }


        /// <summary>
        /// 刷新今日患者列表
        /// </summary>
        private void RefreshGrid()
        {
            // Only the date part of the current time is passed, so the query does not depend on
            // the time of day.
            dgvToday.DataSource = patientInfoBLL.GetPatientToday(DateTime.Now.Date);
            // The count comes from the grid rows after binding.
            lblTodayMsg.Text = String.Format("共 {0} 个",dgvToday.RowCount);
            // If there are patients today, the today tab is shown; otherwise the history tab is.
            if (dgvToday.Rows.Count > 0)
            {
                tbcPrescriptionData.SelectedTab = tbpTodayMdc;     
            }
            else
            {
                tbcPrescriptionData.SelectedTab = tbpHistoryMdc;            
            }
            // The unpaid prescription list is refreshed together with the patient grid.
            UnPayedPrescriptionShow();
        }


        /// <summary>
        /// 根据病历目录分类，初始化病历模板控件
        /// </summary>
        private void InitNodeMedicalRecord()
        {
            //主诉
            nodeChiefComplaint = new TreeNode("主诉", 9, 9);
            // Each category node's Name is a fixed negative key. Directory rows from the database
            // use these keys as their ParentID to hang under a category; image index 9 marks the
            // categories.
            nodeChiefComplaint.Name = "-2";
            //现病史
            nodePresentIllnessHistory = new TreeNode("现病史", 9, 9);
            nodePresentIllnessHistory.Name = "-4";
            //既往史
            nodePastHistory = new TreeNode("既往史", 9, 9);
            nodePastHistory.Name = "-6";
            //个人史
            nodePersonalHistory = new TreeNode("个人史", 9, 9);
            nodePersonalHistory.Name = "-7";
            //家族史
            nodeFamillyHistory = new TreeNode("家族史", 9, 9);
            nodeFamillyHistory.Name = "-8";
            //婚育史
            nodeMenorrheaChildbearingHistory = new TreeNode("婚育史", 9, 9);
            nodeMenorrheaChildbearingHistory.Name = "-10";
            //体格检查
            nodePhysicalExamination = new TreeNode("体格检查", 9, 9);
            nodePhysicalExamination.Name = "-16";
            //辅助检查
            nodeLaboratoryFindings = new TreeNode("辅助检查", 9, 9);
            nodeLaboratoryFindings.Name = "-18";
            //临床诊断
            nodeClinicalDiagnosis = new TreeNode("临床诊断", 9, 9);
            nodeClinicalDiagnosis.Name = "-19";
            //治疗意见
            nodeTherapeuticObservations = new TreeNode("治疗意见", 9, 9);
            nodeTherapeuticObservations.Name = "-20";

            // Clearing the tree first lets this method be called again to rebuild it.
            tvwMedicalRecords.Nodes.Clear();
            tvwMedicalRecords.ShowNodeToolTips = true;
            // Nine categories become roots; nodeClinicalDiagnosis is built but is not added here.
            tvwMedicalRecords.Nodes.Add(nodeChiefComplaint);
            tvwMedicalRecords.Nodes.Add(nodePresentIllnessHistory);
            tvwMedicalRecords.Nodes.Add(nodePastHistory);
            tvwMedicalRecords.Nodes.Add(nodePersonalHistory);
            tvwMedicalRecords.Nodes.Add(nodeFamillyHistory);
            tvwMedicalRecords.Nodes.Add(nodeMenorrheaChildbearingHistory);
            tvwMedicalRecords.Nodes.Add(nodePhysicalExamination);
            tvwMedicalRecords.Nodes.Add(nodeLaboratoryFindings);
            tvwMedicalRecords.Nodes.Add(nodeTherapeuticObservations);

            #region "临床诊断"
            // The Western and Chinese diagnosis nodes sit under nodeClinicalDiagnosis with the
            // keys "-21" and "-22".
            mdcDiagnosisNode = new TreeNode("西医诊断", 2, 2);
            mdcDiagnosisNode.Name = "-21";            

            mdcChsDiagnosisNode = new TreeNode("中医诊断", 2, 2);
            mdcChsDiagnosisNode.Name = "-22";

            nodeClinicalDiagnosis.Nodes.Add(mdcDiagnosisNode);
            nodeClinicalDiagnosis.Nodes.Add(mdcChsDiagnosisNode);            
            #endregion


            //病历目录
            DataTable tblDirMedicalRecords = dirMedicalRecordsBLL.GetDirMedicalRecordsByType("DR");
            DataRow dr;
            TreeNode tnCur;
            string strParentID;
            TreeNode[] tnPs;
            // Directory rows are attached in table order, under the first node anywhere in the
            // tree whose Name equals their ParentID. A row whose parent is not in the tree yet is
            // dropped without notice, so parents must come before their children in the table.
            foreach (DataRow drTemp in tblDirMedicalRecords.Rows)
            {
                dr = drTemp;
                tnCur = new TreeNode(dr["Name"].ToString(), 2, 2);
                tnCur.Name = dr["ID"].ToString();
                strParentID = dr["ParentID"].ToString();

                // Find with true searches every level, but only below the roots in
                // tvwMedicalRecords.Nodes, so rows pointing at "-19", "-21" or "-22" find no
                // parent.
                tnPs = tvwMedicalRecords.Nodes.Find(strParentID.ToString(), true);
                if (tnPs.Length > 0)
                {
                    tnPs[0].Nodes.Add(tnCur);
                }
            }


            //病历取值范围
            DataTable tblMedicalRecordField=medicalRecordFieldBLL.GetMedicalRecordField();
            TreeNode tnNode;
            int m_ParentID;
            string m_ID;
            // Field rows become leaf nodes (images 1 and 0) under the directory or category whose
            // Name matches their ParentID.
            foreach (DataRow drTemp in tblMedicalRecordField.Rows)
            {
                dr = drTemp;
                tnNode = new TreeNode(dr["Name"].ToString(), 1, 0);
                // ParentID must parse as an integer; otherwise Int32.Parse throws a
                // FormatException and the build stops at that row.
                m_ParentID = Int32.Parse(dr["ParentID"].ToString());
                m_ID=dr["ID"].ToString();
                // The "C_" prefix keeps field nodes out of later Find lookups by plain numeric ID,
                // so a field that shares an ID with a directory is never picked as a parent. The
                // raw ID is kept in Tag.
                tnNode.Name = "C_" + m_ID;

                tnPs = tvwMedicalRecords.Nodes.Find(m_ParentID.ToString(), true);
                if (tnPs.Length > 0)
                {
                    // The field's Content becomes the tooltip, which appears on hover because
                    // ShowNodeToolTips was switched on above.
                    tnNode.ToolTipText = dr["Content"].ToString();
                    tnNode.Tag = m_ID;
                    tnPs[0].Nodes.Add(tnNode);
                }
            }

            // When IsTypeClinicalDiagnosis is false, the two diagnosis nodes get flat leaf lists
            // from the base info "ZD" entries: 'X' for Western, 'Z' for Chinese, using the Name
            // column.
            if (!Config.IsTypeClinicalDiagnosis)
            {
                //临床诊断详细
                String[] tmp = Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('X', "ZD"), "Name");
                foreach (String value in tmp)
                {
                    string baseName = value;
                    // These leaves carry no Name or Tag; only their text and tooltip identify
                    // them.
                    TreeNode tmpNode = new TreeNode(baseName, 1, 0);
                    tmpNode.ToolTipText = baseName;
                    mdcDiagnosisNode.Nodes.Add(tmpNode);
                }

                tmp = Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('Z', "ZD"), "Name");
                foreach (String value in tmp)
                {
                    string baseName = value;
                    TreeNode tmpNode = new TreeNode(baseName, 1, 0);
                    tmpNode.ToolTipText = baseName;
                    mdcChsDiagnosisNode.Nodes.Add(tmpNode);
                }
            }
        }

        /// <summary>
        /// 初始化日常规范文本库病历模块，默认显示第一个
        /// </summary>
        private void InitNodeMedicalMouble()
        {
            // The tree has two roots: formRoot holds the directory tree and the templates filed in
            // it, and backRoot collects templates that have no directory.
            tvwDirMedical.Nodes.Clear();
            TreeNode formRoot = new TreeNode("病历库", 5, 5);
            formRoot.Name = FORM_ROOT_CODE;
            tvwDirMedical.Nodes.Add(formRoot);

            TreeNode backRoot = new TreeNode(BACK_ROOT, 4, 4);
            backRoot.Name = BACK_ROOT_CODE;
            tvwDirMedical.Nodes.Add(backRoot);

            DataTable dirMedicalMouble = dirMedicalMoubleBLL.GetDirMedicalMoubleByType("DR");
            DataRow dr;
            TreeNode tn;
            string dir_ParentID;
            TreeNode[] tnPs;
            // Directory rows with ParentID "0" go straight under formRoot. Others are looked up
            // only beneath formRoot, so a parent must appear earlier in the table or the row is
            // dropped.
            foreach (DataRow drTemp in dirMedicalMouble.Rows)
            {
                dr = drTemp;
                tn = new TreeNode(dr["Name"].ToString(), 2, 2);
                tn.Name = dr["ID"].ToString();
                dir_ParentID = dr["ParentID"].ToString();
                if (dir_ParentID == "0")
                {
                    formRoot.Nodes.Add(tn);
                }
                else
                {
                    tnPs = formRoot.Nodes.Find(dir_ParentID.ToString(), true);
                    if (tnPs.Length > 0)
                    {
                        tnPs[0].Nodes.Add(tn);
                    }
                }
            }

            DataTable tblMedicalMouble = medicalMoubleRecordsBLL.GetMedicalMoubleRecords();
            foreach (DataRow drTemp2 in tblMedicalMouble.Rows)
            {
                dr = drTemp2;
                // Template labels show the name followed by the clinical diagnosis in parentheses,
                // such as "Name(Diagnosis)".
                tn = new TreeNode(String.Format("{0}({1})", dr["Name"].ToString(), dr["ClinicalDiagnosis"].ToString()), 1, 0);
                int m_ParentID = Int32.Parse(dr["ParentID"].ToString());
                string m_ID = dr["ID"].ToString();
                // A positive ParentID files the template under that directory, with Name "FJ_" +
                // ID; if the directory is not found, the node is not added. Zero or a negative
                // value sends the template to backRoot with no Name set.
                if (m_ParentID > 0)
                {
                    tn.Name = "FJ_" + m_ID;
                    tnPs = formRoot.Nodes.Find(m_ParentID.ToString(), true);
                    if (tnPs.Length > 0)
                    {
                        tn.Tag = m_ID;
                        tnPs[0].Nodes.Add(tn);
                    }
                }
                else
                {
                    tn.Tag = m_ID;
                    backRoot.Nodes.Add(tn);
                }

                // SelectedNode is set from the first template row while it is still null, which
                // gives the default selection.
                if (tvwDirMedical.SelectedNode == null)
                {
                    tvwDirMedical.SelectedNode = tn;
                }
            }
        }

        /// <summary>
        /// Rebuilds the template tree like InitNodeMedicalMouble, except that the entries come from
        /// the given table and the whole tree is expanded at the end so every entry is visible. The
        /// directory skeleton is still reloaded in full, so directories with no matching entries
        /// stay in the tree.
        /// </summary>
        private void FindNodeMedicalMouble(DataTable tblMedicalMouble)
        {
            tvwDirMedical.Nodes.Clear();
            TreeNode formRoot = new TreeNode("病历库", 5, 5);
            formRoot.Name = FORM_ROOT_CODE;
            tvwDirMedical.Nodes.Add(formRoot);

            TreeNode backRoot = new TreeNode(BACK_ROOT, 4, 4);
            backRoot.Name = BACK_ROOT_CODE;
            tvwDirMedical.Nodes.Add(backRoot);
            // Directories always come from GetDirMedicalMoubleByType("DR"), whatever the given
            // table contains.
            DataTable dirMedicalMouble = dirMedicalMoubleBLL.GetDirMedicalMoubleByType("DR");

            DataRow dr;

            TreeNode tn;
            string dir_ParentID;
            TreeNode[] tnPs;
            foreach (DataRow drTemp in dirMedicalMouble.Rows)
            {
                dr = drTemp;
                tn = new TreeNode(dr["Name"].ToString(), 2, 2);
                tn.Name = dr["ID"].ToString();
                dir_ParentID = dr["ParentID"].ToString();
                if (dir_ParentID == "0")
                {
                    formRoot.Nodes.Add(tn);
                }
                else
                {
                    tnPs = formRoot.Nodes.Find(dir_ParentID.ToString(), true);
                    if (tnPs.Length > 0)
                    {
                        tnPs[0].Nodes.Add(tn);
                    }
                }
            }

            // The given table must have Name, ClinicalDiagnosis, ParentID and ID columns, the same
            // as GetMedicalMoubleRecords returns.
            foreach (DataRow drTemp2 in tblMedicalMouble.Rows)
            {
                dr = drTemp2;
                tn = new TreeNode(String.Format("{0}({1})", dr["Name"].ToString(), dr["ClinicalDiagnosis"].ToString()), 1, 0);
                int m_ParentID = Int32.Parse(dr["ParentID"].ToString());
                string m_ID = dr["ID"].ToString();
                if (m_ParentID > 0)
                {
                    tn.Name = "FJ_" + m_ID;
                    tnPs = formRoot.Nodes.Find(m_ParentID.ToString(), true);
                    if (tnPs.Length > 0)
                    {
                        tn.Tag = m_ID;
                        tnPs[0].Nodes.Add(tn);
                    }
                }
                else
                {
                    tn.Tag = m_ID;
                    backRoot.Nodes.Add(tn);
                }

                if (tvwDirMedical.SelectedNode == null)
                {
                    tvwDirMedical.SelectedNode = tn;
                }
            }
            // Expanding every node shows the filtered entries without the user opening
            // directories.
            tvwDirMedical.ExpandAll();
        }

        /// <summary>
        /// 初始化日常规范西药处方库，默认显示第一个
        /// </summary>
        private void InitNodeFormulae()
        {
            // Same two-root layout and two passes as the template tree, using the Western formulae
            // directories and the GetFormulae entries.
            tvwFormulae.Nodes.Clear();
            TreeNode formRoot = new TreeNode("处方库", 5, 5);
            formRoot.Name = FORM_ROOT_CODE;
            tvwFormulae.Nodes.Add(formRoot);

            TreeNode backRoot = new TreeNode(BACK_ROOT, 4, 4);
            backRoot.Name = BACK_ROOT_CODE;
            tvwFormulae.Nodes.Add(backRoot);

            DataTable dirFormulae = dirFormulaeBLL.GetDirFormulaeByType("DR");
            DataRow dr;

            TreeNode tn;
            string dir_ParentID;
            TreeNode[] tnPs;
            foreach (DataRow drTemp in dirFormulae.Rows)
            {
                dr = drTemp;
                tn = new TreeNode(dr["Name"].ToString(), 2, 2);
                tn.Name = dr["ID"].ToString();
                dir_ParentID = dr["ParentID"].ToString();
                if (dir_ParentID == "0")
                {
                    formRoot.Nodes.Add(tn);
                }
                else
                {
                    tnPs = formRoot.Nodes.Find(dir_ParentID.ToString(), true);
                    if (tnPs.Length > 0)
                    {
                        tnPs[0].Nodes.Add(tn);
                    }
                }
                
            }

            DataTable tblFormulae = formulaeBLL.GetFormulae();
            foreach (DataRow drTemp2 in tblFormulae.Rows)
            {
                dr = drTemp2;
                tn = new TreeNode(String.Format("{0}({1})", dr["Name"].ToString(), dr["ClinicalDiagnosis"].ToString()), 1, 0);
                // A ParentID that is not an integer throws here, as in the other builders.
                int m_ParentID=Int32.Parse( dr["ParentID"].ToString());
                string m_ID = dr["ID"].ToString();
                if (m_ParentID > 0)
                {
                    tn.Name = "FJ_" + m_ID;
                    tnPs = formRoot.Nodes.Find(m_ParentID.ToString(), true);
                    if (tnPs.Length > 0)
                    {
                        tn.Tag = m_ID;
                        tnPs[0].Nodes.Add(tn);
                    }
                }
                else
                {
                   tn.Tag = m_ID;
                   backRoot.Nodes.Add(tn);
                }

                // The first formula row read becomes the default selection.
                if (tvwFormulae.SelectedNode == null)
                {
                    tvwFormulae.SelectedNode = tn;
                }
            }
        }


        /// <summary>
        /// Filtered counterpart of InitNodeFormulae: the given table supplies the formula entries,
        /// directories are reloaded from GetDirFormulaeByType("DR"), and the whole tree is expanded
        /// at the end.
        /// </summary>
        private void FindNodeFormulae(DataTable tblFormulae)
        {
            tvwFormulae.Nodes.Clear();
            TreeNode formRoot = new TreeNode("处方库", 5, 5);
            formRoot.Name = FORM_ROOT_CODE;
            tvwFormulae.Nodes.Add(formRoot);

            TreeNode backRoot = new TreeNode(BACK_ROOT, 4, 4);
            backRoot.Name = BACK_ROOT_CODE;
            tvwFormulae.Nodes.Add(backRoot);

            DataTable dirFormulae = dirFormulaeBLL.GetDirFormulaeByType("DR");
            DataRow dr;
            TreeNode tn;
            string dir_ParentID;
            TreeNode[] tnPs;
            foreach (DataRow drTemp in dirFormulae.Rows)
            {
                dr = drTemp;
                tn = new TreeNode(dr["Name"].ToString(), 2, 2);
                tn.Name = dr["ID"].ToString();
                dir_ParentID = dr["ParentID"].ToString();
                if (dir_ParentID == "0")
                {
                    formRoot.Nodes.Add(tn);
                }
                else
                {
                    tnPs = formRoot.Nodes.Find(dir_ParentID.ToString(), true);
                    if (tnPs.Length > 0)
                    {
                        tnPs[0].Nodes.Add(tn);
                    }
                }

            }

            foreach (DataRow drTemp2 in tblFormulae.Rows)
            {
                dr = drTemp2;
                tn = new TreeNode(String.Format("{0}({1})", dr["Name"].ToString(), dr["ClinicalDiagnosis"].ToString()), 1, 0);
                int m_ParentID = Int32.Parse(dr["ParentID"].ToString());
                string m_ID = dr["ID"].ToString();
                if (m_ParentID > 0)
                {
                    tn.Name = "FJ_" + m_ID;
                    tnPs = formRoot.Nodes.Find(m_ParentID.ToString(), true);
                    if (tnPs.Length > 0)
                    {
                        tn.Tag = m_ID;
                        tnPs[0].Nodes.Add(tn);
                    }
                }
                else
                {
                    tn.Tag = m_ID;
                    backRoot.Nodes.Add(tn);
                }

                if (tvwFormulae.SelectedNode == null)
                {
                    tvwFormulae.SelectedNode = tn;
                }
            }
            tvwFormulae.ExpandAll();
        }

        /// <summary>
        /// 初始化日常规范方剂处方库，默认显示第一个
        /// </summary>
        private void InitNodeChsFormulae()           
        {
            // Unlike the other builders, this one reuses the form fields formulaeRoot and backRoot
            // across calls. Their children are cleared and the same node objects are attached to
            // the emptied tree, so code that holds these fields sees the rebuilt content.
            tvwChsFormulae.Nodes.Clear();
            formulaeRoot.Nodes.Clear();
            backRoot.Nodes.Clear();
            formulaeRoot.Name = FORM_ROOT_CODE;
            backRoot.Name= BACK_ROOT_CODE;

            tvwChsFormulae.Nodes.Add(formulaeRoot);
            tvwChsFormulae.Nodes.Add(backRoot);
            
            
            DataTable tblDirChsFormulae = dirChsFormulaeBLL.GetDirChsFormulaeByType("DR");
            DataRow dr;

            TreeNode tnCur;
            string strParentID;
            TreeNode[] tnPs;
            foreach (DataRow drTemp in tblDirChsFormulae.Rows)
            {
                dr = drTemp;
                tnCur = new TreeNode(dr["Name"].ToString(), 2, 2);
                tnCur.Name = dr["ID"].ToString();
                strParentID = dr["ParentID"].ToString();

                if (strParentID == "0")
                {
                    formulaeRoot.Nodes.Add(tnCur);
                }
                else
                {
                    


                    tnPs = formulaeRoot.Nodes.Find(strParentID.ToString(), true);
                    if (tnPs.Length > 0)
                    {
                        tnPs[0].Nodes.Add(tnCur);
                    }
                }

                

            }

            DataTable tblChsFormulae = chsFormulaeBLL.GetChsFormulae();
            TreeNode tn;
            int m_ParentID;
            string m_ID;
            foreach (DataRow drTemp2 in tblChsFormulae.Rows)
            {
                dr = drTemp2;
                // Chinese formula labels show only the name, with no diagnosis in parentheses.
                tn = new TreeNode(dr["Name"].ToString(), 1, 0);
                m_ParentID = Int32.Parse(dr["ParentID"].ToString());
                m_ID = dr["ID"].ToString();
                // Same filing rule as the other trees: a positive ParentID goes under a directory
                // with Name "FJ_" + ID, anything else goes to backRoot.
                if (m_ParentID > 0)
                {
                    tn.Name = "FJ_"+m_ID;                       
                    tnPs = formulaeRoot.Nodes.Find(m_ParentID.ToString(), true);
                    if (tnPs.Length > 0)
                    {
                        tn.Tag = m_ID;
                        tnPs[0].Nodes.Add(tn);
                    }
                }
                else
                {
                    tn.Tag = m_ID;
                    backRoot.Nodes.Add(tn);
                }

                // The first formula row read becomes the default selection.
                if (tvwChsFormulae.SelectedNode == null)
                {
                    tvwChsFormulae.SelectedNode = tn;
                }
            }
        }

        /// <summary>
        /// 添加带处理的病历，实行患者列表存储
        /// </summary>
        /// <param name="delayPatient"></param>
        private void AddDelayPatient(PrescriptionDelay delayPatient)
        {
            // count - 1 is the index of the row created when RowCount is raised below.
            int count = dgvDelay.RowCount + 1;

#region 挂号ID保存
            // The ID is the current time as HHmmss, with "_1", "_2" and so on added on a clash; a
            // second patient held at 10:30:15 becomes "103015_1". Any ID the patient already had
            // is overwritten.
            string baseID = DateTime.Now.ToString("HHmmss");
            string delayID = baseID;
            int suffix = 1;
            while (dirPatinetInfo.ContainsKey(delayID))
            {
                delayID = baseID + "_" + suffix++;
            }
            delayPatient.Patient.ID = delayID;
#endregion

            // The dictionary key and the grid's PatientID cell share this ID, which is how the
            // entry can be found again from a grid row.
            dirPatinetInfo.Add(delayPatient.Patient.ID, delayPatient);

            dgvDelay.RowCount = count;
            dgvDelay.Rows[count - 1].Cells["Name"].Value = delayPatient.Patient.Name;
            // A Sex value of true is shown as male and false as female.
            if (delayPatient.Patient.Sex)
            {
                dgvDelay.Rows[count - 1].Cells["Sex"].Value = "男";
            }
            else
            {
                dgvDelay.Rows[count - 1].Cells["Sex"].Value = "女";
            }
            // The age and its unit are joined as text, with the unit string appended directly
            // after the number.
            dgvDelay.Rows[count - 1].Cells["Age"].Value = delayPatient.Patient.Age + delayPatient.Patient.AgeUnit;
            dgvDelay.Rows[count - 1].Cells["Get"].Value = "取单";
            dgvDelay.Rows[count - 1].Cells["PatientID"].Value = delayPatient.Patient.ID;
            // After the patient is held, the Western pane is cleared if its tab is selected;
            // otherwise the Chinese pane is cleared, whichever other tab is showing.
            if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
            {
                mdcPrescriptionView.ClearText();
            }
            else
            {
                mdcChsPrescriptionView1.ClearTextChs();
            }
            
        }
        
        /// <summary>
        /// 刷新处方显示
        /// </summary>
        /// <param name="prescriptionDelay"></param>
        private void ShowData(PrescriptionDelay prescriptionDelay)
        {
            //判断当前区域是否有病历或处方没有保存
            IsSave(true);
            //基本信息
            UserLogin.CurrentPatient = prescriptionDelay.PaientPass;
            // Before this point, IsSave(true) prompts for any unsaved work and the held patient
            // becomes UserLogin.CurrentPatient. The patient pane is opened only when
            // SysConfig.IsMedicalRecord is set.
            if (SysConfig.IsMedicalRecord)
            {
                this.patientInfoView1.Open();
            }
            // Only one branch shows the entry, in this order of priority: patient info, then
            // medical record, then prescriptions.
            if (prescriptionDelay.PatientMedicalRecord.PatientInfo != null)
            {
                tbcPrescription.SelectedTab = tbpPatientInfo;
                // The other panes are cleared only when the held patient's name differs from the
                // one on screen, so the same patient's other work stays.
                if (!patientInfoView1.PatientName.Equals(prescriptionDelay.Patient.Name))
                {
                    patientInfoView1.Clear();
                    medicalRecordsEdit1.Open();
                    mdcPrescriptionView.ClearText();
                    mdcChsPrescriptionView1.ClearTextChs();
                }
                patientInfoView1.ShowData(prescriptionDelay.PatientMedicalRecord.PatientInfo, prescriptionDelay.PatientMedicalRecord.PatientInfoMedical);
            }
            else if (prescriptionDelay.MedicalRecord.MedicalRecords != null)
            {
                tbcPrescription.SelectedTab = tbpMedicalRecords;
                medicalRecordsEdit1.Open();
                // The record layout is switched only when the held record's type code differs from
                // the current patient's: InitialVisit for code "1", AppointmentOnly for any other
                // code.
                if (prescriptionDelay.MedicalRecord.TypeCode != UserLogin.CurrentPatient.MedicalType)
                {
                    if (prescriptionDelay.MedicalRecord.TypeCode.Equals("1"))
                    {
                        medicalRecordsEdit1.InitialVisit();
                    }
                    else
                    {
                        medicalRecordsEdit1.AppointmentOnly();
                    }
                }
                medicalRecordsEdit1.ShowData(prescriptionDelay.MedicalRecord.MedicalRecords);
            }
            else
            {
                // If both detail lists have lines, the Chinese tab wins because it is selected
                // last; if neither has lines, the tab stays as it was.
                if (prescriptionDelay.MedicineDetail.Count > 0)
                {
                    tbcPrescription.SelectedTab = tbpMdcPrescription;    
                }
                if(prescriptionDelay.ChineseMedicineDetail.Count > 0)
                {
                    tbcPrescription.SelectedTab = tbpMdcChsPrescription;
                }
                // Any tab other than the Western one, including an unchanged non-prescription tab,
                // hands the entry to the Chinese pane.
                if (tbcPrescription.SelectedTab.Name == "tbpMdcPrescription")
                {
                    mdcPrescriptionView.ShowData(prescriptionDelay);
                }
                else mdcChsPrescriptionView1.ShowData(prescriptionDelay);
            }                       
        }

        /// <summary>
        /// 移除带处理的处方，实现患者列表存储异常
        /// </summary>
        /// <param name="id"></param>
        private void RemoveDelayPatient(string id)
        {

            // If id is not in the dictionary, pd stays null and that null is passed to ShowData.
            PrescriptionDelay pd = null;
            dirPatinetInfo.TryGetValue(id, out pd);

            // The entry is shown before it is removed, so if ShowData throws, the entry stays in
            // dirPatinetInfo. This method does not touch dgvDelay.
            ShowData(pd);
            
                dirPatinetInfo.Remove(id);

        }


        /// <summary>
        /// 项目费用获得新ID
        /// </summary>
        /// <returns></returns>
        public String GetItemFeesNewID()
        {
            //判断是否启用了项目收费
            if (!lblFeesID.Visible)
            {
                // A hidden fee label is treated as item fees being switched off, and an empty ID
                // is returned.
                return "";
            }

            //MYYMMDDUUNNNNN
            //YY年，MM月，DD日，UU用户，NNNNN= 五位数量字（1-99999）
            string baseID = "M" +DateTime.Now.ToString("yyMMdd")+ UserLogin.MdcUserID.ToString("00");
            // The base is nine characters long: "M", six date digits and two user digits; user 3
            // gives "M" + yyMMdd + "03".
            int index = 0;
            // GetMaxID supplies the day's highest existing ID for this base in a MaxID column.
            DataTable itemFees = itemFeesBLL.GetMaxID(baseID);
            if (itemFees.Rows.Count > 0)
            {
                //非数据库属性，查询当前当日ID最大值
                string strMaxID = itemFees.Rows[0]["MaxID"].ToString();
                if (strMaxID != "")
                {
                    // Substring(9, 5) takes the five sequence digits that follow the base. A MaxID
                    // ending in "0300042" gives 42, and the method returns the base + "00043".
                    // With no row or an empty MaxID, index stays 0, so the day's first ID ends in
                    // "00001".
                    index = Int32.Parse(strMaxID.Substring(9, 5));
                }
            }
            index++;

            return baseID + index.ToString("00000");
        }

    }
}
