/*
 * Forwards MedicalMoubleRecords operations unchanged to one MedicalMoubleRecordsDAL: insert, two
 * kinds of update, delete by string id, fetch by int id or all, and text search.
 */
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public class MedicalMoubleRecordsBLL
    {
        private MedicalMoubleRecordsDAL medicalMoubleRecordsDAL = new MedicalMoubleRecordsDAL();

        public int Insert(MedicalMoubleRecords medicalMoubleRecords)
        {
            return medicalMoubleRecordsDAL.Insert(medicalMoubleRecords);
        }
        public int Update(MedicalMoubleRecords medicalMoubleRecords)
        {
            return medicalMoubleRecordsDAL.Update(medicalMoubleRecords);
        }

        /// <summary>
        /// Sends only id and parentID, unlike the overload that takes the whole model.
        /// </summary>
        public int Update(int id, int parentID)
        {
            return medicalMoubleRecordsDAL.Update(id, parentID);
        }
        /// <summary>
        /// id is a string here, while GetMedicalMoubleRecords takes an int; it goes to the DAL as
        /// given.
        /// </summary>
        public int Delete(string id)
        {
            return medicalMoubleRecordsDAL.Delete(id);
        }

        public DataTable GetMedicalMoubleRecords(int id)
        {
            return medicalMoubleRecordsDAL.GetMedicalMoubleRecords(id);

        }
        public DataTable GetMedicalMoubleRecords()
        {
            return medicalMoubleRecordsDAL.GetMedicalMoubleRecords();

        }

        public DataTable FindMedicalMoubleRecords(string content)
        {
            return medicalMoubleRecordsDAL.FindMedicalMoubleRecords(content);
        }
    }
}
