/*
 * Draws online map tiles into a screen bitmap, works out which tile blocks still need downloading,
 * and looks up map objects under the mouse in the background. RenderTile draws the base map type
 * and then each extra layer using cloned settings, and merges their missing and ready block lists
 * into a DrawResult. TryCommitChange then caches the ready blocks (capped, oldest dropped first)
 * and either starts a download batch or stops the workers. For object lookup, StartSelection
 * stores the newest request in CurrentRequest and cancels any busy worker. OnWorkerCompleted then
 * restarts with that request, or passes the found object to MapInfoHandler or MapResultHandler.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GeoClasses;
using InternetMaps;

// загрузка и отображение блоков (тайлов) он-лайн карты
internal partial class MapTileLoader : MapViewport
{
    // вывод информации о выделенном объекте карты (текст, успех, есть точка, координаты на экране)
    internal StringDoubleHandler MapInfoHandler;
    // вывод результата выделения объекта карты
    internal Action<ImportState> MapResultHandler;

    #region Параметры загрузки карты

    private const string ServerMapsUrlsFileName = "ServerMapsUrls.ini";
    /// <summary>
    /// Signalled in StartLoading when worker threads from an earlier batch exist, just before
    /// queued requests are drained.
    /// </summary>
    private System.Threading.ManualResetEvent WorkersReadyEvent;
    /// <summary>
    /// StartLoading disables and drops this timer before each new batch.
    /// </summary>
    private Timer ReloadTimer;
    private Timer TileTimer;
    private Timer ProgressTimer;
    private Timer ResumeTimer;
    private const int DefaultThreadCount = 3;                                        // количество потоков для параллельной загрузки тайлов карты
    /// <summary>
    /// StartLoading sets this to the block count of the new batch.
    /// </summary>
    private int PendingTileCount;                                                    // для прогресс-бара: количество тайлов на загрузку
    /// <summary>
    /// StartLoading resets this to zero, so progress always starts as 0 of PendingTileCount.
    /// </summary>
    private int CompletedCount;                                                      // для прогресс-бара: загружено тайлов
    private bool IsRunning;
    /// <summary>
    /// Replaced by CreateWorkers on every StartLoading; a non-null value there means threads from
    /// an earlier batch exist.
    /// </summary>
    private System.Threading.Thread[] workerThreads;                                 // потоки для параллельной загрузки тайлов карты
    /// <summary>
    /// TryCommitChange trims CachedBlocks to this size by removing from the front.
    /// </summary>
    private const int MaxCachedBlocks = 100;                                         // кол-во сохраненных тайлов во временном хранилище
    private ProgressWorker MainWorker;
    /// <summary>
    /// Null while no lookup runs; StartSelection uses that to choose between starting a worker and
    /// cancelling the running one.
    /// </summary>
    private ProgressWorker SelectionWorker;                                          // поток выделения объекта на карте
    private ModeLoadTile loadMode;
    /// <summary>
    /// OnWorkerCompleted restarts a cancelled worker with this value, so only the newest click is
    /// searched.
    /// </summary>
    private SelectionContext CurrentRequest;                                         // последний запрос на выделение объекта
    private IInternetMaps MapService;                                                // экземпляр класса получения данных из Internet
    private InternetMapType[] AvailableMapTypes;
    private InternetMapType[] MapTypes;
    private bool IsLoaded;
    private ConcurrentQueue<BlockPair> PendingRequests = new ConcurrentQueue<BlockPair>();
    private int ActiveWorkerIndex = -1;
    /// <summary>
    /// AllBlocksCached compares each new batch against this list; TryCommitChange removes reload
    /// blocks from it so they are fetched again.
    /// </summary>
    private List<MapBlocks> SelectedBlocks = new List<MapBlocks>();                  // блоки карты, ожидающие загрузки
    /// <summary>
    /// Kept oldest-first: new blocks are appended and trimming removes from index 0.
    /// </summary>
    private List<MapBlocks> CachedBlocks = new List<MapBlocks>(200);                 // готовые блоки карты
    private List<MapBlocks> PendingBlocks = new List<MapBlocks>(100);
    private List<MapBlocks> LoadedBlocks = new List<MapBlocks>(100);
    private string SelectionText = string.Empty;
    /// <summary>
    /// Used for the selection settings and for the check in TryGetTooltip.
    /// </summary>
    private InternetMapType mapType = InternetMapType.RoadMap;
    private InternetMapType ActiveMapType = InternetMapType.RoadMap;
    private bool AutoRefresh = true;

    #endregion

    internal MapTileLoader(int width, int height) : base(width, height)
    {
        // Both constructors finish with the same loader setup after the base viewport is built.
        InitializeLoader();
    }

    internal MapTileLoader(MapViewport source) : base(source)
    {
        InitializeLoader();
    }

    // отображение
    internal override object RenderTile(Bitmap screenMap, object state, ProgressWorker worker)
    {
        DownloadBatch downloadBatch = null;
        List<MapBlocks> readyBlocks = null;
        // Any state that is not a DrawInput yields a DrawResult with both lists null, which
        // TryCommitChange treats as no work.
        DrawInput input = state as DrawInput;

        if (input == null) return new DrawResult(downloadBatch, readyBlocks);

        // прерывание отрисовки по запросу потока
        if (worker != null) input.Settings.ExternalAbortDelegate = new AbortDelegate(worker.PollCancellation);

        // The base pass draws input.Settings' map type over the StartIndex..EndIndex range and
        // reports both blocks still to fetch and blocks already available.
        ResultDrawInternetMap drawingResult = input.Source.DrawMap(screenMap, input.StartIndex, input.EndIndex, input.Settings);

        // список блоков карты на загрузку
        List<MapBlocks> downloadBlocks = drawingResult.downloadMapBlocks;
        // Null and empty lists are treated alike, so the batch stays null when nothing is missing.
        if (downloadBlocks != null && downloadBlocks.Count > 0) {
            downloadBatch = new DownloadBatch(input.Source, downloadBlocks, input.Settings);
        }

        // список готовых блоков карты
        List<MapBlocks> normalLayerBlocks = drawingResult.readyMapBlocks;
        if (normalLayerBlocks != null && normalLayerBlocks.Count > 0) {
            // readyBlocks refers to the result's own list, so AddRange below appends the layer
            // blocks into that list.
            readyBlocks = normalLayerBlocks;
        }

        // отображение добавленных слоев карты
        InternetMapType[] internetMapTypes = input.MapTypes;
        if (internetMapTypes != null) {
            // Extra layers are drawn onto the same bitmap after the base map, in array order.
            for (int i = 0; i < internetMapTypes.Length; i++) {

                // копируем входные параметры для очередного слоя карты
                SettingsInternetMaps nextLayerSettings = (SettingsInternetMaps)input.Settings.Clone();
                // Cloning keeps input.Settings unchanged for the next layer; each layer's own
                // settings go into the batch along with its blocks.
                nextLayerSettings.MapType = internetMapTypes[i];

                ResultDrawInternetMap layerResult = input.Source.DrawMap(screenMap, input.StartIndex, input.EndIndex, nextLayerSettings);

                // список блоков карты на загрузку
                List<MapBlocks> layerDownloadBlocks = layerResult.downloadMapBlocks;
                if (layerDownloadBlocks != null && layerDownloadBlocks.Count > 0) {
                    // If the base pass had nothing to fetch, the first layer with missing blocks
                    // creates the batch; later layers append to it with their own settings.
                    if (downloadBatch == null) {
                        downloadBatch = new DownloadBatch(input.Source, layerDownloadBlocks, nextLayerSettings);
                    }
                    else {
                        downloadBatch.AppendBlocks(layerDownloadBlocks, nextLayerSettings);
                    }
                }

                // список готовых блоков карты
                List<MapBlocks> layerReadyBlocks = layerResult.readyMapBlocks;
                if (layerReadyBlocks != null && layerReadyBlocks.Count > 0) {
                    if (readyBlocks == null) {
                        readyBlocks = layerReadyBlocks;
                    }
                    else {
                        readyBlocks.AddRange(layerReadyBlocks);
                    }
                }
            }
        }

        // Either list may be null here.
        return new DrawResult(downloadBatch, readyBlocks);
    }

    /// <summary>
    /// Применение результата отрисовки: кэширование готовых блоков и запуск загрузки недостающих
    /// </summary>
    internal override bool TryCommitChange(object result, bool keepWorkers)
    {
        // A null or foreign result skips caching; the workers are then stopped unless keepWorkers
        // is set.
        DrawResult drawResult = result as DrawResult;
        DownloadBatch downloadBatch = null;

        if (drawResult != null) {
            List<MapBlocks> readyBlocks = drawResult.Blocks;
            if (readyBlocks != null) {
                for (int i = 0; i < readyBlocks.Count; i++) {
                    MapBlocks block = readyBlocks[i];
                    // Contains keeps duplicates out of the cache.
                    if (!CachedBlocks.Contains(block)) CachedBlocks.Add(block);
                }

                // храним только последние блоки карты
                int excess = CachedBlocks.Count - MaxCachedBlocks;
                // Drops the oldest entries: with 100 cached and 7 new blocks, excess is 7 and
                // indices 0..6 are removed.
                if (excess > 0) CachedBlocks.RemoveRange(0, excess);
            }
            downloadBatch = drawResult.Job;
        }

        // перезагружаемые тайлы убираем из списка ожидания
        if (downloadBatch != null && downloadBatch.ReloadTiles && downloadBatch.Blocks != null) {
            List<MapBlocks> reloadBlocks = downloadBatch.Blocks;
            for (int i = 0; i < reloadBlocks.Count; i++) {
                // Without this, AllBlocksCached would see the reload blocks as already pending,
                // and StartLoading would skip them.
                SelectedBlocks.Remove(reloadBlocks[i]);
            }
        }

        // Returns true only when a non-empty batch was handed to StartLoading.
        bool hasBlocks = downloadBatch != null && downloadBatch.Blocks != null && downloadBatch.Blocks.Count > 0;
        if (hasBlocks) {
            StartLoading(downloadBatch);
            return hasBlocks;
        }

        if (!keepWorkers) StopWorkers();
        return hasBlocks;
    }

    internal override bool TryGetTooltip(object sender, MouseEventArgs e, out string tooltip)
    {
        // Lookup only runs for map types that support object selection. No tooltip is returned,
        // because results arrive later through the handlers.
        bool isSelecting = OnLineMapInfoArray.IsSelectingObjects(mapType);
        if (isSelecting) {
            // A null state makes OnWorkerCompleted report through MapInfoHandler rather than
            // MapResultHandler.
            StartSelection(e.X, e.Y, null);
        }
        tooltip = string.Empty;
        return false;
    }

    /// <summary>
    /// Завершение потока выделения объекта на карте
    /// </summary>
    private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // A cancelled worker means StartSelection has already stored a newer request in
        // CurrentRequest.
        bool isCancelled = (sender as ProgressWorker).CancellationRequested;

        // запрос был прерван новым - запускаем выделение заново
        if (isCancelled) {
            // SelectionWorker stays non-null across the restart, so further clicks keep cancelling
            // instead of starting parallel workers.
            SelectionWorker = new ProgressWorker();
            SelectionWorker.WorkerSupportsCancellation = true;
            SelectionWorker.DoWork += new DoWorkEventHandler(OnWorkerDoWork);
            SelectionWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkerCompleted);
            SelectionWorker.StartWork(CurrentRequest, 0);
            return;
        }

        SelectionWorker = null;
        // An exception thrown in OnWorkerDoWork arrives in e.Error and is reported the same way as
        // an empty result.
        SelectionContext context = e.Error == null ? e.Result as SelectionContext : null;
        if (context == null) {
            if (MapResultHandler != null) MapResultHandler(null);
            return;
        }

        SelectMapObjectBase selectedObject = context.SelectedObject;
        if (selectedObject == null) {
            if (MapResultHandler != null) MapResultHandler(null);
            return;
        }

        // точка объекта на экране
        PointDouble pointClick = selectedObject.pointClick;
        // If pointClick is null this stays at its default value, and the handlers receive false
        // for the point flag.
        PointDouble screenPoint = new PointDouble();
        if (pointClick != null) {
            SettingsInternetMaps settings = new SettingsInternetMaps
            {
                DeltaMouseX = contentLeft,
                DeltaMouseY = contentTop,
                Level = contentScale,
                MapType = mapType
            };
            // Converts the object's geographic point to screen coordinates with the current
            // offset, scale and map type; Longitude holds X and Latitude holds Y.
            MapService.GeoToScreen(pointClick.Latitude, pointClick.Longitude, screenPoint, settings);

            // точка за пределами экрана
            if (screenPoint.Longitude < 0d || screenPoint.Longitude > ViewWidth ||
                screenPoint.Latitude < 0d || screenPoint.Latitude > ViewHeight) {
                // A point outside the ViewWidth by ViewHeight area clears the point flag, but its
                // screen coordinates are still passed to the handler.
                pointClick = null;
            }
        }

        ImportState state = context.Selection;
        // Without an ImportState, data and error objects send their text with success true; any
        // other object sends an empty string with false.
        if (state == null) {
            if (selectedObject.isData || selectedObject.isError) {
                if (MapInfoHandler != null) MapInfoHandler(selectedObject.ToString(), true, pointClick != null, screenPoint.Longitude, screenPoint.Latitude);
                return;
            }
            if (MapInfoHandler != null) MapInfoHandler(string.Empty, false, pointClick != null, screenPoint.Longitude, screenPoint.Latitude);
            return;
        }

        // With an ImportState, a data object labels it with its text. Any other object marks it
        // dirty and labels it with the error text or with an empty string.
        if (selectedObject.isData) {
            state.Label = selectedObject.ToString();
            if (MapResultHandler != null) MapResultHandler(state);
            return;
        }

        state.IsDirty = true;
        state.Label = selectedObject.isError ? selectedObject.ToString() : string.Empty;
        if (MapResultHandler != null) MapResultHandler(state);
    }

    /// <summary>
    /// Поиск объекта карты в фоновом потоке
    /// </summary>
    private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
    {
        ProgressWorker worker = sender as ProgressWorker;
        SelectionContext context = e.Argument as SelectionContext;

        // Runs on the worker thread; the abort delegate lets SelectingObjects poll for
        // cancellation, so a search that has been superseded can end early.
        context.Settings.ExternalAbortDelegate = new AbortDelegate(worker.PollCancellation);
        // The click's x and y travel in FirstIndex and LastIndex; the first two arguments are
        // zero.
        context.SelectedObject = context.MapService.SelectingObjects(0, 0, context.FirstIndex, context.LastIndex, context.Settings);
        // Returning the whole context gives OnWorkerCompleted both the original ImportState and
        // the found object.
        e.Result = context;
    }

    /// <summary>
    /// Запуск выделения объекта на карте по координатам экрана
    /// </summary>
    private void StartSelection(int x, int y, ImportState state)
    {
        SelectionContext request = new SelectionContext
        {
            Selection = state,
            MapService = MapService,
            FirstIndex = x,
            LastIndex = y
        };
        // Offset, scale and map type are captured at click time, not when the worker runs.
        request.Settings = new SettingsInternetMaps
        {
            DeltaMouseX = contentLeft,
            DeltaMouseY = contentTop,
            Level = contentScale,
            MapType = mapType
        };
        // Stored before the busy check, so a cancelled worker restarts with this request.
        CurrentRequest = request;

        // поток уже работает - прерываем, он перезапустится с новым запросом
        if (SelectionWorker != null) {
            // No new worker starts here; OnWorkerCompleted starts one once the cancelled worker
            // ends.
            SelectionWorker.RequestCancel();
            return;
        }

        SelectionWorker = new ProgressWorker();
        SelectionWorker.WorkerSupportsCancellation = true;
        SelectionWorker.DoWork += new DoWorkEventHandler(OnWorkerDoWork);
        SelectionWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkerCompleted);
        SelectionWorker.StartWork(CurrentRequest, 0);
    }

    /// <summary>
    /// Остановка потока выделения объекта на карте
    /// </summary>
    private void StopWorker()
    {
        if (SelectionWorker != null) {
            // Unsubscribing first means the cancelled worker's completion never runs
            // OnWorkerCompleted, so it is not restarted and no handler is called.
            SelectionWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnWorkerCompleted);
            SelectionWorker.RequestCancel();
            SelectionWorker = null;
        }
    }

    /// <summary>
    /// Запуск загрузки блоков карты
    /// </summary>
    private void StartLoading(DownloadBatch batch)
    {
        // все блоки уже ожидают загрузки
        if (AllBlocksCached(batch.Blocks)) return;

        // A reload timer from an earlier batch is disabled and dropped before the new batch
        // starts.
        if (ReloadTimer != null) {
            ReloadTimer.Enabled = false;
            ReloadTimer = null;
        }

        CopyBlocks(batch.Blocks);
        // Progress restarts for this batch: a batch of 12 blocks shows 0 of 12.
        CompletedCount = 0;
        PendingTileCount = batch.Blocks.Count;
        StartRetryTimer();
        ClearStatus();

        // Threads from a previous batch are signalled before the request queue is drained and new
        // threads are created.
        if (workerThreads != null) WorkersReadyEvent.Set();
        DrainRequests();

        ResumeTimer.Enabled = true;
        // The batch is split into chunks according to Precision, and the new threads replace the
        // array.
        workerThreads = CreateWorkers(batch.SplitIntoChunks(Precision));
    }

    /// <summary>
    /// Проверка: все блоки уже есть в списке ожидания загрузки
    /// </summary>
    private bool AllBlocksCached(List<MapBlocks> blocks)
    {
        // A list longer than SelectedBlocks cannot be fully contained in it, so the result is
        // false without a search. An empty list returns true, so StartLoading does nothing for it.
        if (blocks.Count <= SelectedBlocks.Count) {
            for (int i = 0; i < blocks.Count; i++) {
                if (!SelectedBlocks.Contains(blocks[i])) return false;
            }
            return true;
        }
        return false;
    }
}
