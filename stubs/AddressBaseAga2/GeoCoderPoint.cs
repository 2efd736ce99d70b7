// Stand-in for the maker's address base library: the coordinates of a found place (degrees).
namespace AddressBaseAga2
{
    public class GeoCoderPoint
    {
        public double Lat;
        public double Lng;
    }
}
