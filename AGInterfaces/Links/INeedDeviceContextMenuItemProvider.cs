namespace AGInterfaces.Links
{
    /// <summary>
    /// A module that works with a provider of device context menu items: the shell offers to link it to one (see PropertyLinkInfo).
    /// </summary>
    public interface INeedDeviceContextMenuItemProvider
    {
    }
}
