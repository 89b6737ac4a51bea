/*
 * Groups three areas behind one facade: base information records, the drug dictionary and the drug
 * comparison table, each handled by its own BLL instance. Most methods pass their arguments
 * straight through and return the BLL result unchanged. A few add logic of their own: the barcode
 * existence check turns a lookup into a bool, the pinyin-code lookups prefix a wildcard,
 * GetDictionaryCode returns an existing code or creates a record with the next six-digit code, and
 * GetBaseInfoHZFL builds a binding list that starts with a blank entry.
 */
using NormeTra.RHPS.BLL;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.Facade
{
	/// <summary>
	/// 基础信息维护
	/// </summary>
	public class BaseInfoFCD
	{
        /// <summary>
        /// Separate instance from baseInfoBll declared further down; in this class only
        /// GetBaseInfoHZFL uses this one.
        /// </summary>
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();

		/// <summary>
		/// 获取基础信息
		/// </summary>
		/// <param name="mdsType">MDS类型(C,D,E)</param>
		/// <param name="nodeType">节点类型(如：科室SS、职工ZG)</param>
		/// <returns></returns>
		public DataTable GetBaseInfos(char mdsType, string nodeType)
		{			
			return baseInfoBll.GetBaseInfos(mdsType,nodeType);
		}

		/// <summary>
		/// 删除基础信息
		/// </summary>
		/// <param name="baseInfo">基础信息</param>
		/// <returns></returns>
		public int Delete(BaseInfo baseInfo)
		{
			return baseInfoBll.Delete(baseInfo);
		}

		/// <summary>
		/// 判断数据在基础表中是否存在
		/// </summary>
		/// <param name="mdsType">MDS类型</param>
		/// <param name="nodeType">节点类型</param>
		/// <param name="name">名称</param>
		/// <returns></returns>
		public bool IsExistName(char mdsType, string nodeType, string name)
		{
			return baseInfoBll.IsExistName(mdsType,nodeType,name);
		}

		/// <summary>
		/// 得到基础信息表中某个节点类型中编号字段的最大值
		/// </summary>
		/// <param name="mdsType">MDS类型</param>
		/// <param name="nodeType">节点类型</param>
		/// <returns></returns>
		public int GetMaxCode(char mdsType, string nodeType)
		{
			return baseInfoBll.GetMaxCode(mdsType, nodeType);
		}

		/// <summary>
		/// 插入基础信息
		/// </summary>
		/// <param name="baseInfo"></param>
		/// <returns></returns>
		public int Insert(BaseInfo baseInfo)
		{
			return baseInfoBll.Insert(baseInfo);
		}

		/// <summary>
		/// 更新基础信息
		/// </summary>
		/// <param name="baseInfo"></param>
		/// <returns></returns>
		public int Update(BaseInfo baseInfo)
		{
			return baseInfoBll.Update(baseInfo);
        }

        /// <summary>
        /// 药品字典维护
        /// </summary>
        private DictionaryMdcBLL dictionaryMdcBLL = new DictionaryMdcBLL();

        /// <summary>
        /// 获取药品字典维护
        /// </summary>
        /// <returns>成功：返回药品字典维护集合,否则：返回NULL</returns>
        public DataTable GetNewDictionaryMdc()
        {
            return dictionaryMdcBLL.GetNewDictionaryMdc();
        }

        /// <summary>
        /// 根据条码查询药品字典维护
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>成功：返回药品字典维护集合,否则：返回NULL</returns>
        public DataTable GetDictionaryMdcByBarCode(string barCode)
        {
            return dictionaryMdcBLL.GetDictionaryMdcByBarCode(barCode);
        }

        /// <summary>
        /// 获取药品字典维护
        /// </summary>
        /// <returns>成功：返回药品字典维护集合,否则：返回NULL</returns>
        public DataTable GetDictionaryMdc()
        {
            return dictionaryMdcBLL.GetDictionaryMdc();
        }

        /// <summary>
        /// 查询药品是否存在
        /// </summary>
        /// <param name="name">药片名称</param>
        /// <param name="standards">商品规格</param>
        /// <param name="productionFactoryCode">生产厂家</param>
        /// <returns>存在：true,不存在：False</returns>
        public bool IsExistDictionaryMdc(string name, string standards, string productionFactoryCode)
        {
            return dictionaryMdcBLL.IsExistDictionaryMdc(name, standards, productionFactoryCode);
        }

        /// <summary>
        /// 查询药品是否存在
        /// </summary>
        /// <param name="barCode">药片条码</param>
        /// <returns>存在：true,不存在：False</returns>
        public bool IsExistDictionaryMdc(string barCode)
        {
            // Reuses the barcode lookup and reports true when it returns at least one row.
            DataTable dt = dictionaryMdcBLL.GetDictionaryMdcByBarCode(barCode);

            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 根据医片药品码查询多条药品明细
        /// </summary>
        /// <param name="chsCode">医片药品码</param>
        /// <returns></returns>
        public DataTable GetDictionaryMdcByChsCode(string chsCode)
        {
            // Prepends the % wildcard, so "ABC" is passed on as "%ABC"; the second argument is
            // always an empty string.
            chsCode = "%" + chsCode;
            return dictionaryMdcBLL.GetDictionaryMdcByChsCode(chsCode, "");
        }

        /// <summary>
        /// 删除药品字典维护
        /// </summary>
        /// <param name="id">ID</param>      
        /// <returns></returns>
        public int DeleteDictionaryMdc(int id)
        {
            return dictionaryMdcBLL.Delete(id);
        }

        /// <summary>
        /// 获取药品字典维护的药品编码
        /// </summary>      
        /// <returns>成功：返回药品字典维护的药品编码,否则：返回NULL</returns>
        public int GetDictionaryMdcMaxNo()
        {
            return dictionaryMdcBLL.GetDictionaryMdcMaxNo();
        }

        /// <summary>
        /// 插入药品字典维护
        /// </summary>      
        /// <returns>成功：返回药品字典维护码,否则：返回NULL</returns>
        public int Insert(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcBLL.Insert(dictionaryMdc);
        }

        /// <summary>
        /// 更新药品字典维护
        /// </summary>       
        /// <returns>成功：返回默认值,否则：返回NULL</returns>
        public int Update(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcBLL.Update(dictionaryMdc);
        }

        /// <summary>
        /// 药品对照维护
        /// </summary>
        private DictionaryMdcChsBLL dictionaryMdcChsBLL = new DictionaryMdcChsBLL();

        /// <summary>
        /// 获取药品对照维护
        /// </summary>
        /// <returns>成功：返回药品对照维护集合,否则：返回NULL</returns>
        public DataTable GetNewDictionaryMdcChs()
        {
            return dictionaryMdcChsBLL.GetNewDictionaryMdcChs();
        }

        /// <summary>
        /// 获取药品对照维护
        /// </summary>
        /// <returns>成功：返回药品对照维护集合,否则：返回NULL</returns>
        public DataTable GetDictionaryMdcChs()
        {
            return dictionaryMdcChsBLL.GetDictionaryMdcChs();
        }
        /// <summary>
        /// 获取药品对照维护的药品编码
        /// </summary>      
        /// <returns>成功：返回药品对照维护的药品编码,否则：返回NULL</returns>
        public int GetDictionaryMdcChsMaxNo()
        {
            return dictionaryMdcChsBLL.GetDictionaryMdcChsMaxNo();
        }

        /// <summary>
        /// 根据医片药品码取出药品医保目录对照明细表数据
        /// </summary>
        /// <param name="chsCode">医片药品码</param>
        /// <returns></returns>
        public DataTable GetDictionaryMdcChsByChsCode(string chsCode)
        {
            // Same prefixing as GetDictionaryMdcByChsCode, e.g. "ABC" becomes "%ABC" before the
            // BLL call.
            chsCode = "%" + chsCode;
            return dictionaryMdcChsBLL.GetGetDictionaryMdcChsByChsCode(chsCode);
        }

        /// <summary>
        /// 删除药品对照维护
        /// </summary>
        /// <param name="id">ID</param>      
        /// <returns></returns> 
        public int DeleteDictionaryMdcChs(int id)
        {
            return dictionaryMdcChsBLL.Delete(id);
        }
        /// <summary>
        /// 插入药品对照维护
        /// </summary>      
        /// <returns>成功：返回药品对照维护码,否则：返回NULL</returns>
        public int Insert(DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcChsBLL.Insert(dictionaryMdc);
        }

        /// <summary>
        /// 更新药品对照维护
        /// </summary>       
        /// <returns>成功：返回默认值,否则：返回NULL</returns>
        public int Update(DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcChsBLL.Update(dictionaryMdc);
        }

        /// <summary>
        /// 查询药品是否存在
        /// </summary>
        /// <param name="name">药片名称</param>
        /// <param name="standards">商品规格</param>
        /// <param name="productionAreaCode">产地</param>
        /// <param name="unitCode">单位</param>
        /// <returns>存在：true,不存在：False</returns>
        public bool IsExistDictionaryMdcChs(string name, string standards, string productionAreaCode,string unitCode)
        {
            return dictionaryMdcChsBLL.IsExistDictionaryMdcChs(name, standards, productionAreaCode,unitCode);
        }


        /// <summary>
        /// 编码格式
        /// </summary>
        const string CODE_FORMAT = "000000";

        /// <summary>
        /// 获取字典的编码
        /// </summary>
        /// <param name="mdsType">字典类型</param>
        /// <param name="nodeType">字典节点类型</param>
        /// <param name="name">字典名称</param>
        /// <returns></returns>
        public string GetDictionaryCode(char mdsType, string nodeType, string name)
        {

            // CODE_FORMAT is both the starting value and a custom numeric format. Each 0 forces a
            // digit, so 7 formats as "000007", and a value wider than six digits keeps all its
            // digits.
            string code = CODE_FORMAT;
            // When the name already exists under this MDS and node type, its stored code is
            // returned and nothing is written.
            if (baseInfoBll.IsExistName(mdsType, nodeType, name))
            {
                code = baseInfoBll.GetBaseInfoCode(mdsType, nodeType, name);
            }
            else //不存在则新建
            {
                BaseInfo b = new BaseInfo();
                b.ChsCode = Tool.ToChsCode(name);
                b.MdsType = mdsType.ToString();
                b.Name = name;
                b.NodeType = nodeType;
                // The new code is the current maximum plus one, e.g. a maximum of 41 gives 42,
                // stored and returned as "000042".
                int codeVal = baseInfoBll.GetMaxCode(mdsType, nodeType) + 1;
                // The same formatted string is set on the new record and kept as the method's
                // return value.
                b.Code = code = codeVal.ToString(CODE_FORMAT);
                baseInfoBll.Insert(b);
            }
            return code;
        }

        /// <summary>
        /// Field initializers run before any method can be called, so placing this field after the
        /// methods that use it is harmless.
        /// </summary>
        private BaseInfoBLL baseInfoBll = new BaseInfoBLL();

        /// <summary>
        /// 获取火藏药分类
        /// </summary>
        /// <returns></returns>
        public Bind[] GetBaseInfoHZFL()
        {
            List<Bind> bindList = new List<Bind>();
            // The blank first entry gives the bound list an empty choice ahead of the real
            // categories.
            bindList.Add(new Bind("", ""));
            // Loads MDS type 'C', node type "FL" through the baseInfoBLL instance.
            DataTable dt = baseInfoBLL.GetBaseInfos('C', "FL");
            foreach (DataRow row in dt.Rows)
            {
                // Each Bind gets Name first and Code second, in the order the rows come back.
                bindList.Add(new Bind(row["Name"].ToString(), row["Code"].ToString()));
            }
            return bindList.ToArray();
        }
	}
}
