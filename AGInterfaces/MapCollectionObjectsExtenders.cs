namespace AGInterfaces
{
    /// <summary>
    /// The map's requests to other modules for the objects they show on it, under the names the map calls them by
    /// (no module of the program declares them; a module takes part by being an IMapCollectionObjects).
    /// </summary>
    public static class MapCollectionObjectsExtenders
    {
        /// <summary>The module is asked for its objects over a period.</summary>
        public static bool GuidFunc_MapRequestCollectionObjects(this IAutoGRAPHModule module) => module is IMapCollectionObjects;

        /// <summary>The module's objects are read by the map once requested.</summary>
        public static bool GuidFunc_MapReadCollectionObjects(this IAutoGRAPHModule module) => module is IMapCollectionObjects;

        /// <summary>Run with the shell of the module asked: the module gathers its objects of the period.</summary>
        public static object FuncRequestCollectionObjects(this IAutoGRAPHShell shellProvider, ReportTimeSpan period)
        {
            return (shellProvider.module as IMapCollectionObjects)?.RequestCollectionObjects(shellProvider, period);
        }
    }
}
