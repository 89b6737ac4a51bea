/*
 * Forwards Chinese-medicine prescription reads, inserts and deletes to a single
 * PrescriptionChineseMedicine instance and returns its results unchanged. Unlike the CP_/PS_
 * version of this class, it has no Config.ConnectVer switch.
 */
using System.Data;
using CalmeVik.RHPS.DAL;
using CalmeVik.RHPS.Model;


namespace CalmeVik.RHPS.BLL
{
    /// <summary>
    /// 处方——中药
    /// </summary>
    public class PrescriptionChineseMedicineBLL
    {
        /// <summary>
        /// Every call in this class goes through this one instance, created with the object.
        /// </summary>
        PrescriptionChineseMedicine prescriptionMedicineDAL = new PrescriptionChineseMedicine();

        /// <summary>
        /// 删除中药处方主表
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Passes no key, unlike Delete(string prescriptionId) below, which passes one
            // prescriptionId.
            return prescriptionMedicineDAL.Delete();
        }

        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            return prescriptionMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
        }

        /// <summary>
        /// 删除中药处方主表
        /// </summary>
        /// <returns></returns>
        public int Delete(string prescriptionId)
        {
            return prescriptionMedicineDAL.Delete(prescriptionId);
        }

        /// <summary>
        /// 新增中药药方主表
        /// </summary>
        /// <param name="prescriptionMedicine"></param>
        /// <returns></returns>
        public int Insert(ChineseMedicine prescriptionMedicine)
        {
            return prescriptionMedicineDAL.Insert(prescriptionMedicine);
        }
    }
}
