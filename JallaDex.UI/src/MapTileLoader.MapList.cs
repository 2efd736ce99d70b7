/*
 * Keeps a per-user list of online map entries in step with the static
 * OnLineMapInfoArray.onLineMapInfo table, and moves license keys between that list, the table and
 * an API key file. The list is matched to the table by position, so entry i describes mapInfos[i].
 * The instance methods drive tile loading through timers. OnLoadedTilesTick drains
 * PendingRequests, keeps recently used blocks in two lists capped at 100, and triggers redraws.
 * OnProgressTick reports percent complete through Overlay. OnRefreshTick re-renders on the
 * TileTimer interval. PendingTileCount, CompletedCount and ActiveWorkerIndex are shared between
 * the ticks and are reset once every pending tile has completed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using JallaDex;
using InternetMaps;

internal partial class MapTileLoader : MapViewport {
    /// <summary>
    /// For each source entry, copies bUseMap to the first destination entry of the same type and
    /// then stops searching. If either list is null, nothing happens. Destination entries with no
    /// match keep the default set by CreateMapList.
    /// </summary>
    internal static void CopyUseMapFlags(List<ClassWithGeneralInformationMap> source, List<ClassWithGeneralInformationMap> destination) {
        if (source != null && destination != null) {
            for (int j = 0; j < source.Count; j++) {
                var maps = source[j];
                for (int k = 0; k < destination.Count; k++) {
                    var map = destination[k];
                    // A source entry with type 0 falls back to its Reserved value, e.g. type 0
                    // with Reserved 5 matches a destination of type 5.
                    if (maps.TypeOnLineMap == map.TypeOnLineMap || (maps.TypeOnLineMap == 0 && maps.Reserved == map.TypeOnLineMap)) {
                        map.bUseMap = maps.bUseMap;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns either the same list, refreshed in place, or a new list, so callers must use the
    /// return value. The list is rebuilt when it is null, its length differs from the table, or its
    /// last type differs from the table's last type. Otherwise each entry is checked by index.
    /// </summary>
    internal static List<ClassWithGeneralInformationMap> BuildMapList(List<ClassWithGeneralInformationMap> collectionMaps, string lang) {
        var mapInfos = OnLineMapInfoArray.onLineMapInfo;
        var lastType = collectionMaps != null && collectionMaps.Count > 0
            ? collectionMaps.Last().TypeOnLineMap
            : -1;
        if (collectionMaps == null || collectionMaps.Count != mapInfos.Length || lastType != (int)mapInfos.Last().publicMapType) {
            var newCollectionMaps = CreateMapList(mapInfos, lang);
            CopyUseMapFlags(collectionMaps, newCollectionMaps);
            collectionMaps = newCollectionMaps;
        }
        else {
            // isLocalLang chooses between the local and English company and map names below.
            var isLocalLang = lang == ResourceStringTable.GetString(23809);
            for (var i = 0; i < mapInfos.Length; i++) {
                var mapInfo = mapInfos[i];
                var map = collectionMaps[i];

                // On the first type or FileName mismatch, the whole list is rebuilt with the
                // user's bUseMap choices carried over. The loop then breaks because the new list
                // is already fully filled from the table.
                if ((int)mapInfo.publicMapType != map.TypeOnLineMap || mapInfo.publicNameMap != map.FileName) {

                    var newCollectionMaps = CreateMapList(mapInfos, lang);
                    CopyUseMapFlags(collectionMaps, newCollectionMaps);
                    collectionMaps = newCollectionMaps;
                    break;
                }
                map.MasterName = isLocalLang
                    ? mapInfo.publicNameCompany
                    : mapInfo.publicNameCompanyEngl;
                map.UnSerializationFileName = isLocalLang
                    ? mapInfo.publicNameMap
                    : mapInfo.publicNameMapEngl;
                map.imageMap = mapInfo.publicImageMap;
                map.companySite = mapInfo.companySite;
                // Editable entries take the user-editable publicApiKey; the others take the
                // table's fixed strLicense.
                map.strLicense = mapInfo.publicEnabledEditLicense
                    ? mapInfo.publicApiKey
                    : mapInfo.strLicense;
            }
        }
        return collectionMaps;
    }

    /// <summary>
    /// Builds one entry per table element in table order, which the index-based matching elsewhere
    /// relies on. bUseMap starts true only for the MapBoxImageCloud, MapBoxImageCloud100 and
    /// BingMap types.
    /// </summary>
    private static List<ClassWithGeneralInformationMap> CreateMapList(InternetMapInfo[] ar, string lang) {
        var isLocalLang = lang == ResourceStringTable.GetString(23810);
        List<ClassWithGeneralInformationMap> list = new List<ClassWithGeneralInformationMap>();
        for (int j = 0; j < ar.Length; j++) {
            InternetMapInfo item = ar[j];
            var classWithGeneralInformationMap = new ClassWithGeneralInformationMap() {
                TypeOnLineMap = (int)item.publicMapType,
                bUseMap = item.publicMapType == InternetMapType.MapBoxImageCloud ||
                          item.publicMapType == InternetMapType.MapBoxImageCloud100 || item.publicMapType == InternetMapType.BingMap,
                FileName = item.publicNameMap,
                AbsFileName = item.publicNameMap,
                MasterName = isLocalLang ? item.publicNameCompany : item.publicNameCompanyEngl,
                imageMap = item.publicImageMap,
                companySite = item.companySite,
                UnSerializationFileName = isLocalLang
                    ? item.publicNameMap
                    : item.publicNameMapEngl,
                strLicense = item.publicEnabledEditLicense
                    ? item.publicApiKey
                    : item.strLicense
            };
            list.Add(classWithGeneralInformationMap);
        }
        return list;
    }

    /// <summary>
    /// Writes each editable entry's strLicense back into the static table as publicApiKey. Nothing
    /// is written when the list is null or its length differs. An index whose types disagree is
    /// skipped, so a misaligned list cannot write a key into the wrong entry.
    /// </summary>
    internal static void CopyLicenseKeys(List<ClassWithGeneralInformationMap> collectionMaps) {
        var mapInfos = OnLineMapInfoArray.onLineMapInfo;
        if (collectionMaps == null || collectionMaps.Count != mapInfos.Length)
            return;

        for (var j = 0; j < mapInfos.Length; j++) {
            if (!mapInfos[j].publicEnabledEditLicense)
                continue;
            if ((int)mapInfos[j].publicMapType != collectionMaps[j].TypeOnLineMap)
                continue;
            mapInfos[j].publicApiKey = collectionMaps[j].strLicense;
        }
    }

    /// <summary>
    /// Returns true only on Success. An Error status is logged; any other status returns false
    /// without logging.
    /// </summary>
    internal static bool SaveApiKeyFile(string dir, AGInterfaces.IAutoGRAPHShell WorkShell) {
        var error = OnLineMapInfoArray.SaveFileApiKey(Path.Combine(dir, ResourceStringTable.GetString(23823)));
        if (error.Status == StatusMapsUrlsOperation.Success) {
            return true;
        }
        if (error.Status == StatusMapsUrlsOperation.Error) {
            WorkShell.Logger.LogError(error.ErrorMessage);
        }

        return false;
    }

    /// <summary>
    /// Prefers the key file in iniDir. If that file does not exist, it loads the same file name
    /// from autoModelingDir without checking that it exists. Exceptions are logged and give false.
    /// </summary>
    internal static bool TryLoadApiKeyFile(string autoModelingDir, string iniDir, AGInterfaces.IAutoGRAPHShell WorkShell) {

        try {
            var file = Path.Combine(iniDir, ResourceStringTable.GetString(23844));

            ResultMapsUrlsOperation error;
            if (File.Exists(file)) {
                error = OnLineMapInfoArray.LoadFileApiKey(file);
            } else {
                error = OnLineMapInfoArray.LoadFileApiKey(Path.Combine(autoModelingDir, ResourceStringTable.GetString(23844)));
            }

            if (error.Status == StatusMapsUrlsOperation.Success) {
                return true;
            }
            if (error.Status == StatusMapsUrlsOperation.Error) {
                WorkShell.Logger.LogError(error.ErrorMessage);
            }
        } catch (Exception e1) {
            WorkShell.Logger.LogError(e1.Message);
            return false;
        }

        return false;
    }

    /// <summary>
    /// An index outside the table gives false instead of throwing.
    /// </summary>
    internal static bool IsLicenseEnabled(int index) {
        if (index < 0 || index >= OnLineMapInfoArray.onLineMapInfo.Length)
            return false;
        return OnLineMapInfoArray.onLineMapInfo[index].publicEnabledEditLicense;
    }

    /// <summary>
    /// ActiveWorkerIndex -1 differs from any real count, so the next progress tick of a new load
    /// always reports, starting at 0%.
    /// </summary>
    private void ResetLoadCounters() {
        PendingTileCount = CompletedCount = 0;
        ActiveWorkerIndex = -1;
    }

    private void StartRetryTimer() {
        if (!ProgressTimer.Enabled) {
            ProgressTimer.Enabled = true;
        }
    }

    private void ClearStatus() {
        if (Marker != null)
            Marker(string.Empty, false, true);
    }

    private void ReportMessage(string message) {
        if (Marker != null)
            Marker(message, true, false);
    }

    /// <summary>
    /// The queue count is taken once, so items queued during this loop wait for the next tick. With
    /// an empty queue, ResumeTimer stops only when no worker threads remain.
    /// </summary>
    private void OnLoadedTilesTick(object sender, EventArgs e) {
        var count = PendingRequests.Count;

        if (count <= 0) {
            if (workerThreads == null) {
                ResumeTimer.Enabled = false;
            }
            return;
        }

        StartRetryTimer();
        var redraw = false;

        for (var n = 0; n < count; n++) {
            if (!PendingRequests.TryDequeue(out var item)) {
                break;
            }
            if (item == null) {
                continue;
            }
            CompletedCount++;
            var map = item.EndBlock;
            // A failed tile load on the end block shows its error message through Marker.
            if (map.tileNotLoaded) {
                ReportMessage(map.tileErrorMessage);
            }
            map = item.StartBlock;
            if (map != null) {
                // Remove followed by Add moves the block to the end of the list, so the most
                // recently used blocks sit last.
                if (IsTrackVisible && loadMode != ModeLoadTile.Basic) {
                    PendingBlocks.Remove(map);
                    PendingBlocks.Add(map);
                }

                CachedBlocks.Remove(map);
                CachedBlocks.Add(map);

                // Starts a new load only when no main worker is running.
                if (MainWorker == null)
                    StartTileLoad();
            }
            if (item.IsReversed) {
                redraw = true;
            }
        }

        // Trimming from the front drops the oldest blocks; e.g. 103 cached blocks lose the first
        // 3, leaving 100.
        var i = (CachedBlocks.Count - 100);

        if (i > 0) {
            CachedBlocks.RemoveRange(0, i);
        }
        i = (PendingBlocks.Count - 100);
        if (i > 0) {
            PendingBlocks.RemoveRange(0, i);
        }

        if (redraw && Renderer != null) {
            Renderer();
        }

        // Once every pending tile has completed, the counters reset, and the next progress tick
        // hides the overlay.
        if (CompletedCount >= PendingTileCount) {
            ResetLoadCounters();
        }
    }

    /// <summary>
    /// Reports integer percent, e.g. 25 of 200 tiles gives 100*25/200 = 12. ActiveWorkerIndex holds
    /// the last reported count, so an unchanged count is not reported again. With nothing pending,
    /// IsRunning makes the overlay hide and the timer stop happen only once.
    /// </summary>
    private void OnProgressTick(object sender, EventArgs e) {
        if (PendingTileCount > 0) {
            if (ActiveWorkerIndex == CompletedCount)
                return;
            IsRunning = true;
            if (Overlay != null)
                Overlay(100 * CompletedCount / PendingTileCount, true);
            ActiveWorkerIndex = CompletedCount;
            return;
        }

        if (!IsRunning)
            return;
        IsRunning = false;
        if (Overlay != null)
            Overlay(0, false);
        ProgressTimer.Enabled = false;
    }

    /// <summary>
    /// Does nothing while TileTimer is off. Otherwise it stops the timer for the duration of the
    /// render and restarts it afterwards.
    /// </summary>
    private void OnRefreshTick(object sender, EventArgs e) {
        if (!TileTimer.Enabled)
            return;

        TileTimer.Enabled = false;
        AutoRefresh = true;
        if (Renderer != null)
            Renderer();
        TileTimer.Enabled = true;
    }

    /// <summary>
    /// Returns whether TileTimer was running, stops it, and sets AutoRefresh.
    /// </summary>
    internal override bool IsReadOnly() {
        var enabled = TileTimer.Enabled;
        AutoRefresh = true;
        TileTimer.Enabled = false;
        return enabled;
    }

    internal void SetInterval(int Interval) {
        TileTimer.Interval = Interval;
    }

    internal int GetInterval() {
        return TileTimer.Interval;
    }

    /// <summary>
    /// Has an effect only while TileTimer is enabled.
    /// </summary>
    internal void RunRefreshTick() {
        OnRefreshTick(null, EventArgs.Empty);
    }

    /// <summary>
    /// Casts the value without range checking. It cancels the current load so later loads use the
    /// new mode.
    /// </summary>
    internal void SetLoadMode(int value) {
        loadMode = (ModeLoadTile)value;
        CancelTileLoad();
    }

    internal int GetLoadMode() {
        return (int)loadMode;
    }

    /// <summary>
    /// Marks the viewport loaded and always returns true.
    /// </summary>
    internal override bool HasRoute() {
        IsLoaded = true;
        return true;
    }

    /// <summary>
    /// The copy shares the map type setup and service but hides the grid and scale.
    /// </summary>
    internal override MapViewport CloneViewport() {
        var map = new MapTileLoader(this) {
            MapInfoHandler = MapInfoHandler,
            IsGridVisible = false,
            IsScaleVisible = false,
            AvailableMapTypes = AvailableMapTypes,
            MapTypes = MapTypes,
            mapType = mapType,
            MapService = MapService
        };
        return map;
    }

    private HttpWebRequest CreateWebRequest(string strUrl) {
        return CreateWebRequestWithProxy(strUrl, Shell);
    }

    /// <summary>
    /// Asks the shell's proxy provider for the request. A failed cast or a provider exception is
    /// traced, and a null result from either path falls back to a plain WebRequest.Create. That
    /// fallback is itself null if the URL does not produce an HttpWebRequest.
    /// </summary>
    private static HttpWebRequest CreateWebRequestWithProxy(string url, AGInterfaces.IAutoGRAPHShell WorkShell) {
        HttpWebRequest myWebRequest;
        try {
            myWebRequest = ((AGInterfaces.UI.IAutoGRAPHShell)WorkShell).ProxyProvider.CreateWebRequest(AGInterfaces.ProxyTarget.ReferenceMapData, url);
        } catch (Exception error) {
            myWebRequest = null;
            Trace.WriteLine(ResourceStringTable.GetString(23869) + error.Message);
        }

        if (myWebRequest == null) return WebRequest.Create(url) as HttpWebRequest;

        return myWebRequest;
    }
}
