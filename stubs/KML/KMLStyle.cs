// Stand-in for the maker's KML library: the style (fill, line colour and width) an object is drawn with.
using System;
using System.Drawing;

namespace KML
{
    /// <summary>
    /// How a KML object is drawn: fill colour, line colour and line width.
    /// </summary>
    [Serializable]
    public class KMLStyle
    {
        public Color FillColor { get; set; }
        public Color LineColor { get; set; }
        public float LineWidth { get; set; }
        public string ID { get; set; }
        public KMLStylePolygon Fill { get; set; }
        public KMLStyleLine Line { get; set; }

        public KMLStyle()
        {
        }

        public KMLStyle(Color fillColor, Color lineColor, float lineWidth)
        {
            FillColor = fillColor;
            LineColor = lineColor;
            LineWidth = lineWidth;
        }
    }
}
