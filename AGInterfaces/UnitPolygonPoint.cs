namespace AGInterfaces
{
    /// <summary>A corner point of an area drawn along a trip.</summary>
    public class UnitPolygonPoint
    {
        public Coordinates Coordinates;
    }
}
