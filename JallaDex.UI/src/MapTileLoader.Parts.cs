using InternetMaps;

// Members the panel calls on the tile layer and no file holds, written from their calls.
internal partial class MapTileLoader
{
    internal JallaDex.SettingsInternetMapLayer GetSettings() => BuildLayerSettings();

    /// <summary>The map types chosen for the automatic layers (the panel's online types).</summary>
    internal bool SetAutoLayers(int[] types) => SetMapTypes(types);

    /// <summary>The switches for the additional layers and the traffic layer (saved with the layer).</summary>
    internal bool FilterActive => IsGridVisible;
    internal bool FilterInverted => IsScaleVisible;

    internal int GetRasterSourceIndex() => GetLoadMode();
    internal int GetRefreshInterval() => GetInterval();

    /// <summary>
    /// The tiles come from the cache folder: a folder other than the one in use gives the layer a
    /// tile source reading it (true: the map is drawn anew).
    /// </summary>
    internal bool SetCacheFolder(string folder)
    {
        if (MapService is LocalTileMaps local && local.Folder == folder)
            return false;
        MapService = new LocalTileMaps(folder);
        return true;
    }
}
