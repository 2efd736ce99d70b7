/// <summary>
/// Pairs an OnlineDeviceRegistry with an active flag, both set by the constructor.
/// </summary>
internal sealed class RegistryEntry
{
    public OnlineDeviceRegistry Registry;

    public bool IsActive;

    public RegistryEntry(OnlineDeviceRegistry registry, bool isActive)
    {
        Registry = registry;
        IsActive = isActive;
    }
}
