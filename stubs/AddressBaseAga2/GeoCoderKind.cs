// Stand-in for the maker's address base library: what kind of place a geocoder found.
namespace AddressBaseAga2
{
    public enum GeoCoderKind
    {
        Other,
        Country,
        City
    }
}
