using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module whose settings can also be offered outside the desktop program; says which kinds of
    /// settings it supports for which element types.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IWebProvider
    {
        /// <summary>
        /// True when the module has settings of the given kind for the element type.
        /// </summary>
        bool IsSupportSettings(SettingsType type, ElementType element);
    }
}
