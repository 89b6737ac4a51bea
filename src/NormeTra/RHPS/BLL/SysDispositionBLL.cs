/*
 * Reads and writes system settings keyed by a code. GetBRIMETEC_SysDisposition picks the CP_ or
 * PS_ DAL by Config.ConnectVer. All other methods, including the static GetSysDispositionItem, use
 * the single static SysDispositionDAL.
 */
using System;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.Common;
namespace NormeTra.RHPS.BLL
{
    public class SysDispositionBLL
    {
        /// <summary>
        /// Static so that the static GetSysDispositionItem can use it; every instance shares it.
        /// </summary>
        private static SysDispositionDAL sysDispositionDAL = new SysDispositionDAL();

        private CP_SysDispositionDAL cp_SysDispositionDAL = new CP_SysDispositionDAL();

        private PS_SysDispositionDAL ps_SysDispositionDAL = new PS_SysDispositionDAL();

        public string GetBRIMETEC_SysDisposition(string keyCode)
        {
            // This empty table is replaced in both branches.
            DataTable dt = new DataTable();
            if (Config.ConnectVer.Equals("多机版"))
            {
                dt= cp_SysDispositionDAL.GetSysDisposition(keyCode);
                
            }
            else
            {
                dt = ps_SysDispositionDAL.GetSysDisposition(keyCode);
            
            }



            // Returns the Value column of the first row, or an empty string when the key is not
            // found.
            string BRIMETEC = "";
            if (dt.Rows.Count > 0)
            {
                BRIMETEC = dt.Rows[0]["Value"].ToString();
            }


            return BRIMETEC;

        }
        
        public int Update(string keyCode, string value)
        {
            return sysDispositionDAL.Update(keyCode, value);
        }
        public int Insert(SysDisposition sysDisp)
        {
            return sysDispositionDAL.Insert(sysDisp);
        }
        public DataTable GetSysDisposition()
        {
            return sysDispositionDAL.GetSysDisposition();
        }
        public DataTable GetSysDisposition(string keyCode)
        {
            return sysDispositionDAL.GetSysDisposition(keyCode);
        }
        public static string GetSysDispositionItem(string keyCode)
        {
            DataTable dt = sysDispositionDAL.GetSysDisposition(keyCode);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["Value"].ToString();
            }
            return "";
        }
    }
}
