using System;
using System.Drawing;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// How a geofence is drawn: fill and line colours (ARGB) and line width. A new ID is given whenever the style
    /// changes, so drawings made with an older style can be told apart.
    /// </summary>
    [Serializable]
    public class AgGeoFenceStyle
    {
        public AgGeoFenceStyle()
        {
        }

        public AgGeoFenceStyle(Color fillColor, Color lineColor, int lineWidth)
        {
            ID = Guid.NewGuid();
            FillColor = fillColor.ToArgb();
            LineColor = lineColor.ToArgb();
            LineWidth = lineWidth;
        }

        public Guid ID { get; set; }

        public int FillColor { get; set; }

        public int LineColor { get; set; }

        public int LineWidth { get; set; }
    }
}
