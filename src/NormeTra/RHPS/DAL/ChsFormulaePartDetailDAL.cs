/*
 * Writes, deletes and lists rows of the ChsFormulaePartDetail table, grouped by FormulaePartID,
 * through AccessSQLHelper over OleDb. Insert binds the eight fields of one row as parameters.
 * Delete and GetChsFormulaePartList write the integer FormulaePartID straight into the SQL text
 * with string.Format. Delete removes all rows of a part at once, so detail rows are cleared per
 * part rather than one by one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 中药处方部分详情表
    /// </summary>
    public class ChsFormulaePartDetailDAL
    {
        #region Sql语句 global

        //插入
        private const string SQL_INSERT = "INSERT INTO ChsFormulaePartDetail("+
                                                         "Name," +
                                                        "[Count] ," +
                                                        "Unit," +
                                                        "UseWay," +
                                                        "IsCut,"+
                                                        "RelationID,"+
                                                        "FormulaePartID,"+
                                                        "ID" +
                                                        " )" +
                                                        " VALUES(" +
                                                        "@Name," +
                                                        "@Count ," +
                                                        "@Unit," +
                                                        "@UseWay," +
                                                        "@IsCut," +
                                                        "@RelationID," +
                                                        "@FormulaePartID," +
                                                        "@ID" +
                                                        ")";

        //删除
        private const string SQL_DELETE = "delete from ChsFormulaePartDetail where FormulaePartID={0}";

        //查询
        private const string SQL_Select = "select * from ChsFormulaePartDetail where FormulaePartID={0}";
        #endregion

        #region 生成参数

        /// <summary>
        /// 生成参数
        /// </summary>
        /// <param name="chsFormulaePartDetail"></param>
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(ChsFormulaePartDetail chsFormulaePartDetail)
        {
            // OleDb binds parameters by position, not by name, so these Add calls must stay in the
            // same order as the placeholders in SQL_INSERT (Name, Count, Unit, UseWay, IsCut,
            // RelationID, FormulaePartID, ID). Reordering either list stores values in the wrong
            // columns.
            List<OleDbParameter> paramList = new List<OleDbParameter>();
            paramList.Add(new OleDbParameter("@Name", chsFormulaePartDetail.Name));
            paramList.Add(new OleDbParameter("@Count", chsFormulaePartDetail.Count));
            paramList.Add(new OleDbParameter("@Unit", chsFormulaePartDetail.Unit));
            paramList.Add(new OleDbParameter("@UseWay", chsFormulaePartDetail.UseWay));
            paramList.Add(new OleDbParameter("@IsCut", chsFormulaePartDetail.IsCut));
            paramList.Add(new OleDbParameter("@RelationID", chsFormulaePartDetail.RelationID));
            paramList.Add(new OleDbParameter("@FormulaePartID", chsFormulaePartDetail.FormulaePartID));
            paramList.Add(new OleDbParameter("@ID", chsFormulaePartDetail.ID));
            return paramList.ToArray();
        }

        #endregion

        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="chsFormulaePartDetail"></param>
        /// <returns></returns>
        public int Insert(ChsFormulaePartDetail chsFormulaePartDetail)
        {
            //主表数据插入INSERT语句：
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text,
                                              ChsFormulaePartDetailDAL.SQL_INSERT,
                                              GetParamArr(chsFormulaePartDetail));
        }
        #endregion

        /// <summary>
        /// Removes every detail row whose FormulaePartID equals the argument, not a single row.
        /// </summary>
        public int Delete(int formulaePartID)
        {
            // The int is formatted into the SQL text, so 7 gives 'delete from
            // ChsFormulaePartDetail where FormulaePartID=7'. As an int, it can only add digits and
            // a minus sign to the statement.
            return AccessSQLHelper.ExecuteNonQuery(string.Format(SQL_DELETE,formulaePartID));
        }

        #region 获取处方方部详情列表
        /// <summary>
        /// 获取处方方部详情列表
        /// </summary>
        /// <param name="formulaePartID"></param>
        /// <returns></returns>
        public DataTable GetChsFormulaePartList(int formulaePartID,bool isSortByCut)
        {
            // The default order is by ID, so rows come back in ID order unless the caller asks for
            // IsCut grouping.
            string sortField = " order by ID";
            if (isSortByCut)
            {
                // Sorting by IsCut replaces the ID order rather than adding to it, so this query
                // sets no order among rows that share an IsCut value.
                sortField = " order by IsCut";
            }
            // The ORDER BY is appended before formatting, so for id 5 with isSortByCut true the
            // text becomes 'select * from ChsFormulaePartDetail where FormulaePartID=5 order by
            // IsCut'.
            return AccessSQLHelper.ExecuteDataTable(string.Format(ChsFormulaePartDetailDAL.SQL_Select+sortField, formulaePartID));
        }
        #endregion

    }
}
