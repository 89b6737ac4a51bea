namespace NormeTra.RHPS.Model
{
	public class DictionaryMdcChs
	{
		public int No;
		public string ID="";
		public string Name="";
		public string ChsCode="";
		public string UnitCode="";
		public string Standards="";
		public string ProductionAreaCode="";
		public bool IsSysMdc=false;
        public string Mark = "";
        public string SysID = "";
        public float Price = 0;    // 价格
        public string MedicalInsuranceID = "";       // 医保ID
	}
}
