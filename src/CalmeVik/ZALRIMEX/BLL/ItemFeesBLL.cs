/*
 * Forwards registration fee operations to one PS_ItemFeesDAL. No ConnectVer check is made, so
 * every call goes to the PS_ DAL. IsExitsItemFeesID is the one method with its own logic: it runs
 * the same MaxID query as GetMaxID and turns the result into a yes/no answer.
 */
using System;
using CalmeVik.ZALRIMEX.DAL;
using CalmeVik.ZALRIMEX.Model;
using System.Data;

namespace CalmeVik.ZALRIMEX.BLL
{
    /// <summary>
    /// 挂号登记费的业务类
    /// </summary>
    public class ItemFeesBLL
    {
        PS_ItemFeesDAL itemFeesDAL = new PS_ItemFeesDAL();
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="itemID">处方ID</param> 
        /// <returns></returns>
        public int ReturnItemFees(string itemID,float pay)
        {
            return itemFeesDAL.ReturnItemFees(itemID,pay);
        }

        /// <summary>
        /// 根据SQL条件获取挂号登记费用的总和信息
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <returns></returns>
        public DataTable GetItemFeesPaySum(string sqlWhere)
        {
            return itemFeesDAL.GetItemFeesPaySum(sqlWhere);
        }

        /// <summary>
        /// 删除指定日期之前的费用记录
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public int DeleteDateBefore(DateTime date)
        {
            return itemFeesDAL.DeleteDateBefore(date);
        }


        /// <summary>
        /// 清空表T_ItemFees
        /// </summary>
        public int Delete()
        {
            return itemFeesDAL.Delete();
        }
        /// <summary>
        /// 获取当前时间下表中最大ID
        /// </summary>
        public DataTable GetMaxID(string subPreID)
        {
            return itemFeesDAL.GetMaxID(subPreID);
        }
        /// <summary>
        /// 判读当前的费用ID是否已经存在
        /// </summary>
        /// <returns></returns>
        public bool IsExitsItemFeesID(string subPreID)
        {
            DataTable dt = itemFeesDAL.GetMaxID(subPreID);
            if (dt.Rows.Count > 0)
            {
                // A row alone is not enough; its MaxID must also be non-empty. MaxID "15" gives
                // true, while a DBNull MaxID (whose ToString is empty) gives false, and so does an
                // empty table.
                if (!string.IsNullOrEmpty(dt.Rows[0]["MaxID"].ToString()))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 录入费用信息
        /// </summary>
        /// <param name="itemFees">费用信息</param>
        /// <returns></returns>
        public int Insert(ItemFees itemFees)
        {
            return itemFeesDAL.Insert(itemFees);
        }
    }
}
