/*
 * Looks up Chinese-medicine stock by barcode, code, category code or name. Each query goes to the
 * CP_ DAL when Config.ConnectVer equals "多机版本" and to the PS_ DAL otherwise. GetMdcChsRoom and
 * GetMdcChsRoomByName share the DAL method GetMdcChsRoom, whose single argument is condition text.
 * GetMdcChsRoom passes an empty string there, and GetMdcChsRoomByName passes a " where Name='...'"
 * clause built from the name.
 */
using System;
using System.Data;
using CalmeVik.RHPS.DAL;



namespace CalmeVik.RHPS.BLL
{
    /// <summary>
    /// 中药药品库存
    /// </summary>
    public class MdcChsRoomBLL
    {
        /// <summary>
        /// Holds the PS_MdcChsRoomDAL that serves every method when Config.ConnectVer is not
        /// "多机版本".
        /// </summary>
        PS_MdcChsRoomDAL ps_MdcRoomDAL = new PS_MdcChsRoomDAL();
        CP_MdcChsRoomDAL cp_MdcChsRoomDAL = new CP_MdcChsRoomDAL();

        /// <summary>
        /// 通过条码来查询药品
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetSell(string barCode)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_MdcChsRoomDAL.GetSell(barCode);
            }
            else
                return ps_MdcRoomDAL.GetSell(barCode);
        }

        /// <summary>
        /// 查询药品类别为C的数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsRoom()
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                // An empty string goes in the argument where GetMdcChsRoomByName passes its where
                // clause.
                return cp_MdcChsRoomDAL.GetMdcChsRoom("");
            }
            else
                return ps_MdcRoomDAL.GetMdcChsRoom("");
        }
        /// <summary>
        /// 得到中药药品
        /// </summary>
        /// <returns></returns>

        public DataTable GetMdcChsRoomByChsCode(string chsCode)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_MdcChsRoomDAL.GetMdcChsRoomByChsCode(chsCode);
            }
            else
                return ps_MdcRoomDAL.GetMdcChsRoomByChsCode(chsCode);
        }

        /// <summary>
        /// 通过编号查询药品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetMdcChsRoomByCode(string id)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_MdcChsRoomDAL.GetMdcChsRoomByCode(id);
            }
            else
                return ps_MdcRoomDAL.GetMdcChsRoomByCode(id);
        }
        /// <summary>
        /// 通过名称来查询中药药品
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataTable GetMdcChsRoomByName(string name)
        {
            // Null becomes an empty name, and each single quote is doubled so the value stays
            // inside the quoted literal. For example, a'b becomes a''b, giving the text " where
            // Name='a''b'".
            string safeName = (name ?? "").Replace("'", "''");
            if (Config.ConnectVer.Equals("多机版本"))
            {
                // The clause uses Name = value rather than a pattern, so only full names match,
                // not partial ones.
                return cp_MdcChsRoomDAL.GetMdcChsRoom(string.Format(" where Name='{0}'", safeName));
            }
            else
               return ps_MdcRoomDAL.GetMdcChsRoom(string.Format(" where Name='{0}'", safeName));
        }
    }
}
