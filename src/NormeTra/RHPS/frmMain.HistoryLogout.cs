/*
 * Greys the head image of each history chat entry by reloading the file at its HeadImagePath and
 * passing it through Tool.ToImageGray.
 */
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.BLL;
using NormeTra.BRIMETEC.Model;
using Tool = NormeTra.RHPS.Common.Tool;

namespace NormeTra.RHPS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// 注销历史对话
        /// </summary>
        private void LoginOutHistorySuffererAll()
        {
            // Each item has its own try, so a missing or unreadable image file skips only that
            // entry and the loop moves on to the rest.
            foreach (NormeTra.MIRIVEX.Ctrl.ChatListSubItem userItem in historyGroup.SubItems)
            {
                try
                {
                    if ((userItem != null))
                    {
                        userItem.HeadImage = null;
                        userItem.HeadImage = Tool.ToImageGray(Image.FromFile(userItem.HeadImagePath));
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Static, so one value is shared by every frmMain instance; it is null until something
        /// assigns it.
        /// </summary>
        private static frmCurrentState State = null;
    }
}
