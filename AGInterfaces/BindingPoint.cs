using System;

namespace AGInterfaces
{
    /// <summary>
    /// Ties a pixel of a field image to the geographic point drawn there, so the image can be laid
    /// over a map. LatType and LngType give the hemisphere letters of the point.
    /// </summary>
    [Serializable]
    public class BindingPoint
    {
        public int X { get; set; }

        public int Y { get; set; }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public string LatType => Lat < 0 ? "S" : "N";

        public string LngType => Lng < 0 ? "W" : "E";

        public BindingPoint(int x, int y, double lat, double lng)
        {
            X = x;
            Y = y;
            Lat = lat;
            Lng = lng;
        }
    }
}
