// Stand-in for the maker's GeoClasses library: a view's bounds as two corners (latitude, longitude of each).
namespace GeoClasses
{
    public class Point3D
    {
        public double Latitude1;
        public double Longitude1;
        public double Latitude2;
        public double Longitude2;

        public Point3D(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            Latitude1 = latitude1;
            Longitude1 = longitude1;
            Latitude2 = latitude2;
            Longitude2 = longitude2;
        }
    }
}
