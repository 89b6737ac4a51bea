/*
 * Forwards prescription Chinese-medicine deletes, lookups and inserts to the CP_ DAL when
 * Config.ConnectVer equals "多机版", and to the PS_ DAL otherwise. The setting is re-read on each
 * call. Both DAL objects are created with the instance, and each call uses only one of them.
 */
using System;

using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.Common;
namespace NormeTra.RHPS.BLL
{
    public class GPrescriptionChineseMedicineBLL
    {
        private CP_PrescriptionChineseMedicineDAL cp_PrescriptionChineseMedicineDAL = new CP_PrescriptionChineseMedicineDAL();
        private PS_PrescriptionChineseMedicineDAL ps_PrescriptionChineseMedicineDAL = new PS_PrescriptionChineseMedicineDAL();

        
      

        /// <summary>
        /// This parameterless overload passes no prescription id, unlike Delete(string
        /// prescriptionId), which forwards the id it is given. Which rows each one removes is
        /// decided by the chosen DAL.
        /// </summary>
        public int Delete()
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionChineseMedicineDAL.Delete();
            }
            else
                return ps_PrescriptionChineseMedicineDAL.Delete();
        }

       

        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionChineseMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
            }
            else
                return ps_PrescriptionChineseMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
        }

        public int Delete(string prescriptionId)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionChineseMedicineDAL.Delete(prescriptionId);
            }
            else
                return ps_PrescriptionChineseMedicineDAL.Delete(prescriptionId);
        }

      
        public int Insert(ChineseMedicine prescriptionMedicine)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionChineseMedicineDAL.Insert(prescriptionMedicine);
            }
            else
                return ps_PrescriptionChineseMedicineDAL.Insert(prescriptionMedicine);
        }
    }
}
