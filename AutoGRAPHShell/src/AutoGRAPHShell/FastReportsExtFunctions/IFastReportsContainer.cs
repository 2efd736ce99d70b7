using System;
using AGInterfaces;

namespace AutoGRAPHShell.FastReportsExtFunctions
{
    /// <summary>What the report functions may ask of the shell.</summary>
    public interface IFastReportsContainer
    {
        Classes.GlobalSettings Settings { get; }

        int? GetSerialNumber(Guid id, ElementType type);

        IAutoGRAPHSettings[] GetMySettings(SettingsType type, ElementType element, Guid guid, InheritType inheritType);

        void GetProps(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, DateTime dateTime);

        void GetPropsTable(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, bool withTables);

        TimeZoneInfo GetDeviceTimeZone(Guid guid);
    }
}
