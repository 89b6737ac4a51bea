/*
 * Keeps an in-memory static table of clinical diagnosis entries for fast lookup. InitZDData fills
 * it once from six list tables read through YB_List_DB, mapping each table's own name and code
 * columns into shared Name, Code, ChsCode, Type and NameLength columns. GetLCZDList loads the
 * cache on first use, filters by a pinyin or name substring and an optional type, sorts by name
 * length, and returns up to 101 distinct "Name|Type|Code" strings. GetDistinctSelf removes rows
 * that repeat a column value, changing the table it is given.
 */
using NormeTra.RHPS.Common;
using NormeTra.RHPS.DBUtility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.Facade
{
    /// <summary>
    /// 临床诊断缓存
    /// </summary>
   public class Tbl_LCZD
    {
        /// <summary>
        /// 是否从老数据库取数据
        /// </summary>
       static bool IsZDOldTable = false;
       /// <summary>
       /// Shared by all callers. An empty table means "not loaded", so if every source table
       /// returns no rows, each later search queries the database again.
       /// </summary>
       static DataTable LCZD_Tbl = new DataTable();

        /// <summary>
        /// 取列表
        /// </summary>
        /// <param name="chs">拼音或名称</param>
        /// <returns></returns>
        public static string[] GetLCZDList(string chs, int zdType = 0)
        {
            // Null or empty input returns an empty array without loading the cache.
            if (string.IsNullOrEmpty(chs))
            {
                return new string[0];
            }

            if (LCZD_Tbl.Rows.Count == 0)
            {
                InitZDData();
            }
            string tempStr = "";

            // Zero or less adds no type filter. 5 selects Type 2 or 3, the two disease groups. Any
            // other positive value filters on that exact type, e.g. 1 gives " and Type='1'". The
            // loader only writes types 1 to 3, so 4 or 6 and up match nothing.
            if (zdType > 0)
            {
                if (zdType == 5)
                {
                    tempStr = "  and (Type='2' or Type='3')";
                }
                else
                {
                    tempStr = string.Format("  and Type='{0}'", zdType);
                }

            }

            // RowFilter and Sort are set on the shared DefaultView and stay set after this call.
            DataView view = LCZD_Tbl.DefaultView;

            // The input is uppercased, escaped and matched as a substring of ChsCode or Name. For
            // example, "gxy" becomes ChsCode like '%GXY%' or Name like '%GXY%'.
            view.RowFilter = string.Format("(ChsCode like '%{0}%'  or Name like '%{0}%') " + tempStr, EscapeLikeValue(chs.ToUpper()));
            // Shorter names come first, and names of equal length are ordered by Name.
            view.Sort = "NameLength,Name";

            DataTable dt = view.ToTable();
            List<string> zdList = new List<string>();
            // j <= 100 reads indices 0 to 100, so at most 101 rows. Duplicate strings are skipped,
            // so the result can be shorter.
            for (int j = 0; j < dt.Rows.Count && j <= 100; j++)
            {
                DataRow row = dt.Rows[j];
                // Each entry is "Name|Type|Code", e.g. name N, type 1 and code C give "N|1|C".
                string tempVal = string.Format("{0}|{1}|{2}", row["Name"].ToString(), row["Type"].ToString(), row["Code"].ToString());
                if (!zdList.Contains(tempVal))
                {
                    zdList.Add(tempVal);
                }
            }
            return zdList.ToArray();

        }

        /// <summary>
        /// Makes user text literal inside a DataView LIKE pattern. [, ], * and % are wrapped in
        /// brackets, and a single quote is doubled so the string literal stays closed. For example,
        /// "50%" becomes "50[%]".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        static DataTable CreateLCZD_Tbl()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Type");
            dt.Columns.Add("Name");
            dt.Columns.Add("Code");
            dt.Columns.Add("ChsCode");
            // NameLength is typed int so the sort is numeric; as text, 10 would sort before 9.
            dt.Columns.Add("NameLength", typeof(int));
            return dt;
        }


        /// <summary>
        /// 为了加快查询速度
        /// </summary>
       public static void InitZDData()
       {
           // Guard that makes loading happen once while the table holds rows.
           if (LCZD_Tbl.Rows.Count > 0)
               return;

           // Replaces the shared table with a fresh one built to the cache schema.
           LCZD_Tbl = CreateLCZD_Tbl();

           #region 取诊断 加入诊断

           // Each block below maps one source table's name and code columns into Name and Code and
           // copies ChsCode. The first four blocks are tagged Type 1, the common disease block
           // Type 2, and the Chinese disease block Type 3.
           string strSQL_1 = "select * from PT_ListJBYZD7 ";

           DataTable dt = YB_List_DB.ExecuteDataTable(strSQL_1);

           foreach (DataRow row in dt.Rows)
           {
               DataRow newRow = LCZD_Tbl.NewRow();
               newRow["Name"] = row["ZDMC"];
               newRow["Code"] = row["ZDDM"];
               newRow["ChsCode"] = row["ChsCode"];
               //诊断
               newRow["Type"] = "1";
               // The length comes from the value just stored in Name, and it drives the
               // shortest-first sort.
               newRow["NameLength"] = newRow["Name"].ToString().Length;
               LCZD_Tbl.Rows.Add(newRow);
           }

           #endregion

           #region 麻醉方式 加入诊断list

           strSQL_1 = "select * from PT_ListMZMTBZ9  ";

           dt = YB_List_DB.ExecuteDataTable(strSQL_1);

           foreach (DataRow row in dt.Rows)
           {
               DataRow newRow = LCZD_Tbl.NewRow();
               newRow["Name"] = row["MMTZBMC"];
               newRow["Code"] = row["MMMLDM"];
               newRow["ChsCode"] = row["ChsCode"];
               //诊断
               newRow["Type"] = "1";
               newRow["NameLength"] = newRow["Name"].ToString().Length;

               LCZD_Tbl.Rows.Add(newRow);
           }

           #endregion

           #region 附着部位 加入诊断list

           strSQL_1 = "select * from PT_ListBZFF10 ";

           dt = YB_List_DB.ExecuteDataTable(strSQL_1);

           foreach (DataRow row in dt.Rows)
           {
               DataRow newRow = LCZD_Tbl.NewRow();
               newRow["Name"] = row["ABZBZMC"];
               newRow["Code"] = row["ABZMLDM"];
               newRow["ChsCode"] = row["ChsCode"];

               //诊断
               newRow["Type"] = "1";
               newRow["NameLength"] = newRow["Name"].ToString().Length;

               LCZD_Tbl.Rows.Add(newRow);
           }

           #endregion

           #region 手术切口 加入诊断list

           strSQL_1 = "select * from  PT_ListRJSSZLBZ11 ";

           dt = YB_List_DB.ExecuteDataTable(strSQL_1);

           foreach (DataRow row in dt.Rows)
           {
               DataRow newRow = LCZD_Tbl.NewRow();
               newRow["Name"] = row["SSCZDM"];
               newRow["Code"] = row["RJSSBZMLDM"];
               newRow["ChsCode"] = row["ChsCode"];

               //诊断
               newRow["Type"] = "1";
               newRow["NameLength"] = newRow["Name"].ToString().Length;

               LCZD_Tbl.Rows.Add(newRow);
           }

           #endregion

           #region 加入常用病种

           // Type 2 rows are picked by zdType 2 or 5.
           strSQL_1 = "select * from  PT_ListZYJB14 ";

           dt = YB_List_DB.ExecuteDataTable(strSQL_1);

           foreach (DataRow row in dt.Rows)
           {
               DataRow newRow = LCZD_Tbl.NewRow();
               newRow["Name"] = row["JBFLMC"];
               newRow["Code"] = row["JBFLDM"];
               newRow["ChsCode"] = row["ChsCode"];

               //病种
               newRow["Type"] = "2";
               newRow["NameLength"] = newRow["Name"].ToString().Length;

               LCZD_Tbl.Rows.Add(newRow);
           }

           #endregion

           #region 加入中华病种

           // Type 3 rows are picked by zdType 3 or 5.
           strSQL_1 = "select * from  PT_ListZYZH15 ";

           dt = YB_List_DB.ExecuteDataTable(strSQL_1);

           foreach (DataRow row in dt.Rows)
           {
               DataRow newRow = LCZD_Tbl.NewRow();
               newRow["Name"] = row["ZHFLMC"];
               newRow["Code"] = row["ZHFLDM"];
               newRow["ChsCode"] = row["ChsCode"];

               //病种
               newRow["Type"] = "3";
               newRow["NameLength"] = newRow["Name"].ToString().Length;

               LCZD_Tbl.Rows.Add(newRow);
           }

           #endregion
       }

       /// <summary>
       /// Walks from the last row back, so RemoveAt never shifts a row not yet visited. A row is
       /// removed while another row still shares its value, so the earliest row of each group
       /// survives. For values A, B, A: index 2 finds two A's and is removed, index 1 is kept, and
       /// index 0 then finds one A and is kept. Quotes in values are doubled. The table passed in
       /// is changed and returned.
       /// </summary>
       public static DataTable GetDistinctSelf(DataTable SourceDt, string filedName)
       {
           for (int i = SourceDt.Rows.Count - 1; i >= 0; i--)
           {
               DataRow[] dr = SourceDt.Select(string.Format("{0}='{1}'", filedName, SourceDt.Rows[i][filedName].ToString().Replace("'", "''")));
               if (dr.Length > 1)
               {
                   SourceDt.Rows.RemoveAt(i);
               }
           }
           return SourceDt;
       }
    }
}
