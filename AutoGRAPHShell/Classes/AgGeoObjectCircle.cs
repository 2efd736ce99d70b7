using System;
using KML;

namespace AutoGRAPHShell.Classes
{
    /// <summary>A round geofence: centre point and radius in metres (a KML point with a radius).</summary>
    [Serializable]
    public class AgGeoObjectCircle : AgGeoObject
    {
        public KMLSinglePoint Centr { get; set; }
        public int Radius { get; set; }

        public AgGeoObjectCircle(KMLSinglePoint centr, int radius)
        {
            Centr = centr;
            Radius = radius;
        }

        public override bool IsEquals(KMLBaseObject kmlObject)
            => kmlObject is KMLPoint point && point.Lat == Centr.Latitude && point.Lng == Centr.Longitude && point.Radius == Radius;

        public override KMLBaseObject ToKML(string name, KMLStyle style, Guid id)
            => new KMLPoint(style, id, name, Centr.Latitude, Centr.Longitude) { Radius = Radius };
    }
}
