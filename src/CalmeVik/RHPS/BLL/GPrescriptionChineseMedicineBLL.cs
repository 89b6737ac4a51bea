/*
 * Forwards Chinese-medicine prescription reads, inserts and deletes to either the CP_ or the PS_
 * DAL. The choice is made on each call by whether Config.ConnectVer equals "多机版本". Every method is
 * the same two-way branch and passes the DAL's return value back unchanged. An insert and a later
 * read by prescriptionId therefore reach the same store only while the setting stays the same.
 */
using System;
using System.Data;
using CalmeVik.RHPS.DAL;
using CalmeVik.RHPS.Model;


namespace CalmeVik.RHPS.BLL
{
    /// <summary>
    /// 处方——中药
    /// </summary>
    public class GPrescriptionChineseMedicineBLL
    {
        /// <summary>
        /// Both DALs live as long as this object; each call touches only the one that matches the
        /// current mode.
        /// </summary>
        CP_PrescriptionChineseMedicineDAL cp_PrescriptionChineseMedicineDAL = new CP_PrescriptionChineseMedicineDAL();
        PS_PrescriptionChineseMedicineDAL ps_PrescriptionChineseMedicineDAL = new PS_PrescriptionChineseMedicineDAL();

        /// <summary>
        /// 删除中药处方主表
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // This overload passes no prescription key, unlike Delete(string prescriptionId)
            // below, which passes one prescriptionId.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionChineseMedicineDAL.Delete();
            }
            else
                return ps_PrescriptionChineseMedicineDAL.Delete();
        }

        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionChineseMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
            }
            else
                return ps_PrescriptionChineseMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
        }

        /// <summary>
        /// 删除中药处方主表
        /// </summary>
        /// <returns></returns>
        public int Delete(string prescriptionId)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionChineseMedicineDAL.Delete(prescriptionId);
            }
            else
                return ps_PrescriptionChineseMedicineDAL.Delete(prescriptionId);
        }

        /// <summary>
        /// 新增中药药方主表
        /// </summary>
        /// <param name="prescriptionMedicine"></param>
        /// <returns></returns>
        public int Insert(ChineseMedicine prescriptionMedicine)
        {
            // Both branches receive the same ChineseMedicine model, so both DALs must accept that
            // type.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionChineseMedicineDAL.Insert(prescriptionMedicine);
            }
            else
                return ps_PrescriptionChineseMedicineDAL.Insert(prescriptionMedicine);
        }
    }
}
