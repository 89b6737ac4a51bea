/*
 * Loads a stored or new prescription into the control, prices its herb rows and keeps the totals
 * and edit state current. OpenPrescriptionChs reads the header, patient and herb items from server
 * tables (the G-prefixed BLLs) or local tables, depending on CurrentPatient.IsServer, and fills
 * the 36 row controls in order. A flag, isLoad, decides whether the rows are repriced from stock
 * or keep their stored prices, and the method then picks edit or view mode.
 * IsBRIMETECPrescribeState supplies that flag in connected mode, and SumChsPrescription turns the
 * per-dose row sums into totals. The ShowData overloads fill the same fields from a
 * PrescriptionDelay model, and ModeViewMdcChs locks the form and sets ModeState.View, which makes
 * SumChsPrescription return without computing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.Ctrl
{ 
    public partial class MdcChsPrescriptionView : UserControl
    {
        #region IPrescriptionMdc 成员

        /// <summary> 中药处方显示与更新处方
        public void OpenPrescriptionChs(string id)
        {
            cboChsSubject.Text =Facade.UserLogin.DoctorSubjectStudio;
            bool isLoad = false;
            string strTemp;
            //处方为新建处方时计算加载项
            if (string.IsNullOrEmpty(id))
            {
                isLoad = true;//处方新增时中药处方的项目行初始可编辑状态
                lblPatientID.Text = Facade.UserLogin.CurrentPatient.PaientID;
                //个人
                strTemp = "ZR" + DateTime.Now.ToString("yyMMdd") + "0";
                if (Facade.UserLogin.MdcUserID > -1)
                {
                    strTemp += Facade.UserLogin.MdcUserID.ToString("00");
                }
                else
                {
                    strTemp += "00";//药师
                }

                //服务器数据库
                if (Facade.UserLogin.CurrentPatient.IsServer)
                {
                    lblChsID.Text = gPrescriptionInfoBLL.GetNewID(strTemp);
                }
                else
                {
                    lblChsID.Text = prescriptionInfoBLL.GetNewID(strTemp);
                }
                txtChsClinicalDiagnosis.Items.Clear();
                txtChsClinicalDiagnosis.Text = "";
            }
            System.Data.DataRow datarow = null;

            // Today is the default date. A stored record replaces it below.
            dtpChsPrescriptionDate.Value = DateTime.Now.Date;
            System.Data.DataTable dt = new System.Data.DataTable();

            //服务器数据库
            if (Facade.UserLogin.CurrentPatient.IsServer)
            {
                dt = gPrescriptionInfoBLL.GetPrescriptionInfoByID(id);
            }
            else
            {
                dt = prescriptionInfoBLL.GetPrescriptionInfoByID(id);
            }
            // Cleared first so that, when no record is found, the medical record check below sees
            // an empty number.
            txtChsPatientNo.Text = "";

            if (dt.Rows.Count > 0)
            {
                datarow = dt.Rows[0];
                txtChsAllocationDruggist.Text = datarow["AllocateDruggist"].ToString();

                strTemp = datarow["ClinicalDiagnosis"].ToString();

                if (!string.IsNullOrEmpty(strTemp))
                {
                    txtChsClinicalDiagnosis.Items.Clear();
                    txtChsClinicalDiagnosis.Items.Add(strTemp);
                    if (txtChsClinicalDiagnosis.Text != strTemp)
                    {
                        txtChsClinicalDiagnosis.Text = strTemp;
                    }
                    txtChsClinicalDiagnosis.Height = 20;
                }
                else
                {
                    txtChsClinicalDiagnosis.Items.Clear();
                    txtChsClinicalDiagnosis.Text = "";
                }
                // A prescribed record gets rows that cannot be edited. A DBNull flag leaves isLoad
                // as it was, and any text other than "True" or "False" makes bool.Parse throw.
                if (datarow["IsPrescribe"] != null && datarow["IsPrescribe"] != DBNull.Value)
                {
                    isLoad = !(bool.Parse(datarow["IsPrescribe"].ToString()));
                }

                txtChsSendDruggist.Text = datarow["DruggistSender"].ToString();
                cboChsPayType.Text = Model.PrescriptionInfo.GetFeesType(datarow["FeesType"].ToString());
                txtChsSum.Text = datarow["Formal"].ToString();
                txtChsPatientNo.Text = datarow["MedicalRecordID"].ToString();
                txtChsPrescriptionDoctor.Text = datarow["PrescribingDoctor"].ToString();
                dtpChsPrescriptionDate.Value = Convert.ToDateTime(datarow["PrescriptionDate"]);
                txtChsMemo.Text = datarow["Remark"].ToString();
                txtChsExamineDoctor.Text = datarow["ReviewDoctor"].ToString();
                txtChsCheckDruggist.Text = datarow["ReviewDruggist"].ToString();
                cboChsSubject.Text = datarow["SubjectType"].ToString();
                numAmount.Value = Convert.ToDecimal(datarow["Recipes"]);
                cboChsPrescriptionType.Text = datarow["Type"].ToString();
                // For a stored record, the on-screen ID is the requested id, not a newly generated
                // one.
                lblChsID.Text = id;
                lblChsCost.Text = datarow["Cost"].ToString();
                lblPatientID.Text = datarow["PatientID"].ToString();
                //其他项转到指定位置
                effectiveDate.SetDate(datarow["EffectiveCode"].ToString());
            }
            else
            {
                //是否连接了干部医院管理模块
                if (Config.IsConnectBRIMETEC)
                {
                    //医师为当前登陆者
                    txtChsPrescriptionDoctor.Text = Facade.UserLogin.MdcUserName;//当前登录
                }
                else
                {
                    //医师为当前登陆者
                    txtChsPrescriptionDoctor.Text = PrescriptionDoctor_PRO;
                }
                //取得HHY服务器数据 国医国药
                if (!string.IsNullOrEmpty(Facade.UserLogin.MIRIVEXRealName))
                {
                    // A non-empty real name from UserLogin replaces whichever doctor name was
                    // chosen above.
                    txtChsPrescriptionDoctor.Text = Facade.UserLogin.MIRIVEXRealName;
                }
            }
            //获取病历号 病历号
            if (IsMedicalRecord_PRO)
            {
                // An empty record number, or "0", is replaced by the current patient's medical
                // record ID.
                if (string.IsNullOrEmpty(txtChsPatientNo.Text) | txtChsPatientNo.Text.Equals("0"))
                {
                    txtChsPatientNo.Text = Facade.UserLogin.CurrentPatient.MedicalRecordID;
                }//获取默认的病历号
                mdcChsPrescriptionRow1.Focus();
            }

            System.Data.DataTable dtPatient = patientInfoBLL.GetPatientInfoByID(lblPatientID.Text);

            //服务器数据库
            if (Facade.UserLogin.CurrentPatient.IsServer)
            {
                dtPatient = gPatientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            }
            else
            {
                dtPatient = patientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            }

            // Patient fields keep their previous contents when no patient row is found for
            // lblPatientID.
            if (dtPatient.Rows.Count > 0)
            {
                datarow = dtPatient.Rows[0];
                txtChsHealthyID.Text = datarow["HealthyID"].ToString();
                txtChsAddress.Text = datarow["Address"].ToString();
                // Common.Tool.GetAge builds the displayed age from the stored age, the person ID,
                // the registration date and the age unit.
                txtChsAge.Text = Common.Tool.GetAge(datarow["Age"].ToString(), datarow["PersonID"].ToString(), Convert.ToDateTime(datarow["LoginDate"]), datarow["AgeUnit"].ToString());
                cboChsAgeUnit.Text = datarow["AgeUnit"].ToString();
                txtChsName.Text = datarow["Name"].ToString();
                if (bool.Parse(datarow["Sex"].ToString()))
                {
                    cboChsSex.Text = "男";
                }
                else
                {
                    cboChsSex.Text = "女";
                }
                txtChsPersonNo.Text = datarow["PersonID"].ToString();
                txtChsWeight.Text = datarow["Weight"].ToString();
                cboChsNation.Text = datarow["Nation"].ToString();
                txtChsTelephone.Text = datarow["Telephone"].ToString();
            }
            //处方项
            BLL.PrescriptionChineseMedicineBLL prescriptionMedicineBLL = new BLL.PrescriptionChineseMedicineBLL();
            //服务器数据库
            BLL.GPrescriptionChineseMedicineBLL gPrescriptionMedicineBLL = new BLL.GPrescriptionChineseMedicineBLL();

            System.Data.DataTable dtMedicine = prescriptionMedicineBLL.GetPrescriptionMedicineByID(id);

            //服务器数据库
            if (Facade.UserLogin.CurrentPatient.IsServer)
            {
                dtMedicine = gPrescriptionMedicineBLL.GetPrescriptionMedicineByID(id);
            }
            else
            {
                dtMedicine = prescriptionMedicineBLL.GetPrescriptionMedicineByID(id);
            }

            // SaveSate.ChinesePrescription tells other code whether a save inserts a new
            // prescription (false) or updates one (true). It depends only on whether herb items
            // exist.
            if (dtMedicine.Rows.Count < 1)
            {
                Facade.UserLogin.SaveSate.ChinesePrescription = false;//处方不存在时为成新处方
            }
            else
            {
                Facade.UserLogin.SaveSate.ChinesePrescription = true;//处方存在时为修改处方
            }
            //连接干部医院门诊管理模块的收费系统
            if (Config.IsConnectBRIMETEC & Config.ConnectVer.Equals("多机版"))
            {
                //获取处方状态 从干部医院门诊管理系统中获取对该处方的状态 true 已收费 false 未收费
                if (!Common.BRIMETEC_DB.IsUserPay)
                {
                    //判断是否为发药后修改 处方转到药房后，在本系统中新增处方
                    isLoad = IsBRIMETECPrescribeState(Facade.UserLogin.CurrentPatient.PaientID, id);

                    //控制两套系统连接时的发送修改行为 此处禁止了处方发送后处方不被修改
                    if (!Common.BRIMETEC_DB.IsUserUpdate)
                    {
                        // With IsUserUpdate off, the rows are made editable whatever
                        // IsBRIMETECPrescribeState returned.
                        isLoad = true;
                    }
                }//联机版只能在医嘱预约模块导入过来
            }
            // Row i shows item i - 1. Items past the 36th are not shown, and rows past the item
            // count are cleared.
            int i = 1;
            string tempName;
            MdcChsPrescriptionRow row;    //每一行
            BLL.MdcChsRoomBLL mdcChsRoomBLL;    //中药库药品操作类
            System.Data.DataTable dt1;
            System.Data.DataRow mdcRow;
            System.Data.DataTable tableFormulae;
            //遍历处方行清空数据
            while (i < 37)
            {
                tempName = "mdcChsPrescriptionRow" + i;
                row = this.Controls[tempName] as MdcChsPrescriptionRow;
                // Clearing first keeps values from the previously shown prescription out of rows
                // that this one does not fill.
                row.ClearText();

                #region "干部医院管理系统连接..."
                if (Config.IsConnectBRIMETEC)//连接
                {
                    // Only the connected path sets IsCheck. The standalone path below reads
                    // whatever value IsCheck already has.
                    row.IsCheck = isLoad;//处方的编辑状态 isload处方可否添加项
                    if (i > dtMedicine.Rows.Count)
                    {
                        //处方项显示为空
                        row.ClearText();
                    }
                    else
                    {
                        //处方条目存在
                        //值为true 用中药系统中最新的价格替换处方中价格
                        //值为false 用处方中存储的价格
                        if (row.IsCheck)
                        {
                            //处方项未被收费
                            //新建的处方项数量为0 从系统中获取药品名称、信息、价格替代数据库中
                            //服务器返回新方信息 默认数量
                            txtChsSum.Enabled = false;

                            datarow = dtMedicine.Rows[i - 1];
                            row.ID = datarow["ID"].ToString();
                            row.Count = datarow["Count"].ToString();
                            row.UseWay = datarow["UseWay"].ToString();
                            row.Standards = datarow["Standards"].ToString();
                            row.MedicalInsuranceID = datarow["MedicalInsuranceID"].ToString();
                            mdcChsRoomBLL = new BLL.MdcChsRoomBLL();
                            // The stored item ID is the stock key. A match takes the current stock
                            // name, unit, prices and stock count, and sets RelationID so that
                            // SumChsPrescription counts the row. No match falls back to the stored
                            // values with an empty RelationID, so the row is left out of the
                            // totals and gets the NO_RELATION tooltip.
                            dt1 = mdcChsRoomBLL.GetSell(row.ID);//中药药品信息
                            //取不到药品信息则两套系统部是同一数据库则处方项该重新发送
                            if (dt1.Rows.Count > 0)
                            {
                                mdcRow = dt1.Rows[0];
                                row.NameMdc = mdcRow["Name"].ToString();
                                row.Unit = mdcRow["Unit"].ToString();
                                row.UnitCode = mdcRow["UnitCode"].ToString();
                                if (!string.IsNullOrEmpty(mdcRow["InPrice"].ToString()))
                                {
                                    row.InPrice = float.Parse(mdcRow["InPrice"].ToString());
                                }
                                // In prescribing mode the stock price is multiplied by the doctor
                                // discount. For example, 3.00 with a discount of 0.9 gives 2.70.
                                if (Common.BRIMETEC_DB.IsPrescribe)//开处方设置按折扣价计算
                                {
                                    //医生按折扣价计算
                                    row.OutPrice = float.Parse(mdcRow["OutPrice"].ToString()) * Common.BRIMETEC_DB.MdcChsDoctorDiscount;
                                }
                                else
                                {
                                    row.OutPrice = float.Parse(mdcRow["OutPrice"].ToString());
                                }
                                row.InStorageDate = Convert.ToDateTime(mdcRow["InStorageDate"]);
                                row.PriceCode = mdcRow["PriceCode"].ToString();
                                row.CurCount = float.Parse(mdcRow["Count"].ToString());//库存数量
                                row.RelationID = mdcRow["ID"].ToString();//保存药品药品名称
                                // Both sums are for one dose and are rounded to 4 decimals. The
                                // dose count is applied in SumChsPrescription.
                                float cache = float.Parse(row.Count);
                                //加载时计算不改变数量
                                row.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(cache * row.OutPrice), 4));//总价
                                row.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(cache * row.InPrice), 4));//费用
                            }
                            else
                            {
                                //此行为不可计算行
                                row.RelationID = "";
                                row.NameMdc = datarow["Name"].ToString();
                                row.Count = datarow["Count"].ToString();
                                row.Unit = datarow["Unit"].ToString();
                                row.UnitCode = datarow["UnitCode"].ToString();
                                row.UseWay = datarow["UseWay"].ToString();
                                row.Standards = datarow["Standards"].ToString();
                                row.MedicalInsuranceID = datarow["MedicalInsuranceID"].ToString();
                                //取处方中价格              
                                if (!string.IsNullOrEmpty(datarow["Price"].ToString()))
                                {
                                    row.OutPrice = Convert.ToSingle(datarow["Price"].ToString());
                                }
                                if (!string.IsNullOrEmpty(datarow["InPrice"].ToString()))
                                {
                                    row.InPrice = Convert.ToSingle(datarow["InPrice"].ToString());
                                }
                            }
                        }
                        else//后续未扣费的按独立系统显示及操作 处方项已被收费不需重新计算
                        {
                            // The stored name, count and prices are shown unchanged. The empty
                            // RelationID keeps the row out of the totals.
                            datarow = dtMedicine.Rows[i - 1];
                            row.ID = datarow["ID"].ToString();
                            row.RelationID = "";
                            row.NameMdc = datarow["Name"].ToString();
                            row.Count = datarow["Count"].ToString();
                            row.Unit = datarow["Unit"].ToString();
                            row.UnitCode = datarow["UnitCode"].ToString();
                            row.UseWay = datarow["UseWay"].ToString();
                            row.Standards = datarow["Standards"].ToString();
                            row.MedicalInsuranceID = datarow["MedicalInsuranceID"].ToString();
                            //提取有效药品价格名称
                            if (!string.IsNullOrEmpty(datarow["Price"].ToString()))
                            {
                                row.OutPrice = Convert.ToSingle(datarow["Price"].ToString());
                            }
                            if (!string.IsNullOrEmpty(datarow["InPrice"].ToString()))
                            {
                                row.InPrice = Convert.ToSingle(datarow["InPrice"].ToString());
                            }
                        }
                    }
                    #endregion
                    #region "独立系統..."
                }//不连接干部医院管理系统时，从处方中获得数据
                else if (i > dtMedicine.Rows.Count)
                {
                    //该行中药无数据
                    row.ClearText();
                }
                else
                {
                    //处方项存在 获取药品价格等信息
                    if (row.IsCheck)//判断处方项是否被扣费
                    {
                        // An editable row links to its own item ID, so it counts in the totals. A
                        // row that cannot be edited gets an empty RelationID and does not count.
                        datarow = dtMedicine.Rows[i - 1];
                        row.ID = datarow["ID"].ToString();
                        //后续关联 新方用系统中药品价格
                        row.RelationID = datarow["ID"].ToString();
                        row.NameMdc = datarow["Name"].ToString();
                        row.Count = datarow["Count"].ToString();
                        row.Unit = datarow["Unit"].ToString();
                        row.UnitCode = datarow["UnitCode"].ToString();
                        row.UseWay = datarow["UseWay"].ToString();
                        row.Standards = datarow["Standards"].ToString();
                        row.MedicalInsuranceID = datarow["MedicalInsuranceID"].ToString();
                        if (!string.IsNullOrEmpty(datarow["Price"].ToString()))
                        {
                            row.OutPrice = Convert.ToSingle(datarow["Price"].ToString());
                        }
                        if (!string.IsNullOrEmpty(datarow["InPrice"].ToString()))
                        {
                            row.InPrice = Convert.ToSingle(datarow["InPrice"].ToString());
                        }
                    }
                    //新方已有扣费 提取处方中药品价格
                    else
                    {
                        datarow = dtMedicine.Rows[i - 1];
                        row.ID = datarow["ID"].ToString();
                        row.RelationID = "";
                        row.NameMdc = datarow["Name"].ToString();
                        row.Count = datarow["Count"].ToString();
                        row.Unit = datarow["Unit"].ToString();
                        row.UnitCode = datarow["UnitCode"].ToString();
                        row.UseWay = datarow["UseWay"].ToString();
                        row.Standards = datarow["Standards"].ToString();
                        row.MedicalInsuranceID = datarow["MedicalInsuranceID"].ToString();
                        if (!string.IsNullOrEmpty(datarow["Price"].ToString()))
                        {
                            row.OutPrice = Convert.ToSingle(datarow["Price"].ToString());
                        }
                        if (!string.IsNullOrEmpty(datarow["InPrice"].ToString()))
                        {
                            row.InPrice = Convert.ToSingle(datarow["InPrice"].ToString());
                        }
                    }
                    //处理数据 独立系统加载中药时更新药品价格
                    tableFormulae = null;
                    // Both branches are then repriced from the dictionary. An ID that
                    // Common.Tool.IsNumber accepts is looked up by number, and any other ID, such
                    // as an "F" formula code, by ID. A missing price sets OutPrice to 0 and leaves
                    // MdcSum as it was, and a found price recomputes MdcSum rounded to 3 decimals.
                    if (Common.Tool.IsNumber(row.ID))//判别药品编号id
                    {
                        tableFormulae = BLL.DictionaryMdcChsBLL.Instance.GetDictionaryMdcChsByNo(row.ID);
                    }
                    else
                    {
                        tableFormulae = BLL.DictionaryMdcChsBLL.Instance.GetDictionaryMdcChsByID(row.ID);
                    }
                    if (tableFormulae.Rows.Count > 0)
                    {
                        if (tableFormulae.Rows[0]["Price"] == null || string.IsNullOrEmpty(tableFormulae.Rows[0]["Price"].ToString()))
                        {
                            //药品价格返回为null 警告报错2
                            row.OutPrice = 0;
                        }
                        else
                        {
                            row.OutPrice = float.Parse(tableFormulae.Rows[0]["Price"].ToString());
                            row.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(row.Count) * row.OutPrice), 3));//总价
                        }
                    }
                }
                #endregion

                i++;
            }

            string PatientID;
            // In standalone mode, the dates are compared as yyyyMMdd strings: a prescription dated
            // today opens for editing and an older one opens read-only. In connected "多机版" mode,
            // isLoad selects edit mode and a fresh total, otherwise the view is read-only when
            // items exist. In connected mode with IsUserPay on, the view is read-only when items
            // exist and isLoad is false. With IsUserPay off outside "多机版", the current mode is
            // left as it is.
            if (!Config.IsConnectBRIMETEC)
            {
                //未连接干部医院管理系统
                if (dtpChsPrescriptionDate.Value.ToString("yyyyMMdd").Equals(DateTime.Now.ToString("yyyyMMdd")))
                {
                    //为当天处方 新方可修改
                    ModeEditMdcChs();
                }
                else
                {
                    //非当天处方 历史处方不可修改
                    ModeViewMdcChs();
                }
            }
            else
            {
                //连接干部医院管理系统
                //多机版
                if (Config.ConnectVer.Equals("多机版"))
                {
                    PatientID = Facade.UserLogin.CurrentPatient.PaientID;
                    if (isLoad)
                    {
                        //新建处方编辑状态
                        ModeEditMdcChs();
                        SumChsPrescription();
                    }
                    else
                    {
                        //修改处方 if(dt.row.Count>0) 如果无处方就取历史处方
                        if (dtMedicine.Rows.Count > 0 && !isLoad)
                        {
                            ModeViewMdcChs();
                        }
                        else
                        {
                            ModeEditMdcChs();
                        }
                    }
                }//联机版
                else if (Common.BRIMETEC_DB.IsUserPay)
                {
                    if (dtMedicine.Rows.Count > 0 && !isLoad)
                    {
                        ModeViewMdcChs();
                    }
                    else
                    {
                        ModeEditMdcChs();
                        SumChsPrescription();
                    }

                }
            }


        }


        /// <summary>
        /// A true result means the prescription may still be edited. Patient states up to 11 with a
        /// LoginDBType containing "Computers" check the stored record: "HisComputers" returns the
        /// opposite of IsPrescribe, other types return true, and a missing record returns
        /// IsUserPay. Other login types return true. State 12 returns the opposite of IsPrescribe
        /// when the record exists. Any other state, state 12 without a record, or no patient row
        /// returns false. For example, state 5 under "HisComputers" with IsPrescribe true returns
        /// false.
        /// </summary>
        public bool IsBRIMETECPrescribeState(string patientID, string presctipID)
        {
            //处方编号为空的处方修改行为允许
            if (string.IsNullOrEmpty(presctipID))
                return true;
            //新建新方可发送
            //irecord不记录说明已发送，被发送过的则不可再次发送 状态2被药房修改3被药房确认发放
            BLL.GPrescriptionInfoBLL gPrescriptionBLL = new BLL.GPrescriptionInfoBLL();
            BLL.GPatientInfoBLL gPatientBLL = new BLL.GPatientInfoBLL();

            System.Data.DataTable dtPatient = gPatientBLL.GetPatientInfoByID(patientID);
            if (dtPatient.Rows.Count > 0)
            {
                // int.Parse throws if the State column is empty or not an integer.
                int patinetState = int.Parse(dtPatient.Rows[0]["State"].ToString());
                if (patinetState <= 11)
                {
                    //医护系统已登陆
                    if (Facade.UserLogin.LoginDBType.IndexOf("Computers") >= 0)
                    {
                        System.Data.DataTable dt = gPrescriptionBLL.GetPrescriptionInfoByID(presctipID);
                        if (dt.Rows.Count > 0)
                        {
                            //药房发药部分
                            if (Facade.UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                            {
                                bool isPrescribe = Convert.ToBoolean(dt.Rows[0]["IsPrescribe"]);
                                return !isPrescribe;//收费处方是允许药房发药的关键
                            }
                            else//不允许其他系统发药
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return Common.BRIMETEC_DB.IsUserPay;
                        }
                    }
                    else
                    {
                        //不允许处方发送到其他系统中
                        return true;
                    }

                }
                else if (patinetState == 12)
                {
                    System.Data.DataTable dt = gPrescriptionBLL.GetPrescriptionInfoByID(presctipID);
                    if (dt.Rows.Count > 0)
                    {
                        bool isPrescribe = Convert.ToBoolean(dt.Rows[0]["IsPrescribe"]);
                        return !isPrescribe;
                    }
                }

            }

            return false;
        }


        /// <summary> 计算总价
        public void SumChsPrescription()
        {
            if (MdcChsPrescriptionModeState == ModeState.View)
            {
                return;
            }
            float sumPrice = 0;//包含折扣
            float sumCost = 0;//不包含折扣

            MdcChsPrescriptionRow row;    //每一行
            int dayAmount = Convert.ToInt32(this.numAmount.Value);

            for (int i = 1; i < 37; i++)
            {
                string name = "mdcChsPrescriptionRow" + i;
                row = this.Controls[name] as MdcChsPrescriptionRow;

                if (!string.IsNullOrEmpty(row.RelationID))
                {
                    sumPrice += row.MdcSum;
                    sumCost += row.MdcCostSum;

                    // The remaining stock is the stock count minus the count times the doses. For
                    // example, stock 50 with a count of 10 for 6 doses leaves -10, and the count
                    // is marked in connected mode. In standalone mode a shortage leaves the
                    // count's style unchanged.
                    float countRes = row.CurCount - float.Parse(row.Count) * dayAmount;
                    if (countRes < 0)
                    {
                        if (Config.IsConnectBRIMETEC)
                        {
                            //报警
                            row.CountErr();
                        }
                    }
                    else
                    {
                        //正常
                        row.CountDefault();
                    }
                    if (row.IsCheck)
                    {
                        row.NameDefault();//颜色处理药品名称不再报异常
                    }
                }
                else
                {
                    //不能对修改的空行做关联警告
                    if (Config.IsConnectBRIMETEC)
                    {
                        if (!string.IsNullOrEmpty(row.NameMdc))
                        {
                            if (row.IsCheck)
                            {
                                row.NameNo();//药品无计算关联警告
                            }

                            row.SetToolTip(NO_RELATION);
                        }
                    }
                }
            }
            txtChsSum.Text = Math.Round(Convert.ToDouble(sumPrice * dayAmount), 2).ToString("0.00");
            lblChsCost.Text = Math.Round(Convert.ToDouble(sumCost * dayAmount), 2).ToString("0.00");
            // Disabled after each calculation so the computed total cannot be typed over.
            txtChsSum.Enabled = false;
        }



        /// <summary> 根据新小易助诊运行编辑中药
        public void ShowData(Model.PrescriptionDelay prescriptionDelay)
        {

            lblPatientID.Text = Facade.UserLogin.CurrentPatient.PaientID;

            // The return value of pagePrescription2.Open() is not used here.
            pagePrescription2.Open();

            //是否增加中药处方
            if (!string.IsNullOrEmpty(prescriptionDelay.IsPrescriptionAdd))
            {
                if (prescriptionDelay.IsPrescriptionAdd.IndexOf("true") > -1)
                {
                    //清空已用中药
                    //此处清空接受处方数据库已有的项
                    ClearMedicineChs();
                    ModeEditMdcChs();
                }
            }

            lblPatientID.Text = Facade.UserLogin.CurrentPatient.PaientID;
            cboChsPayType.Text = prescriptionDelay.Prescription.FeesType;//费用类型
            txtChsHealthyID.Text = prescriptionDelay.Patient.HealthyID;
            txtChsName.Text = prescriptionDelay.Patient.Name;//姓名
            if (prescriptionDelay.Patient.Sex)
            {
                cboChsSex.Text = "男";
            }
            else
            {
                cboChsSex.Text = "女";
            }
            cboChsNation.Text = prescriptionDelay.Patient.Nation;//民族
            txtChsAge.Text = prescriptionDelay.Patient.Age.ToString();//年龄
            cboChsAgeUnit.Text = prescriptionDelay.Patient.AgeUnit;//年龄单位
            txtChsWeight.Text = prescriptionDelay.Patient.Weight.ToString();//体重
            cboChsSubject.Text = prescriptionDelay.Prescription.SubjectType;//科别
            cboChsPrescriptionType.Text = prescriptionDelay.Prescription.PrescriptionType;//处方类型
            txtChsPersonNo.Text = prescriptionDelay.Patient.PersonID;//个人编号
            txtChsClinicalDiagnosis.Text = prescriptionDelay.Prescription.ClinicalDiagnosis;//临床诊断
            txtChsPatientNo.Text = prescriptionDelay.Prescription.MedicalRecordID;//病历号
            txtChsAddress.Text = prescriptionDelay.Patient.Address;//地址
            txtChsMemo.Text = prescriptionDelay.Prescription.Remark;//备注

            //医师签名
            txtChsPrescriptionDoctor.Text = prescriptionDelay.Prescription.PrescribingDoctor;
            txtChsExamineDoctor.Text = prescriptionDelay.Prescription.ReviewDoctor;
            txtChsSum.Text = prescriptionDelay.Prescription.Formal;
            txtChsAllocationDruggist.Text = prescriptionDelay.Prescription.AllocateDruggist;
            txtChsCheckDruggist.Text = prescriptionDelay.Prescription.ReviewDruggist;
            txtChsSendDruggist.Text = prescriptionDelay.Prescription.DruggistSender;
            // The dose count goes through Convert.ToDecimal. A NumericUpDown throws if the value
            // is outside its Minimum and Maximum.
            numAmount.Value = Convert.ToDecimal(prescriptionDelay.Prescription.Recipes);//剂数
            dtpChsPrescriptionDate.Value = prescriptionDelay.Prescription.PrescriptionDate;//处方日期
            effectiveDate.SetDate(prescriptionDelay.Prescription.EffectiveCode);//有效期

            //处方项
            ShowData(prescriptionDelay.ChineseMedicineDetail);
        }

        /// <summary> 根据集合记录赋值
        public void ShowData(List<Model.ChineseMedicine> chineseMdcList)
        {
            for (int i = 1; i <= chineseMdcList.Count; i++)
            {
                Model.ChineseMedicine chineseMdc = chineseMdcList[i - 1];
                string name = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow row = this.Controls[name] as MdcChsPrescriptionRow;
                row.ClearText();
                row.IsCheck = true;
                row.Count = chineseMdc.Count;
                row.NameMdc = chineseMdc.DrugName;
                row.ID = chineseMdc.ID;
                row.InPrice = chineseMdc.InPrice;
                row.InStorageDate = chineseMdc.InStorageDate;
                row.OutPrice = chineseMdc.OutPrice;
                row.PriceCode = chineseMdc.PriceCode;
                row.RelationID = chineseMdc.RelationID;
                row.Unit = chineseMdc.Unit;
                row.UnitCode = chineseMdc.UnitCode;
                row.UseWay = chineseMdc.Usage;
                row.MedicalInsuranceID = chineseMdc.MedicalInsuranceID;

                if (Config.IsConnectBRIMETEC)
                {
                    //医生开药时查询中药库存情况，当前药品的现库存信息等情况
                    System.Data.DataTable dtMdcRoom = mdcChsRoomBLL.GetSell(row.ID);
                    if (dtMdcRoom.Rows.Count > 0)
                    {
                        System.Data.DataRow dr = dtMdcRoom.Rows[0];

                        row.NameMdc = dr["Name"].ToString();
                        row.Unit = dr["Unit"].ToString();
                        bool isUnSell = false;
                        isUnSell = Convert.ToBoolean(dr["IsUnSell"]);
                        if (!isUnSell)//药品未停售
                        {
                            row.UnitCode = dr["UnitCode"].ToString();
                            if (!string.IsNullOrEmpty(dr["InPrice"].ToString()))
                            {
                                row.InPrice = float.Parse(dr["InPrice"].ToString());
                            }
                            if (Common.BRIMETEC_DB.IsPrescribe)//开处方设置按折扣价计算
                            {
                                //医生按折扣价计算
                                row.OutPrice = float.Parse(dr["OutPrice"].ToString()) * Common.BRIMETEC_DB.MdcChsDoctorDiscount;
                            }
                            else
                            {
                                row.OutPrice = float.Parse(dr["OutPrice"].ToString());
                            }

                            row.InStorageDate = Convert.ToDateTime(dr["InStorageDate"]);
                            row.PriceCode = dr["PriceCode"].ToString();
                            row.CurCount = float.Parse(dr["Count"].ToString());//库存数量
                            row.RelationID = dr["ID"].ToString();//保存药品药品名称
                            row.MedicalInsuranceID = dr["MedicalInsuranceID"].ToString();

                            float cache = float.Parse(row.Count);
                            //加载时计算不改变数量
                            row.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(cache * row.OutPrice), 4));//总价
                            row.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(cache * row.InPrice), 4));//费用
                            // A zero price after any discount is reported both in a message box
                            // and on the row itself.
                            if (row.OutPrice == 0)
                            {
                                //药品未定价
                                MessageBox.Show(string.Format("[{0}]未定价！", row.NameMdc), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                row.CountErr("该药品未定价！");
                            }
                        }
                        else//药品已停售
                        {
                            // A discontinued herb keeps its name but has every link and price
                            // cleared. This leaves it out of the totals and out of code matching
                            // in mdcChsPrescriptionRow22_MdcEntering.
                            row.ID = "";//去掉其他处方项对该药品的重复关联
                            row.UnitCode = "";
                            row.InPrice = 0;
                            row.OutPrice = 0;
                            row.PriceCode = "";
                            row.CurCount = 0;//库存数量
                            row.RelationID = "";//保存药品药品名称
                            row.MdcSum = 0;//总价
                            row.MdcCostSum = 0;//费用
                            row.MedicalInsuranceID = "";
                            MessageBox.Show(string.Format("[{0}]已经停售！", row.NameMdc), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            row.CountErr("该药品已经停售！");
                        }

                        // The default name style is applied to every row found in stock, whether
                        // on sale or discontinued. The warnings above are shown on the count
                        // instead.
                        row.NameDefault();//有关联药品则未发生异常
                    }
                }
            }
            // In connected mode the totals are refreshed once after all rows are filled, and the
            // 9-18 check runs when that feature is on.
            if (Config.IsConnectBRIMETEC)
            {
                //自动计算总价
                SumChsPrescription();
            }
            //设置9-18自动选中效果
            if (IsMdcChs9_18_PRO)
            {
                //自动9-18选中
                check1819.Check1819(this);
            }
        }

        #endregion

        #region 中药

        /// <summary> 改变为查看模式

        public void ModeViewMdcChs()
        {
            btnAddChs.Enabled = true;
            btnDeleteChs.Enabled = false;

            lblMdcChsChsCodeMsg.Visible = false;
            txtMdcChsChsCode.Visible = false;
            cboMdcChsChsCode.Visible = false;

            cboChsNation.Enabled = false;
            txtChsAddress.ReadOnly = true;
            txtChsAge.ReadOnly = true;
            cboChsAgeUnit.Enabled = false;
            txtChsAllocationDruggist.ReadOnly = true;

            txtChsClinicalDiagnosis.Enabled = false;

            txtChsSendDruggist.ReadOnly = true;
            cboChsPayType.Enabled = false;
            txtChsSum.ReadOnly = true;
            txtChsHealthyID.ReadOnly = true;
            txtChsPatientNo.ReadOnly = true;
            txtChsName.ReadOnly = true;
            txtChsPersonNo.ReadOnly = true;
            txtChsPrescriptionDoctor.ReadOnly = true;
            dtpChsPrescriptionDate.Enabled = false;
            txtChsMemo.ReadOnly = true;
            txtChsExamineDoctor.ReadOnly = true;
            txtChsCheckDruggist.ReadOnly = true;
            cboChsSex.Enabled = false;
            cboChsSubject.Enabled = true;
            txtChsWeight.ReadOnly = true;
            cboChsPrescriptionType.Enabled = false;
            numAmount.Enabled = false;
            lblChsCode.Visible = false;
            txtChsCodeFormulae.Visible = false;
            cboChsCodeFormulae.Visible = false;
            btnClear.Visible = false;
            txtChsTelephone.ReadOnly = true;

            txtChsTelephone.BackColor = this.BackColor;
            numAmount.BackColor = this.BackColor;
            txtChsAddress.BackColor = this.BackColor;
            txtChsAge.BackColor = this.BackColor;
            cboChsAgeUnit.BackColor = this.BackColor;
            txtChsAllocationDruggist.BackColor = this.BackColor;
            txtChsClinicalDiagnosis.BackColor = this.BackColor;
            txtChsSendDruggist.BackColor = this.BackColor;
            cboChsPayType.BackColor = this.BackColor;
            txtChsSum.BackColor = this.BackColor;
            txtChsHealthyID.BackColor = this.BackColor;
            txtChsPatientNo.BackColor = this.BackColor;
            txtChsName.BackColor = this.BackColor;
            txtChsPersonNo.BackColor = this.BackColor;
            txtChsPrescriptionDoctor.BackColor = this.BackColor;
            dtpChsPrescriptionDate.BackColor = this.BackColor;
            txtChsMemo.BackColor = this.BackColor;
            txtChsExamineDoctor.BackColor = this.BackColor;
            txtChsCheckDruggist.BackColor = this.BackColor;
            cboChsSex.BackColor = this.BackColor;
            cboChsSubject.BackColor = this.BackColor;
            txtChsWeight.BackColor = this.BackColor;
            cboChsPrescriptionType.BackColor = this.BackColor;

            txtChsTelephone.BorderStyle = BorderStyle.None;
            numAmount.BorderStyle = BorderStyle.None;
            txtChsAddress.BorderStyle = BorderStyle.None;
            txtChsAge.BorderStyle = BorderStyle.None;
            cboChsSubject.BorderStyle = BorderStyle.None;
            txtChsAllocationDruggist.BorderStyle = BorderStyle.None;
            txtChsSendDruggist.BorderStyle = BorderStyle.None;

            txtChsSum.BorderStyle = BorderStyle.None;
            txtChsHealthyID.BorderStyle = BorderStyle.None;
            txtChsPatientNo.BorderStyle = BorderStyle.None;
            txtChsName.BorderStyle = BorderStyle.None;
            txtChsPersonNo.BorderStyle = BorderStyle.None;
            txtChsPrescriptionDoctor.BorderStyle = BorderStyle.None;
            txtChsMemo.BorderStyle = BorderStyle.None;
            txtChsExamineDoctor.BorderStyle = BorderStyle.None;
            txtChsCheckDruggist.BorderStyle = BorderStyle.None;
            txtChsWeight.BorderStyle = BorderStyle.None;
            effectiveDate.ModeView();
            string name;
            MdcChsPrescriptionRow row;
            //隐藏所有输入控件
            for (int i = 1; i < 37; i++)
            {
                name = "mdcChsPrescriptionRow" + i;
                row = this.Controls[name] as MdcChsPrescriptionRow;
                row.ModeView();
            }
            // The mode is set last. From then on SumChsPrescription returns without computing, so
            // the displayed totals stay as loaded.
            MdcChsPrescriptionModeState = ModeState.View;
        }


        #endregion

    }

}
