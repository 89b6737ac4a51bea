using System.Drawing;
using System.IO;

namespace NormeTra.MIRIVEX.Ctrl
{
    /// <summary>
    /// 聊天列表中的一位患者
    /// </summary>
    public class ChatListSubItem
    {
        /// <summary>
        /// 患者ID
        /// </summary>
        public long ID;
        public string DisplayName = "";
        /// <summary>
        /// 头像文件
        /// </summary>
        public string HeadImagePath = "";
        public object Tag;
        internal ChatListItem OwnerListItem;
        private Image headImage;
        private bool isTwinkle;

        public ChatListSubItem(long id, string displayName, string headImagePath)
        {
            ID = id;
            DisplayName = displayName;
            HeadImagePath = headImagePath;
            if (File.Exists(headImagePath))
            {
                //Mono的GDI+不认“\”分隔的路径
                headImage = Image.FromFile(Path.GetFullPath(headImagePath));
            }
        }

        public Image HeadImage
        {
            get { return headImage; }
            set
            {
                headImage = value;
                Refresh();
            }
        }

        /// <summary>
        /// 有未读消息，头像闪烁
        /// </summary>
        public bool IsTwinkle
        {
            get { return isTwinkle; }
            set
            {
                isTwinkle = value;
                Refresh();
            }
        }

        private void Refresh()
        {
            if (OwnerListItem != null)
            {
                OwnerListItem.Refresh();
            }
        }
    }
}
