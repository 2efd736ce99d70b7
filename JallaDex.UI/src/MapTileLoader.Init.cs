using System.Windows.Forms;
using InternetMaps;

internal partial class MapTileLoader
{
    /// <summary>
    /// The timers the loader runs: the refresh of the map (the traffic layer's reload, every
    /// minute until set otherwise), the progress of a tile download and the hand-over of the
    /// tiles the workers fetched. Tiles are read from the cache folder before any download.
    /// </summary>
    private void InitializeLoader()
    {
        TileTimer = new Timer { Interval = 60000 };
        TileTimer.Tick += OnRefreshTick;
        ProgressTimer = new Timer { Interval = 250 };
        ProgressTimer.Tick += OnProgressTick;
        ResumeTimer = new Timer { Interval = 100 };
        ResumeTimer.Tick += OnLoadedTilesTick;
        loadMode = ModeLoadTile.Basic;
    }
}
