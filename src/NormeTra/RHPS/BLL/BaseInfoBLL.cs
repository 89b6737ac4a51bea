/*
 * Serves the dictionary entries, each keyed by a char category and a string node type, through a
 * data layer and adds only small rules on top. Every method except GetBaseInfoJG_BRIMETEC reads or
 * writes through the single BaseInfoDal instance. That one method checks Config.ConnectVer to
 * choose between the CP_ and PS_ data objects. GetBaseInfoCode and GetMaxCode take the first
 * returned row and fall back to a fixed value when there are no rows. No state is kept beyond the
 * three data objects created with each instance.
 */
using System;
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{
    public class BaseInfoBLL
    {
        /// <summary>
        /// Used by every member except GetBaseInfoJG_BRIMETEC.
        /// </summary>
        private BaseInfoDal baseinfo=new BaseInfoDal();
        /// <summary>
        /// Read only by GetBaseInfoJG_BRIMETEC, when ConnectVer is anything other than "多机版".
        /// </summary>
        private PS_BaseInfoDAL ps_BaseInfoDAL = new PS_BaseInfoDAL();
        /// <summary>
        /// Read only by GetBaseInfoJG_BRIMETEC, when ConnectVer equals "多机版".
        /// </summary>
        private CP_BaseInfoDAL cp_BaseInfoDAL = new CP_BaseInfoDAL();

        public DataTable GetBaseInfoJG_BRIMETEC()
        {
            // This is an exact, case-sensitive comparison, so any other value takes the PS_
            // branch. A null ConnectVer throws NullReferenceException here.
            if(Config.ConnectVer.Equals("多机版"))
            {
                // Both branches pass the same 'C' and "JS" arguments, so only the data source
                // changes.
                return cp_BaseInfoDAL.GetBaseInfos('C', "JS");
            }

            return ps_BaseInfoDAL.GetBaseInfos('C', "JS");
        }

        public string GetBaseInfoCode(char  mdsType, string nodeType, string name)
        {   
            // Returned unchanged when the lookup finds no rows. When several rows match, only the
            // first row's Code is used.
            string code = "000000";
            DataTable dt = baseinfo.GetBaseInfo(mdsType, nodeType, name);
            if (dt.Rows.Count > 0)
            {
                // A DBNull Code becomes an empty string here, not the "000000" default.
                code = dt.Rows[0]["Code"].ToString();
            }
            return code;
        }
        /// <summary>
        /// 获取中药剂型系统字典
        /// </summary>
        /// <returns></returns>
        public DataTable GetBaseInfoJG()
        {
            return baseinfo.GetBaseInfos('C', "JG");
        }
        /// <summary>
        /// Unlike GetBaseInfoJG_BRIMETEC, this always reads through baseinfo whatever ConnectVer
        /// is, and the caller supplies the category.
        /// </summary>
        public DataTable GetBaseInfoJS(char mdsType)
        {
            return baseinfo.GetBaseInfos(mdsType, "JS");
        }
        public DataTable GetBaseInfos(char mdsType,string nodeType)
        {
            return baseinfo.GetBaseInfos(mdsType, nodeType);
        }
        public int Insert(BaseInfo baseInfo)
        {
            return baseinfo.Insert(baseInfo);
        }
        public int Update(BaseInfo baseInfo)
        {
            return baseinfo.Update(baseInfo);
        }

        public int Delete(BaseInfo baseInfo)
        {
            return  baseinfo.Delete(baseInfo);
        }
        /// <summary>
        /// 初始化BaseInfo 删除lx ms
        /// </summary>
        /// <returns></returns>
        public int Init()
        {
            return baseinfo.Init();
        }
        /// <summary>
        /// 删除所有字典
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return  baseinfo.Delete();
        }
        /// <summary>
        /// 得到当前字典项的最大编码
        /// </summary>
        /// <param name="mdsType">字典大类型</param>
        /// <param name="nodeType">大类型中的小类型</param>
        /// <returns></returns>
        public int GetMaxCode(char mdsType, string nodeType)
        {
             // The first row's Code is taken as the current maximum for the category and node
             // type.
             DataTable dt = baseinfo.GetLastCode(mdsType,nodeType);
             if (dt.Rows.Count > 0)
             {
                 // The Code is parsed from its string form, so "000012" gives 12. An empty or
                 // non-numeric Code throws FormatException.
                 return Convert.ToInt32(dt.Rows[0]["Code"].ToString());
             }
             // Returned when the category and node type have no entries.
             return 0;
 
        }

        /// <summary>
        /// 检查数据字典的名字是否已经存在
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsExistName(char mdsType, string nodeType, string name)
        {
            return baseinfo.IsExistName(mdsType, nodeType, name);
        }

        /// <summary>
        /// 获取西药药品分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdsType()
        {
            return baseinfo.GetBaseInfos('X', "FL");
        }
        /// <summary>
        /// 获取中药药品分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetChsMdsType()
        {
            return baseinfo.GetBaseInfos('Z', "FL");
        }
        /// <summary>
        /// 查询数据字典 不该机中药 西药 产地 剂型
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetBaseInfos(char mdsType,string nodeType,string chsCode)
        {
            return baseinfo.GetBaseInfos(mdsType, nodeType, chsCode);
        }
        /// <summary>
        /// 查询数据字典名称
        /// </summary>
        /// <param name="name"></param>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public DataTable GetBaseInfos(string name, char mdsType, string nodeType)
        {
            return baseinfo.GetBaseInfos(name, mdsType, nodeType);
        }
   
    }
}
