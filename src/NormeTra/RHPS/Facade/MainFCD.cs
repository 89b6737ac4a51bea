/*
 * Sits between the pharmacy forms and the BLL layer. It turns DataTable rows into padded Bind
 * labels for pick lists and builds date-and-user based IDs for patients, prescriptions and
 * consumptions. It maps prescription and medicine models to registration, retail and dictionary
 * records, and passes inserts and stock-out calls through. It reads the logged-in user and current
 * patient from the static UserLogin state, so that state must be filled before the ID and
 * prescription methods run. Consumption and payment inserts go ahead only for IDs containing X or
 * Z, which the prescription prefixes supply.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.BLL;

namespace NormeTra.RHPS.Facade
{
    public class MainFCD
    {
        /// <summary>
        /// Each instance creates its own BLL objects, and every data call below goes through these
        /// fields.
        /// </summary>
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        private MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        private DictionaryMdcBLL dictionaryMdcBLL = new DictionaryMdcBLL();
        private DictionaryMdcChsBLL dictionaryMdcChsBLL = new DictionaryMdcChsBLL();
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        private ConsumptionBLL consumptionBLL = new ConsumptionBLL();
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        private RegisterPrescribeBLL registerPrescribeBLL = new RegisterPrescribeBLL();
        private GPatientInfoBLL gPatientInfoBLL = new GPatientInfoBLL();
        private GPrescriptionInfoBLL gPrescriptionInfoBLL = new GPrescriptionInfoBLL();
        private PatientInfoBLL patientInfoBLL = new PatientInfoBLL();
        private PrescriptionInfoBLL prescriptionInfoBLL = new PrescriptionInfoBLL();
        private MemberCardBLL memberCardBLL = new MemberCardBLL();

        private HP_OutPatientsFeesBLL outPatientsFeesBLL = new HP_OutPatientsFeesBLL();




        /// <summary>
        /// 计算总额
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <returns></returns>
        public float GetSum(DataGridView dataGrid)
        {
            // Adds up the SUM cell of every grid row, skipping cells whose value is null. For
            // example, rows holding 1.5, null and 2 give 3.5. A non-numeric cell makes float.Parse
            // throw.
            float s = 0;
            foreach (DataGridViewRow row in dataGrid.Rows)
            {
                if (row.Cells["SUM"].Value != null)
                {
                    float r = float.Parse(row.Cells["SUM"].Value.ToString());
                    s += r;
                }

            }
            return s;
        }


        #region HP_OutPatientsFees

        public Bind[] GetOutPatientsFeesByChsCode(string chsCode)
        {
            // The code is passed through Tool.ToStrDBC before the lookup. Each result row becomes
            // one Bind whose value is the fee Code.
            DataTable dt = outPatientsFeesBLL.GetOutPatientsFeesByChs(Tool.ToStrDBC(chsCode));
            Bind[] binds = new Bind[dt.Rows.Count];
            foreach (DataRow dr in dt.Rows)
            {
                int i = dt.Rows.IndexOf(dr);
                string medicalInsuranceID = dt.Rows[i]["MedicalInsuranceID"].ToString();
                // The marker defaults to "G" and becomes "W" when the MedicalInsuranceID is empty
                // or equals one of the three listed values.
                string remark = "G";

                if (string.IsNullOrEmpty(medicalInsuranceID) || medicalInsuranceID.Equals("197827") || medicalInsuranceID.Equals("67790") || medicalInsuranceID.Equals("224102"))
                {
                    remark = "W";
                }
                // The label is the marker, then Name, Unit and Price given to Tool's pad helpers
                // with widths 40, 8 and 9, then SubjectStudio, with the parts separated by "|".
                string lable = remark + "|" + Tool.PadRightFaxed(dt.Rows[i]["Name"].ToString(), 40, ' ') + " |" + Tool.PadRightFaxed(dt.Rows[i]["Unit"].ToString(), 8, ' ') + " |" + Tool.PadLeftFaxed(dt.Rows[i]["Price"].ToString(), 9, ' ') + " |" + dt.Rows[i]["SubjectStudio"].ToString();
                string value = dr["Code"].ToString();
                binds[i] = new Bind(lable, value);
            }
            return binds;
        }

        public DataTable GetOutPatientsFeesByCode(string code)
        {
            return outPatientsFeesBLL.GetOutPatientsFeesByCode(code);
        }

        #endregion


        /// <summary>
        /// 获取新ID
        /// </summary>
        /// <returns></returns>
        public string GetNewIDPatient()
        {
            // The prefix is six date digits from the current day, then "0", then the user ID
            // formatted "00". For example, user 7 adds "07", and a negative ID adds "00".
            // patientInfoBLL builds the final ID from this prefix.
            string s_ID = DateTime.Now.ToString("yyMMdd") + "0";
            if (UserLogin.MdcUserID > -1)
            {
                // The "00" format pads to at least two digits. An ID of 123 stays "123", which
                // makes the prefix one character longer.
                s_ID += UserLogin.MdcUserID.ToString("00");
            }
            else
            {
                s_ID += "00";
            }
            return patientInfoBLL.GetNewID(s_ID);
        }

        /// <summary>
        /// 获取处方ID
        /// </summary>
        /// <param name="isMdc"></param>
        /// <returns></returns>
        public string GetNewIDPrescription(bool isMdc)
        {
            string newID = "";
            // "XR" or "ZR" is chosen by isMdc and placed before the date digits and "0". The next
            // line appends the user ID part in the same way as GetNewIDPatient.
            string preID = (isMdc ? "XR" : "ZR") + DateTime.Now.ToString("yyMMdd") + "0";
            preID = UserLogin.MdcUserID > -1 ? preID += UserLogin.MdcUserID.ToString("00") : preID += "00";
            // CurrentPatient must be set. Its IsServer flag decides whether the G prescription
            // store or the local one issues the number.
            bool isServer = UserLogin.CurrentPatient.IsServer;

            newID = isServer ? gPrescriptionInfoBLL.GetNewID(preID) : prescriptionInfoBLL.GetNewID(preID);
            return newID;
        }

        /// <summary>
        /// 插入会员
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="identfyCard"></param>
        /// <param name="fraction"></param>
        /// <param name="consumpID"></param>
        /// <param name="consumption"></param>
        /// <returns></returns>
        public int InsertMemberConsumption(string cardID, string identfyCard, float fraction, string consumpID, float consumption)
        {
            return memberCardBLL.InsertMemberConsumption(cardID, identfyCard, fraction, consumpID, consumption);
        }


        /// <summary>
        /// 获取会员Bind
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public Bind[] GetMemberCard(string item)
        {
            // The label is Name, Sex and Birthday given to Tool's pad helpers with widths 10 and
            // 2, separated by "|". The value is the IdentityCard column.
            DataTable dt = GetMemberCardInfo(item);
            Bind[] binds = new Bind[dt.Rows.Count];
            foreach (DataRow dr in dt.Rows)
            {
                int i = dt.Rows.IndexOf(dr);
                string lable = Tool.PadRightFaxed(dt.Rows[i]["Name"].ToString(), 10, ' ') + "|" + Tool.PadRightFaxed(dt.Rows[i]["Sex"].ToString(), 2, ' ') + "|" + dt.Rows[i]["Birthday"].ToString();
                string value = dr["IdentityCard"].ToString();
                binds[i] = new Bind(lable, value);
            }
            return binds;
        }

        public DataTable GetMemberCardInfo(string item)
        {
            return memberCardBLL.GetMemberCard(item);
        }

        /// <summary>
        /// 获取病人在找到会员卡
        /// </summary>
        /// <param name="personID"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool GetCurrentPatientMember(string personID, string name)
        {
            DataTable dtCard;
            // Returns false without any lookup when Config.IsConnectBRIMETEC is off. A card ID
            // already on the current patient counts as found.
            if (!Config.IsConnectBRIMETEC)
                return false;
            if (string.IsNullOrEmpty(UserLogin.CurrentPatient.MemberCardID))
            {
                // Only the first card found for personID is checked. Its Name must equal the given
                // name exactly, and on a match the card ID is stored on UserLogin.CurrentPatient
                // as a side effect.
                dtCard = GetMemberCardInfo(personID);
                if (dtCard.Rows.Count > 0)
                {
                    if (dtCard.Rows[0]["Name"].ToString() == name)
                    {
                        UserLogin.CurrentPatient.MemberCardID = dtCard.Rows[0]["ID"].ToString();
                        return true;
                    }
                }
                return false;
            }
            else
                return true;
        }

        public DataTable GetPrescriptionInfoByPatientID_G(string pid)
        {
            return gPrescriptionInfoBLL.GetPrescriptionInfoByPatientID(pid);
        }

        public DataTable GetPatientInfoByID_G(string id)
        {
            return gPatientInfoBLL.GetPatientInfoByID(id);
        }

        /// <summary>
        /// 将病人绑定到关联窗口
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public Bind[] GetPatientInfoByChsCode_G(string chsCode)
        {
            // Only patients for today's date are fetched. The label joins Name, Sex, Age with
            // AgeUnit, and State, and the value is PatientID.
            DataTable dt = gPatientInfoBLL.GetPatientInfoByChsCode(DateTime.Now.Date, chsCode);
            Bind[] binds = new Bind[dt.Rows.Count];
            foreach (DataRow dr in dt.Rows)
            {
                int i = dt.Rows.IndexOf(dr);
                string lable = Tool.PadRightFaxed(dt.Rows[i]["Name"].ToString(), 20, ' ')
                    + " |" + Tool.PadRightFaxed(dt.Rows[i]["Sex"].ToString(), 3, ' ')
                    + " |" + Tool.PadRightFaxed(dt.Rows[i]["Age"].ToString(), 3, ' ') + Tool.PadLeftFaxed(dt.Rows[i]["AgeUnit"].ToString(), 1, ' ')
                    + " |" + dt.Rows[i]["State"].ToString();
                string value = dr["PatientID"].ToString();
                binds[i] = new Bind(lable, value);
            }
            return binds;
        }

        /// <summary>
        /// 获取新ID
        /// </summary>
        /// <param name="preID"></param>
        /// <returns></returns>
        public string GetNewIDConsumption(string preID)
        {
            // The last three characters of the current maximum ID give the running number, which
            // is then incremented. For example, a maximum ending in "045" gives 46. With no
            // maximum the number starts at 1, giving "001".
            int prescNo = 0;
            DataTable dt = consumptionBLL.GetMaxID(preID);
            if (dt.Rows.Count > 0)
            {
                string maxID = dt.Rows[0]["MaxID"].ToString();
                if (!string.IsNullOrEmpty(maxID))
                {
                    prescNo = int.Parse(maxID.Substring(maxID.Length - 3, 3));
                }
            }
            prescNo++;
            // Numbers are stepped past any ID that IsExitsConsumptionID reports, so if preID+"046"
            // exists, "047" is tried next. The result is preID plus the number formatted "000".
            while (IsExitsConsumptionID(preID + prescNo.ToString("000")))
            {
                prescNo++;
            }
            return preID + prescNo.ToString("000");
        }

        /// <summary>
        /// 是否存在该消费ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsExitsConsumptionID(string id)
        {
            string maxID = "";
            // The ID counts as existing when GetMaxID for it returns a non-empty MaxID.
            DataTable dt = consumptionBLL.GetMaxID(id);
            if (dt.Rows.Count > 0)
            {
                maxID = dt.Rows[0]["MaxID"].ToString();
            }
            return !string.IsNullOrEmpty(maxID);

        }

        /// <summary>
        /// 成药处方
        /// </summary>
        /// <param name="chinesePrescription"></param>
        /// <returns></returns>
        public RegisterPrescribe ToRegisterPrescribe(ChinesePrescription chinesePrescription)
        {
            RegisterPrescribe registerPrescribe = new RegisterPrescribe();
            registerPrescribe.Address = chinesePrescription.Address;
            // The four age unit characters are stripped so that int.Parse sees only digits, so
            // "5岁" becomes 5. An empty result leaves Age at its default, and any other leftover
            // text makes int.Parse throw.
            string s_age = chinesePrescription.Age.Replace("岁", "").Replace("月", "").Replace("周", "").Replace("天", "");
            if (!string.IsNullOrEmpty(s_age))
            {
                registerPrescribe.Age = int.Parse(s_age);
            }
            registerPrescribe.Checker = chinesePrescription.ReviewDruggist;
            registerPrescribe.Taker = chinesePrescription.AllocateDruggist;
            registerPrescribe.ConsumptionID = chinesePrescription.PrescriptionID;
            registerPrescribe.Doctor = chinesePrescription.PrescribingDoctor;
            registerPrescribe.Illness = chinesePrescription.ClinicalDiagnosis;
            registerPrescribe.Memo = chinesePrescription.Remarks;
            registerPrescribe.Name = chinesePrescription.Name;
            // The registration is dated today, RegAddress takes the logged-in user's name, and
            // Telephone is left empty.
            registerPrescribe.RegDate = DateTime.Now.Date;
            registerPrescribe.RegPartType = chinesePrescription.SubjectType;
            registerPrescribe.RegAddress = UserLogin.MdcUserName;
            registerPrescribe.Telephone = "";
            // Sex is stored as a bool: true only for the exact value "女", false for anything else.
            if (chinesePrescription.Sex.Equals("女"))
            {
                registerPrescribe.Sex = true;
            }
            else
            {
                registerPrescribe.Sex = false;
            }
            return registerPrescribe;
        }

        /// <summary>
        /// 西药处方
        /// </summary>
        /// <param name="chinesePrescription"></param>
        /// <returns></returns>
        public RegisterPrescribe ToRegisterPrescribe(Prescription chinesePrescription)
        {
            RegisterPrescribe registerPrescribe = new RegisterPrescribe();
            registerPrescribe.Address = chinesePrescription.Address;
            // Uses the same age stripping as the ChinesePrescription overload, so empty ages leave
            // the default and non-digit leftovers throw.
            string s_age = chinesePrescription.Age.Replace("岁", "").Replace("月", "").Replace("周", "").Replace("天", "");
            if (!string.IsNullOrEmpty(s_age))
            {
                registerPrescribe.Age = int.Parse(s_age);
            }
            registerPrescribe.Checker = chinesePrescription.ReviewDruggist;
            registerPrescribe.Taker = chinesePrescription.AllocateDruggist;
            registerPrescribe.ConsumptionID = chinesePrescription.PrescriptionID;
            registerPrescribe.Doctor = chinesePrescription.PrescribingDoctor;
            registerPrescribe.Illness = chinesePrescription.ClinicalDiagnosis;
            registerPrescribe.Memo = chinesePrescription.Remarks;
            registerPrescribe.Name = chinesePrescription.Name;
            // The date, RegAddress, Telephone and Sex rules match the other overload, but these
            // fields are read from a Prescription.
            registerPrescribe.RegDate = DateTime.Now.Date;
            registerPrescribe.RegPartType = chinesePrescription.SubjectType;
            registerPrescribe.RegAddress = UserLogin.MdcUserName;
            registerPrescribe.Telephone = "";
            if (chinesePrescription.Sex.Equals("女"))
            {
                registerPrescribe.Sex = true;
            }
            else
            {
                registerPrescribe.Sex = false;
            }
            return registerPrescribe;
        }

        public int Insert(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeBLL.Insert(registerPrescribe);
        }

        public int Update(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeBLL.Update(registerPrescribe);
        }

        public void SaveConsmPayWay(string consumptionID, string pay, string payCode, string keyData = "")
        {
            // Only consumption IDs containing "X" or "Z" get a payment row, and other IDs are
            // silently skipped. The pay text must parse as a float.
            if (consumptionID.IndexOf("X") > -1 || consumptionID.IndexOf("Z") > -1)
            {
                ConsumptionPay consumptionPay = new ConsumptionPay();
                consumptionPay.ConsumptionID = consumptionID;
                consumptionPay.Pay = float.Parse(pay);
                consumptionPay.PayWay = payCode;
                consumptionPay.KeyData = keyData;
                consumptionBLL.Insert(consumptionPay);
            }
        }

        public int Insert(ConsumptionPay consumptionPay)
        {
            return consumptionBLL.Insert(consumptionPay);
        }

        public Bind[] GetBaseInfoJG_BRIMETEC()
        {
            // Each row becomes a Bind with Name as text and Code as value, kept in table order.
            DataTable dt = baseInfoBLL.GetBaseInfoJG_BRIMETEC();
            Bind[] binds = new Bind[dt.Rows.Count];
            foreach (DataRow dr in dt.Rows)
            {
                int i = dt.Rows.IndexOf(dr);
                binds[i] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return binds;
        }

        /// <summary>
        /// 成药出库对象
        /// </summary>
        /// <param name="mdc"></param>
        /// <param name="consumpID"></param>
        /// <returns></returns>
        public Retail ToRetail(Medicine mdc, string consumpID)
        {
            Retail retail = new Retail();
            // The medicine ID becomes the retail BarCode. Count must be an integer string, and
            // Discount is fixed at 100.
            retail.BarCode = mdc.ID;
            retail.ConsumptionID = consumpID;
            retail.Count = int.Parse(mdc.Count);
            retail.Discount = 100;
            retail.InPrice = mdc.InPrice;
            retail.OutPrice = mdc.OutPrice;
            retail.RetailDate = DateTime.Now.Date;
            retail.UnitCode = mdc.UnitCode;
            retail.InStorageDate = mdc.InStorageDate;
            retail.PriceCode = mdc.PriceCode;
            return retail;
        }


        /// <summary>
        /// 中药出库对象
        /// </summary>
        /// <param name="mdc"></param>
        /// <param name="consumpID"></param>
        /// <returns></returns>
        public RetailChs ToRetailChs(ChineseMedicine mdc, string consumpID)
        {
            RetailChs retail = new RetailChs();
            // RelationID links the retail row to the Chinese medicine. Count must be an integer
            // string, and Discount is fixed at 100.
            retail.ChsMdcID = mdc.RelationID;
            retail.ConsumptionID = consumpID;
            retail.Count = int.Parse(mdc.Count);
            retail.Discount = 100;
            retail.InPrice = mdc.InPrice;
            retail.OutPrice = mdc.OutPrice;
            retail.RetailDate = DateTime.Now.Date;
            retail.UnitCode = mdc.UnitCode;
            retail.InStorageDate = mdc.InStorageDate;
            retail.PriceCode = mdc.PriceCode;
            return retail;
        }

        public int InsertConsumption(Consumption consumption)
        {
            // Returns 0 without inserting when the ID contains neither "X" nor "Z". Otherwise it
            // returns the BLL insert result.
            if (consumption.ID.IndexOf("X") > -1 || consumption.ID.IndexOf("Z") > -1)
            {
                return consumptionBLL.Insert(consumption);
            }
            return 0;
        }

        /// <summary>
        /// 中药出库
        /// </summary>
        /// <param name="prescription"></param>
        public void SellChsOut(ChinesePrescription prescription)
        {
            foreach (ChineseMedicine line in prescription.ChineseMedicineDetail)
            {
                // Lines with an empty RelationID are skipped. For the others, the stock-out
                // quantity is the line count times the number of recipes, so 3 per recipe for 7
                // recipes takes out 21.
                if (!string.IsNullOrEmpty(line.RelationID))
                {
                    string id = line.RelationID;
                    int count = int.Parse(line.Count) * int.Parse(prescription.Recipes);
                    mdcChsBatchBLL.OutSell(id, count, ToRetailChs(line, prescription.PrescriptionID));
                }
            }
        }

        /// <summary>
        /// 西药出库
        /// </summary>
        /// <param name="prescription"></param>
        public void SellOut(Prescription prescription)
        {
            foreach (Medicine line in prescription.MedicineDetail)
            {
                string id = line.ID;
                // The quantity is the line count times PackCount, so 2 per pack for 3 packs takes
                // out 6. Both values must be integer strings.
                int pack = int.Parse(prescription.PackCount);
                int count = int.Parse(line.Count) * pack;
                // The total is written back into line.Count before ToRetail, so the retail row
                // carries it too. Running SellOut again on the same prescription multiplies the
                // counts again.
                line.Count = count.ToString();
                Retail retail = ToRetail(line, prescription.PrescriptionID);
                // SNO is the line's 1-based position in MedicineDetail.
                retail.SNO = Convert.ToString(prescription.MedicineDetail.IndexOf(line) + 1);
                mdcBatchBLL.OutSell(id, count, retail);
               
            }
        }

        public DataTable GetSell(string barCode)
        {
            return mdcRoomBLL.GetSell(barCode);
        }

        /// <summary>
        /// 查看是否该批准文号的药品库存
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetSellMdcChsRoom(string id)
        {
            return mdcChsRoomBLL.GetSell(id);
        }

        public DataTable GetMdcRoom()
        {
            return mdcRoomBLL.GetMdcRoom();
        }

        public DataTable GetMdcChsRoom()
        {
            return mdcChsRoomBLL.GetMdcChsRoom();
        }

        public int GetDictionaryMdcNewNo()
        {
            // The next dictionary number is the current maximum from the BLL plus one.
            return dictionaryMdcBLL.GetDictionaryMdcMaxNo() + 1;
        }

        public int Insert(DictionaryMdc dir)
        {
            return dictionaryMdcBLL.Insert(dir);
        }

        public int Insert(DictionaryMdcChs dir)
        {
            return dictionaryMdcChsBLL.Insert(dir);
        }

        /// <summary>
        /// 从HIS字典表中查询数据将其添加到系统字典表中
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        public DictionaryMdcChs ToDictionaryMdcChs(DataRow curRow)
        {
            DictionaryMdcChs mdc = new DictionaryMdcChs();
            mdc.ChsCode = curRow["ChsCode"].ToString();
            mdc.Name = curRow["Name"].ToString();
            // The No is taken from the current maximum at the time of conversion, plus one.
            mdc.No = dictionaryMdcChsBLL.GetDictionaryMdcChsMaxNo() + 1;
            mdc.Standards = curRow["Standards"].ToString();
            mdc.UnitCode = curRow["Unit"].ToString();
            mdc.ProductionAreaCode = curRow["ProductionArea"].ToString();
            mdc.ID = curRow["ID"].ToString();
            mdc.MedicalInsuranceID = curRow["MedicalInsuranceID"].ToString();
            // An empty or DBNull OutPrice gives an empty string and sets the price to 0. Any other
            // value must parse as a float.
            if (curRow["OutPrice"] != null && !string.IsNullOrEmpty(curRow["OutPrice"].ToString()))
            {
                mdc.Price = float.Parse(curRow["OutPrice"].ToString());
            }
            else
            {
                mdc.Price = 0;
            }
            return mdc;
        }

        /// <summary>
        /// 从HIS字典表中查询数据将其添加到系统字典表中
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        public DictionaryMdc ToDictionaryMdc(DataRow curRow)
        {
            DictionaryMdc mdc = new DictionaryMdc();
            mdc.BarCode = curRow["BarCode"].ToString();
            mdc.UseWay = curRow["UseWay"].ToString();
            mdc.ChsCode = curRow["ChsCode"].ToString();
            mdc.DrugFormCode = curRow["DrugForm"].ToString();
            mdc.LicenseTitle = curRow["LicenseTitle"].ToString();
            mdc.Name = curRow["Name"].ToString();
            mdc.Standards = curRow["Standards"].ToString();
            mdc.UnitCode = curRow["Unit"].ToString();
            mdc.MedicalInsuranceID = curRow["MedicalInsuranceID"].ToString();
            // Uses the same price rule as ToDictionaryMdcChs: empty or DBNull gives 0, and any
            // other value must parse as a float.
            if (curRow["OutPrice"] != null && !string.IsNullOrEmpty(curRow["OutPrice"].ToString()))
            {
                mdc.Price = float.Parse(curRow["OutPrice"].ToString());
            }
            else
            {
                mdc.Price = 0;
            }
            mdc.No = dictionaryMdcBLL.GetDictionaryMdcMaxNo() + 1;//获得系统字典表最大NO+1
            return mdc;
        }



    }





}
