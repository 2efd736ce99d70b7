// Stand-in for the maker's Maler library (vector maps): the vector map's 3D view mode.
namespace Maler
{
    public enum TypeMode3D
    {
        None
    }
}
