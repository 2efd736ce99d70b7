namespace AutoGRAPHShell.Modules.DeviceCommandSender.Settings
{
    /// <summary>A command of a device's commands menu: the command lines it sends to the device.</summary>
    public interface IContextBarButton : IContextBarItem
    {
        string Commands { get; set; }
    }
}
