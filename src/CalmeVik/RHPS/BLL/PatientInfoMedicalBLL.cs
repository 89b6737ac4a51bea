/*
 * Passes supplementary patient-information reads and writes straight to one PatientInfoMedicalDAL
 * and returns its tables and row counts unchanged. IsExistPatientInfo is the only method with
 * logic of its own; it reduces the ID lookup to whether any row came back.
 */
using System;
using System.Data;
using CalmeVik.RHPS.DAL;
using CalmeVik.RHPS.Model;


namespace CalmeVik.RHPS.BLL
{
    /// <summary>
    /// 病人补充信息（重点患者）
    /// </summary>
    public class PatientInfoMedicalBLL
    {
        /// <summary>
        /// Shared by every method and created with each instance; there is no Config.ConnectVer
        /// switch here.
        /// </summary>
        PatientInfoMedicalDAL patientInfoMedicalDAL = new PatientInfoMedicalDAL();

        /// <summary>
        /// 通过患者编号检测是否存在数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetPatientInfoByID(string id)
        {
            return patientInfoMedicalDAL.GetPatientInfoByID(id);
        }
        /// <summary>
        /// 检测患者编号是否存在
        /// </summary>
        /// <param name="id">患者编号</param>
        /// <returns></returns>
        public bool IsExistPatientInfo(string id)
        {
            // Same query as GetPatientInfoByID; true for one or more rows, false for an empty
            // table.
            DataTable tbl = patientInfoMedicalDAL.GetPatientInfoByID(id);
            if (tbl.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Passes no key, unlike Delete(string id) below; what it removes is left to the DAL.
        /// </summary>
        public int Delete()
        {
            return patientInfoMedicalDAL.Delete();
        }
        /// <summary>
        /// 通过挂号日期得到记录
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetPatientInfoByDate(DateTime date)
        {
            return patientInfoMedicalDAL.GetPatientInfoByDate(date);
        }

        /// <summary>
        /// 通过患者编号删除信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            return patientInfoMedicalDAL.Delete(id);
        }


        /// <summary>
        /// 更新患者基本信息
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <returns></returns>
        public int Update(PatientInfoMedical patientInfo)
        {
            return patientInfoMedicalDAL.Update(patientInfo);
        }
        /// <summary>
        /// 新增患者基本信息
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <returns></returns>
        public int Insert(PatientInfoMedical patientInfo)
        {
            return patientInfoMedicalDAL.Insert(patientInfo);
        }
    }
}
