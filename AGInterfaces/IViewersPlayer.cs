using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Player that moves all viewers to the same time. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IViewersPlayer : IAutoGRAPHModule
    {
    }
}
