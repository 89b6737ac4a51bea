using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace NormeTra.MIRIVEX.Ctrl
{
    /// <summary>
    /// 聊天列表：分组（ChatListItem）下列出患者（ChatListSubItem），单击分组展开或收起，双击患者打开对话，
    /// 有未读消息（IsTwinkle）的患者名字标红，HasTwinkle为true时与头像一起闪烁
    /// </summary>
    public class ChatListBox : ScrollableControl
    {
        public delegate void ChatListEventHandler(object sender, ChatListSubItem subItem);
        /// <summary>
        /// 双击患者
        /// </summary>
        public event ChatListEventHandler DoubleClickSubItem;

        private const int ITEM_HEIGHT = 25;
        private const int SUB_ITEM_HEIGHT = 40;
        private readonly Timer twinkleTimer = new Timer();
        private bool twinkleHide;
        private ChatListSubItem selectSubItem;
        private readonly ObservableCollection<ChatListItem> items = new ObservableCollection<ChatListItem>();

        public ChatListBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            AutoScroll = true;
            items.CollectionChanged += delegate
            {
                foreach (ChatListItem item in items)
                {
                    item.OwnerChatListBox = this;
                }
                Relayout();
            };
            twinkleTimer.Interval = 500;
            twinkleTimer.Tick += delegate
            {
                twinkleHide = !twinkleHide;
                Invalidate();
            };
        }

        /// <summary>
        /// 分组
        /// </summary>
        public ObservableCollection<ChatListItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// 选中的患者
        /// </summary>
        public ChatListSubItem SelectSubItem
        {
            get { return selectSubItem; }
            set
            {
                selectSubItem = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 是否闪烁有未读消息的患者头像
        /// </summary>
        public bool HasTwinkle
        {
            get { return twinkleTimer.Enabled; }
            set
            {
                if (twinkleTimer.Enabled == value)
                {
                    return;
                }
                twinkleTimer.Enabled = value;
                twinkleHide = false;
                Invalidate();
            }
        }

        internal void Relayout()
        {
            int height = 0;
            foreach (ChatListItem item in items)
            {
                height += ITEM_HEIGHT + (item.IsOpen ? item.SubItems.Count * SUB_ITEM_HEIGHT : 0);
            }
            AutoScrollMinSize = new Size(0, height);
            Invalidate();
        }

        /// <summary>
        /// 取某一纵坐标处的分组或患者
        /// </summary>
        private object HitTest(int y)
        {
            int top = AutoScrollPosition.Y;
            foreach (ChatListItem item in items)
            {
                top += ITEM_HEIGHT;
                if (y < top)
                {
                    return y >= top - ITEM_HEIGHT ? item : null;
                }
                if (!item.IsOpen)
                {
                    continue;
                }
                foreach (ChatListSubItem subItem in item.SubItems)
                {
                    top += SUB_ITEM_HEIGHT;
                    if (y < top)
                    {
                        return subItem;
                    }
                }
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int top = AutoScrollPosition.Y;
            foreach (ChatListItem item in items)
            {
                g.FillRectangle(Brushes.WhiteSmoke, 0, top, Width, ITEM_HEIGHT);
                TextRenderer.DrawText(g, (item.IsOpen ? "▼ " : "▶ ") + item.Text + " [" + item.SubItems.Count + "]",
                    Font, new Rectangle(4, top, Width - 4, ITEM_HEIGHT), Color.Black, TextFormatFlags.VerticalCenter);
                top += ITEM_HEIGHT;
                if (!item.IsOpen)
                {
                    continue;
                }
                foreach (ChatListSubItem subItem in item.SubItems)
                {
                    if (subItem == selectSubItem)
                    {
                        g.FillRectangle(Brushes.LightSteelBlue, 0, top, Width, SUB_ITEM_HEIGHT);
                    }
                    if (subItem.HeadImage != null && !(subItem.IsTwinkle && twinkleHide))
                    {
                        g.DrawImage(subItem.HeadImage, 6, top + 4, 32, 32);
                    }
                    TextRenderer.DrawText(g, subItem.DisplayName, Font, new Rectangle(44, top, Width - 44, SUB_ITEM_HEIGHT),
                        subItem.IsTwinkle && !twinkleHide ? Color.Red : ForeColor, TextFormatFlags.VerticalCenter);
                    top += SUB_ITEM_HEIGHT;
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            object hit = HitTest(e.Y);
            ChatListItem item = hit as ChatListItem;
            if (item != null)
            {
                item.IsOpen = !item.IsOpen;
                Relayout();
            }
            else if (hit != null)
            {
                SelectSubItem = (ChatListSubItem)hit;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            ChatListSubItem subItem = HitTest(e.Y) as ChatListSubItem;
            if (subItem != null)
            {
                subItem.IsTwinkle = false;
                if (DoubleClickSubItem != null)
                {
                    DoubleClickSubItem(this, subItem);
                }
            }
            base.OnMouseDoubleClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                twinkleTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
