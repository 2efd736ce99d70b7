// Stand-in for DevExpress.Utils.Locations: a side of an element (where a caption stands).
namespace DevExpress.Utils
{
    public enum Locations
    {
        Default,
        Top,
        Left,
        Right,
        Bottom
    }
}
