/*
 * Static helpers around one shared registry, PayDllList, which maps a pay-way name to a payment
 * module. Each check looks up a key and returns a negative result early when the key is missing or
 * the module reports IsTestYB, and only otherwise defers to the module. The registry must be
 * filled before these helpers are called, or the lookups fail. The class also turns limit-mode
 * codes into display text and reads one table by catalogue number.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using NormeTra.Net.Unit;
using NormeTra.RHPS.DBUtility;
using NormeTra.BRIMETEC.PayBase;
namespace NormeTra.RHPS.Common
{
    //医保ID及收费ID相关的方法等
    public class YB_Tool
    {
        /// <summary>
        /// 清空医保卡框图信息
        /// </summary>
        public static void YBCardTabInfoClear()
        {
            // Values are not null-checked here, so every registered entry must be a non-null
            // module.
            foreach (IPay ip in PayDllList.Values)
            {
                ip.CardTabInfoClear();
            }
        }

        /// <summary>
        /// 医保卡支付模块初始化项
        /// </summary>
        public static Dictionary<string, IPay> PayDllList = new Dictionary<string, IPay>();  

        /// <summary>
        /// 判断是否能够进行医保支付操作
        /// </summary>
        /// <param name="consumptionID">消费单号</param>
        /// <param name="isAllowThirdPay">是否为第三方医保支付</param>
        /// <param name="curFrm">当前窗口,用于构建今日已消费消费单子窗口</param>
        /// <returns></returns>
        public static bool PayDll(string consumptionID,out bool isAllowThirdPay, Form curFrm)
        {
            isAllowThirdPay = false;

            string payWay = string.Empty;
            {
                // The table is created empty, so no row is read and payWay stays the empty string;
                // the outcome then depends only on whether an entry keyed by the empty string is
                // registered.
                DataTable dtyb = new DataTable();
                if (dtyb.Rows.Count > 0)
                {
                    payWay = dtyb.Rows[0]["PayWay"].ToString();
                }
            }
           
            // isAllowThirdPay was already set to false, so every false return leaves it false.
            if (!PayDllList.ContainsKey(payWay))
            {
                return false;
            }
            else if (PayDllList[payWay] != null && PayDllList[payWay].IsTestYB)
            {
                //如果是内网测试医保直接返回
                return false;
            }
            else
            {
                IPay ipay = PayDllList[payWay];

                // Only a module that allows returns gets through, and only then is the out flag
                // set to true.
                if (!ipay.IsAllowReturn)
                    return false;

                isAllowThirdPay = true;

                return true;
            }
        }

        /// <summary>
        /// Unlike PayDll, this does not consult IsAllowReturn and checks the global IPay.IsYBPay
        /// switch before any lookup.
        /// </summary>
        public static bool IsAllowThirdPay(string payWay)
        {
            if (!IPay.IsYBPay)
                return false;

            if (!PayDllList.ContainsKey(payWay))
                return false;

            if (PayDllList[payWay] != null && PayDllList[payWay].IsTestYB)
                return false;

            return true;

        }

        /// <summary>
        /// 退药注销 医保卡
        /// </summary>
        /// <param name="formIndex">窗口ID，0 内部判断 1、药房发药  2、诊疗室退药 3、批量领药</param>
        /// <param name="keys">消费单号</param>
        /// <returns></returns>
        public static DialogResult FormShow(int formIndex, string keys)
        {
            //退药注销
            if (!IPay.IsYBPay)
                return DialogResult.None;


            // Always uses the fixed key "医保卡", whatever formIndex is. DialogResult.None marks "not
            // handled" for the caller.
            if (!PayDllList.ContainsKey("医保卡"))
                return DialogResult.None;               

            if (PayDllList["医保卡"] != null && PayDllList["医保卡"].IsTestYB)
                //如果是内网测试医保直接返回
                return DialogResult.None;

            // formIndex and keys are passed on unchanged to the module's own dialog.
            return PayDllList["医保卡"].FormShow(formIndex, keys);
        }

        /// <summary>
        /// 根据医疗处方号从视图中得到医院等级限价
        /// </summary>
        /// <param name="yblsh">医疗处方号</param>
        /// <returns></returns>
        public static float YBPriceLimited(string yblsh, out string xjfs)
        {
            // No lookup is made: the out value is always "不限" and the price is always 0.
            xjfs = "不限";
            return 0f;
        }
        private static string GetXJFSString(string lsh, string xjfsCode)
        {
            // The length of lsh selects the code table: a five-character number uses the
            // prescription and visit codes, any other length uses the prescription-detail codes.
            if (lsh.Length == 5)
            {
                //处方,就诊信息中限价方式代码
                decimal decXjfsCode = Converter.ToDecimal(xjfsCode, 0);
                // The code is parsed and formatted with no decimals, so "2.0" maps the same as
                // "2".
                switch (decXjfsCode.ToString("0"))
                {
                    case "0":
                        return "0不限价";
                    case "1":
                        return "1统一价";
                    case "2":
                        return "2按医院等级限价";
                    case "3":
                        return "3按比例浮动";
                    case "4":
                        return "4单病种自费";
                    case "50":
                        return "50门诊不限价";
                    case "51":
                        return "51门诊统一价";
                    case "52":
                        return "52门诊按医院等级限价";
                    case "53":
                        return "53门诊按比例浮动";
                    case "54":
                        return "54门诊单病种自费";
                    case "60":
                        return "60限住院";
                    default:
                        // Unknown codes are returned as given, without a label.
                        return xjfsCode;
                }
            }
            else
            {
                //医师开方明细中的限价方式
                switch (xjfsCode)
                {
                    // This table compares raw strings, so "1.0" or "01" fall through to the
                    // default.
                    case "0":
                        return "0不限价";
                    case "1":
                        return "1限价";
                    case "20":
                        return "20门诊用药不限价";
                    case "30":
                        return "30住院用药";
                    default:
                        return xjfsCode;
                }
            }
        }

        /// <summary>
        /// 根据医保流程号查询院内诊疗项目等信息
        /// </summary>
        /// <param name="medicalInsuranceID"></param>
        /// <returns></returns>
        public static DataTable GetMdcXYZCY1_EX(string medicalInsuranceID)
        {
            string strSql = " select * from PT_ListXYZCY1_EX where YLMLBH='{0}'";
            // A null ID becomes empty, and each single quote is doubled to stay inside the SQL
            // literal, so "a'b" becomes "a''b".
            string ylmlbh = (medicalInsuranceID ?? string.Empty).Replace("'", "''");
            return YB_List_DBExtend.ExecuteDataTable(string.Format(strSql, ylmlbh));
        }
    }
}
