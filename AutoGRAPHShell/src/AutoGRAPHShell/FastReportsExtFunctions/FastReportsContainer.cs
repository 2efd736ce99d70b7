using System;
using AGInterfaces;

namespace AutoGRAPHShell.FastReportsExtFunctions
{
    /// <summary>
    /// The shell as the report functions see it: Main sets the current settings and the shell's functions
    /// here, and the reports' DryIoc container makes this class for IFastReportsContainer.
    /// </summary>
    public class FastReportsContainer : IFastReportsContainer
    {
        public static Classes.GlobalSettings CurrentSettings { get; set; }

        public static GetMySettings GetMySettingsDelegate { get; set; }

        public static GetSerialNumber GetSerialNumberDelegate { get; set; }

        public static GetProps GetPropsDelegate { get; set; }

        public static GetPropsTable GetPropsTableDelegate { get; set; }

        public static GetDeviceTimeZone GetTimeZoneDeviceDelegate { get; set; }

        public Classes.GlobalSettings Settings => CurrentSettings;

        public int? GetSerialNumber(Guid id, ElementType type) => GetSerialNumberDelegate?.Invoke(id, type);

        public IAutoGRAPHSettings[] GetMySettings(SettingsType type, ElementType element, Guid guid, InheritType inheritType) =>
            GetMySettingsDelegate?.Invoke(type, element, guid, inheritType, null);

        public void GetProps(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, DateTime dateTime) =>
            GetPropsDelegate?.Invoke(element, guid, inherited, properties, dateTime);

        public void GetPropsTable(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, bool withTables) =>
            GetPropsTableDelegate?.Invoke(element, guid, inherited, properties, withTables);

        public TimeZoneInfo GetDeviceTimeZone(Guid guid) => GetTimeZoneDeviceDelegate?.Invoke(guid);
    }
}
