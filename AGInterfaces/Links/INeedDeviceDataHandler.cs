namespace AGInterfaces.Links
{
    /// <summary>
    /// A module that works with a device data handler: the shell offers to link it to one (see PropertyLinkInfo).
    /// </summary>
    public interface INeedDeviceDataHandler
    {
    }
}
