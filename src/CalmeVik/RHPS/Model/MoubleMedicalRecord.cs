/*
 * Holds a medical-record print template and defines the states a patient passes through. The
 * template has no constructor or initializers, so ID is 0 and every string is null until set,
 * unlike MoublePrescription, whose strings start non-null. PatientState values rise with each
 * listed step but leave gaps. Leading zeros, as in 07, are plain decimal in C#, so Diagnosis is 7.
 * Casting an unlisted number such as 2 gives a value with no name.
 */
using System;

namespace CalmeVik.RHPS.Model
{
    /// <summary>
    /// 模板病历
    /// </summary>
    public class MoubleMedicalRecord
    {
        private int intID;
        private string strName;
        private string strPrinterName;
        private string strReportName;
        /// <summary>
        /// 模板类型
        /// </summary>
        private string strType;
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return intID; }
            set { intID = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrinterName
        {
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
        /// 模板类型 (
        /// HIS：信息系统
        /// MDC: 医生站
        /// PIS：排队收费
        /// ASF：授权服务器;
        /// )
        /// </summary>
        public string Type
        {
            // Type is free text, and nothing here limits it to the listed codes, so a misspelled
            // or lower-case code is stored as given.
            get { return strType; }
            set { strType = value; }
        }
    }

    /// <summary>
    /// 病人状态
    /// </summary>
    public enum PatientState : int
    {
        /// <summary>
        /// 已预约
        /// </summary>
        Order = 00,
        /// <summary>
        /// 已挂号
        /// </summary>
        Register = 01,
        /// <summary>
        /// 已接诊
        /// </summary>
        Examine = 03,
        /// <summary>
        /// 已就诊
        /// </summary>
        Diagnosis = 07,
        /// <summary>
        /// 已开方
        /// </summary>
        Prescribe = 11,
        /// <summary>
        /// 已收费
        /// </summary>
        Payed = 13,
        /// <summary>
        /// 已取药
        /// </summary>
        Take = 16
    }
}
