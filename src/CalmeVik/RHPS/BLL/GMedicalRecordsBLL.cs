/*
 * Exposes medical-record reads, inserts, updates and deletes through one CP_MedicalRecordsDAL. It
 * never checks Config.ConnectVer, unlike the classes that hold both a CP_ and a PS_ DAL. Most
 * methods return the DAL result unchanged. GetNewID derives the next record number from the first
 * row of a prefix lookup, and the IsExistMedicalRecords overloads reduce a lookup to whether any
 * row came back.
 */
using System.Data;
using CalmeVik.RHPS.DAL;
using CalmeVik.RHPS.Model;


namespace CalmeVik.RHPS.BLL
{
    /// <summary>
    /// 病历表——
    /// </summary>
    public class GMedicalRecordsBLL
    {
        /// <summary>
        /// Single DAL for every method here, so all calls reach the CP_ data layer whatever
        /// Config.ConnectVer holds.
        /// </summary>
        CP_MedicalRecordsDAL medicalRecordsDAL = new CP_MedicalRecordsDAL();

        /// <summary>
        /// 得到病历信息
        /// </summary>
        /// <param name="preID"></param>
        /// <returns></returns>
        public DataTable GetMedicalRecordsByPreID(string preID)
        {
            return medicalRecordsDAL.GettMedicalRecordsByPreID(preID);
        }

        /// <summary>
        /// 删除标注记录和补充信息
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return medicalRecordsDAL.Delete();
        }

        public int Delete(string PID, string MID, int type)
        {
            return medicalRecordsDAL.Delete(PID, MID, type);
        }

        /// <summary>
        /// 得到就诊号码
        /// </summary>
        /// <param name="preID">患者ID前面</param>
        /// <returns></returns>
        public string GetNewID(string preID)
        {
            int code = 0;
            // The first returned row is taken as holding the highest existing MID for this prefix,
            // so the result depends on the DAL returning rows in that order.
            DataTable tbl = medicalRecordsDAL.GettMedicalRecordsByPreID(preID);
            if (tbl.Rows.Count > 0)
            {
                string id = tbl.Rows[0]["MID"].ToString();
                // The last three characters of MID are the running number. For preID "A01" and a
                // first MID of "A01007", code becomes 7 and the method returns "A01008". An MID
                // shorter than three characters makes Substring throw, and non-digit characters
                // make int.Parse throw.
                code = int.Parse(id.Substring(id.Length - 3, 3));
            }
            code = code + 1;

            // With no rows, code is 1 and the result is preID + "001". The format "000" pads to
            // three digits but does not cap, so after 999 the suffix grows to four digits, as in
            // "A011000".
            return preID + code.ToString("000");
        }
        /// <summary>
        /// 检测病历单患者编号是否存在
        /// </summary>
        /// <param name="mid">病历单号</param>
        /// <returns></returns>
        public bool IsExistMedicalRecords(string mid)
        {
            // Passes mid to the same prefix lookup GetNewID uses, so the answer is true whenever
            // that lookup returns any row.
            DataTable tbl = medicalRecordsDAL.GettMedicalRecordsByPreID(mid);
            if (tbl.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检测病历单患者编号是否存在
        /// </summary>
        /// <param name="mid">病历单号</param>
        /// <returns></returns>
        public bool IsExistMedicalRecords(string pid, string mid, int rType)
        {
            // True when the lookup for this pid, mid and rType returns at least one row; an empty
            // table gives false.
            DataTable tbl = medicalRecordsDAL.GetMedicalRecords(pid, mid, rType);
            if (tbl.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        public int Update(string pID, string mID, int type, string memo)
        {
            return medicalRecordsDAL.Update(pID, mID, type, memo);
        }
        public int Update(MedicalRecords prescriptionInfo)
        {
            return medicalRecordsDAL.Update(prescriptionInfo);
        }

        //新增
        public int Insert(MedicalRecords prescriptionInfo)
        {
            return medicalRecordsDAL.Insert(prescriptionInfo);
        }

        public DataTable GetMedicalRecords(string pid, string mid, string rType)
        {
            // rType must be an integer string; anything else makes int.Parse throw FormatException
            // before the DAL is called.
            return medicalRecordsDAL.GetMedicalRecords(pid, mid, int.Parse(rType));
        }

        public DataTable GetMedicalRecords(string pid, string mid)
        {
            return medicalRecordsDAL.GetMedicalRecords(pid, mid);
        }

        public DataTable GetMedicalRecords(string pid)
        {
            return medicalRecordsDAL.GetMedicalRecords(pid);
        }
        /// <summary>
        /// 获取病历最新编号,不考虑标识或者病历类别
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMedicalRecordsMID(string pID)
        {
            return medicalRecordsDAL.GetMedicalRecordsMID(pID);
        }
    }
}
