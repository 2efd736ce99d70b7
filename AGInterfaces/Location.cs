namespace AGInterfaces
{
    /// <summary>A place a record begins or ends at (a zone visit's first and last location).</summary>
    public class Location
    {
    }
}
