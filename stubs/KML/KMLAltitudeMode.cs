// Stand-in for the maker's KML library: how the altitude of a KML object's points is read.
namespace KML
{
    public enum KMLAltitudeMode
    {
        clampToGround,
        relativeToGround,
        absolute
    }
}
