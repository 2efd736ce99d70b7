using System;
using System.Drawing;
using AGInterfaces;
using KML;

namespace AutoGRAPHFieldsProcessing.UI
{
    /// <summary>
    /// A point of the area raster: X to the right and Y downwards, in raster cells once scaled and
    /// moved. Coordinates keeps the geographic point it was made from, where there is one.
    /// </summary>
    public class AreaPoint
    {
        public double X;

        public double Y;

        public Coordinates Coordinates;

        public AreaPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Projected metres become raster cells: both axes are multiplied by the factor.
        /// </summary>
        public void SetScale(double factor)
        {
            X *= factor;
            Y *= factor;
        }

        /// <summary>
        /// Places the point on the raster: X is shifted by the offset, and Y is turned over against
        /// the offset, because northings grow upwards and raster rows grow downwards.
        /// </summary>
        public void Move(AreaPoint offset)
        {
            X += offset.X;
            Y = offset.Y - Y;
        }

        public double GetDistance(AreaPoint other)
        {
            double dx = X - other.X;
            double dy = Y - other.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// The raster cell the point falls in.
        /// </summary>
        public Point ToPoint()
        {
            return new Point((int)Math.Floor(X), (int)Math.Floor(Y));
        }

        /// <summary>
        /// Keeps a figure's vertex within reach of the sensor: a vertex farther from the centre than
        /// the radar range is pulled back along its ray onto that range, and one nearer than the
        /// sensor bound is pushed out onto the bound. A vertex on the centre itself stays.
        /// </summary>
        public void CalculatePointCoordinates(AreaPoint center, double sensBound, double radarRange)
        {
            double distance = GetDistance(center);
            if (distance.Equals(0d))
            {
                return;
            }

            double limited = distance;
            if (radarRange > 0d && limited > radarRange)
            {
                limited = radarRange;
            }
            if (limited < sensBound)
            {
                limited = sensBound;
            }
            if (limited.Equals(distance))
            {
                return;
            }

            X = center.X + (X - center.X) * limited / distance;
            Y = center.Y + (Y - center.Y) * limited / distance;
        }

        /// <summary>
        /// The geographic point a raster point stands for, as a KML point.
        /// </summary>
        public static implicit operator KMLSinglePoint(AreaPoint point)
        {
            return new KMLSinglePoint(point.Coordinates.latitude, point.Coordinates.longitude, point.Coordinates.altitude);
        }
    }
}
