/*
 * Sends each fees-to-item relation call to one of two data access objects, and makes that choice
 * again on every call by comparing Config.ConnectVer with the stand-alone edition marker "单机版".
 * Only an exact, case-sensitive match uses FeesItemRelationDAL. Any other value goes to
 * HC_FeesItemRelationDAL. Arguments and results pass through unchanged, so changing ConnectVer at
 * run time sends later calls to the other store without rebuilding this object.
 */
using NormeTra.RHPS.DAL;
using System;
using System.Data;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{
    /// <summary>
    /// 费用和项目关系Bll类
    /// </summary>
    public class FeesItemRelationBLL
    {
        private FeesItemRelationDAL feesItemRelationDAL = new FeesItemRelationDAL();//单机版
        private HC_FeesItemRelationDAL hc_FeesItemRelationDAL = new HC_FeesItemRelationDAL();//多机版

        public int Insert(string feesCode, string idCode, int type)
        {
            if (Config.ConnectVer.Equals("单机版"))
            {
                return feesItemRelationDAL.Insert(feesCode, idCode, type);
            }
            return hc_FeesItemRelationDAL.Insert(feesCode, idCode, type);
        }
        public int Delete(string feesCode, int type)
        {
            if (Config.ConnectVer.Equals("单机版"))
            {
                return feesItemRelationDAL.Delete(feesCode, type);
            }
            return hc_FeesItemRelationDAL.Delete(feesCode, type);
        }
        public DataTable GetFeesItemRelation(string feesCode, int type)
        {
            if (Config.ConnectVer.Equals("单机版"))
            {
                return feesItemRelationDAL.GetFeesItemRelation(feesCode, type);
            }
            return hc_FeesItemRelationDAL.GetFeesItemRelation(feesCode, type);
        }
    }
}
