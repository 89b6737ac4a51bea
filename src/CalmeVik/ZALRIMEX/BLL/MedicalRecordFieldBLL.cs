/*
 * Passes medical record content operations straight to one MedicalRecordFieldDAL, with no checks
 * or conversions of its own. Lookups return DataTables keyed by string IDs. The two Delete methods
 * are overloads told apart only by argument type: an int removes by parent ID and a string removes
 * by record ID, so the argument's static type picks which rows are deleted.
 */
using CalmeVik.ZALRIMEX.DAL;
using CalmeVik.ZALRIMEX.Model;
using System.Data;

namespace CalmeVik.ZALRIMEX.BLL
{
    /// <summary>
    /// 病历目录业务类
    /// </summary>
    public class MedicalRecordFieldBLL
    {
        /// <summary>
        /// The only state in the class, shared by every method.
        /// </summary>
        MedicalRecordFieldDAL medicalRecordFieldDAL = new MedicalRecordFieldDAL();
        /// <summary>
        /// 更新病历内容
        /// </summary>
        /// <param name="prescriptionInfo"></param>
        /// <returns></returns>
        public int Update(MedicalRecordField prescriptionInfo)
        {
            return medicalRecordFieldDAL.Update(prescriptionInfo);
        }

        /// <summary>
        /// 登记病历内容
        /// </summary>
        /// <param name="prescriptionInfo"></param>
        /// <returns></returns>
        public int Insert(MedicalRecordField prescriptionInfo)
        {
            return medicalRecordFieldDAL.Insert(prescriptionInfo);
        }

        /// <summary>
        /// 根据目录父ID查找目录下的病历内容
        /// </summary>
        /// <param name="pid">父ID</param>
        /// <returns></returns>
        public DataTable GetMedicalRecordFieldByParentID(string pid)
        {
            return medicalRecordFieldDAL.GetMedicalRecordFieldByParentID(pid);
        }

        /// <summary>
        /// 根据目录ID查找目录下的病历内容
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public DataTable GetMedicalRecordField(string id)
        {
            return medicalRecordFieldDAL.GetMedicalRecordField(id);
        }

        /// <summary>
        /// 获取所有病历内容
        /// </summary>
        /// <returns></returns>
        public DataTable GetMedicalRecordField()
        {
            return medicalRecordFieldDAL.GetMedicalRecordField();
        }


        public DataTable GetMedicalRecordFieldMax(int id)
        {
            return medicalRecordFieldDAL.GetMedicalRecordFieldMax(id);
        }


        /// <summary>
        /// 根据目录名称的ParentID删除目录
        /// </summary>
        /// <param name="parentId">父ID</param>
        public int Delete(int parentId)
        {
           // Only an int binds to this overload, which deletes by parent ID. Passing a numeric
           // string such as "12" binds to the string overload below and deletes by record ID
           // instead.
           return medicalRecordFieldDAL.Delete(parentId);
        }

        /// <summary>
        /// 根据ID删除病历内容
        /// </summary>
        /// <param name="id">ID</param>
        public int Delete(string id)
        {
            return medicalRecordFieldDAL.Delete(id);
        }
    }
}
