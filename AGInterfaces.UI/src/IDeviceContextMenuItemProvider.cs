namespace AGInterfaces.UI
{
    /// <summary>
    /// A module that adds items to the context menu of a device (a selected device or several).
    /// </summary>
    public interface IDeviceContextMenuItemProvider : IContextMenuItemProvider
    {
    }
}
