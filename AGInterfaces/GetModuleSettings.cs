using System;

namespace AGInterfaces
{
    /// <summary>
    /// Reads settings of a module the way IAutoGRAPHShell.GetMySettings does.
    /// </summary>
    public delegate IAutoGRAPHSettings[] GetModuleSettings(SettingsType type, ElementType element, Guid guid, InheritType inheritType);
}
