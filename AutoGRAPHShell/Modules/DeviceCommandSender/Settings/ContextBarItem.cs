using System;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Settings
{
    /// <summary>What the menus and command buttons of a device's commands menu share.</summary>
    [Serializable]
    public abstract class ContextBarItem : IContextBarItem, ICloneable
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public Guid ParentId { get; set; }

        private string caption;

        public string Caption
        {
            get { return caption; }
            set { caption = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(DisplayName))); }
        }

        /// <summary>Raised when the caption (the name the sheet's list shows) changes.</summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public string Description { get; set; }

        public bool BeginGroup { get; set; }

        public string DisplayName => Caption;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
