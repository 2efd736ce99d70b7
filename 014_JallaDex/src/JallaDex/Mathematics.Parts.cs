using System;

namespace JallaDex
{
    public sealed partial class Mathematics
    {
        /// <summary>
        /// The corner of a circle's bounding box to the north-east: offsets by distance due north along
        /// the meridian and shifts the longitude eastward by the same angle (AxesEllipseInvert's mirror).
        /// </summary>
        public static void AxesEllipse(double Lat1, double Lon1, double distance, ref double Lat2, ref double Lon2)
        {
            double lat1 = Lat1 * (Math.PI / 180.0);
            double lon1 = Lon1 * (Math.PI / 180.0);
            double angle = distance / 6378137.0;
            Lat2 = (lat1 + angle) * (180.0 / Math.PI);
            double cosAngle = Math.Cos(angle);
            double sinLat = Math.Sin(lat1) * cosAngle;
            double numerator = 1.0 - cosAngle * cosAngle;
            double denominator = 1.0 - sinLat * sinLat;
            double lon2;
            if (denominator < Epsilon)
                lon2 = lon1;
            else
                lon2 = (lon1 + Math.Asin(Math.Sqrt(numerator / denominator)) + Math.PI) % (2.0 * Math.PI) - Math.PI;
            Lon2 = lon2 * (180.0 / Math.PI);
        }

        private sealed partial class ProgressReporterAlt
        {
            /// <summary>Rescales the inner contours' 0–100 into their slice of the overall bar, as ProgressReporter does.</summary>
            internal void ReportPercent(int percent, object userState)
            {
                State.Percent = (int)(percent / State.Weight + Offset);
                if (State.LastPercent != State.Percent)
                {
                    State.LastPercent = State.Percent;
                    State.Callback(State.LastPercent, userState);
                }
            }
        }
    }
}
