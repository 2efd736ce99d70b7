using System.Collections.Generic;
using GeoClasses;
using JallaDex;
using KML;
using Xunit;

namespace Tests.Maps
{
    // The map core's geometry the measuring tool, the geofence shapes and the geofence checks rest on.
    public class MapGeometryTests
    {
        [Fact]
        public void DistanceIsTheGreatCircleLengthInMetres()
        {
            // Moscow to Saint Petersburg: about 634 km along the great circle.
            double distance = Mathematics.GetDistance(55.7558, 37.6173, 59.9343, 30.3351);
            Assert.InRange(distance, 631000, 637000);
            Assert.Equal(0.0, Mathematics.GetDistance(55.7558, 37.6173, 55.7558, 37.6173));
        }

        [Fact]
        public void PointAtDistanceAndBearingLiesThatFarInThatDirection()
        {
            double lat = 0, lng = 0;
            Mathematics.GetNewGeoPoint(55.75, 37.62, 1000, 90, ref lat, ref lng);

            Assert.InRange(Mathematics.GetDistance(55.75, 37.62, lat, lng), 999, 1001);
            Assert.InRange(Mathematics.GetAzimuth(55.75, 37.62, lat, lng), 89.5, 90.5);
            Assert.True(lng > 37.62);
        }

        [Fact]
        public void PointWestwardAcrossTheDateLineWrapsToTheEasternSide()
        {
            // 10 km west of longitude -179.99 on the equator lies near 179.92.
            double lat = 0, lng = 0;
            Mathematics.GetNewGeoPoint(0, -179.99, 10000, 270, ref lat, ref lng);

            Assert.InRange(lng, 179.9, 180.0);
        }

        [Fact]
        public void RingTestTellsInsideOutsideAndEdgeOnGeofenceAndShapeVertices()
        {
            // An outer square with a hole: a point in the hole is inside the outer ring and inside
            // the hole's ring, which is how a geofence with a hole leaves it out.
            var outer = Ring(new[] { (0.0, 0.0), (0.0, 10.0), (10.0, 10.0), (10.0, 0.0) });
            var hole = Ring(new[] { (4.0, 4.0), (4.0, 6.0), (6.0, 6.0), (6.0, 4.0) });
            var vertices = new IntermediateCoordinates[outer.Count];
            for (int i = 0; i < outer.Count; i++)
                vertices[i].SetIntermediateCoordinates(outer[i].Lat, outer[i].Lng);

            // Arguments are (longitude, latitude).
            Assert.Equal(ePointToPoly.INSIDE, Mathematics.pointInsidePoligon(2.0, 2.0, outer));
            Assert.Equal(ePointToPoly.OUTSIDE, Mathematics.pointInsidePoligon(2.0, 2.0, hole));
            Assert.Equal(ePointToPoly.INSIDE, Mathematics.pointInsidePoligon(5.0, 5.0, hole));
            Assert.Equal(ePointToPoly.OUTSIDE, Mathematics.pointInsidePoligon(12.0, 5.0, outer));
            Assert.Equal(ePointToPoly.BOUNDARY, Mathematics.pointInsidePoligon(0.0, 5.0, outer));

            Assert.Equal(ePointToPoly.INSIDE, Mathematics.pointInsidePoligon(2.0, 2.0, vertices));
            Assert.Equal(ePointToPoly.OUTSIDE, Mathematics.pointInsidePoligon(12.0, 5.0, vertices));
        }

        static List<KMLSinglePoint> Ring((double lat, double lng)[] points)
        {
            var ring = new List<KMLSinglePoint>();
            foreach (var (lat, lng) in points)
                ring.Add(new KMLSinglePoint(lat, lng, 0));
            return ring;
        }
    }
}
