/*
 * Single-store business layer for prescription headers. Every method forwards to one
 * PrescriptionInfoDAL created with the object, with no ConnectVer switch. GetNewID is the only
 * method that adds logic. It derives the next prescription number for a prefix from the first
 * stored ID the DAL returns for it.
 */
namespace CalmeVik.RHPS.BLL
{
	using System;
	using System.Data;
	using CalmeVik.RHPS.DAL;
	/// <summary>
	/// 门诊信息业务逻辑类PrescriptionInfoBLL 的摘要说明。
	/// </summary>
	public class PrescriptionInfoBLL
	{
		/// <summary>
		/// All methods share this one DAL instance, and no alternate store is chosen.
		/// </summary>
		CalmeVik.RHPS.DAL.PrescriptionInfoDAL prescriptionInfoDAL = new CalmeVik.RHPS.DAL.PrescriptionInfoDAL();
   
        public DataTable GetPrescriptionInfo(string pid, string mid, int type, string mdcType)
        {
            return prescriptionInfoDAL.GetPrescriptionInfo(pid, mid, type, mdcType);
        }

		/// <summary>
		/// 删除所有病人处方
		/// </summary>
		/// <returns></returns>
		public int Delete()
		{
			return prescriptionInfoDAL.Delete();
		}
        /// <summary>
        /// 历史处方查询
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoHistory(string sql)
        {
            return prescriptionInfoDAL.GetPrescriptionInfoHistory(sql);
        }
		/// <summary>
		/// 历史处方查询
		/// </summary>
		/// <returns></returns>
		public DataTable GetPrescriptionInfoHistory(string name, string start, string end)
		{
			return prescriptionInfoDAL.GetPrescriptionInfoHistory(name, start, end);
		}
		/// <summary>
		/// 今天开处方病人查询
		/// </summary>
		/// <returns></returns>
		public DataTable GetPrescriptionInfoToday(DateTime dat)
		{
			return prescriptionInfoDAL.GetPrescriptionInfoToday(dat);
		}
		/// <summary>
		/// 获得处方的编号
		/// </summary>
		/// <returns></returns>
		public string GetNewID(string preID)
		{
			int number=0;
			// Rows come from the prefix lookup. With none, number stays 0 and the result ends in
			// "001".
			DataTable d=prescriptionInfoDAL.GetPrescriptionInfoByPreID(preID);
			if(d.Rows.Count>0){
				string ss=d.Rows[0]["ID"].ToString();
				// Reads the trailing three characters as the counter: stored "B12045" with preID
				// "B12" gives 45 and a returned ID of "B12046". IDs under three characters throw
				// ArgumentOutOfRangeException, and non-numeric tails throw FormatException.
				number=int.Parse(ss.Substring(ss.Length-3,3));
			}
			number++;
			// The "000" format pads to at least three digits, so 46 becomes "046".
			return preID+number.ToString("000");
		}
        public DataTable GetPrescriptionInfoPage(string whereCount, string wherePage)
        {
            return prescriptionInfoDAL.GetPrescriptionInfoPage(whereCount, wherePage);
        }
		/// <summary>
		/// 查询处方列表
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public DataTable GetPrescriptionInfoByID(string id)
		{
			return  prescriptionInfoDAL.GetPrescriptionInfoByID(id);
		}
        public DataTable GetPrescriptionInfoByDate(DateTime date)
        {
            return prescriptionInfoDAL.GetPrescriptionInfoByDate(date);
        }
		/// <summary>
		/// 删除处方
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public int Delete(string id)
		{
			return prescriptionInfoDAL.Delete(id);
		}
		/// <summary>
		/// 修改处方信息
		/// </summary>
		/// <param name="prescriptionInfo"></param>
		/// <returns></returns>
		public int Update( CalmeVik.RHPS.Model.PrescriptionInfo prescriptionInfo)
		{
			return prescriptionInfoDAL.Update(prescriptionInfo);
		}
		/// <summary>
		/// 增加处方信息
		/// </summary>
		/// <param name="prescriptionInfo"></param>
		/// <returns></returns>
		public int Insert(CalmeVik.RHPS.Model.PrescriptionInfo prescriptionInfo)
		{
			// Takes the PrescriptionInfo model rather than the PrescriptionInfoG used by the
			// routed class, and the int result comes straight from the DAL.
			return prescriptionInfoDAL.Insert( prescriptionInfo);
		}
	}
}
