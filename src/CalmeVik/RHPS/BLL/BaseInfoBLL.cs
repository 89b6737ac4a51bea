/*
 * Wraps base-info lookups and edits for the layer above, forwarding calls to one BaseInfoDal
 * instance and returning its DataTable or affected-row count unchanged. Only
 * GetBaseInfoJG_BRIMETEC checks Config.ConnectVer, on every call, to choose between the CP_ and
 * PS_ DALs. Every other method goes to BaseInfoDal. GetBaseInfoCode and GetMaxCode are the only
 * methods with logic of their own: each reads the Code column of the first returned row and falls
 * back to a default when no row comes back.
 */
using System;
using System.Data;
using CalmeVik.RHPS.DAL;
using CalmeVik.RHPS.Model;

namespace CalmeVik.RHPS.BLL
{
    /// <summary>
    /// 药品类型信息表
    /// </summary>
    public class BaseInfoBLL
    {
        /// <summary>
        /// Shared DAL used by every method except GetBaseInfoJG_BRIMETEC; each BaseInfoBLL gets its
        /// own instance.
        /// </summary>
        BaseInfoDal baseinfo = new BaseInfoDal();

        /// <summary>
        /// Used only by GetBaseInfoJG_BRIMETEC when Config.ConnectVer is anything other than
        /// "多机版本"; cp_BaseInfoDAL below serves the "多机版本" case.
        /// </summary>
        PS_BaseInfoDAL ps_BaseInfoDAL = new PS_BaseInfoDAL();
        CP_BaseInfoDAL cp_BaseInfoDAL = new CP_BaseInfoDAL();
        
        /// <summary>
        /// 得到剂型-次数表
        /// </summary>
        /// <returns></returns>
        public DataTable GetBaseInfoJG_BRIMETEC()
        {
            // The mode text is compared with an exact, case-sensitive match on each call, so a
            // change to Config.ConnectVer takes effect without creating a new BaseInfoBLL.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cp_BaseInfoDAL.GetBaseInfos('C', "JS");
            }
            else
                return ps_BaseInfoDAL.GetBaseInfos('C', "JS");
        }

        /// <summary>
        /// 获取类型表的最新编号,指定类别
        /// </summary>
        /// <returns>String</returns>
        public string GetBaseInfoCode(char mdsType,string nodeType,string name)
        {
            // Value returned when the lookup finds no row, so callers get "000000" rather than
            // null on an empty result.
            string code = "000000";
            DataTable tbl = baseinfo.GetBaseInfo(mdsType, nodeType, name);
            if (tbl.Rows.Count > 0)
            {
                // Only the first row is read; when several rows match, the one returned depends on
                // the order the DAL gives.
                code = tbl.Rows[0]["Code"].ToString();
            }
            return code;
        }

        public DataTable GetBaseInfoJG()
        {
            return baseinfo.GetBaseInfos('C', "JG");
        }
        public DataTable GetBaseInfoJS(char mdsType)
        {
            return baseinfo.GetBaseInfos(mdsType, "JS");
        }

        /// <summary>
        /// 查询种类,搜包含子类别,不排序
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public DataTable GetBaseInfos(char mdsType, string nodeType)
        {
            return baseinfo.GetBaseInfos(mdsType, nodeType);
        }

        /// <summary>
        /// 新增类型信息
        /// </summary>
        /// <param name="baseInfo"></param>
        /// <returns></returns>
        public int Insert(BaseInfo baseInfo)
        {
            return baseinfo.Insert(baseInfo);
        }

        /// <summary>
        /// 更新类型信息
        /// </summary>
        /// <param name="baseInfo"></param>
        /// <returns></returns>
        public int Update(BaseInfo baseInfo)
        {
            return baseinfo.Update(baseInfo);
        }

        /// <summary>
        /// 删除类型信息
        /// </summary>
        /// <param name="baseInfo"></param>
        /// <returns></returns>
        public int Delete(BaseInfo baseInfo)
        {
            return baseinfo.Delete(baseInfo);
        }

        /// <summary>
        /// 初始赋值
        /// </summary>
        /// <returns></returns>
        public int Init()
        {
            return baseinfo.Init();
        }

        /// <summary>
        /// 删除类型信息
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return baseinfo.Delete();
        }

        /// <summary>
        /// 得到当前标识和种类最大编码
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public int GetMaxCode(char mdsType, string nodeType)
        {
            DataTable tbl = baseinfo.GetLastCode(mdsType, nodeType);
            if (tbl.Rows.Count > 0)
            {
                // Code is read as text and then converted, so a stored "000012" yields 12; an
                // empty or non-numeric Code makes Convert.ToInt32 throw FormatException.
                return Convert.ToInt32(tbl.Rows[0]["Code"].ToString());
            }
            // With no row for this mdsType and nodeType the result is 0, so a caller that adds 1
            // gets 1.
            return 0;
        }

        public bool IsExistName(char mdsType, string nodeType, string name)
        {
            return baseinfo.IsExistName(mdsType, nodeType, name);
        }

        /// <summary>
        /// 得到西药药品类别
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdsType()
        {
            // Same lookup as GetChsMdsType below except for the 'X' mdsType; both pass the fixed
            // nodeType "FL".
            return baseinfo.GetBaseInfos('X', "FL");
        }
        /// <summary>
        /// 得到中药药品类别
        /// </summary>
        /// <returns></returns>
        public DataTable GetChsMdsType()
        {
            return baseinfo.GetBaseInfos('Z', "FL");
        }
        /// <summary>
        /// 查询种类,搜包含子类别
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public DataTable GetBaseInfos(char mdsType, string nodeType, string chsCode)
        {
            return baseinfo.GetBaseInfos(mdsType, nodeType, chsCode);
        }   
    }
}
