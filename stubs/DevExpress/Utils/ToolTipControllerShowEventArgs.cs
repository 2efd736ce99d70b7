// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>A tooltip about to be shown for an object: where the object lies on screen, and the text, which a handler may change.</summary>
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs(object selectedObject, Rectangle objectBounds, string toolTip)
        {
            SelectedObject = selectedObject;
            ObjectBounds = objectBounds;
            ToolTip = toolTip;
        }

        public object SelectedObject { get; }
        /// <summary>The object's bounds in screen coordinates.</summary>
        public Rectangle ObjectBounds { get; }
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public bool Show { get; set; } = true;
        public SuperToolTip SuperTip { get; set; }
    }
}
