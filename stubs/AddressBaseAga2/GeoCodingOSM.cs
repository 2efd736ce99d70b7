// Stand-in for the maker's address base library: the OpenStreetMap geocoder (not reached from here, see InternetGeoCoder).
using System.Net;

namespace AddressBaseAga2
{
    public class GeoCodingOSM : InternetGeoCoder
    {
        public GeoCodingOSM(WebProxy proxy)
            : base("OpenStreetMap", proxy)
        {
        }
    }
}
