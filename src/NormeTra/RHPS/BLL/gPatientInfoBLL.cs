/*
 * Routes patient-record reads and writes to one of two data-access objects, chosen on each call by
 * comparing Config.ConnectVer with "多机版": a match goes to cp_PatientInfoDAL, any other value goes
 * to ps_PatientInfoDAL. GetPatientInfoByChsCode, GetPatientInfoByPID and UpdateState act only on
 * the 多机版 store. On any other setting, the last two return an empty table or -1. GetNewID builds
 * the next ID for a prefix from the first row the DAL returns. LoginVissitHC ignores the setting
 * and works on cp_PatientInfoDAL, and also on patientInfoDAL when the record already exists.
 */
using System;
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{
    public class GPatientInfoBLL
    {
        /// <summary>
        /// Each BLL instance creates its own DAL objects in these initializers, so nothing is
        /// shared between instances.
        /// </summary>
        private PS_PatientInfoDAL ps_PatientInfoDAL = new PS_PatientInfoDAL();

        private CP_PatientInfoDAL cp_PatientInfoDAL = new CP_PatientInfoDAL();
        private PatientInfoDAL patientInfoDAL = new PatientInfoDAL();

        /// <summary>
        /// 根据日期和候诊区域编号获取主诉表单
        /// </summary>
        /// <param name="date"></param>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetPatientInfoByChsCode(DateTime date, string chsCode)
        {
            // This ignores Config.ConnectVer and always queries the 多机版 store.
            return cp_PatientInfoDAL.GetPatientInfoByChsCode(date, chsCode);
        }
        public int Delete()
        {
            int s = 0;
            if (Config.ConnectVer.Equals("多机版"))//多机版
            {                
                s = cp_PatientInfoDAL.Delete();
            }
            else //单机版
            {
                s = ps_PatientInfoDAL.Delete();                
            }
            return s;
        }

        public DataTable GetPatientInfoByPID(string personID)
        {
            // On the 单机版 path no query runs, so callers get this empty table with zero rows rather
            // than null.
            DataTable dt = new DataTable();
            if (Config.ConnectVer.Equals("多机版"))//多机版
            {
                dt = cp_PatientInfoDAL.GetPatientInfoByPID(personID);
            }
            return dt;
        }

        /// <summary>
        /// 判断该预约号前缀拥有人员信息
        /// </summary>
        /// <param name="preID">预约号前缀</param>
        /// <returns></returns>
        public bool IsExistID(string preID)
        {
            string id = "";
            DataTable dt = new DataTable();
            if (Config.ConnectVer.Equals("多机版"))//多机版
            {
                dt = cp_PatientInfoDAL.GetPatientInfoByPreID(preID);
            }
            else //单机版
            {
                dt = ps_PatientInfoDAL.GetPatientInfoByPreID(preID);
            }
            // Only the first row's ID is checked, so an empty result or an empty ID value both
            // make the method return false.
            if (dt.Rows.Count > 0)
            {
                id = dt.Rows[0]["ID"].ToString();
            }
            return !string.IsNullOrEmpty(id);
        }

        /// <summary>
        /// 根据预约号返回最大编号加1得到的新预约号
        /// </summary>
        /// <param name="preID"></param>
        /// <returns></returns>
        public string GetNewID(string preID)
        {
            int no = 0;
            DataTable dt = new DataTable();
            if (Config.ConnectVer.Equals("多机版"))//多机版
            {
                dt = cp_PatientInfoDAL.GetPatientInfoByPreID(preID);
            }
            else //单机版
            {
                dt = ps_PatientInfoDAL.GetPatientInfoByPreID(preID);
            }
            // The number comes from the first row only, so the result is the maximum plus one only
            // if the DAL orders the largest ID first.
            if (dt.Rows.Count > 0)
            {
                string sid = dt.Rows[0]["ID"].ToString();
                // The last three characters are taken as the sequence number. For example, "AB007"
                // parses to 7 and yields preID + "008". An ID shorter than three characters makes
                // Substring throw, and non-digit characters make int.Parse throw.
                no = int.Parse(sid.Substring(sid.Length - 3, 3));
            }
            // With no rows, no stays 0, so the first ID for a prefix ends in "001". The "000"
            // format pads to at least three digits.
            no++;
            return preID + no.ToString("000");
        }
        public DataTable GetPatientInfoByID(string id)
        {
            if (Config.ConnectVer.Equals("多机版"))//多机版
            {
                return cp_PatientInfoDAL.GetPatientInfoByID(id);
            }
            else //单机版
            {
                return ps_PatientInfoDAL.GetPatientInfoByID(id);
            }
        }

        public DataTable GetPatientInfoByDate(DateTime date)
        {
            if (Config.ConnectVer.Equals("多机版"))//多机版
            {
                return cp_PatientInfoDAL.GetPatientInfoByDate(date);
            }
            else //单机版
            {
                return ps_PatientInfoDAL.GetPatientInfoByDate(date);
            }
        }

        public int Delete(string id)
        {
            int s = 0;
            if (Config.ConnectVer.Equals("多机版"))//多机版
            {
                s = cp_PatientInfoDAL.Delete(id);
            }
            else //单机版
            {
                s = ps_PatientInfoDAL.Delete(id);
            }
            return s;
        }

        public int UpdateState(string pid, int state)
        {
            int s = 0;
            if (Config.ConnectVer.Equals("多机版"))//多机版
            {
                s = cp_PatientInfoDAL.UpdateState(pid, state);
            }
            else //单机版
            {
                // On 单机版, -1 is returned without touching any data, which callers can tell apart
                // from a zero rows-affected count.
                s = -1;
            }
            return s;
        }

        public int Update(PatientInfoG patientInfo)
        {
            if (Config.ConnectVer.Equals("多机版"))//多机版
            {
                return cp_PatientInfoDAL.Update(patientInfo);
            }
            else //单机版
            {
                return ps_PatientInfoDAL.Update(patientInfo);
            }
        }

        public int Insert(PatientInfoG patientInfo)
        {
            if (Config.ConnectVer.Equals("多机版"))//多机版
            {
                return cp_PatientInfoDAL.Insert(patientInfo);
            }
            else //单机版
            {
                return ps_PatientInfoDAL.Insert(patientInfo);
            }
        }


        public void LoginVissitHC(PatientInfoG patientInfo)
        {
            // If the ID exists in the 多机版 store, the login date is updated in both
            // cp_PatientInfoDAL and patientInfoDAL. The two DateTime.Now reads are separate, so
            // the stored times may differ slightly.
            if (cp_PatientInfoDAL.GetPatientInfoByID(patientInfo.ID).Rows.Count > 0)
            {
                cp_PatientInfoDAL.UpdateLoginDate(patientInfo.ID, DateTime.Now);
                patientInfoDAL.UpdateLoginDate(patientInfo.ID, DateTime.Now);
            }
            else
            {
                // New patients are inserted only into the 多机版 store; patientInfoDAL is not written
                // on this branch.
                cp_PatientInfoDAL.Insert(patientInfo);
            }
        }

    }
}
