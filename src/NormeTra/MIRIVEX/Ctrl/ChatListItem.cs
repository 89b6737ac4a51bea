using System.Collections.ObjectModel;

namespace NormeTra.MIRIVEX.Ctrl
{
    /// <summary>
    /// 聊天列表的分组（如在线患者、历史对话）
    /// </summary>
    public class ChatListItem
    {
        public string Text = "";
        /// <summary>
        /// 是否展开
        /// </summary>
        public bool IsOpen = true;
        internal ChatListBox OwnerChatListBox;
        private readonly ObservableCollection<ChatListSubItem> subItems = new ObservableCollection<ChatListSubItem>();

        public ChatListItem(string text)
        {
            Text = text;
            subItems.CollectionChanged += delegate
            {
                foreach (ChatListSubItem subItem in subItems)
                {
                    subItem.OwnerListItem = this;
                }
                Refresh();
            };
        }

        public ObservableCollection<ChatListSubItem> SubItems
        {
            get { return subItems; }
        }

        internal void Refresh()
        {
            if (OwnerChatListBox != null)
            {
                OwnerChatListBox.Relayout();
            }
        }
    }
}
