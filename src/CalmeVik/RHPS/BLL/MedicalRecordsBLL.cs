/*
 * Provides medical-record operations over one MedicalRecordsDAL, with no Config.ConnectVer switch.
 * Most methods pass reads and writes through unchanged. The class does two pieces of work itself.
 * GetNewID derives the next record number from the first row of a prefix lookup. ToClinicLogList
 * turns any DataTable that has the expected columns into ClinicLog objects, reading it column by
 * column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CalmeVik.RHPS.DAL;
using CalmeVik.RHPS.Model;


namespace CalmeVik.RHPS.BLL
{
    /// <summary>
    /// 病历表
    /// </summary>
    public class MedicalRecordsBLL
    {
        /// <summary>
        /// Shared by all methods; each MedicalRecordsBLL has its own instance.
        /// </summary>
        MedicalRecordsDAL medicalRecordsDAL = new MedicalRecordsDAL();

        /// <summary>
        /// 得到病历信息
        /// </summary>
        /// <param name="preID"></param>
        /// <returns></returns>
        public DataTable GetMedicalRecordsByPreID(string preID)
        {
            return medicalRecordsDAL.GettMedicalRecordsByPreID(preID);
        }

        /// <summary>
        /// 得到病历本数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetClinicLog(string where)
        {
            // The where text is handed to the DAL as given.
            return medicalRecordsDAL.GetClinicLog(where);
        }

        /// <summary>
        /// 表转换为病历本数据
        /// </summary>
        /// <param name="tblClinicLog"></param>
        /// <returns></returns>
        public List<ClinicLog> ToClinicLogList(DataTable tblClinicLog)
        {
            // An empty table yields an empty list rather than null.
            List<ClinicLog> list = new List<ClinicLog>();
            // Every column read below must exist in the table, or the DataRow indexer throws
            // ArgumentException. The RecordTypeName and SexName columns feed the RecordType and
            // Sex properties.
            foreach (DataRow row in tblClinicLog.Rows)
            {
                ClinicLog clinicLog = new ClinicLog();
                clinicLog.Address = row["Address"].ToString();
                // Age is converted through its text with float.Parse, which follows the current
                // culture. A DBNull or empty value becomes "" and makes the parse throw
                // FormatException, so every row needs a numeric Age; the same holds for Weight
                // below.
                clinicLog.Age = float.Parse(row["Age"].ToString());
                clinicLog.AgeUnit = row["AgeUnit"].ToString();
                clinicLog.ChiefComplaint = row["ChiefComplaint"].ToString();
                clinicLog.ClinicalDiagnosis = row["ClinicalDiagnosis"].ToString();
                clinicLog.Doctor = row["Doctor"].ToString();
                clinicLog.Explain = row["Explain"].ToString();
                clinicLog.FamillyHistory = row["FamillyHistory"].ToString();
                clinicLog.HealthyID = row["HealthyID"].ToString();
                clinicLog.LaboratoryFindings = row["LaboratoryFindings"].ToString();
                // LoginDate is required: an empty or DBNull value makes DateTime.Parse throw,
                // unlike VisitDate below.
                clinicLog.LoginDate = DateTime.Parse(row["LoginDate"].ToString());
                clinicLog.MenorrheaChildbearingHistory = row["MenorrheaChildbearingHistory"].ToString();
                clinicLog.MID = row["MID"].ToString();
                clinicLog.Name = row["Name"].ToString();
                clinicLog.Nation = row["Nation"].ToString();
                clinicLog.PastHistory = row["PastHistory"].ToString();
                clinicLog.PersonalHistory = row["PersonalHistory"].ToString();
                clinicLog.PersonID = row["PersonID"].ToString();
                clinicLog.PhysicalExamination = row["PhysicalExamination"].ToString();
                clinicLog.PID = row["PID"].ToString();
                clinicLog.PresentIllnessHistory = row["PresentIllnessHistory"].ToString();
                clinicLog.RecordType = row["RecordTypeName"].ToString();
                clinicLog.Sex = row["SexName"].ToString();
                clinicLog.Subject = row["Subject"].ToString();
                clinicLog.TherapeuticObservations = row["TherapeuticObservations"].ToString();
                // VisitDate is optional. DBNull turns into an empty string, and in that case the
                // assignment is skipped, so VisitDate keeps the value a new ClinicLog starts with.
                if(!row["VisitDate"].ToString().Equals(""))
                    clinicLog.VisitDate = DateTime.Parse(row["VisitDate"].ToString());
                clinicLog.Weight = float.Parse(row["Weight"].ToString());
                list.Add(clinicLog);
            }
            return list;
        }

        /// <summary>
        /// 删除标注记录和补充信息
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return medicalRecordsDAL.Delete();
        }

        public int Delete(string PID, string MID, int type)
        {
            return medicalRecordsDAL.Delete(PID, MID, type);
        }

        /// <summary>
        /// 得到就诊号码
        /// </summary>
        /// <param name="preID">患者ID前面</param>
        /// <returns></returns>
        public string GetNewID(string preID)
        {
            int code = 0;
            // The first returned row is taken as holding the latest MID for this prefix, so the
            // result depends on the order the DAL returns.
            DataTable tbl = medicalRecordsDAL.GettMedicalRecordsByPreID(preID);
            if (tbl.Rows.Count > 0)
            {
                string id = tbl.Rows[0]["MID"].ToString();
                // For preID "C03" and a first MID of "C03041", the last three characters give 41
                // and the method returns "C03042"; with no rows it returns "C03001". An MID
                // shorter than three characters makes Substring throw.
                code = int.Parse(id.Substring(id.Length - 3, 3));
            }
            code = code + 1;

            // Format "000" pads but does not cap, so after 999 the suffix becomes four digits.
            return preID + code.ToString("000");
        }
        /// <summary>
        /// 检测病历单号是否存在
        /// </summary>
        /// <param name="mid">病历单号</param>
        /// <returns></returns>
        public bool IsExistMedicalRecords(string pid, string mid, int rType)
        {
            // True as soon as the pid, mid and rType lookup returns any row; an empty table gives
            // false.
            DataTable tbl = medicalRecordsDAL.GetMedicalRecords(pid, mid, rType);
            if (tbl.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        public int Update(string pID, string mID, int type, string memo)
        {
            return medicalRecordsDAL.Update(pID, mID, type, memo);
        }
        public int Update(MedicalRecords prescriptionInfo)
        {
            return medicalRecordsDAL.Update(prescriptionInfo);
        }

        //新增
        public int Insert(MedicalRecords prescriptionInfo)
        {
            return medicalRecordsDAL.Insert(prescriptionInfo);
        }

        public DataTable GetMedicalRecords(string pid, string mid, string rType)
        {
            // rType arrives as text and is parsed before the call, so a non-integer string throws
            // FormatException here.
            return medicalRecordsDAL.GetMedicalRecords(pid, mid, int.Parse(rType));
        }

        public DataTable GetMedicalRecords(string pid, string mid)
        {
            return medicalRecordsDAL.GetMedicalRecords(pid, mid);
        }

        public DataTable GetMedicalRecords(string pid)
        {
            return medicalRecordsDAL.GetMedicalRecords(pid);
        }
        /// <summary>
        /// 获取病历最新编号,不考虑标识或者病历类别
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMedicalRecordsMID(string pID)
        {
            return medicalRecordsDAL.GetMedicalRecordsMID(pID);
        }
    }
}
