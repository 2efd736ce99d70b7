// Stand-in for the maker's KML library: the line part of a style.
using System;
using System.Drawing;

namespace KML
{
    [Serializable]
    public class KMLStyleLine : KMLStyleLabel
    {
        public double Width { get; set; }
    }
}
