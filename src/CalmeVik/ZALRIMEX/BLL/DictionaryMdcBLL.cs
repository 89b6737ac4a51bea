/*
 * Wraps one DictionaryMdcDAL for medicine dictionary work and turns some query results into
 * simpler values. Most lookup methods return the DAL's DataTable as is. SelectDrugForm and
 * SelectUnit flatten the first column into a string array. IsExistDictionaryMdc reduces a table to
 * whether it has any rows. GetDictionaryMdcMaxNo reads a single number out of the first row.
 */
using System;
using System.Data;
using CalmeVik.ZALRIMEX.Model;
using CalmeVik.ZALRIMEX.DAL;

namespace CalmeVik.ZALRIMEX.BLL
{
    public class DictionaryMdcBLL
    {
        /// <summary>
        /// The single DAL instance shared by every method; the class holds no other state.
        /// </summary>
        DictionaryMdcDAL dictionaryMdcDAL = new DictionaryMdcDAL();

        /// <summary>
        /// 获取剂型字段， 返回一个字符串数组
        /// </summary>
        /// <returns>剂型信息</returns>
        public string[] SelectDrugForm()
        {
            System.Data.DataTable dt = dictionaryMdcDAL.SelectDrugForm();
            // The array is sized to the row count, so an empty result gives an empty array rather
            // than null. Only column 0 of each row is read, in row order, so rows "A" and "B" give
            // {"A", "B"}. ToString turns a DBNull cell into an empty string.
            string[] names = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                names[i] = dt.Rows[i][0].ToString();
            }
            return names;
        }

        /// <summary>
        /// 获取单位字段，返回一个字符串数组
        /// </summary>
        /// <returns>单位信息</returns>
        public string[] SelectUnit()
        {
            System.Data.DataTable dt = dictionaryMdcDAL.SelectUnit();
            // Same flattening as SelectDrugForm: first column only, one entry per row in row
            // order, and an empty array for no rows.
            string[] names = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                names[i] = dt.Rows[i][0].ToString();
            }
            return names;
        }

        /// <summary>
        /// 清空表T_DictionaryMdc
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return dictionaryMdcDAL.Delete();
        }

        /// <summary>
        /// 判断是否已存在某个药品
        /// </summary>
        /// <param name="name">药品名称</param>
        /// <param name="standards">药品规格</param>
        /// <param name="productionFactoryCode">药品产地代码</param>
        /// <returns></returns>
        public bool IsExistDictionaryMdc(string name, string standards, string productionFactoryCode)
        {
            System.Data.DataTable dt = dictionaryMdcDAL.IsExistDictionaryMdc(name, standards, productionFactoryCode);
            // Returns true on one or more matching rows, so duplicate matches still just give
            // true. Which rows match is decided by the DAL query on name, standards and factory
            // code.
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取未维护的药品信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetNewDictionaryMdc()
        {
            return dictionaryMdcDAL.GetNewDictionaryMdc();
        }

        /// <summary>
        /// 获取药品信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetDictionaryMdc()
        {
            return dictionaryMdcDAL.GetDictionaryMdc();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="dictionaryMdc">药品信息</param>
        /// <returns></returns>
        public int Update(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcDAL.Update(dictionaryMdc);
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="dictionaryMdc">药品信息</param>
        /// <returns></returns>
        public int Insert(DictionaryMdc dictionaryMdc)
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
        public System.Data.DataTable GetDictionaryMdcByChsCode(string chsCode)
        {
            return dictionaryMdcDAL.GetDictionaryMdcByChsCode(chsCode);
        }

        /// <summary>
        /// 通过药品条码获取药品
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns></returns>
        public System.Data.DataTable GetDictionaryMdcByBarCode(string barCode)
        {
            return dictionaryMdcDAL.GetDictionaryMdcByBarCode(barCode);
        }

        /// <summary>
        /// 通过药品助记符获取药品
        /// </summary>
        /// <param name="no">药品助记符</param>
        /// <returns></returns>
        public System.Data.DataTable GetDictionaryMdcByNo(string no)
        {
            return dictionaryMdcDAL.GetDictionaryMdcByNo(no);
        }

        /// <summary>
        /// 获取药品最大助记符
        /// </summary>
        /// <returns></returns>
        public int GetDictionaryMdcMaxNo()
        {
            System.Data.DataTable dt = dictionaryMdcDAL.GetDictionaryMdcMaxNo();
            // Expects the DAL result to hold at least one row with a MaxNo column. An empty table
            // makes Rows[0] throw, and a DBNull MaxNo makes Convert.ToInt32 throw
            // InvalidCastException rather than return 0. A stored value such as 57 comes back as
            // 57.
            int str = Convert.ToInt32(dt.Rows[0]["MaxNo"]);
            return str;
        }
    }
}
