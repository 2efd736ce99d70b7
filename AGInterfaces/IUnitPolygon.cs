using System.Drawing;

namespace AGInterfaces
{
    /// <summary>An area a trip is drawn with (its corner points and fill colour).</summary>
    public interface IUnitPolygon
    {
        UnitPolygonPoint[] AreaPoints { get; }
        Color FillColor { get; }
    }
}
