/*
 * Routes patient-record operations to one of two data layers, choosing on every call: the CP_ DAL
 * when Config.ConnectVer equals "多机版本", otherwise the PS_ DAL. IsExistID and GetNewID read the ID
 * column from whichever DAL answered, so both DALs' tables must carry that column. Insert and
 * Update hand the same PatientInfoG model to either DAL. Two methods break the two-way pattern:
 * GetPatientInfoByChsCode always goes to the CP_ DAL, and UpdateState only reaches a DAL in "多机版本"
 * mode.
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
    public class GPatientInfoBLL
    {
        /// <summary>
        /// Both DALs are created with the object even though each call uses only one, so changing
        /// Config.ConnectVer at run time needs no new instance.
        /// </summary>
        PS_PatientInfoDAL ps_PatientInfoDAL = new PS_PatientInfoDAL();
        CP_PatientInfoDAL cp_PatientInfoDAL = new CP_PatientInfoDAL();

        public DataTable GetPatientInfoByChsCode(DateTime date, string chsCode)
        {
            // No mode check here: this query reaches the CP_ DAL in either mode.
            return cp_PatientInfoDAL.GetPatientInfoByChsCode(date, chsCode);
        }

        public int Delete()
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PatientInfoDAL.Delete();
            }
            else
                return ps_PatientInfoDAL.Delete();
        }
         /// <summary>
         /// 检测患者编号是否存在
         /// </summary>
         /// <param name="preID">患者ID前面</param>
         /// <returns></returns>
        public bool IsExistID(string preID)
        {
            string code = "";
            DataTable tbl = new DataTable();
            if (Config.ConnectVer.Equals("多机版本"))
            {
                tbl = cp_PatientInfoDAL.GetPatientInfoByPreID(preID);
            }
            else
            {
                tbl = ps_PatientInfoDAL.GetPatientInfoByPreID(preID);
            }
            if (tbl.Rows.Count > 0)
            {
                // Only the first row's ID is checked. A row whose ID is empty or DBNull still
                // counts as not existing, because the result tests the ID text rather than the row
                // count.
                code = tbl.Rows[0]["ID"].ToString();
            }
            return !string.IsNullOrEmpty(code);
        }

        /// <summary>
        /// 得到患者编号
        /// </summary>
        /// <param name="preID">患者ID前面</param>
        /// <returns></returns>
        public string GetNewID(string preID)
        {
            int code = 0;
            DataTable tbl = new DataTable();
            // The prefix lookup uses the same mode-selected DAL as Insert, so the number computed
            // here comes from the store a new patient would be written to, as long as
            // Config.ConnectVer does not change between the calls.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                tbl = cp_PatientInfoDAL.GetPatientInfoByPreID(preID);
            }
            else
            {
                tbl = ps_PatientInfoDAL.GetPatientInfoByPreID(preID);
            }
            if (tbl.Rows.Count > 0)
            {
                string id = tbl.Rows[0]["ID"].ToString();
                // Same numbering as the other GetNewID methods in this layer: the last three
                // characters of the first row's ID, plus one, padded to three digits. A first ID
                // of "B02015" gives preID + "016", and no row gives preID + "001".
                code = int.Parse(id.Substring(id.Length - 3, 3));
            }
            code = code + 1;

            return preID + code.ToString("000");
        }

        /// <summary>
        /// 通过患者编号检测是否存在数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetPatientInfoByID(string id)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PatientInfoDAL.GetPatientInfoByID(id);
            }
            else
                return ps_PatientInfoDAL.GetPatientInfoByID(id);
        }
        /// <summary>
        /// 通过挂号日期得到记录
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetPatientInfoByDate(DateTime date)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PatientInfoDAL.GetPatientInfoByDate(date);
            }
            else
                return ps_PatientInfoDAL.GetPatientInfoByDate(date);
        }

        /// <summary>
        /// 通过患者编号删除信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PatientInfoDAL.Delete(id);
            }
            else
                return ps_PatientInfoDAL.Delete(id);
        }
        public int UpdateState(string pid, int state)
        {
            // Outside "多机版本" mode no DAL is called and the method returns -1, so a caller reading
            // the value as an affected-row count sees a negative number rather than 0.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PatientInfoDAL.UpdateState(pid, state);
            }
            else
                return -1;
        }
        /// <summary>
        /// 更新患者基本信息
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <returns></returns>
        public int Update(PatientInfoG patientInfo)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PatientInfoDAL.Update(patientInfo);
            }
            else
                return ps_PatientInfoDAL.Update(patientInfo);
        }

        /// <summary>
        /// 新增患者基本信息
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <returns></returns>
        public int Insert(PatientInfoG patientInfo)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PatientInfoDAL.Insert(patientInfo);
            }
            else
                return ps_PatientInfoDAL.Insert(patientInfo);
        }
    }
}
