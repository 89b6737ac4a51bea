/*
 * Business layer for prescription header records that sends each call to one of two data-access
 * objects. Most methods compare Config.ConnectVer with the literal "多机版本" on every call: a match
 * selects the CP_ DAL, and any other value selects the PS_ DAL. Four query methods skip that check
 * and always use the CP_ DAL. GetNewID is the only method that adds logic. It builds the next
 * prescription number for a prefix from the first stored ID that the selected DAL returns. All
 * other results come back exactly as the DAL gives them.
 */
namespace CalmeVik.RHPS.BLL
{
	using System;
	using System.Data;
	using CalmeVik.RHPS.DAL;
	/// <summary>
	/// 门诊信息业务逻辑类GPrescriptionInfoBLL 的摘要说明。
	/// </summary>
    public class GPrescriptionInfoBLL
    {
        /// <summary>
        /// The PS_ DAL serves the else branch of every ConnectVer check. The CP_ DAL on the next
        /// line serves the matching branch and the four unconditional queries.
        /// </summary>
        PS_PrescriptionInfoDAL ps_PrescriptionInfoDAL = new PS_PrescriptionInfoDAL();
        CP_PrescriptionInfoDAL cp_PrescriptionInfoDAL = new CP_PrescriptionInfoDAL();

        /// <summary>
        /// 历史处方查询
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoHistory(string sql)
        {
            // Runs against the CP_ DAL whatever ConnectVer holds, as do the next three queries;
            // the sql text is passed through unchanged.
            return cp_PrescriptionInfoDAL.GetPrescriptionInfoHistory(sql);
        }
        /// <summary>
        /// 获得处方列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoPage(string whereCount, string wherePage)
        {
            return cp_PrescriptionInfoDAL.GetPrescriptionInfoPage(whereCount, wherePage);
        }
        /// <summary>
        /// 获得处方列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetPrescriptionInfo(string pid, string mid, int type, string mdcType)
        {
            return cp_PrescriptionInfoDAL.GetPrescriptionInfo(pid, mid, type, mdcType);
        }

        public DataTable GetPrescriptionInfoByPatientID(string pid)
        {
            return cp_PrescriptionInfoDAL.GetPrescriptionInfoByPatientID(pid);
        }
		/// <summary>
		/// 删除所有病人处方
		/// </summary>
		/// <returns></returns>
		public int Delete()
		{
            // string.Equals compares ordinally and is case-sensitive, so only an exact "多机版本"
            // selects the CP_ DAL. Any other value falls to PS_, and a null ConnectVer throws
            // NullReferenceException here.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionInfoDAL.Delete();
            }
            else
                return ps_PrescriptionInfoDAL.Delete();
		}
		/// <summary>
		/// 历史处方查询
		/// </summary>
		/// <returns></returns>
		public DataTable GetPrescriptionInfoHistory(string name, string start, string end)
		{
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionInfoDAL.GetPrescriptionInfoHistory(name, start, end);
            }
            else
                return ps_PrescriptionInfoDAL.GetPrescriptionInfoHistory(name, start, end);
		}
		/// <summary>
		/// 今天开处方病人查询
		/// </summary>
		/// <returns></returns>
		public DataTable GetPrescriptionInfoToday(DateTime dat)
		{
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionInfoDAL.GetPrescriptionInfoToday(dat);
            }
            else
                return ps_PrescriptionInfoDAL.GetPrescriptionInfoToday(dat);
		}
		/// <summary>
		/// 获得处方的编号
		/// </summary>
		/// <returns></returns>
		public string GetNewID(string preID)
		{
			int number=0;
            DataTable d = new DataTable();
            // Looks up existing prescriptions for the prefix in whichever store ConnectVer
            // selects, so the new number continues the sequence found in that store.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                d = cp_PrescriptionInfoDAL.GetPrescriptionInfoByPreID(preID);
            }
            else
                d = ps_PrescriptionInfoDAL.GetPrescriptionInfoByPreID(preID);
			// Only the first returned row is used, so the result depends on the DAL's row order.
			// With no rows, number stays 0 and the first ID becomes preID followed by "001".
			if(d.Rows.Count>0){
				string ss=d.Rows[0]["ID"].ToString();
				// Reads the last three characters of the stored ID as the counter. With preID
				// "A01" and stored ID "A01007" this yields 7, and the method returns "A01008". An
				// ID shorter than three characters throws ArgumentOutOfRangeException, and
				// non-digit characters throw FormatException.
				number=int.Parse(ss.Substring(ss.Length-3,3));
			}
			number++;
			// The "000" format pads to at least three digits, so 8 becomes "008".
			return preID+number.ToString("000");
		}
		/// <summary>
		/// 查询处方列表
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public DataTable GetPrescriptionInfoByID(string id)
		{
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionInfoDAL.GetPrescriptionInfoByID(id);
            }
            else
                return ps_PrescriptionInfoDAL.GetPrescriptionInfoByID(id);
		}
        /// <summary>
        /// This date-filtered query follows the ConnectVer switch, unlike the four queries at the
        /// top.
        /// </summary>
        public DataTable GetPrescriptionInfoByDate(DateTime date)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionInfoDAL.GetPrescriptionInfoByDate(date);
            }
            else
                return ps_PrescriptionInfoDAL.GetPrescriptionInfoByDate(date);
        }
		/// <summary>
		/// 删除处方
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public int Delete(string id)
		{
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionInfoDAL.Delete(id);
            }
            else
                return ps_PrescriptionInfoDAL.Delete(id);
		}
		/// <summary>
		/// 修改处方信息
		/// </summary>
		/// <param name="prescriptionInfo"></param>
		/// <returns></returns>
		public int Update(CalmeVik.RHPS.Model.PrescriptionInfoG prescriptionInfo)
		{
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionInfoDAL.Update(prescriptionInfo);
            }
            else
                return ps_PrescriptionInfoDAL.Update(prescriptionInfo);
		}
		/// <summary>
		/// 增加处方信息
		/// </summary>
		/// <param name="prescriptionInfo"></param>
		/// <returns></returns>
		public int Insert(CalmeVik.RHPS.Model.PrescriptionInfoG prescriptionInfo)
		{
            // Insert and Update pass the same PrescriptionInfoG model to either DAL, and the
            // returned int is whatever the chosen DAL reports.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_PrescriptionInfoDAL.Insert(prescriptionInfo);
            }
            else
                return ps_PrescriptionInfoDAL.Insert(prescriptionInfo);
		}
	}
}
