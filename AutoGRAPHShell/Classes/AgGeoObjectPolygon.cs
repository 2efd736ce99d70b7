using System;
using System.Collections.Generic;
using System.Linq;
using KML;

namespace AutoGRAPHShell.Classes
{
    /// <summary>A geofence drawn through points: a polygon (with its holes) or a line.</summary>
    [Serializable]
    public class AgGeoObjectPolygon : AgGeoObject
    {
        public List<KMLSinglePoint> Points { get; }
        public List<List<KMLSinglePoint>> Holes { get; }

        /// <summary>False for a line (a KML multipoint object that is no polygon).</summary>
        public bool IsPolygon { get; }

        private readonly Type kmlType;

        public AgGeoObjectPolygon(KMLMultipointObject source)
        {
            kmlType = source.GetType();
            IsPolygon = source is KMLPolygon;
            Points = source.Points.Select(p => new KMLSinglePoint(p)).ToList();
            Holes = (source as KMLPolygon)?.Holes.Select(h => h.Select(p => new KMLSinglePoint(p)).ToList()).ToList() ?? new List<List<KMLSinglePoint>>();
        }

        public override bool IsEquals(KMLBaseObject kmlObject)
        {
            var multipoint = kmlObject as KMLMultipointObject;
            if (multipoint == null || multipoint.GetType() != kmlType || !SamePoints(multipoint.Points, Points))
                return false;
            var holes = (multipoint as KMLPolygon)?.Holes ?? new List<List<KMLSinglePoint>>();
            return holes.Count == Holes.Count && holes.Zip(Holes, SamePoints).All(same => same);
        }

        public override KMLBaseObject ToKML(string name, KMLStyle style, Guid id)
        {
            var result = (KMLMultipointObject)Activator.CreateInstance(kmlType);
            result.ID = id;
            result.Name = name;
            result.Style = style;
            result.StyleID = style?.ID;
            result.Points = Points.Select(p => new KMLSinglePoint(p)).ToList();
            if (result is KMLPolygon polygon)
                polygon.Holes = Holes.Select(h => h.Select(p => new KMLSinglePoint(p)).ToList()).ToList();
            return result;
        }

        private static bool SamePoints(List<KMLSinglePoint> a, List<KMLSinglePoint> b)
            => a.Count == b.Count && a.Zip(b, (p, q) => p.Latitude == q.Latitude && p.Longitude == q.Longitude && p.Altitude == q.Altitude).All(same => same);
    }
}
