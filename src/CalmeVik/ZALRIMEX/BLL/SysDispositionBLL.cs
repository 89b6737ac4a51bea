/*
 * Reads and writes system configuration values through three DALs. Only GetBRIMETEC_SysDisposition
 * routes by Config.ConnectVer between CP_ and PS_. Update, Insert and both GetSysDisposition
 * overloads always use the plain SysDispositionDAL, whatever ConnectVer holds.
 */
using System;
using CalmeVik.ZALRIMEX.Model;
using System.Data;
using CalmeVik.ZALRIMEX.DAL;

namespace CalmeVik.ZALRIMEX.BLL
{
    public class SysDispositionBLL
    {
        /// <summary>
        /// Used by every method except GetBRIMETEC_SysDisposition, regardless of ConnectVer.
        /// </summary>
        SysDispositionDAL sysDispositionDAL = new SysDispositionDAL();
        CP_SysDispositionDAL cp_SysDispositionDAL = new CP_SysDispositionDAL();
        PS_SysDispositionDAL ps_SysDispositionDAL = new PS_SysDispositionDAL();

        /// <summary>
        /// 根据管控码(BRIMETEC)获取其配置值
        /// </summary>
        /// <param name="keyCode">管控码(BRIMETEC)</param>
        /// <returns></returns>
        public string GetBRIMETEC_SysDisposition(string keyCode)
        {
            DataTable dt = new DataTable();
            if(Config.ConnectVer.Equals("多机版本"))
            {
                dt = cp_SysDispositionDAL.GetSysDisposition(keyCode);
            }
            else
             dt = ps_SysDispositionDAL.GetSysDisposition(keyCode);
            // Falls back to an empty string when no row matches the key, so a missing key and a
            // stored empty value look the same to the caller. With several rows, only the first
            // row's Value is used, and a DBNull Value also becomes an empty string.
            string str="";
            if (dt.Rows.Count > 0)
            {
                str = dt.Rows[0]["Value"].ToString();
            }
            return str;
        }

        /// <summary>
        /// 根据管控码修改其对应的配置值，管控码和配置值不能为空
        /// </summary>
        /// <param name="keyCode">管控码</param>
        /// <param name="value">配置值</param>
        /// <returns></returns>
        public int Update(string keyCode, string value)
        {
            return sysDispositionDAL.Update(keyCode, value);
        }

        /// <summary>
        /// 录入相应配置信息
        /// </summary>
        /// <param name="sysDisp">配置信息</param>
        /// <returns></returns>
        public int Insert(SysDisposition sysDisp)
        {
            return sysDispositionDAL.Insert(sysDisp);
        }

        /// <summary>
        /// 获取全部配置信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSysDisposition()
        {
            return sysDispositionDAL.GetSysDisposition();
        }

        /// <summary>
        /// 根据管控码查找相应配置信息
        /// </summary>
        /// <param name="keyCode">管控码</param>
        /// <returns></returns>
        public DataTable GetSysDisposition(string keyCode)
        {
            return sysDispositionDAL.GetSysDisposition(keyCode);
        }
    }
}
