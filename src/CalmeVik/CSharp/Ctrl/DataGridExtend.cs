/*
 * Extends a grid view with alternating-row styling and with exports of the grid, or of a
 * DataTable, to .xls or to GB2312-encoded CSV files, plus reading a workbook back into code. The
 * .xls export takes one of two routes: driving Excel through COM automation cell by cell, or
 * creating a sheet with SQL over an OLE DB provider chosen by a cached processor check. The COM
 * fields (application, workbook, worksheet, range) and the headInfo dictionary are shared by the
 * export and read paths, so Excel_Open must come before the cell, row and column lookups, and
 * Excel_Close ends each session. Progress goes out through the ExcelCompelete event as a
 * percentage, and every export path raises 100 when it finishes or fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;


using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// The toolbox icon is loaded from a path relative to the project, so it only shows when that
    /// icon file exists at that location.
    /// </summary>
    [ToolboxBitmap("../../NumEditBox/Grid.ico")]
    public class DataGridExtend : DataGridView
    {


        /// <summary>
        /// Field initializers run before the constructor body, so Info already holds its colour
        /// when it is copied into the alternating-row style here.
        /// </summary>
        public DataGridExtend()
        {
            InitializeComponent();

            this.BackgroundColor = Color.White;
            this.AlternatingRowsDefaultCellStyle.BackColor = Info;
            this.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;
        }

        /// <summary>
        /// Adding the control to the designer's container means the container disposes this grid
        /// along with the container's other components.
        /// </summary>
        public DataGridExtend(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            this.BackgroundColor = Color.White;
            this.AlternatingRowsDefaultCellStyle.BackColor = Info;
            this.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;

        }


        /// <summary>
        /// The alternating-row back colour is read only in the constructors, so assigning a new
        /// value later does not restyle rows that are already shown.
        /// </summary>
        public Color Info = Color.FromArgb(255, 255, 225);

        /// <summary>
        /// Caches the processor check as text for the whole process: an empty string means it has
        /// not run yet, and "true" or "false" is the stored result.
        /// </summary>
        private static string is64System = string.Empty;

        #region 导出到CSV/BINDEXCEL


        /// <summary>
        /// Handlers receive a percentage from 0 to 100. Every export raises 100 once at the end,
        /// whether it succeeded or failed.
        /// </summary>
        public event ToExcelHandler ExcelCompelete;
        public delegate void ToExcelHandler(int present);
        /// <summary>
        /// This value is static, so it is shared by every grid instance. It holds the last reported
        /// percentage, and a value is raised only when it is higher than this one.
        /// </summary>
        private static int CurrentProssec = 0;

        /// <summary>
        /// Queries WMI for the AddressWidth of each Win32_Processor. When several processors are
        /// returned, the last one wins. "32" gives false, and any other value gives true, including
        /// the empty string left when no processor is returned. Any exception gives false. The
        /// result is cached, and it chooses between the ACE 12.0 and Jet 4.0 OLE DB providers.
        /// </summary>
        private static bool Is64System()
        {
            try
            {
                if (is64System != string.Empty)
                {
                    return bool.Parse(is64System);
                }
                string addressWidth = string.Empty;
                System.Management.ConnectionOptions conn = new System.Management.ConnectionOptions();
                System.Management.ManagementScope scope = new System.Management.ManagementScope("\\\\localhost", conn);
                System.Management.ObjectQuery query = new System.Management.ObjectQuery("select AddressWidth from Win32_Processor");
                System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(scope, query);
                System.Management.ManagementObjectCollection queryCollection = searcher.Get();
                foreach (System.Management.ManagementObject m in queryCollection)
                {
                    addressWidth = m["AddressWidth"].ToString();
                }
                if (addressWidth.Equals("32"))
                {
                    is64System = "false";
                    return false;
                }
                else
                {
                    is64System = "true";
                    return true;
                }

            }
            catch (Exception)
            {
                is64System = "false";
                return false;
            }
        }
        /// <summary>
        /// 获取除去隐藏和序号列的可见列的集合
        /// </summary>
        /// <returns></returns>
        private List<DataGridViewColumn> GetVissibleSortColumn()
        {
            List<DataGridViewColumn> cCollection = new List<DataGridViewColumn>();
            // Hidden columns and image columns are left out because neither has text to export.
            foreach (DataGridViewColumn col in this.Columns)
            {
                if (!col.Visible)
                    continue;
                if (col.GetType().Name == "DataGridViewImageColumn")
                {
                    continue;
                }
                cCollection.Add(col);
            }
            // Sorting by DisplayIndex makes the CSV and OLE DB exports follow the on-screen column
            // order rather than the order of the Columns collection. For example, A at display
            // index 2 and B at display index 0 come out as B, A.
            cCollection.Sort(delegate(DataGridViewColumn smal, DataGridViewColumn big)
            {
                return smal.DisplayIndex - big.DisplayIndex;
            });
            return cCollection;
        }

        /// <summary>
        ///  导出到Excel
        /// </summary>
        /// <param name="fileName">默认文件名</param>
        /// <param name="activeFrm">当前窗体</param>
        public void ToExcel(string fileName, Form activeFrm)
        {
            // Passes fileName as both the file name and the sheet name, but SaveExcel replaces the
            // sheet name with "Sheet1". The catch here handles failures from the OLE DB route that
            // are outside SaveExcel's own narrow file-delete catch.
            try
            {
                SaveExcel(fileName, fileName, activeFrm);
                return;
            }
            catch (Exception e)
            {
                activeFrm.Cursor = Cursors.Default;
                if (ExcelCompelete != null)
                    ExcelCompelete(100);
                MessageBox.Show("导出到Excel失败！" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        /// <summary>
        /// These COM objects are set by the COM export methods and by Excel_Open. Each helper
        /// overwrites workSheet_range with the range it is working on.
        /// </summary>
        Excel.Application app = null;
        Excel.Workbook workbook = null;
        Excel.Worksheet worksheet = null;
        Excel.Range workSheet_range = null;

        /// <summary>
        /// Writes a caption into one cell and merges the range from cell1 to cell2. It then applies
        /// a background named by b, which must match one of five case-sensitive names; any other
        /// value leaves the background unchanged. Finally it sets black borders, bold, the column
        /// width and the font colour.
        /// </summary>
        private void createHeaders(int row, int col, string htext,
           string cell1, string cell2, int mergeColumns, string b,
           bool font, int size, string fcolor)
        {
            worksheet.Cells[row, col] = htext;
            workSheet_range = worksheet.get_Range(cell1, cell2);
            workSheet_range.Merge(mergeColumns);
            switch (b)
            {
                case "YELLOW":
                    workSheet_range.Interior.Color = Color.Yellow.ToArgb();
                    break;
                case "GRAY":
                    workSheet_range.Interior.Color = Color.Gray.ToArgb();
                    break;
                case "GAINSBORO":
                    workSheet_range.Interior.Color = Color.Gainsboro.ToArgb();
                    break;
                case "Turquoise":
                    workSheet_range.Interior.Color = Color.Turquoise.ToArgb();
                    break;
                case "PeachPuff":
                    workSheet_range.Interior.Color = Color.PeachPuff.ToArgb();
                    break;
            }
            workSheet_range.Borders.Color = Color.Black.ToArgb();
            workSheet_range.Font.Bold = font;
            //设置为每列宽度
            workSheet_range.ColumnWidth = size;

            //fcolor为空时字体为白色，否则为黑色
            if (fcolor.Equals(""))
            {
                workSheet_range.Font.Color = Color.White.ToArgb();
            }
            else
            {
                workSheet_range.Font.Color = Color.Black.ToArgb();
            }
        }

        /// <summary>
        /// The value is always written as a string, so how it displays depends on the NumberFormat
        /// that SetColFormat put on the column earlier.
        /// </summary>
        private void addData(int row, int col, string data)
        {
            worksheet.Cells[row, col] = data;
        }
        private void SetColFormat(int begRowIndex, int endRowIndex, int colIndex, string format)
        {

            // Rows and columns are 1-based. With 10 data rows, the caller passes 2 and 11, which
            // covers every data row below the header.
            workSheet_range = worksheet.get_Range(worksheet.Cells[begRowIndex, colIndex], worksheet.Cells[endRowIndex, colIndex]);
            workSheet_range.NumberFormat = format;
        }

        /// <summary>
        /// 添加excel 第一行各个列的标题
        /// </summary>
        /// <param name="row">列所在行</param>
        /// <param name="col">列所在列</param>
        /// <param name="data">标题名称</param>
        /// <param name="colState">是否隐藏该列</param>
        private void addColumn(int row, int col, string data, bool colState)
        {
            worksheet.Cells[row, col] = data;
            workSheet_range = worksheet.get_Range(worksheet.Cells[row, col], worksheet.Cells[row, col]);
            // The header cell is always written, but colState true hides the whole sheet column,
            // so hidden grid columns still keep their position in the sheet.
            workSheet_range.EntireColumn.Hidden = colState;
            workSheet_range.Borders.Color = Color.Black.ToArgb();
            workSheet_range.Interior.Color = ColumnHeadersDefaultCellStyle.BackColor.ToArgb();
        }

        /// <summary>
        /// COM route: shows the save dialog, and if CSV is chosen it hands off to ToCSV. Otherwise
        /// it starts Excel, writes and formats the headers, fills the cells row by row and saves to
        /// the chosen path. The sheet is named after the fileName argument, not after the path the
        /// user picked.
        /// </summary>
        public void ToExcel(string fileName, Form activeFrm, bool isOld)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.FileName = fileName;
                saveFileDialog.Filter = "Excel文件 (*.xls)|*.xls|CSV 逗号分隔(*.csv)|*.csv";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.Title = "导出到Excel";
                saveFileDialog.RestoreDirectory = true;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (saveFileDialog.FilterIndex == 2)
                    {
                        this.ToCSV(this, saveFileDialog.FileName, activeFrm);
                        return;
                    }

                    activeFrm.Cursor = Cursors.WaitCursor;
                    // Resets the shared progress value so a lower percentage left over from an
                    // earlier export does not suppress this run's updates.
                    CurrentProssec = 0;
                    app = new Excel.Application();
                    workbook = app.Workbooks.Add(1);
                    this.worksheet = (Excel.Worksheet)workbook.Sheets[1];
                    worksheet.Name = fileName;
                    string s = saveFileDialog.FileName;
                    headInfo.Clear();
                    // Max is used both for the range that gets formatted (rows 2 to Max+1) and as
                    // the divisor for progress.
                    int Max = Rows.Count;
                    foreach (DataGridViewColumn col in this.Columns)
                    {
                        string HeaderText = col.HeaderText;
                        bool State = col.Visible;
                        if (col.GetType().Name == "DataGridViewImageColumn")
                        {
                            State = false;
                        }
                        // The sheet column is DisplayIndex+1, so the sheet follows the on-screen
                        // order. Invisible and image columns get a hidden sheet column.
                        this.addColumn(1, col.DisplayIndex + 1, HeaderText, !State);
                        if (State)
                        {
                            // The number format depends on the column class. NumEdit columns get
                            // "#,##0" followed by "." and one zero per decimal place, so
                            // DecimalLength 2 gives "#,##0.00", and 6 goes through the loop to
                            // give six zeros. Calendar columns get a date format. All other
                            // columns get "@", which stores text as it is.
                            string sFormat = "0";
                            switch (col.GetType().Name)
                            {
                                case "NumEditDataGridViewColumn":
                                    string nonDcl = "#,##0";
                                    string decl = "";
                                    NumEditDataGridViewColumn ncol = col as NumEditDataGridViewColumn;
                                    if (ncol.DecimalLength > 0)
                                    {
                                        decl = ".";
                                        switch (ncol.DecimalLength)
                                        {
                                            case 1:
                                                decl += "0";
                                                break;
                                            case 2:
                                                decl += "00";
                                                break;
                                            case 3:
                                                decl += "000";
                                                break;
                                            case 4:
                                                decl += "0000";
                                                break;
                                            default:
                                                for (int i = 0; i < ncol.DecimalLength; i++)
                                                    decl += "0";
                                                break;
                                        }

                                    }
                                    sFormat = nonDcl + decl;
                                    break;
                                case "CalendarColumn":
                                    sFormat = "yyyy-mm-dd";
                                    break;
                                default:
                                    sFormat = "@";

                                    break;
                            }
                            this.SetColFormat(2, Max + 1, col.DisplayIndex + 1, sFormat);
                            // The key is the display index as text, and the value 1 marks the
                            // column as exported. Display indices are unique within a grid, so Add
                            // does not meet duplicates here.
                            headInfo.Add(col.DisplayIndex.ToString(), 1);
                        }
                    }
                    foreach (DataGridViewRow row in this.Rows)
                    {
                        activeFrm.Cursor = Cursors.WaitCursor;
                        // Pumps pending window messages once per row so the form and any progress
                        // handler can repaint during a long export.
                        Application.DoEvents();
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            int colindex = cell.OwningColumn.DisplayIndex;
                            int outindex = -1;
                            // TryGetValue sets outindex to 0 when the key is missing, so the < 1
                            // test skips every column that was not recorded as exported.
                            headInfo.TryGetValue(colindex.ToString(), out outindex);
                            if (outindex < 1 || !cell.Visible)
                                continue;
                            // A null value leaves the sheet cell empty.
                            if (cell.Value != null)
                            {
                                // Row 1 holds the headers and sheet rows are 1-based, so grid row
                                // 0 goes to sheet row 2.
                                this.addData(cell.RowIndex + 2, colindex + 1, cell.Value.ToString());
                            }
                        }
                        if (ExcelCompelete != null)
                        {
                            // For example, with Max 200 the rows at index 0 and 1 give 0, and the
                            // row at index 2 gives 1. A value is raised only when it rises. With
                            // zero rows this loop never runs, so the division never happens.
                            int rowindex = row.Index * 100 / Max;
                            if (rowindex > CurrentProssec)
                            {
                                ExcelCompelete(rowindex);
                            }
                            CurrentProssec = rowindex;
                        }
                    }
                    if (ExcelCompelete != null)
                        ExcelCompelete(100);

                    // Saves to the path chosen in the dialog. Excel_Close then quits Excel and
                    // ends its process.
                    app.ActiveWorkbook.SaveAs(s, 1, null, null, null, null, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null, null);
                    Excel_Close();
                    activeFrm.Cursor = Cursors.Default;
                    MessageBox.Show("导出到Excel成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception e)
            {
                activeFrm.Cursor = Cursors.Default;
                if (ExcelCompelete != null)
                    ExcelCompelete(100);
                // Closing on failure as well keeps the Excel process from staying alive after an
                // error.
                Excel_Close();
                MessageBox.Show("导出到Excel失败！" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Shows the same dialog as the exports but only returns the chosen path. The caller has to
        /// work out .xls or .csv from the path's extension, because the filter index is not
        /// returned.
        /// </summary>
        public bool IsSaveFile(out string filePathName, string fileName)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = fileName;
            saveFileDialog.Filter = "Excel文件 (*.xls)|*.xls|CSV 逗号分隔(*.csv)|*.csv";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.Title = "导出到Excel";
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                filePathName = saveFileDialog.FileName;
                return true;
            }
            else
            {
                filePathName = "";
                return false;
            }
        }
        /// <summary>
        /// COM export of a DataTable to the full path fileName, with no dialog. Every column is
        /// exported in table order. The sheet is named after the file name without its extension.
        /// </summary>
        public void ToExcel(DataTable toTable, string fileName, Form activeFrm)
        {
            try
            {
                activeFrm.Cursor = Cursors.WaitCursor;
                CurrentProssec = 0;
                app = new Excel.Application();
                workbook = app.Workbooks.Add(1);
                this.worksheet = (Excel.Worksheet)workbook.Sheets[1];
                worksheet.Name = Path.GetFileNameWithoutExtension(fileName);
                string s = fileName;
                headInfo.Clear();
                int Max = toTable.Rows.Count;
                for (int i = 0; i < toTable.Columns.Count; i++)
                {
                    DataColumn col = toTable.Columns[i];
                    string HeaderText = col.ColumnName;
                    // State is always true here, so every column gets a header, a format and an
                    // entry in headInfo.
                    bool State = true;
                    this.addColumn(1, i + 1, HeaderText, !State);
                    if (State)
                    {
                        string sFormat = "0";
                        // DateTime columns get a date format, and every other type is stored as
                        // text with "@".
                        switch (col.DataType.Name)
                        {

                            case "DateTime":
                                sFormat = "yyyy-mm-dd";
                                break;
                            default:
                                sFormat = "@";
                                break;
                        }
                        this.SetColFormat(2, Max + 1, i + 1, sFormat);
                        headInfo.Add(i.ToString(), 1);
                    }
                }
                for (int j = 0; j < toTable.Rows.Count; j++)
                {
                    DataRow row = toTable.Rows[j];
                    activeFrm.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    for (int i = 0; i < toTable.Columns.Count; i++)
                    {
                        int colindex = i;
                        int outindex = -1;
                        headInfo.TryGetValue(colindex.ToString(), out outindex);
                        if (outindex < 1)
                            continue;
                        if (row[i] != null)
                        {
                            // DBNull converts to an empty string, so database nulls leave empty
                            // cells.
                            this.addData(j + 2, colindex + 1, row[i].ToString());
                        }
                    }
                    if (ExcelCompelete != null)
                    {
                        // The loop only runs when the table has rows, so Max is never zero at this
                        // division.
                        int rowindex = j * 100 / Max;
                        if (rowindex > CurrentProssec)
                        {
                            ExcelCompelete(rowindex);
                        }
                        CurrentProssec = rowindex;
                    }
                }
                if (ExcelCompelete != null)
                    ExcelCompelete(100);

                app.ActiveWorkbook.SaveAs(s, 1, null, null, null, null, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null, null);
                Excel_Close();
                activeFrm.Cursor = Cursors.Default;
                MessageBox.Show("导出到Excel成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception e)
            {
                activeFrm.Cursor = Cursors.Default;
                if (ExcelCompelete != null)
                    ExcelCompelete(100);
                Excel_Close();
                MessageBox.Show("导出到Excel失败！" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 把DatagridView当前页的数据保存为CSV文件
        /// </summary>
        /// <param name="dt">DataGridView对象</param>
        /// <param name="strFileName">物理路径</param>
        public void ToCSV(DataGridView dt, string strFileName, Form activeFrm)
        {
            if (dt == null)
                return;
            // The column list comes from this grid, but the cells are read from dt by column
            // index, so dt must share this grid's column layout.
            List<DataGridViewColumn> cCollection = this.GetVissibleSortColumn();
            CurrentProssec = 0;
            activeFrm.Cursor = Cursors.WaitCursor;
            string strFilePath = strFileName;
            // An existing file is deleted first because FileMode.CreateNew throws if the file is
            // already there.
            if (File.Exists(strFilePath))
            {
                File.Delete(strFilePath);
            }
            StringBuilder sb = new StringBuilder();
            StringBuilder drsb = new StringBuilder();
            int i = 0;
            FileStream fs = new System.IO.FileStream(strFilePath, System.IO.FileMode.CreateNew);
            // The GB2312 encoding fixes the byte layout of the file; readers must decode it with
            // the same code page.
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            try
            {

                // Header texts are joined with commas without going through ReplaceChar.
                for (i = 0; i <= cCollection.Count - 1; i++)//写标题
                {
                    sb.Append(cCollection[i].HeaderText);
                    sb.Append(",");
                }
                // Drops the trailing comma. With zero exported columns the builder is empty and
                // Remove throws; the catch closes the writer and rethrows.
                sb.Remove(sb.Length - 1, 1);
                sw.WriteLine(sb);
                foreach (DataGridViewRow dr in dt.Rows)//写内容
                {
                    drsb.Remove(0, drsb.Length);
                    for (i = 0; i <= cCollection.Count - 1; i++)
                    {
                        int index = cCollection[i].Index;
                        // A null value becomes an empty field. Otherwise the displayed
                        // FormattedValue is prefixed with a tab, and that leading whitespace makes
                        // ReplaceChar quote it. For example, 12 is written as a quote, a tab, 12
                        // and a closing quote.
                        drsb.Append(ReplaceChar(dr.Cells[index].Value == null ? "" : "\t" + dr.Cells[index].FormattedValue.ToString()));
                        drsb.Append(",");
                    }
                    drsb.Remove(drsb.Length - 1, 1);
                    sw.WriteLine(drsb.ToString());
                    if (ExcelCompelete != null)
                    {
                        // Uses the 1-based row position, so the last row reaches exactly 100. With
                        // 3 rows the values are 33, 66 and 100.
                        int j = (dt.Rows.IndexOf(dr) + 1) * 100 / dt.Rows.Count;
                        if (j > CurrentProssec && j <= 100)
                        {
                            ExcelCompelete(j);
                        }
                        CurrentProssec = j;
                    }
                }
                sw.Close();
                if (ExcelCompelete != null)
                    ExcelCompelete(100);
                activeFrm.Cursor = Cursors.Default;
                MessageBox.Show("导出到CSV成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Closing the writer also closes the underlying file stream, so the partly written
                // file is released before the exception goes on to the caller.
                sw.Close();
                if (ExcelCompelete != null)
                    ExcelCompelete(100);
                activeFrm.Cursor = Cursors.Default;

                throw ex;
            }
        }

        /// <summary>
        /// 把DataTable的数据保存为CSV文件
        /// </summary>
        /// <param name="dt">DataTable对象</param>
        /// <param name="strFileName">物理路径</param>
        public void ToCSV(DataTable dt, string strFileName, Form activeFrm)
        {
            if (dt == null)
                return;
            CurrentProssec = 0;
            activeFrm.Cursor = Cursors.WaitCursor;
            string strFilePath = strFileName;
            if (File.Exists(strFilePath))
            {
                File.Delete(strFilePath);
            }
            StringBuilder sb = new StringBuilder();
            StringBuilder drsb = new StringBuilder();
            int i = 0;
            FileStream fs = new System.IO.FileStream(strFilePath, System.IO.FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            try
            {

                for (i = 0; i <= dt.Columns.Count - 1; i++)//写标题
                {
                    sb.Append(dt.Columns[i].ColumnName);
                    sb.Append(",");
                }
                sb.Remove(sb.Length - 1, 1);
                sw.WriteLine(sb);
                foreach (DataRow dr in dt.Rows)//写内容
                {
                    drsb.Remove(0, drsb.Length);
                    for (i = 0; i <= dt.Columns.Count - 1; i++)
                    {
                        // Non-null values get the tab prefix and so go through ReplaceChar's
                        // whitespace branch. DBNull gives "", which comes back unchanged because
                        // every IndexOf on an empty string returns -1.
                        drsb.Append(ReplaceChar(dr[i] == DBNull.Value ? "" : "\t" + dr[i].ToString()));
                        drsb.Append(",");
                    }
                    drsb.Remove(drsb.Length - 1, 1);
                    sw.WriteLine(drsb.ToString());
                    if (ExcelCompelete != null)
                    {
                        int j = (dt.Rows.IndexOf(dr) + 1) * 100 / dt.Rows.Count;
                        if (j > CurrentProssec && j <= 100)
                        {
                            ExcelCompelete(j);
                        }
                        CurrentProssec = j;
                    }
                }
                sw.Close();
                if (ExcelCompelete != null)
                    ExcelCompelete(100);
                activeFrm.Cursor = Cursors.Default;
                MessageBox.Show("导出到CSV成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                if (ExcelCompelete != null)
                    ExcelCompelete(100);
                activeFrm.Cursor = Cursors.Default;
                sw.Close();
                throw ex;
            }
        }



        /// <summary>
        /// 替换成正确的CSV格式
        /// </summary>
        /// <param name="str">需要替换的字符串</param>
        /// <returns>正确的CSV格式</returns>
        private string ReplaceChar(string str)
        {
            string temp = str;
            if (temp.IndexOf("+") == 0 || temp.IndexOf("-") == 0 || temp.IndexOf("=") == 0 || temp.IndexOf("'") == 0)
            {
                if (IsNum(temp))
                    return temp;
                else
                    return string.Format("\t{0}", temp);
            }
            else if (temp.IndexOf(',') >= 0)
                return string.Format("\"{0}\"", temp);
            else if (temp.IndexOf('"') >= 0)
                return string.Format("\t{0}", temp);
            else if (temp.IndexOf('\r') >= 0)
                return string.Format("\"{0}\"", temp);
            else if (temp.IndexOf('\n') >= 0)
                return string.Format("\"{0}\"", temp);
            else if (temp.IndexOf('"') >= 0)
                return string.Format("\"{0}\"", temp);
            else if (temp != temp.Trim())
                return string.Format("\"{0}\"", temp);
            else
                return temp;
        }

        /// <summary>
        /// Convert.ToDecimal parses strings with the current culture. Any exception, including one
        /// from text such as "'5", gives false.
        /// </summary>
        private bool IsNum(object num)
        {
            try
            {
                Convert.ToDecimal(num);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the field as text, or "" when the table has no such column. DBNull also comes
        /// back as "".
        /// </summary>
        public static string GetRowValue(DataColumnCollection headCol, DataRow row, string field)
        {
            if (headCol.Contains(field))
                return row[field].ToString();
            else
                return "";
        }
        /// <summary>
        /// Reads the first table row of the OLE DB schema listing into a DataTable. HDR=YES makes
        /// the first sheet row the column names. Any failure returns null, including a workbook
        /// with no tables, where Rows[0] throws.
        /// </summary>
        public DataTable ExecleDs(string filenameurl)
        {

            try
            {
                string connsStr;
                if (Is64System())
                {
                    connsStr = "Provider=Microsoft.Ace.OleDb.12.0;data source=" + filenameurl + ";Extended Properties='Excel 12.0;HDR=YES'";
                }
                else
                {
                    connsStr = "Provider=Microsoft.Jet.OleDb.4.0;data source=" + filenameurl + ";Extended Properties='Excel 8.0;HDR=YES'";
                }
                using (OleDbConnection oledbconn = new OleDbConnection(connsStr))
                {
                    oledbconn.Open();//创建Excel对应的连接对象 

                    DataTable dtSchema = oledbconn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }); //抽取Schema架构，tablename名为假名
                    string tablename = dtSchema.Rows[0]["TABLE_NAME"].ToString();//得到要Excel表名，默认为里面第一个表
                    DataSet oleds = new DataSet();
                    // Schema names can come back wrapped in single quotes, so those are trimmed
                    // off before the name goes between brackets.
                    string sqlstr = string.Format("select * from [{0}]", tablename.Trim(new char[] { '\'' }));//查询这个表
                    OleDbDataAdapter da = new OleDbDataAdapter(sqlstr, oledbconn);
                    da.Fill(oleds, "excel"); //填充数据到dataset中
                    return oleds.Tables[0];
                }
            }
            catch (Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// Holds two different mappings. In the COM exports it maps a display index to 1, marking
        /// exported columns. After Excel_Open it maps header text to a 1-based column number.
        /// Excel_Close clears it.
        /// </summary>
        private Dictionary<string, int> headInfo = new Dictionary<string, int>();
        /// <summary>
        /// Starts a hidden Excel instance and opens the workbook. sheetNum indexes the Worksheets
        /// collection from 1. Header positions are then read from row 1, and Excel_Close must
        /// follow to end the process.
        /// </summary>
        public bool Excel_Open(string fileName, int sheetNum)
        {
            object oMissing = System.Reflection.Missing.Value;
            app = new Excel.Application();
            app.Visible = false;
            workbook = app.Workbooks.Open(fileName, oMissing, oMissing, oMissing,
                oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing,
                oMissing, oMissing, oMissing, oMissing);
            if (workbook != null)
            {
                this.worksheet = (Excel.Worksheet)workbook.Worksheets[sheetNum];
                SetHeadInfo();

                return true;
            }
            else
                return false;
        }
        public string Excel_GetCellValue(int row, int col)
        {

            // Row and col are 1-based sheet coordinates. An empty cell returns "".
            Excel.Range range = worksheet.Cells[row, col];
            object obj = range.get_Value();
            string value = "";
            if (obj != null)
            {
                value = obj.ToString();
            }
            return value;
        }
        public int Excel_GetRowCount()
        {
            // Counts rows in the sheet's CurrentRegion, which starts at row 1, so the header row
            // read by SetHeadInfo is included and data rows run from 2 to this count.
            return worksheet.Cells.CurrentRegion.Rows.Count;
        }
        private void SetHeadInfo()
        {
            headInfo.Clear();
            // Uses each header cell's displayed Text. When header texts repeat, the first column
            // wins, and an empty header maps "" to the first empty header cell.
            for (int i = 1; i <= worksheet.Cells.CurrentRegion.Columns.Count; i++)
            {
                Excel.Range range = worksheet.Cells[1, i];
                string text = range.Text.ToString();
                if (!headInfo.ContainsKey(text))
                    headInfo.Add(text, i);
            }

        }
        public int Excel_GetColIndex(string colName)
        {
            int iCol = -1;
            // TryGetValue sets iCol to 0 when the name is missing, so an unknown header returns 0
            // rather than -1.
            headInfo.TryGetValue(colName, out iCol);
            return iCol;
        }
        /// <summary>
        /// Returns the id of the process that owns a window handle. Excel_Close uses it to find the
        /// Excel process it started.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr hWnd, out int processId);
        public void Excel_Close()
        {
            try
            {
                headInfo.Clear();
                // The process id is read from the window handle before Quit, because the handle is
                // not available after the application has shut down. When app is null the id stays
                // 0, and no EXCEL process has that id.
                int excelID = 0;
                if (app != null)
                {
                    GetWindowThreadProcessId(new IntPtr(app.Hwnd), out excelID);
                    app.Quit();
                }
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("EXCEL");
                foreach (System.Diagnostics.Process process in processes)
                {
                    // Only the process this control started is killed, so other Excel windows the
                    // user has open are left alone.
                    if (process.Id == excelID)
                        process.Kill();
                }
            }
            catch { }
        }
        /// <summary>
        /// OLE DB route: sheetName is always replaced with "Sheet1". If CSV is chosen in the dialog
        /// the work goes to ToCSV. Otherwise it runs CREATE TABLE for the visible columns in
        /// display order, reads the empty sheet back to get its schema, adds one DataRow per grid
        /// row and lets the adapter insert them.
        /// </summary>
        public void SaveExcel(string fileName, string sheetName, Form activeFrm)
        {
            sheetName = "Sheet1";
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = fileName;
            saveFileDialog.Filter = "Excel文件 (*.xls)|*.xls|CSV 逗号分隔(*.csv)|*.csv";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.Title = "导出到Excel";
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (saveFileDialog.FilterIndex == 2)
                    this.ToCSV(this, saveFileDialog.FileName, activeFrm);
                else
                {
                    fileName = saveFileDialog.FileName;
                    try
                    {
                        // An existing file is removed so the sheet is created in a new workbook.
                        // When the file is missing, the folder is created so the path can be
                        // written.
                        if (File.Exists(fileName))
                            File.Delete(fileName);
                        else
                        {
                            string dir = Path.GetDirectoryName(fileName);
                            Directory.CreateDirectory(dir);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("该文件已经存在，删除文件时出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    activeFrm.Cursor = Cursors.WaitCursor;
                    CurrentProssec = 0;

                    string connStr = "";
                    if (Is64System())
                    {
                         connStr = "Provider=Microsoft.Ace.OleDb.12.0;data source=" + fileName +
                            ";Extended Properties='Excel 12.0;HDR=YES'";
                    }
                    else
                    {
                        connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + fileName + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";

                    }
                    OleDbConnection conn_excel = new OleDbConnection();
                    conn_excel.ConnectionString = connStr;
                    OleDbCommand cmd = new OleDbCommand();
                    string strSQL;
                    List<DataGridViewColumn> cCollection = GetVissibleSortColumn();
                    strSQL = SqlCreate(cCollection, sheetName);

                    // The connection is closed again after CREATE TABLE. Fill and Update open a
                    // closed connection themselves and close it when they finish.
                    conn_excel.Open();
                    cmd.Connection = conn_excel;
                    cmd.CommandText = strSQL;
                    cmd.ExecuteNonQuery();
                    conn_excel.Close();

                    // The table created as Sheet1 is read back as [Sheet1$]. This gives vTable
                    // columns named by header text, which newrow[ColumnName] depends on.
                    OleDbDataAdapter myAdapter = new OleDbDataAdapter("Select * From [" + sheetName + "$]", conn_excel);
                    DataTable vTable = new DataTable();
                    myAdapter.Fill(vTable);

                    myAdapter.InsertCommand = SqlInsert(sheetName, cCollection, conn_excel);
                    foreach (DataGridViewRow row in Rows)
                    {
                        DataRow newrow = vTable.NewRow();
                        foreach (DataGridViewColumn dc in cCollection)
                        {
                            string ColumnName = dc.HeaderText;
                            // Null or empty values are left as DBNull, so those cells stay empty.
                            if (row.Cells[dc.Index].Value != null && !string.IsNullOrEmpty(row.Cells[dc.Index].Value.ToString()))
                            {
                                newrow[ColumnName] = row.Cells[dc.Index].Value.ToString();
                            }
                        }
                        vTable.Rows.Add(newrow);
                        if (ExcelCompelete != null)
                        {
                            int i = (Rows.IndexOf(row) + 1) * 100 / Rows.Count;
                            if (i > CurrentProssec && i <= 100)
                            {
                                ExcelCompelete(i);
                            }
                            CurrentProssec = i;
                        }
                    }

                    // Update runs InsertCommand once for each row in the Added state. Each "?"
                    // parameter takes its value from the DataRow column whose name matches the
                    // header text.
                    myAdapter.Update(vTable);
                    conn_excel.Close();
                    activeFrm.Cursor = Cursors.Default;
                    if (ExcelCompelete != null)
                        ExcelCompelete(100);
                    // Process.Start with a file path opens the file with whatever application the
                    // system has registered for its extension.
                    if (MessageBox.Show("数据成功导出到『" + fileName + "』，是否现在打开？", "导出",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        System.Diagnostics.Process.Start(fileName);

                }
            }
        }
        /// <summary>
        /// Chooses the column type word for CREATE TABLE from the Type's Name. Callers pass the
        /// grid column's class, so only NumEditDataGridViewColumn maps to Double, and other column
        /// classes such as text box columns fall through to Char.
        /// </summary>
        private string GetDataType(Type i)
        {
            string TypeName = "";
            switch (i.Name)
            {
                case "String":
                    TypeName = "Char";
                    break;
                case "Int32":
                    TypeName = "Int";
                    break;
                case "Int64":
                    TypeName = "Int";
                    break;
                case "Int16":
                    TypeName = "Int";
                    break;
                case "Double":
                    TypeName = "Double";
                    break;
                case "NumEditDataGridViewColumn":
                case "Decimal":
                    TypeName = "Double";
                    break;
                default:
                    TypeName = "Char";
                    break;
            }
            return TypeName;
        }
        /// <summary>
        /// Gives the matching OleDbType for the insert parameters, keyed the same way. NumEdit
        /// columns bind as Double and other column classes bind as Char.
        /// </summary>
        private OleDbType StringToOleDbType(Type i)
        {
            OleDbType TypeName;
            switch (i.Name)
            {
                case "String":
                    TypeName = OleDbType.Char;
                    break;
                case "Int32":
                    TypeName = OleDbType.Integer;
                    break;
                case "Int64":
                    TypeName = OleDbType.Integer;
                    break;
                case "Int16":
                    TypeName = OleDbType.Integer;
                    break;
                case "NumEditDataGridViewColumn":
                case "Double":
                    TypeName = OleDbType.Double;
                    break;
                case "Decimal":
                    TypeName = OleDbType.Decimal;
                    break;
                default:
                    TypeName = OleDbType.Char;
                    break;
            }
            return TypeName;
        }
        /// <summary>
        /// For the columns Name (a text column) and Qty (a NumEdit column) this builds "CREATE
        /// TABLE Sheet1 ([Name] Char ,[Qty] Double )". The Substring removes only the final comma.
        /// </summary>
        private string SqlCreate(List<DataGridViewColumn> columns, string SheetName)
        {
            string rtStr = "CREATE TABLE " + SheetName + " (";
            foreach (DataGridViewColumn dc in columns)
            {
                rtStr += "[" + dc.HeaderText + "] " + GetDataType(dc.GetType()) + " ,";
            }
            rtStr = rtStr.Substring(0, rtStr.Length - 1);
            rtStr += ")";
            return rtStr;
        }

        /// <summary>
        /// 根据列集合生成向Excel表插入数据的命令
        /// </summary>
        /// <param name="SheetName">The sheet name.</param>
        /// <param name="columns">要导出的列</param>
        /// <param name="conn_excel">Excel连接</param>
        private OleDbCommand SqlInsert(string SheetName, List<DataGridViewColumn> columns, OleDbConnection conn_excel)
        {
            OleDbCommand Insertcmd;
            string rtStr = "INSERT INTO [" + SheetName + "] (";
            DataGridViewColumn col;
            foreach (DataGridViewColumn dc in columns)
            {
                col = dc;
                rtStr = rtStr + "[" + col.HeaderText + "] ";
                rtStr += ",";
            }
            rtStr = rtStr.Substring(0, rtStr.Length - 1);
            rtStr += ") VALUES (";
            foreach (DataGridViewColumn dc in columns)
            {
                col = dc;
                rtStr += "?,";
            }
            rtStr = rtStr.Substring(0, rtStr.Length - 1);
            rtStr += ")";

            Insertcmd = new OleDbCommand(rtStr, conn_excel);

            #region 添加命令参数
            foreach (DataGridViewColumn dc in columns)
            {
                col = dc;
                // The size is 0 and the source column is the header text, so the adapter takes
                // each value from the DataRow column of that name.
                Insertcmd.Parameters.Add("@" + col.HeaderText, StringToOleDbType(col.GetType()), 0, col.HeaderText);
            }
            #endregion
            return Insertcmd;
        }
        #endregion
        /// <summary>
        /// Disposes the designer container, and with it any components registered there, before the
        /// base grid. Any exception during disposal is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {

                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch { }
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Created by InitializeComponent in both constructors and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
