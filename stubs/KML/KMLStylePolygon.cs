// Stand-in for the maker's KML library: the fill part of a style.
using System;
using System.Drawing;

namespace KML
{
    [Serializable]
    public class KMLStylePolygon : KMLStyleLabel
    {
    }
}
