/*
 * Defines two records: a print template that pairs a name with a printer and a report name, and a
 * medical-record text template whose fields mirror the sections of a record. Both are plain data
 * holders with no methods. The print template's fields start null or 0, while every string in the
 * text template starts empty.
 */
using System;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 病历打印模板
    /// </summary>
    public class MoubleMedicalRecord
    {
        #region 变量
        // 编号
        private int intID;
        // 名字
        private string strName;
        // 打印机名
        private string strPrinterName;
        // 报表名
        private string strReportName;
        // 类型
        private string strType;
        #endregion

        #region 属性
        /// <summary>
        /// 编号
        /// </summary>
        public int ID
        {
            get { return intID; }
            set { intID = value; }
        }

        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        /// <summary>
        /// 打印机名
        /// </summary>
        public string PrinterName
        {
            // PrinterName and ReportName are stored as given, and nothing here checks that the
            // printer or report exists.
            get { return strPrinterName; }
            set { strPrinterName = value; }
        }

        /// <summary>
        /// 报表名
        /// </summary>
        public string ReportName
        {
            get { return strReportName; }
            set { strReportName = value; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type
        {
            get { return strType; }
            set { strType = value; }
        }
        #endregion

        #region 构造函数

        public MoubleMedicalRecord()
        {
        }
        #endregion
    }

    /// <summary>
    ///  病历模板
    /// </summary>
    public class MedicalMoubleRecords
    {
        public int ID = 0;
        /// <summary>
        /// ParentID starts at 0 like ID, and nothing here checks that it names another template.
        /// </summary>
        public int ParentID = 0;
        /// <summary>
        /// CreateDate is taken when the object is constructed, so it holds the construction time
        /// unless a caller overwrites it with a stored value.
        /// </summary>
        public DateTime CreateDate = DateTime.Now;
        public string Name = "";
        public string Subject = "";
        public string ChiefComplaint = "";
        public string PresentIllnessHistory = "";
        public string PastHistory = "";
        public string PersonalHistory = "";
        public string FamillyHistory = "";
        public string MenorrheaChildbearingHistory = "";
        public string PhysicalExamination = "";
        public string LaboratoryFindings = "";
        public string TherapeuticObservations = "";
        public string ClinicalDiagnosis = "";
        public string Explain = "";
        public int UserID = 0;

        public MedicalMoubleRecords()
        { }
    }
}
