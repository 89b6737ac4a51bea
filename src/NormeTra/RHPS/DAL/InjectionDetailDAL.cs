/*
 * Stores and reads the drug lines of a prescription in the InjectionDetail table through
 * AccessSQLHelper over OleDb. Every operation is keyed to a PrescriptionID. Insert adds one line
 * built from a ClinicInjection model, Delete removes all lines of a prescription, and
 * GetInjectionDetail reads them back in group and display order. Delete and the read build their
 * PrescriptionID parameter through one shared helper.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 门诊用药操作类
    /// </summary>
    public class InjectionDetailDAL
    {
        // 插入门诊药品明细表
        private const string SQL_INSERT = "INSERT INTO InjectionDetail(GroupID,DisplayIndex,Name, Standards, UseCount ,Unit,UseWay,SkinTest,UseWayItem,UnitCode,InPrice,Price,MedicalInsuranceID,[ID],PrescriptionID) VALUES(@GroupID,@DisplayIndex,@Name, @Standards, @UseCount ,@Unit,@UseWay,@SkinTest,@UseWayItem,@UnitCode,@InPrice,@Price,@MedicalInsuranceID,@ID,@PrescriptionID)";

        /// <summary>
        /// Nothing here deletes or updates a single line; a prescription's lines are removed
        /// together.
        /// </summary>
        private const string SQL_DELETE = "delete from InjectionDetail where PrescriptionID =@PrescriptionID";
        
        /// <summary>
        /// Lines come back grouped by GroupID and, within each group, in DisplayIndex order.
        /// </summary>
        private const string SQL_SELECT_ID = "select * from InjectionDetail where PrescriptionID =@PrescriptionID order by GroupID,DisplayIndex";

        /// <summary>
        /// 删除注射情况
        /// </summary>
        /// <returns>成功返回影响行数，否则提示错误</returns>
        public int Delete(string prescriptionID)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, GetPrescriptionParamArr(prescriptionID));
        }

        /// <summary>
        /// 获取注射情况
        /// </summary>
        /// <returns>成功返回注射情况，否则提示错误</returns>
        public DataTable GetInjectionDetail(string prescriptionID)
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, GetPrescriptionParamArr(prescriptionID));
        }

        //处方ID参数列表
        private OleDbParameter[] GetPrescriptionParamArr(string prescriptionID)
        {
            OleDbParameter paramPrescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarChar);
            // A null ID is sent as an empty string, so it matches rows whose PrescriptionID is
            // empty, not rows where it is null.
            paramPrescriptionID.Value = prescriptionID ?? string.Empty;

            // Delete and GetInjectionDetail both take their filter from this one-element array.
            return new OleDbParameter[1] { paramPrescriptionID };
        }

        //增加参数列表
        private OleDbParameter[] GetParamArr(ClinicInjection clinicInjection)
        {
            // Several names differ from the INSERT placeholders: "@UnitCode " and "@InPrice " have
            // a trailing space, and @OutPrice stands where the SQL says @Price. OleDb binds by
            // position, so only the array order counts.
            OleDbParameter paramGroupID = new OleDbParameter("@GroupID", OleDbType.Integer);
            paramGroupID.Value = clinicInjection.GroupID;

            OleDbParameter paramDisplayIndex = new OleDbParameter("@DisplayIndex", OleDbType.Integer);
            paramDisplayIndex.Value = clinicInjection.DisplayIndex;

            OleDbParameter paramDrugName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paramDrugName.Value = clinicInjection.DrugName;

            OleDbParameter paramStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 30);
            paramStandards.Value = clinicInjection.Standards;

            // Count is bound as text of size 8 and goes into the UseCount column.
            OleDbParameter paramCount = new OleDbParameter("@UseCount", OleDbType.VarChar, 8);
            paramCount.Value = clinicInjection.Count;

            OleDbParameter paramUnit = new OleDbParameter("@Unit", OleDbType.VarChar, 10);
            paramUnit.Value = clinicInjection.Unit;

            // Model Usage fills the UseWay column and model UseWay fills UseWayItem; the array
            // order below keeps that crossing.
            OleDbParameter paramUsage = new OleDbParameter("@UseWay", OleDbType.VarChar, 50);
            paramUsage.Value = clinicInjection.Usage;

            OleDbParameter paramPrescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarChar, 20);
            paramPrescriptionID.Value = clinicInjection.PrescriptionID;

            OleDbParameter paramSkinTest = new OleDbParameter("@SkinTest", OleDbType.VarChar,14);
            paramSkinTest.Value = clinicInjection.SkinTest;

            OleDbParameter paramUseWay = new OleDbParameter("@UseWayItem", OleDbType.VarChar, 50);
            paramUseWay.Value = clinicInjection.UseWay;

            OleDbParameter paramUnitCode = new OleDbParameter("@UnitCode ", OleDbType.VarChar, 8);
            paramUnitCode.Value = clinicInjection.UnitCode;

            OleDbParameter paramInPrice= new OleDbParameter("@InPrice ", OleDbType.Single);
            paramInPrice.Value = clinicInjection.InPrice;

            // OutPrice lands in the Price column because of its position.
            OleDbParameter paramOutPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
            paramOutPrice.Value = clinicInjection.OutPrice;

            OleDbParameter paramMedicalID = new OleDbParameter("@MedicalInsuranceID", OleDbType.VarChar,50);
            paramMedicalID.Value = clinicInjection.MedicalInsuranceID;

            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 24);
            paramID.Value = clinicInjection.ID;

            // This order must stay in step with SQL_INSERT's columns: GroupID, DisplayIndex, Name,
            // Standards, UseCount, Unit, UseWay, SkinTest, UseWayItem, UnitCode, InPrice, Price,
            // MedicalInsuranceID, ID, PrescriptionID. Moving one entry shifts every later value
            // into the wrong column.
            OleDbParameter[] paramArr = new OleDbParameter[15] { paramGroupID,paramDisplayIndex,paramDrugName,paramStandards,paramCount,
                                                                paramUnit,paramUsage,paramSkinTest,paramUseWay,paramUnitCode,
                                                                paramInPrice,paramOutPrice,paramMedicalID,paramID,paramPrescriptionID };
            return paramArr;
        }
        //数据库操作
        /// <summary>
        /// 插入药品使用情况信息
        /// </summary>
        /// <param name="clinicInjection">药品使用情况模型类的实例</param>
        /// <returns>成功返回影响的行数，否则产生异常</returns>
        public int Insert(ClinicInjection clinicInjection)
        {
            // Inserts one drug line, with ID and PrescriptionID taken from the model as given
            // rather than generated here.
            return AccessSQLHelper.ExecuteNonQuery(System.Data.CommandType.Text, InjectionDetailDAL.SQL_INSERT, GetParamArr(clinicInjection));
        }

    }
}
