/*
 * Business layer for the medicine lines of a prescription, using the same routing as the header
 * class. Every method checks Config.ConnectVer against "多机版本" on each call. A match delegates to
 * the CP_ DAL and any other value to the PS_ DAL, and the result comes back unchanged. Unlike the
 * header class, no method here skips the check.
 */
namespace CalmeVik.RHPS.BLL
{
	using System;
	using System.Data;
	using CalmeVik.RHPS.DAL;
	/// <summary>
	/// 门诊信息业务逻辑类GPrescriptionMedicineBLL 的摘要说明。
	/// </summary>
	public class GPrescriptionMedicineBLL
	{
        /// <summary>
        /// Both DALs are built with the object, but each call uses only one of them, chosen by the
        /// ConnectVer check.
        /// </summary>
        PS_PrescriptionMedicineDAL ps_PrescriptionMedicineDAL = new PS_PrescriptionMedicineDAL();
        CP_PrescriptionMedicineDAL cp_PrescriptionMedicineDAL = new CP_PrescriptionMedicineDAL();

		/// <summary>
		/// 删除所有病人处方
		/// </summary>
		/// <returns></returns>
		public int Delete()
		{
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return  cp_PrescriptionMedicineDAL.Delete();
            }
            else
                return ps_PrescriptionMedicineDAL.Delete();
		}
		/// <summary>
		/// 获得处方列表
		/// </summary>
		/// <param name="prescriptionId"></param>
		/// <returns></returns>
		public DataTable GetPrescriptionMedicineByID(string prescriptionId)
		{
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
            }
            else
                return ps_PrescriptionMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
		}
		/// <summary>
		/// 删除处方
		/// </summary>
		/// <param name="prescriptionId"></param>
		/// <returns></returns>
		public int Delete(string prescriptionId)
		{
            // Forwards prescriptionId to the selected DAL; the parameterless Delete overload above
            // passes no key at all.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return  cp_PrescriptionMedicineDAL.Delete(prescriptionId);
            }
            else
                return ps_PrescriptionMedicineDAL.Delete(prescriptionId);
		}
		/// <summary>
		/// 增加处方信息
		/// </summary>
		/// <param name="prescriptionMedicine"></param>
		/// <returns></returns>
		public int Insert(CalmeVik.RHPS.Model.Medicine prescriptionMedicine)
		{
            // Takes a Medicine model, not a PrescriptionInfoG, and the selected DAL receives it as
            // is.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionMedicineDAL.Insert(prescriptionMedicine);
            }
            else
                return ps_PrescriptionMedicineDAL.Insert(prescriptionMedicine);
		}
	}
}
