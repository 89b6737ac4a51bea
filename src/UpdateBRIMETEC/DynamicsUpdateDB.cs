/*
 * Loads lists of names from text files under the Res folder into the BaseInfo table of the setup's
 * database, one name per line, each under a fixed MdsType and NodeType pair. The public Update
 * methods connect through Tool first and then hand a file to InsertBaseInfoTxt. That method reads
 * the current highest code once, skips names already stored, and gives each new name the next
 * number. Values are put into SQL by string formatting, with single quotes doubled by EscapeSql.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Management;

namespace UpdateBRIMETEC
{
    public class DynamicsUpdateDB
    {
        /// <summary>
        /// 获取基本信息节点下的最大编号
        /// </summary>
        public static int GetBaseInfoMaxCode(string mdsType, string nodeType)
        {
            // Cint sorts by integer value rather than as text, so a code of "100" ranks above
            // "99".
            string sql = string.Format("SELECT TOP 1 Code FROM BaseInfo WHERE MdsType='{0}' AND NodeType='{1}' ORDER BY  Cint(Code ) DESC", EscapeSql(mdsType), EscapeSql(nodeType));
            DataTable dt = Tool.RunSqlDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                // Convert.ToInt32 throws if the stored Code is not numeric.
                return Convert.ToInt32(dt.Rows[0]["Code"].ToString());
            }
            // With no rows for the pair, numbering starts at 1 and the first insert gets code
            // "000001".
            return 0;
        }

        /// <summary>
        /// 获取基本信息节点下的同名名称是否存在
        /// </summary>
        public static bool IsBaseInfoExist(string mdsType, string nodeType, string name)
        {
            // Only an exact Name match counts; the caller passes the trimmed name.
            string sql = string.Format("SELECT Name FROM BaseInfo WHERE MdsType='{0}' AND NodeType='{1}' and Name='{2}'", EscapeSql(mdsType), EscapeSql(nodeType), EscapeSql(name));
            DataTable dt = Tool.RunSqlDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // For example, a'b becomes a''b. Null passes through, and string.Format renders it as
            // empty.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 读取TXT内容
        /// </summary>
        /// <param name="fileName">路径</param>
        /// <returns></returns>
        public static string ReadTxt(string fileName)
        {
            string txtVal = "";
            // Encoding.Default is the system's ANSI code page on .NET Framework, so the files are
            // expected in that encoding.
            StreamReader m_sReader = new StreamReader(fileName, Encoding.Default);
            txtVal = m_sReader.ReadToEnd();
            m_sReader.Close();
            return txtVal;
        }

        /// <summary>
        /// 更新Access基本信息表
        /// </summary>
        /// <param name="prbState">进度条</param>
        public static void UpdateBaseInfo(ProgressBar prbState)
        {
            // The connection has to be set here, because InsertBaseInfoTxt runs all its queries
            // through Tool.
            Tool.Connect(Tool.GetDBConnect(SetupInfo.CurSetupPath));
            string txtDir = Application.StartupPath;

            //诊断库
            InsertBaseInfoTxt("X", "ZD", txtDir+ "\\Res\\X1.txt", prbState);
            // Same NodeType as the line above, but a separate MdsType, so each list keeps its own
            // code sequence.
            InsertBaseInfoTxt("Z", "ZD", txtDir+ "\\Res\\Z1.txt", prbState);
        }

        /// <summary>
        /// 更新Access基本信息表 证型
        /// </summary>
        /// <param name="prbState">进度条</param>
        public static void UpdateBaseZY_XW(ProgressBar prbState)
        {
            Tool.Connect(Tool.GetDBConnect(SetupInfo.CurSetupPath));
            string txtDir = Application.StartupPath;
            //中药证型
            InsertBaseInfoTxt("Z", "XW", txtDir + "\\Res\\XW.txt", prbState);

        }

        /// <summary>
        /// 更新Access基本信息表 诊疗项目
        /// </summary>
        /// <param name="prbState">进度条</param>
        public static void UpdateBaseZY_XM(ProgressBar prbState)
        {
            Tool.Connect(Tool.GetDBConnect(SetupInfo.CurSetupPath));
            string txtDir = Application.StartupPath;
            //诊疗项目
            InsertBaseInfoTxt("C", "XM", txtDir + "\\Res\\ZLXM.txt", prbState);
        }

        /// <summary>
        /// 插入基本信息方法
        /// </summary>
        private static void InsertBaseInfoTxt(string mdsType, string nodeType, string txtFileName, ProgressBar prbState)
        {
            string txtVal = ReadTxt(txtFileName);
            // The maximum is read only once, and later codes count up locally, so new names get
            // consecutive numbers.
            int _code = GetBaseInfoMaxCode(mdsType, nodeType);
            // Splitting on '\n' leaves '\r' at the end of CRLF lines; it is trimmed below.
            string[] arrTxt = txtVal.Split('\n');
            // Maximum counts every line, including blank and already-stored ones, so the bar still
            // reaches the end.
            prbState.Maximum = arrTxt.Length;
            prbState.Value = 0;
            foreach (string txt in arrTxt)
            {
                // Any exception for a line is swallowed and the loop moves on to the next line.
                try
                {
                    // The bar advances before the blank check, so skipped lines are counted too.
                    prbState.Value += 1;
                    string name = txt.TrimEnd('\r');
                    if (String.IsNullOrEmpty(name.Trim()))
                    {
                        continue;
                    }
                    if (!IsBaseInfoExist(mdsType, nodeType, name.Trim()))
                    {
                        _code++;
                        // ToChsCode gets the untrimmed name, while the check and the insert use
                        // the trimmed one.
                        string _chscode=Tool.ToChsCode(name);
                        // For example, a stored maximum of 41 gives 42, written as "000042".
                        string code = _code.ToString("000000");
                        //insert
                        string strSQL = "INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('{0}','{1}','{2}','{3}','{4}')";
                        Tool.RunSql(string.Format(strSQL, EscapeSql(mdsType), EscapeSql(nodeType), code, EscapeSql(name.Trim()), EscapeSql(_chscode)));
                    }
                }
                catch
                {
                }
            }
        }

    }
}
