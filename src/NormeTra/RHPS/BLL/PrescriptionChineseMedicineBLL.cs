/*
 * Passes prescription Chinese-medicine updates, deletes, lookups and inserts to one
 * PrescriptionChineseMedicine object, with no switch on connection mode and no checks of its own.
 * The three Delete overloads differ only in their argument: none, a DateTime, or a prescription
 * id.
 */
using System;

using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public class PrescriptionChineseMedicineBLL
    {
        /// <summary>
        /// Created with the instance and used by every method for its whole lifetime.
        /// </summary>
        private PrescriptionChineseMedicine prescriptionMedicineDAL = new PrescriptionChineseMedicine();
      
        public int Update(string prescriptionID,string id, float price)
        {
            return prescriptionMedicineDAL.Update(prescriptionID, id, price);
        }

      

        public int Delete()
        {
            return prescriptionMedicineDAL.Delete();
        }

        public int Delete(DateTime date)
        {
            return prescriptionMedicineDAL.Delete(date);
        }

        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            return prescriptionMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
        }

        public int Delete(string prescriptionId)
        {
            return prescriptionMedicineDAL.Delete(prescriptionId);
        }

      
        public int Insert(ChineseMedicine prescriptionMedicine)
        {
            return prescriptionMedicineDAL.Insert(prescriptionMedicine);
        }
    }
}
