using System;

namespace NormeTra.RHPS.Model
{
    public class Consumption
    {
        public string ID;
        public float Cost;
        public float RealPay;
        public DateTime PayDate;
        public short Amount;
        public string Worker;
        public bool IsPrescribe;
    }

    public class ConsumptionPay
    {
        public string ConsumptionID;
        public float Pay;
        public string PayWay;
        public string KeyData;
    }
}
