using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Settings
{
    /// <summary>
    /// A device element's commands menu: its items (menus and command buttons), each under its parent by ParentId
    /// (Guid.Empty at the top).
    /// </summary>
    [Serializable]
    public class DeviceCommandsSettings : IAutoGRAPHSettings
    {
        public IContextBarItem[] ContextBarItems { get; set; } = new IContextBarItem[0];

        public string[] Descriptions => null;
    }
}
