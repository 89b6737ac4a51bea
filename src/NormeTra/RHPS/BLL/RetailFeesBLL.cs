/*
 * Forwards retail fee updates, refunds, lookups and deletions to a single PS_RetailFeesDAL. The
 * two ID helpers reuse those lookups and read one column from the first returned row.
 * GetRetailFeesID gives FeesID for a conpID, and GetRetailFeesConsumptionID gives ItemID for an
 * itemID. Each returns an empty string when nothing matches.
 */
using System;
using NormeTra.RHPS.DAL;
using System.Data;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.BLL
{
    public class RetailFeesBLL
    {
        private PS_RetailFeesDAL retailFeesDAL = new PS_RetailFeesDAL();
        public int Update(string feesID, string itemID, float price)
        {
            return retailFeesDAL.Update(feesID, itemID, price);
        }
        public int ReturnRetailFees(string conpID, float pay)
        {
            return retailFeesDAL.ReturnRetailFees(conpID, pay);
        }
        public DataTable GetRetailFeesMdc(string itemID)
        {
            return retailFeesDAL.GetRetailFeesMdc(itemID);
        }
        public DataTable GetRetailFeesByMdc(string conpID)
        {
            return retailFeesDAL.GetRetailFeesByMdc(conpID);
        }
        public string GetRetailFeesID(string conpID)
        {
            string id = "";
            DataTable dt = retailFeesDAL.GetRetailFeesByMdc(conpID);
            if (dt.Rows.Count > 0)
            {
                id = dt.Rows[0]["FeesID"].ToString();
            }

            return id;
        }

        /// <summary>
        /// An empty result means either no matching row or a matching row whose ItemID is empty;
        /// callers cannot tell these cases apart.
        /// </summary>
        public string GetRetailFeesConsumptionID(string itemID)
        {
            string id = "";
            DataTable dt = retailFeesDAL.GetRetailFeesMdc(itemID);
            if (dt.Rows.Count > 0)
            {
                id = dt.Rows[0]["ItemID"].ToString();
            }
            return id;
        }

        /// <summary>
        /// Takes no filter; the DAL decides which rows it removes, unlike DeleteDateBefore, which
        /// limits the delete by date.
        /// </summary>
        public int Delete()
        {
            return retailFeesDAL.Delete();
        }
        public int DeleteDateBefore(DateTime date)
        {
            return retailFeesDAL.DeleteDateBefore(date);
        }
        public int Insert(RetailFees retailFees)
        {
            return retailFeesDAL.Insert(retailFees);
        }
    }

}
