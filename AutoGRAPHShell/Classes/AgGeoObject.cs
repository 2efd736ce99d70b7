using System;
using KML;

namespace AutoGRAPHShell.Classes
{
    /// <summary>One shape of a geofence as the shell keeps it: built from a KML object and written back to one.</summary>
    [Serializable]
    public abstract class AgGeoObject
    {
        /// <summary>Whether the KML object describes this same shape.</summary>
        public abstract bool IsEquals(KMLBaseObject kmlObject);

        /// <summary>The shape as a KML object with the given name, style and id.</summary>
        public abstract KMLBaseObject ToKML(string name, KMLStyle style, Guid id);

        /// <summary>The shape for a KML object; null for an object that is no shape (folder).</summary>
        public static AgGeoObject FromKML(KMLBaseObject kmlObject)
        {
            if (kmlObject is KMLPoint point)
                return new AgGeoObjectCircle(new KMLSinglePoint(point.Lat, point.Lng, 0), point.Radius);
            if (kmlObject is KMLMultipointObject multipoint)
                return new AgGeoObjectPolygon(multipoint);
            return null;
        }
    }
}
