/*
 * Holds one retail sale line: the item, its price, a whole-number count and discount, the pay way
 * and the date; KeyData starts empty, not null.
 */
using System;

namespace NormeTra.RHPS.Model
{
    public class RetailFees
    {
        public string FeesID;
        public string ItemID;
        public DateTime PayDate;
        public float Price;
        public int Count;
        public int Discount;
        public string PayWayCode;
        public string KeyData = "";
    }
}
