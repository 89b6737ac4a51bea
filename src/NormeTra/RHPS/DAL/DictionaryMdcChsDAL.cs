/*
 * Manages the DictionaryMdcChs table through AccessSQLHelper. It lists rows (all, non-system only,
 * by code prefix, by No, by ID) and distinct units, checks whether an entry already exists, and
 * inserts, updates and deletes. [No] is the integer key used by update, single delete and lookup
 * by number; ID is a separate text column. Insert and Update share GetParamArr, whose isEdit flag
 * shortens the array to fit SQL_EDIT, because OleDb binds by position. Insert writes [No] from the
 * model, so the caller supplies that value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;
using System.Data.OleDb;
namespace NormeTra.RHPS.DAL
{
    public class DictionaryMdcChsDAL
    {
       
        #region 私有字段
        private const string SQL_SELECT_ALL = "SELECT   [No],Name,ChsCode,UnitCode,Standards,ProductionAreaCode,IsSysMdc,Mark,ID,Price,SysID,MedicalInsuranceID FROM DictionaryMdcChs order by [No] desc";
        /// <summary>
        /// Keeps only rows whose IsSysMdc flag is false, newest [No] first.
        /// </summary>
        private const string SQL_SELECT_NEW = "SELECT   [No],Name,ChsCode,UnitCode,Standards,ProductionAreaCode,IsSysMdc,Mark,ID,Price,SysID,MedicalInsuranceID FROM DictionaryMdcChs where IsSysMdc=0 order by [No] desc";
        /// <summary>
        /// Ordering by len(Name) and then Name puts short names first and sorts names of equal
        /// length alphabetically.
        /// </summary>
        private const string SQL_SELECT_CHS = "SELECT   [No],Name,ChsCode,UnitCode,Standards,ProductionAreaCode,IsSysMdc,Mark,ID,Price,SysID,MedicalInsuranceID FROM DictionaryMdcChs WHERE ChsCode like @ChsCode order by     len(Name),Name";
        /// <summary>
        /// A row comes back only when all three columns match exactly.
        /// </summary>
        private const string SQL_SELECT_EXITS = "SELECT *  FROM DictionaryMdcChs WHERE Name =@Name and Standards =@Standards  and UnitCode=@UnitCode";
        private const string SQL_SELECT_NO = "SELECT   [No],Name,ChsCode,UnitCode,Standards,ProductionAreaCode,IsSysMdc,Mark,ID,SysID,Price,MedicalInsuranceID FROM DictionaryMdcChs where [No]=@No order by [No] desc";
        private const string SQL_SELECT_ID = "SELECT   [No],Name,ChsCode,UnitCode,Standards,ProductionAreaCode,IsSysMdc,Mark,ID,SysID,Price,MedicalInsuranceID FROM DictionaryMdcChs where [ID]=@ID ";
        /// <summary>
        /// [No] and ID are both written from the model, so nothing here generates a key.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO DictionaryMdcChs(Name,ChsCode,UnitCode,Standards,ProductionAreaCode,IsSysMdc,Mark,Price,MedicalInsuranceID,SysID,ID,[No]) VALUES(@Name,@ChsCode,@UnitCode,@Standards,@ProductionAreaCode,@IsSysMdc,@Mark,@Price,@MedicalInsuranceID,@SysID,@ID,@No)";

        /// <summary>
        /// The SET list has no Price, MedicalInsuranceID or SysID, so Update leaves those three
        /// columns unchanged. The row is found by [No].
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  DictionaryMdcChs SET Name=@Name,ChsCode=@ChsCode,UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,IsSysMdc=@IsSysMdc,Mark=@Mark,ID=@ID WHERE ([No]=@No)";
        /// <summary>
        /// {0} is the [No] value, not the ID column.
        /// </summary>
        private const string SQL_DELETE = @"delete  from   DictionaryMdcChs  WHERE  ([No]={0})";
        /// <summary>
        /// IIf turns the NULL that max returns on an empty table into 0, giving one row with one
        /// column, MaxNo.
        /// </summary>
        private const string SQL_SELECT_MAX_NO = "SELECT  iif( IsNull( max([No])), 0,  max([No])) as MaxNo  FROM DictionaryMdcChs ";
        /// <summary>
        /// Has no WHERE clause, so it empties the whole table.
        /// </summary>
        private const string SQL_DELETE_ALL = @"delete  from  DictionaryMdcChs";
        /// <summary>
        /// Public, so other code can reuse the distinct-unit query text.
        /// </summary>
        public const string SQL_SELECT_UNIT = "SELECT distinct UnitCode From DictionaryMdcChs ";

        #endregion
        public DataTable GetDictionaryMdcChsByID(string id)
        {
            // ID is a text column, compared as a string of up to 25 characters.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 25);
            paramID.Value = id;
            return  AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { paramID });
        }
        /// <summary>
        /// 取单位
        /// </summary>
        /// <returns></returns>
        public DataTable SelectUnit()
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_UNIT, null);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Returns the number of rows removed.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }

        #region 私有方法

        /// <summary>
        /// Builds a list so that three entries can be left out for edits. With isEdit true the
        /// array holds 9 parameters (Name through Mark, then ID and No) to match SQL_EDIT. With
        /// isEdit false it holds 12 to match SQL_INSERT.
        /// </summary>
        private OleDbParameter[] GetParamArr(DictionaryMdcChs dictionaryMdc, bool isEdit)
        {
            OleDbParameter paramPreID = new OleDbParameter("@No", OleDbType.Integer);
            paramPreID.Value = dictionaryMdc.No;

            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paramName.Value =  dictionaryMdc.Name;

            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            paramChsCode.Value =  dictionaryMdc.ChsCode;


            OleDbParameter paramUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 10);
            paramUnitCode.Value =  dictionaryMdc.UnitCode;


            OleDbParameter paramStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            paramStandards.Value =  dictionaryMdc.Standards;


            OleDbParameter paramProductionAreaCode = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 50);
            paramProductionAreaCode.Value =  dictionaryMdc.ProductionAreaCode;

            OleDbParameter paramIsSysMdc = new OleDbParameter("@IsSysMdc", OleDbType.Boolean);
            paramIsSysMdc.Value =  dictionaryMdc.IsSysMdc;

            OleDbParameter paramMark = new OleDbParameter("@Mark", OleDbType.VarChar, 200);
            paramMark.Value =  dictionaryMdc.Mark;

            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 25);
            paramID.Value =  dictionaryMdc.ID;

            OleDbParameter paramPrice = new OleDbParameter("@Price", OleDbType.Single);
            paramPrice.Value = dictionaryMdc.Price;

            OleDbParameter paramSysID = new OleDbParameter("@SysID", OleDbType.VarChar, 30);
            paramSysID.Value =  dictionaryMdc.SysID;

            OleDbParameter paramMedicalInsuranceID = new OleDbParameter("@MedicalInsuranceID", OleDbType.VarChar, 50);
            paramMedicalInsuranceID.Value = dictionaryMdc.MedicalInsuranceID;


            List<OleDbParameter> param = new List<OleDbParameter>();
            param.Add(paramName);
            param.Add(paramChsCode);
            param.Add(paramUnitCode);
            param.Add(paramStandards);
            param.Add(paramProductionAreaCode);
            param.Add(paramIsSysMdc);
            param.Add(paramMark);
            // Price, MedicalInsuranceID and SysID go in only for inserts, at the spot where
            // SQL_INSERT expects them, between Mark and ID.
            if (!isEdit)
            {
                param.Add(paramPrice);
                param.Add(paramMedicalInsuranceID);
                param.Add(paramSysID);
            }
            // ID and No come last in both statements. For an edit, No fills the WHERE ([No]=@No)
            // placeholder.
            param.Add(paramID);
            param.Add(paramPreID);
            return param.ToArray();
        }

        #endregion
        /// <summary>
        /// 更具名称，规格，单位判断是否保存
        /// </summary>
        /// <param name="name"></param>
        /// <param name="standards"></param>
        /// <param name="productionAreaCode"></param>
        /// <param name="unitCode"></param>
        /// <returns></returns>
        public DataTable IsExistDictionaryMdcChs(string name,string standards,string productionAreaCode,string unitCode)
        {
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paramName.Value = name;

            OleDbParameter paramUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 10);
            paramUnitCode.Value = unitCode;

            OleDbParameter paramstandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            paramstandards.Value = standards;


            OleDbParameter paramProductionAreaCode = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 50);
            paramProductionAreaCode.Value = productionAreaCode;
            // Positional binding means the first three entries fill @Name, @Standards and
            // @UnitCode in that order. Any row returned means an entry with the same name,
            // standards and unit is already stored.
            OleDbParameter[] param = new OleDbParameter[] 
            { paramName ,paramstandards,
              paramUnitCode,paramProductionAreaCode};
                return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_EXITS, param); 
        }
        public DataTable GetNewDictionaryMdcChs()
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_NEW, null);
        }
        /// <summary>
        /// 获得所有记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetDictionaryMdcChs()
        {
            DataTable dt = AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ALL, null);
            
            return dt;
        }
        /// <summary>
        /// Returns one row whose MaxNo column is 0 when the table is empty.
        /// </summary>
        public DataTable GetDictionaryMdcChsMaxNo()
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_MAX_NO, null);
        }

        
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="dictionaryMdc"></param>
        /// <returns></returns>
        public int Update(DictionaryMdcChs dictionaryMdc)
        {
            // isEdit true leaves out the three columns that SQL_EDIT does not set.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(dictionaryMdc, true));
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="dictionaryMdc"></param>
        /// <returns></returns>
        public int Insert(DictionaryMdcChs dictionaryMdc)
        {
            // isEdit false supplies all 12 values, including [No].
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(dictionaryMdc, false));
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns> 返回影响记录数</returns>
        public int Delete(int id)
        {
            // The argument is matched against [No], not against the ID column.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, id), null);
        }
        public DataTable GetGetDictionaryMdcChsByChsCode(string chsCode )
        {
            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Prefix match: "AB" becomes "AB%". An empty code matches every row with a non-null
            // ChsCode.
            paramChsCode.Value = chsCode + "%";
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_CHS, new OleDbParameter[] { paramChsCode });
        }
        public DataTable GetDictionaryMdcChsByNo(string No)
        {
            OleDbParameter paramNo = new OleDbParameter("@No", OleDbType.Integer);
            // The text No is bound to an Integer parameter, so it has to hold a whole number.
            paramNo.Value = No;
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_NO, new OleDbParameter[] { paramNo });
        }
       
    }
}
