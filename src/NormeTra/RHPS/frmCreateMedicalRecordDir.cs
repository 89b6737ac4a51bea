/*
 * Reuses the directory dialog of frmCreateChsDir and replaces only its three virtual lookup and
 * save methods, so validation, the duplicate-name check and TreeNodeNew building all stay in the
 * base class. The inherited isMdc flag, set from isMouble, selects the DirMedicalMouble tables
 * when true and the DirMedicalRecords tables when false.
 */
using System.Data;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 新建或修改病历参数目录（DirMedicalRecords）、病历库目录（isMouble 为 true 时，DirMedicalMouble）；
    /// 界面与保存流程同 frmCreateChsDir
    /// </summary>
    public class frmCreateMedicalRecordDir : frmCreateChsDir
    {
        /// <summary>
        /// Field initializers run before the base constructor, so these objects exist when the base
        /// edit constructor calls the overridden GetDirByID.
        /// </summary>
        private DirMedicalRecordsBLL dirMedicalRecordsBLL = new DirMedicalRecordsBLL();
        private DirMedicalMoubleBLL dirMedicalMoubleBLL = new DirMedicalMoubleBLL();

        public frmCreateMedicalRecordDir(TreeNode parentNode, bool isMouble)
            : base(parentNode, isMouble)
        {
        }

        public frmCreateMedicalRecordDir(string id, string parentText, bool isMouble)
            : base(id, parentText, isMouble)
        {
        }

        protected override DataTable GetDirByID(string id)
        {
            return isMdc ? dirMedicalMoubleBLL.GetDirMedicalMoubleByID(id) : dirMedicalRecordsBLL.GetDirMedicalRecordsByID(id);
        }

        protected override DataTable GetDirByName(string name, int parentID)
        {
            return isMdc ? dirMedicalMoubleBLL.GetDirMedicalMoubleByName(name, parentID) : dirMedicalRecordsBLL.GetDirMedicalRecordsByName(name, parentID);
        }

        protected override int SaveDir(int id, string name, int parentID, string description)
        {
            // Both tables are saved from a DirMedicalRecords model built the same way as in the
            // base class.
            DirMedicalRecords dir = new DirMedicalRecords { ID = id, Name = name, ParentID = parentID, Type = "DR", Description = description };
            if (isMdc)
                return id == 0 ? dirMedicalMoubleBLL.Insert(dir) : dirMedicalMoubleBLL.Update(dir);
            return id == 0 ? dirMedicalRecordsBLL.Insert(dir) : dirMedicalRecordsBLL.Update(dir);
        }
    }
}
