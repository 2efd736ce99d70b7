/*
 * Renders online map tiles into a bitmap, checks the map URL configuration files, downloads and
 * unpacks a map package archive, and declares small holder classes for tile selection and download
 * batches. DrawMapTiles chooses a zoom level in one of three ways: from a bounding box, from a
 * direct zoom value, or from a span measured around a centre point. It then draws the base layer
 * and any overlay layers, fetches the missing blocks through the cache, redraws and writes the
 * fetched blocks back to the cache. DownloadMapArchive fills a job's OutputStream and CreatedAt,
 * and ExtractArchive consumes them, so the download has to run first; with no stream, extraction
 * returns false.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using TaskInfo;
using GeoClasses;
using AGInterfaces;
using AGInterfaces.UI;
using BINParser;
using InternetMaps;
using JallaDex;
using Maler;

internal partial class MapTileLoader : MapViewport
{
    /// <summary>
    /// True only when a MapService is assigned.
    /// </summary>
    internal override bool HasStyles()
    {
        return MapService != null;
    }

    /// <summary>
    /// Filters MapTypes by two flags: a type with tile reload enabled is kept only while the scale
    /// is visible, and any other type only while the grid is visible. Returns null rather than an
    /// empty array when MapTypes is null or empty, when both flags are off, or when no type passes.
    /// </summary>
    internal object[] GetAvailableMapTypes()
    {
        if (MapTypes == null)
        {
            return null;
        }
        if (MapTypes.Length == 0)
        {
            return null;
        }
        // With both flags off no type could pass the loop below, so the method exits early.
        if (!IsGridVisible)
        {
            if (!IsScaleVisible)
            {
                return null;
            }
        }
        List<object> availableTypes = new List<object>();
        for (int i = 0; i < MapTypes.Length; ++i)
        {
            if (InternetMaps.OnLineMapInfoArray.IsReloadTileEnabled(MapTypes[i]))
            {
                if (IsScaleVisible)
                {
                    availableTypes.Add(MapTypes[i]);
                }
            }
            else if (IsGridVisible)
            {
                availableTypes.Add(MapTypes[i]);
            }
        }
        if (availableTypes.Count > 0)
        {
            return availableTypes.ToArray();
        }
        return null;
    }
    /// <summary>
    /// Acts only when the member mapType (not the maptype argument) allows object selection. It
    /// then builds an ImportState carrying maptype as Row and dir as Column and passes it to
    /// StartSelection; otherwise it returns null.
    /// </summary>
    internal override ImportState GetTile(int maptype, int dir)
    {
        ImportState state = null;
        if (InternetMaps.OnLineMapInfoArray.IsSelectingObjects(mapType))
        {
            state = new ImportState(false) { Row = maptype, Column = dir };
            StartSelection(maptype, dir, state);
        }
        return state;
    }

    /// <summary>
    /// Copies the state's Label to the clipboard and reports success. It returns false for a null
    /// or dirty state, for an empty label, or when Clipboard.SetText throws, because any exception
    /// is swallowed.
    /// </summary>
    internal override bool IsTileValid(ImportState vis)
    {
        ImportState copyClipboardState = vis;
        if (copyClipboardState == null || copyClipboardState.IsDirty || string.IsNullOrEmpty(copyClipboardState.Label))
        {
            return false;
        }
        try
        {
            System.Windows.Forms.Clipboard.SetText(copyClipboardState.Label);
            return true;
        }
        catch
        {
        }
        return false;
    }
    /// <summary>
    /// Returns a DrawInput holding the map loader and the final settings, or null in three cases:
    /// no loader exists for path, no level can be chosen, or the centre lies outside the loader's
    /// coverage according to InsideCard. colorCross stays black unless drawing gets as far as
    /// GetColorLabels.
    /// </summary>
    internal static object DrawMapTiles(Bitmap bitmap, object mapType, object[] idar, string path, double lat, double lon, double zoomf, bool zoomOnly, BorderFrameMap borderMap, out Color colorCross, bool useBoundMap = false)
    {
        colorCross = Color.Black;
        double minLat = 0.0;
        double minLng = 0.0;
        double maxLat = 0.0;
        double maxLng = 0.0;
        // Without borderMap all four bounds stay 0, so the box is degenerate and the zoom has to
        // come from zoomf.
        if (borderMap != null)
        {
            minLat = borderMap.minLat;
            minLng = borderMap.minLng;
            maxLat = borderMap.maxLat;
            maxLng = borderMap.maxLng;
        }
        // Continues when zoomf is positive or the box has non-zero height and width. A
        // non-positive zoom together with a flat box leaves nothing to size the view from.
        if (!(zoomf <= 0.0 && (minLat == maxLat || minLng == maxLng)))
        {
            IInternetMaps internetMaps = InternetMaps.BaseLoader.GetInternetMaps(path);
            if (internetMaps != null)
            {
                PointDouble geoPoint = new PointDouble();
                InternetMapType internetMapType = (InternetMapType)mapType;
                int downloadLevel;
                if (minLat != maxLat && minLng != maxLng)
                {
                    double fitHeight;
                    double fitWidth;
                    // useBoundMap fits the box into 95% of the bitmap to leave a margin; for
                    // example, an 800x600 bitmap gives a 760x570 target.
                    if (useBoundMap)
                    {
                        fitHeight = (double)bitmap.Height - (double)bitmap.Height * 0.05;
                        fitWidth = (double)bitmap.Width - (double)bitmap.Width * 0.05;
                    }
                    else
                    {
                        fitHeight = bitmap.Height;
                        fitWidth = bitmap.Width;
                    }
                    downloadLevel = ComputeZoomLevel(internetMaps, internetMapType, minLat, maxLat, fitHeight, minLng, maxLng, fitWidth);
                    // int.MaxValue from ComputeZoomLevel is folded into -1, so both values end the
                    // call with null.
                    if (downloadLevel == int.MaxValue)
                    {
                        downloadLevel = -1;
                    }
                    if (downloadLevel == -1)
                    {
                        return null;
                    }
                    // In the box branch the incoming lat and lon are replaced by the point
                    // ComputeBoundaryPoint returns for the chosen level.
                    GeoClasses.PointDouble centerPointMapBorder = ComputeBoundaryPoint(internetMaps, internetMapType, minLat, maxLat, minLng, maxLng, downloadLevel);
                    lat = centerPointMapBorder.Latitude;
                    lon = centerPointMapBorder.Longitude;
                }
                else if (zoomOnly)
                {
                    // With zoomOnly set, zoomf is passed straight to ZoomConverter.
                    downloadLevel = internetMaps.ZoomConverter(zoomf);
                }
                else
                {
                    // Otherwise half of zoomf is given to GetNewGeoPoint270 and GetNewGeoPoint90,
                    // and the difference of the two resulting longitudes is the span in degrees.
                    // Dividing it by the bitmap width gives degrees per pixel; for example,
                    // longitudes 37.0 and 38.0 on a 1000-pixel bitmap pass 0.001 to ZoomConverter.
                    zoomf /= 2.0;
                    Mathematics.GetNewGeoPoint270(lat, lon, zoomf, geoPoint);
                    double distance = geoPoint.Longitude;
                    Mathematics.GetNewGeoPoint90(lat, lon, zoomf, geoPoint);
                    distance = geoPoint.Longitude - distance;
                    if (distance > 0.0)
                    {
                        distance /= (double)bitmap.Width;
                        downloadLevel = internetMaps.ZoomConverter(distance);
                    }
                    else
                    {
                        // A zero or negative span gives no usable level.
                        downloadLevel = -1;
                    }
                }
                if (downloadLevel > -1 && internetMaps.InsideCard(lat, lon))
                {
                    SettingsInternetMaps settingsInternetMaps = new SettingsInternetMaps();
                    // The mouse deltas start at 0 so that GeoToScreen returns the centre's
                    // unshifted screen position.
                    settingsInternetMaps.modeLoadTile = ModeLoadTile.None;
                    settingsInternetMaps.MapType = internetMapType;
                    settingsInternetMaps.Level = downloadLevel;
                    settingsInternetMaps.Reload = true;
                    settingsInternetMaps.DeltaMouseX = 0;
                    settingsInternetMaps.DeltaMouseY = 0;

                    colorCross = internetMaps.GetColorLabels(settingsInternetMaps);
                    internetMaps.GeoToScreen(lat, lon, geoPoint, settingsInternetMaps);
                    // After GeoToScreen, Longitude holds x and Latitude holds y. The deltas move
                    // that point to the bitmap centre; for example, width 800 and x 1250 give
                    // DeltaMouseX = 400 - 1250 = -850.
                    settingsInternetMaps.DeltaMouseX = (int)(bitmap.Width / 2 - geoPoint.Longitude);
                    settingsInternetMaps.DeltaMouseY = (int)(bitmap.Height / 2 - geoPoint.Latitude);
                    // The first pass draws whatever tiles are already available and returns the
                    // blocks that still need downloading.
                    List<MapBlocks> missingBlocks = internetMaps.DrawMap(bitmap, 0, 0, settingsInternetMaps).downloadMapBlocks;
                    if (idar != null)
                    {
                        for (int i = 0; i < idar.Length; i++)
                        {
                            // Each overlay uses a clone of the base settings that differs only in
                            // MapType, so it is drawn at the same level and offset.
                            SettingsInternetMaps overlaySettings = (SettingsInternetMaps)settingsInternetMaps.Clone();
                            overlaySettings.MapType = (InternetMapType)idar[i];
                            List<MapBlocks> downloadMapBlocks = internetMaps.DrawMap(bitmap, 0, 0, overlaySettings).downloadMapBlocks;
                            if (downloadMapBlocks != null && downloadMapBlocks.Count > 0)
                            {
                                // The overlay's missing blocks are merged into the base pass's
                                // list, so a single download loop serves every layer.
                                if (missingBlocks != null)
                                {
                                    missingBlocks.AddRange(downloadMapBlocks);
                                }
                                else
                                {
                                    missingBlocks = downloadMapBlocks;
                                }
                            }
                        }
                    }
                    if (missingBlocks != null && missingBlocks.Count > 0)
                    {
                        List<MapBlocks> loadedBlocks = new List<MapBlocks>();
                        for (int i = 0; i < missingBlocks.Count; i++)
                        {
                            // Each missing block is fetched through DownloadCashe; null results
                            // and blocks flagged tileNotLoaded are dropped.
                            MapBlocks mapBlocks = internetMaps.DownloadCashe(missingBlocks[i], settingsInternetMaps);
                            if (mapBlocks != null && !mapBlocks.tileNotLoaded)
                            {
                                loadedBlocks.Add(mapBlocks);
                            }
                        }
                        if (loadedBlocks.Count > 0)
                        {
                            // The redraw passes the fetched blocks through externalArrayMapBlocks.
                            // The base layer is drawn first and the overlays after it, so the
                            // overlays end up on top again.
                            settingsInternetMaps.externalArrayMapBlocks = loadedBlocks.ToArray();
                            internetMaps.DrawMap(bitmap, 0, 0, settingsInternetMaps);
                            if (idar != null)
                            {
                                for (int i = 0; i < idar.Length; i++)
                                {
                                    SettingsInternetMaps overlaySettings = (SettingsInternetMaps)settingsInternetMaps.Clone();
                                    overlaySettings.MapType = (InternetMapType)idar[i];
                                    internetMaps.DrawMap(bitmap, 0, 0, overlaySettings);
                                }
                            }
                            // The cache is written only after the redraw, and only with blocks
                            // that actually loaded.
                            for (int i = 0; i < loadedBlocks.Count; i++)
                            {
                                internetMaps.WriteCashe(loadedBlocks[i]);
                            }
                        }
                    }
                    // The returned settings keep the level and centring offsets used for drawing,
                    // so a caller can map points onto this bitmap.
                    return new DrawInput
                    {
                        Source = internetMaps,
                        Settings = settingsInternetMaps
                    };
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Loads the map URL list from a file under rootPath whose name comes from the resource table.
    /// Only Success returns true; an Error status is logged, and any other status returns false
    /// without a log entry.
    /// </summary>
    internal static bool ValidateMapsUrls(string rootPath, AGInterfaces.IAutoGRAPHShell ags)
    {
        ResultMapsUrlsOperation resultMapsUrlsOperation = OnLineMapInfoArray.LoadMapsUrls(Path.Combine(rootPath, ResourceStringTable.GetString(23875)));
        if (resultMapsUrlsOperation.Status == StatusMapsUrlsOperation.Success)
        {
            return true;
        }
        if (resultMapsUrlsOperation.Status == StatusMapsUrlsOperation.Error)
        {
            ags.Logger.LogError(resultMapsUrlsOperation.ErrorMessage, Array.Empty<object>());
        }
        return false;
    }
    /// <summary>
    /// Same check as ValidateMapsUrls, but for the file-server URL list stored in filemapsurls.xml.
    /// </summary>
    internal static bool ValidateFileServerMapsUrls(string rootPath, AGInterfaces.IAutoGRAPHShell ags)
    {
        ResultMapsUrlsOperation resultMapsUrlsOperation = OnLineMapInfoArray.LoadFileServerMapsUrls(Path.Combine(rootPath, "filemapsurls.xml"));
        if (resultMapsUrlsOperation.Status == StatusMapsUrlsOperation.Success)
        {
            return true;
        }
        if (resultMapsUrlsOperation.Status == StatusMapsUrlsOperation.Error)
        {
            ags.Logger.LogError(resultMapsUrlsOperation.ErrorMessage, Array.Empty<object>());
        }
        return false;
    }

    /// <summary>
    /// Unzips the in-memory package from DownloadMapArchive into the FileName folder, decoding
    /// entry names with code page 866. On an exception it sets a status message and IsOpen and
    /// returns false, and the stream is left unclosed.
    /// </summary>
    internal static bool ExtractArchive(MapExportJob mapOptions)
    {
        try
        {
            if (mapOptions.OutputStream == null)
            {
                return false;
            }
            string path = mapOptions.FileName;
            using (ZipFile zipFile = ZipFile.Read(mapOptions.OutputStream, new ReadOptions
            {
                Encoding = Encoding.GetEncoding(866)
            }))
            {
                using (IEnumerator<ZipEntry> enumerator = zipFile.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ZipEntry zipEntry = enumerator.Current;
                        // Entries whose resolved path falls outside the target folder are skipped.
                        if (!IsInsideFolder(path, zipEntry.FileName))
                        {
                            continue;
                        }
                        // An existing ".delete" marker for the entry is removed before the entry
                        // is written.
                        string deleteMarkerPath = Path.Combine(path, zipEntry.FileName + ".delete");
                        if (File.Exists(deleteMarkerPath))
                        {
                            File.Delete(deleteMarkerPath);
                        }
                        zipEntry.Extract(path, ExtractExistingFileAction.OverwriteSilently);
                        // Each extracted file gets the server's Last-Modified time as its creation
                        // time. If the archive holds the file DownloadMapArchive checks, an
                        // unchanged package is skipped on the next run.
                        File.SetCreationTime(Path.Combine(path, zipEntry.FileName), mapOptions.CreatedAt);
                    }
                }
            }
            mapOptions.OutputStream.Close();
            return true;
        }
        catch (Exception ex)
        {
            if (mapOptions != null)
            {
                mapOptions.Status = "Ошибка при распаковке карты: " + ex.Message;
                mapOptions.IsOpen = true;
            }
        }
        return false;
    }

    /// <summary>
    /// Resolves both the folder and the combined entry path to full paths and checks the prefix,
    /// ignoring case. The trailing separator keeps a sibling such as C:\maps2 from matching
    /// C:\maps. An entry like "..\x.txt" under C:\maps resolves to C:\x.txt and fails. An empty
    /// folder means the current directory.
    /// </summary>
    private static bool IsInsideFolder(string baseFolder, string entryName)
    {
        string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
        {
            root += Path.DirectorySeparatorChar;
        }
        string fullPath = Path.GetFullPath(Path.Combine(root, entryName));
        return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// Requests the package (a resource-table name with its extension changed to "package") through
    /// the proxy-aware request helper. It downloads only when the local copy is missing or older
    /// than the server's Last-Modified time. Any exception, including a failed date parse, becomes
    /// a status message with IsOpen set.
    /// </summary>
    internal static void DownloadMapArchive(MapExportJob mapOptions, ProgressWorker psm)
    {
        try
        {
            string fileNameOnServer = ResourceStringTable.GetString(24192) + Path.ChangeExtension(ResourceStringTable.GetString(24226), "package");
            System.Net.WebRequest httpWebRequest = CreateWebRequestWithProxy(fileNameOnServer, mapOptions.Shell);

            using (System.Net.WebResponse webResponse = httpWebRequest.GetResponse())
            {
                // A ContentLength of -1 means the server gave no length, and the source is
                // reported as unavailable.
                if (webResponse.ContentLength > -1L)
                {
                    bool needsDownload = true;
                    // Parsed with the en-US culture because HTTP dates use English day and month
                    // names. AssumeLocal applies only when the string carries no zone.
                    DateTime lastModified = DateTime.Parse(webResponse.Headers[HttpResponseHeader.LastModified], CultureInfo.GetCultureInfo("en-us"), DateTimeStyles.AssumeLocal);
                    string localPackagePath = Path.Combine(mapOptions.FileName, ResourceStringTable.GetString(24226));
                    if (File.Exists(localPackagePath))
                    {
                        DateTime creationTime = File.GetCreationTime(localPackagePath);
                        // A local copy at least as new as the server's leaves OutputStream and
                        // CreatedAt untouched.
                        if (lastModified <= creationTime)
                        {
                            needsDownload = false;
                        }
                    }
                    if (needsDownload)
                    {
                        MemoryStream memoryStream = new MemoryStream();
                        using (Stream responseStream = webResponse.GetResponseStream())
                        {
                            // Reads in 1 KB chunks and polls cancellation before each write. A
                            // cancel drops the partial stream, so OutputStream stays unset.
                            byte[] buffer = new byte[1024];
                            int count;
                            while ((count = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                if (psm.PollCancellation())
                                {
                                    memoryStream.Close();
                                    memoryStream = null;
                                    break;
                                }
                                memoryStream.Write(buffer, 0, count);
                            }
                        }
                        if (memoryStream != null)
                        {
                            // The stream is rewound so that ZipFile.Read in ExtractArchive starts
                            // at the first byte.
                            memoryStream.Position = 0L;
                            mapOptions.CreatedAt = lastModified;
                            mapOptions.OutputStream = memoryStream;
                            return;
                        }
                    }
                }
                else
                {
                    mapOptions.Status = "Картографический источник недоступен.";
                    mapOptions.IsOpen = true;
                }
            }
        }
        catch (Exception ex)
        {
            if (mapOptions != null)
            {
                mapOptions.Status = "Ошибка при запросе к сервису: " + ex.Message;
                mapOptions.IsOpen = true;
            }
        }
    }

    /// <summary>
    /// Pairs a start block with an end block and a reversed flag.
    /// </summary>
    private class BlockPair
    {
        internal MapBlocks StartBlock;
        internal MapBlocks EndBlock;
        internal bool IsReversed;

        internal BlockPair(bool isReversed, MapBlocks startBlock, MapBlocks endBlock)
        {
            IsReversed = isReversed;
            StartBlock = startBlock;
            EndBlock = endBlock;
        }
    }

    /// <summary>
    /// Groups the state of one object selection: the selection, its settings and loader, an index
    /// range and the chosen object.
    /// </summary>
    private class SelectionContext
    {
        internal ImportState Selection;
        internal SettingsInternetMaps Settings;
        internal IInternetMaps MapService;
        internal int FirstIndex;
        internal int LastIndex;
        internal SelectMapObjectBase SelectedObject;
    }

    /// <summary>
    /// Pairs a loader with an array of blocks; Results is not set by the constructor and starts
    /// null.
    /// </summary>
    private class TileBatch
    {
        internal IInternetMaps MapService;
        internal MapBlocks[] Blocks;
        internal List<MapBlocks> Results;

        internal TileBatch(IInternetMaps mapService, MapBlocks[] blocks)
        {
            MapService = mapService;
            Blocks = blocks;
        }
    }

    /// <summary>
    /// Pairs a download batch with the list of blocks it produced.
    /// </summary>
    private class DrawResult
    {
        internal DownloadBatch Job;
        internal List<MapBlocks> Blocks;

        internal DrawResult(DownloadBatch job, List<MapBlocks> blocks)
        {
            Job = job;
            Blocks = blocks;
        }
    }

    private partial class DownloadBatch
    {
        internal IInternetMaps MapService;
        internal List<MapBlocks> Blocks;
        internal SettingsInternetMaps Settings;
        internal bool ReloadTiles;
        /// <summary>
        /// Not set by either constructor, so it starts null.
        /// </summary>
        internal ManualResetEvent CompletionEvent;

        internal DownloadBatch(IInternetMaps mapService, List<MapBlocks> blocks, SettingsInternetMaps settings)
        {
            MapService = mapService;
            // The blocks are copied into a new list, so later changes to the caller's collection
            // do not affect the batch.
            Blocks = new List<MapBlocks>(blocks);
            Settings = settings;
            // Tiles are reloaded when the settings request a reload and the map type allows it;
            // otherwise the RewriteTile setting decides.
            if (settings.Reload && InternetMaps.OnLineMapInfoArray.IsReloadTileEnabled(settings.MapType))
            {
                ReloadTiles = true;
            }
            else
            {
                ReloadTiles = settings.RewriteTile;
            }
        }

        /// <summary>
        /// Sets ReloadTiles directly, bypassing the settings-based rule of the other constructor.
        /// </summary>
        internal DownloadBatch(IInternetMaps mapService, MapBlocks[] blocks, SettingsInternetMaps settings, bool reloadTiles)
        {
            MapService = mapService;
            Blocks = new List<MapBlocks>(blocks);
            Settings = settings;
            ReloadTiles = reloadTiles;
        }
    }
}
