/*
 * Models one outpatient fee ticket, its charge items and medicine lists, and turns it into a
 * single XML string. SetList merges grouped Western and Chinese medicine lists into the ticket's
 * combined holders and keeps the groups for later. SetOverHeadFeesTicket copies prices from an
 * insurance grid onto matching entries and recomputes every total. ToXml serializes the ticket and
 * chooses between the combined holders and the saved groups, depending on whether SetList received
 * any groups. ToXml also multiplies medicine counts in place, so the objects change as they are
 * written.
 */
using System;
using System.Collections.Generic;
using NormeTra.RHPS.Common;
using System.Xml;
using System.Windows.Forms;
using System.Linq;
namespace NormeTra.BRIMETEC.Model
{

    /// <summary>
    /// Central ticket object that holds patient, doctor and payment fields together with one charge
    /// item list and two combined medicine holders that the methods below fill, price and
    /// serialize.
    /// </summary>
    public class FeesTicket
    {
        private string id;

        /// <summary>
        /// 当结帐时增加上账时，id设置为空
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
      
        private string patientName;

        public string PatientName
        {
            get { return patientName; }
            set { patientName = value; }
        }

        private string patientSex;

        public string PatientSex
        {
            get { return patientSex; }
            set { patientSex = value; }
        }

        private string realPay;

        public string RealPay
        {
            get { return realPay; }
            set { realPay = value; }
        }

        private string giveSmall;

        public string GiveSmall
        {
            get { return giveSmall; }
            set { giveSmall = value; }
        }

        /// <summary>
        /// Entries whose ItemID contains "X" or "Z" may sit here too; both the item total in
        /// SetOverHeadFeesTicket and the FeesRows output skip them, so medicines are counted only
        /// through MedicineFees and ChineseMedicineFees.
        /// </summary>
        private List<FeesItem> feesItemList = new List<FeesItem>();

        public List<FeesItem> FeesItemList
        {
            get { return feesItemList; }
            set { feesItemList = value; }
        }


        /// <summary>
        /// Combined Chinese medicine holder; SetList appends every group's medicines into it, and
        /// SetOverHeadFeesTicket finds entries in it by ID.
        /// </summary>
        private FeesChineseMedicine chineseMedicineFees = new FeesChineseMedicine();

        public FeesChineseMedicine ChineseMedicineFees
        {
            get { return chineseMedicineFees; }
            set { chineseMedicineFees = value; }

        }

        /// <summary>
        /// Combined Western medicine holder, filled and searched the same way as
        /// ChineseMedicineFees.
        /// </summary>
        private FeesMedicine medicineFees = new FeesMedicine();

        public FeesMedicine MedicineFees
        {
            get { return medicineFees; }
            set { medicineFees = value; }
        }

        private string patientAge;//病人年龄

        public string PatientAge
        {
            get { return patientAge; }
            set { patientAge = value; }
        }
        private string billingClerk;//开帐人

        public string BillingClerk
        {
            get { return billingClerk; }
            set { billingClerk = value; }
        }
        /// <summary>
        /// Set by SetOverHeadFeesTicket to the rounded sum of items and both medicine holders;
        /// SetList leaves it unchanged.
        /// </summary>
        private decimal totalSum;

        public decimal TotalSum
        {
            get { return totalSum; }
            set { totalSum = value; }
        }

        private string largeTotalSum;//合计（大写）

        public string LargeTotalSum
        {
            get { return largeTotalSum; }
            set { largeTotalSum = value; }
        }

        private DateTime payDate;

        public DateTime PayDate
        {
            get { return payDate; }
            set { payDate = value; }
        }

        private string payWay;//支付方式

        public string PayWay
        {
            get { return payWay; }
            set { payWay = value; }
        }

        /// <summary>
        /// Fraction and SumFraction are public fields behind their own properties and start as the
        /// text "0.00"; no code in this class reads them.
        /// </summary>
        public string fraction = "0.00";
        public string Fraction
        {
            get { return fraction; }
            set { fraction = value; }
        }
        public string sumfraction = "0.00";
        public string SumFraction
        {
            get { return sumfraction; }
            set { sumfraction = value; }
        }

        /// <summary>
        /// 新增2013-4-6
        /// </summary>
        private string patientID;

        public string PatientID
        {
            get { return patientID; }
            set { patientID = value; }
        }
        private string subjectTypeCode;

        public string SubjectTypeCode
        {
            get { return subjectTypeCode; }
            set { subjectTypeCode = value; }
        }
        private string subjectTypeName;

        public string SubjectTypeName
        {
            get { return subjectTypeName; }
            set { subjectTypeName = value; }
        }

        private string prescribingDoctorID;//开方医生ID

        public string PrescribingDoctorID
        {
            get { return prescribingDoctorID; }
            set { prescribingDoctorID = value; }
        }
        private string prescribingDoctor;//开方医生

        public string PrescribingDoctor
        {
            get { return prescribingDoctor; }
            set { prescribingDoctor = value; }
        }

        private string clinicalDiagnosis;//主要病情

        public string ClinicalDiagnosis
        {
            get { return clinicalDiagnosis; }
            set { clinicalDiagnosis = value; }
        }

        /// <summary>
        /// Plain public field, unlike its neighbours; ToXml does not write it.
        /// </summary>
        public string PayWayCode;

        private string loginID;

        public string LoginID
        {
            get { return loginID; }
            set { loginID = value; }
        }
        private string loginName;

        public string LoginName
        {
            get { return loginName; }
            set { loginName = value; }
        }

        #region 读卡缴费

        /// <summary>
        /// The card balances and account number are kept as text; nothing here parses them or
        /// writes them to XML.
        /// </summary>
        private string cardAccountCash;//卡帐户结后余额
        public string CardAccountCash
        {
            get { return cardAccountCash; }
            set { cardAccountCash = value; }

        }

        private string cardAccountBeforeCash;//卡帐户结算前余额
        public string CardAccountBeforeCash
        {
            get { return this.cardAccountBeforeCash; }
            set { this.cardAccountBeforeCash = value; }
        }

        private string cardAccountID;//卡帐户号
        public string CardAccountID
        {
            get { return this.cardAccountID; }
            set { this.cardAccountID = value; }
        }

        /// <summary>
        /// 储值卡支付的项目明细
        /// </summary>
        private Dictionary<string, string> cardPayItems = new Dictionary<string, string>();

        /// <summary>
        /// Starts with one entry, added by the constructor, so Count is 1 on a new ticket and
        /// adding that same key again throws.
        /// </summary>
        public Dictionary<string, string> CardPayItems
        {
            get { return cardPayItems; }
            set { cardPayItems = value; }
        }



        /// <summary>
        /// 储值卡支付的现金金额
        /// </summary>
        private string[] cardCashPayItems = new string[] { };

        /// <summary>
        /// Starts as an empty array rather than null, so callers can read Length without a null
        /// check.
        /// </summary>
        public string[] CardCashPayItems
        {
            get { return cardCashPayItems; }
            set { cardCashPayItems = value; }
        }

        /// <summary>
        /// 其他支付金额
        /// </summary>
        private Dictionary<string, string> cardOutCashPay = new Dictionary<string, string>();

        public Dictionary<string, string> CardOutCashPay
        {
            get { return cardOutCashPay; }
            set { cardOutCashPay = value; }
        }
        #endregion

        /// <summary>
        /// Starts as an empty string and is neither read nor written anywhere in this class.
        /// </summary>
        public string Response_KeyData = "";

        /// <summary>
        /// Walks each grid row, picks the target list by a letter in ItemId, finds the entry by
        /// ItemSysID and resets its price to the grid price at full rate. It then rebuilds the
        /// subtotals, their text forms and the ticket total. The float parameter is not read.
        /// </summary>
        public void SetOverHeadFeesTicket(DataGridView ybList, float sum)
        {
            foreach (DataGridViewRow dr in ybList.Rows)
            {
                // Every row needs non-null ItemId, ItemSysID and Price cells, because ToString is
                // called on each value directly.
                string id = dr.Cells["ItemId"].Value.ToString();
                string sysId = dr.Cells["ItemSysID"].Value.ToString();

                // The three checks are separate ifs, so an ItemId that holds more than one of "M",
                // "X" and "Z" updates more than one list for the same row.
                if (id.IndexOf("M") > -1)
                {
                    // The row's ItemSysID must match an entry already in the list; FirstOrDefault
                    // yields null otherwise, and the assignment below then throws
                    // NullReferenceException.
                    FeesItem item = feesItemList.Where<FeesItem>(P => P.ItemID == sysId).FirstOrDefault();
                    // Price and EndPrice both take the grid price, parsed with the current
                    // culture, and Discount is 100, so Sum becomes price times count; for example
                    // a grid price of 12.50 with Count 3 gives Sum 37.5.
                    item.EndPrice = item.Price = Convert.ToSingle(dr.Cells["Price"].Value.ToString());
                    item.Discount = 100f;
                    item.Sum = item.EndPrice * item.Count;
                }
                if (id.IndexOf("X") > -1)
                {
                    Medicine med = medicineFees.MedicineList.Where<Medicine>(P => P.ID == sysId).FirstOrDefault();
                    med.EndPrice = med.Price = Convert.ToSingle(dr.Cells["Price"].Value.ToString());
                    med.Discount = 100f;
                    med.SUM = med.EndPrice * med.Count;
                    // PrescriptionID takes the grid's ItemId while ID keeps the system id used for
                    // the lookup; Medicine.ToXmlNode does not write PrescriptionID.
                    med.PrescriptionID = id;
                }
                if (id.IndexOf("Z") > -1)
                {
                    ChineseMedicine med = chineseMedicineFees.MedicineList.Where<ChineseMedicine>(P => P.ID == sysId).FirstOrDefault();
                    med.EndPrice = med.Price = Convert.ToSingle(dr.Cells["Price"].Value.ToString());
                    med.Discount = 100f;
                    med.SUM = med.EndPrice * med.Count;
                    med.PrescriptionID = id;
                }
            }
            // The sums cover every medicine in the holders, including ones with no grid row, whose
            // SUM keeps whatever value it had before.
            float sum1 = chineseMedicineFees.MedicineList.Sum<ChineseMedicine>(P => P.SUM);
            float sum2 = medicineFees.MedicineList.Sum<Medicine>(P => P.SUM);
            // Entries with "X" or "Z" in ItemID are left out here; with items M01 (Sum 37.5) and
            // X05 (Sum 20), sum3 is 37.5.
            float sum3 = feesItemList.Where<FeesItem>(P => P.ItemID.IndexOf("X") < 0 && P.ItemID.IndexOf("Z") < 0).Sum<FeesItem>(P => P.Sum);
            // The float parts are added, widened to double and rounded to two places with
            // Math.Round's default to-even rule; for example 20 + 15.5 + 37.5 gives 73.
            double sum4=Math.Round((double)(sum1 + sum2 + sum3), 2);
            // Convert.ToDecimal on a float keeps at most seven significant digits, and decimal
            // rounding is also to-even, so 2.345 becomes 2.34.
            medicineFees.TotalSum = Math.Round(Convert.ToDecimal(sum2), 2);
            // Each holder's text amount is produced from its own rounded TotalSum, so the text
            // always matches the stored decimal.
            medicineFees.LargeTotalSum = Tool.GetLargeMoney((double)medicineFees.TotalSum);
            chineseMedicineFees.TotalSum = Math.Round(Convert.ToDecimal(sum1), 2);
            chineseMedicineFees.LargeTotalSum = Tool.GetLargeMoney((double)chineseMedicineFees.TotalSum);
            foreach (FeesMedicine feesMdc in feesMedicineList)
            {
                feesMdc.TotalSum = Math.Round(Convert.ToDecimal(feesMdc.MedicineList.Sum<Medicine>(P => P.SUM)), 2);
                feesMdc.LargeTotalSum = Tool.GetLargeMoney((double)feesMdc.TotalSum);
            }
            foreach (FeesChineseMedicine feesChs in feesChineseMedicineList)
            {
                feesChs.TotalSum = Math.Round(Convert.ToDecimal(feesChs.MedicineList.Sum<ChineseMedicine>(P => P.SUM)), 2);
                feesChs.LargeTotalSum = Tool.GetLargeMoney((double)feesChs.TotalSum);
            }

            // The ticket total comes from the combined double sum4, not from adding the separately
            // rounded holder totals.
            TotalSum = Convert.ToDecimal(sum4);
            LargeTotalSum = Tool.GetLargeMoney(sum4);
        }
        /// <summary>
        /// Groups saved by SetList; ToXml writes them one by one when either list is non-empty, and
        /// otherwise writes the combined holders.
        /// </summary>
        private List<FeesChineseMedicine> feesChineseMedicineList = new List<FeesChineseMedicine>();
        private List<FeesMedicine> feesMedicineList = new List<FeesMedicine>();
        /// <summary>
        /// Stores both group lists, appends each group's medicines to the combined holders and adds
        /// each group's TotalSum to the holder's total; for example group totals 10.00 and 5.50 on
        /// a fresh ticket give 15.50. LargeTotalSum is not updated, and a second call appends the
        /// medicines and adds the totals again.
        /// </summary>
        public void SetList(List<FeesMedicine> feesMdcList, List<FeesChineseMedicine> feesChsMdcList)
        {
            // The caller's lists are kept by reference, so later changes to them show up in ToXml.
            feesChineseMedicineList = feesChsMdcList;
            feesMedicineList = feesMdcList;
            foreach (FeesMedicine feesMedicine in feesMdcList)
            {
                medicineFees.TotalSum += feesMedicine.TotalSum;
                // The same Medicine objects end up in both the group and the combined list, so
                // price changes made by SetOverHeadFeesTicket through the combined list are also
                // seen when a group is written.
                foreach (Medicine mcl in feesMedicine.MedicineList)
                {
                    medicineFees.MedicineList.Add(mcl);
                }
            }

            foreach (FeesChineseMedicine feesChs in feesChsMdcList)
            {
                chineseMedicineFees.TotalSum += feesChs.TotalSum;
                foreach (ChineseMedicine cml in feesChs.MedicineList)
                {
                    chineseMedicineFees.MedicineList.Add(cml);
                }
            }
        }


        /// <summary>
        /// Each new ticket starts with one entry keyed by a single space in both card dictionaries.
        /// </summary>
        public FeesTicket()
        {
            cardPayItems.Add(" ", " ");
            cardOutCashPay.Add(" ", " ");
        }

        /// <summary>
        /// 由于部分代码动态获取控件的数据所以提供一个方法，暂时使用非继承方式，
        /// </summary>
        /// <returns></returns>
        public string ToXml()
        {
            // Builds a new document, adds the ticket fields as child elements of a FeesTicket root
            // in a fixed order, then adds the charge items and one of two medicine layouts.
            XmlDocument xmlDoc = new XmlDocument();
            // The encoding is only written as text into the declaration; InnerXml returns a .NET
            // string, which is not encoded by this.
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "GB2312", ""));

            XmlElement xmlRoot = xmlDoc.CreateElement("FeesTicket");
            //增加ID
            XmlNode xmlID = xmlDoc.CreateElement("ID");
            xmlID.InnerText = this.ID;
            xmlRoot.AppendChild(xmlID);
            //增加登录医生ID
            XmlNode xmlLoginID = xmlDoc.CreateElement("LoginID");
            xmlLoginID.InnerText = this.LoginID;
            xmlRoot.AppendChild(xmlLoginID);
            //增加登录医生name
            XmlNode xmlLoginName = xmlDoc.CreateElement("LoginName");
            xmlLoginName.InnerText = this.LoginName;
            xmlRoot.AppendChild(xmlLoginName);
            //增加临床诊断
            XmlNode xmlClinicalDiagnosis = xmlDoc.CreateElement("ClinicalDiagnosis");
            xmlClinicalDiagnosis.InnerText = this.ClinicalDiagnosis;
            xmlRoot.AppendChild(xmlClinicalDiagnosis);
            //增加病人名字
            XmlNode xmlPatientName = xmlDoc.CreateElement("PatientName");
            xmlPatientName.InnerText = this.PatientName;
            xmlRoot.AppendChild(xmlPatientName);
            //增加开单人
            XmlNode xmlBillingClerk = xmlDoc.CreateElement("BillingClerk");
            xmlBillingClerk.InnerText = this.BillingClerk;
            xmlRoot.AppendChild(xmlBillingClerk);
            //增加病人ID
            XmlNode xmlPatientID = xmlDoc.CreateElement("PatientID");
            xmlPatientID.InnerText = this.PatientID;
            xmlRoot.AppendChild(xmlPatientID);

            //增加费别代码
            XmlNode subjectTypeCode = xmlDoc.CreateElement("SubjectTypeCode");
            subjectTypeCode.InnerText = this.SubjectTypeCode;
            xmlRoot.AppendChild(subjectTypeCode);

            //增加费别名称
            XmlNode subjectTypeName = xmlDoc.CreateElement("SubjectTypeName");
            subjectTypeName.InnerText = this.SubjectTypeName;
            xmlRoot.AppendChild(subjectTypeName);
            //增加开方医生ID
            XmlNode xmlPrescribingDoctorID = xmlDoc.CreateElement("PrescribingDoctorID");
            xmlPrescribingDoctorID.InnerText = this.PrescribingDoctorID;
            xmlRoot.AppendChild(xmlPrescribingDoctorID);
            //增加开方医生
            XmlNode xmlPrescribingDoctor = xmlDoc.CreateElement("PrescribingDoctor");
            xmlPrescribingDoctor.InnerText = this.PrescribingDoctor;
            xmlRoot.AppendChild(xmlPrescribingDoctor);
            //增加总金额数
            XmlNode xmlTotalSum = xmlDoc.CreateElement("TotalSum");
            // The "0.00" format uses the current culture, so the decimal separator follows the
            // machine settings.
            xmlTotalSum.InnerText = this.TotalSum.ToString("0.00");
            xmlRoot.AppendChild(xmlTotalSum);

            #region 收费项目
            // FeesRows is added whenever the list is non-empty, even when every entry is skipped
            // below, which leaves an empty FeesRows element.
            if (this.FeesItemList.Count > 0)
            {
                XmlNode xmlFeesRows = xmlDoc.CreateElement("FeesRows");
                foreach (FeesItem item in this.FeesItemList)
                {
                    // Uses the same "X"/"Z" filter as the item total in SetOverHeadFeesTicket, so
                    // the printed rows and the summed items match.
                    if (item.ItemID.IndexOf("Z") > -1 || item.ItemID.IndexOf("X") > -1)
                    {
                        continue;
                    }
                    xmlFeesRows.AppendChild(item.ToXmlNode(xmlDoc));
                }
                xmlRoot.AppendChild(xmlFeesRows);
            }
            #endregion
            // Stays true only while SetList has supplied no groups, or only empty ones, and then
            // the merged holders are written instead of the groups.
            bool isOnlyMdc = true;

            if (feesChineseMedicineList.Count > 0 || feesMedicineList.Count > 0)
            {
                isOnlyMdc = false;
            }

            if (isOnlyMdc)
            {
                #region 西药
                // Each holder is written inside its own list element and only when it has
                // medicines; an empty holder adds nothing.
                if (this.MedicineFees.MedicineList.Count > 0)
                {
                    XmlNode xmlFeesMedicineList = xmlDoc.CreateElement("FeesMedicineList");
                    xmlFeesMedicineList.AppendChild(this.MedicineFees.ToXmlNode(xmlDoc));
                    xmlRoot.AppendChild(xmlFeesMedicineList);
                }
                #endregion

                #region 中药
                if (this.ChineseMedicineFees.MedicineList.Count > 0)
                {
                    XmlNode xmlFeesChineseMedicineList = xmlDoc.CreateElement("FeesChineseMedicineList");
                    xmlFeesChineseMedicineList.AppendChild(this.ChineseMedicineFees.ToXmlNode(xmlDoc));
                    xmlRoot.AppendChild(xmlFeesChineseMedicineList);
                }
                #endregion
            }
            else
            {
                #region 西药
                // The grouped container is created once, and groups with no medicines are skipped;
                // it reaches the root only if at least one group has medicines. Appending it again
                // just moves it to the end, so the root holds it once.
                XmlNode xmlFeesMedicineList = xmlDoc.CreateElement("FeesMedicineList");
                foreach (FeesMedicine feesMdc in feesMedicineList)
                {
                    if (feesMdc.MedicineList.Count > 0)
                    {
                        xmlFeesMedicineList.AppendChild(feesMdc.ToXmlNode(xmlDoc));
                        xmlRoot.AppendChild(xmlFeesMedicineList);
                    }
                }
                #endregion

                #region 中药

                // Chinese medicine groups follow the same rule as the Western ones above.
                XmlNode xmlFeesChineseMedicineList = xmlDoc.CreateElement("FeesChineseMedicineList");
                foreach (FeesChineseMedicine feesChineseMedicine in feesChineseMedicineList)
                {
                    if (feesChineseMedicine.MedicineList.Count > 0)
                    {
                        xmlFeesChineseMedicineList.AppendChild(feesChineseMedicine.ToXmlNode(xmlDoc));
                        xmlRoot.AppendChild(xmlFeesChineseMedicineList);
                    }
                }
                #endregion
            }

            // The root is appended after the declaration, so the string starts with the
            // declaration and then the FeesTicket element.
            xmlDoc.AppendChild(xmlRoot);
            return xmlDoc.InnerXml;
        }
    }
    /// <summary>
    /// 收费项目
    /// </summary>
    public class FeesItem
    {
        /// <summary>
        /// An ItemID containing "X" or "Z" marks this entry as a medicine, so FeesTicket leaves it
        /// out of the item total and the FeesRows output.
        /// </summary>
        private string itemID;

        public string ItemID
        {
            get { return itemID; }
            set { itemID = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string unit;

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        /// <summary>
        /// count and discount are public fields and also have properties, so either path changes
        /// the same value.
        /// </summary>
        public int count;

        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        public float discount;

        public float Discount
        {
            get { return discount; }
            set { discount = value; }
        }
        private float price;

        public float Price
        {
            get { return price; }
            set { price = value; }
        }
        private float endPirce;

        public float EndPrice
        {
            get { return endPirce; }
            set { endPirce = value; }
        }
        private string medicalInsuranceID;

        public string MedicalInsuranceID
        {
            get { return medicalInsuranceID; }
            set { medicalInsuranceID = value; }
        }
        private string subjectStudio;

        public string SubjectStudio
        {
            get { return subjectStudio; }
            set { subjectStudio = value; }
        }
        private string subjectStudioCode;

        public string SubjectStudioCode
        {
            get { return subjectStudioCode; }
            set { subjectStudioCode = value; }
        }
        private string feesType;

        public string FeesType
        {
            get { return feesType; }
            set { feesType = value; }
        }
        /// <summary>
        /// Nothing in this class computes Sum; it holds whatever the caller or
        /// SetOverHeadFeesTicket stored, defaulting to 0.
        /// </summary>
        private float sum = 0;

        public float Sum
        {
            get { return sum; }
            set { sum = value; }
        }
        /// <summary>
        /// 收费项目类别编码
        /// </summary>
        private string typeCode = "";

        /// <summary>
        /// Defaults to an empty string, so a TypeCode that was never set produces an empty element.
        /// </summary>
        public string TypeCode
        {
            get { return typeCode; }
            set { typeCode = value; }
        }
        /// <summary>
        /// 新增两项
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            // Builds the element on the caller's document without attaching it; Discount is not
            // written, and price and sum values use two decimals.
            XmlNode xmlItem = doc.CreateElement("FeesItem");
            //增加项目类别编码
            XmlNode xmlTypeCode = doc.CreateElement("TypeCode");
            xmlTypeCode.InnerText = this.TypeCode;
            xmlItem.AppendChild(xmlTypeCode);
            //增加ID
            XmlNode xmlID = doc.CreateElement("ItemID");
            xmlID.InnerText = this.ItemID;
            xmlItem.AppendChild(xmlID);
            //增加名称
            XmlNode xmlName = doc.CreateElement("Name");
            xmlName.InnerText = this.Name;
            xmlItem.AppendChild(xmlName);
            //增加单位
            XmlNode xmlUnit = doc.CreateElement("Unit");
            xmlUnit.InnerText = this.Unit;
            xmlItem.AppendChild(xmlUnit);
            //增加数量
            XmlNode xmlCount = doc.CreateElement("Count");
            // Count is written as a whole number in the current culture.
            xmlCount.InnerText = this.Count.ToString();
            xmlItem.AppendChild(xmlCount);
            //增加价格
            XmlNode xmlPrice = doc.CreateElement("Price");
            xmlPrice.InnerText = this.Price.ToString("0.00");
            xmlItem.AppendChild(xmlPrice);
            //增加折后价格
            XmlNode xmlEndPrice = doc.CreateElement("EndPrice");
            xmlEndPrice.InnerText = this.EndPrice.ToString("0.00");
            xmlItem.AppendChild(xmlEndPrice);
            //增加学科ID
            XmlNode xmlSubjectStudioCode = doc.CreateElement("SubjectStudioCode");
            xmlSubjectStudioCode.InnerText = this.SubjectStudioCode;
            xmlItem.AppendChild(xmlSubjectStudioCode);
            //增加学科名称
            XmlNode xmlSubjectStudio = doc.CreateElement("SubjectStudio");
            xmlSubjectStudio.InnerText = this.SubjectStudio;
            xmlItem.AppendChild(xmlSubjectStudio);
            //增加类型名称
            XmlNode xmlFeesType = doc.CreateElement("FeesType");
            xmlFeesType.InnerText = this.FeesType;
            xmlItem.AppendChild(xmlFeesType);
            //增加小计名称
            XmlNode xmlSum = doc.CreateElement("Sum");
            xmlSum.InnerText = this.Sum.ToString("0.00");
            xmlItem.AppendChild(xmlSum);
            //增加医保ID
            XmlNode xmlMedicalInsuranceID = doc.CreateElement("MedicalInsuranceID");
            xmlMedicalInsuranceID.InnerText = this.MedicalInsuranceID;
            xmlItem.AppendChild(xmlMedicalInsuranceID);
            return xmlItem;
        }
    }
    /// <summary>
    /// 中药费用
    /// </summary>
    public class FeesChineseMedicine
    {
        private string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        private decimal totalSum;

        public decimal TotalSum
        {
            get { return totalSum; }
            set { totalSum = value; }
        }
        private string largeTotalSum;

        public string LargeTotalSum
        {
            get { return largeTotalSum; }
            set { largeTotalSum = value; }
        }

        /// <summary>
        /// SetList appends medicine objects here by reference, and ToXmlNode rewrites their Count.
        /// </summary>
        private List<ChineseMedicine> medicineList = new List<ChineseMedicine>();

        public List<ChineseMedicine> MedicineList
        {
            get { return medicineList; }
            set { medicineList = value; }
        }
        /// <summary>
        /// Defaults to 1, which leaves counts unchanged when ToXmlNode multiplies by it.
        /// </summary>
        private int recipes = 1;         //中药的贴数

        public int Recipes
        {
            get { return recipes; }
            set { recipes = value; }
        }
        public string fraction = "0.00";
        public string Fraction
        {
            get { return fraction; }
            set { fraction = value; }
        }

        private string effectiveDate;

        public string EffectiveDate
        {
            get { return effectiveDate; }
            set { effectiveDate = value; }
        }


        /// <summary>
        /// Writes ID, TotalSum and EffectiveDate, then one row per medicine under DataRows;
        /// TotalSum is written as stored and is not recomputed from the rows.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlNode xmlFeesChineseMedicine = doc.CreateElement("FeesChineseMedicine");
            XmlNode xmlID = doc.CreateElement("ID");
            xmlID.InnerText = this.ID;
            xmlFeesChineseMedicine.AppendChild(xmlID);

            XmlNode xmlTotalSum = doc.CreateElement("TotalSum");
            xmlTotalSum.InnerText = this.TotalSum.ToString("0.00");
            xmlFeesChineseMedicine.AppendChild(xmlTotalSum);

            XmlNode xmlEffectiveDate = doc.CreateElement("EffectiveDate");
            xmlEffectiveDate.InnerText = this.EffectiveDate;
            xmlFeesChineseMedicine.AppendChild(xmlEffectiveDate);


            XmlNode xmlItemRows = doc.CreateElement("DataRows");
            foreach (ChineseMedicine medicine in this.MedicineList)
            {
                // Count is multiplied in place before writing, and the new value stays on the
                // object; Count 3 with Recipes 7 writes and keeps 21.
                medicine.Count = medicine.Count * Recipes;
                xmlItemRows.AppendChild(medicine.ToXmlNode(doc));
            }
            xmlFeesChineseMedicine.AppendChild(xmlItemRows);

            return xmlFeesChineseMedicine;
        }
    }
    /// <summary>
    /// 药品费用
    /// </summary>
    public class FeesMedicine
    {
        private string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        private decimal totalSum;

        public decimal TotalSum
        {
            get { return totalSum; }
            set { totalSum = value; }
        }
        private string largeTotalSum;

        public string LargeTotalSum
        {
            get { return largeTotalSum; }
            set { largeTotalSum = value; }
        }
        private List<Medicine> medicineList = new List<Medicine>();

        public List<Medicine> MedicineList
        {
            get { return medicineList; }
            set { medicineList = value; }
        }
        /// <summary>
        /// Also defaults to 1, so Western medicine counts are unchanged unless Recipes is set.
        /// </summary>
        private int recipes = 1;         //中药的贴数

        public int Recipes
        {
            get { return recipes; }
            set { recipes = value; }
        }
        public string fraction = "0.00";
        public string Fraction
        {
            get { return fraction; }
            set { fraction = value; }
        }
        private string effectiveDate;

        public string EffectiveDate
        {
            get { return effectiveDate; }
            set { effectiveDate = value; }
        }


        /// <summary>
        /// Same layout as FeesChineseMedicine.ToXmlNode, with FeesMedicine as the element name.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlNode xmlFeesMedicine = doc.CreateElement("FeesMedicine");
            XmlNode xmlID = doc.CreateElement("ID");
            xmlID.InnerText = this.ID;
            xmlFeesMedicine.AppendChild(xmlID);

            XmlNode xmlTotalSum = doc.CreateElement("TotalSum");
            xmlTotalSum.InnerText = this.TotalSum.ToString("0.00");
            xmlFeesMedicine.AppendChild(xmlTotalSum);

            XmlNode xmlEffectiveDate = doc.CreateElement("EffectiveDate");
            xmlEffectiveDate.InnerText = this.EffectiveDate;
            xmlFeesMedicine.AppendChild(xmlEffectiveDate);

            XmlNode xmlItemRows = doc.CreateElement("DataRows");
            foreach (Medicine medicine in medicineList)
            {
                // As with Chinese medicine, the stored Count is replaced by Count times Recipes
                // before the row is written.
                medicine.Count = medicine.Count * Recipes;
                xmlItemRows.AppendChild(medicine.ToXmlNode(doc));
            }
            xmlFeesMedicine.AppendChild(xmlItemRows);

            return xmlFeesMedicine;
        }
    }
    /// <summary>
    /// 药品项目
    /// </summary>
    public class Medicine
    {

        private string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        private string preID;

        /// <summary>
        /// Set by SetOverHeadFeesTicket to the grid's ItemId; it stays separate from ID, which
        /// holds the system id used for lookups.
        /// </summary>
        public string PrescriptionID
        {
            get { return preID; }
            set { preID = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string standards;

        public string Standards
        {
            get { return standards; }
            set { standards = value; }
        }
        private string productionFactory;

        public string ProductionFactory
        {
            get { return productionFactory; }
            set { productionFactory = value; }
        }
        private string unit;

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        private float price;

        public float Price
        {
            get { return price; }
            set { price = value; }
        }
        private float endPrice;

        public float EndPrice
        {
            get { return endPrice; }
            set { endPrice = value; }
        }
        private int count;

        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        private float discount;

        public float Discount
        {
            get { return discount; }
            set { discount = value; }
        }
        private string effectDate;

        public string EffectiveDate
        {
            get { return effectDate; }
            set { effectDate = value; }
        }
        private string batchNumber;

        public string BatchNumber
        {
            get { return batchNumber; }
            set { batchNumber = value; }
        }
        private float sum;

        /// <summary>
        /// Holds the line amount; SetOverHeadFeesTicket sets it to EndPrice times Count, and it is
        /// not recomputed when Count is later multiplied by Recipes.
        /// </summary>
        public float SUM
        {
            get { return sum; }
            set { sum = value; }
        }
        private string medicalInsuranceID;

        public string MedicalInsuranceID
        {
            get { return medicalInsuranceID; }
            set { medicalInsuranceID = value; }
        }
        private string useWay;

        public string UseWay
        {
            get { return useWay; }
            set { useWay = value; }
        }
        /// <summary>
        /// 药品类别编码
        /// </summary>
        private string typeCode = "";

        public string TypeCode
        {
            get { return typeCode; }
            set { typeCode = value; }
        }

        /// <summary>
        /// Writes one RowItem element for the caller to attach; PrescriptionID, Discount,
        /// BatchNumber and EffectiveDate are not written.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlNode xmlMedicine = doc.CreateElement("RowItem");

            //增加项目类别编码
            XmlNode xmlTypeCode = doc.CreateElement("TypeCode");
            xmlTypeCode.InnerText = this.TypeCode;
            xmlMedicine.AppendChild(xmlTypeCode);

            XmlNode xmlID = doc.CreateElement("ID");
            xmlID.InnerText = this.ID;
            xmlMedicine.AppendChild(xmlID);
            XmlNode xmlName = doc.CreateElement("Name");
            xmlName.InnerText = this.Name;
            xmlMedicine.AppendChild(xmlName);
            XmlNode xmlProductionFactory = doc.CreateElement("ProductionFactory");
            xmlProductionFactory.InnerText = this.ProductionFactory;
            xmlMedicine.AppendChild(xmlProductionFactory);
            XmlNode xmlStandards = doc.CreateElement("Standards");
            xmlStandards.InnerText = this.Standards;
            xmlMedicine.AppendChild(xmlStandards);
            XmlNode xmlUnit = doc.CreateElement("Unit");
            xmlUnit.InnerText = this.Unit;
            xmlMedicine.AppendChild(xmlUnit);
            XmlNode xmlPrice = doc.CreateElement("Price");
            xmlPrice.InnerText = this.Price.ToString("0.00");
            xmlMedicine.AppendChild(xmlPrice);
            XmlNode xmlEndPirce = doc.CreateElement("EndPrice");
            xmlEndPirce.InnerText = this.EndPrice.ToString("0.00");
            xmlMedicine.AppendChild(xmlEndPirce);
            XmlNode xmlCount = doc.CreateElement("Count");
            xmlCount.InnerText = this.Count.ToString();
            xmlMedicine.AppendChild(xmlCount);
            // The element created here holds the SUM amount formatted to two decimals.
            XmlNode xmlEffectiveDate = doc.CreateElement("SUM");
            xmlEffectiveDate.InnerText = this.SUM.ToString("0.00");
            xmlMedicine.AppendChild(xmlEffectiveDate);

            XmlNode xmlMedicalInsuranceID = doc.CreateElement("MedicalInsuranceID");
            xmlMedicalInsuranceID.InnerText = this.MedicalInsuranceID;
            xmlMedicine.AppendChild(xmlMedicalInsuranceID);
            XmlNode xmlUseWay = doc.CreateElement("UseWay");
            xmlUseWay.InnerText = this.UseWay;
            xmlMedicine.AppendChild(xmlUseWay);
            return xmlMedicine;
        }
    }
}
