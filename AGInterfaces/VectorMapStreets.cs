namespace AGInterfaces
{
    /// <summary>
    /// Streets of a vector map; HandleVectorMap is the map they were read from.
    /// </summary>
    public class VectorMapStreets
    {
        public object HandleVectorMap;
    }
}
