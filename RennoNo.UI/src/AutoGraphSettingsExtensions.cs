/*
 * Two helpers return the first element of a requested subtype from an array of settings or module
 * controls, or null when the array is null or nothing matches.
 */
using AGInterfaces;
using AGInterfaces.UI;
using System.Linq;

internal static class AutoGraphSettingsExtensions
{
    public static T FirstSettingOfType<T>(this IAutoGRAPHSettings[] options) where T : class, IAutoGRAPHSettings
        => options?.OfType<T>().FirstOrDefault();
}

internal static class ModuleControlExtensions
{
    public static T FirstModuleControlOfType<T>(this ModuleControl[] controls) where T : ModuleControl
        => controls?.OfType<T>().FirstOrDefault();
}
