using System;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Settings
{
    /// <summary>An item of a device's commands menu.</summary>
    public interface IContextBarItem
    {
        Guid Id { get; set; }

        Guid ParentId { get; set; }

        string Caption { get; set; }

        string Description { get; set; }

        bool BeginGroup { get; set; }

        /// <summary>The caption as the settings sheet's tree lists it.</summary>
        string DisplayName { get; }
    }
}
