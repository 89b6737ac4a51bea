/*
 * Parses the downloaded update description. Read loads the XML, or a built-in empty document when
 * the file is missing, and copies the root's URL and Version into static fields. GetDownLoadFiles
 * then scans the same shared document for File entries newer than a given version, so Read must
 * run first.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace CalmeVik.Windows.OnLineUpdate
{
    /// <summary>
    /// 一个升级包：站点上的文件名、下载后的文件名、升级到的版本、升级说明
    /// </summary>
    public class DownLoadFile
    {
        public string Name = "";
        public string UpdateName = "";
        public string Ver = "";
        public string UpdateInfo = "";
    }

    /// <summary>
    /// 站点发布的升级信息 UpdateInfo.xml：
    /// &lt;UpdateInfo Version="最新版本" URL="升级包所在地址/"&gt;
    ///   &lt;File Name="站点上的文件名" UpdateName="下载后的文件名" Ver="升级到的版本"&gt;升级说明&lt;/File&gt;…
    /// &lt;/UpdateInfo&gt;
    /// </summary>
    public class UpdateInfoXML
    {
        /// <summary>
        /// Holds the root attributes as strings. Version reads "0" until Read runs or when the file
        /// is missing.
        /// </summary>
        public static class UpdateFileInfo
        {
            public static string URL = "";
            public static string Version = "0";
        }

        private static XmlDocument xmlFile = null;

        /// <summary>
        /// 读取下载到本地的升级信息；未下载到（文件不存在）时没有升级包
        /// </summary>
        public static void Read(string fileName)
        {
            xmlFile = new XmlDocument();
            if (!File.Exists(fileName))
            {
                // The substitute document has no File children, so GetDownLoadFiles returns an
                // empty array.
                xmlFile.LoadXml("<UpdateInfo Version=\"0\" URL=\"\" />");
            }
            else
                xmlFile.Load(fileName);
            UpdateFileInfo.URL = xmlFile.DocumentElement.GetAttribute("URL");
            UpdateFileInfo.Version = xmlFile.DocumentElement.GetAttribute("Version");
        }

        /// <summary>
        /// 版本高于当前版本的升级包，按文件中的顺序
        /// </summary>
        public static DownLoadFile[] GetDownLoadFiles(float curVer)
        {
            List<DownLoadFile> files = new List<DownLoadFile>();
            foreach (XmlElement e in xmlFile.DocumentElement.SelectNodes("File"))
            {
                DownLoadFile f = new DownLoadFile();
                f.Name = e.GetAttribute("Name");
                f.UpdateName = e.GetAttribute("UpdateName");
                f.Ver = e.GetAttribute("Ver");
                f.UpdateInfo = e.InnerText.Trim();
                // A missing or non-numeric Ver makes float.Parse throw. E.g. with curVer 2.4, Ver
                // 2.5 is kept and 2.4 is skipped.
                if (float.Parse(f.Ver) > curVer)
                    files.Add(f);
            }
            return files.ToArray();
        }
    }
}
