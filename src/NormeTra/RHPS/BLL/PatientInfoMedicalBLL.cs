/*
 * Passes patient-information operations to PatientInfoMedicalDAL and adds one existence check. It
 * offers three Delete overloads (no argument, a date, or an id), each forwarded as is.
 */
using System;
using System.Data;

using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
namespace NormeTra.RHPS.BLL
{
    public class PatientInfoMedicalBLL
    {
        private PatientInfoMedicalDAL patientInfoMedicalDAL = new PatientInfoMedicalDAL();

        public DataTable GetPatientInfoByID(string id)
        {
            return patientInfoMedicalDAL.GetPatientInfoByID(id);
        }
        /// <summary>
        /// Runs the by-id lookup and returns true on any row, false on none.
        /// </summary>
        public bool IsExistPatientInfo(string id)
        {
            DataTable dt = patientInfoMedicalDAL.GetPatientInfoByID(id);
            if (dt.Rows.Count > 0) { return true; };
            return false;
        }
        //清空病历记录表
        public int Delete()
        {
            return patientInfoMedicalDAL.Delete();
        }
        /// <summary>
        /// The date is passed unchanged; the DAL settles which rows it matches.
        /// </summary>
        public int Delete(DateTime date)
        {
            return patientInfoMedicalDAL.Delete(date);
        }
        /// <summary>
        /// Returns the DAL's table for the date with no further filtering.
        /// </summary>
        public DataTable GetPatientInfoByDate(DateTime date)
        {
            return patientInfoMedicalDAL.GetPatientInfoByDate(date);
        }
        public int Delete(string id)
        {
            return patientInfoMedicalDAL.Delete(id);
        }
        public int Update(PatientInfoMedical patientInfo)
        {
            return patientInfoMedicalDAL.Update(patientInfo);
        }
        public int Insert(PatientInfoMedical patientInfo)
        {
            return patientInfoMedicalDAL.Insert(patientInfo);
        }



    }
}
