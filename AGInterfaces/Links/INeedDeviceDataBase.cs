namespace AGInterfaces.Links
{
    /// <summary>
    /// A module that works with a device data base: the shell offers to link it to one (see PropertyLinkInfo).
    /// </summary>
    public interface INeedDeviceDataBase
    {
    }
}
