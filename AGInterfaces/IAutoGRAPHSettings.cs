using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Settings object of a module. The shell stores, copies and shows these objects.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IAutoGRAPHSettings
    {
        /// <summary>
        /// Descriptions shown to the user for this settings object.
        /// </summary>
        string[] Descriptions { get; }
    }
}
