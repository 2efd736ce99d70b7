using System;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Settings
{
    [Serializable]
    public class ContextBarButton : ContextBarItem, IContextBarButton
    {
        public string Commands { get; set; }
    }
}
