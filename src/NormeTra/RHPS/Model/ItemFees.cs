using System;

namespace NormeTra.RHPS.Model
{
    public class ItemFees
    {
        public string ID;
        public string PatientID;
        public string PatientName;
        public float Pay;
        public DateTime PayDate;
        public string PayWay;
        public string Worker;
    }
}
