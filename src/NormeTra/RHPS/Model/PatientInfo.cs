using System;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 患者
    /// </summary>
    public class PatientInfo
    {
        public string ID;
        public string Name;
        public bool Sex;
        public float Age;
        public string AgeUnit;
        public float Weight;
        public string PersonID;
        public string Address;
        public string HealthyID;
        public string Nation;
        public string Telephone;
        public DateTime LoginDate;
    }

    public class PatientInfoG : PatientInfo
    {
        public string ChsCode;
        public int State;
    }
}
