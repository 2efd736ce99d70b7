// Stand-in for the maker's address base library: a place a geocoder found: its kind, country, city, address, point.
namespace AddressBaseAga2
{
    public class GeoCoderItem
    {
        public GeoCoderKind Kind;
        public string Country;
        public string City;
        public string Address;
        public GeoCoderPoint Point;
    }
}
