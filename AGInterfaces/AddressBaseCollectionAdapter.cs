namespace AGInterfaces
{
    /// <summary>Holds the loaded address databases for the container.</summary>
    public class AddressBaseCollectionAdapter : IAddressBaseCollectionAdapter
    {
        public AddressBaseCollectionAdapter(AddressBaseAga2.IAddressBaseCollection collection)
        {
            Collection = collection;
        }

        public AddressBaseAga2.IAddressBaseCollection Collection { get; }
    }
}
