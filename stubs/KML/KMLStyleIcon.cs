// Stand-in for the maker's KML library: the icon of a style (the address of its image).
using System;

namespace KML
{
    [Serializable]
    public class KMLStyleIcon
    {
        public string Href { get; set; }

        public KMLStyleIcon(string href)
        {
            Href = href;
        }
    }
}
