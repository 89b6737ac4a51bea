namespace CalmeVik.RHPS.BLL
{
	using System.Data;
	using CalmeVik.RHPS.DAL;
	/// <summary>
	/// 门诊信息业务逻辑类PrescriptionMedicineBLL 的摘要说明。
	/// </summary>
	public class PrescriptionMedicineBLL
	{
		CalmeVik.RHPS.DAL.PrescriptionMedicineDAL prescriptionMedicineDAL = new CalmeVik.RHPS.DAL.PrescriptionMedicineDAL();

		/// <summary>
		/// 删除所有病人处方
		/// </summary>
		/// <returns></returns>
		public int Delete()
		{
			return prescriptionMedicineDAL.Delete();
		}
		/// <summary>
		/// 获得处方列表
		/// </summary>
		/// <param name="prescriptionId"></param>
		/// <returns></returns>
		public DataTable GetPrescriptionMedicineByID(string prescriptionId)
		{
			return  prescriptionMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
		}
		/// <summary>
		/// 删除处方
		/// </summary>
		/// <param name="prescriptionId"></param>
		/// <returns></returns>
		public int Delete(string prescriptionId)
		{
			return prescriptionMedicineDAL.Delete(prescriptionId);
		}
		/// <summary>
		/// 增加处方信息
		/// </summary>
		/// <param name="prescriptionMedicine"></param>
		/// <returns></returns>
		public int Insert(CalmeVik.RHPS.Model.Medicine prescriptionMedicine)
		{
			return prescriptionMedicineDAL.Insert(prescriptionMedicine);
		}
	}
}
