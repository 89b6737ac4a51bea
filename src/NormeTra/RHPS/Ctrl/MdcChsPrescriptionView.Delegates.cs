/*
 * Declares, inside a partial user control, four delegate types for callbacks: two pass only a
 * string id, and two take the standard sender and EventArgs pair.
 */
using System;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;


namespace NormeTra.RHPS.Ctrl
{
    public partial class MdcChsPrescriptionView : UserControl
    {
        #region 事件和委托

        public delegate void OpenPageHandler(string id);//处方笺显示区打开处方调用

        /// <summary>
        /// Handlers receive only the id string, with no sender.
        /// </summary>
        public delegate void SelectChsMdcFormulaeHandler(string id);

        /// <summary>
        /// Same signature as EventHandler, so existing sender/EventArgs methods can be bound.
        /// </summary>
        public delegate void MdcAddPrescriptionHandler(object sender, EventArgs e);

        /// <summary>
        /// Also shaped like EventHandler.
        /// </summary>
        public delegate void MdcPrescriptionRowEnter(object sender, EventArgs e);


        #endregion
    }
}
