/*
 * Reads general medicine stock. Every query goes to the CP_ DAL when Config.ConnectVer equals
 * "多机版本" and to the PS_ DAL otherwise, and the resulting DataTable is returned unchanged. No
 * method here writes data.
 */
using System;
using System.Data;
using CalmeVik.RHPS.DAL;



namespace CalmeVik.RHPS.BLL
{
    /// <summary>
    /// 药品库存
    /// </summary>
    public class MdcRoomBLL
    {
        PS_MdcRoomDAL ps_MdcRoomDAL = new PS_MdcRoomDAL();
        CP_MdcRoomDAL cp_MdcRoomDAL = new CP_MdcRoomDAL();
        /// <summary>
        /// 查询药品类别为C的数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcRoomByChsCode(string chsCode)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                // The second argument is fixed to an empty string in both branches, so callers can
                // vary only chsCode.
                return cp_MdcRoomDAL.GetMdcRoomByChsCode(chsCode, "");
            }
            else
                return ps_MdcRoomDAL.GetMdcRoomByChsCode(chsCode, "");
        }
        /// <summary>
        /// 所有药品资料
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcRoom()
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                // Both branches pass an empty string as the only argument; this class adds no
                // filter text of its own.
                return cp_MdcRoomDAL.GetMdcRoom("");
            }
            else
                return ps_MdcRoomDAL.GetMdcRoom("");
        }

        /// <summary>
        /// 通过条码查询药品信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetSell(string barCode)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_MdcRoomDAL.GetSell(barCode);
            }
            else
                return ps_MdcRoomDAL.GetSell(barCode);

        }

    }
}
