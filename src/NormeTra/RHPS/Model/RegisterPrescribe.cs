/*
 * Registration record for one visit: patient details, date and place, staff names, illness and
 * memo, none given defaults.
 */
using System;

namespace NormeTra.RHPS.Model
{
	public class RegisterPrescribe
	{
		public string ConsumptionID;
		public string Name;
		/// <summary>
		/// A bool, with no mapping of true or false to a sex shown.
		/// </summary>
		public Boolean Sex;
		public int Age;
		public string Telephone;
		public string Address;
		public DateTime RegDate;
		public string RegAddress;
		public string RegPartType;
		public string Doctor;
		public string Checker;
		public string Taker;
		public string Illness;
        public string Memo;
	}
}
