using System;
using System.Linq;
using KML;

namespace AutoGRAPHShell.Classes
{
    /// <summary>A geofence node's shapes, kept to hand them out again as KML objects.</summary>
    [Serializable]
    public class GeoCache
    {
        public GeoFence GeoFence { get; }

        public GeoCache(KMLBaseObject kmlObject)
        {
            GeoFence = new GeoFence(kmlObject);
        }

        /// <summary>
        /// The geofence as a KML object: its only shape, or a folder of its shapes when it has several;
        /// null when it has none.
        /// </summary>
        public KMLBaseObject GetKMLObject(string name, KMLStyle style = null, Guid id = default(Guid))
        {
            if (GeoFence.GeoObjects.Count == 0)
                return null;
            if (GeoFence.GeoObjects.Count == 1)
                return GeoFence.GeoObjects[0].ToKML(name, style, id);
            var folder = new KMLFolder(id, name);
            folder.Items.AddRange(GeoFence.GeoObjects.Select(geoObject => geoObject.ToKML(name, style, Guid.NewGuid())));
            return folder;
        }
    }
}
