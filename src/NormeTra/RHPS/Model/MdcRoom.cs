/*
 * Stock record holding codes for type, unit, maker and dosage form, with storage bounds, fraction
 * and discount settings.
 */
using System;

namespace NormeTra.RHPS.Model
{
	public class MdcRoom
	{
		public string BarCode;
		public string TypeCode;
		public string Name;
		public string ChsCode;
		public string UnitCode;
		public string LicenseTitle;
		public string Standards;
        public string ProductionFactoryCode;
		public int MinStorage;
		public int MaxStorage;
        public bool IsFraction;
        public bool IsDiscount;
        public bool IsUnSell;
		public float FractionBase;
		public int Discount;
        public string DrugFormCode;
        /// <summary>
        /// The only field with an explicit default; the others take null, zero or false.
        /// </summary>
        public float WorkMoney = 0;
	}
    
    /// <summary>
    /// Adds a text field beside each code field: Type, Unit, ProductionFactory and DrugForm.
    /// </summary>
    public class MdcRoomView : MdcRoom
    {
        public string Type;
        public string Unit;
        public string ProductionFactory;
        public string DrugForm;
    }
}
