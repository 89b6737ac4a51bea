/*
 * Writes a DataTable as an XML Spreadsheet 2003 workbook with a single worksheet. The sheet holds
 * an optional title row, then a header row of column names, then one row per data row, with every
 * cell typed as String.
 */
using System.Data;
using System.IO;
using System.Security;
using System.Text;

namespace NormeTra.RHPS.Common
{
    /// <summary>
    /// 把数据表保存为 Excel 可打开的 XML 表格文件
    /// </summary>
    public class ExportToExcel
    {
        public void SaveExcel(DataTable table, string title, string fileName, string sheetName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\"?>\r\n<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\r\n");
            // The sheet name and every cell's text go through SecurityElement.Escape, so <, >, &
            // and quotes are written as XML entities.
            sb.Append("<Worksheet ss:Name=\"" + SecurityElement.Escape(sheetName) + "\"><Table>\r\n");
            if (!string.IsNullOrEmpty(title))
                AppendRow(sb, new object[] { title });
            object[] header = new object[table.Columns.Count];
            for (int i = 0; i < header.Length; i++)
                header[i] = table.Columns[i].ColumnName;
            AppendRow(sb, header);
            foreach (DataRow row in table.Rows)
                AppendRow(sb, row.ItemArray);
            sb.Append("</Table></Worksheet></Workbook>\r\n");
            // Overwrites any existing file; Encoding.UTF8 puts a byte-order mark at its start.
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        private static void AppendRow(StringBuilder sb, object[] cells)
        {
            sb.Append("<Row>");
            foreach (object cell in cells)
                sb.Append("<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(cell.ToString()) + "</Data></Cell>");
            sb.Append("</Row>\r\n");
        }
    }
}
