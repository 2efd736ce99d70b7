using System;
using AGInterfaces;

namespace AutoGRAPHShell.FastReportsExtFunctions
{
    // The shell's functions the report functions reach (Main hands them to FastReportsContainer).

    /// <summary>Serial number of a device (or of another element kind), null when it has none.</summary>
    public delegate int? GetSerialNumber(Guid id, ElementType type);

    /// <summary>The settings of the given kind that apply to the element.</summary>
    public delegate IAutoGRAPHSettings[] GetMySettings(SettingsType type, ElementType element, Guid guid, InheritType inheritType, InstalledModule module);

    /// <summary>Fills the values of the element's registry properties as they were at dateTime.</summary>
    public delegate void GetProps(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, DateTime dateTime);

    /// <summary>Fills the element's registry properties with their value tables.</summary>
    public delegate void GetPropsTable(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, bool withTables);

    /// <summary>The time zone a device keeps its time in.</summary>
    public delegate TimeZoneInfo GetDeviceTimeZone(Guid guid);
}
