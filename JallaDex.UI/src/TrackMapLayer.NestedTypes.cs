/*
 * Holds the precomputed drawing data for the track map layer, built once in constructors so
 * drawing code can read it without recomputing. CarTrackView takes one vehicle's points, circles,
 * polygons and path. It builds a CircleSet per circle group, whose CircleGeometry entries compute
 * their edge points in Load, and a PhotoStyle per polygon with its bounding corners. Its Trails
 * array starts as default LayerSlice values, one per point, which CalculateSegment and SetPosition
 * fill. DrawContext pairs a Graphics with a SymbolRenderer over it and a bounding rectangle
 * widened by half a marker. CarDisplayState groups CarTrackView objects with display flags.
 */
using AGInterfaces;
using JallaDex.UI;
using GeoClasses;
using System;
using System.Drawing;

internal sealed partial class TrackMapLayer : ShellHost
{
    private sealed partial class DrawContext
    {
        internal SymbolRenderer Context;
        internal System.Drawing.Graphics Canvas;
        internal int MinLongitude;
        internal int MinLatitude;
        internal int MaxLongitude;
        internal int Height;
        internal int MaxX;
        internal int MaxY;
        internal int CenterX;
        internal int CenterY;
        internal float TitleSize = 15f;
        internal float TextSize = 14f;
        internal System.Drawing.SolidBrush TextBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
        internal PointDouble Anchor = new PointDouble();
        internal PointDouble StartPoint = new PointDouble();
        internal PointDouble EndPoint = new PointDouble();
        internal int LineWidth = 2;

        internal DrawContext(System.Drawing.Graphics graphics, int left, int top, int right, int bottom, int markerSize)
        {
            int half;
            Canvas = graphics;
            // The shift halves the marker size with integer division, so an odd size rounds down:
            // a markerSize of 9 gives half = 4.
            half = markerSize >> 1;
            // CenterX and CenterY push the right and bottom edges out by half a marker, while MaxX
            // and MaxY pull the left and top edges in. For left 0, top 0, right 800, bottom 600
            // and markerSize 10, that gives MaxX -5, MaxY -5, CenterX 805 and CenterY 605.
            CenterX = right + half;
            Height = bottom;
            MaxLongitude = right;
            MinLatitude = top;
            MinLongitude = left;
            MaxX = left - half;
            // The renderer wraps the same Graphics as Canvas, so drawing through either lands on
            // one surface.
            Context = new SymbolRenderer(graphics);
            MaxY = top - half;
            CenterY = bottom + half;
        }
    }

    private struct CircleGeometry
    {
        internal IntermediateCoordinates Center;
        internal double Radius;
        internal IntermediateCoordinates SouthEdge;
        internal IntermediateCoordinates EastEdge;

        internal void Load(Circle circle)
        {
            Radius = circle.radius;
            Center.SetIntermediateCoordinates(circle.centr.latitude, circle.centr.longitude);
            // The edge point is taken at bearing 180 when the center has a negative latitude, and
            // at bearing 0 otherwise. A center at latitude -10 uses 180, while one at 0 or above
            // uses 0.
            if (Center.Latitude < 0d)
            {
                JallaDex.Mathematics.GetNewGeoPoint(Center.Latitude, Center.Longitude, Radius, 180d, ref SouthEdge);
            }
            else
            {
                JallaDex.Mathematics.GetNewGeoPoint(Center.Latitude, Center.Longitude, Radius, 0d, ref SouthEdge);
            }
            // EastEdge is always taken at bearing 90 with the same radius, whichever hemisphere
            // the center is in.
            JallaDex.Mathematics.GetNewGeoPoint(Center.Latitude, Center.Longitude, Radius, 90d, ref EastEdge);
        }
    }

    private sealed class CircleSet
    {
        internal CircleGeometry[] Circles;
        internal Color Color;

        internal CircleSet(Circles circleGroup)
        {
            Color = circleGroup.color;
            Circle[] source;
            int index = 0;
            // A null or empty circle list leaves Circles null rather than an empty array, so
            // readers must check for null before looping.
            if ((source = circleGroup.circles) != null && source.Length != 0)
            {
                Circles = new CircleGeometry[source.Length];
                // The loop tests its bound only after the first pass. The check above guarantees
                // at least one source circle, so index 0 always exists.
                while (true)
                {
                    // Load is called on the array element itself, not on a copy, so the struct's
                    // fields are filled in place.
                    Circles[index].Load(source[index]);
                    index++;
                    if (index >= Circles.Length)
                    {
                        break;
                    }
                }
            }
            else
            {
                Circles = null;
            }
        }
    }

    private sealed class PhotoStyle
    {
        internal IntermediateCoordinates MinCorner;
        internal IntermediateCoordinates MaxCorner;
        internal PointF[] Points;
        internal IntermediateCoordinates[] Vertices;
        internal Color FillColor;

        internal PhotoStyle(IUnitPolygon polygon)
        {
            // The bounding box starts inverted, so the first vertex sets both the minimum and the
            // maximum. With zero area points, MinCorner stays at double.MaxValue and MaxCorner at
            // double.MinValue.
            double minLatitude = double.MaxValue;
            double minLongitude = double.MaxValue;
            double maxLatitude = double.MinValue;
            double maxLongitude = double.MinValue;
            // This dereferences AreaPoints without a check. CarTrackView only builds a PhotoStyle
            // when AreaPoints is non-null.
            var areaPoints = polygon.AreaPoints;
            Vertices = new IntermediateCoordinates[areaPoints.Length];
            int i;
            FillColor = polygon.FillColor;
            for (i = 0; i < Vertices.Length; i++)
            {
                var coordinates = areaPoints[i].Coordinates;
                Vertices[i].SetIntermediateCoordinates(coordinates.latitude, coordinates.longitude);
                if (minLatitude > coordinates.latitude)
                {
                    minLatitude = coordinates.latitude;
                }
                if (maxLatitude < coordinates.latitude)
                {
                    maxLatitude = coordinates.latitude;
                }
                if (minLongitude > coordinates.longitude)
                {
                    minLongitude = coordinates.longitude;
                }
                if (maxLongitude < coordinates.longitude)
                {
                    maxLongitude = coordinates.longitude;
                }
            }
            // Points has one slot per vertex but is left at zero here.
            Points = new PointF[Vertices.Length];
            MinCorner.SetIntermediateCoordinates(minLatitude, minLongitude);
            MaxCorner.SetIntermediateCoordinates(maxLatitude, maxLongitude);
        }
    }

    /// <summary>
    /// A new state starts with labels and photos shown, Opacity at 255 and Scale at 1. Every other
    /// flag starts false.
    /// </summary>
    private sealed class CarDisplayState
    {
        internal CarTrackView[] Cars;
        internal int SelectedIndex;
        internal bool IsActive;
        internal object Tag;
        internal MapViewport Status;
        internal bool IsHighlighted;
        internal bool IsFollowing;
        internal bool ShowLabel = true;
        internal bool ShowTrail;
        internal bool ShowPhotos = true;
        internal bool ShowMarker;
        internal bool IsFocused;
        internal bool IsLocked;
        internal int Opacity = 255;
        internal bool HasAlert;
        internal bool IsHovered;
        internal bool IsStale;
        internal bool IsPinned;
        internal float Scale = 1f;
    }

    private struct LayerSlice
    {
        internal PointF Position;
        internal PointF Target;
        internal float Distance;
        internal bool IsVisible;
        internal bool IsFinal;
        internal bool IsFar;
        internal float DeltaX;
        internal float DeltaY;
        internal float CosAngle;
        internal float SinAngle;
        internal float Speed;
        internal float Altitude;
        internal float Time;
        internal int Segment;

        internal void SetPosition(float x, float y)
        {
            Position.X = x;
            Position.Y = y;
            // Both short overloads mark the slice not visible and leave Target and Distance
            // unchanged. The two-argument form also clears IsFinal.
            IsVisible = false;
            IsFinal = false;
        }

        internal void SetPosition(float x, float y, bool isFinal)
        {
            Position.X = x;
            IsFinal = isFinal;
            Position.Y = y;
            IsVisible = false;
        }

        internal void SetPosition(float x, float y, float targetX, float targetY, bool isFinal)
        {
            Position.X = x;
            IsFinal = isFinal;
            Position.Y = y;
            Target.X = targetX;
            // IsFar reads the Distance stored by the last CalculateSegment call, so that call must
            // come first for the flag to match this segment.
            IsFar = Distance > 100000f;
            Target.Y = targetY;
            IsVisible = true;
        }

        internal float CalculateSegment(float x, float y, float previousX, float previousY, float offset)
        {
            DeltaX = x - previousX;
            DeltaY = y - previousY;
            // When the two points coincide, Distance is 0 and both direction values become NaN
            // through float division.
            Distance = (float)Math.Sqrt(DeltaX * DeltaX + DeltaY * DeltaY);
            CosAngle = DeltaX / Distance;
            // The Y difference is negated, so SinAngle is positive when y decreases.
            SinAngle = -DeltaY / Distance;
            // Speed and Altitude keep the previous point's x and y, and Time keeps the offset
            // passed in, before it is advanced.
            Speed = previousX;
            Altitude = previousY;
            Time = offset;
            offset += Distance;
            // The running offset is split into whole 150-unit steps and a remainder. An offset of
            // 100 plus a distance of 250 gives 350, so Segment is 2 and the method returns 50,
            // which the caller can pass in for the next segment.
            Segment = (int)(offset / 150f);
            return offset - Segment * 150;
        }
    }

    private sealed class CarTrackView
    {
        internal TrackPoint[] TrackPoints;
        internal IntermediateCoordinates[] Waypoints;
        internal LayerSlice[] Trails;
        internal CircleSet[] Circles;
        internal PhotoInfo[] Photos;
        internal PhotoStyle[] Polygons;
        internal Guid CarId;
        internal CarInfoForMap CarInfo;
        internal TrackStatusesInfo[] Statuses;
        internal Color TrackColor;
        internal Coordinates[] Path;

        internal CarTrackView(CarInfoForMap carInfo, TrackPoint[] trackPoints, Circles[] circles, PhotoInfo[] photos, IUnitPolygon[] polygons, Color trackColor, Coordinates[] path)
        {
            int pointIndex;
            Coordinates point;
            int circleIndex, polygonIndex;
            IUnitPolygon polygon;
            CarInfo = carInfo;
            TrackColor = trackColor;
            // A missing carInfo gives Guid.Empty as the id instead of throwing.
            CarId = (carInfo == null) ? Guid.Empty : carInfo.VehicleId;
            TrackPoints = trackPoints;
            // trackPoints must be non-null. Waypoints and Trails have one slot per track point,
            // and the slots line up by index.
            Waypoints = new IntermediateCoordinates[trackPoints.Length];
            Trails = new LayerSlice[trackPoints.Length];
            pointIndex = 0;
            while (pointIndex < trackPoints.Length)
            {
                point = trackPoints[pointIndex].coordinates;
                Waypoints[pointIndex].SetIntermediateCoordinates(point.latitude, point.longitude);
                pointIndex++;
            }
            if (circles != null && circles.Length != 0)
            {
                Circles = new CircleSet[circles.Length];
                for (circleIndex = 0; circleIndex < Circles.Length; circleIndex++)
                {
                    Circles[circleIndex] = new CircleSet(circles[circleIndex]);
                }
            }
            else
            {
                Circles = null;
            }
            // Photos keeps the caller's array reference, so later changes to that array show
            // through here.
            Photos = photos;
            if (polygons != null)
            {
                // Unlike circles, an empty polygon array gives an empty array here, not null. A
                // slot is null where the input polygon or its AreaPoints is null, and comparing as
                // object means only a real null reference counts.
                Polygons = new PhotoStyle[polygons.Length];
                polygonIndex = 0;
                while (polygonIndex < Polygons.Length)
                {
                    polygon = polygons[polygonIndex];
                    Polygons[polygonIndex] = ((object)polygon != null && polygon.AreaPoints != null) ? new PhotoStyle(polygon) : null;
                    polygonIndex++;
                }
            }
            else
            {
                Polygons = null;
            }
            // Path is kept only when it has a non-zero, even number of entries. Four coordinates
            // are copied, but three or none leave Path null.
            if (path != null && path.Length != 0 && path.Length % 2 == 0)
            {
                Path = new Coordinates[path.Length];
                // The copy gives Path its own array, so replacing elements in the caller's array
                // afterwards does not change it.
                System.Array.Copy(path, Path, path.Length);
            }
            else
            {
                Path = null;
            }
        }

    }


}
