// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>An area a view is about to draw (such as the empty space under the rows); a handler may draw it itself.</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance ?? new AppearanceObject();
        }

        /// <summary>For the kinds of area that keep these values themselves (a grid cell).</summary>
        protected CustomDrawEventArgs()
        {
        }

        public virtual GraphicsCache Cache { get; }
        public Graphics Graphics => Cache?.Graphics;
        public virtual Rectangle Bounds { get; }
        public virtual AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }
}
