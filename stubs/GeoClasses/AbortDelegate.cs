// Stand-in for the maker's GeoClasses library: asked by a long map job whether it should stop.
namespace GeoClasses
{
    public delegate bool AbortDelegate();
}
