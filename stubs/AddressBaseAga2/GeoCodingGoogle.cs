// Stand-in for the maker's address base library: the Google geocoder (not reached from here, see InternetGeoCoder).
using System.Net;

namespace AddressBaseAga2
{
    public class GeoCodingGoogle : InternetGeoCoder
    {
        public GeoCodingGoogle(WebProxy proxy)
            : base("Google", proxy)
        {
        }
    }
}
