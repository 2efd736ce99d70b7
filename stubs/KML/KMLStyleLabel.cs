// Stand-in for the maker's KML library: the coloured part of a style (its fill or its line).
using System;
using System.Drawing;

namespace KML
{
    [Serializable]
    public class KMLStyleLabel
    {
        public Color Color { get; set; }
    }
}
