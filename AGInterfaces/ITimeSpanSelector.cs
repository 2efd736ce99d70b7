using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module holding the report time span. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface ITimeSpanSelector : IAutoGRAPHModule
    {
    }
}
