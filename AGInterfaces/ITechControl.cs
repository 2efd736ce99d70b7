using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module of technical control of objects. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface ITechControl : IAutoGRAPHModule
    {
        /// <summary>Raised when the mileages of the objects were updated.</summary>
        event System.EventHandler MileagesUpdated;
    }
}
