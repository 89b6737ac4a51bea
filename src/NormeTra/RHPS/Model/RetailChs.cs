/*
 * Holds one retail sale line for a Chinese herb, with a fractional Count, unit, both prices,
 * discount, dates and codes, all as unchecked public fields.
 */
using System;

namespace NormeTra.RHPS.Model
{
    public class RetailChs
    {
        public string ChsMdcID;
        public float Count;
        public string UnitCode;
        public float InPrice;
        public float OutPrice;
        public string ConsumptionID;
        public float Discount;
        public DateTime RetailDate;
        public DateTime InStorageDate;
        public string PriceCode;
        public RetailChs()
        { }
    }
}
