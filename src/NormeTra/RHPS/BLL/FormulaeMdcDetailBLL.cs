/*
 * Forwards insert, delete and lookup of a formula's medicine detail rows to a single
 * FormulaeMdcDetailDAL, keyed by the integer formula ID, and returns the DAL result unchanged.
 */
using NormeTra.RHPS.DAL;
using System.Data;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.BLL
{
    public class FormulaeMdcDetailBLL
    {
        private FormulaeMdcDetailDAL formulaeMdcDetailDAL = new FormulaeMdcDetailDAL();
        public int Insert(FormulaeMdcDetail formulae)
        {
            return formulaeMdcDetailDAL.Insert(formulae);
        }
        public int Delete(int formulaeID)
        {
            return formulaeMdcDetailDAL.Delete(formulaeID);
        }
        public DataTable GetFormulaeMdcDetail(int formulaeID)
        {
            return formulaeMdcDetailDAL.GetFormulaeMdcDetail(formulaeID);
        }
    }
}
