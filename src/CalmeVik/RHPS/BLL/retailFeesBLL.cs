/*
 * Business layer for retail fee records, backed by a single PS_RetailFeesDAL. Most methods forward
 * their arguments unchanged. GetRetailFeesID and GetRetailFeesConsumptionID reuse the two list
 * queries and pull one column from the first returned row. Both give an empty string when the
 * query finds nothing.
 */
namespace  CalmeVik.RHPS.BLL
{
	using System;
	using System.Data;
	using CalmeVik.RHPS.DAL;
	/// <summary>
    /// 零售费用业务逻辑类RetailFeesBLL 的摘要说明。
	/// </summary>
    public class RetailFeesBLL
	{
        /// <summary>
        /// Only this PS_ DAL is used, and no ConnectVer check occurs anywhere in this class.
        /// </summary>
        private PS_RetailFeesDAL retailFeesDAL = new PS_RetailFeesDAL();

        /// <summary>
        /// 退还零售费用
        /// </summary>
        /// <returns></returns>
        public int ReturnRetailFees(string conpID, float pay)
        {
            return retailFeesDAL.ReturnRetailFees(conpID,pay);
        }

        /// <summary>
        /// 获得零售费用列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetRetailFeesMdc(string itemID)
        {
            return retailFeesDAL.GetRetailFeesMdc(itemID);
        }
        /// <summary>
        /// 获得零售费用列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetRetailFeesByMdc(string conpID)
        {
            return retailFeesDAL.GetRetailFeesByMdc(conpID);
        }
         /// <summary>
        /// 获得零售费用编号
        /// </summary>
        /// <returns></returns>
        public string GetRetailFeesID(string conpID)
        {
            string dd="";
            // Reuses the list query for conpID and reads only row 0's FeesID, so with several rows
            // the DAL's order decides which ID is returned.
            DataTable d = retailFeesDAL.GetRetailFeesByMdc(conpID);
            if (d.Rows.Count>0 )
            {
                dd = d.Rows[0]["FeesID"].ToString();
            }
            return dd;
        }

        /// <summary>
        /// 获得零售费用项目编号
        /// </summary>
        /// <returns></returns>
        public string GetRetailFeesConsumptionID(string itemID)
        {
            string dd = "";
            // Follows the same pattern on the item query, reading ItemID from the first row; the
            // result stays "" when no row matches.
            DataTable d = retailFeesDAL.GetRetailFeesMdc(itemID);
            if (d.Rows.Count>0 )
            {
                dd = d.Rows[0]["ItemID"].ToString();
            }
            return dd;
        }

        /// <summary>
        /// 删除所有零售费用
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return retailFeesDAL.Delete();
        }
        /// <summary>
        /// 删除日期date前的零售费用
        /// </summary>
        /// <returns></returns>
        public int DeleteDateBefore(DateTime date)
        {
            // Passes the cutoff through unchanged; whether rows dated exactly on date are removed
            // depends on the DAL's comparison.
            return retailFeesDAL.DeleteDateBefore(date);
        }
        /// <summary>
        /// 增加零售费用信息
        /// </summary>
        /// <param name="retailFees"></param>
        /// <returns></returns>
        public int Insert(CalmeVik.RHPS.Model.RetailFees retailFees)
        {
            return retailFeesDAL.Insert(retailFees);
        }
    }
}
