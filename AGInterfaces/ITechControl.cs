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

        /// <summary>The object templates set in the module's settings, offered when a device's inspected objects are set up.</summary>
        InspectedObjectData[] GetInspectedObjectData();
    }
}
