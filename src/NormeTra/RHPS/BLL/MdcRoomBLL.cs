/*
 * Reads MdcRoom data from CP_MdcRoomDAL when Config.ConnectVer equals the literal checked, and
 * from PS_MdcRoomDAL otherwise; the choice is made again on each call.
 */
using System;

using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.Common;


namespace NormeTra.RHPS.BLL
{
    public class MdcRoomBLL
    {
        PS_MdcRoomDAL ps_MdcRoomDAL = new PS_MdcRoomDAL();

        CP_MdcRoomDAL cp_MdcRoomDAL = new CP_MdcRoomDAL();

        /// <summary>
        /// where defaults to an empty string and is handed to whichever DAL is chosen.
        /// </summary>
        public DataTable GetMdcRoomByChsCode(string chsCode,string where="")
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_MdcRoomDAL.GetMdcRoomByChsCode(chsCode, where);
            }
            else
            {
                return ps_MdcRoomDAL.GetMdcRoomByChsCode(chsCode, where);
            }
        }



        /// <summary>
        /// Both DALs receive an empty filter here.
        /// </summary>
        public DataTable GetMdcRoom()
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_MdcRoomDAL.GetMdcRoom("");
            }
            else
            {
                return ps_MdcRoomDAL.GetMdcRoom("");
            }
        }
        public DataTable GetSell(string barCode)
        {
            // The CP_ path passes the extra text " ,UseWay" to GetSell along with the bar code,
            // while the PS_ path passes only the bar code.
            if (Config.ConnectVer.Equals("多机版"))
            {
                if (Config.LoginDBType=="HisComputers")
                {
                    return cp_MdcRoomDAL.GetSell(barCode," ,UseWay");
                }
                else return cp_MdcRoomDAL.GetSell(barCode," ,UseWay");
            }
            else
            {
                return ps_MdcRoomDAL.GetSell(barCode);
            }
        }
    }
}
