/*
 * Handles patient records through one PatientInfoDAL. It forwards searches, date-based reads,
 * inserts, updates and deletes, and returns the DAL's tables or row counts unchanged. GetNewID
 * builds the next patient number from the first row of a prefix lookup, and IsExistPatientInfo
 * reduces an ID lookup to a yes-or-no answer. Both read through the same DAL that Insert writes
 * to, with no Config.ConnectVer switch.
 */
using System;
using System.Data;
using CalmeVik.RHPS.DAL;
using CalmeVik.RHPS.Model;


namespace CalmeVik.RHPS.BLL
{
    /// <summary>
    /// 病人信息表（患者信息表PatientInfo）
    /// </summary>
    public class PatientInfoBLL
    {
        /// <summary>
        /// Sole DAL for this class, created with each instance.
        /// </summary>
        PatientInfoDAL patientInfoDAL = new PatientInfoDAL();

        /// <summary>
        /// 搜索病人信息档案
        /// </summary>
        /// <param name="presonID">身份证</param>
        /// <param name="Name">姓名</param>
        /// <returns></returns>
        public DataTable GetPatientInfo(string presonID, string Name)
        {
            return patientInfoDAL.GetPatientInfo(presonID, Name);
        }

        /// <summary>
        /// where is passed to the DAL as given, with no change made here.
        /// </summary>
        public DataTable GetPatientInfoWhere(string where)
        {
            return patientInfoDAL.GetPatientInfoWhere(where);
        }

        /// <summary>
        /// 得到当天病历簿患者记录
        /// </summary>
        public DataTable GetPatientToday(DateTime dat)
        {
            return patientInfoDAL.GetPatientToday(dat);
        }

        /// <summary>
        /// 更新登记日期为就诊登记日期
        /// </summary>
        /// <param name="id">患者编号</param>
        /// <param name="date">登记日期</param>
        /// <returns></returns>
        public int UpdateLoginDate(string id,DateTime date)
        {
            // id and date go straight through; the return value is whatever the DAL reports.
            return patientInfoDAL.UpdateLoginDate(id,date);
        }

        public int Delete()
        {
            return patientInfoDAL.Delete();
        }

        /// <summary>
        /// 得到就诊号码
        /// </summary>
        /// <param name="preID">患者ID前面</param>
        /// <returns></returns>
        public string GetNewID(string preID)
        {
            int code = 0;
            // The first returned row is taken as the latest ID for this prefix, so the result
            // depends on the DAL's row order.
            DataTable tbl = patientInfoDAL.GetPatientInfoByPreID(preID);
            if (tbl.Rows.Count > 0)
            {
                string id = tbl.Rows[0]["ID"].ToString();
                // For preID "D05" and a first ID of "D05120", this gives 120, then 121, and the
                // method returns "D05121"; with no row it returns "D05001". The suffix is not
                // capped at three digits, so after 999 it grows to four. An ID shorter than three
                // characters makes Substring throw.
                code = int.Parse(id.Substring(id.Length - 3, 3));
            }
            code = code + 1;

            return preID + code.ToString("000");
        }

        /// <summary>
        /// 检测患者编号是否存在
        /// </summary>
        /// <param name="id">患者编号</param>
        /// <returns></returns>
        public bool IsExistPatientInfo(string id)
        {
            // Runs the same query as GetPatientInfoByID and answers true when any row comes back.
            DataTable tbl = patientInfoDAL.GetPatientInfoByID(id);
            if (tbl.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 通过患者编号检测是否存在数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetPatientInfoByID(string id)
        {
            return patientInfoDAL.GetPatientInfoByID(id);
        }
        /// <summary>
        /// 通过挂号日期得到记录
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetPatientInfoByDate(DateTime date)
        {
            return patientInfoDAL.GetPatientInfoByDate(date);
        }

        /// <summary>
        /// 通过患者编号删除信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            return patientInfoDAL.Delete(id);
        }
        /// <summary>
        /// 更新患者基本信息
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <returns></returns>
        public int Update(PatientInfo patientInfo)
        {
            return patientInfoDAL.Update(patientInfo);
        }

        /// <summary>
        /// 新增患者基本信息
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <returns></returns>
        public int Insert(PatientInfo patientInfo)
        {
            return patientInfoDAL.Insert(patientInfo);
        }

    }
}
