// Plain stand-in for the maker's ServerProtocol: whether the billing system lets a device's data be loaded.
namespace ServerProtocol
{
    public enum BillingState
    {
        Enabled,
        Disabled
    }
}
