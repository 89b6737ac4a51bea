namespace NormeTra.RHPS.Model
{
	public class MdcChsRoom
	{
		public string ID;
		public string TypeCode;
		public string Name;
		public string ChsCode;
		public string UnitCode;
		public string Standards;
		public string ProductionAreaCode;
		public string ProductionFactoryCode;
		public int MinStorage;
		public int MaxStorage;
		public bool IsFraction;
		public bool IsDiscount;
		public bool IsUnSell;
		public float FractionBase;
		public int Discount;
	}
}
