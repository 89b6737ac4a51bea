/*
 * Reads and writes the DirMedicalMouble table through AccessSQLHelper, using OleDb parameters.
 * Lookups return DataTables by ID, by Type, or by ParentID together with Name. Update and Insert
 * share GetParamArr, and Delete formats the integer ID into the statement text. OleDb fills
 * placeholders by position, not by name, so each parameter array must follow the order in which
 * its statement uses them.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
   public class DirMedicalMoubleDAL
    {
       #region   语句
       private const string SQL_INSERT = @"INSERT INTO DirMedicalMouble(ParentID ,Name ,Type  ,Description)
                                                                VALUES(ParentID ,Name ,Type  ,Description)";
       /// <summary>
       /// The placeholders appear in the order ParentID, Name, Type, Description, ID, which is the
       /// same order GetParamArr builds, as positional binding requires.
       /// </summary>
       private const string SQL_UPDATE = @"UPDATE  DirMedicalMouble SET ParentID=@ParentID ,Name=@Name ,Type =@Type ,Description=@Description WHERE [ID]=@ID";
       /// <summary>
       /// {0} is filled with an int, so only digits and a sign can reach the statement text.
       /// </summary>
       private const string SQL_DELETE = "delete from DirMedicalMouble where [ID]={0}";
       private const string SQL_SELECT_ID = @"select * from DirMedicalMouble where [ID]=@ID";
       private const string SQL_SELECT_NAME = @"select * from DirMedicalMouble where ParentID=@ParentID and Name=@Name";
       /// <summary>
       /// Rows come sorted by ParentID and then by ID, so the children of one parent sit next to
       /// each other.
       /// </summary>
       private const string SQL_SELECT_TYPE = @"select * from DirMedicalMouble where Type=@Type order by  ParentID,ID";
       #endregion
       #region 帮助函数
       /// <summary>
       /// Always returns all five parameters. ID is last because it is the WHERE value in
       /// SQL_UPDATE.
       /// </summary>
       private OleDbParameter[] GetParamArr(DirMedicalRecords dirMedicalRecords)
       {
           OleDbParameter parentID = new OleDbParameter("@ParentID", OleDbType.Integer);
           parentID.Value = dirMedicalRecords.ParentID;

           OleDbParameter name = new OleDbParameter("@Name", OleDbType.VarChar, 30);
           name.Value = dirMedicalRecords.Name;

           OleDbParameter type = new OleDbParameter("@Type", OleDbType.VarChar, 2);
           type.Value = dirMedicalRecords.Type;

           OleDbParameter description = new OleDbParameter("@Description", OleDbType.VarChar, 100);
           description.Value = dirMedicalRecords.Description;


           OleDbParameter ID = new OleDbParameter("@ID", OleDbType.Integer);
           ID.Value = dirMedicalRecords.ID;

           OleDbParameter[] params_ = new OleDbParameter[]{
               parentID,name,type,description,ID
            };
           return params_;
       }
       #endregion

       #region    取药房树的模型
       /// <summary>
       /// 获取药房树的模型
       /// </summary>
       public DataTable GetDirMedicalMoubleByType(string type)
       {
           OleDbParameter param_type = new OleDbParameter("@Type", OleDbType.VarChar);
           // A null type becomes empty, so only rows whose Type equals the empty string match.
           param_type.Value = type ?? string.Empty;
           DataTable dtResult = AccessSQLHelper.ExecuteDataTable(SQL_SELECT_TYPE, new OleDbParameter[] { param_type });
           return dtResult;
       }
       #endregion

       #region 查找函数
       /// <summary>
       ///  根据名称 查找
       /// </summary>
       public DataTable GetDirMedicalMoubleByName(string name, int parentID)
       {
           // Added before the name because SQL_SELECT_NAME tests ParentID first and OleDb binds by
           // position.
           OleDbParameter param_parentID = new OleDbParameter("@ParentID", OleDbType.Integer);
           param_parentID.Value = parentID;
           OleDbParameter param_name = new OleDbParameter("@Name", OleDbType.VarChar);
           param_name.Value = name ?? string.Empty;
           DataTable dtResult = AccessSQLHelper.ExecuteDataTable(SQL_SELECT_NAME, new OleDbParameter[] { param_parentID, param_name });
           return dtResult;
       }
       /// <summary>
       /// 根据ID 查找
       /// </summary>
       public DataTable GetDirMedicalMoubleByID(string id)
       {
           // The string id is handed to an Integer parameter as is, and OleDb converts it when the
           // command runs.
           OleDbParameter param_id = new OleDbParameter("@ID", OleDbType.Integer);
           param_id.Value = id;
           DataTable dtResult = AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { param_id });
           return dtResult;
       }  

       #endregion
       #region 删除函数
       public int Delete(int id)
       {
           int i = AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, id));
           return i;
       }
       #endregion
       #region 更新函数
       public int Update(DirMedicalRecords dirMedicalRecords)
       {
           return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, GetParamArr(dirMedicalRecords));
       }
       #endregion
       #region   插入函数
       public int Insert(DirMedicalRecords dirMedicalRecords)
       {
           return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(dirMedicalRecords));
       }
       #endregion






    }
}
