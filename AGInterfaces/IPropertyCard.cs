using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Marks the property card module: a viewer that shows the registry properties of the element
    /// selected in one list (objects, geofences, drivers, implements or tasks).
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IPropertyCard
    {
    }
}
