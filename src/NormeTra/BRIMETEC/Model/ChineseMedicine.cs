/*
 * Keeps one herbal line of a prescription in settable fields and turns it into a detached RowItem
 * XML element. Every property is a plain wrapper over its field, with no checks and no derived
 * values, so the caller must set SUM and EndPrice instead of having them computed here. ToXmlNode
 * only creates nodes from the document it is given, and the caller must attach the result.
 * PrescriptionID and Discount are held on the object but never written to the XML.
 */
using System;
using System.Xml;
using System.Windows.Forms;


namespace NormeTra.BRIMETEC.Model
{
    // 中草药：处方里的中药。
    public class ChineseMedicine
    {
        private string preID;
        private string id;
        private string name;
        private string standards;
        private string unit;
        /// <summary>
        /// The numeric fields start at 0, so a value never set is written as "0.0000" (Count as
        /// "0").
        /// </summary>
        private float price = 0;
        private int count = 0;
        private float discount = 0;//实际折扣；10表示零售
        private float sum = 0;
        /// <summary>
        /// Unlike the other strings, which start as null, this one starts empty, so the TypeCode
        /// element has text even when the type was never set.
        /// </summary>
        private string typeCode = "";//折扣类型
        private float bq = 0;//本期收费
        private string br;//医保审批编号

        public string PrescriptionID
        {
            get { return preID; }
            set { preID = value; }
        }
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Standards
        {
            get { return standards; }
            set { standards = value; }
        }
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        public float Price
        {
            get { return price; }
            set { price = value; }
        }
        public float EndPrice
        {
            get { return bq; }
            set { bq = value; }
        }
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        public float Discount
        {
            get { return discount; }
            set { discount = value; }
        }

        public float SUM
        {
            get { return sum; }
            set { sum = value; }
        }
        public string MedicalInsuranceID
        {
            get { return br; }
            set { br = value; } 
        }
        public string TypeCode
        {
            get { return typeCode; }
            set { typeCode = value; }
        }
        /// <summary>
        /// Children are appended in a fixed order, starting with TypeCode and ending with
        /// MedicalInsuranceID, and a reader that depends on that order breaks if it changes.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument doc )
        {
            XmlNode itemNode = doc.CreateElement("RowItem");

            // This local has the same name as the field and hides it, so the value is read through
            // the TypeCode property instead.
            XmlNode typeCode = doc.CreateElement("TypeCode");
            typeCode.InnerText =TypeCode;
            itemNode.AppendChild(typeCode);

            XmlNode idNode = doc.CreateElement("ID");
            idNode.InnerText = ID;
            itemNode.AppendChild(idNode);

            XmlNode nameNode = doc.CreateElement("Name");
            nameNode.InnerText = Name;
            itemNode.AppendChild(nameNode);

            XmlNode standardsNode = doc.CreateElement("Standards");
            standardsNode.InnerText = Standards;
            itemNode.AppendChild(standardsNode);

            XmlNode unitNode = doc.CreateElement("Unit");
            unitNode.InnerText = Unit;
            itemNode.AppendChild(unitNode);

            XmlNode priceNode = doc.CreateElement("Price");
            // The "0.0000" format rounds or pads to four decimals with the current culture's
            // separator, so 3.5 becomes "3.5000" and 1.23456 becomes "1.2346".
            priceNode.InnerText = Price.ToString("0.0000");
            itemNode.AppendChild(priceNode);

            XmlNode endpriceNode = doc.CreateElement("EndPrice");
            endpriceNode.InnerText = EndPrice.ToString("0.0000");
            itemNode.AppendChild(endpriceNode);

            XmlNode countNode = doc.CreateElement("Count");
            countNode.InnerText = Count.ToString();
            itemNode.AppendChild(countNode);

            XmlNode sumNode = doc.CreateElement("SUM");
            sumNode.InnerText = SUM.ToString("0.0000");
            itemNode.AppendChild(sumNode);

            XmlNode brNode = doc.CreateElement("MedicalInsuranceID");
            brNode.InnerText = MedicalInsuranceID;
            itemNode.AppendChild(brNode);

            // The node is not yet part of the document tree.
            return itemNode;
        }
    }
}
