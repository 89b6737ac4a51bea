/*
 * Sends prescription error register inserts and updates to CP_RegisterPrescribeDAL when
 * Config.ConnectVer equals exactly "多机版本", and to PS_RegisterPrescribeDAL in every other case. The
 * DAL's int result is returned as is.
 */
using System;
using CalmeVik.ZALRIMEX.Model;
using CalmeVik.ZALRIMEX.DAL;

namespace CalmeVik.ZALRIMEX.BLL
{
    /// <summary>
    /// 处方误差登记表业务类
    /// </summary>
    public class RegisterPrescribeBLL
    {
        PS_RegisterPrescribeDAL ps_RegisterPrescribeDAL = new PS_RegisterPrescribeDAL();
        CP_RegisterPrescribeDAL cp_RegisterPrescribeDAL = new CP_RegisterPrescribeDAL();
        /// <summary>
        /// The same object is passed to whichever DAL is chosen; nothing here reads or changes it.
        /// </summary>
        public int Insert(RegisterPrescribe registerPrescribe)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_RegisterPrescribeDAL.Insert(registerPrescribe);
            }
            else
                return ps_RegisterPrescribeDAL.Insert(registerPrescribe);
        }

        public int Update(RegisterPrescribe registerPrescribe)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_RegisterPrescribeDAL.Update(registerPrescribe);
            }
            else
                return ps_RegisterPrescribeDAL.Update(registerPrescribe);
        }
    }
}
