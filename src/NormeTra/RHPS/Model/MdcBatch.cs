using System;

namespace NormeTra.RHPS.Model
{
    public class MdcBatch
    {
        public string BarCode;
        public string BatchNumber;
        public float InPrice;
        public float OutPrice;
        public int Count;
        public int InCount;
        public string SupplyFactoryCode;
        public string PriceCode;
        public DateTime InStorageDate;
        public DateTime ProductionDate;
        public DateTime EffectiveDate;
    }

    public class MdcChsBatch
    {
        public string ID;
        public float InPrice;
        public float OutPrice;
        public int Count;
        public int InCount;
        public string SupplyFactoryCode;
        public string PriceCode;
        public DateTime InStorageDate;
    }
}
