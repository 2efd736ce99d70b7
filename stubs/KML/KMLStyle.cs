// Stand-in for the maker's KML library: the style (fill, line colour and width) an object is drawn with.
using System;
using System.Drawing;
using System.Globalization;
using System.Xml.Linq;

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
        /// <summary>The icon a point of this style is drawn with; null when it has none.</summary>
        public KMLStyleIcon Icon { get; set; }

        public KMLStyle()
        {
        }

        public KMLStyle(Color fillColor, Color lineColor, float lineWidth)
        {
            FillColor = fillColor;
            LineColor = lineColor;
            LineWidth = lineWidth;
            Fill = new KMLStylePolygon { Color = fillColor };
            Line = new KMLStyleLine { Color = lineColor, Width = lineWidth };
            ID = Guid.NewGuid().ToString();
        }

        /// <summary>A copy of the style (its line and fill parts are copied too).</summary>
        public object Clone()
        {
            var copy = new KMLStyle(this) { Icon = Icon };
            if (Fill != null)
                copy.Fill = new KMLStylePolygon { Color = Fill.Color };
            if (Line != null)
                copy.Line = new KMLStyleLine { Color = Line.Color, Width = Line.Width };
            return copy;
        }

        /// <summary>A copy of a style.</summary>
        public KMLStyle(KMLStyle style)
        {
            FillColor = style.FillColor;
            LineColor = style.LineColor;
            LineWidth = style.LineWidth;
            ID = style.ID;
            Fill = style.Fill;
            Line = style.Line;
        }

        public KMLStyle(Color fillColor, Color lineColor, double lineWidth)
            : this(fillColor, lineColor, (float)lineWidth)
        {
        }

        /// <summary>The style a KML Style element written by ToXElement holds.</summary>
        public KMLStyle(XElement element)
        {
            ID = (string)element.Attribute("id");
            var line = element.Element("LineStyle");
            var poly = element.Element("PolyStyle");
            if (line != null)
            {
                LineColor = ParseColor((string)line.Element("color"));
                var width = (string)line.Element("width");
                LineWidth = string.IsNullOrEmpty(width) ? 0 : float.Parse(width, CultureInfo.InvariantCulture);
                Line = new KMLStyleLine { Color = LineColor, Width = LineWidth };
            }
            if (poly != null)
            {
                FillColor = ParseColor((string)poly.Element("color"));
                Fill = new KMLStylePolygon { Color = FillColor };
            }
        }

        /// <summary>The style as a KML Style element (colours as KML writes them: aabbggrr).</summary>
        public XElement ToXElement()
        {
            var element = new XElement("Style",
                new XElement("LineStyle",
                    new XElement("color", ColorText(LineColor)),
                    new XElement("width", LineWidth.ToString("R", CultureInfo.InvariantCulture))),
                new XElement("PolyStyle", new XElement("color", ColorText(FillColor))));
            if (ID != null)
                element.Add(new XAttribute("id", ID));
            return element;
        }

        /// <summary>Whether the other style is written the same way.</summary>
        public bool IsEqual(KMLStyle other)
        {
            return other != null && XNode.DeepEquals(ToXElement(), other.ToXElement());
        }

        private static string ColorText(Color color)
        {
            return color.A.ToString("x2") + color.B.ToString("x2") + color.G.ToString("x2") + color.R.ToString("x2");
        }

        private static Color ParseColor(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Length != 8)
                return Color.Empty;
            var value = uint.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return Color.FromArgb((int)(value >> 24), (int)(value & 0xFF), (int)((value >> 8) & 0xFF), (int)((value >> 16) & 0xFF));
        }
    }
}
