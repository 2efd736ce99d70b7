using System;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Settings
{
    /// <summary>What the menus and command buttons of a device's commands menu share.</summary>
    [Serializable]
    public abstract class ContextBarItem : IContextBarItem, ICloneable
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public Guid ParentId { get; set; }

        public string Caption { get; set; }

        public string Description { get; set; }

        public bool BeginGroup { get; set; }

        public string DisplayName => Caption;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
