namespace AGInterfaces
{
    /// <summary>
    /// Raised when the user changes the network (proxy) settings.
    /// </summary>
    public delegate void NetworkSettingsChangedDelegate();
}
