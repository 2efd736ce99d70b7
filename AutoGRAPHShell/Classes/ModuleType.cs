using System;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// What the shell knows a module class to be. Normal is an ordinary module; the others mark the
    /// shell's own modules it looks up by role, and the scheme/model/block modules.
    /// </summary>
    [Flags]
    public enum ModuleType
    {
        Normal = 0,
        MainImageSelectorModule = 1 << 0,
        SerialNumberSelectorModule = 1 << 1,
        TimeZoneSelectorModule = 1 << 2,
        PropertiesRegistryModule = 1 << 3,
        SettingsLoggerModule = 1 << 4,
        OleServerModule = 1 << 5,
        ProcessedAreaCalculationModule = 1 << 6,
        InformerModule = 1 << 7,
        TechControlModule = 1 << 8,
        DeviceDataHandlerModule = 1 << 9,
        Schema = 1 << 10,
        Model = 1 << 11,
        Block = 1 << 12
    }
}
