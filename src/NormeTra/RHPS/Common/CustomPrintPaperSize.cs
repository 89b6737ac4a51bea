/*
 * Builds the printer choices for selection: entry 0 is always the fixed label "默认打印机", followed by
 * each name in PrinterSettings.InstalledPrinters, in the order given.
 */
using System.Collections.Generic;
using System.Drawing.Printing;

namespace NormeTra.RHPS.Common
{
    /// <summary>
    /// 打印机
    /// </summary>
    public class CustomPrintPaperSize
    {
        /// <summary>
        /// 打印机列表：默认打印机，然后本机安装的打印机
        /// </summary>
        public static List<string> GetPrinterList()
        {
            List<string> printers = new List<string>();
            printers.Add("默认打印机");
            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                printers.Add(name);
            }
            return printers;
        }
    }
}
