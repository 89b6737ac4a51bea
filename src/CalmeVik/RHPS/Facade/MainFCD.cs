/*
 * Gives the main screen one object through which it reaches member-card, patient, consumption,
 * stock and drug-dictionary data, each call delegating to a business-layer object held in a field.
 * Lookup methods turn result tables into Bind arrays for list controls, each holding a padded
 * display string and a key. Conversion methods copy prescription and medicine models into
 * registration and retail records, adding today's date and the signed-in user's name from
 * UserLogin. The sell-out methods walk a prescription's lines and pass each one, with its retail
 * record, to the batch objects. New consumption IDs are found by probing existing IDs through
 * consumptionBLL.
 */
using System;
using System.Data;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.Common;
namespace CalmeVik.RHPS.Facade
{
    /// <summary>
    /// 主界面的业务处理。
    /// </summary>
    public class MainFCD
    {
        #region 会员卡操作
        MemberCardBLL memberCardBLL = new MemberCardBLL();

        /// <summary>
        /// 记录使用的金额，积分情况。
        /// </summary>
        /// <param name="cardID">会员卡号。</param>
        /// <param name="identfyCard">身份证。</param>
        /// <param name="fraction">记录的累计积分情况。</param>
        /// <param name="consumpID">记录消费的唯一码。</param>
        /// <param name="consumption">实用金额。</param>
        /// <returns></returns>
        public int InsertMemberConsumption(string cardID, string identfyCard, float fraction, string consumpID, float consumption)
        {
            return memberCardBLL.InsertMemberConsumption(cardID, identfyCard, fraction, consumpID, consumption);
        }
        /// <summary>
        /// 从会员卡数据获取信息，用于绑定到控件上。
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public Bind[] GetMemberCard(String item)
        {
            // The display text is Name and Sex passed through Tool.PadRightFaxed with widths 10
            // and 2, followed by Birthday, joined by '|'. The key is the card's ID column, and dr
            // and dt.Rows[i] refer to the same row.
            DataTable dt = GetMemberCardInfo(item);
            Bind[] bind = new Bind[dt.Rows.Count];
            foreach (DataRow dr in dt.Rows)
            {
                int i = dt.Rows.IndexOf(dr);
                String name = Tool.PadRightFaxed(dt.Rows[i]["Name"].ToString(), 10, ' ') + "|"
                   + Tool.PadRightFaxed(dt.Rows[i]["Sex"].ToString(), 2, ' ') + "|" + dt.Rows[i]["Birthday"].ToString();
                String code = dr["ID"].ToString();
                bind[i] = new Bind(name, code);
            }
            return bind;
        }
        /// <summary>
        /// 获取会员卡数据。
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public DataTable GetMemberCardInfo(String item)
        {
            return memberCardBLL.GetMemberCard(item);
        }

        #endregion
        #region 病人信息服务。（医院病人）
        GPrescriptionInfoBLL gPrescriptionInfoBLL = new GPrescriptionInfoBLL();
        /// <summary>
        /// 从医院取病人的信息。
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoByPatientID_G(string pid)
        {
            return gPrescriptionInfoBLL.GetPrescriptionInfoByPatientID(pid);
        }
        GPatientInfoBLL gPatientInfoBLL = new GPatientInfoBLL();
        /// <summary>
        /// 通过ID获取病人的基本信息。
        /// </summary>
        /// <param name="id">病人的基本信息。</param>
        /// <returns>一行的表格。</returns>
        public DataTable GetPatientInfoByID_G(string id)
        {
            return gPatientInfoBLL.GetPatientInfoByID(id);
        }

        /// <summary>
        /// 按条件查询病人信息。包含ID，姓名，病历号的查询。
        /// </summary>
        /// <param name="chsCode">查询条件。</param>
        /// <returns>返回病人信息。ID为病人ID</returns>
        public Bind[] GetPatientInfoByChsCode_G(string chsCode)
        {
            // Today's date without time is passed along with the search code. The display text
            // joins Name, Sex, Age plus AgeUnit, and State with " |", padding Name, Sex and Age to
            // widths 20, 3 and 3 and AgeUnit through PadLeftFaxed to width 1. The key is
            // PatientID, not ID.
            DataTable dt = gPatientInfoBLL.GetPatientInfoByChsCode(System.DateTime.Now.Date, chsCode);
            Bind[] bind = new Bind[dt.Rows.Count];
            foreach (DataRow dr in dt.Rows)
            {
                int i = dt.Rows.IndexOf(dr);
                String name = Tool.PadRightFaxed(dt.Rows[i]["Name"].ToString(), 20, ' ')
                    + " |" + Tool.PadRightFaxed(dt.Rows[i]["Sex"].ToString(), 3, ' ')
                    + " |" + Tool.PadRightFaxed(dt.Rows[i]["Age"].ToString(), 3, ' ')
                    + Tool.PadLeftFaxed(dt.Rows[i]["AgeUnit"].ToString(), 1, ' ')
                    +" |"
                    + dt.Rows[i]["State"].ToString();

                String code = dr["PatientID"].ToString();
                bind[i] = new Bind(name, code);
            }
            return bind;
        }
        #endregion

        #region 消费操作

        /// <summary>
        /// 获得一个指定ID结尾的，未曾使用过的消费ID。
        /// </summary>
        /// <param name="preID">指定前缀</param>
        /// <returns>指定ID结尾的，未曾使用过的消费ID</returns>
        public string GetConsumptionGetNewID(string preID)
        {
            // The sequence number is the last three characters of the MaxID returned for preID.
            // Example: a MaxID of P012 gives 12, so the first candidate is P013, and the loop
            // keeps incrementing while IsExitsConsumptionID reports a candidate in use. With no
            // row or an empty MaxID, the first candidate ends in 001.
            int no = 0;
            DataTable dt = consumptionBLL.GetMaxID(preID);
            if (dt.Rows.Count > 0)
            {
                String tempID = dt.Rows[0]["MaxID"].ToString();
                if (!string.IsNullOrEmpty(tempID))
                {
                    // A MaxID shorter than three characters makes Substring throw, and non-digit
                    // trailing characters make int.Parse throw.
                    no = int.Parse(tempID.Substring(tempID.Length - 3, 3));
                }
            }
            no++;
            // Format 000 pads to three digits but does not cut longer numbers, so after 999 the
            // suffix becomes 1000.
            while (IsExitsConsumptionID(preID + no.ToString("000")))
            {
                no++;
            }
            return preID + no.ToString("000");

        }
        /// <summary>
        /// 判断消费ID是否重复，不可重用。
        /// </summary>
        /// <param name="id">消费ID</param>
        /// <returns>重复为True，不重复为False</returns>
        public bool IsExitsConsumptionID(string id)
        {
            // Any non-empty MaxID for the exact ID counts as in use; an empty table or an empty
            // MaxID counts as free.
            String maxID = "";
            DataTable dt = consumptionBLL.GetMaxID(id);
            if (dt.Rows.Count > 0)
            {
                maxID = dt.Rows[0]["MaxID"].ToString();
            }
            return !string.IsNullOrEmpty(maxID);
        }

        /// <summary>
        /// 将ChinesePrescription数据结构转变为RegisterPrescribe数据结构。
        /// </summary>
        /// <param name="chinesePrescription">需要转变的数据。</param>
        /// <returns>转变后的数据。</returns>
        public RegisterPrescribe ToRegisterPrescribe(ChinesePrescription chinesePrescription)
        {
            RegisterPrescribe registerPrescribe = new RegisterPrescribe();
            registerPrescribe.Address = chinesePrescription.Address;
            // The unit characters 岁, 月, 周 and 天 are removed and the rest parsed, so "3岁" and "3月"
            // both give 3. An empty result leaves Age at its default, and any other leftover text
            // makes int.Parse throw.
            String age = chinesePrescription.Age.Replace("岁", "").Replace("月", "").Replace("周", "").Replace("天", "");
            if (!string.IsNullOrEmpty(age))
            {
                registerPrescribe.Age = int.Parse(age);
            }
            registerPrescribe.Checker = chinesePrescription.ReviewDruggist;
            registerPrescribe.Taker = chinesePrescription.AllocateDruggist;
            registerPrescribe.ConsumptionID=chinesePrescription.PrescriptionID;
            registerPrescribe.Doctor = chinesePrescription.PrescribingDoctor;
            registerPrescribe.Illness = chinesePrescription.ClinicalDiagnosis;
            registerPrescribe.Memo = chinesePrescription.Remarks;
            registerPrescribe.Name = chinesePrescription.Name;
            registerPrescribe.RegDate = System.DateTime.Now.Date;
            registerPrescribe.RegPartType = chinesePrescription.SubjectType;
            // RegAddress records the signed-in user's name, and RegDate is today's date with the
            // time removed.
            registerPrescribe.RegAddress =UserLogin.UserName;
            registerPrescribe.Telephone = "";
            // Only the exact string 女 sets Sex to true; any other value, including an empty one,
            // gives false.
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
        /// 将Prescription数据结构转变为RegisterPrescribe数据结构。
        /// </summary>
        /// <param name="chinesePrescription">需要转变的数据。</param>
        /// <returns>转变后的数据。</returns>
        public RegisterPrescribe ToRegisterPrescribe(Prescription chinesePrescription)
        {
            // Same field mapping as the ChinesePrescription overload above, including the age
            // stripping and the Sex rule; keep the two in step when changing either.
            RegisterPrescribe registerPrescribe = new RegisterPrescribe();
            registerPrescribe.Address = chinesePrescription.Address;
            String age = chinesePrescription.Age.Replace("岁", "").Replace("月", "").Replace("周", "").Replace("天", "");
            if (!string.IsNullOrEmpty(age))
            {
                registerPrescribe.Age = int.Parse(age);
            }
            registerPrescribe.Checker = chinesePrescription.ReviewDruggist;
            registerPrescribe.Taker = chinesePrescription.AllocateDruggist;
            registerPrescribe.ConsumptionID=chinesePrescription.PrescriptionID;
            registerPrescribe.Doctor = chinesePrescription.PrescribingDoctor;
            registerPrescribe.Illness = chinesePrescription.ClinicalDiagnosis;
            registerPrescribe.Memo = chinesePrescription.Remarks;
            registerPrescribe.Name = chinesePrescription.Name;
            registerPrescribe.RegDate = System.DateTime.Now.Date;
            registerPrescribe.RegPartType = chinesePrescription.SubjectType;
            registerPrescribe.RegAddress =UserLogin.UserName;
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

        /// <summary>
        /// 将 «registerPrescribe» 新增到表 «RegisterPrescribe»。
        /// </summary>
        /// <param name="registerPrescribe">要新增的 «RegisterPrescribe» 对象 。</param>
        /// <returns>更改的行数。</returns>
        public int Insert(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeBLL.Insert(registerPrescribe);
        }
        /// <summary>
        /// 将 «registerPrescribe» 更新到表 «RegisterPrescribe»。
        /// </summary>
        /// <param name="registerPrescribe">要更新的 «RegisterPrescribe» 对象 。</param>
        /// <returns>更改的行数。</returns>
        public int Update(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeBLL.Update(registerPrescribe);
        }

        /// <summary>
        /// 保存消费记录的交易方式。
        /// 该方法可以多次被调用。说明，一笔消费，“交易方式”可以有多种。
        /// </summary>
        /// <param name="consumptionID">消费ID。</param>
        /// <param name="pay">本次消费指定方式交易的消费额度。</param>
        /// <param name="payCode">支付方式代码。</param>
        public void SaveConsmPayWay(string consumptionID, string pay, string payCode)
        {
            // pay is parsed with float.Parse, which throws on non-numeric text. Each call inserts
            // a separate ConsumptionPay row, so a consumption paid several ways gets one row per
            // call.
            ConsumptionPay consumptionpay = new ConsumptionPay();
            consumptionpay.ConsumptionID = consumptionID;
            consumptionpay.Pay = float.Parse(pay);
            consumptionpay.PayWay = payCode;

            // The argument type selects the ConsumptionPay overload of Insert; InsertConsumption
            // below uses the Consumption overload.
            consumptionBLL.Insert(consumptionpay);
        }

        /// <summary>
        /// 将 «consumptionPay» 新增到表 «ConsumptionPay»。
        /// </summary>
        /// <param name="consumptionPay">要新增的 «ConsumptionPay» 对象 。</param>
        /// <returns>更改的行数。</returns>
        public int Insert(ConsumptionPay consumptionPay)
        {
            return consumptionBLL.Insert(consumptionPay);
        }
        #endregion
        #region 加工场代码

        /// <summary>
        /// 加工场代码
        /// </summary>
        /// <returns></returns>
        public Bind[] GetBaseInfoJG_BRIMETEC()
        {
            // Name becomes the display text and Code the key, one Bind per row in row order.
            DataTable dt = baseInfoBLL.GetBaseInfoJG_BRIMETEC();
            Bind[] bind = new Bind[dt.Rows.Count];
            foreach (DataRow dr in dt.Rows)
            {
                int i = dt.Rows.IndexOf(dr);
                bind[i] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return bind;
        }
        #endregion
        #region 药品出库处理
        /// <summary>
        /// 将Medicine数据结构转换为Retail数据结构。
        /// </summary>
        /// <param name="mdc">Medicine数据结构</param>
        /// <param name="consumpID">消费记录ID</param>
        /// <returns>Retail数据结构</returns>
        public Retail ToRetail(Medicine mdc, String consumpID)
        {
            // Count comes from the medicine's Count text through int.Parse, Discount is fixed at
            // 100, RetailDate is today and BarCode takes the medicine ID. SNO is left for SellOut
            // to set.
            Retail retail = new Retail();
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
        /// 将ChineseMedicine数据结构转换为RetailChs数据结构。
        /// </summary>
        /// <param name="mdc"></param>
        /// <param name="consumpID"></param>
        /// <returns></returns>
        public RetailChs ToRetailChs(ChineseMedicine mdc, String consumpID)
        {
            // Same mapping as ToRetail, except that the Chinese medicine's RelationID becomes
            // ChsMdcID and no barcode or SNO is set.
            RetailChs retail = new RetailChs();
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
        /// <summary>
        /// 将 «consumption» 新增到表 «Consumption»。
        /// </summary>
        /// <param name="consumption">要新增的 «Consumption» 对象 。</param>
        /// <returns>更改的行数。</returns>
        public int InsertConsumption(Consumption consumption)
        {
            return consumptionBLL.Insert(consumption);
        }

        /// <summary>
        /// 中药出库处理事物。
        /// </summary>
        /// <param name="prescription">需要出库的药品信息。</param>
        public void SellChsOut(ChinesePrescription prescription)
        {
            // Lines with an empty RelationID are skipped. For each remaining line, the amount
            // passed to OutSell is Count times the prescription's Recipes; for example, Count 10
            // with Recipes 7 sends 70.
            foreach (ChineseMedicine mdc in prescription.ChineseMedicineDetail)
            {
                if (!string.IsNullOrEmpty(mdc.RelationID))
                {
                    String id = mdc.RelationID;
                    int count = int.Parse(mdc.Count);
                    // Recipes is parsed inside the loop, so a non-numeric value throws at the
                    // first line that has a RelationID; with no such line it is never parsed.
                    int recipe = int.Parse(prescription.Recipes);//剂量数
                    mdcChsBatchBLL.OutSell(id, count * recipe, ToRetailChs(mdc, prescription.PrescriptionID));
                }
            }

        }
        /// <summary>
        /// 西药出库事务。
        /// </summary>
        /// <param name="prescription">需要出库的药品信息。</param>
        public void SellOut(Prescription prescription)
        {
            // Unlike SellChsOut, no line is skipped and the count is not multiplied. Each Retail
            // record gets its SNO from the line's 1-based position, so the third line gets "3".
            foreach (Medicine mdc in prescription.MedicineDetail)
            {
                String id = mdc.ID;
                int count = int.Parse(mdc.Count);
                Retail rail = ToRetail(mdc, prescription.PrescriptionID);
                rail.SNO = Convert.ToString(prescription.MedicineDetail.IndexOf(mdc) + 1);
                mdcBatchBLL.OutSell(id, count, rail);
            }

        }

        /// <summary>
        /// 条码扫描操作的后台服务方法。
        /// </summary>
        /// <param name="barCode">扫描条码</param>
        /// <returns>药品信息。</returns>
        public DataTable GetSell(String barCode)
        {
            return mdcRoomBLL.GetSell(barCode);
        }
        /// <summary>
        /// 条码扫描操作的后台服务方法。
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetSellMdcChsRoom(String id)
        {
            return mdcChsRoomBLL.GetSell(id);
        }

        #endregion
        #region 获取药品信息
        MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        public DataTable GetMdcRoom()
        {
            return mdcRoomBLL.GetMdcRoom();
        }

        public DataTable GetMdcChsRoom()
        {
            return mdcChsRoomBLL.GetMdcChsRoom();
        }
        #endregion
        #region 药品字典
        DictionaryMdcBLL dictionaryMdcBLL = new DictionaryMdcBLL();
        DictionaryMdcChsBLL dictionaryMdcChsBLL = new DictionaryMdcChsBLL();

        /// <summary>
        /// 获取新的西药药品序号。
        /// </summary>
        /// <returns></returns>
        public int GetDictionaryMdcNewNo()
        {
            // The next number is the current maximum plus one, read at call time.
            return dictionaryMdcBLL.GetDictionaryMdcMaxNo() + 1;
        }
        /// <summary>
        /// 新增西药药品。
        /// </summary>
        /// <param name="dir">需要新增的西药药品。</param>
        /// <returns></returns>
        public int Insert(DictionaryMdc dir)
        {
            return dictionaryMdcBLL.Insert(dir);
        }
        /// <summary>
        /// 新增中药药品。
        /// </summary>
        /// <param name="dir">需要新增的中药药品。</param>
        /// <returns></returns>
        public int Insert(DictionaryMdcChs dir)
        {
            return dictionaryMdcChsBLL.Insert(dir);
        }

        /// <summary>
        /// DataRow转换为DictionaryMdcChs。
        /// 
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        public DictionaryMdcChs ToDictionaryMdcChs(DataRow curRow)
        {
            DictionaryMdcChs dictionaryMdcChs = new DictionaryMdcChs();
            dictionaryMdcChs.ChsCode = curRow["ChsCode"].ToString();
            dictionaryMdcChs.Name = curRow["Name"].ToString();
            // No is read from the current maximum at conversion time, so each converted item must
            // be inserted before the next row is converted if the numbers are to differ.
            dictionaryMdcChs.No = dictionaryMdcChsBLL.GetDictionaryMdcChsMaxNo() + 1;
            dictionaryMdcChs.Standards = curRow["Standards"].ToString();
            // Column names differ from property names here: Unit maps to UnitCode and
            // ProductionArea to ProductionAreaCode.
            dictionaryMdcChs.UnitCode = curRow["Unit"].ToString();
            dictionaryMdcChs.ProductionAreaCode = curRow["ProductionArea"].ToString();
            dictionaryMdcChs.ID = curRow["ID"].ToString();
            return dictionaryMdcChs;
        }

        /// <summary>
        /// DataRow转换为DictionaryMdc。
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        public DictionaryMdc ToDictionaryMdc(DataRow curRow)
        {
            // DrugForm maps to DrugFormCode and Unit to UnitCode. Unlike the Chinese conversion,
            // no ID is copied; No is computed the same way, from the maximum at call time.
            DictionaryMdc d = new DictionaryMdc();
            d.BarCode = curRow["BarCode"].ToString();
            d.ChsCode = curRow["ChsCode"].ToString();
            d.DrugFormCode = curRow["DrugForm"].ToString();
            d.LicenseTitle = curRow["LicenseTitle"].ToString();
            d.Name = curRow["Name"].ToString();
            d.Standards = curRow["Standards"].ToString();
            d.UnitCode = curRow["Unit"].ToString();
            d.No = dictionaryMdcBLL.GetDictionaryMdcMaxNo() + 1;
            return d;
        }
        #endregion
        #region 药品出库默认

        /// <summary>
        /// These business-layer objects are declared in several regions, but all field initializers
        /// run before the constructor, so each is ready for any method whatever its position in the
        /// file.
        /// </summary>
        MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        ConsumptionBLL consumptionBLL = new ConsumptionBLL();
        #endregion
        #region 获取加工场基本信息，用于Bind

        BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        RegisterPrescribeBLL registerPrescribeBLL = new RegisterPrescribeBLL();
        #endregion
    }
}
