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

        /// <summary>The full form: the control and object the hint is for, its text and title, where and how it shows.</summary>
        public ToolTipControllerShowEventArgs(System.Windows.Forms.Control control, object selectedObject, string toolTip, string title,
            ToolTipLocation location, bool showBeak, bool rounded, int roundRadius, ToolTipStyle style, ToolTipIconType iconType,
            ToolTipIconSize iconSize, object imageList, int imageIndex, AppearanceObject appearance, AppearanceObject appearanceTitle)
        {
            SelectedObject = selectedObject;
            ToolTip = toolTip;
            Title = title;
            ToolTipLocation = location;
            ShowBeak = showBeak;
        }

        public ToolTipLocation ToolTipLocation { get; set; }
        public bool ShowBeak { get; set; }

        public object SelectedObject { get; }
        /// <summary>The object's bounds in screen coordinates.</summary>
        public Rectangle ObjectBounds { get; }
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public bool Show { get; set; } = true;
        public SuperToolTip SuperTip { get; set; }
    }
}
