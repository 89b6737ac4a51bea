namespace CalmeVik.RHPS.Model
{
    public class ClinicInjection
    {
        private string groupID = "";

        public string GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        private string groupName = "";

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        private int displayIndex = 1;
        /// <summary>
        /// 组中显示位置
        /// </summary>
        public int DisplayIndex
        {
            get { return displayIndex; }
            set { displayIndex = value; }
        }

        string strID = "";
        public string ID
        {
            get { return strID; }
            set { strID = value; }
        }
        string strDrugName = "";
        public string DrugName
        {
            get { return strDrugName; }
            set { strDrugName = value; }
        }
        string strStandards = "";
        public string Standards
        {
            get { return strStandards; }
            set { strStandards = value; }
        }
        string strCount = "";
        public string Count
        {
            get { return strCount; }
            set { strCount = value; }
        }
        string strUnit = "";
        public string Unit
        {
            get { return strUnit; }
            set { strUnit = value; }
        }
        string strUsage = "";
        public string Usage
        {
            get { return strUsage; }
            set { strUsage = value; }
        }
    }
}
