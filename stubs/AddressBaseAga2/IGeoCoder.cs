// Stand-in for the maker's address base library: an address search service.
using System.Collections.Generic;

namespace AddressBaseAga2
{
    public interface IGeoCoder
    {
        /// <summary>The places that match the search text within the city or region.</summary>
        IEnumerable<GeoCoderItem> Find(string cityRegion, string searchString);
    }
}
