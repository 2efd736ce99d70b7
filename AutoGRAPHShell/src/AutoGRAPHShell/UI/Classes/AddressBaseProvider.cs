/*
 * Returns the address base collection currently held in GlobalSettings.addressBaseAga2 to
 * IAddressBaseProvider callers.
 */
namespace AutoGRAPHShell.UI.Classes
{
    public class AddressBaseProvider : AGInterfaces.IAddressBaseProvider
    {
        public AddressBaseAga2.IAddressBaseCollection GetAddressBaseCollection()
        {
            return AutoGRAPHShell.Classes.GlobalSettings.addressBaseAga2;
        }
    }
}
