using System;

namespace AGInterfaces
{
    /// <summary>
    /// Geographic point in degrees, altitude in metres. -777 in latitude and longitude marks a
    /// point that is not known (Empty).
    /// </summary>
    [Serializable]
    public struct Coordinates : IEquatable<Coordinates>
    {
        public const double Unknown = -777;

        public static readonly Coordinates Empty = new Coordinates(Unknown, Unknown, 0);

        public double latitude;
        public double longitude;
        public double altitude;

        public Coordinates(double latitude, double longitude, double altitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
            this.altitude = altitude;
        }

        /// <summary>
        /// Whether the point lies on the globe, i.e. is a known position.
        /// </summary>
        public bool IsTrueCoords => latitude >= -90 && latitude <= 90 && longitude >= -180 && longitude <= 180;

        /// <summary>
        /// Moves the point to latitude and longitude, keeping the altitude.
        /// </summary>
        public void SetIntermediateCoordinates(double latitude, double longitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
        }

        /// <summary>
        /// Two points are the same place when latitude and longitude match; the altitude is not
        /// compared, so every (-777, -777, h) equals Empty.
        /// </summary>
        public bool Equals(Coordinates other) => latitude == other.latitude && longitude == other.longitude;
        public override bool Equals(object obj) => obj is Coordinates other && Equals(other);

        /// <summary>The same place on the map (latitude and longitude; the altitude is not compared).</summary>
        public bool Equals2D(Coordinates other) => Equals(other);
        public override int GetHashCode() => latitude.GetHashCode() ^ (longitude.GetHashCode() * 397);
        public static bool operator ==(Coordinates a, Coordinates b) => a.Equals(b);
        public static bool operator !=(Coordinates a, Coordinates b) => !a.Equals(b);

        /// <summary>Both arrays hold the same places in the same order (or are both null).</summary>
        /// <summary>The two points lie at one place (altitude aside).</summary>
        public static bool Equals2D(Coordinates a, Coordinates b) => a.latitude == b.latitude && a.longitude == b.longitude;

        public static bool ArrayEquals(Coordinates[] a, Coordinates[] b)
        {
            if (a == b)
                return true;
            if (a == null || b == null || a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}", latitude, longitude);
    }
}
