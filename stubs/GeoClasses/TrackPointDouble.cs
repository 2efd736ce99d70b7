// Stand-in for the maker's GeoClasses library: a track point handed to map matching, with whether it is valid.
namespace GeoClasses
{
    public class TrackPointDouble : PointDouble
    {
        public bool IsValid;

        /// <summary>The speed limit of the street the point was matched to (km/h), set by map matching.</summary>
        public int SpeedLineKmH;

        public TrackPointDouble(double latitude, double longitude, bool isValid)
        {
            Latitude = latitude;
            Longitude = longitude;
            IsValid = isValid;
        }
    }
}
