/*
 * Handles item-fee records mainly through the PS_ data object. Inserts, deletes, sums and ID
 * lookups never check Config.ConnectVer. Only GetRetailItemFees switches to the HC_ data object
 * when ConnectVer equals "多机版". IsExitsItemFeesID reuses GetMaxID and turns its first row into a
 * yes or no answer.
 */
using System;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{
    /// <summary>
    /// 项目收费
    /// </summary>
    public class ItemFeesBLL
    {
        /// <summary>
        /// Backs every method except the "多机版" branch of GetRetailItemFees.
        /// </summary>
        private PS_ItemFeesDAL itemFeesDAL = new PS_ItemFeesDAL();
        /// <summary>
        /// Read only by GetRetailItemFees.
        /// </summary>
        private HC_ItemFeesDAL hc_ItemFeesDAL = new HC_ItemFeesDAL();

        /// <summary>
        /// itemID and pay are forwarded unchanged, and the data object's count is returned.
        /// </summary>
        public int ReturnItemFees(string itemID,float pay)
        {
            return itemFeesDAL.ReturnItemFees(itemID,pay);
        }
        #region 统计病人挂号收费
        /// <summary>
        /// 统计病人挂号收费
        /// </summary>
        /// <param name="sqlWhere">where语句（不包含where）</param>
        public DataTable GetItemFeesPaySum(string sqlWhere)
        {
            // sqlWhere is passed as given. Its documented form is a condition without the WHERE
            // keyword.
            return itemFeesDAL.GetItemFeesPaySum(sqlWhere);
        }
        #endregion

        #region 删除一个日期前的
        /// <summary>
        /// 删除一个日期前的
        /// </summary>
        /// <returns></returns>
        public int DeleteDateBefore(DateTime date)
        {
            return itemFeesDAL.DeleteDateBefore(date);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return itemFeesDAL.Delete();
        }
        #endregion
        #region 得到最后一个挂号单ID
        /// <summary>
        /// 得到最后一个挂号单ID
        /// </summary>
        public DataTable GetMaxID(string subPreID)
        {
            return itemFeesDAL.GetMaxID(subPreID);
        }

        /// <summary>
        /// 检查项目收费单号是否存在--数据是否重复
        /// </summary>
        /// <returns></returns>
        public bool IsExitsItemFeesID(string subPreID)
        {
            // Makes the same query as GetMaxID, so both methods see the same MaxID column.
            DataTable ds = itemFeesDAL.GetMaxID(subPreID);
            if (ds.Rows.Count > 0)
            {
                // A DBNull or empty MaxID counts as not existing. This means an empty table and a
                // first row with no maximum both return false.
                if (!string.IsNullOrEmpty(ds.Rows[0]["MaxID"].ToString()))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region
        ///<summary>
        ///插入一条数据
        ///</summary>
        #endregion
        public int Insert(ItemFees itemFees)
        {
            return itemFeesDAL.Insert(itemFees);
        }

        /// <summary>
        /// 获取收费表的数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetRetailItemFees(string where)
        {
            // Both branches assign dt, so the null initial value is never returned.
            DataTable dt = null;
            if (Config.ConnectVer.Equals("多机版"))
            {
                dt = hc_ItemFeesDAL.GetRetailItemFees(where);
            }
            else
            {
                dt = itemFeesDAL.GetRetailItemFees(where);
            }
            return dt;
        }
    }
}
