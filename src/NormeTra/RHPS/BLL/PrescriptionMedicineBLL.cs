/*
 * Passes prescription-medicine operations to a single PrescriptionMedicineDAL instance and never
 * checks Config.ConnectVer. There are three Delete overloads, chosen by argument: none, a
 * DateTime, or a prescription id string.
 */
using System;
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.BLL
{
    /// <summary>
    /// 提供零售及处方药品的属性、数据构造和属性设置方法
    /// </summary>
    public class PrescriptionMedicineBLL
    {
        private PrescriptionMedicineDAL prescriptionMedicineDAL = new PrescriptionMedicineDAL();
        #region
        ///<summary>
        ///更新药品价格
        ///</summary>
        #endregion

        public int Update(string prescriptionID, string id, float price)
        {
            // All three values, including the float price, are forwarded, and the data object's
            // count is returned.
            return prescriptionMedicineDAL.Update(prescriptionID, id, price);

        }
        #region
        ///<summary>
        ///清空库存表和缓存表
        ///</summary>
        #endregion

        public int Delete()
        {
            // With no arguments, no date or id filter is passed.
            return prescriptionMedicineDAL.Delete();

        }
        #region
        ///<summary>
        ///删除半年前发药的药单
        ///</summary>
        #endregion

        public int Delete(DateTime date)
        {
            // A DateTime argument selects this overload. The cutoff comes from the caller, not
            // from this class.
            return prescriptionMedicineDAL.Delete(date);

        }
        #region
        ///<summary>
        ///根据药单编号得到明细信息列表
        ///</summary>
        #endregion
        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            return prescriptionMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);

        }

        #region
        ///<summary>
        ///通过药单编号删除
        ///</summary>
        #endregion
        public int Delete(string prescriptionId)
        {
            // A string argument selects this overload rather than the date or parameterless one.
            return prescriptionMedicineDAL.Delete(prescriptionId);
            
        }
        #region
        ///<summary>
        ///插入一条数据
        ///</summary>
        #endregion
        public int Insert(Medicine prescriptionMedicine)
        {
            // The result is returned without being checked.
            int resp =prescriptionMedicineDAL.Insert(prescriptionMedicine);
            return resp;
        }
    }
}
