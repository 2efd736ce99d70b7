using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Settings of a device that name the objects inspected on it (tech control); the shell gathers them for
    /// IAutoGRAPHShell.GetInspectedObjects.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IInspectedObjectsSettings
    {
        InspectedObject[] InspectedObjects { get; }
    }
}
