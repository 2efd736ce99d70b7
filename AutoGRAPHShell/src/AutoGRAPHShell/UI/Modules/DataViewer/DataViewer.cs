/*
 * Loads the selected source's data on a background worker and hands the result to the module's
 * first panel when it is a DataViewerPanel. Settings and source-change notifications call
 * RecreateThread. When the worker is idle, RecreateThread starts a load. When it is busy,
 * RecreateThread compares the new request with the running one and, if they differ, sets abortFlag
 * and cancels, so the completion handler restarts through StartThread instead of showing the old
 * result. StartThread records the running request in the curr* fields, and the completion handler
 * copies it into the currTSPrev* fields once its data reaches the view. Later requests use those
 * fields to tell whether view settings changed and whether the position can be restored. Close
 * sets isClosing and detaches the progress and completion handlers so no later result is applied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Threading;
using System.Security;
using System.ComponentModel;

using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using USBDevices;
using BINParser;
using AutoGRAPHShell.Modules.DataViewer;
using DevExpress.XtraBars;
using IViewerProvider = AGInterfaces.UI.ModuleProviders.IViewerProvider;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    /// <summary>
    /// Acts as both viewer and module for the shell; the helpers that touch the panel act only when
    /// GetMyPanels returns a DataViewerPanel in its first slot.
    /// </summary>
    public sealed class DataViewer : AutoGRAPHShell.Modules.DataViewer.DataViewer, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule
    {
        #region ReadData
        /// <summary>
        /// needReselectFirstTopObj gathers reselect requests that arrive while the worker is busy
        /// so the restart honours them; abortFlag marks a cancel meant to restart rather than stop;
        /// isClosing blocks new starts and makes a cancelled run report as cancelled.
        /// </summary>
        private bool needReselectFirstTopObj, abortFlag, isClosing;
        /// <summary>
        /// One worker, so at most one load runs at a time; a new request either keeps the running
        /// one or cancels it for a restart.
        /// </summary>
        private readonly BackgroundWorkerWithToken worker;
        /// <summary>
        /// Source arrays fetched for the request now running; RecreateThread compares them pairwise
        /// with freshly fetched arrays, and the completion handler resets both to empty.
        /// </summary>
        private SourceInfo[] scPlus, scRorator;
        /// <summary>
        /// Parameters of the request most recently handed to the worker, written by StartThread
        /// before RunWorkerAsync and read by RecreateThread to decide whether a new request matches
        /// it.
        /// </summary>
        private SourceModuleInfo currSourceModuleInfo;
        private Guid currTSDsDeviceGuid, currDsDeviceGuid;
        private int currEntriesLimit;
        private ReportTimeSpan currReportTimeSpan;
        /// <summary>
        /// Online info of the last applied result; it is passed into each new request and cleared
        /// when no panel is available to read the source from.
        /// </summary>
        private OnlineInfo currOnlineInfo;
        //For T/S
        private SourceModuleInfo currTSPrevSourceModuleInfo;
        /// <summary>
        /// Parameters of the request whose data last reached the view, written only by the
        /// completion handler; StartThread compares against them to set viewSettingsChanged, and
        /// the completion handler uses them to decide whether to restore the position.
        /// </summary>
        private Guid currTSPrevTSDsDeviceGuid, currTSPrevDSDsDeviceGuid;
        private SourceInfo currTSPrevTSSourceInfo;
        private int currTSPrevEntriesLimit;
        private ReportTimeSpan currTSPrevReportTimeSpan;
        #endregion
        public DataViewer()
        {
            // Both features are needed: the viewer's progress callbacks go through ReportProgress,
            // and RecreateThread and Close cancel runs.
            worker = new BackgroundWorkerWithToken { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.DoWork += Worker_DoWork;
            worker.ProgressChanged += Worker_ProgressChanged;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(IAutoGRAPHShell shellProvider, ServerLog log, HostSetting hostSetting, Guid managerGuid)
        { }
        /// <summary>
        /// Keeps the first shell passed in, which later builds every request's parameters. The
        /// common-settings panel gets RecreateThread as a callback so it can ask for a reload
        /// itself; any other type and element pair yields null.
        /// </summary>
        public ModuleControl[] GetModuleControls(IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            if (this.baseShellProvider == null)
                this.baseShellProvider = baseShellProvider;
            if (type == SettingsType.Common && element == ElementType.CommonSetts)
                return new ModuleControl[] { new DataViewerPanel() { Shell = baseShellProvider, recreateThread = RecreateThread } };
            if (type == SettingsType.Common && element == ElementType.Options)
                return new ModuleControl[] { new DataViewerModComOptSheet() };

            return null;
        }
        /// <summary>
        /// Reacts only to common-settings changes. Example: RefreshSources refreshes the files and
        /// then reloads the source items; Filter alone, tested by equality rather than as a flag,
        /// does the same; AppColorSettings alone only reloads the source items.
        /// </summary>
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
            if (element != ElementType.CommonSetts) return;
            if (types.HasFlag(SettingsType.ModuleSettings))
                LoadDeviceParams((IAutoGRAPHShell)shellProvider);
            if (types.HasFlag(SettingsType.RefreshSources) || types == SettingsType.Filter)
                RefreshFiles((IAutoGRAPHShell)shellProvider);
            if (types.HasFlag(SettingsType.RefreshSources) || types == SettingsType.Filter || types.HasFlag(SettingsType.AppColorSettings))
                LoadSourceItems((IAutoGRAPHShell)shellProvider);
        }
        #region IViewer Members

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider)
        { return currDeviceGuid; }
        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(IAutoGRAPHShell shellProvider)
        { return Guid.Empty; }
        void AGInterfaces.UI.IViewer.SetZeroEntry(IAutoGRAPHShell shellProvider, int globalSatID, DateTime DT, PositionType pt, bool useSlider, bool alwUpdBtn, ReportTimeSpanAndType rtstOut)
        { }
        /// <summary>
        /// Forwards the chosen entry to the panel so it can move its selection there.
        /// </summary>
        void AGInterfaces.UI.IViewer.SetCurrentEntry(IAutoGRAPHShell shellProvider, int globalSatID, DateTime DT, PositionType pt, bool useSlider, bool alwUpdBtn, ReportTimeSpanAndType rtstOut)
        {
            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            if (myPanels[0] is DataViewerPanel)
                ((DataViewerPanel)myPanels[0]).SelectEntry(globalSatID, DT, pt, useSlider);
        }
        #endregion
        /// <summary>
        /// The handlers are detached before cancelling so nothing touches the panel after closing,
        /// and isClosing is already set so a running load ends with e.Cancel set.
        /// </summary>
        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);
            isClosing = true;
            ModuleControl[] myPanels = ((IAutoGRAPHShell)shellProvider).GetMyPanels();
            worker.RunWorkerCompleted -= Worker_RunWorkerCompleted;
            worker.ProgressChanged -= Worker_ProgressChanged;
            worker.CancelAsync();
            if (myPanels[0] is DataViewerPanel)
                ((DataViewerPanel)myPanels[0]).ReleaseAga2Object();
        }
        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            // Address, sensor and processing-table changes reload while keeping the top object;
            // trip-selection and calibration changes reload and reselect the first top object; map
            // alignment only reloads the source list; data-source and GPS-trip changes reload only
            // for a nonzero secondary type; other kinds are ignored.
            switch (changeType)
            {
                case SourceChangeType.AddressBase:
                case SourceChangeType.Sensor:
                case SourceChangeType.ProcessingTables:
                    RecreateThread((IAutoGRAPHShell)shellProvider, false);
                    break;
                case SourceChangeType.TripsSelection:
                case SourceChangeType.TmpCalibrationFuncSert:
                case SourceChangeType.TmpCalibrationFunc:
                    RecreateThread((IAutoGRAPHShell)shellProvider, true); break;
                case SourceChangeType.MapImageAlign:
                    LoadSourceItems((IAutoGRAPHShell)shellProvider); break;
                case SourceChangeType.DataSource:
                case SourceChangeType.GPSTrip:
                    if (GetSourceSecondaryType((IAutoGRAPHShell)shellProvider) != 0) RecreateThread((IAutoGRAPHShell)shellProvider, false); break;
                default: break;
            }
        }
        /// <summary>
        /// Starts a load when the worker is idle, otherwise decides whether the running load
        /// already serves the new request. The reselect flag is ORed in so a request arriving while
        /// busy is not lost, and it is cleared once a start consumes it.
        /// </summary>
        private void RecreateThread(IAutoGRAPHShell shellProvider, bool reselectFirstTopObj)
        {
            needReselectFirstTopObj = needReselectFirstTopObj || reselectFirstTopObj;
            if (!worker.IsBusy)
            {
                StartThread(shellProvider, needReselectFirstTopObj);
                needReselectFirstTopObj = false;
                return;
            }
            // flag ends true only when every compared value of the new request equals the running
            // one, and then the running load is kept.
            bool flag = false;
            // A pending reselect, or a running request with no primary sources, always leads to a
            // cancel and restart.
            if (!needReselectFirstTopObj && scPlus.Length > 0)
            {
                SourceInfo tsSourceInfo;
                Guid tsDeviceGuid = ((IViewerProvider)shellProvider.Viewer).GetCurrentTSGroupOrDevice(out tsSourceInfo);
                Guid dsDeviceGuid = ((IViewerProvider)shellProvider.Viewer).GetCurrentDSGroupOrDevice();
                HandlerThreadPrms prms = CreateHandlerThreadPrms((IAutoGRAPHShell)baseShellProvider, shellProvider, currOnlineInfo,
                    needReselectFirstTopObj, tsDeviceGuid, tsSourceInfo, dsDeviceGuid);
                if (prms != null)
                {
                    switch (prms.sourceModuleInfo.type)
                    {
                        // Trip-selector requests match when module type and guid, trip-selector
                        // device and both source arrays (same lengths, SourceEquals pairwise in
                        // order) are unchanged.
                        case SourceModuleInfo.Type.TripsSelector:
                            { Tuple<SourceInfo[], SourceInfo[]> pair = ((IViewerProvider)shellProvider.Viewer).GetSourceInfoArray();
                                if (currSourceModuleInfo.type != prms.sourceModuleInfo.type ||
                                    currSourceModuleInfo.guid != prms.sourceModuleInfo.guid ||
                                    currTSDsDeviceGuid != prms.tsDeviceGuid ||
                                    scPlus.Length != pair.Item1.Length || scRorator.Length != pair.Item2.Length)
                                { flag = false; break; }
                                flag = true;
                                // flag &= keeps the result false after the first mismatch, and the
                                // break stops the scan there.
                                for (int i = 0, j = scPlus.Length; i < j; ++i)
                                    if (!(flag &= scPlus[i].SourceEquals(pair.Item1[i]))) break;
                                if (!flag) break;
                                for (int i = 0, j = scRorator.Length; i < j; ++i)
                                    if (!(flag &= scRorator[i].SourceEquals(pair.Item2[i]))) break;
                            } break;
                        // Database requests match when module type and guid, device and entry
                        // limit are equal, both period limits are within the tolerance below, and
                        // both source arrays match pairwise.
                        case SourceModuleInfo.Type.DataBase:
                            { Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan>
                                    triple = ((IViewerProvider)shellProvider.Viewer).GetSourceInfoArray(prms.sourceModuleInfo.guid, prms.dsDeviceGuid, prms.sourceType, prms.entriesLimit);
                                prms.reportTimeSpan = triple.Item3;
                                if (currSourceModuleInfo.type != prms.sourceModuleInfo.type)
                                { flag = false; break; }
                                if (currSourceModuleInfo.guid != prms.sourceModuleInfo.guid)
                                { flag = false; break; }
                                if (currDsDeviceGuid != prms.dsDeviceGuid || currEntriesLimit != prms.entriesLimit)
                                { flag = false; break; }
                                // Both limits may drift by under 10 seconds, either way, and still
                                // count as the same request.
                                TimeSpan tspStart = prms.reportTimeSpan.startDateTime - currReportTimeSpan.startDateTime;
                                // Example: a start of 08:00:00 against 08:00:07 differs by 7 s and
                                // passes; an end of 18:00:00 against 18:00:12 differs by 12 s, so
                                // flag is set false and the run is cancelled.
                                if (Math.Abs(tspStart.TotalSeconds) < 10)
                                {
                                    TimeSpan tspEnd = prms.reportTimeSpan.endDateTime - currReportTimeSpan.endDateTime;
                                    if (Math.Abs(tspEnd.TotalSeconds) < 10)
                                    {
                                        int l = scPlus.Length;
                                        if (scPlus.Length != triple.Item1.Length || scRorator.Length != triple.Item2.Length)
                                        { flag = false; break; }
                                        flag = true;
                                        for (int i = 0; i < l; ++i)
                                            if (!(flag &= scPlus[i].SourceEquals(triple.Item1[i]))) break;
                                        if (!flag) break;
                                        for (int i = 0, j = scRorator.Length; i < j; ++i)
                                            if (!(flag &= scRorator[i].SourceEquals(triple.Item2[i]))) break;
                                        break;
                                    }
                                }
                                // Reached when either period limit drifted by 10 seconds or more.
                                flag = false;
                                break;
                            }
                    }
                }
                if (flag) return;
            }
            // abortFlag tells the completion handler to start again with the new selection instead
            // of showing the cancelled result.
            abortFlag = true;
            worker.CancelAsync();
        }
        /// <summary>
        /// Builds parameters from the panel's selected source, fetches its source arrays and starts
        /// the worker. abortFlag is cleared first because this call is the restart itself; while
        /// closing, nothing starts.
        /// </summary>
        private void StartThread(IAutoGRAPHShell shellProvider, bool reselectFirstTopObj)
        {
            abortFlag = false;
            if (isClosing) return;
            SourceInfo tsSourceInfo;
            Guid tsDeviceGuid = ((IViewerProvider)shellProvider.Viewer).GetCurrentTSGroupOrDevice(out tsSourceInfo);
            Guid dsDeviceGuid = ((IViewerProvider)shellProvider.Viewer).GetCurrentDSGroupOrDevice();
            HandlerThreadPrms prms = CreateHandlerThreadPrms((IAutoGRAPHShell)baseShellProvider, shellProvider, currOnlineInfo,
                reselectFirstTopObj, tsDeviceGuid, tsSourceInfo, dsDeviceGuid);
            if (prms != null)
            {
                switch (prms.sourceModuleInfo.type)
                {
                    case SourceModuleInfo.Type.TripsSelector:
                        {
                            // Keeps the fetched arrays for RecreateThread. viewSettingsChanged is
                            // set when module type, guid or trip-selector device differ from the
                            // request last shown.
                            Tuple<SourceInfo[], SourceInfo[]> pair = ((IViewerProvider)shellProvider.Viewer).GetSourceInfoArray();
                            scPlus = pair.Item1; scRorator = pair.Item2;
                            if (currTSPrevSourceModuleInfo.type != prms.sourceModuleInfo.type ||
                                currTSPrevSourceModuleInfo.guid != prms.sourceModuleInfo.guid ||
                                currTSPrevTSDsDeviceGuid != prms.tsDeviceGuid)
                                prms.viewSettingsChanged = true;
                        } break;
                    case SourceModuleInfo.Type.DataBase:
                        {
                            // The same checks as in RecreateThread, but made against the request
                            // last shown rather than the running one; a drift under 10 seconds on
                            // both period limits leaves viewSettingsChanged as it was.
                            Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan> triple =
                            ((IViewerProvider)shellProvider.Viewer).GetSourceInfoArray(prms.sourceModuleInfo.guid, prms.dsDeviceGuid, prms.sourceType, prms.entriesLimit);
                            prms.reportTimeSpan = triple.Item3;
                            scPlus = triple.Item1; scRorator = triple.Item2;
                            if (currTSPrevSourceModuleInfo.type != prms.sourceModuleInfo.type)
                            {
                                prms.viewSettingsChanged = true;
                                break;
                            }
                            if (currTSPrevSourceModuleInfo.guid != prms.sourceModuleInfo.guid)
                            {
                                prms.viewSettingsChanged = true;
                                break;
                            }
                            if (currTSPrevDSDsDeviceGuid != prms.dsDeviceGuid || currTSPrevEntriesLimit != prms.entriesLimit)
                            {
                                prms.viewSettingsChanged = true;
                                break;
                            }
                            TimeSpan tspStart = prms.reportTimeSpan.startDateTime - currTSPrevReportTimeSpan.startDateTime;
                            if (Math.Abs(tspStart.TotalSeconds) < 10)
                            {
                                TimeSpan tspEnd = prms.reportTimeSpan.endDateTime - currTSPrevReportTimeSpan.endDateTime;
                                if (Math.Abs(tspEnd.TotalSeconds) < 10)
                                    break;
                            }
                            prms.viewSettingsChanged = true; break;
                        }
                }
                // The request is recorded as running before RunWorkerAsync, so a RecreateThread
                // call arriving during the run compares against it.
                currSourceModuleInfo = prms.sourceModuleInfo;
                currTSDsDeviceGuid = prms.tsDeviceGuid;
                currDsDeviceGuid = prms.dsDeviceGuid;
                currEntriesLimit = prms.entriesLimit;
                currReportTimeSpan = prms.reportTimeSpan;
                worker.RunWorkerAsync(prms);
            }
            else
            {
                // Without a panel to read the source from, the view is cleared: empty device, no
                // arrays, start position 0, end position int.MaxValue and an unbounded period.
                currOnlineInfo = null;
                currDeviceGuid = Guid.Empty;
                LoadViewerState(shellProvider, currDeviceGuid, null, null, AddressDisplayPriority.None, false, null, null, null,
                null, null, null, null, null, null, null, -1, null, null, false, null, null, null, false, null, null, 0, int.MaxValue,
                new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), null, null, null, false);
            }
            // RunWorkerAsync makes the worker busy at once, so the default cursor comes back here
            // only when nothing was started.
            if (!worker.IsBusy) SetCursor(shellProvider, Cursors.Default);
        }
        /// <summary>
        /// Runs on the worker thread and calls only the viewer. It returns prms as the result even
        /// after a cancel, so the completion handler can see abortFlag and restart.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ProgressReporter reporter = new ProgressReporter();
            reporter.Worker = (BackgroundWorkerWithToken)sender;
            HandlerThreadPrms prms = (HandlerThreadPrms)e.Argument;
            // Database loads pause 200 ms first, so a quick run of requests can cancel this one
            // before any data is loaded.
            if (prms.sourceModuleInfo.type == SourceModuleInfo.Type.DataBase)
                Thread.Sleep(200);
            if (!reporter.Worker.CancellationToken.IsCancellationRequested)
            {//Обновление данных устройства
                OnlineInfo currOnlineInfo = null;
                // Trip-selector loads ask the viewer to fill prms.arrays and return the matching
                // online info.
                if (prms.sourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
                    currOnlineInfo = ((IViewerProvider)prms.shellProvider.Viewer).
                        GetDataArrays(prms.arrays);
                else
                {
                    // The viewer works on maps keyed by device, so the single database device is
                    // wrapped in one-entry maps holding the previous online info and prms.arrays;
                    // a changed view or compute setting is passed as one combined flag.
                    Dictionary<Guid, OnlineInfo> listDevOnlineInfo = new Dictionary<Guid, OnlineInfo>();
                    Dictionary<Guid, DataArrays> listDevDataArrays;
                    listDevDataArrays = new Dictionary<Guid, DataArrays>();
                    listDevOnlineInfo.Add(prms.dsDeviceGuid, prms.currOnlineInfo);
                    listDevDataArrays.Add(prms.dsDeviceGuid, prms.arrays);
                    Dictionary<Guid, OnlineInfo> listOnlineInfo = ((IViewerProvider)prms.shellProvider.Viewer).
                        GetOnlineInfo(prms.sourceModuleInfo.guid, prms.sourceType, listDevOnlineInfo, listDevDataArrays,
                        prms.viewSettingsChanged || prms.computeSettingsChanged, prms.entriesLimit, ImagesSize.LowestA, ImagesSize.LowestA,
                        null, reporter.Worker.CancellationToken, reporter.ReportOnlineProgress, false);
                    if (listOnlineInfo != null)
                        listOnlineInfo.TryGetValue(prms.dsDeviceGuid, out currOnlineInfo);
                    // With no entry limit and a non-empty period, a report is also loaded when the
                    // last entry time lies inside the period. Example: a period of 08:00–18:00
                    // with a last entry at 17:30 loads the report into a new DataArrays that
                    // replaces prms.arrays; at 19:00 the online arrays stay.
                    if (currOnlineInfo != null)
                        if (prms.entriesLimit == 0)
                            if (prms.reportTimeSpan != ReportTimeSpan.Empty)
                            {
                                DateTime finalEndDT = currOnlineInfo.finalFields.LastDT;
                                if (prms.reportTimeSpan.startDateTime <= finalEndDT)
                                    if (finalEndDT <= prms.reportTimeSpan.endDateTime)
                                    {
                                        DataArrays finalDataArrays = new DataArrays();
                                        Dictionary<Guid, DataArrays> listDevFinalDataArrays = new Dictionary<Guid, DataArrays>();
                                        listDevFinalDataArrays.Add(prms.dsDeviceGuid, finalDataArrays);
                                        Dictionary<Guid, OnlineInfo> listFinalOnlineInfo = prms.shellProvider.Viewer.
                                            GetReportInfo(prms.sourceModuleInfo.guid, prms.sourceType, listDevOnlineInfo, listDevFinalDataArrays,
                                            prms.viewSettingsChanged || prms.computeSettingsChanged, prms.reportTimeSpan, ImagesSize.LowestA, ImagesSize.LowestA,
                                            null, null, null, null, reporter.Worker.CancellationToken, reporter.ReportHistoryProgress, false);
                                        if (listFinalOnlineInfo != null)
                                            listFinalOnlineInfo.TryGetValue(prms.dsDeviceGuid, out currOnlineInfo);
                                        prms.arrays = finalDataArrays;
                                    }
                            }
                }
                // modified is set when the online info differs by reference from the one sent in;
                // the completion handler refreshes the view only when it is set or the result is
                // null.
                if (prms.currOnlineInfo != currOnlineInfo)
                {
                    prms.currOnlineInfo = currOnlineInfo;
                    prms.modified = true;
                }
            }
            // Cancellation is reported as such only while closing; a cancel for restart still
            // delivers prms as a normal result.
            if (reporter.Worker.CancellationToken.IsCancellationRequested)
                if (isClosing)
                    e.Cancel = true;
            e.Result = prms;
        }
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Shows the reported percentage in the panel's progress item as mapped by
            // info.getPercent, and switches to the busy cursor while no operation is marked
            // completed.
            ReportProgressInfo info = (ReportProgressInfo)e.UserState;
            ModuleControl[] myPanels = ((IAutoGRAPHShell)info.shellProvider).GetMyPanels();
            if (myPanels[0] is DataViewerPanel)
                ((DataViewerPanel)myPanels[0]).ViewSelectItem.EditValue = info.getPercent(e.ProgressPercentage);
            if (info.completed == ReportOperations.Empty)
                SetCursor((IAutoGRAPHShell)info.shellProvider, Cursors.AppStarting);
        }
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run is ignored, since e.Cancel is set only while closing; an error only
            // resets the cursor.
            if (e.Cancelled) return;
            if (e.Error != null)
            {
                SetCursor((IAutoGRAPHShell)baseShellProvider, Cursors.Default);
                return;
            }
            HandlerThreadPrms prms = (HandlerThreadPrms)e.Result;
            IAutoGRAPHShell shellProvider = prms.shellProvider;
            // A run cancelled for restart goes straight to StartThread with the latest selection;
            // a pending reselect survives through needReselectFirstTopObj or the run's own
            // compute-settings flag.
            if (abortFlag)
            {
                StartThread(shellProvider, prms.computeSettingsChanged || needReselectFirstTopObj);
                return;
            }
            // Clears the running-request arrays once a finished result is being handled.
            scPlus = new SourceInfo[0];
            scRorator = new SourceInfo[0];
            if (prms.modified || prms.currOnlineInfo == null)
            {
                Guid prevDeviceGuid;
                SourceInfo prevTSSourceInfo;
                // The previous device comes from the request last shown: for trip-selector
                // sources, its trip-selector device and source; otherwise, its database device
                // with no source info.
                if (currTSPrevSourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
                {
                    prevDeviceGuid = currTSPrevTSDsDeviceGuid;
                    prevTSSourceInfo = currTSPrevTSSourceInfo;
                }
                else
                {
                    prevDeviceGuid = currTSPrevDSDsDeviceGuid;
                    prevTSSourceInfo = null;
                }
                SourceInfo tsSourceInfo;
                if (prms.sourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
                {
                    currDeviceGuid = prms.tsDeviceGuid;
                    tsSourceInfo = prms.tsSourceInfo;
                }
                else
                {
                    currDeviceGuid = prms.dsDeviceGuid;
                    tsSourceInfo = null;
                }
                // The position is restored only when the device is unchanged and
                // SourceInfo.CanRestorePosition accepts the pair of sources.
                bool restorePos = prevDeviceGuid == currDeviceGuid &&
                    SourceInfo.CanRestorePosition(prevTSSourceInfo, tsSourceInfo);
                DateTime[] mapImgDT = prms.arrays.udt;
                TripRange[] tripRanges = prms.arrays.tripRanges;
                // Example: trip ranges [10..50] and [60..90] give start 10, end 90 and the period
                // of the first range; no ranges give 0, int.MaxValue and an unbounded period.
                TripRange firstTopObj = tripRanges != null && tripRanges.Length > 0 ? tripRanges[0] : null;
                int tspFirstTopObjStartPos = firstTopObj == null ? 0 : firstTopObj.startPos;
                int tspFirstTopObjEndPos = firstTopObj == null ?
                    int.MaxValue : tripRanges[tripRanges.Length - 1].endPos;
                ReportTimeSpan tspSPDT = firstTopObj == null ?
                    new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue) : firstTopObj.timeSpanBySharer;
                // The shown request is recorded before loading, so later StartThread calls compare
                // against it.
                currOnlineInfo = prms.currOnlineInfo;
                currTSPrevSourceModuleInfo = prms.sourceModuleInfo;
                currTSPrevTSDsDeviceGuid = prms.tsDeviceGuid;
                currTSPrevTSSourceInfo = prms.tsSourceInfo;
                currTSPrevDSDsDeviceGuid = prms.dsDeviceGuid;
                currTSPrevEntriesLimit = prms.entriesLimit;
                currTSPrevReportTimeSpan = prms.reportTimeSpan;
                // When compute info or online info is null, the values taken from it fall back to
                // null, None or false.
                LoadViewerState(shellProvider, currDeviceGuid, mapImgDT,
                    prms.arrays.computeInfo != null ? prms.arrays.computeInfo.initInfo.timeZoneInfo : null,
                    prms.arrays.computeInfo != null ? prms.arrays.computeInfo.addrDisplayPriority : AddressDisplayPriority.None,
                    prms.arrays.computeInfo != null ? prms.arrays.computeInfo.addDistanceToAddress : false,
                    prms.arrays.typeID, prms.arrays.intermedArray,
                    prms.currOnlineInfo != null ? prms.currOnlineInfo.finalFields.TypifiedEntriesNumArray : null,
                    prms.currOnlineInfo != null ? prms.currOnlineInfo.finalFields.TypifiedIntermedEntriesNumArray : null,
                    prms.arrays.fileID, prms.arrays.oddTripID, prms.arrays.evenTripID,
                    prms.arrays.records, prms.arrays.trackColor, prms.arrays.cursorColor,
                    prms.arrays.colorStartPos, prms.arrays.cursorImgs,
                    prms.arrays.computeInfo != null ? prms.arrays.computeInfo.cursorImaging : null,
                    prms.arrays.searchAddrTabular || prms.arrays.searchAddrFinal, prms.arrays.valArrays,
                    prms.arrays.computeInfo != null ? prms.arrays.computeInfo.initInfo.gfArray : null,
                    prms.arrays.computeInfo != null ? prms.arrays.computeInfo.initInfo.dvArray : null,
                    prms.currOnlineInfo != null ? prms.currOnlineInfo.outOfMemory : false,
                    prms.arrays.tabularPrmsGroupInfoArray, prms.arrays.tabular, tspFirstTopObjStartPos,
                    tspFirstTopObjEndPos, tspSPDT, prms.arrays.finalPrmsGroupInfoArray,
                    prms.arrays.final, prms.arrays.loadersInfo, restorePos);
            }
            // Reached whether the view was reloaded or an unmodified result was left as shown;
            // either way the reselect request has been served.
            SetCursor(shellProvider, Cursors.Default);
            needReselectFirstTopObj = false;
        }
        /// <summary>
        /// Returns 0 when the first panel is not a DataViewerPanel.
        /// </summary>
        private static int GetSourceSecondaryType(IAutoGRAPHShell shellProvider)
        {
            SourceModuleInfo currSourceModuleInfo = SourceModuleInfo.Empty;
            SourceType sourceType = SourceType.None;
            int sourceSecondaryType = 0;
            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            if (myPanels[0] is DataViewerPanel)
                ((DataViewerPanel)myPanels[0]).GetSelectedSource(shellProvider, out currSourceModuleInfo, out sourceType, out sourceSecondaryType);
            return sourceSecondaryType;
        }
        private static void LoadDeviceParams(IAutoGRAPHShell shellProvider)
        {
            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            // Does nothing when the shell returns no panels.
            if (myPanels == null) return;
            if (myPanels[0] is DataViewerPanel)
                ((DataViewerPanel)myPanels[0]).LoadDeviceParams(shellProvider);
        }
        private static void RefreshFiles(IAutoGRAPHShell shellProvider)
        {
            // FireChanges calls this before LoadSourceItems when both are needed.
            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            if (myPanels[0] is DataViewerPanel)
                ((DataViewerPanel)myPanels[0]).RefreshFiles(shellProvider);
        }
        private static void LoadSourceItems(IAutoGRAPHShell shellProvider)
        {
            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            if (myPanels[0] is DataViewerPanel)
                ((DataViewerPanel)myPanels[0]).LoadSourceItems(shellProvider);
        }
        /// <summary>
        /// Holds the worker so its two methods can be handed to the viewer as progress callbacks;
        /// both forward unchanged to ReportProgress, which raises Worker_ProgressChanged.
        /// </summary>
        private sealed class ProgressReporter
        { public BackgroundWorkerWithToken Worker;
            internal void ReportOnlineProgress(int percent, object userState)
            { Worker.ReportProgress(percent, userState); }
            internal void ReportHistoryProgress(int percent, object userState)
            { Worker.ReportProgress(percent, userState); }
        }
        private static void LoadViewerState(IAutoGRAPHShell shellProvider, Guid deviceGuid, DateTime[] dateTimes, TimeZoneInfo timeZoneInfo, AddressDisplayPriority addrDisplayPriority,
            bool addDistanceToAddress, byte[] typeID, BitArray intermedArray, int[] typifiedEntriesNum, int[] typifiedIntermedEntriesNum, int[] fileID, int[] oddTripID, int[] evenTripID, DeviceRecord[] records,
            Color[] trackColor, Color[] cursorColor, int colorStartPos, int[] cursorImgs, ImagingSettings cursorImaging, bool searchAddr, SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> valArrays,
            AGInterfaces.DevSwitchPrmStatusInfo[] gfArray, AGInterfaces.DevSwitchPrmStatusInfo[] dvArray, bool outOfMemory, DevPrmsGroupInfo[] tabularPrmsGroupInfo, Array[] tabular,
            int firstTopObjStartPos, int firstTopObjEndPos, ReportTimeSpan firstTopObjTimeSpan, DevPrmsGroupInfo[] finalPrmsGroupInfo, Array[] final, LoaderInfo[] loadersInfo, bool restorePos)
        {
            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            // The viewer's start position is read here and passed along with all loaded arrays to
            // the panel, which owns their display.
            PositionType pos = ((IViewerProvider)shellProvider.Viewer).GetStartPosition();
            if (myPanels[0] is DataViewerPanel)
                ((DataViewerPanel)myPanels[0]).LoadViewerState(shellProvider, deviceGuid, dateTimes, timeZoneInfo, addrDisplayPriority, addDistanceToAddress, typeID, intermedArray,
                typifiedEntriesNum, typifiedIntermedEntriesNum, fileID, oddTripID, evenTripID, records, trackColor, cursorColor, colorStartPos, cursorImgs, cursorImaging,
                searchAddr, valArrays, gfArray, dvArray, outOfMemory, tabularPrmsGroupInfo, tabular, firstTopObjStartPos, firstTopObjEndPos, firstTopObjTimeSpan,
                finalPrmsGroupInfo, final, loadersInfo, restorePos, pos);
        }
        /// <summary>
        /// The cursor doubles as the busy signal: any cursor other than the default shows the
        /// progress item, and the default hides it.
        /// </summary>
        private static void SetCursor(IAutoGRAPHShell shellProvider, Cursor cursor)
        {
            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            if (myPanels[0] is DataViewerPanel)
            {
                ((DataViewerPanel)myPanels[0]).ViewSelectItem.Visibility = cursor == Cursors.Default ? BarItemVisibility.Never : BarItemVisibility.Always;
                ((DataViewerPanel)myPanels[0]).ListSplitContainer.Cursor = cursor;
            }
        }
        private static HandlerThreadPrms
            CreateHandlerThreadPrms(IAutoGRAPHShell baseShell, IAutoGRAPHShell shellProvider, OnlineInfo onlineInfo, bool reselectFirstTopObj, Guid tsDeviceGuid, SourceInfo tsSourceInfo, Guid dsDeviceGuid)
        {
            // Returns null when the first panel is not a DataViewerPanel; StartThread then clears
            // the view, and RecreateThread treats it as a mismatch and cancels.
            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            if (myPanels[0] is DataViewerPanel)
            {
                SourceModuleInfo info;
                SourceType sourceType;
                int sourceSecondaryType;
                ((DataViewerPanel)myPanels[0]).
                    GetSelectedSource(shellProvider, out info, out sourceType, out sourceSecondaryType);
                return new HandlerThreadPrms(baseShell, info, onlineInfo, reselectFirstTopObj,
                    tsDeviceGuid, tsSourceInfo, dsDeviceGuid, sourceType, sourceSecondaryType);
            }
            return null;
        }
    }
}
