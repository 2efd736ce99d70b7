/*
 * Synchronizes the shell's server tree and unit tree with data read from a database through
 * DBRepository. The server tree holds routes, with forward and backward segment and stop
 * subgroups, and check point polygons. The unit tree holds vehicles, with their property values
 * and RTAssignmentTable, WorkSchedule and WorkShifts tables. Panel requests, timer ticks,
 * common-options changes and the tree-loaded notification all go through StartSyncProcess, which
 * either launches the BackgroundWorker or cancels a running one and sets moduleCancel so the
 * completion handler starts again. On the worker thread, GetMOAPRoutes runs and then
 * GetMOAPVehicles, and its route dictionary feeds the vehicle route tables. Each pass matches
 * database and tree items by name and ID, queues deletions and writes, and applies them in one
 * shell.InvokeMethod call only if no phase failed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using SelriMex.Settings;
using KML;

namespace SelriMex.UI
{
    /// <summary>
    /// Adds the shell-facing side on top of the base SelriMex.MOAPSynchronizer. It supplies the
    /// module controls, runs synchronization on a BackgroundWorkerWithToken and reschedules it with
    /// a Windows Forms timer. The work methods run on the worker thread and report back only
    /// through ReportProgress; the handlers, the timer tick and FireChanges change the run state.
    /// </summary>
    public class MOAPSynchronizer : SelriMex.MOAPSynchronizer, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Set by Initialize. It is read on the UI side and also from the worker thread inside
        /// RunWorkerOperations and the two Get methods, so Initialize must run before any sync
        /// starts.
        /// </summary>
        private AGInterfaces.IAutoGRAPHShell shell;
        /// <summary>
        /// While true, RunWorker starts nothing. A cancelled run is reported to RunWorkerCompleted
        /// as Cancelled only while this flag is set.
        /// </summary>
        private bool clicked;
        /// <summary>
        /// A single worker is reused for every run; its IsBusy value decides in StartSyncProcess
        /// whether a request starts a run or cancels the current one.
        /// </summary>
        private readonly BackgroundWorkerWithToken worker;
        /// <summary>
        /// Requeue flag: true means the current run was cancelled only so that a fresh one starts
        /// from worker_RunWorkerCompleted. CancelSync and RunWorker clear it, so an explicit cancel
        /// does not restart.
        /// </summary>
        private bool moduleCancel;
        /// <summary>
        /// While true, FireChanges counts tree-load notifications and starts a sync once both trees
        /// have reported.
        /// </summary>
        private bool waitForTrees;
        /// <summary>
        /// Set by FireChanges when the unit tree reports a Tree change while waiting.
        /// </summary>
        private bool unitTreeLoaded;
        /// <summary>
        /// Set by FireChanges when the server tree reports a Tree change while waiting.
        /// </summary>
        private bool serverTreeLoaded;
        /// <summary>
        /// Periodic sync timer. It is null when the period is zero or less, is created and
        /// restarted by OnElementInit, and is released by StopUpdateTimer.
        /// </summary>
        private System.Windows.Forms.Timer updateTimer;

        public MOAPSynchronizer()
        {
            // Progress reporting feeds the panel's message list, and cancellation support is
            // needed for CancelAsync. When RunWorkerAsync is called from the Windows Forms UI
            // thread, ProgressChanged and RunWorkerCompleted are raised back on that thread, where
            // the panel and timer are touched.
            worker = new BackgroundWorkerWithToken { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.DoWork += RunWorkerOperations;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        /// <summary>
        /// Calls the base initialization first, then keeps the shell for later panel lookups,
        /// settings reads and tree writes.
        /// </summary>
        public override void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            base.Initialize(shellProvider);
            shell = shellProvider;
        }

        /// <summary>
        /// Server log notifications are accepted and ignored.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog srvLog, HostSetting hostSetting, Guid removedConnID) { }

		/// <summary>
		/// Only the main window (the common settings' panels) gets the synchronisation panel, and only
		/// the options window's common module settings page gets the connection and import sheets.
		/// Every other combination returns null.
		/// </summary>
		public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject = null, object modIndSettingsObject = null, object grpComSettingsObject = null, object devComSettingsObject = null)
        {
            // The guarded CommonSetts case must stay above the plain Common case. Switch cases are
            // tested in order, and the plain one would otherwise catch every Common request first.
            switch (type)
            {
                case SettingsType.Common when element == ElementType.CommonSetts:
                    return new ModuleControl[]
                        {
                            new SynchronizerPanel
                            {
                                // The panel's primary action starts or requeues a sync; its
                                // secondary action cancels one without requeueing.
                                PrimaryAction = SyncTreesForCheckedElements,
                                SecondaryAction = CancelSync
                            }
                        };

                case SettingsType.Common:
                    switch (element)
                    {
                        case ElementType.Options:
                            return new ModuleControl[]
                                {
                                    new ModComConnectionSheet(),
                                    new ModComImportSheet()
                                };

                        default:
                            break;
                    }

                    break;

                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Viewer position callbacks do nothing in this module.
        /// </summary>
        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int index, DateTime time, PositionType type, bool showMarker, bool jump, ReportTimeSpanAndType rePeriod) { }

        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int index, DateTime time, PositionType type, bool showMarker, bool jump, ReportTimeSpanAndType rePeriod) { }

        /// <summary>
        /// Both current-selection queries return Guid.Empty.
        /// </summary>
        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider) { return Guid.Empty; }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider) { return Guid.Empty; }

        /// <summary>
        /// Looks up this module's panels and acts only when the first one is a SynchronizerPanel.
        /// With no panels, or a different first panel, the busy state is not shown anywhere.
        /// </summary>
        private void UpdateElementAreas(bool isBusy)
        {
            var moduleControl = ((AGInterfaces.UI.IAutoGRAPHShell)shell).GetMyPanels();

            if (moduleControl != null && moduleControl[0] is SynchronizerPanel)
                ((SynchronizerPanel)moduleControl[0]).ApplyBusyState(isBusy);
        }

        /// <summary>
        /// Forwards one progress value and message to the first panel if it is a SynchronizerPanel;
        /// otherwise the message is dropped. It is called from worker_ProgressChanged, not from the
        /// worker thread directly.
        /// </summary>
        private void SetProcessDescription(int progress, ColoredText args)
        {
            var moduleControl = ((AGInterfaces.UI.IAutoGRAPHShell)shell).GetMyPanels();

            if (moduleControl != null && moduleControl[0] is SynchronizerPanel)
                ((SynchronizerPanel)moduleControl[0]).LoadMessages(progress, args);
        }

        /// <summary>
        /// Panel primary action; it uses the same entry point as the timer tick and the options
        /// change.
        /// </summary>
        private void SyncTreesForCheckedElements()
        {
            StartSyncProcess();
        }

        /// <summary>
        /// Clears the requeue flag before cancelling, so worker_RunWorkerCompleted only releases
        /// the panel's busy state instead of starting another run. On an idle worker this only
        /// clears the flag.
        /// </summary>
        private void CancelSync()
        {
            moduleCancel = false;
            worker.CancelAsync();
        }

        /// <summary>
        /// Central start request. An idle worker starts a run at once. A busy worker is asked to
        /// stop, and the request is marked so the completion handler starts a new run with fresh
        /// settings. Several requests during one run therefore collapse into a single restart.
        /// </summary>
        private void StartSyncProcess()
        {
            if (!worker.IsBusy)
            {
                RunWorker();
                return;
            }

            moduleCancel = true;
            worker.CancelAsync();
        }

        /// <summary>
        /// Starts one run with a snapshot of the module settings. If clicked is set, it returns
        /// without touching the panel. If no ModComSettings is found, nothing starts and the panel
        /// is told it is not busy.
        /// </summary>
        private void RunWorker()
        {
            moduleCancel = false;
            if (clicked)
                return;

            // The settings are read on this thread and passed as the worker argument, so the
            // passes use this snapshot rather than reading module settings themselves.
            var settings = GetSyncSettings(shell);
            if (settings != null)
                worker.RunWorkerAsync(settings);

            // IsBusy is true right after RunWorkerAsync, so the panel goes busy only when a run
            // actually started.
            UpdateElementAreas(worker.IsBusy);
        }

        /// <summary>
        /// Worker-thread body. It reads both full trees, and only when each has at least one node
        /// does it open a repository and run the route pass, then the vehicle pass. Each pass is
        /// mapped to half of the 0 to 100 progress range, and the settings object is handed back as
        /// the result either way.
        /// </summary>
        private void RunWorkerOperations(object sender, DoWorkEventArgs e)
        {
            var bw = (BackgroundWorkerWithToken)sender;
            var settings = (SettingsHolder)e.Argument;
            // The first node of each array is used inside the passes as the root under which
            // routes, check points and vehicles live.
            var unitNodes = shell.GetElementNodes(ElementType.Unit, Guid.Empty, true);
            var serverNodes = shell.GetElementNodes(ElementType.Server, Guid.Empty, true);
            if (unitNodes.Any() && serverNodes.Any())
            {
                var modSettings = settings.ModSettings;
                var syncSuccessfull = true;
                var pbValue = 0;
                // Each pass reports its own 0 to 100 progress; the lambdas scale it by step/100
                // and offset it by pbValue, which is captured and read at each report. In the
                // route pass, inner 30 gives 0 + 30 * 50 / 100 = 15. In the vehicle pass, after
                // pbValue became 50, inner 40 gives 50 + 40 * 50 / 100 = 70.
                var step = 50;

                bw.ReportProgress(pbValue, new ColoredText(str_SyncStart));

                try
                {
                    // Failures in repository creation, and any exception not caught inside the
                    // passes, land in the catch below.
                    using (var repository = new DBHandler.UI.DBRepository(modSettings.ConnectionString, modSettings.Login, modSettings.Password))
                    {
                        Dictionary<int, MOAPRoute> routesDictByID = null;
                        // Cancellation is checked before each pass. If the route pass is skipped,
                        // routesDictByID stays null when it is handed to the vehicle pass.
                        if (!bw.CancellationToken.IsCancellationRequested)
                            routesDictByID = GetMOAPRoutes(repository, modSettings, serverNodes, ref syncSuccessfull, worker.CancellationToken, (progress, userStateArgs) => worker.ReportProgress(pbValue + progress * step / 100, userStateArgs));
                        // pbValue advances even for a skipped pass, so the vehicle pass always
                        // reports in the 50 to 100 band.
                        pbValue += step;
                        if (!bw.CancellationToken.IsCancellationRequested)
                            GetMOAPVehicles(repository, modSettings, unitNodes, routesDictByID, ref syncSuccessfull, worker.CancellationToken, (progress, userStateArgs) => worker.ReportProgress(pbValue + progress * step / 100, userStateArgs));
                        pbValue += step;
                    }
                }
                catch (Exception ex)
                {
                    syncSuccessfull = false;
                    // A red message carries the exception text; the run still ends with the
                    // finished or cancelled message below.
                    bw.ReportProgress(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10665) + ex.Message, Color.Red));
                }

                // The closing message depends only on the token, not on whether a phase failed, so
                // a run with red errors still ends with the finished message.
                if (bw.CancellationToken.IsCancellationRequested)
                    bw.ReportProgress(pbValue, new ColoredText(str_SyncCanceled));
                else bw.ReportProgress(pbValue, new ColoredText(str_SyncFinished));

                bw.ReportProgress(pbValue, new ColoredText(String.Empty));
            }

            // A cancelled run is marked Cancelled only while clicked is set. Otherwise completion
            // is reported normally, which lets worker_RunWorkerCompleted restart the run when
            // moduleCancel asks for it.
            if (bw.CancellationToken.IsCancellationRequested && clicked)
                e.Cancel = true;
            e.Result = settings;
        }

        /// <summary>
        /// Route and check-point pass over the server tree, in ten phases that each advance
        /// progress by ten. It loads routes, route points and map-event-stop check points from the
        /// database, then reads the tree's route groups and check-point elements through their RID
        /// property. It decides which tree nodes to delete and which database items to add or
        /// update, and writes everything in one shell call. A failed phase sets syncSuccesfull
        /// false; later phases still run, but the write is skipped. Returns the database routes by
        /// ID for the vehicle pass.
        /// </summary>
        private Dictionary<int, MOAPRoute> GetMOAPRoutes(DBHandler.UI.DBRepository repository, ModComSettings modSettings, GroupOrElementInfo[] nodes, ref bool syncSuccesfull, CancellationToken ct, Action<int, ColoredText> updateBWProgress)
        {
            var pbValue = 0;
            // Database routes are kept in two dictionaries holding the same objects: by name to
            // match tree nodes, and by ID to attach route points and vehicle route rows.
            var routesDictByName = new Dictionary<string, MOAPRoute>();
            var routesDictByID = new Dictionary<int, MOAPRoute>();

            if (modSettings.SyncRoutes && !ct.IsCancellationRequested)
            {
                updateBWProgress(pbValue, new ColoredText(str_GetRoutesListFromMOAP));
                try
                {
                    var messages = new List<string>();
                    var nodesList = repository.GetRoutesList();
                    // First occurrence wins: a later item whose name or ID is already taken is
                    // skipped and reported, with the name checked first. Items (A,1), (B,1), (A,2)
                    // keep only (A,1); the second reports a duplicate ID 1 and the third a
                    // duplicate name A.
                    for (var i = 0; i < nodesList.Length; i++)
                    {
                        var routeItem = nodesList[i];
                        if (routesDictByName.ContainsKey(routeItem.Name))
                            messages.Add(String.Format(str_RouteNameExists, routeItem.Name));
                        else if (routesDictByID.ContainsKey(routeItem.ID))
                            messages.Add(String.Format(str_RouteIDExists, routeItem.ID));
                        else
                        {
                            var routeNode = new MOAPRoute(routeItem.Name, routeItem.ID);
                            routesDictByName.Add(routeNode.Name, routeNode);
                            routesDictByID.Add(routeNode.ID, routeNode);
                        }
                    }

                    // Duplicate reports are shown in red; the received count is the number of
                    // routes kept.
                    if (messages.Any())
                        updateBWProgress(pbValue, new ColoredText(messages.ToArray(), Color.Red));
                    updateBWProgress(pbValue, new ColoredText(String.Format(str_RoutesReceived, routesDictByName.Count)));
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    updateBWProgress(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10667) + ex.Message, Color.Red));
                }
            }

            // Progress moves on even when a phase is skipped, so each phase always covers the same
            // ten-point slice.
            pbValue += 10;

            if (modSettings.SyncRoutes && !ct.IsCancellationRequested)
            {
                updateBWProgress(pbValue, new ColoredText(str_GetSegmentsAndStopsFromMOAP));
                try
                {
                    // Points of all routes arrive in one list and are grouped by route ID below.
                    var routePoints = repository.GetRoutePoints();

                    updateBWProgress(pbValue, new ColoredText(String.Format(str_PointsReceived, routePoints.Length)));

                    var messages1 = new List<string>();
                    var messages2 = new List<string>();
                    foreach (var group in routePoints.GroupBy(x => x.ID))
                    {
                        // Points for an ID with no kept route are reported in red and dropped.
                        if (!routesDictByID.TryGetValue(group.Key, out MOAPRoute routeNode))
                        {
                            messages1.Add(String.Format(str_RouteIDDontExists, group.Key));
                            continue;
                        }
                        // The route builds its forward and backward lists of segments and stops
                        // from its points. It receives two format delegates and the two sequence
                        // messages for describing problems, and adds its reports to messages2,
                        // which is shown in yellow.
                        routeNode.CreateSegmentsAndStops(modSettings, group, (i, s1, s2, n) => String.Format(StringTable.LookupString(11974), i, s1, s2, n), (i, s) => String.Format(StringTable.LookupString(11993), i, str_Stop, s), str_IncorrectForwardSequence, str_IncorrectBackwardSequence, messages2);
                    }

                    if (messages1.Any())
                        updateBWProgress(pbValue, new ColoredText(messages1.ToArray(), Color.Red));
                    if (messages2.Any())
                        updateBWProgress(pbValue, new ColoredText(messages2.ToArray(), Color.Yellow));

                    // Segments and stops share the two direction arrays and are told apart by
                    // type. filledCount counts routes with at least one entry in either direction.
                    var allSegsCount = routesDictByID.Values.Sum(x => x.fwdSegAndStops.OfType<MOAPRouteSegment>().Count() + x.bwdSegAndStops.OfType<MOAPRouteSegment>().Count());
                    var allStopsCount = routesDictByID.Values.Sum(x => x.fwdSegAndStops.OfType<MOAPRouteStop>().Count() + x.bwdSegAndStops.OfType<MOAPRouteStop>().Count());
                    var filledCount = routesDictByID.Values.Count(x => x.fwdSegAndStops.Length + x.bwdSegAndStops.Length > 0);
                    updateBWProgress(pbValue, new ColoredText(String.Format(str_SegmentsStopsInRoutes, allSegsCount, allStopsCount, filledCount)));
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    updateBWProgress(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10667) + ex.Message, Color.Red));
                }

                // This runs outside the try, so routes without any segment or stop are listed in
                // yellow even when reading points failed.
                updateBWProgress(pbValue, new ColoredText(routesDictByID.Values.Where(x => x.fwdSegAndStops.Length + x.bwdSegAndStops.Length == 0)
                                                                                .Select(x => String.Format(str_RouteHasntSegmentsAndStops, x.Name, x.ID))
                                                                                .ToArray(), Color.Yellow));
            }

            pbValue += 10;

            // Database check points, again by name for matching and by ID for duplicate detection.
            var checkPointsDictByName = new Dictionary<string, MOAPCheckPoint>();
            var checkPointsDictByID = new Dictionary<int, MOAPCheckPoint>();

            if (modSettings.SyncCheckPoints && !ct.IsCancellationRequested)
            {
                updateBWProgress(pbValue, new ColoredText(str_GetCheckPointsFromMOAP));
                try
                {
                    var messages = new List<string>();
                    // Rows are grouped by area ID, and the area name is taken from the first row
                    // of each group.
                    foreach (var group in repository.GetMapEventStops().GroupBy(x => x.ID))
                    {
                        var areaName = group.First().AreaName;
                        var areaID = group.Key;
                        var count = group.Count();
                        // An area with two or fewer rows is reported and not kept. An area with 2
                        // rows is rejected; one with 4 rows goes on to the duplicate checks and,
                        // if unique, becomes a check point.
                        if (count <= 2)
                            messages.Add(String.Format(str_CheckPointContainsPoints, areaName, areaID, count));
                        else
                        {
                            if (checkPointsDictByName.ContainsKey(areaName))
                                messages.Add(String.Format(str_CheckPointNameExists, areaName));
                            else if (checkPointsDictByID.ContainsKey(areaID))
                                messages.Add(String.Format(str_CheckPointIDExists, areaID));
                            else
                            {
                                var checkPointNode = new MOAPCheckPoint(areaName, areaID);
                                checkPointsDictByName.Add(checkPointNode.Name, checkPointNode);
                                checkPointsDictByID.Add(checkPointNode.ID, checkPointNode);
                                checkPointNode.CreateCrds(group);
                            }
                        }
                    }

                    if (messages.Any())
                        updateBWProgress(pbValue, new ColoredText(messages.ToArray(), Color.Red));
                    // Reports the total coordinates over all kept check points and how many check
                    // points there are.
                    updateBWProgress(pbValue, new ColoredText(String.Format(str_PointsGroupedInCheckPoints, checkPointsDictByName.Sum(x => x.Value.Crds.Length), checkPointsDictByName.Count)));
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    updateBWProgress(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10667) + ex.Message, Color.Red));
                }
            }

            pbValue += 10;

            // The first server-tree node is the root. Its Group children are read as routes and
            // its Element children as check points.
            var node = nodes[0];
            // One RID property object is reused for every child: GetProps fills it, and its value
            // is read straight away.
            var idProperty = new RegistryProperty("RID");
            var idProps = new[] { idProperty };

            // Collects GUIDs of tree nodes to delete: duplicates, nodes whose name is gone from
            // the database, and stale route children. It is shared by all later phases, which skip
            // nodes already queued.
            var updatedFileds = new List<Guid>();
            var agRoutesDictByName = new Dictionary<string, MOAPRoute>();
            var agRoutesDictByID = new Dictionary<int, MOAPRoute>();

            if (!ct.IsCancellationRequested)
            {
                updateBWProgress(pbValue, new ColoredText(str_GetRoutesListFromAG));
                try
                {
                    if (node.Children != null)
                    {
                        var messages = new List<string>();
                        foreach (var child in node.Children.Where(x => x.Type == GroupNodeType.Group))
                        {
                            shell.PropertiesRegistry.GetProps(ElementType.Server, child.GUID, false, idProps, default(DateTime));
                            // A group without an RID value is left out of the tree-side
                            // dictionaries, so it is neither compared nor deleted here.
                            if (idProperty.value == null)
                                continue;

                            // The ID stays 0 unless RID is an Int property holding a decimal, int
                            // or double. Tree routes without such a value therefore all share ID
                            // 0, and only the first of them passes the duplicate check.
                            var id = 0;
                            if (idProperty.type == PropType.Int && (idProperty.value is decimal || idProperty.value is int || idProperty.value is double))
                                id = Convert.ToInt32(idProperty.value);

                            // Duplicates by name, then by ID, are reported and their nodes queued
                            // for deletion; the first one seen stays.
                            if (agRoutesDictByName.ContainsKey(child.Name))
                            {
                                messages.Add(String.Format(str_RouteNameExists, child.Name));
                                updatedFileds.Add(child.GUID);
                            }
                            else if (agRoutesDictByID.ContainsKey(id))
                            {
                                messages.Add(String.Format(str_RouteIDExists, id));
                                updatedFileds.Add(child.GUID);
                            }
                            else
                            {
                                // The tree route keeps its node so later phases can reach its GUID
                                // and children. CreateSegmentsAndStops fills its segment and stop
                                // lists from the tree so it can be compared with the database
                                // route.
                                var route = new MOAPRoute(child.Name, id)
                                                    {
                                                        node = child
                                                    };
                                agRoutesDictByName.Add(route.Name, route);
                                agRoutesDictByID.Add(route.ID, route);
                                route.CreateSegmentsAndStops(modSettings, shell, child);
                            }
                        }

                        if (messages.Any())
                            updateBWProgress(pbValue, new ColoredText(messages.ToArray(), Color.Red));
                    }

                    // Same counts as on the database side, reported together with the number of
                    // tree routes.
                    var allSegsCount = agRoutesDictByID.Values.Sum(x => x.fwdSegAndStops.OfType<MOAPRouteSegment>().Count() + x.bwdSegAndStops.OfType<MOAPRouteSegment>().Count());
                    var allStopsCount = agRoutesDictByID.Values.Sum(x => x.fwdSegAndStops.OfType<MOAPRouteStop>().Count() + x.bwdSegAndStops.OfType<MOAPRouteStop>().Count());
                    var filledCount = agRoutesDictByID.Values.Count(x => x.fwdSegAndStops.Length + x.bwdSegAndStops.Length > 0);
                    updateBWProgress(pbValue, new ColoredText(new[] { String.Format(str_AllRoutes, agRoutesDictByID.Count), String.Format(str_SegmentsStopsInRoutes, allSegsCount, allStopsCount, filledCount) }));
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    updateBWProgress(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10667) + ex.Message, Color.Red));
                }
            }

            pbValue += 10;

            // Tree-side check points, keyed by element name and by RID.
            var checkPointsDictByAreaName = new Dictionary<string, MOAPCheckPoint>();
            var checkPointsDictByIDAreaID = new Dictionary<int, MOAPCheckPoint>();
            if (!ct.IsCancellationRequested)
            {
                updateBWProgress(pbValue, new ColoredText(str_GetCheckPointsFromAG));
                try
                {
                    var messages = new List<string>();
                    if (node.Children != null)
                    {
                        // Element children of the root are read as check points, with the same RID
                        // handling and duplicate rules as routes.
                        foreach (var child in node.Children.Where(x => x.Type == GroupNodeType.Element))
                        {
                            shell.PropertiesRegistry.GetProps(ElementType.Server, child.GUID, false, idProps, default(DateTime));
                            if (idProperty.value == null)
                                continue;

                            var id = 0;
                            if (idProperty.type == PropType.Int && (idProperty.value is decimal || idProperty.value is int || idProperty.value is double))
                                id = Convert.ToInt32(idProperty.value);

                            if (checkPointsDictByAreaName.ContainsKey(child.Name))
                            {
                                messages.Add(String.Format(str_CheckPointNameExists, child.Name));
                                updatedFileds.Add(child.GUID);
                            }
                            else if (checkPointsDictByIDAreaID.ContainsKey(id))
                            {
                                messages.Add(String.Format(str_CheckPointIDExists, id));
                                updatedFileds.Add(child.GUID);
                            }
                            else
                            {
                                var checkPoint = new MOAPCheckPoint(child.Name, id)
                                                            {
                                                                node = child
                                                            };
                                checkPointsDictByAreaName.Add(checkPoint.Name, checkPoint);
                                checkPointsDictByIDAreaID.Add(checkPoint.ID, checkPoint);
                                // Fills the tree check point's coordinates from the element so it
                                // can later be compared with the database check point.
                                checkPoint.CreateCrds(child, shell);
                            }
                        }
                    }

                    if (messages.Any())
                        updateBWProgress(pbValue, new ColoredText(messages.ToArray(), Color.Red));
                    updateBWProgress(pbValue, new ColoredText(String.Format(str_PointsGroupedInCheckPoints, checkPointsDictByAreaName.Sum(x => x.Value.Crds.Length), checkPointsDictByAreaName.Count)));
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    updateBWProgress(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10667) + ex.Message, Color.Red));
                }
            }

            pbValue += 10;

            if (!ct.IsCancellationRequested)
            {
                updateBWProgress(pbValue, new ColoredText(str_CheckForDeleteRoutes));
                try
                {
                    // Tree routes not already queued are matched against database routes by name.
                    // A name missing from the database queues the whole route node for deletion.
                    foreach (var route in agRoutesDictByName.Values)
                    {
                        if (updatedFileds.Contains(route.node.GUID))
                            continue;

                        if (!routesDictByName.TryGetValue(route.Name, out MOAPRoute route1))
                            updatedFileds.Add(route.node.GUID);
                        else
                        {
                            // The result is stored on the tree route and read by the update phase,
                            // which skips routes that need no write.
                            route.equals = route.Equals(route1);
                            // A route node without children has nothing to prune, whatever the
                            // comparison gave.
                            if (route.node.Children != null)
                            {
                                // An equal route keeps its children, except a forward or backward
                                // subgroup (found by the configured name) whose list is empty. A
                                // differing route has all its direct children queued, so they are
                                // rebuilt under the same route node.
                                if (route.equals)
                                {
                                    if (route.fwdSegAndStops.Length == 0)
                                    {
                                        var child = route.node.Children.FirstOrDefault(x => x.Type == GroupNodeType.Group && x.Name == modSettings.FwdSubgroupName);
                                        if (child != null)
                                            updatedFileds.Add(child.GUID);
                                    }
                                    if (route.bwdSegAndStops.Length == 0)
                                    {
                                        var child = route.node.Children.FirstOrDefault(x => x.Type == GroupNodeType.Group && x.Name == modSettings.BwdSubgroupName);
                                        if (child != null)
                                            updatedFileds.Add(child.GUID);
                                    }
                                }
                                else updatedFileds.AddRange(route.node.Children.Select(x => x.GUID));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    updateBWProgress(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10667) + ex.Message, Color.Red));
                }
            }

            pbValue += 10;

            if (!ct.IsCancellationRequested)
            {
                updateBWProgress(pbValue, new ColoredText(str_CheckForDeleteCheckPoints));
                try
                {
                    // Same check for check points, which have no children: a missing name deletes
                    // the element; otherwise equality is stored for the update phase.
                    foreach (var checkPoint in checkPointsDictByAreaName.Values)
                    {
                        if (updatedFileds.Contains(checkPoint.node.GUID))
                            continue;

                        if (!checkPointsDictByName.TryGetValue(checkPoint.Name, out MOAPCheckPoint checkPoint1))
                            updatedFileds.Add(checkPoint.node.GUID);
                        else
                            checkPoint.equals = checkPoint.Equals(checkPoint1);
                    }
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    updateBWProgress(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10667) + ex.Message, Color.Red));
                }
            }

            pbValue += 10;

            // Everything to write is collected here and applied together at the end. The
            // dictionaries are keyed by node GUID.
            var childrensForAdd = new List<GroupOrElementInfo>();
            var kmlObjects = new Dictionary<Guid, KMLBaseObject>();
            var kmlStyles = new Dictionary<Guid, KMLStyle>();
            var childrenProps = new Dictionary<Guid, RegistryProperty[]>();
            var childrenImgPs = new Dictionary<Guid, MainImageProps>();
            var routesUpdated = 0;
            var routesAdded = 0;

            if (!ct.IsCancellationRequested)
            {
                updateBWProgress(pbValue, new ColoredText(str_CheckForUpdateRoutes));
                try
                {
                    // Each database route gets a new group node under the root. If a tree route
                    // has the same name, the new node takes that node's GUID, and an equal route
                    // is skipped entirely. Otherwise the route counts as updated, or as added when
                    // no tree route matched.
                    foreach (var route in routesDictByName.Values)
                    {
                        var childForAdd = new GroupOrElementInfo(GroupNodeType.Group, route.Name, node);
                        route.node = childForAdd;

                        if (agRoutesDictByName.TryGetValue(route.Name, out MOAPRoute route1))
                        {
                            childForAdd.GUID = route1.node.GUID;
                            if (route1.equals)
                                continue;
                            routesUpdated++;
                        }
                        else routesAdded++;

                        childrensForAdd.Add(childForAdd);

                        // RID is written only for a new route or a changed ID; route1 is null
                        // exactly when no tree route matched.
                        if (route1 == null || route.ID != route1.ID)
                            childrenProps.Add(childForAdd.GUID, new[] { new RegistryProperty("RID") { type = PropType.Int, value = (decimal)route.ID } });

                        // Forward and backward entries go into subgroups named from the settings;
                        // an empty direction gets no subgroup.
                        if (route.fwdSegAndStops.Any())
                        {
                            var group = new GroupOrElementInfo(GroupNodeType.Group, modSettings.FwdSubgroupName, childForAdd);
                            childrensForAdd.Add(group);
                            foreach (var child in route.fwdSegAndStops)
                            {
                                // Each segment or stop becomes an element under the direction
                                // subgroup, with a KML shape and style keyed by its GUID.
                                var childForAdd1 = new GroupOrElementInfo(GroupNodeType.Element, child.Name, group);
                                if (child is MOAPRouteSegment)
                                {
                                    var styleSeg = new KMLStyle(Color.FromArgb(128, Color.Brown), Color.SlateBlue, 4);
                                    // Segments are polylines through their coordinates at altitude
                                    // 0, with Exterior taken from SegmentDeviation.
                                    var kmlSeg = new KMLPolyline(childForAdd1.GUID, childForAdd1.Name, styleSeg, ((MOAPRouteSegment) child).Crds.Select(x => new KMLSinglePoint(x.latitude, x.longitude, 0)))
                                                        {
                                                            Exterior = modSettings.SegmentDeviation
                                                        };
                                    kmlStyles[childForAdd1.GUID] = styleSeg;
                                    kmlObjects[childForAdd1.GUID] = kmlSeg;
                                    childrensForAdd.Add(childForAdd1);
                                    var name = "Segment";
                                    // A positive SpeedMax is stored as SpeedLimit and may select a
                                    // speed-limit image. For 60, the divide and multiply give 60
                                    // again, which lies in 10 to 100, so the image is
                                    // Segment60speedlimit. For 110 the value is above 100, so the
                                    // plain Segment image stays.
                                    if (((MOAPRouteSegment)child).SpeedMax > 0)
                                    {
                                        childrenProps.Add(childForAdd1.GUID, new[] { new RegistryProperty("SpeedLimit") { type = PropType.Int, value = (decimal)((MOAPRouteSegment)child).SpeedMax } });
                                        var remainingSpeed = ((MOAPRouteSegment)child).SpeedMax / 10 * 10;
                                        if (remainingSpeed == ((MOAPRouteSegment)child).SpeedMax && 10 <= remainingSpeed && remainingSpeed <= 100)
                                            name = "Segment" + remainingSpeed.ToString() + "speedlimit";
                                    }
                                    childrenImgPs.Add(childForAdd1.GUID, new MainImageProps(name));
                                }
                                else if (child is MOAPRouteStop)
                                {
                                    // Stops are points with the configured StopRadius and the
                                    // RoutePoint image.
                                    var styleStop = new KMLStyle(Color.FromArgb(128, Color.Brown), Color.SlateBlue, 1);
                                    kmlStyles[childForAdd1.GUID] = styleStop;
                                    var kmlStop = new KMLPoint(styleStop, childForAdd1.GUID, childForAdd1.Name, ((MOAPRouteStop) child).Crds.latitude, ((MOAPRouteStop) child).Crds.longitude)
                                                        {
                                                            Radius = modSettings.StopRadius
                                                        };
                                    kmlObjects[childForAdd1.GUID] = kmlStop;
                                    childrensForAdd.Add(childForAdd1);
                                    childrenImgPs.Add(childForAdd1.GUID, new MainImageProps("RoutePoint"));
                                }
                            }
                        }

                        if (route.bwdSegAndStops.Any())
                        {
                            // The backward subgroup is built exactly like the forward one, from
                            // bwdSegAndStops.
                            var group = new GroupOrElementInfo(GroupNodeType.Group, modSettings.BwdSubgroupName, childForAdd);
                            childrensForAdd.Add(group);
                            foreach (var child in route.bwdSegAndStops)
                            {
                                var childForAdd1 = new GroupOrElementInfo(GroupNodeType.Element, child.Name, group);
                                if (child is MOAPRouteSegment)
                                {
                                    var styleSeg = new KMLStyle(Color.FromArgb(128, Color.Brown), Color.SlateBlue, 4);
                                    var kmlSeg = new KMLPolyline(childForAdd1.GUID, childForAdd1.Name, styleSeg, ((MOAPRouteSegment) child).Crds.Select(x => new KMLSinglePoint(x.latitude, x.longitude, 0)))
                                                        {
                                                            Exterior = modSettings.SegmentDeviation
                                                        };
                                    kmlStyles[childForAdd1.GUID] = styleSeg;
                                    kmlObjects[childForAdd1.GUID] = kmlSeg;
                                    childrensForAdd.Add(childForAdd1);
                                    var name = "Segment";
                                    if (((MOAPRouteSegment)child).SpeedMax > 0)
                                    {
                                        childrenProps.Add(childForAdd1.GUID, new[] { new RegistryProperty("SpeedLimit") { type = PropType.Int, value = (decimal)((MOAPRouteSegment)child).SpeedMax } });
                                        var remainingSpeed = ((MOAPRouteSegment)child).SpeedMax / 10 * 10;
                                        if (remainingSpeed == ((MOAPRouteSegment)child).SpeedMax && 10 <= remainingSpeed && remainingSpeed <= 100)
                                            name = "Segment" + remainingSpeed.ToString() + "speedlimit";
                                    }
                                    childrenImgPs.Add(childForAdd1.GUID, new MainImageProps(name));
                                }
                                else if (child is MOAPRouteStop)
                                {
                                    var styleStop = new KMLStyle(Color.FromArgb(128, Color.Brown), Color.SlateBlue, 1);
                                    kmlStyles[childForAdd1.GUID] = styleStop;
                                    var kmlStop = new KMLPoint(styleStop, childForAdd1.GUID, childForAdd1.Name, ((MOAPRouteStop) child).Crds.latitude, ((MOAPRouteStop) child).Crds.longitude)
                                                        {
                                                            Radius = modSettings.StopRadius
                                                        };
                                    kmlObjects[childForAdd1.GUID] = kmlStop;
                                    childrensForAdd.Add(childForAdd1);
                                    childrenImgPs.Add(childForAdd1.GUID, new MainImageProps("RoutePoint"));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    updateBWProgress(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10667) + ex.Message, Color.Red));
                }
            }

            pbValue += 10;

            var checkPointsUpdated = 0;
            var checkPointsAdded = 0;

            if (!ct.IsCancellationRequested)
            {
                updateBWProgress(pbValue, new ColoredText(str_CheckForUpdateCheckPoints));
                try
                {
                    foreach (var checkPoint in checkPointsDictByName.Values)
                    {
                        // Check points are elements directly under the root, matched, skipped and
                        // counted like routes.
                        var childForAdd = new GroupOrElementInfo(GroupNodeType.Element, checkPoint.Name, node);
                        checkPoint.node = childForAdd;

                        if (checkPointsDictByAreaName.TryGetValue(checkPoint.Name, out var checkPoint1))
                        {
                            childForAdd.GUID = checkPoint1.node.GUID;
                            if (checkPoint1.equals)
                                continue;
                            checkPointsUpdated++;
                        }
                        else checkPointsAdded++;

                        childrensForAdd.Add(childForAdd);

                        // RID is written only for a new check point or a changed ID.
                        if (checkPoint1 == null || checkPoint.ID != checkPoint1.ID)
                            childrenProps.Add(childForAdd.GUID, new[] { new RegistryProperty("RID") { type = PropType.Int, value = (decimal)checkPoint.ID } });

                        // Every written check point gets a semi-transparent yellow polygon with a
                        // blue outline, its KML style, and a Segment image tinted green.
                        var style = new KMLStyle(Color.FromArgb(128, Color.Yellow), Color.Blue, 1);
                        var kmlPolygon = new KMLPolygon(childForAdd.GUID, childForAdd.Name, style, checkPoint.Crds.Select(x => new KMLSinglePoint(x.latitude, x.longitude, 0)).ToArray());
                        kmlStyles[childForAdd.GUID] = style;
                        kmlObjects[childForAdd.GUID] = kmlPolygon;
                        childrenImgPs.Add(childForAdd.GUID, new MainImageProps("Segment") { hue = Color.Green.ToArgb() });
                    }
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    updateBWProgress(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10667) + ex.Message, Color.Red));
                }
            }

            pbValue += 10;

            // Writes happen only when the run is not cancelled and something is queued. If any
            // phase failed, nothing is written and only the update-cancelled message appears.
            if (!ct.IsCancellationRequested && (updatedFileds.Any() || childrensForAdd.Any() || childrenProps.Any() || childrenImgPs.Any()))
            {
                var messages = new List<string>();
                if (syncSuccesfull)
                {
                    // All writes go through shell.InvokeMethod in one delegate, in this order:
                    // deletions, node creation or update, KML shapes, properties, images. The
                    // delegate fills messages, which are reported after InvokeMethod returns.
                    shell.InvokeMethod(new Action(() =>
                    {
                        if (updatedFileds.Any())
                        {
                            if (shell.DeleteElementNodes(ElementType.Server, updatedFileds.ToArray()))
                                messages.Add(String.Format(str_NodesDeleted, updatedFileds.Count));
                        }
                        if (childrensForAdd.Any())
                        {
                            // KML objects are attached only if setting the nodes succeeded. Route
                            // groups and subgroups have no entries, so TryGetValue gives them a
                            // null object and style.
                            if (shell.SetElementNodes(ElementType.Server, childrensForAdd.ToArray()))
                            {
                                messages.Add(String.Format(str_RoutesUpdatedAdded, routesUpdated, routesAdded));
                                messages.Add(String.Format(str_CheckPointsUpdatedAdded, checkPointsUpdated, checkPointsAdded));
                                foreach (var child in childrensForAdd)
                                {
                                    kmlObjects.TryGetValue(child.GUID, out KMLBaseObject kmlObj);
                                    kmlStyles.TryGetValue(child.GUID, out KMLStyle kmlStyle);
                                    ((AGInterfaces.UI.IAutoGRAPHShell)shell).SetKMLObject(child.GUID, kmlObj, kmlStyle);
                                }
                            }
                        }
                        if (childrenProps.Any())
                        {
                            // Properties for all nodes are written in one call at the default
                            // time.
                            shell.PropertiesRegistry.SetProps(ElementType.Server, childrenProps, false, default(DateTime));
                            messages.Add(String.Format(str_PropertiesUpdated, childrenProps.Sum(x => x.Value.Length)));
                        }
                        if (childrenImgPs.Any())
                        {
                            shell.SetImageProps(ElementType.Server, childrenImgPs);
                            messages.Add(String.Format(str_ImagesUpdated, childrenImgPs.Count));
                        }
                    }));
                }
                else messages.Add(str_UpdateCanceled);
                // The summary, or the update-cancelled note, is shown in green.
                updateBWProgress(pbValue, new ColoredText(messages.ToArray(), Color.Green));
            }

            pbValue += 10;

            // Database routes by ID; the dictionary is empty when SyncRoutes is off.
            return routesDictByID;
        }

        /// <summary>
        /// Vehicle pass over the unit tree, with the same structure as the route pass. It reads
        /// database vehicles and their route table rows, then tree vehicles with their properties
        /// and tables, runs the deletion checks and performs one write. Its phases advance progress
        /// by 10, 10, 20, 20, 20 and 20. The dictionary argument maps database route IDs to routes
        /// and is used to resolve each vehicle's route rows.
        /// </summary>
        private Dictionary<string, MOAPVehicle> GetMOAPVehicles(DBHandler.UI.DBRepository repository, ModComSettings modSettings, GroupOrElementInfo[] nodes, Dictionary<int, MOAPRoute> dictionary, ref bool syncSuccesfull, CancellationToken cancellationToken, Action<int, ColoredText> action)
        {
            var pbValue = 0;
            var vehiclesDictByName = new Dictionary<string, MOAPVehicle>();
            var vehiclesDictByID = new Dictionary<int, MOAPVehicle>();

            if (modSettings.SyncVehicles && !cancellationToken.IsCancellationRequested)
            {
                action(pbValue, new ColoredText(str_GetVehiclesFromMOAP));
                try
                {
                    var messages = new List<string>();
                    var nodesList = repository.GetVehicles();
                    foreach (var node in nodesList)
                    {
                        if (vehiclesDictByName.ContainsKey(node.Name))
                            messages.Add(String.Format(str_VehicleNameExists, node.Name));
                        else if (vehiclesDictByID.ContainsKey(node.ID))
                            messages.Add(String.Format(str_VehicleIDExists, node.ID));
                        else
                        {
                            // Arguments follow the order of the tree-side constructor below: name,
                            // ID, serial number, number, alias, phone. The database name also
                            // fills the alias slot, and Comment_A fills the number slot.
                            var vehiclesNode = new MOAPVehicle(node.Name, node.ID, node.SERN_PE, node.Comment_A, node.Name, node.SIM_Number);
                            vehiclesDictByName.Add(vehiclesNode.Name, vehiclesNode);
                            vehiclesDictByID.Add(vehiclesNode.ID, vehiclesNode);
                        }
                    }

                    if (messages.Any())
                        action(pbValue, new ColoredText(messages.ToArray(), Color.Red));
                    action(pbValue, new ColoredText(String.Format(str_VehiclesReceived, vehiclesDictByID.Count)));
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    action(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10605) + ex.Message, Color.Red));
                }
            }

            pbValue += 10;

            if (modSettings.SyncVehicles && !cancellationToken.IsCancellationRequested)
            {
                action(pbValue, new ColoredText(str_GetVehicleRoutesFromMOAP));
                try
                {
                    var routeTableItems = repository.GetRoutesTable();
                    action(pbValue, new ColoredText(String.Format(str_VehicleRoutesReceived, routeTableItems.Length)));

                    var messages = new List<string>();
                    // Rows are grouped by vehicle ID, and rows for unknown vehicles are reported
                    // and dropped. CreateRoutes receives the route dictionary and the
                    // missing-route format, and can add to the same red list.
                    foreach (var group in routeTableItems.GroupBy(x => x.VehicleID))
                    {
                        if (!vehiclesDictByID.TryGetValue(group.Key, out MOAPVehicle vehicleNode))
                        {
                            messages.Add(String.Format(str_VehicleIDDontExists, group.Key));
                            continue;
                        }

                        vehicleNode.CreateRoutes(group, dictionary, str_RouteIDDontExists, messages);
                    }

                    if (messages.Any())
                        action(pbValue, new ColoredText(messages.ToArray(), Color.Red));

                    // routesCount sums route table rows over all vehicles; vehiclesCount counts
                    // vehicles with at least one row.
                    var routesCount = vehiclesDictByID.Values.Sum(x => x.routeTable.items.Count);
                    var vehiclesCount = vehiclesDictByID.Values.Count(x => x.routeTable.items.Count > 0);
                    action(pbValue, new ColoredText(String.Format(str_VehicleRoutesAssignedToVehicles, routesCount, vehiclesCount)));
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    action(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10605) + ex.Message, Color.Red));
                }
            }

            pbValue += 10;

            // The first unit-tree node is the root whose Element children are read as vehicles.
            var rootNode = nodes[0];
            var idProperty = new RegistryProperty("VID");
            var numberProperty = new RegistryProperty("VN");
            var aliasProperty = new RegistryProperty("VA");
            var phoneProperty = new RegistryProperty("PhoneNo");
            // These property objects are shared: the plain VID, VN, VA and PhoneNo values and the
            // three tables. They are overwritten for each child, so every value is read before the
            // next child is fetched.
            var vehicleProps = new[] { idProperty, numberProperty, aliasProperty, phoneProperty };
            var routeTableProperty = new RegistryProperty("RTAssignmentTable");
            var graphicTableProperty = new RegistryProperty("WorkSchedule");
            var shiftTableProperty = new RegistryProperty("WorkShifts");
            var vehicleTableProps = new[] { routeTableProperty, graphicTableProperty, shiftTableProperty };

            var updatedFileds = new List<Guid>();
            var agVehiclesDictByName = new Dictionary<string, MOAPVehicle>();
            var agVehiclesDictByID = new Dictionary<int, MOAPVehicle>();

            if (!cancellationToken.IsCancellationRequested)
            {
                action(pbValue, new ColoredText(str_GetVehiclesFromAG));
                try
                {
                    var messages = new List<string>();
                    if (rootNode.Children != null)
                    {
                        foreach (var child in rootNode.Children.Where(x => x.Type == GroupNodeType.Element))
                        {
                            shell.PropertiesRegistry.GetProps(ElementType.Unit, child.GUID, false, vehicleProps, default(DateTime));
                            // Tables are read before the VID check, so they are fetched even for a
                            // child that is then skipped.
                            shell.PropertiesRegistry.GetPropsTable(ElementType.Unit, child.GUID, false, vehicleTableProps, false);
                            if (idProperty.value == null)
                                continue;

                            var id = 0;
                            if (idProperty.type == PropType.Int && (idProperty.value is decimal || idProperty.value is int || idProperty.value is double))
                                id = Convert.ToInt32(idProperty.value);

                            if (agVehiclesDictByName.ContainsKey(child.Name))
                            {
                                messages.Add(String.Format(str_VehicleNameExists, child.Name));
                                updatedFileds.Add(child.GUID);
                            }
                            else if (agVehiclesDictByID.ContainsKey(id))
                            {
                                messages.Add(String.Format(str_VehicleIDExists, id));
                                updatedFileds.Add(child.GUID);
                            }
                            else
                            {
                                // The serial number comes from the shell rather than from a
                                // registry property.
                                var serialNo = shell.GetSerialNumber(child.GUID);
                                // Number, alias and phone are taken only from String properties;
                                // anything else becomes null.
                                var number = numberProperty.type != PropType.String || numberProperty.value == null ? null : numberProperty.value.ToString();
                                var alias = aliasProperty.type != PropType.String || aliasProperty.value == null ? null : aliasProperty.value.ToString();
                                var phoneNo = phoneProperty.type != PropType.String || phoneProperty.value == null ? null : phoneProperty.value.ToString();
                                var vehicle = new MOAPVehicle(child.Name, id, serialNo, number, alias, phoneNo)
                                                    {
                                                        node = child
                                                    };
                                agVehiclesDictByName.Add(vehicle.Name, vehicle);
                                agVehiclesDictByID.Add(vehicle.ID, vehicle);
                                // Builds the tree vehicle's route, schedule and shift tables from
                                // the properties just read, for comparison with the database
                                // vehicle.
                                vehicle.CreateRoutes(routeTableProperty, graphicTableProperty, shiftTableProperty);
                            }
                        }
                    }

                    if (messages.Any())
                        action(pbValue, new ColoredText(messages.ToArray(), Color.Red));

                    var routesCount = agVehiclesDictByID.Values.Sum(x => x.routeTable.items.Count);
                    var vehiclesCount = agVehiclesDictByID.Values.Count(x => x.routeTable.items.Count > 0);
                    action(pbValue, new ColoredText(new[] { String.Format(str_AllVehicles, agVehiclesDictByID.Count), String.Format(str_VehicleRoutesAssignedToVehicles, routesCount, vehiclesCount) }));
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    action(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10605) + ex.Message, Color.Red));
                }
            }

            // This phase and the next three advance progress by 20 each.
            pbValue += 20;

            if (!cancellationToken.IsCancellationRequested)
            {
                action(pbValue, new ColoredText(str_CheckForDeleteVehicles));
                try
                {
                    // A tree vehicle whose name is not in the database is queued for deletion;
                    // otherwise equality is stored for the update phase.
                    foreach (var vehicle in agVehiclesDictByName.Values)
                    {
                        if (updatedFileds.Contains(vehicle.node.GUID))
                            continue;

                        if (!vehiclesDictByName.TryGetValue(vehicle.Name, out MOAPVehicle vehicle1))
                            updatedFileds.Add(vehicle.node.GUID);
                        else vehicle.equals = vehicle.Equals(vehicle1);
                    }
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    action(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10605) + ex.Message, Color.Red));
                }
            }

            pbValue += 20;

            var childrensForAdd = new List<GroupOrElementInfo>();
            var childrenProps = new Dictionary<Guid, RegistryProperty[]>();
            var childrenPropTables = new Dictionary<Guid, RegistryProperty[]>();
            var childrenSNs = new Dictionary<Guid, int?>();
            var childrenVs = new Dictionary<Guid, MainImageProps>();
            var vehiclesUpdated = 0;
            var vehiclesAdded = 0;

            if (!cancellationToken.IsCancellationRequested)
            {
                action(pbValue, new ColoredText(str_CheckForUpdateVehicles));
                try
                {
                    // Each database vehicle gets an element under the unit root, reusing the GUID
                    // of a same-named tree vehicle. Equal vehicles are skipped; the others count
                    // as updated or added.
                    foreach (var vehicle in vehiclesDictByName.Values)
                    {
                        var childForAdd = new GroupOrElementInfo(GroupNodeType.Element, vehicle.Name, rootNode);
                        vehicle.node = childForAdd;

                        if (agVehiclesDictByName.TryGetValue(vehicle.Name, out MOAPVehicle vehicle1))
                        {
                            childForAdd.GUID = vehicle1.node.GUID;
                            if (vehicle1.equals)
                                continue;
                            vehiclesUpdated++;
                        }
                        else vehiclesAdded++;

                        childrensForAdd.Add(childForAdd);

                        // Each plain property is written only for a new vehicle or a changed
                        // value. An updated vehicle whose phone alone changed gets just PhoneNo.
                        var props = new List<RegistryProperty>();
                        if (vehicle1 == null || vehicle.ID != vehicle1.ID)
                            props.Add(new RegistryProperty("VID") { type = PropType.Int, value = (decimal)vehicle.ID });
                        if (vehicle1 == null || vehicle.Number != vehicle1.Number)
                            props.Add(new RegistryProperty("VN") { type = PropType.String, value = vehicle.Number });
                        if (vehicle1 == null || vehicle.Alias != vehicle1.Alias)
                            props.Add(new RegistryProperty("VA") { type = PropType.String, value = vehicle.Alias });
                        if (vehicle1 == null || vehicle.PhoneNo != vehicle1.PhoneNo)
                            props.Add(new RegistryProperty("PhoneNo") { type = PropType.String, value = vehicle.PhoneNo });
                        if (props.Any())
                            childrenProps.Add(childForAdd.GUID, props.ToArray());

                        var proptables = new List<RegistryProperty>();
                        // Tables are compared with Equals, and an empty table is written as a null
                        // value rather than as an empty table.
                        if (vehicle1 == null || !vehicle.routeTable.Equals(vehicle1.routeTable))
                            proptables.Add(new RegistryProperty("RTAssignmentTable") { type = PropType.Table, value = vehicle.routeTable.items.Any() ? vehicle.routeTable : null });
                        if (vehicle1 == null || !vehicle.graphicTable.Equals(vehicle1.graphicTable))
                            proptables.Add(new RegistryProperty("WorkSchedule") { type = PropType.Table, value = vehicle.graphicTable.items.Any() ? vehicle.graphicTable : null });
                        if (vehicle1 == null || !vehicle.shiftTable.Equals(vehicle1.shiftTable))
                            proptables.Add(new RegistryProperty("WorkShifts") { type = PropType.Table, value = vehicle.shiftTable.items.Any() ? vehicle.shiftTable : null });
                        if (proptables.Any())
                            childrenPropTables.Add(childForAdd.GUID, proptables.ToArray());

                        // The serial number is written only for a new vehicle or a changed value.
                        if (vehicle1 == null || vehicle.SerialNo != vehicle1.SerialNo)
                            childrenSNs.Add(childForAdd.GUID, vehicle.SerialNo);

                        // Every written vehicle gets the Logistics image with a green hue.
                        childrenVs.Add(childForAdd.GUID, new MainImageProps("Logistics") { hue = Color.Green.ToArgb() });
                    }
                }
                catch (Exception ex)
                {
                    syncSuccesfull = false;
                    action(pbValue, new ColoredText(str_Exception + StringTable.LookupString(10605) + ex.Message, Color.Red));
                }
            }

            pbValue += 20;

            // Same gate as in the route pass: nothing is written if a phase failed or the run was
            // cancelled.
            if (!cancellationToken.IsCancellationRequested && (updatedFileds.Any() || childrensForAdd.Any() || childrenProps.Any() || childrenVs.Any()))
            {
                var messages = new List<string>();
                if (syncSuccesfull)
                {
                    // Writes in order: deletions, nodes, plain properties, property tables, serial
                    // numbers, images. They all run inside one InvokeMethod delegate, and its
                    // messages are reported afterwards.
                    shell.InvokeMethod(new Action(() =>
                    {
                        if (updatedFileds.Any())
                        {
                            if (shell.DeleteElementNodes(ElementType.Unit, updatedFileds.ToArray()))
                                messages.Add(String.Format(str_NodesDeleted, updatedFileds.Count));
                        }
                        if (childrensForAdd.Any())
                        {
                            if (shell.SetElementNodes(ElementType.Unit, childrensForAdd.ToArray()))
                                messages.Add(String.Format(str_VehiclesUpdatedAdded, vehiclesUpdated, vehiclesAdded));
                        }
                        if (childrenProps.Any())
                        {
                            shell.PropertiesRegistry.SetProps(ElementType.Unit, childrenProps, false, default(DateTime));
                            messages.Add(String.Format(str_PropertiesUpdated, childrenProps.Sum(x => x.Value.Length)));
                        }
                        if (childrenPropTables.Any())
                        {
                            shell.PropertiesRegistry.SetPropsTable(ElementType.Unit, childrenPropTables);
                            messages.Add(String.Format(str_PropertyTablesUpdated, childrenPropTables.Sum(x => x.Value.Length)));
                        }
                        if (childrenSNs.Any())
                        {
                            shell.SetSerialNumber(childrenSNs);
                            messages.Add(String.Format(str_SerialNumbersUpdated, childrenSNs.Count));
                        }
                        if (childrenVs.Any())
                        {
                            shell.SetImageProps(ElementType.Unit, childrenVs);
                            messages.Add(String.Format(str_ImagesUpdated, childrenVs.Count));
                        }
                    }));
                }
                else messages.Add(str_UpdateCanceled);
                action(pbValue, new ColoredText(messages.ToArray(), Color.Green));
            }

            pbValue += 20;

            // Database vehicles by name.
            return vehiclesDictByName;
        }

        /// <summary>
        /// Hands each reported message to the panel. Every report in this class carries a
        /// ColoredText as its user state, which the cast relies on.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetProcessDescription(e.ProgressPercentage, (ColoredText)e.UserState);
        }

        /// <summary>
        /// A run marked Cancelled ends here with no further action. Otherwise moduleCancel decides:
        /// if set, a start request came in while busy and a new run starts. If clear, the run
        /// finished or was cancelled through CancelSync, and the panel leaves its busy state.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            if (moduleCancel)
                RunWorker();
            else UpdateElementAreas(false);
        }

        /// <summary>
        /// After the base handling, reacts to two kinds of change: tree-load notifications while
        /// waitForTrees is set, and a change of the common options.
        /// </summary>
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
            if (waitForTrees && types.HasFlag(SettingsType.Tree))
            {
                switch (element)
                {
                    case ElementType.Unit:
                        unitTreeLoaded = true;
                        break;
                    case ElementType.Server:
                        serverTreeLoaded = true;
                        break;
                }
                // Once both trees have loaded, a sync starts only when a positive sync period is
                // configured; waiting ends either way.
                if (unitTreeLoaded && serverTreeLoaded)
                {
                    // Settings come from the first ModCom entry; a different type gives null and
                    // no sync.
                    var settings = shellProvider.GetMySettings(SettingsType.ModCom, ElementType.NotSet, Guid.Empty)[0] as ModComSettings;
                    if (settings != null && settings.SyncPeriod > 0)
                        StartSyncProcess();
                    waitForTrees = false;
                }
            }

            // Only a change of the common module settings (applied in the options window) goes further.
            // It restarts the sync (or cancels and requeues a running one) and resets the timer.
            if (element != ElementType.Options || !types.HasFlag(SettingsType.Common)) return;

            StartSyncProcess();

            var settings1 = shellProvider.GetMySettings(SettingsType.ModCom, ElementType.NotSet, Guid.Empty)[0] as ModComSettings;
            // The period is in seconds and the timer takes milliseconds, so a period of 300 gives
            // 300000. Missing settings give 0, which stops the timer.
            OnElementInit(settings1?.SyncPeriod * 1000 ?? 0);
        }

        /// <summary>
        /// Wraps the first ModCom settings entry for the worker. It returns null when that entry is
        /// not ModComSettings, and RunWorker then starts nothing.
        /// </summary>
        private static SettingsHolder GetSyncSettings(AGInterfaces.IAutoGRAPHShell shell)
        {
            var settings = shell.GetMySettings(SettingsType.ModCom, ElementType.NotSet, Guid.Empty)[0] as ModComSettings;
            if (settings != null)
                return new SettingsHolder(settings);

            return null;
        }

        /// <summary>
        /// Zero or less stops and drops the timer. A positive value creates and starts the timer on
        /// first use, or stops and restarts the existing one, which also restarts the countdown at
        /// the new interval.
        /// </summary>
        private void OnElementInit(int num)
        {
            if (num <= 0)
            {
                StopUpdateTimer();
                return;
            }

            if (updateTimer == null)
            {
                updateTimer = new System.Windows.Forms.Timer();
                updateTimer.Interval = num;
                updateTimer.Tick += update_Tick;
                updateTimer.Start();
            }
            else
            {
                updateTimer.Stop();
                updateTimer.Interval = num;
                updateTimer.Start();
            }
        }

        /// <summary>
        /// Unhooks the tick handler and drops the reference, so a later OnElementInit builds a new
        /// timer.
        /// </summary>
        private void StopUpdateTimer()
        {
            if (updateTimer == null)
                return;

            updateTimer.Stop();
            updateTimer.Tick -= update_Tick;
            updateTimer = null;
        }

        /// <summary>
        /// Each tick makes a start request, so a running sync is cancelled and requeued rather than
        /// run twice at once.
        /// </summary>
        private void update_Tick(object sender, EventArgs e)
        {
            StartSyncProcess();
        }

    }
}
