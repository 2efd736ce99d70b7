namespace AutoGRAPHShell.Modules.DeviceCommandSender.Settings
{
    /// <summary>A submenu of a device's commands menu; the items whose ParentId is its Id are in it.</summary>
    public interface IContextBarMenu : IContextBarItem
    {
    }
}
