/*
 * Reads MdcChsRoom data from one of two DALs, chosen on each call by Config.ConnectVer. The
 * literal checked selects CP_MdcChsRoomDAL; any other value selects PS_MdcChsRoomDAL. Both DALs
 * are built with the instance, so a change to the setting takes effect on the next call.
 */
using System;

using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.Common;


namespace NormeTra.RHPS.BLL
{
    public class MdcChsRoomBLL
    {
        PS_MdcChsRoomDAL ps_MdcRoomDAL = new PS_MdcChsRoomDAL();

        CP_MdcChsRoomDAL cp_MdcChsRoomDAL = new CP_MdcChsRoomDAL();

        public DataTable GetSell(string barCode)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_MdcChsRoomDAL.GetSell(barCode);
            }
            else
            {
                return ps_MdcRoomDAL.GetSell(barCode);
            }
        }
        
        public DataTable GetMdcChsRoom()
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                // An empty string goes to the DAL in the same parameter where GetMdcChsRoomByName
                // passes a WHERE clause.
                return cp_MdcChsRoomDAL.GetMdcChsRoom("");
            }
            else
            {
                return ps_MdcRoomDAL.GetMdcChsRoom("");
            }
        }

        public DataTable GetMdcChsRoomByChsCode(string chsCode)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_MdcChsRoomDAL.GetMdcChsRoomByChsCode(chsCode);
            }
            else
            {
                return ps_MdcRoomDAL.GetMdcChsRoomByChsCode(chsCode);
            }
        }
        public DataTable GetMdcChsRoomByCode(string id)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_MdcChsRoomDAL.GetMdcChsRoomByCode(id);
            }
            else
            {
                return ps_MdcRoomDAL.GetMdcChsRoomByCode(id);
            }
        }

        public DataTable GetMdcChsRoomByName(string name)
        {
            // Null becomes an empty string, and single quotes are doubled before the name is
            // placed inside a quoted SQL literal. Example: a'b becomes a''b, giving the filter
            // where Name='a''b'.
            string safeName = (name ?? "").Replace("'", "''");
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_MdcChsRoomDAL.GetMdcChsRoom(string.Format(" where Name='{0}'",safeName));
            }
            else
            {
                return ps_MdcRoomDAL.GetMdcChsRoom(string.Format(" where Name='{0}'", safeName));
            }
        }
    }
}
