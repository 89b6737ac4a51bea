/*
 * Handles patient-record queries, updates and deletes, and every call goes to one PatientInfoDAL.
 * Two methods add logic of their own. GetNewID derives the next sequential ID under a prefix from
 * the first row the DAL returns for that prefix. IsExistPatientInfo reduces a lookup by ID to a
 * yes/no result.
 */
using System;

using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public class PatientInfoBLL
    {

        private PatientInfoDAL patientInfoDAL = new PatientInfoDAL();
        private CP_PatientInfoDAL cp_PatientInfoDAL = new CP_PatientInfoDAL();
        public DataTable GetPatientInfo(string presonID,string Name)
        {
            DataTable tab = patientInfoDAL.GetPatientInfo(presonID,Name);
            return tab;
        }
        /// <summary>
        /// 按查询条件查询；
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetPatientInfoWhere(string where)
        {
           return patientInfoDAL.GetPatientInfoWhere(where);
        }
        /// <summary>
        /// 返回今天的病人
        /// </summary>
        /// <returns></returns>
        public DataTable GetPatientToday(DateTime dat)
        {
            return patientInfoDAL.GetPatientToday(dat);
        }

        public int UpdateLoginDate(string id, DateTime date)
        {
            return patientInfoDAL.UpdateLoginDate(id,date);
        }

       

        /// <summary>
        /// The DateTime overload, the parameterless one and Delete(string id) further down differ
        /// only in what they pass to the DAL. Which rows each one removes is decided there.
        /// </summary>
        public int Delete(DateTime date)
        {
            return patientInfoDAL.Delete(date);
        }

        public int Delete()
        {
            return patientInfoDAL.Delete();
        }

        /// <summary>
        /// Reads the last three characters of the first row's ID as a counter and adds one; with no
        /// rows the counter starts at 1. For example, preID "P20" with a stored ID "P20007" gives
        /// "P20008", and no rows gives "P20001".
        /// </summary>
        public string GetNewID(string preID)
        {
            int id = 0;
            DataTable dt = patientInfoDAL.GetPatientInfoByPreID(preID);
            if (dt.Rows.Count > 0)
            {
                string preID2 = dt.Rows[0]["ID"].ToString();
                // This expects the stored ID to end in three digits. An ID shorter than 3
                // characters makes Substring throw ArgumentOutOfRangeException, and non-digits
                // make int.Parse throw FormatException.
                id = int.Parse(preID2.Substring(preID2.Length -3,3));
            }
            id=id+1;
            // The "000" format pads to at least three digits but does not cap the length. A
            // counter of 999 becomes 1000, giving preID + "1000", which is one character longer
            // than the usual form.
            return preID + id.ToString("000");
        }


        public bool IsExistPatientInfo(string id)
        {
            // Any returned row counts as existing; the row's contents are not looked at.
            DataTable dt= patientInfoDAL.GetPatientInfoByID(id);
            if (dt.Rows.Count>0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 按医保ID返回数据
        /// </summary>
        /// <param name="healthyID">保险ID</param>
        /// <returns></returns>
        public DataTable GetPatientInfoByHealthyID(string healthyID)
        {
            return patientInfoDAL.GetPatientInfoByHealthyID(healthyID);
        }

        /// <summary>
        /// 按病人ID返回数据
        /// </summary>
        /// <param name="id">病人ID</param>
        /// <returns></returns>
        public DataTable GetPatientInfoByID(string id)
        {
            return patientInfoDAL.GetPatientInfoByID(id);
        }

        /// <summary>
        ///按日期查询
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetPatientInfoByDate(DateTime date)
        {
            return patientInfoDAL.GetPatientInfoByDate(date);
        }

        /// <summary>
        /// 按ID删除
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public int Delete(string id)
        {
            return patientInfoDAL.Delete(id);
        }

        /// <summary>
        /// 更新病人信息
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <returns></returns>
        public int Update(PatientInfo patientInfo)
        {
            return patientInfoDAL.Update(patientInfo);
        }

        /// <summary>
        /// 新增病人信息
        /// </summary>
        /// <param name="patientInfo"></param>
        public int Insert(PatientInfo patientInfo)
        {
            return patientInfoDAL.Insert(patientInfo);
        }
    }
}
