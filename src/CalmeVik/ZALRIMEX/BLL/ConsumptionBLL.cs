/*
 * Routes consumption and payment records to one of two DAL pairs, chosen on each call from
 * Config.ConnectVer. The CP_ classes are used when it equals "多机版本" and the PS_ classes in every
 * other case. All four DAL objects are created with this object and kept for its lifetime, so a
 * change to ConnectVer takes effect on the next call. IsNotPay is the only method that interprets
 * a result; the rest return the DAL's value as is.
 */
using System;
using System.Data;
using CalmeVik.ZALRIMEX.Model;
using CalmeVik.ZALRIMEX.DAL;

namespace CalmeVik.ZALRIMEX.BLL
{
    public class ConsumptionBLL
    {
        /// <summary>
        /// The PS_ pair serves any ConnectVer other than the exact string "多机版本". The CP_ pair
        /// below is used only on an exact, case-sensitive match.
        /// </summary>
        PS_ConsumptionDAL ps_ConsumptionDAL = new PS_ConsumptionDAL();
        CP_ConsumptionDAL cp_ConsumptionDAL = new CP_ConsumptionDAL();
        PS_ConsumptionPayDAL ps_ConsumptionPayDAL = new PS_ConsumptionPayDAL();
        CP_ConsumptionPayDAL cp_ConsumptionPayDAL = new CP_ConsumptionPayDAL();
        /// <summary>
        /// 根据消费记录ID判断是否结算
        /// </summary>
        /// <param name="ConsumptionID"></param>
        /// <returns></returns>
        public bool IsNotPay(string ConsumptionID)
        {
            // This empty table is replaced on both branches; it only gives dt a value before the
            // row check.
            System.Data.DataTable dt = new DataTable();
            if (Config.ConnectVer.Equals("多机版本"))
            {
                dt = cp_ConsumptionPayDAL.GetConsumptionPayDAL(ConsumptionID);
            }
            else
                dt = ps_ConsumptionPayDAL.GetConsumptionPayDAL(ConsumptionID);
            // Any payment row for the ID means it is settled. One or more rows returns false and
            // zero rows returns true, so two payment rows still yield false.
            if (dt.Rows.Count > 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 登记留观日志
        /// </summary>
        /// <param name="ConsumptionID">消费记录ID</param>
        /// <param name="guider">留观人员</param>
        /// <returns></returns>
        public int InsertGuideRecord(string ConsumptionID, int guider)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_ConsumptionDAL.InsertGuideRecord(ConsumptionID, guider);
            }
            else
                return ps_ConsumptionDAL.InsertGuideRecord(ConsumptionID, guider);
        }

        /// <summary>
        /// 获取FID为preID的最大处方号
        /// </summary>
        /// <param name="preID">父ID</param>
        /// <returns></returns>
        public DataTable GetMaxID(string preID)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_ConsumptionDAL.GetMaxID(preID);
            }
            else
                return ps_ConsumptionDAL.GetMaxID(preID);
        }

        /// <summary>
        /// 录入消费计价信息
        /// </summary>
        /// <param name="consumptionPay">消费计价信息</param>
        /// <returns></returns>
        public int Insert(ConsumptionPay consumptionPay)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_ConsumptionPayDAL.Insert(consumptionPay);
            }
            else
                return ps_ConsumptionPayDAL.Insert(consumptionPay);
        }

        /// <summary>
        /// 录入消费基本信息
        /// </summary>
        /// <param name="consumption">消费基本信息</param>
        /// <returns></returns>
        public int Insert(Consumption consumption)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_ConsumptionDAL.Insert(consumption);
            }
            else
                return ps_ConsumptionDAL.Insert(consumption);
 
        }
    }
}
