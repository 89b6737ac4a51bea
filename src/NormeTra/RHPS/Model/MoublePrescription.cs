/*
 * Holds a print template for prescriptions as a plain holder with no logic. It is built either
 * empty or from a name and two colors, and every other member is set through properties afterwards.
 */
namespace NormeTra.RHPS.Model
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
        /// 处方类型 0中医 1中药 2成药
        /// </summary>
        private int isMdc = 0;

        /// <summary>
        /// This constructor fills only the name and the colors. ID stays 0, IsMdc stays 0, the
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
        /// 处方类型 0中医 1中药 2成药
        /// </summary>
        public int IsMdc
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
}
