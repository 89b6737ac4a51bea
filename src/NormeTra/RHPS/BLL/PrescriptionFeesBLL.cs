/*
 * Passes prescription fee inserts, updates, deletes and reads straight to HC_PrescriptionFeesDAL.
 * It never checks Config.ConnectVer, so the same data object is used whatever the connection
 * setting.
 */
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.BLL
{
    /// <summary>
    /// 提供当前明细的操作方法
    /// </summary>
    public class PrescriptionFeesBLL
    {

        #region
        ///<summary>
        ///初始化HC_PrescriptionFeesDAL
        ///</summary>
        #endregion
        private HC_PrescriptionFeesDAL hc_PrescriptionFeesDAL = new HC_PrescriptionFeesDAL();
        #region
        ///<summary>
        ///插入一条数据
        ///</summary>
        #endregion
        public int Insert(PrescriptionFees prescriptionFees)
        {
            return hc_PrescriptionFeesDAL.Insert(prescriptionFees);
            
        }

        #region
        ///<summary>
        ///更新一条数据
        ///</summary>
        #endregion

        public int Update(PrescriptionFees prescriptionFees)
        {
            return hc_PrescriptionFeesDAL.Update(prescriptionFees);
            
        }

        #region
        ///<summary>
        ///通过唯一标识删除一条数据
        ///</summary>
        #endregion
        public int Delete(string patientID, string itemID)
        {
            // Both patientID and itemID are forwarded, so the delete is narrowed by the pair, not
            // by the patient alone.
            return hc_PrescriptionFeesDAL.Delete(patientID, itemID);
            
        }

        #region
        ///<summary>
        ///根据单号得到明细信息列表
        ///</summary>
        #endregion
        public DataTable GetPrescriptionFees(string patientID)
        {
            // Reads are by patientID only, so all of that patient's fee rows come back.
            return hc_PrescriptionFeesDAL.GetPrescriptionFees(patientID);

        }

    }
}
