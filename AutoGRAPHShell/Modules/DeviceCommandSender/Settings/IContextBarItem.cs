using System;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Settings
{
    /// <summary>An item of a device's commands menu; it tells of a change of its caption (the sheet's list shows it).</summary>
    public interface IContextBarItem : System.ComponentModel.INotifyPropertyChanged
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
