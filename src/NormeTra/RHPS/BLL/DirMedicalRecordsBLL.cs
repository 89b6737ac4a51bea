/*
 * Forwards medical-record directory lookups and edits to a DirMedicalRecordsDAL, changing neither
 * arguments nor results.
 */
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public class DirMedicalRecordsBLL
    {
        /// <summary>
        /// The field dirChsFormulaeBLL holds a DirMedicalRecordsDAL, one per BLL instance, and
        /// every method uses it.
        /// </summary>
        DirMedicalRecordsDAL dirChsFormulaeBLL = new DirMedicalRecordsDAL();
        /// <summary>
        /// Name and parentID both go to the DAL, which decides how they filter.
        /// </summary>
        public DataTable GetDirMedicalRecordsByName(string name, int parentID)
        {
            return dirChsFormulaeBLL.GetDirMedicalRecordsByName(name, parentID);
        }

        public DataTable GetDirMedicalRecordsByType(string type)
        {
            return dirChsFormulaeBLL.GetDirMedicalRecordsByType(type);
        }

        public DataTable GetDirMedicalRecordsByID(string id)
        {
            return dirChsFormulaeBLL.GetDirMedicalRecordsByID(id);
        }
        /// <summary>
        /// Returns the DAL's int result for the given id unchanged.
        /// </summary>
        public int Delete(int id)
        {
            return dirChsFormulaeBLL.Delete(id);
        }
        public int Update(DirMedicalRecords dirChsFormulae)
        {
            return dirChsFormulaeBLL.Update(dirChsFormulae);
        }
        public int Insert(DirMedicalRecords dirChsFormulae)
        {
            return dirChsFormulaeBLL.Insert(dirChsFormulae);
        }
    }
}
