using System;
namespace CalmeVik.RHPS.Facade
{
    /// <summary>
    ///MDS控件的绑定数据类型。 
    /// </summary>
    public class Bind
    {
        /// <summary>
        /// 绑定数据的名称
        /// </summary>
        public string strName = "";
        /// <summary>
        /// 绑定数据的值
        /// </summary>
        public string strCode = "";
        /// <summary>
        /// 绑定数据构造方法。
        /// </summary>
        /// <param name="name">绑定数据的名称</param>
        /// <param name="code">绑定数据的值</param>
        public Bind(String name, String code)
        {
            strName = name;
            strCode = code;
        }
        /// <summary>
        /// 绑定数据的名称。
        /// </summary>
        public String Name
        {
            get { return strName; }
        }
        /// <summary>
        /// 绑定数据的值。
        /// </summary>
        public String Code
        {
            get { return strCode; }
        }
    }
}
