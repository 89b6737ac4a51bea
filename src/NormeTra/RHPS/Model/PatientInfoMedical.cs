namespace NormeTra.RHPS.Model
{
    public class PatientInfoMedical
    {
        public string ID;
        public string BloodGroup = "";
        public string NativePlace = "";
        public string Occupation = "";
        public string MaritalStatus = "";
        public string AllergiesHistory;
        public string FeesType;
        public string ClassTypeCode = "";
        public string UnitName;
    }
}
