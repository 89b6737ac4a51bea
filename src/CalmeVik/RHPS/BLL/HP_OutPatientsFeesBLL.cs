/*
 * Wraps the outpatient fee data-access object so callers can query fee records by name, code or
 * category, insert, update and delete them, and get the next free fee code. Every method except
 * GetNewCode passes its argument straight to the matching DAL call and returns its result
 * unchanged. GetNewCode reads the current maximum code through the same DAL and derives the next
 * one.
 */
using System;
using CalmeVik.RHPS.DAL;
using CalmeVik.RHPS.Model;
using System.Data.SqlClient;
using System.Data;
namespace CalmeVik.RHPS.BLL
{
    public class HP_OutPatientsFeesBLL
    {
        /// <summary>
        /// One DAL instance is created with each BLL object and shared by all of its methods.
        /// </summary>
        CalmeVik.RHPS.DAL.HP_OutPatientsFeesDAL outPatientsFeesDAL = new HP_OutPatientsFeesDAL();

        public DataTable GetOutPatientsFees(string name)
        {
            return outPatientsFeesDAL.GetOutPatientsFees(name);
        }
        public DataTable GetOutPatientsFeesByCode(string code)
        {
            return outPatientsFeesDAL.GetOutPatientsFeesByCode(code);
        }

        public int Insert(OutPatientsFees outPatientsFees)
        {
            return outPatientsFeesDAL.Insert(outPatientsFees);
        }

        public int Update(OutPatientsFees outPatientsFees)
        {
            return outPatientsFeesDAL.Update(outPatientsFees);
        }
        public int Delete(string code)
        {
            return outPatientsFeesDAL.Delete(code);
        }
        /// <summary>
        /// 得到所有的门诊费用信息
        /// </summary>
        /// <returns>包含门诊费用信息的DataTable</returns>
        public DataTable GetOutPatientsFees()
        {
            return outPatientsFeesDAL.GetOutPatientsFees();
        }


        /// <summary>
        /// 根据所选费用分类获得门诊费用信息
        /// </summary>
        /// <param name="chsCode">所选费用分类名</param>
        /// <returns>包含门诊费用信息的DataTable</returns>
        public DataTable GetOutPatientsFeesByChs(string chsCode) 
        {
            return outPatientsFeesDAL.GetOutPatientsFeesByChs(chsCode);
        }
        /// <summary>
        /// 获得最大编号门诊费用信息
        /// </summary>
        /// <returns>包含门诊费用信息的DataTable</returns>
        public DataTable GetOutPatientsFeesMaxCode()
        {
            return outPatientsFeesDAL.GetOutPatientsFeesMaxCode();
        }

        /// <summary>
        /// 获取要保存信息的编号
        /// </summary>
        /// <returns>编号</returns>
        public string GetNewCode() 
        {
            // Starting at zero means an empty result produces code 1.
            int newCode = 0;
            DataTable dt = outPatientsFeesDAL.GetOutPatientsFeesMaxCode();
            if (dt.Rows.Count > 0)
            {
                // Only the first row's MaxNo is read and its text is parsed as an int, so a DBNull
                // value (empty text) or non-numeric text makes Convert.ToInt32 throw.
                newCode = Convert.ToInt32(dt.Rows[0]["MaxNo"].ToString());
            }
            newCode++;
            // Pads to at least three digits: MaxNo 41 gives "042", no rows gives "001", and 999
            // gives "1000" because the format never truncates.
            return newCode.ToString("000");
        }

    }
}
