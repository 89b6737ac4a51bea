/*
 * Sends consumption and payment reads and writes to one of two DAL families, chosen on each call
 * by Config.ConnectVer. When the setting equals "多机版" the CP_ classes are used; otherwise the PS_
 * classes are. All four DAL objects are created with the instance and kept for its lifetime.
 * Because the setting is read on every call, a change to it takes effect on the next call.
 * IsNotPay turns a payment lookup into a yes/no answer, and InsertGuideRecord is the only method
 * that absorbs exceptions.
 */
using System;

using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{
    public class ConsumptionBLL
    {
        private PS_ConsumptionDAL ps_ConsumptionDAL = new PS_ConsumptionDAL();
        private CP_ConsumptionDAL cp_ConsumptionDAL = new CP_ConsumptionDAL();
        private PS_ConsumptionPayDAL ps_ConsumptionPayDAL = new PS_ConsumptionPayDAL();
        private CP_ConsumptionPayDAL cp_ConsumptionPayDAL = new CP_ConsumptionPayDAL();
        /// <summary>
        /// 没交费返回true,交了费返回false
        /// </summary>
        /// <param name="ConsumptionID"></param>
        /// <returns></returns>
        public bool IsNotPay(string ConsumptionID)
        {
            System.Data.DataTable dt = new DataTable();
            if (Config.ConnectVer.Equals("多机版"))
            {
                dt = cp_ConsumptionPayDAL.GetConsumptionPayDAL(ConsumptionID);
            }
            else
            {
                dt = ps_ConsumptionPayDAL.GetConsumptionPayDAL(ConsumptionID);
            }
            // Any row at all counts as paid. For example, one matching payment row gives false,
            // and an empty table gives true.
            if (dt.Rows.Count > 0)
            {
                return false;
            }
            else
                return true;
        }

        public int InsertGuideRecord(string ConsumptionID, int guider)
        {
            try
            {
                if (Config.ConnectVer.Equals("多机版"))
                {
                    return cp_ConsumptionDAL.InsertGuideRecord(ConsumptionID, guider);
                }
                else
                    return ps_ConsumptionDAL.InsertGuideRecord(ConsumptionID, guider);
            }
            catch
            {
                // Any exception from either DAL is swallowed and reported as 0, so a caller can't
                // tell a failed insert from a 0 that the DAL itself returned.
                return 0;
            }
        }

        public DataTable GetMaxID(string preID)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_ConsumptionDAL.GetMaxID(preID);
            }
            else
                return ps_ConsumptionDAL.GetMaxID(preID);
        }

         /// <summary>
         /// Overloaded on argument type: a ConsumptionPay goes to a payment DAL, and a Consumption
         /// (below) goes to a consumption DAL.
         /// </summary>
         public int Insert(ConsumptionPay consumptionPay)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_ConsumptionPayDAL.Insert(consumptionPay);
            }
            else
                return ps_ConsumptionPayDAL.Insert(consumptionPay);
        }

         public int Insert(Consumption consumption)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_ConsumptionDAL.Insert(consumption);
            }
            else
                return ps_ConsumptionDAL.Insert(consumption);
        }

         
    }
}
