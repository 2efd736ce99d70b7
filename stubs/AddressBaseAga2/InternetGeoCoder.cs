// Stand-in for the maker's address base library: the internet geocoding services (Yandex, Google, OpenStreetMap) are
// not reached from here: every search fails as a connection the service refused, which the caller shows.
using System.Collections.Generic;
using System.Net;

namespace AddressBaseAga2
{
    public abstract class InternetGeoCoder : IGeoCoder
    {
        private readonly string service;

        protected InternetGeoCoder(string service, WebProxy proxy)
        {
            this.service = service;
            Proxy = proxy;
        }

        public WebProxy Proxy { get; }

        public IEnumerable<GeoCoderItem> Find(string cityRegion, string searchString)
        {
            throw new WebException("The " + service + " geocoding service can't be reached from here.", WebExceptionStatus.ConnectFailure);
        }
    }
}
