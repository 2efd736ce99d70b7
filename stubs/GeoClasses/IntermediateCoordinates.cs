// Stand-in for the maker's GeoClasses library: a vertex of a drawn shape, kept in arrays and set in place.
namespace GeoClasses
{
    /// <summary>A shape's vertex (degrees) with its selection mark.</summary>
    public struct IntermediateCoordinates
    {
        public double Latitude;
        public double Longitude;
        public bool IsSelect;
        /// <summary>The point has been set (a default point is not).</summary>
        public bool IsReady;

        public void SetIntermediateCoordinates(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            IsReady = true;
        }
    }
}
