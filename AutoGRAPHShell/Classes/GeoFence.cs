using System;
using System.Collections.Generic;
using System.Linq;
using KML;

namespace AutoGRAPHShell.Classes
{
    /// <summary>The shapes of one geofence (a KML object, or the shapes of a KML folder).</summary>
    [Serializable]
    public class GeoFence
    {
        public List<AgGeoObject> GeoObjects { get; } = new List<AgGeoObject>();

        public GeoFence(KMLBaseObject kmlObject)
        {
            foreach (var item in Flatten(kmlObject))
            {
                var geoObject = AgGeoObject.FromKML(item);
                if (geoObject != null)
                    GeoObjects.Add(geoObject);
            }
        }

        /// <summary>Whether the KML object describes the same shapes, in the same order.</summary>
        public bool IsEquals(KMLBaseObject kmlObject)
        {
            var items = Flatten(kmlObject).Where(item => !(item is KMLFolder)).ToList();
            return items.Count == GeoObjects.Count && items.Zip(GeoObjects, (item, geoObject) => geoObject.IsEquals(item)).All(same => same);
        }

        private static IEnumerable<KMLBaseObject> Flatten(KMLBaseObject kmlObject)
        {
            if (kmlObject is KMLFolder folder)
                return folder.Items.SelectMany(Flatten);
            return kmlObject == null ? Enumerable.Empty<KMLBaseObject>() : new[] { kmlObject };
        }
    }
}
