/*
 * Records payment lines for an mid and reads them back, forwarding both calls to a
 * PS_ItemPayWayRetailDAL.
 */
using NormeTra.RHPS.DAL; 
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.DAL.PS;

namespace NormeTra.RHPS.BLL
{
    public class ItemPayWayRetailBLL
    {
        PS_ItemPayWayRetailDAL ps_itemPayWayRetailDAL = new PS_ItemPayWayRetailDAL();

        /// <summary>
        /// The four values go to the DAL unchanged, with no checks made here.
        /// </summary>
        public int Insert(string mid, decimal pay, string payCode, string worker)
        {
            return ps_itemPayWayRetailDAL.Insert(mid, pay, payCode, worker);
           
        }

        public DataTable GetPayWayItem(string mid)
        {
            return ps_itemPayWayRetailDAL.GetPayWayItem(mid);
        }
    }
}
