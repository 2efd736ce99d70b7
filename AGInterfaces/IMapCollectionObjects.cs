namespace AGInterfaces
{
    /// <summary>
    /// A module that shows collections of objects on the map: the map asks it for its objects over a period (the
    /// map's request and read of collection objects, MapCollectionObjectsExtenders).
    /// </summary>
    public interface IMapCollectionObjects
    {
        /// <summary>Gathers the module's objects of the period for the map; what the map reads afterwards.</summary>
        object RequestCollectionObjects(IAutoGRAPHShell shellProvider, ReportTimeSpan period);
    }
}
