using System.Runtime.InteropServices;

namespace NormeTra.MIRIVEX.Ctrl
{
    /// <summary>
    /// 聊天页面脚本（window.external）调用窗体的桥
    /// </summary>
    [ComVisible(true)]
    public class WebJsToFormProxy
    {
        public delegate void SendHandler(string msgID, string msg);
        public delegate void LoadMoreHandler(string sdatetime, string rdatetime);
        public delegate void OpenFileHandler(string fileName, string type, bool isOpenFile);

        public event SendHandler OnReSend;
        public event LoadMoreHandler OnLoadMore;
        public event OpenFileHandler OnOpenFile;

        /// <summary>
        /// 重新发送
        /// </summary>
        public void ReSend(string msgID, string msg)
        {
            if (OnReSend != null)
            {
                OnReSend(msgID, msg);
            }
        }

        /// <summary>
        /// 加载更多
        /// </summary>
        public void LoadMore(string sdatetime, string rdatetime)
        {
            if (OnLoadMore != null)
            {
                OnLoadMore(sdatetime, rdatetime);
            }
        }

        /// <summary>
        /// 打开文件；页面中的路径以#代替\，isOpenFile为'1'或'true'时打开文件，否则打开所在文件夹
        /// </summary>
        public void OpenFile(string fileName, string type, string isOpenFile)
        {
            if (OnOpenFile != null)
            {
                OnOpenFile(fileName.Replace('#', '\\'), type, isOpenFile == "1" || isOpenFile == "true");
            }
        }
    }
}
