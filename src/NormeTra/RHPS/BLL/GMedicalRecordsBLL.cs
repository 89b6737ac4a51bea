/*
 * Serves medical records through CP_MedicalRecordsDAL. Most methods forward their calls; GetNewID
 * builds the next record id for a prefix, and the IsExist methods turn lookups into booleans.
 * GetNewID reads only the first row, so the DAL's row order decides which suffix gets incremented.
 */
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public  class GMedicalRecordsBLL
    {
        CP_MedicalRecordsDAL medicalRecordsDAL = new CP_MedicalRecordsDAL();

         public DataTable GetMedicalRecordsByPreID(string preID)
         {
             return medicalRecordsDAL.GettMedicalRecordsByPreID(preID);

         }
        //清空病历记录表
        public int Delete()
        {
            return medicalRecordsDAL.Delete();
        }
        public int Delete(string PID, string MID, int type)
        {
            return medicalRecordsDAL.Delete(PID, MID, type);
        }

        /// <summary>
        /// Takes the last three characters of the first returned MID as a number and adds one; with
        /// no rows, numbering starts at 1. Example: prefix "P20" with first MID "P20007" gives num
        /// 7, then 8, returning "P20008". A non-digit suffix makes int.Parse throw, and an MID
        /// shorter than three characters makes Substring throw.
        /// </summary>
        public string GetNewID(string preID)
        {
            int num = 0;
            DataTable dt = medicalRecordsDAL.GettMedicalRecordsByPreID(preID);
            if (dt.Rows.Count > 0)
            {
                string oid = dt.Rows[0]["MID"].ToString();

                num = int.Parse(oid.Substring(oid.Length - 3, 3));
            }
            num++;
            // The format "000" pads to three digits. Past 999 it prints four, for example "1000".
            return preID + num.ToString("000");
        }

        public bool IsExistMedicalRecords(string mid)
        {
            // mid is passed to the same by-prefix query that GetNewID uses, and any returned row
            // makes the result true.
            DataTable dt = medicalRecordsDAL.GettMedicalRecordsByPreID( mid);
            if (dt.Rows.Count > 0) { return true; };
            return false;
        }
        public bool IsExistMedicalRecords(string pid, string mid, int rType)
        {
            DataTable dt = medicalRecordsDAL.GetMedicalRecords(pid, mid, rType);
            if (dt.Rows.Count > 0) { return true; };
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
        public int Insert(MedicalRecords prescriptionInfo)
        {
            return medicalRecordsDAL.Insert(prescriptionInfo);
        }

        public DataTable GetMedicalRecords(string pid, string mid, int rType) //取记原始录
        {
            return medicalRecordsDAL.GetMedicalRecords(pid, mid, rType);
        }

        public DataTable GetMedicalRecords(string pid, string mid, string userName) //取记原始录
        {
            return medicalRecordsDAL.GetMedicalRecords(pid, mid, userName);
        }

      

        public DataTable GetMedicalRecordsShared(string pid, string loginName) //取记原始录
        {
            return medicalRecordsDAL.GetMedicalRecordsShared(pid, loginName);
        }

        public DataTable GetMedicalRecordsMID(string pID)
        {
            return medicalRecordsDAL.GetMedicalRecordsMID(pID);
        }
    }
}
