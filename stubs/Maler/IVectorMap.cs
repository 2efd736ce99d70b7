// Stand-in for the maker's vector map library (Maler): a loaded vector map.
namespace Maler
{
    /// <summary>A loaded vector map (the map module hands its maps to the other modules as these).</summary>
    public interface IVectorMap
    {
    }
}
