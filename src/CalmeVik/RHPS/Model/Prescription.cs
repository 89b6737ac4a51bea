/*
 * Holds print templates for prescriptions and rows mapping drugs to the doctor-station drug
 * dictionary, as plain holders with no logic. A MoublePrescription is built either empty or from a
 * name and two colors, and every other member is set through properties afterwards.
 */
namespace CalmeVik.RHPS.Model
{
    /// <summary>
    /// 模板处方
    /// </summary>
    public class MoublePrescription
    {
        private int intID = 0;
        private string strName = "";
        /// <summary>
        /// The printer name starts as a fixed label rather than empty, so a template never given a
        /// printer still carries that text.
        /// </summary>
        private string strPrinterName = "默认打印机";
        /// <summary>
        /// The colors are plain ints with no conversion done here, and both are 0 unless the
        /// three-argument constructor or a setter supplies them.
        /// </summary>
        private int intBackColor = 0;
        private int intFontColor = 0;
        /// <summary>
        /// 处方报表名称
        /// </summary>
        private string strReportName = "";

        /// <summary>
        /// 是否为医生站处方模板
        /// </summary>
        private bool isMdc = false;

        /// <summary>
        /// This constructor fills only the name and the colors. ID stays 0, IsMdc stays false, the
        /// report name stays empty and the printer keeps its default label.
        /// </summary>
        public MoublePrescription(string name, int backColor, int fontColor)
        {
            strName = name;
            intBackColor = backColor;
            intFontColor = fontColor;
        }
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return intID; }
            set { intID = value; }
        }

        /// <summary>
        /// 是否为医生站处方模板
        /// </summary>
        public bool IsMdc
        {
            get { return isMdc; }
            set { isMdc = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MoublePrescription() { }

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
        /// 背景色
        /// </summary>
        public int BackColor
        {
            get { return intBackColor; }
            set { intBackColor = value; }
        }
        /// <summary>
        /// 字体色
        /// </summary>
        public int FontColor
        {
            get { return intFontColor; }
            set { intFontColor = value; }
        }

        /// <summary>
        /// 报表名称
        /// </summary>
        public string ReportName
        {
            get { return strReportName; }
            set { strReportName = value; }
        }
    }

    /// <summary>
    /// 对照医生站药典
    /// </summary>
    public class DictionaryMdc
    {
        /// <summary>
        /// No defaults to 0 while every string field starts empty, so a new mapping has no null
        /// text. IsSysMdc starts false. DictionaryMdcView adds no members, so it holds exactly
        /// these fields and defaults.
        /// </summary>
        public int No;
        public string BarCode = "";//条码
        public string Name = "";//药品名称
        public string ChsCode = "";//药品编码
        public string UnitCode = ""; //单位
        public string LicenseTitle = "";//批准文号
        public string Standards = "";//规格
        public string ProductionFactoryCode = ""; //生产厂商 
        public bool IsSysMdc = false; //是否系统药典
        public string DrugFormCode = ""; //剂型 
        public string UseWay = ""; //用法    
        public string Mark = ""; //备注
    }

    /// <summary>
    /// 对照医生站药典视图
    /// </summary>
    public class DictionaryMdcView : DictionaryMdc
    {

    }
}
