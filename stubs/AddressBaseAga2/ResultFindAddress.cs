// Stand-in for the maker's address base library: an address found for a place.
namespace AddressBaseAga2
{
    public class ResultFindAddress
    {
        public string Street { get; set; }

        public string House { get; set; }

        public string City { get; set; }
    }
}
