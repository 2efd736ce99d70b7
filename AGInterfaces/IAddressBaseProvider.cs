namespace AGInterfaces
{
    /// <summary>Gives the loaded address databases.</summary>
    public interface IAddressBaseProvider
    {
        AddressBaseAga2.IAddressBaseCollection GetAddressBaseCollection();
    }
}
