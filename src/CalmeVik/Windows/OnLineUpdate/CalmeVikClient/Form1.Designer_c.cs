/*
 * Declares generated web-service types: two delegates for the completion events of product
 * activation and book registration calls, and the VerifiState enum returned by a check, which its
 * XmlType attribute maps to the service's XML namespace.
 */
using System.Windows.Forms;


namespace CalmeVik.Windows.OnLineUpdate.CalmeVikClient
{
    #region 自动生成的委托
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ActivateProductCompletedEventHandler(object sender, ActivateProductCompletedEventArgs e);

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void RegBookCompletedEventHandler(object sender, RegBookCompletedEventArgs e);

    #endregion

    #region 自动生成的枚举
    // 校验的返回值
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public enum VerifiState
    {
        /// <remarks/>
        Normal,
        /// <summary>
        /// XmlSerializer writes enum members by name, so renaming or removing one changes or breaks
        /// the values exchanged with the service.
        /// </summary>
        Overdue,
        Wait,
        Book,
        Stop,
        Anomalous,
        Other,
    }


    #endregion
}
