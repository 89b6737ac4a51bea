/*
 * Exposes lookup, insert, update and delete for DirMedicalMouble rows by forwarding each call
 * unchanged to the one DirMedicalMoubleDAL held per instance, and returns its DataTable or integer
 * result as is. Insert and Update take a DirMedicalRecords model, while the lookups take plain
 * strings or a name plus an int parent ID. Nothing is checked or converted at this layer.
 */
using NormeTra.RHPS.DAL;
using System.Data;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.BLL
{
    public class DirMedicalMoubleBLL
    {
        private DirMedicalMoubleDAL dirMedicalMoubleDAL = new DirMedicalMoubleDAL();

        public DataTable GetDirMedicalMoubleByType(string type)
        {
            return dirMedicalMoubleDAL.GetDirMedicalMoubleByType(type);
        }
        public DataTable GetDirMedicalMoubleByName(string name, int parentID)
        {
            return dirMedicalMoubleDAL.GetDirMedicalMoubleByName(name, parentID);
        }
        public DataTable GetDirMedicalMoubleByID(string id)
        {
            return dirMedicalMoubleDAL.GetDirMedicalMoubleByID(id);
        }
        public int Delete(int id)
        {
            return dirMedicalMoubleDAL.Delete(id);
        }
        public int Update(DirMedicalRecords dirMedicalRecords)
        {
            return dirMedicalMoubleDAL.Update(dirMedicalRecords);
        }
        public int Insert(DirMedicalRecords dirMedicalRecords)
        {
            return dirMedicalMoubleDAL.Insert(dirMedicalRecords);
        }
    }
}
