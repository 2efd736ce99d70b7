// Stand-in for DevExpress.Utils.DXMouseEventArgs: mouse event data a handler can mark as handled.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class DXMouseEventArgs : MouseEventArgs
    {
        /// <summary>The event data as DXMouseEventArgs: the same object when it already is one, else a copy.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }

        /// <summary>The event data of a control's event as DXMouseEventArgs: the mouse data when the event has it,
        /// else the mouse's present position in the control's coordinates.</summary>
        public static DXMouseEventArgs GetMouseArgs(Control control, System.EventArgs e)
        {
            var mouse = e as MouseEventArgs;
            if (mouse != null)
                return GetMouseArgs(mouse);
            var point = control.PointToClient(Control.MousePosition);
            return new DXMouseEventArgs(Control.MouseButtons, 0, point.X, point.Y, 0);
        }

        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }
    }
}
