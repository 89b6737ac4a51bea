/*
 * Holds one retail sale line identified by BarCode, with a whole-number Count, prices, discount,
 * dates, PriceCode and SNO, all as unchecked public fields.
 */
using System;

namespace NormeTra.RHPS.Model
{
    public class Retail
    {
        public string BarCode;
        public int  Count;
        public string UnitCode;
        public float InPrice;
        public float OutPrice;
        public string ConsumptionID;
        public float Discount;
        public DateTime RetailDate;
        public DateTime InStorageDate;
        public string PriceCode;
        public string SNO;
        public Retail()
        { }
    }
}
