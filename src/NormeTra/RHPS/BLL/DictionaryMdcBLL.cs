/*
 * Exposes the medicine dictionary through one shared Instance and forwards most calls to
 * DictionaryMdcDAL. A few results are reshaped: lookup lists become string arrays, existence
 * checks become booleans, and the max-number query becomes an int.
 */
using System;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public class DictionaryMdcBLL
    {
        DictionaryMdcDAL dictionaryMdcDAL = new DictionaryMdcDAL();

        /// <summary>
        /// The instance is created when the class is first used. Callers going through Instance
        /// share it and its DAL, while code that calls new gets separate ones.
        /// </summary>
        private static DictionaryMdcBLL _Instance = new DictionaryMdcBLL();
        public static DictionaryMdcBLL Instance
        {
            get { return _Instance; }
        }

        public string[] SelectDrugForm()
        {
            DataTable dt = dictionaryMdcDAL.SelectDrugForm();
            // Only the first column of each row is read. An empty table yields an empty array, not
            // null.
            string[] drugForm = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                drugForm[i] = dt.Rows[i][0].ToString();
            }
            return drugForm;
        }

        public string[] SelectUnit()
        {
            DataTable dt = dictionaryMdcDAL.SelectUnit();
            // Same shape as SelectDrugForm: the first column of each row, kept in table order.
            string[] productionArea = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                productionArea[i] = dt.Rows[i][0].ToString();
            }
            return productionArea;

        }

        public int Delete()
        {
            return dictionaryMdcDAL.Delete();
        }


        public bool IsExistDictionaryMdc(string name, string standards, string productionFactoryCode)
        {
            DataTable dt = dictionaryMdcDAL.IsExistDictionaryMdc(name, standards, productionFactoryCode);
            // Any matching row counts as existing, even when there is more than one.
            if (dt.Rows.Count > 0) return true;
            else return false;
        }


        public DataTable GetNewDictionaryMdc()
        {
            return dictionaryMdcDAL.GetNewDictionaryMdc();
        }
        public DataTable GetDictionaryMdc()
        {
            return dictionaryMdcDAL.GetDictionaryMdc();
        }
        public int Update(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcDAL.Update(dictionaryMdc);
        }
        public int Insert(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcDAL.Insert(dictionaryMdc);
        }

        public int Delete(int id)
        {
            return dictionaryMdcDAL.Delete(id);
        }
        public DataTable GetDictionaryMdcByChsCode(string chsCode,string where)
        {
            return dictionaryMdcDAL.GetDictionaryMdcByChsCode(chsCode, where);
        }

        public DataTable GetDictionaryMdcByBarCode(string barCode)
        {
            return dictionaryMdcDAL.GetDictionaryMdcByBarCode(barCode);
        }
         

        public DataTable GetDictionaryMdcByNo(string no)
        {
            return dictionaryMdcDAL.GetDictionaryMdcByNo(no);
        }
        public int GetDictionaryMdcMaxNo()
        {
            DataTable dt = dictionaryMdcDAL.GetDictionaryMdcMaxNo();
            // Reads MaxNo from the first row only. If the query returns no rows, the indexer
            // throws; a DBNull MaxNo makes Convert.ToInt32 throw InvalidCastException.
            int no = Convert.ToInt32(dt.Rows[0]["MaxNo"]);
            return no;
        }
    }
}
