/*
 * Holds one fee line of a patient's prescription: the item, its price, count and discount, the pay
 * way, and a creation day that is set to today's date when the object is made.
 */
using System;

namespace NormeTra.RHPS.Model
{
    public class PrescriptionFees
    {
        public string PatientID;
        public string MID;
        public string FeesID;
        public string ItemID;
        public float Price;
        public float Count;
        public float Discount;
        /// <summary>
        /// 当天日期，与HC_PrescriptionFeesDAL的删除、查询条件一致
        /// </summary>
        public DateTime CreateDate = DateTime.Now.Date;
        public int State;
        public string PayWayCode;
        public string KeyData;
    }
}
