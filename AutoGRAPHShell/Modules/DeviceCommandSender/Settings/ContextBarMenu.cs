using System;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Settings
{
    [Serializable]
    public class ContextBarMenu : ContextBarItem, IContextBarMenu
    {
    }
}
