/*
 * Exposes the Chs medicine dictionary through a shared Instance and forwards calls to a
 * DictionaryMdcChsDAL. A few results are converted: the unit list becomes a string array, the
 * existence check a boolean, and the max-number query an int.
 */
using System;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public class DictionaryMdcChsBLL
    {
        /// <summary>
        /// The field dictionaryMdcDAL holds a DictionaryMdcChsDAL, and every method in this class
        /// goes through it.
        /// </summary>
        DictionaryMdcChsDAL dictionaryMdcDAL = new DictionaryMdcChsDAL();
        /// <summary>
        /// Created once with the class and shared by all callers of Instance.
        /// </summary>
        private static DictionaryMdcChsBLL _Instance = new DictionaryMdcChsBLL();
        public static DictionaryMdcChsBLL Instance
        {
            get { return _Instance; }
        }

        //清空药品类型记录表
        public int Delete()
        {
            return dictionaryMdcDAL.Delete();
        }

        public string[] SelectUnit()
        {
            DataTable dt = dictionaryMdcDAL.SelectUnit();
            // Copies the first column of each row into the array in table order. No rows gives an
            // empty array.
            string[] productionArea = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                productionArea[i] = dt.Rows[i][0].ToString();
            }
            return productionArea;

        }

        public DataTable GetDictionaryMdcChsByNo(string No)
        {
            return dictionaryMdcDAL.GetDictionaryMdcChsByNo(No);
        }

        public DataTable GetDictionaryMdcChsByID(string id)
        {
            return dictionaryMdcDAL.GetDictionaryMdcChsByID(id);
        }
        public DataTable GetDictionaryMdcChs()
        {
            return dictionaryMdcDAL.GetDictionaryMdcChs();
        }
        public DataTable GetNewDictionaryMdcChs()
        {
            return dictionaryMdcDAL.GetNewDictionaryMdcChs();
        }
        public int Update(DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcDAL.Update(dictionaryMdc);
        }
        public int Insert(DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcDAL.Insert(dictionaryMdc);
        }

        public int Delete(int id)
        {
            return dictionaryMdcDAL.Delete(id);
        }


        public DataTable GetGetDictionaryMdcChsByChsCode(string chsCode)
        {
            return dictionaryMdcDAL.GetGetDictionaryMdcChsByChsCode(chsCode);
        }

        public int GetDictionaryMdcChsMaxNo()
        {
            DataTable dt = dictionaryMdcDAL.GetDictionaryMdcChsMaxNo();
            // An empty result throws on Rows[0], and a DBNull MaxNo throws in Convert.ToInt32.
            int no = Convert.ToInt32(dt.Rows[0]["MaxNo"]);
            return no;
        }


        public bool IsExistDictionaryMdcChs(string name, string standards, string productionAreaCode, string unitCode)
        {
            DataTable dt = dictionaryMdcDAL.IsExistDictionaryMdcChs(name, standards, productionAreaCode, unitCode);
            // True when the DAL returns at least one row for the four values given.
            if (dt.Rows.Count > 0) return true;
            else return false;
        }

        
    }
}
