// Stand-in for the maker's address base library: the Yandex geocoder (not reached from here, see InternetGeoCoder).
using System.Net;

namespace AddressBaseAga2
{
    public class GeoCodingYandex : InternetGeoCoder
    {
        public GeoCodingYandex(WebProxy proxy)
            : base("Yandex", proxy)
        {
        }
    }
}
