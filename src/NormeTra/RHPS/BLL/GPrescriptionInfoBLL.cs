/*
 * Serves prescription records through two data access objects, both created with each instance. It
 * picks CP_PrescriptionInfoDAL when Config.ConnectVer equals the multi-machine marker "多机版" and
 * PS_PrescriptionInfoDAL for any other value, and checks again on every call. The free-form
 * history query, the paged query, the filtered query and the by-patient query always go to the CP
 * store, whatever the edition. GetNewID builds the next sequential prescription ID from whichever
 * DAL the edition selects.
 */
using System;
using System.Data;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Common;
using NormeTra.BRIMETEC.Model;

namespace NormeTra.RHPS.BLL
{
    public class GPrescriptionInfoBLL
    {
        private PS_PrescriptionInfoDAL ps_PrescriptionInfoDAL = new PS_PrescriptionInfoDAL();
        private CP_PrescriptionInfoDAL cp_PrescriptionInfoDAL = new CP_PrescriptionInfoDAL();

        /// <summary>
        /// Always uses the CP DAL, even in the stand-alone edition, and hands the sql text over as
        /// given.
        /// </summary>
        public DataTable GetPrescriptionInfoHistory(string sql)
        {
            return cp_PrescriptionInfoDAL.GetPrescriptionInfoHistory(sql);
        }
        public DataTable GetPrescriptionInfoPage(string whereCount, string wherePage)
        {
            return cp_PrescriptionInfoDAL.GetPrescriptionInfoPage(whereCount, wherePage);
        }
        public DataTable GetPrescriptionInfo(string pid, string mid, int type, string mdcType)
        {
            return cp_PrescriptionInfoDAL.GetPrescriptionInfo(pid, mid, type, mdcType);
        }

        public DataTable GetPrescriptionInfoByPatientID(string pid)
        {
            return cp_PrescriptionInfoDAL.GetPrescriptionInfoByPatientID(pid);
        }

        public int Delete()
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionInfoDAL.Delete();
            }
            else
                return ps_PrescriptionInfoDAL.Delete();

        }
        public DataTable GetPrescriptionInfoHistory(string name, string start, string end)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionInfoDAL.GetPrescriptionInfoHistory(name, start, end);
            }
            else
                return ps_PrescriptionInfoDAL.GetPrescriptionInfoHistory(name, start, end);
        }
        public DataTable GetPrescriptionInfoToday(DateTime dat)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionInfoDAL.GetPrescriptionInfoToday(dat);
            }
            else
                return ps_PrescriptionInfoDAL.GetPrescriptionInfoToday(dat);

        }
        /// <summary>
        /// Takes the first row the selected DAL returns for preID, reads the last three characters
        /// of its ID as a counter and adds one; with no rows the counter starts at 1. Example:
        /// preID "P07" with a first row ID of "P07012" gives 12, so the result is "P07013"; no rows
        /// give "P07001". A counter of 999 becomes 1000 and a four-digit suffix. An ID shorter than
        /// three characters, or one with a non-digit tail, makes Substring or int.Parse throw.
        /// </summary>
        public string GetNewID(string preID)
        {
            int i = 0;
            DataTable dt = new DataTable();
            if (Config.ConnectVer.Equals("多机版"))
            {
                dt = cp_PrescriptionInfoDAL.GetPrescriptionInfoByPreID(preID);
            }
            else
            {
                dt = ps_PrescriptionInfoDAL.GetPrescriptionInfoByPreID(preID);
            }
            if (dt.Rows.Count > 0)
            {
                string id = dt.Rows[0]["ID"].ToString();
                i = int.Parse(id.Substring(id.Length - 3, 3));
            }

            i++;
            return preID + i.ToString("000");
        }

        public DataTable GetPrescriptionInfoByID(string id)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionInfoDAL.GetPrescriptionInfoByID(id);
            }
            else
                return ps_PrescriptionInfoDAL.GetPrescriptionInfoByID(id);
        }
        public DataTable GetPrescriptionInfoByDate(DateTime date)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionInfoDAL.GetPrescriptionInfoByDate(date);
            }
            else
                return ps_PrescriptionInfoDAL.GetPrescriptionInfoByDate(date);
        }
        public int Delete(string id)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionInfoDAL.Delete(id);
            }
            else
                return ps_PrescriptionInfoDAL.Delete(id);
        }
        /// <summary>
        /// Both editions receive the same PrescriptionInfoG object, and the DAL's integer result is
        /// returned unchanged.
        /// </summary>
        public int Update(PrescriptionInfoG prescriptionInfo)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionInfoDAL.Update(prescriptionInfo);
            }
            else
                return ps_PrescriptionInfoDAL.Update(prescriptionInfo);
        }
        public int Insert(PrescriptionInfoG prescriptionInfo)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionInfoDAL.Insert(prescriptionInfo);
            }
            else
                return ps_PrescriptionInfoDAL.Insert(prescriptionInfo);
        }
    }
}
