/*
 * Holds one prescription record as public fields. It also maps the fee category both ways between
 * the name that is shown and the position number kept in the database, using one fixed name array
 * for both directions.
 */
using System;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 处方记录
    /// </summary>
    public class PrescriptionInfo
    {
        // 费别，库中存其序号
        private static readonly string[] FEES_TYPES = { "自费", "公费", "医保", "其他", "合医", "生育保险", "商业保险" };

        public string ID;
        public string PatientID;
        public string MID;
        public int RecordType;
        public string MedicalRecordID;
        public string SubjectType;
        public string FeesType;
        public string PrescriptionType;
        public string InjectionType;
        public string ClinicalDiagnosis;
        public string Remark;
        public DateTime PrescriptionDate;
        public string PrescribingDoctor;
        public string ReviewDoctor;
        public string Formal;
        public string AllocateDruggist;
        public string ReviewDruggist;
        public string DruggistSender;
        public int Recipes;
        public string EffectiveCode;
        public float Cost;
        public bool IsPrescribe = false;

        /// <summary>
        /// 费别序号转名称
        /// </summary>
        public static string GetFeesType(string index)
        {
            int i;
            // Input that is not an integer within the array's range comes back unchanged: "2"
            // gives the third name, while "9" or "" gives back "9" or "".
            return int.TryParse(index, out i) && i >= 0 && i < FEES_TYPES.Length ? FEES_TYPES[i] : index;
        }

        /// <summary>
        /// 费别名称转序号，未知的按自费
        /// </summary>
        public string GetFeesTypeIndex(string feesType)
        {
            // IndexOf gives -1 for an unknown or null name, and Math.Max turns that into 0, the
            // first entry, so the result is always "0" to "6".
            return Math.Max(Array.IndexOf(FEES_TYPES, feesType), 0).ToString();
        }
    }

    public class PrescriptionInfoG : PrescriptionInfo
    {
    }
}
