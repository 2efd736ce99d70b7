// Stand-in for the maker's KML library: the line part of a style.
using System;
using System.Drawing;

namespace KML
{
    [Serializable]
    public class KMLStyleLine
    {
        public Color Color { get; set; }
        public float Width { get; set; }
    }
}
