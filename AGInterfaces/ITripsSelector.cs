using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module that selects trips and plays them. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface ITripsSelector : IAutoGRAPHModule
    {
    }
}
