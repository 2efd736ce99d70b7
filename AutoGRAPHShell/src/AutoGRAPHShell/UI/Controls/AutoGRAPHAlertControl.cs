/*
 * Makes the DevExpress alerter show its popups as AgAlertForm instead of its default form.
 * AgAlertForm adds public Raise methods that call the form's protected mouse handlers, so other
 * code can push mouse input into a popup as if the user had produced it.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;

#endregion

namespace AutoGRAPHShell.UI.Controls
{
    public class AgAlertControl : AlertControl
    {
        /// <summary>
        /// The alerter calls this factory to build a popup, and location, owner and alert info are
        /// passed through unchanged.
        /// </summary>
        protected override AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info)
        {
            return new AgAlertForm(location, control, info);
        }
    }

    public class AgAlertForm : AlertForm, IMouseEventRaiser
    {
        /// <summary>
        /// Builds a form at the origin with no owning alert control and no alert info.
        /// </summary>
        public AgAlertForm() 
            : base(Point.Empty, null, null)
        {
        }

        public AgAlertForm(Point location, IAlertControl control, AlertInfo info) 
            : base(location, control, info)
        {
        }

        public void RaiseMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        public void RaiseMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        public void RaiseMouseClick(MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        public void RaiseMouseMove(MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        /// <summary>
        /// Enter and leave carry no position, so the handlers get EventArgs.Empty.
        /// </summary>
        public void RaiseMouseEnter()
        {
            OnMouseEnter(EventArgs.Empty);
        }

        public void RaiseMouseLeave()
        {
            OnMouseLeave(EventArgs.Empty);
        }
    }
}
