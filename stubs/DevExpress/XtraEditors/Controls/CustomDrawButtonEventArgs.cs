// Stand-in for DevExpress.XtraEditors.Controls.CustomDrawButtonEventArgs: an editor button about to be drawn.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class CustomDrawButtonEventArgs : EventArgs
    {
        public CustomDrawButtonEventArgs(EditorButton button)
        {
            Button = button;
        }

        /// <summary>The button; a handler may change it (e.g. disable it) before it is drawn.</summary>
        public EditorButton Button { get; }

        public bool Handled { get; set; }
    }
}
