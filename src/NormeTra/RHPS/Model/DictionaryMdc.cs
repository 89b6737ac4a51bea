/*
 * Medicine dictionary entry whose strings all start empty, with No, IsSysMdc and Price starting at
 * zero or false.
 */
namespace NormeTra.RHPS.Model
{
	public class DictionaryMdc
	{
		public int No;
		public string BarCode="";
		public string Name="";
		public string ChsCode="";
		public string UnitCode="";
		public string LicenseTitle="";
		public string Standards="";
		public string ProductionFactoryCode="";
		public bool IsSysMdc=false;
        public string DrugFormCode = "";
        public string UseWay = "";
        public string Mark = "";
        public string SysID = "";
        public float Price = 0;    // 价格
        public string MedicalInsuranceID = "";       // 医保ID
	}

    /// <summary>
    /// Declares no members, so it holds exactly the base entry's fields.
    /// </summary>
    public class DictionaryMdcView : DictionaryMdc
    {
    }
}
