/*
 * Reads and writes the DictionaryMdc drug table through AccessSQLHelper, with each query held as a
 * constant string. Lookups return DataTables: the full list, custom entries only, a mnemonic-code
 * prefix, a barcode, a number, or an exact name/standard/unit match. Two further queries list the
 * distinct units and dosage forms in use. Insert and Update both build their parameters through
 * GetParamArr, whose list order must follow the placeholder order in SQL_INSERT and SQL_EDIT
 * because OleDb binds parameters by position, not by name. The [No] key is not generated here:
 * Insert writes whatever number the entity carries, and GetDictionaryMdcMaxNo reports the current
 * largest.
 */
using System;
using System.Collections.Generic;
using NormeTra.RHPS.DBUtility;
using System.Data.OleDb;
using System.Data;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 药品数据访问层
    /// </summary>
    public  class DictionaryMdcDAL
    {

       #region SQL语句

        /// <summary>
        /// 查询全部药品SQL
        /// </summary>
        private const string SQL_SELECT_ALL = "SELECT    [No],BarCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,IsSysMdc,DrugFormCode ,UseWay ,Mark,Price,SysID,MedicalInsuranceID FROM DictionaryMdc order by [No] desc";

        /// <summary>
        /// 查询一起自定义药品SQL
        /// </summary>
        private const string SQL_SELECT_NEW = "SELECT    [No],BarCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,IsSysMdc,DrugFormCode, UseWay ,Mark,Price,SysID,MedicalInsuranceID FROM DictionaryMdc where IsSysMdc=0  order by [No] desc";

        /// <summary>
        /// 根据助记码查询SQL
        /// </summary>
        private const string SQL_SELECT_CHS = "SELECT   [No],BarCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,IsSysMdc,DrugFormCode,UseWay ,Mark,Price,SysID,MedicalInsuranceID FROM DictionaryMdc WHERE ChsCode like @ChsCode {0} order by     len(Name),Name, ProductionFactoryCode";

        /// <summary>
        /// 根据条形码查询SQL
        /// </summary>
        private const string SQL_SELECT_BARCODE = "SELECT  [No],BarCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,IsSysMdc, UseWay ,Mark,Price,SysID,MedicalInsuranceID FROM DictionaryMdc WHERE BarCode = @BarCode";
        
        /// <summary>
        /// 根据药品编号查询SQL
        /// </summary>
        private const string SQL_SELECT_NO = "SELECT  [No],BarCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,IsSysMdc, UseWay ,Mark,Price,SysID,MedicalInsuranceID FROM DictionaryMdc WHERE [No] = @No";

        /// <summary>
        /// 查询药品是否存在
        /// </summary>
        private const string SQL_SELECT_EXIST = "select * from DictionaryMdc where Name =@Name and Standards=@Standards and UnitCode=@UnitCode";

        /// <summary>
        /// 插入药品SQL
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO DictionaryMdc(BarCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,IsSysMdc,DrugFormCode,UseWay ,Mark,Price,MedicalInsuranceID,SysID,[No]) VALUES(@BarCode,@Name,@ChsCode,@UnitCode,@LicenseTitle,@Standards,@ProductionFactoryCode,@IsSysMdc,@DrugFormCode,@UseWay ,@Mark,@Price,@MedicalInsuranceID,@SysID,@No)";
        
        /// <summary>
        /// 更新药品SQL
        /// </summary>
        private const string SQL_EDIT = "UPDATE  DictionaryMdc SET BarCode=@BarCode,Name=@Name,ChsCode=@ChsCode,UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,IsSysMdc=@IsSysMdc ,DrugFormCode=@DrugFormCode,UseWay=@UseWay ,Mark=@Mark WHERE ([No]=@No)";

        /// <summary>
        /// 删除药品SQL
        /// </summary>
        private const string SQL_DELETE = "delete  from  DictionaryMdc  WHERE  ([No]={0})";

        /// <summary>
        /// 取得最大药品编号SQL
        /// </summary>
        private const string SQL_SELECT_MAX_NO = "SELECT  iif( IsNull( max([No])), 0,  max([No]) ) as MaxNo  FROM DictionaryMdc ";

        /// <summary>
        /// 删除所有的药品
        /// </summary>
        private const string SQL_DELETE_ALL = "delete  from  DictionaryMdc";
        /// <summary>
        /// 查询所有药品单位SQL
        /// </summary>
        public const string SQL_SELECT_UNIT = "SELECT distinct UnitCode From DictionaryMdc ";

        /// <summary>
        /// 查询剂型剂型索
        /// </summary>
        public const string SQL_SELECT_DRUGFORM = "SELECT distinct DrugFormCode From DictionaryMdc ";
        #endregion 

        #region 公共方法
        /// <summary>
        ///获取单位数据
        /// </summary>
        public DataTable SelectUnit()
        {
            // DISTINCT gives one row per unit code, so the list holds only units that some drug
            // row carries.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_UNIT);
        }

        /// <summary>
        ///获取剂型数据
        /// </summary>
        public DataTable SelectDrugForm()
        {
            // Same DISTINCT approach as SelectUnit, applied to DrugFormCode.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_DRUGFORM);
        }

        /// <summary>
        /// 删除所有的药品
        /// </summary>
        public int Delete()
        {

            // SQL_DELETE_ALL has no WHERE clause, so this clears every row, system and custom
            // drugs alike.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL);
        }
        /// <summary>
        /// 组合参数数组
        /// </summary>
        /// <param name="dictionaryMdc">药品实体对象</param>
        /// <param name="isEdit">是否编辑</param>
        private OleDbParameter[] GetParamArr(DictionaryMdc dictionaryMdc, Boolean isEdit)
        {
            // All fifteen parameters are built up front, even though Update binds only twelve of
            // them. The "@" names are for readability only, since OleDb matches placeholders by
            // position.
            OleDbParameter paramNo = new OleDbParameter("@No", OleDbType.Integer);
            paramNo.Value = dictionaryMdc.No;

            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paramBarCode.Value = dictionaryMdc.BarCode;

            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paramName.Value = dictionaryMdc.Name;

            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            paramChsCode.Value = dictionaryMdc.ChsCode;

            OleDbParameter paramUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 10);
            paramUnitCode.Value = dictionaryMdc.UnitCode;

            OleDbParameter paramLicenseTitle = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60);
            paramLicenseTitle.Value = dictionaryMdc.LicenseTitle;

            OleDbParameter paramStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            paramStandards.Value = dictionaryMdc.Standards;

            OleDbParameter paramProductionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 50);
            paramProductionFactoryCode.Value = dictionaryMdc.ProductionFactoryCode;

            // IsSysMdc is bound as a Boolean, and SQL_SELECT_NEW treats IsSysMdc=0 as a custom
            // drug, so false marks a user-added entry.
            OleDbParameter paramIsSysMdc = new OleDbParameter("@IsSysMdc", OleDbType.Boolean);
            paramIsSysMdc.Value = dictionaryMdc.IsSysMdc;

            OleDbParameter paramDrugFormCode = new OleDbParameter("@DrugFormCode", OleDbType.VarChar, 16);
            paramDrugFormCode.Value = dictionaryMdc.DrugFormCode;

            OleDbParameter paramUseWay = new OleDbParameter("@UseWay", OleDbType.VarChar, 50);
            paramUseWay.Value = dictionaryMdc.UseWay;

            OleDbParameter paramMark = new OleDbParameter("@Mark", OleDbType.VarChar, 200);
            paramMark.Value = dictionaryMdc.Mark;

            // Price is bound as OleDbType.Single (a 4-byte float) and is written only by Insert,
            // because SQL_EDIT has no Price column.
            OleDbParameter paramPrice = new OleDbParameter("@Price", OleDbType.Single);
            paramPrice.Value = dictionaryMdc.Price;

            OleDbParameter paramSysID = new OleDbParameter("@SysID", OleDbType.VarChar, 30);
            paramSysID.Value = dictionaryMdc.SysID;

            OleDbParameter paramMedicalInsuranceID = new OleDbParameter("@MedicalInsuranceID", OleDbType.VarChar, 50);
            paramMedicalInsuranceID.Value = dictionaryMdc.MedicalInsuranceID;



            // The Add order below is the binding order. It follows the SET list of SQL_EDIT and
            // the column list of SQL_INSERT, so reordering either side puts values into the wrong
            // columns or causes a type mismatch.
            List<OleDbParameter> list = new List<OleDbParameter>();
            list.Add(paramBarCode);
            list.Add(paramName);
            list.Add(paramChsCode);
            list.Add(paramUnitCode);
            list.Add(paramLicenseTitle);
            list.Add(paramStandards);
            list.Add(paramProductionFactoryCode);
            list.Add(paramIsSysMdc);
            list.Add(paramDrugFormCode);
            list.Add(paramUseWay);
            list.Add(paramMark);
            // Only Insert adds Price, MedicalInsuranceID and SysID, in the same order as
            // SQL_INSERT's columns. Update leaves those three columns unchanged in the table.
            if (!isEdit)
            {
                list.Add(paramPrice);
                list.Add(paramMedicalInsuranceID);
                list.Add(paramSysID);
            }
            // @No goes last in both cases: it is the final column of SQL_INSERT and the WHERE key
            // after the SET list in SQL_EDIT. An edit yields 12 parameters with No at index 11; an
            // insert yields 15 with No at index 14.
            list.Add(paramNo);


            return list.ToArray();
        }


        /// <summary>
        /// 查询药品是否存在
        /// </summary>
        public DataTable IsExistDictionaryMdc(string name, string standards, string unit)
        {
            // Matching is exact equality on name, standard and unit. The parameters are added in
            // the same order as the WHERE clause names them.
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paramName.Value = name;

            OleDbParameter paramStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            paramStandards.Value = standards;

            OleDbParameter paramUnit = new OleDbParameter("@UnitCode", OleDbType.VarChar, 10);
            paramUnit.Value = unit;

            // The caller learns whether the drug exists from whether the returned table has any
            // rows.
            return AccessSQLHelper.ExecuteDataTable( SQL_SELECT_EXIST, paramName, paramStandards, paramUnit);
        }


        /// <summary>
        /// 获取所有药品信息
        /// </summary>
        public DataTable GetDictionaryMdc()
        {
            // Rows are sorted by [No] descending, so the highest numbers come first.
            DataTable dt= AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ALL);

            return dt;
        }


        /// <summary>
        /// 获取所有自定义药品信息
        /// </summary>
        public DataTable GetNewDictionaryMdc()
        {
            // Returns the same columns and ordering as GetDictionaryMdc, limited to rows with
            // IsSysMdc=0.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_NEW);
        }

        /// <summary>
        /// 获取药品的最大编号
        /// </summary>
        public DataTable GetDictionaryMdcMaxNo()
        {
            // The result has one row with a MaxNo column. iif/IsNull turns the null MAX of an
            // empty table into 0; rows numbered 3 and 7 give 7.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_MAX_NO);
        }

        /// <summary>
        /// 更新药品
        /// </summary>
        public Int32 Update(DictionaryMdc dictionaryMdc)
        {
           

            // Passing true drops Price, MedicalInsuranceID and SysID. That leaves 12 parameters:
            // SQL_EDIT's 11 SET values plus the [No] key. A No that matches no row updates
            // nothing.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(dictionaryMdc, true));
        }

        /// <summary>
        /// 新增药品信息
        /// </summary>
        public Int32 Insert(DictionaryMdc dictionaryMdc)
        {

            // Set No on the entity before calling, since this statement writes [No] explicitly and
            // does not take it from the database.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(dictionaryMdc, false));
        }

        /// <summary>
        /// 删除药品
        /// </summary>
        /// <param name="id">药品编号</param>
        public Int32 Delete(Int32 id)
        {
            // The Int32 id is formatted straight into the SQL text; as an integer it can only
            // render as digits and an optional minus sign.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, id));
        }


        /// <summary>
        /// 通过助记码和查询条件获取药品信息
        /// </summary>
        public DataTable GetDictionaryMdcByChsCode(string chsCode, string where)
        {
            // Size 21 is one more than the 20 used for ChsCode in GetParamArr, leaving room for
            // the appended "%".
            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 21);
            // This is a prefix match. "ab" becomes "ab%" and finds codes starting with ab; a null
            // or empty code becomes "%" and matches every non-null ChsCode.
            paramChsCode.Value = (chsCode ?? string.Empty) + "%";

            // The where text is spliced verbatim into {0} right after the LIKE condition, so it
            // must be empty or begin with a connector such as AND. Results sort shortest name
            // first, then by name and factory code.
            return AccessSQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_CHS, where), paramChsCode);
        }

        /// <summary>
        /// 通过编码获取药品信息
        /// </summary>
        /// <param name="barCode">编码</param>
        public DataTable GetDictionaryMdcByBarCode(string barCode)
        {
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            // A null barcode is sent as an empty string, so it matches only rows whose BarCode is
            // empty. The result omits DrugFormCode, unlike the list and mnemonic queries.
            paramBarCode.Value = barCode ?? string.Empty;

            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_BARCODE, paramBarCode);
        }

        /// <summary>
        /// 通过编码获取药品信息
        /// </summary>
        /// <param name="no">药品编号</param>
        public DataTable GetDictionaryMdcByNo(string no)
        {
            // The string is assigned unchanged to an Integer parameter, so conversion is left to
            // execution time. Like the barcode lookup, the result omits DrugFormCode.
            OleDbParameter paramNo = new OleDbParameter("@No", OleDbType.Integer);
            paramNo.Value = no;

            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_NO, paramNo);
        }
        #endregion
    }
}
