/*
 * Supplies the nested data types used during field processing and the loop that turns geofences
 * into processed fields. The struct initializer derives ellipsoid constants and series
 * coefficients from two radii. Scale, Range and the counter and point holders are plain
 * containers. GEOFENCE_AREA bundles a scale, matrix, origin and two counter sets. ProcessGeofences
 * lazily loads each geofence polygon, builds its Tab, runs every implement track through
 * ProcessTrack, and yields one ProcessedField per geofence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using AGInterfaces;
using KML;

#pragma warning disable
namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class FieldsProcessing
    {
        public partial struct TUTMVarsAndConsts
        {
            /// <summary>
            /// Must run before the coefficients are read. dr is the flattening (a - b) / a, dt =
            /// dr(2 - dr) is the first eccentricity squared, and du = dt / (1 - dt) the second. For
            /// example, radii 100 and 99 give dr = 0.01, dt = 0.0199 and du ≈ 0.0203.
            /// </summary>
            internal void Initialize(double equatorialRadius, double polarRadius)
            {
                dn = equatorialRadius;
                // Arc length of one degree on the equatorial radius: radius times pi over 180.
                dp = equatorialRadius * 3.141592653589793 / 180d;
                dq = polarRadius;
                dv = 0.9996;
                dw = 500000d;
                dx = 0d;
                dr = (dn - dq) / dn;
                ds = 0.0818191909289062;
                dt = dr * (2d - dr);
                du = dt / (1d - dt);
                // Powers of dt, reused by the series below so each power is computed once.
                double e4 = dt * dt;
                double e6 = e4 * dt;
                double e8 = e6 * dt;
                // dy to eb are series in dt truncated at the third power. ec to ef also use the
                // fourth power (e8).
                dy = 1d - dt / 4d - 3d * e4 / 64d - 5d * e6 / 256d;
                dz = 3d * dt / 8d + 3d * e4 / 32d + 45d * e6 / 1024d;
                ea = 15d * e4 / 256d + 45d * e6 / 1024d;
                eb = 35d * e6 / 3072d;
                ec = dt / 2d + 5d * e4 / 24d + e6 / 12d + 13d * e8 / 360d;
                ed = 7d * e4 / 48d + 29d * e6 / 240d + 811d * e8 / 11520d;
                ee = 7d * e6 / 120d + 81d * e8 / 1120d;
                ef = 4279d * e8 / 161280d;
            }
        }
        public partial class Scale
        {
            internal double X;
            internal double Y;

            internal Scale(double x, double y)
            {
                X = x;
                Y = y;
            }
        }
        /// <summary>
        /// A mutable integer interval. Callers keep Min &lt;= Max themselves; neither method
        /// enforces it.
        /// </summary>
        public struct Range
        {
            internal int Min;
            internal int Max;

            internal Range(int min, int max)
            {
                Min = min;
                Max = max;
            }



            /// <summary>
            /// Widens the interval just enough to include value. Range(5,5).Extend(2) gives (2,5).
            /// </summary>
            internal void Extend(int value)
            {
                if (value < Min)
                    Min = value;
                if (value > Max)
                    Max = value;
            }

            /// <summary>
            /// Clamps each bound to the given limits. Range(2,5).Restrict(3,10) gives (3,5). Min
            /// can end above Max if the interval lies wholly outside the limits.
            /// </summary>
            internal void Restrict(int min, int max)
            {
                if (Min < min)
                    Min = min;
                if (Max > max)
                    Max = max;
            }
        }
        internal sealed partial class GEOFENCE_AREA
        {
            internal FieldsProcessing.Scale AreaScale;
            public Matrix AreaMatrix;
            internal AreaPoint Origin;
            internal FieldsProcessing.POINTS_OCCUPANCY_COUNTERS PointsCounters;
            internal FieldsProcessing.TRIANGLE_COUNTERS TriangleCounters;
            internal double FirstMeasure;
            internal double SecondMeasure;

            /// <summary>
            /// Every field is assigned before et() is called, so et runs on a fully populated area.
            /// </summary>
            internal GEOFENCE_AREA(FieldsProcessing.Scale scale, Matrix matrix, AreaPoint origin, FieldsProcessing.POINTS_OCCUPANCY_COUNTERS pointsCounters, FieldsProcessing.TRIANGLE_COUNTERS triangleCounters)
            {
                AreaScale = scale;
                AreaMatrix = matrix;
                Origin = origin;
                PointsCounters = pointsCounters;
                TriangleCounters = triangleCounters;
                et();
            }
        }

        internal sealed class PolyMapping
        {
            internal AreaPoint Point1;
            internal AreaPoint Point2;
            internal AreaPoint Point3;
            internal AreaPoint Point4;
            internal AreaPoint Point5;
            internal AreaPoint Point6;
            internal AreaPoint Point7;
            internal AreaPoint Point8;

            public PolyMapping()
            {
            }
        }
        internal sealed class TRIANGLE_COUNTERS
        {
            internal double Counter1;
            internal double Counter2;
            internal double Counter3;
            internal double Counter4;

            public TRIANGLE_COUNTERS()
            { 
            }
        }
        internal sealed class TBoundaryPoint
        {
            internal double Value1;
            internal double Value2;
            internal double Value3;
            internal double Value4;
            internal double Value5;
            internal double Value6;
            internal double Value7;

            public TBoundaryPoint()
            {

            }
        }
        internal sealed class POINTS_OCCUPANCY_COUNTERS
        {
            internal double Counter1;
            internal double Counter2;
            internal double Counter3;
            internal double Counter4;
            internal double Counter5;
            internal double Counter6;

            internal POINTS_OCCUPANCY_COUNTERS(double counter1, double counter2, double counter3, double counter4, double counter5, double counter6)
            {
                Counter1 = counter1;
                Counter2 = counter2;
                Counter3 = counter3;
                Counter4 = counter4;
                Counter5 = counter5;
                Counter6 = counter6;
            }
        }

        /// <summary>
        /// Lazy iterator: no work happens until the caller enumerates. Each geofence gets an equal
        /// share of 80 progress units. With 4 geofences, each gets 20.
        /// </summary>
        internal IEnumerable<ProcessedField> ProcessGeofences(ICollection<GeoFenceImplements> geofences, int processingMode, bool processingFlag, CancellationToken cancellationToken, ReportProgress progress)
        {
            // An empty collection yields Infinity here rather than throwing, and the loop body
            // never runs.
            double geofenceProgressShare = 80d / geofences.Count;
            int geofenceIndex = 0;
            foreach (GeoFenceImplements geofence in geofences)
            {
                // Geofences without a polygon are skipped, and geofenceIndex does not advance for
                // them.
                KMLPolygon polygon = df(geofence.Guid);
                if (polygon == null)
                    continue;

                // dm() runs before CreateTab for each geofence.
                dm();
                Tab area = CreateTab(polygon);
                // A missing matrix ends the whole enumeration, not only this geofence.
                if (area.Matrix == null)
                    yield break;

                DeviceImplements[] devicesImplements = geofence.GetDevicesImplements();
                // Total track points across all implements of all devices, so ProcessTrack can
                // report progress against the whole geofence.
                int totalPoints = devicesImplements.SelectMany(d => d.Implements).SelectMany(i => i.TrackPoints).Count();
                int processedPoints = 0;
                foreach (DeviceImplements device in devicesImplements)
                {
                    foreach (ImplementTrackPoints implement in device.Implements)
                    {
                        // The scale is set per implement, before its track is processed.
                        SetUnitsScale(implement.Units, area.Scale.Factor);
                        // processedPoints is passed as the offset before this track's points are
                        // added.
                        ProcessTrack(implement, area, processingMode, processingFlag, geofenceProgressShare, geofenceIndex, totalPoints, processedPoints, cancellationToken, progress);
                        processedPoints += implement.TrackPoints.Length;
                        if (cancellationToken.IsCancellationRequested)
                            yield break;
                    }
                    // After processing, duplicate implements with the same ImplementId collapse to
                    // the first occurrence. Single-implement devices are left untouched.
                    if (device.Implements.Length > 1)
                        device.Implements = device.Implements.GroupBy(i => i.ImplementId).Select(g => g.FirstOrDefault()).ToArray();
                }

                ProcessedField field = UpdateFieldImage(area, processingFlag);
                field.DevicesImplements = devicesImplements;
                field.GeofenceName = ((KMLBaseObject)polygon).Name;
                // Cancellation checked again so a cancelled run yields no partially built field.
                if (cancellationToken.IsCancellationRequested)
                    yield break;

                yield return field;
                // Advances only when the consumer requests the next element.
                geofenceIndex++;
            }
        }
	}
}
