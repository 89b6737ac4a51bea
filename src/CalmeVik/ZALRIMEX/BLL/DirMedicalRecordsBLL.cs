using  CalmeVik.ZALRIMEX.DAL;
using  CalmeVik.ZALRIMEX.Model;
using  System.Data;

namespace CalmeVik.ZALRIMEX.BLL
{
    /// <summary>
    /// 病历目录业务类
    /// </summary>
    public class DirMedicalRecordsBLL
    {
        DirMedicalRecordsDAL dirChsFormulaeBLL = new DirMedicalRecordsDAL();

        /// <summary>
        /// 根据目录名称和FID查找目录
        /// </summary>
        /// <param name="name">目录名称</param>
        /// <param name="parentID">父目录ID</param>
        /// <returns></returns>
        public DataTable GetDirMedicalRecordsByName(string name, int parentID)
        {
            return dirChsFormulaeBLL.GetDirMedicalRecordsByName(name, parentID);
        }

        /// <summary>
        /// 根据目录类型查找目录
        /// </summary>
        /// <param name="type">目录类型</param>
        /// <returns></returns>
        public DataTable GetDirMedicalRecordsByType(string type)
        {
            return dirChsFormulaeBLL.GetDirMedicalRecordsByType(type);
        }

        /// <summary>
        /// 根据目录ID查找目录
        /// </summary>
        /// <param name="id">目录ID</param>
        /// <returns></returns>
        public DataTable GetDirMedicalRecordsByID(string id)
        {
            return dirChsFormulaeBLL.GetDirMedicalRecordsByID(id);
        }

        /// <summary>
        /// 根据ID删除目录
        /// </summary>
        /// <param name="id">目录ID</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            return dirChsFormulaeBLL.Delete(id);
        }


        /// <summary>
        /// 修改目录信息
        /// </summary>
        /// <param name="dirChsFormulae">目录信息</param>
        /// <returns></returns>
        public int Update(DirMedicalRecords dirChsFormulae)
        {
            return dirChsFormulaeBLL.Update(dirChsFormulae);
        }

        /// <summary>
        /// 录入目录信息
        /// </summary>
        /// <param name="dirChsFormulae">目录信息</param>
        /// <returns></returns>
        public int Insert(DirMedicalRecords dirChsFormulae)
        {
            return dirChsFormulaeBLL.Insert(dirChsFormulae);
        }
    }
}
