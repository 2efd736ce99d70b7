namespace AGInterfaces
{
    /// <summary>
    /// The loaded address databases as the container hands them to the modules (null inside when none is loaded).
    /// </summary>
    public interface IAddressBaseCollectionAdapter
    {
        AddressBaseAga2.IAddressBaseCollection Collection { get; }
    }
}
