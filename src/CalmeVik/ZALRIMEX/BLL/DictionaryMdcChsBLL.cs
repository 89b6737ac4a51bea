/*
 * Wraps a DictionaryMdcChsDAL for herbal medicine dictionary work. Most methods forward to that
 * one DAL instance and return its result untouched. SelectUnit, GetDictionaryMdcChsMaxNo and
 * IsExistDictionaryMdcChs instead reshape the returned table into a string array, a number or a
 * flag.
 */
using System;
using System.Data;
using CalmeVik.ZALRIMEX.Model;
using CalmeVik.ZALRIMEX.DAL;


namespace CalmeVik.ZALRIMEX.BLL
{
    public class DictionaryMdcChsBLL
    {
        /// <summary>
        /// Holds a DictionaryMdcChsDAL; every method in the class goes through it.
        /// </summary>
        DictionaryMdcChsDAL dictionaryMdcDAL = new DictionaryMdcChsDAL();

        /// <summary>
        /// 清空表T_DictionaryMdcChs
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return dictionaryMdcDAL.Delete();
        }

        /// <summary>
        /// 获取单位字段，返回一个字符串数组
        /// </summary>
        /// <returns>单位信息</returns>
        public string[] SelectUnit()
        {
            System.Data.DataTable dt = dictionaryMdcDAL.SelectUnit();
            // One array slot per row, filled from column 0 in row order. No rows yield an empty
            // array, and a DBNull cell becomes an empty string through ToString.
            string[] names = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                names[i] = dt.Rows[i][0].ToString();
            }
            return names;
        }


        /// <summary>
        /// 通过助记符获取药品
        /// </summary>
        /// <param name="No">药品助记符</param>
        /// <returns></returns>
        public System.Data.DataTable GetDictionaryMdcChsByNo(string No)
        {
            return dictionaryMdcDAL.GetDictionaryMdcChsByNo(No);
        }

        /// <summary>
        /// 获取药品信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetDictionaryMdcChs()
        {
            return dictionaryMdcDAL.GetDictionaryMdcChs();
        }

        /// <summary>
        /// 获取未维护的药品信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetNewDictionaryMdcChs()
        {
            return dictionaryMdcDAL.GetNewDictionaryMdcChs();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="dictionaryMdc">药品信息</param>
        /// <returns></returns>
        public int Update(DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcDAL.Update(dictionaryMdc);
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="dictionaryMdc">药品信息</param>
        /// <returns></returns>
        public int Insert(DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcDAL.Insert(dictionaryMdc);
        }


        /// <summary>
        /// 通过药品Id删除药品
        /// </summary>
        /// <param name="id">药品Id</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            return dictionaryMdcDAL.Delete(id);
        }


        /// <summary>
        /// 通过财务代码获取药品
        /// </summary>
        /// <param name="chsCode">药品代码</param>
        /// <returns></returns>
        public System.Data.DataTable GetGetDictionaryMdcChsByChsCode(string chsCode)
        {
            return dictionaryMdcDAL.GetGetDictionaryMdcChsByChsCode(chsCode);
        }

        /// <summary>
        /// 获取药品最大助记符
        /// </summary>
        /// <returns></returns>
        public int GetDictionaryMdcChsMaxNo()
        {
            System.Data.DataTable dt = dictionaryMdcDAL.GetDictionaryMdcChsMaxNo();
            // Needs at least one row with a non-null MaxNo. An empty table throws on Rows[0], and
            // DBNull throws in Convert.ToInt32. A MaxNo stored as 120 is returned as 120.
            int str = Convert.ToInt32(dt.Rows[0]["MaxNo"]);
            return str;
        }


        /// <summary>
        /// 判断是否已存在某个药品
        /// </summary>
        /// <param name="name">药品名称</param>
        /// <param name="standards">药品规格</param>
        /// <param name="productionAreaCode">药品产地代码</param>
        /// <param name="unitCode">药品单位代码</param>
        /// <returns></returns>
        public bool IsExistDictionaryMdcChs(string name, string standards, string productionAreaCode, string unitCode)
        {
            System.Data.DataTable dt = dictionaryMdcDAL.IsExistDictionaryMdcChs(name, standards, productionAreaCode, unitCode);
            // Existence means only that the DAL returned a row for the four-field match of name,
            // standards, area code and unit code. One row or several both give true; zero rows
            // give false.
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
    }
}
