namespace AGInterfaces
{
    /// <summary>
    /// Keeps the maps of the processed areas (the shell registers one for the whole program). Nothing in the
    /// tree calls its members yet.
    /// </summary>
    public interface IAreaPolygonStore
    {
    }
}
