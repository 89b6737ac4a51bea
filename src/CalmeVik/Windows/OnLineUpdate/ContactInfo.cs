/*
 * Loads update-site addresses from the root Contact element's UpdateUrl children into a static
 * array that later code tries in order.
 */
using System.Xml;

namespace CalmeVik.Windows.OnLineUpdate
{
    /// <summary>
    /// 升级站点信息（ContactRHPS.xml）：
    /// &lt;Contact&gt;&lt;UpdateUrl&gt;升级信息 UpdateInfo.xml 的地址&lt;/UpdateUrl&gt;…&lt;/Contact&gt;，按顺序尝试
    /// </summary>
    public class ContactInfo
    {
        public static string[] UpdateUrl = new string[0];

        public static void Read(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlNodeList nodes = doc.SelectNodes("Contact/UpdateUrl");
            UpdateUrl = new string[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
                UpdateUrl[i] = nodes[i].InnerText.Trim();
        }
    }
}
