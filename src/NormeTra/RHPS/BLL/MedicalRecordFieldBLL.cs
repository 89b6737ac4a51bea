/*
 * Passes medical-record field operations through to one MedicalRecordFieldDAL instance without
 * adding any logic. Fields can be read by parent id, by id, all at once, or as a maximum. Deletes
 * are chosen by argument type: an int is treated as a parent id and a string as an id. Results and
 * counts come back unchanged from the data object.
 */
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.BLL
{
    /// <summary>
    /// 提供当前明细的操作方法
    /// </summary>
    public class MedicalRecordFieldBLL
    {

        #region
        ///<summary>
        ///初始化MedicalRecordFieldDAL
        ///</summary>
        #endregion
        private MedicalRecordFieldDAL medicalRecordFieldDAL = new MedicalRecordFieldDAL();

        #region
        ///<summary>
        ///更新一条数据
        ///</summary>
        #endregion

        public int Update(MedicalRecordField prescriptionInfo)
        {
            // Returns the data object's result without checking it.
            return medicalRecordFieldDAL.Update(prescriptionInfo);
            
        }
        #region
        ///<summary>
        ///插入一条数据
        ///</summary>
        #endregion

        public int Insert(MedicalRecordField prescriptionInfo)
        {
            return medicalRecordFieldDAL.Insert(prescriptionInfo);
            
        }

        #region
        ///<summary>
        ///母模版明细
        ///</summary>
        #endregion
        public DataTable GetMedicalRecordFieldByParentID(string pid)
        {
            // pid is a string here, while the delete by parent id takes an int.
            return medicalRecordFieldDAL.GetMedicalRecordFieldByParentID(pid);
            
        }
        #region
        ///<summary>
        ///明细
        ///</summary>
        #endregion
        public DataTable GetMedicalRecordField(string id)
        {
            return medicalRecordFieldDAL.GetMedicalRecordField(id);
         
        }
        #region
        ///<summary>
        ///明细
        ///</summary>
        #endregion
        public DataTable GetMedicalRecordField()
        {
            // This no-argument overload applies no id filter.
            return medicalRecordFieldDAL.GetMedicalRecordField();

        }
        #region
        ///<summary>
        ///模版最大ID
        ///</summary>
        #endregion
        public DataTable GetMedicalRecordFieldMax(int id)
        {
            // Returns a DataTable, not a number. Callers read the maximum from its rows.
            return medicalRecordFieldDAL.GetMedicalRecordFieldMax(id);
        }
        #region
        ///<summary>
        ///通过唯一标识删除一条数据
        ///</summary>
        #endregion
        public int Delete(int parentId)
        {
            // An int argument binds to this parent-id overload. Passing the same number as a
            // string calls Delete(string id) instead.
            return medicalRecordFieldDAL.Delete(parentId);
       
        }
        #region
        ///<summary>
        ///通过唯一标识删除一条数据
        ///</summary>
        #endregion
        public int Delete(string id)
        {
            // Chosen only for string arguments.
            return medicalRecordFieldDAL.Delete(id);

        }
    }
}
