/*
 * Inserts and updates register-prescribe records, choosing on each call between two data objects.
 * When Config.ConnectVer equals "多机版" exactly, the CP_ object is used; any other value uses the
 * PS_ object. The record goes to the selected object unchanged.
 */
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{
    /// <summary>
    /// 提供当前单号ID的操作方法
    /// </summary>
    public class RegisterPrescribeBLL
    {

        #region
        ///<summary>
        ///初始化PS_RegisterPrescribeDAL、CP_RegisterPrescribeDAL
        ///</summary>
        #endregion
        private PS_RegisterPrescribeDAL ps_RegisterPrescribeDAL = new PS_RegisterPrescribeDAL();
        /// <summary>
        /// Used only when ConnectVer matches "多机版".
        /// </summary>
        private CP_RegisterPrescribeDAL cp_RegisterPrescribeDAL = new CP_RegisterPrescribeDAL();
        #region
        ///<summary>
        ///插入一条数据
        ///</summary>
        #endregion
        public int Insert(RegisterPrescribe registerPrescribe)
        {
            // Case-sensitive exact match. A null ConnectVer throws NullReferenceException here.
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_RegisterPrescribeDAL.Insert(registerPrescribe);
            }
            else
                return ps_RegisterPrescribeDAL.Insert(registerPrescribe);
        }

        #region
        ///<summary>
        ///更新一条数据
        ///</summary>
        #endregion

        public int Update(RegisterPrescribe registerPrescribe)
        {
            // Update uses the same selection as Insert, so a record is updated through the same
            // data object that inserted it only if ConnectVer has not changed in between.
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_RegisterPrescribeDAL.Update(registerPrescribe);
            }
            else
                return ps_RegisterPrescribeDAL.Update(registerPrescribe);
        }
    }
}
