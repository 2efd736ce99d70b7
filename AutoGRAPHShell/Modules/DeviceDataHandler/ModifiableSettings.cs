using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Settings of a parameter the user may correct: whether its values are limited and whether it may be zeroized.</summary>
    [Serializable]
    public class ModifiableSettings : TotalSettings
    {
        public bool limitation;

        public bool zeroize;
    }
}
