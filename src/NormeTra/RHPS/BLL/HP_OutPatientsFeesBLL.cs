/*
 * Business layer for outpatient fee items and doctor lookups. Nearly every method reads
 * Config.ConnectVer on each call. When it equals "多机版" the call goes to HC_OutPatientsFeesDAL,
 * otherwise to HP_OutPatientsFeesDAL, and the DAL's result is returned unchanged. GetNewCode and
 * GetUserInfoSubjectType add their own processing of the returned rows. The two methods that set
 * doctor details on medical records always use HP_OutPatientsFeesDAL.
 */
using System;
using System.Collections.Generic;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DAL;
using System.Data;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{

    public class HP_OutPatientsFeesBLL
    {

        /// <summary>
        /// Both DALs are created with each BLL instance and kept for its lifetime; which one a call
        /// uses is decided per call.
        /// </summary>
        private HP_OutPatientsFeesDAL outPatientsFeesDAL = new HP_OutPatientsFeesDAL();

        private HC_OutPatientsFeesDAL hc_OutPatientsFeesDAL = new HC_OutPatientsFeesDAL();

        /// <summary>
        /// 根据名称查询
        /// </summary>
        /// <param name="name">门诊名</param>
        /// <returns></returns>
        public DataTable GetOutPatientsFees(string name)
        {

            // The check is repeated on every call, so a change to ConnectVer at run time switches
            // the store for later calls.
            if (Config.ConnectVer.Equals("多机版"))
            {
                return hc_OutPatientsFeesDAL.GetOutPatientsFees(name);
            }
            else
                return outPatientsFeesDAL.GetOutPatientsFees(name);
        }

        /// <summary>
        /// 根据编码查询
        /// </summary>
        /// <param name="code">门诊编码</param>
        /// <returns></returns>
        public DataTable GetOutPatientsFeesByCode(string code)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return hc_OutPatientsFeesDAL.GetOutPatientsFeesByCode(code);
            }
            else
                return outPatientsFeesDAL.GetOutPatientsFeesByCode(code);
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="outPatientsFees"></param>
        /// <returns></returns>
        public int Insert(OutPatientsFees outPatientsFees)
        {

            if (Config.ConnectVer.Equals("多机版"))
            {
                return hc_OutPatientsFeesDAL.Insert(outPatientsFees);
            }
            else
                return outPatientsFeesDAL.Insert(outPatientsFees);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="outPatientsFees"></param>
        /// <returns></returns>
        public int Update(OutPatientsFees outPatientsFees)
        {

            if (Config.ConnectVer.Equals("多机版"))
            {
                return hc_OutPatientsFeesDAL.Update(outPatientsFees);
            }
            else
                return outPatientsFeesDAL.Update(outPatientsFees);
        }

        /// <summary>
        /// 按编码删除
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public int Delete(string code)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return hc_OutPatientsFeesDAL.Delete(code);
            }
            else
                return outPatientsFeesDAL.Delete(code);
        }

        /// <summary>
        /// 所有门诊
        /// </summary>
        /// <returns></returns>
        public DataTable GetOutPatientsFees()
        {

            if (Config.ConnectVer.Equals("多机版"))
            {
                return hc_OutPatientsFeesDAL.GetOutPatientsFees();
            }
            else
                return outPatientsFeesDAL.GetOutPatientsFees();
        }

          /// <summary>
        /// 门诊右击服务项目使用
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetOutPatientsFeesByChs(string chsCode)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return hc_OutPatientsFeesDAL.GetOutPatientsFeesByChs(chsCode);
            }
            else
                return outPatientsFeesDAL.GetOutPatientsFeesByChs(chsCode);
        }

        /// <summary>
        /// 获取代号最大值
        /// </summary>
        /// <returns></returns>
        public DataTable GetOutPatientsFeesMaxCode()
        {
            // GetNewCode reads the MaxNo column of the first row of this table.
            if (Config.ConnectVer.Equals("多机版"))
            {
                return hc_OutPatientsFeesDAL.GetOutPatientsFeesMaxCode();
            }
            else
                return outPatientsFeesDAL.GetOutPatientsFeesMaxCode();
        }


        /// <summary>
        /// 获取新的代号（最大值加一）
        /// </summary>
        /// <returns></returns>
        public string GetNewCode()
        {
            int id =0;
            DataTable tb = new DataTable();
            if (Config.ConnectVer.Equals("多机版"))
            {
                tb = hc_OutPatientsFeesDAL.GetOutPatientsFeesMaxCode();
            }
            else
            {
                tb = outPatientsFeesDAL.GetOutPatientsFeesMaxCode();
            }
            // With no rows, id stays 0 and the result is "001".
            if (tb.Rows.Count > 0)
            {
                // An empty or non-numeric MaxNo makes Convert.ToInt32 throw FormatException, which
                // reaches the caller.
                id = Convert.ToInt32(tb.Rows[0]["MaxNo"].ToString());
            }
            id++;
            // "000" pads to at least three digits: a MaxNo of 41 gives "042", and 999 gives
            // "1000".
            return id.ToString("000");
        }

        /// <summary>
        /// 获取登陆医生的信息
        /// </summary>
        /// <param name="isDoctor">是否需要判断医生</param>
        /// <returns>返回，键：医生名字；值：ID|科室编码|科室名称|DoctorBM|DoctorNationID</returns>
        public Dictionary<string, string> GetUserInfoSubjectType(bool isDoctor)
        {
            DataTable tbUserInfo = new DataTable();
            if (Config.ConnectVer.Equals("多机版"))
            {
                tbUserInfo = hc_OutPatientsFeesDAL.GetUserLogin();
            }
            else
            {
                tbUserInfo = outPatientsFeesDAL.GetUserLogin();
            }
            Dictionary<string, string> userInfoDic = new Dictionary<string, string>();
            foreach (DataRow dr in tbUserInfo.Rows)
            {
                // With isDoctor true, only rows whose UserType is "1" are kept; with false, every
                // row is kept.
                if (dr["UserType"].ToString() != "1" && isDoctor)
                {
                    continue;
                }
                int index = tbUserInfo.Rows.IndexOf(dr);
                // Every value has five "|"-separated fields whatever columns exist. Without
                // DoctorBM it ends in two empty fields: ID 7, code 01 and name N give "7|01|N||".
                string tempValue = dr["ID"].ToString() + "|" + dr["SubjectTypeCode"].ToString() + "|" + dr["SubjectTypeName"].ToString() + "||";
                
                if (tbUserInfo.Columns.Contains("DoctorBM"))
                {
                    // With DoctorBM but no DoctorNationID, the last field stays empty.
                    tempValue=dr["ID"].ToString()+"|"+dr["SubjectTypeCode"].ToString()+"|"+dr["SubjectTypeName"].ToString()+"|"+dr["DoctorBM"].ToString() + "|";
                    if (tbUserInfo.Columns.Contains("DoctorNationID"))
                    {
                        tempValue = dr["ID"].ToString() + "|" + dr["SubjectTypeCode"].ToString() + "|" + dr["SubjectTypeName"].ToString() + "|" + dr["DoctorBM"].ToString() + "|" + dr["DoctorNationID"].ToString();
                    }
                }

                // Dictionary.Add throws ArgumentException when two kept rows share the same Name.
                userInfoDic.Add(dr["Name"].ToString(), tempValue);

            }

            return userInfoDic;
        }

        /// <summary>
        /// 设置电子病历处方的医生信息。
        /// </summary>
        /// <param name="doctorName">医生姓名</param>
        /// <param name="subjectStudio">科室</param>
        /// <param name="patientID">病员ID</param>
        /// <returns></returns>
        public int SetDoctorPrescriptionInfo(string doctorName,string subjectStudio,string patientID)
        {
            // Goes to outPatientsFeesDAL whatever ConnectVer says.
            return outPatientsFeesDAL.SetDoctorPrescriptionInfo(doctorName, subjectStudio, patientID);
        }

        
        /// <summary>
        ///设置电子病历的主治医生。
        /// </summary>
        /// <param name="patientID">病员ID</param>
        /// <param name="rid">记录ID</param>
        /// <param name="doctorName">主治医生</param>
        /// <param name="subjectStudio">科室</param>
        /// <returns></returns>
        public int SetDoctorMedicalRecords(string patientID, string rid, string doctorName, string subjectStudio)
        {
            // Also goes to outPatientsFeesDAL regardless of ConnectVer.
            return outPatientsFeesDAL.SetDoctorMedicalRecords(patientID, rid, doctorName, subjectStudio);
        }

    }
}
