/*
 * Drives the trips selector: it turns the shell's current device, source files and selector
 * options into a background computation of trip data, pushes the result into a TripsSelectorPanel,
 * and answers other modules' queries about the focused trip. Change notifications from
 * FireChanges, InvalidSources and the panel's RefreshAction all go through recreateThread. That
 * method counts pending changes and either starts createThread at once or, while the worker is
 * busy, decides whether to cancel and restart it. createThread snapshots the options into
 * _workPrms and runs backgroundWorker_DoWork, which asks the provider for report info;
 * backgroundWorker_RunWorkerCompleted copies an accepted result into _currPrms and currArrays. The
 * query methods read currArrays, _currPrms and the panel, and return null, empty or MinValue
 * results until a result has been applied and a panel built by GetModuleControls exists.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
  public partial class TripsSelector : AutoGRAPHShell.Modules.TripsSelector.TripsSelector, AGInterfaces.UI.ITripsSelector, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IBarItems
  {
    #region Private variables
    /// <summary>
    /// Set by Close. createThread checks it so no run starts afterwards, and DoWork uses it to
    /// decide whether a cancelled run reports itself as cancelled.
    /// </summary>
    private bool isClosed;
    /// <summary>
    /// Runs one trip computation at a time. Its IsBusy state decides whether recreateThread starts
    /// a run directly or goes through the restart check, and its CancellationToken is polled by
    /// DoWork and handed to GetReportInfo.
    /// </summary>
    private readonly BackgroundWorkerWithToken backgroundWorker;

    /// <summary>
    /// Built in GetModuleControls; every member that touches the panel first checks it for null and
    /// does nothing, or returns an empty value, when it is missing.
    /// </summary>
    private TripsSelectorPanel selectorPanel;

    /// <summary>
    /// Source and route lists the running computation was started with. createThread sets them and
    /// RunWorkerCompleted resets them to empty arrays, so a non-empty list means a run is in flight
    /// with known inputs. recreateThread compares fresh lists against these position by position
    /// when the job has not reported its needs.
    /// </summary>
    private SourceInfo[] workSourceInfoArray;
    private SourceInfo[] workRouteInfoArray;
    /// <summary>
    /// Counts of change requests of each kind received since the last run was started.
    /// recreateThread increments them and createThread receives them as counters. They are zeroed
    /// after recreateThread starts a run and at the end of a handled result.
    /// </summary>
    private int pendingUpdateDevicesChanged;
    private int pendingComputeSettingsChanged;
    private int pendingCanStartPlaying;
    /// <summary>
    /// Set by recreateThread when a busy run must be discarded. RunWorkerCompleted then starts a
    /// new run with the pending counts instead of applying the result; createThread clears it.
    /// </summary>
    private bool restartRequested;
    /// <summary>
    /// Source and route lists the running computation reports it depends on, delivered through
    /// setNeededArrays from inside DoWork and cleared when a result is applied or the state is
    /// reset. Every read and write of these two fields happens under syncRoot.
    /// </summary>
    private SourceInfo[] neededSourceInfoArray;
    private SourceInfo[] neededRouteInfoArray;
    /// <summary>
    /// Guards the needed arrays, which are written during the background work and read in
    /// recreateThread on the caller's thread.
    /// </summary>
    private readonly object syncRoot;
    #endregion

    /// <summary>
    /// Toolbar items; createThread and RunWorkerCompleted enable or disable refresh, options and
    /// cancel together.
    /// </summary>
    internal AGBarButton refreshButton;
    internal AGBarMenu optionsMenu;
    internal AGBarCheck playbackCheck;
    internal AGBarCheck secondaryCheck;
    internal AGBarCheck tertiaryCheck;
    internal AGBarButton cancelButton;

    /// <summary>
    /// Options of the run currently or most recently started; recreateThread compares a new
    /// snapshot against it to decide whether a busy run is still valid.
    /// </summary>
    protected readonly HandlerThreadPrms _workPrms;
    /// <summary>
    /// Options of the last applied result. The query methods read the device, source and trip info
    /// from here, so they describe what is shown rather than what is being computed.
    /// </summary>
    protected readonly HandlerThreadPrms _currPrms;
    /// <summary>
    /// Stays false until FireChanges sees the scheme-loaded notification, and recreateThread
    /// ignores every request before then.
    /// </summary>
    protected bool schemeLoaded;
    /// <summary>
    /// Data arrays of the last applied result; null before any result, and after createThread found
    /// no panel.
    /// </summary>
    protected DataArrays currArrays;

    #region IBarItems Members

    public event EventHandler BarItemsChanged;

    void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, AGInterfaces.UI.ServerLog log, HostSetting hostSetting, Guid targetedForConfigGuid)
    {
    }
    #endregion

    #region Event Handlers

    /// <summary>
    /// Forwards options menu popups to the panel; without a panel the popup is ignored.
    /// </summary>
    private void OptionsMenu_Popup(object sender, AGBarEventArgs e)
    {
      // The field is read once into a local so the null check and the call use the same panel.
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel == null)
        return;
      tripsSelectorPanel.HandleBarEvent(sender, e);
    }
    #endregion

    #region IModule Members

    /// <summary>
    /// Returns the controls the shell hosts for a settings type and element. These are the main
    /// panel for module common settings, a device options sheet, two module common sheets, or a
    /// module independent sheet. Any other combination yields null. Only the first shell provider
    /// passed in is kept in baseShellProvider.
    /// </summary>
    public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
    {
      if (this.baseShellProvider == null)
        this.baseShellProvider = baseShellProvider;
      switch (type)
      {
        // Building the panel here replaces the stored panel reference, so every later call into
        // selectorPanel targets the panel created last. Its RefreshAction routes refreshes started
        // from the panel into recreateThread.
        case SettingsType.Module when element == ElementType.CommonSetts:
          IAutoGRAPHSettings[] settingsArray = modComSettingsObject as IAutoGRAPHSettings[];
          ModComSettings modComSettings = (ModComSettings)null;
          List<PresetItem> presetItemList = new List<PresetItem>();
          // Settings arrive as an untyped object. Only the first element is used, and a missing or
          // wrong-typed element leaves an empty preset list and an empty band cache.
          if (settingsArray != null && settingsArray.Length >= 1)
            modComSettings = settingsArray[0] as ModComSettings;
          if (modComSettings != null)
            presetItemList = modComSettings.bandsPresetsList;

          TripsSelectorPanel newSelectorPanel = new TripsSelectorPanel()
          {
            Shell = baseShellProvider,
            RefreshAction = new Action<AGInterfaces.IAutoGRAPHShell, bool, bool, bool>(this.recreateThread)
          };
          newSelectorPanel.GroupBandCache = modComSettings != null ? modComSettings.bandsDictionary : new Dictionary<Guid, List<AGFixedBandInfo>>();
          newSelectorPanel.PresetsList = presetItemList;
          this.selectorPanel = newSelectorPanel;
          TripsSelectorPanel[] tripsSelectorPanelArray = new TripsSelectorPanel[1]
          {
            newSelectorPanel
          };
          return (ModuleControl[]) tripsSelectorPanelArray;
        case SettingsType.ElementType when element == ElementType.Device:
          if (element == ElementType.Device)
            return new ModuleControl[1]
            {
              (ModuleControl) new TripsSelectorGrpIndOptSheet(baseShellProvider)
            };
          return (ModuleControl[]) null;
        // Common settings of the module get two sheets, general options first and format options
        // second.
        case SettingsType.Common:
          if (element == ElementType.Module)
          {
            ModuleControl[] moduleControlArray = new ModuleControl[2]
            {
              (ModuleControl) new TripsSelectorModComOptSheet(),
              (ModuleControl) new TripsSelectorModComOptFrmtSheet()
            };
            return moduleControlArray;
          }
          return (ModuleControl[]) null;
        case SettingsType.ModuleIndependent:
          if (element == ElementType.Module)
          {
            ModuleControl[] moduleControlArray = new ModuleControl[1]
            {
              (ModuleControl) new TripsSelectorModIndOptSheet()
            };
            return moduleControlArray;
          }
          return (ModuleControl[]) null;
        default:
          return (ModuleControl[]) null;
      }
    }
    #endregion

    #region IModule Members

    /// <summary>
    /// The base close runs first. The completion and progress handlers are detached before
    /// cancellation, so a run still in flight finishes without touching the panel or starting
    /// another run. If a panel exists, its subscription is released and its edit form hidden.
    /// </summary>
    public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
    {
      base.Close(shellProvider);
      this.isClosed = true;
      this.backgroundWorker.ProgressChanged -= new ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
      this.backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
      // Only a cancellation request; the worker may still be running when Close returns.
      this.backgroundWorker.CancelAsync();
      if (this.selectorPanel == null)
        return;
      this.selectorPanel.DisposeSubscription();
      this.selectorPanel.HideEditForm();
    }

    /// <summary>
    /// Maps shell notifications to actions. Several checks can match one call, so a single
    /// notification may call recreateThread more than once, and each call adds to the pending
    /// counters. The first call may start a run; later ones find the worker busy and go through the
    /// restart check.
    /// </summary>
    public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
    {
      // Scheme loading opens the gate checked in recreateThread and requests a device-changed run,
      // which is the first computation this module can start.
      if (element == ElementType.CommonSetts && types.HasFlag(SettingsType.SchemeLoaded))
      {
        this.schemeLoaded = true;
        this.recreateThread(shellProvider, true, false, false);
      }
      if (element == ElementType.DataArrayGroup && types.HasFlag(SettingsType.Data))
        this.ClearDictionaryFromDeletedTS();
      if (element == ElementType.Module && types.HasFlag(SettingsType.ModuleCommon))
        this.updateGridView(shellProvider);
      if (types.HasFlag(SettingsType.GroupElementIndependent) || types.HasFlag(SettingsType.Consumption))
        this.updateSelectors(shellProvider);
      // For group-independent settings of a data array group, a physical recomputation is
      // requested only when the current device's effective settings differ from the previous ones.
      // Without previous settings it is always requested.
      if (element == ElementType.DataArrayGroup && types.HasFlag(SettingsType.GroupIndependent))
      {
        bool updateComputationNeeded = true;
        if (previousSettings != null)
        {
          SourceInfo sourceInfo;
          Guid groupOrDeviceGuid = ((ITripsSelectorProvider)this.baseShellProvider.TripsSelector).GetCurrentDeviceAndSourceInfo(this.mainSelectorModuleGuid(), out sourceInfo);
          IAutoGRAPHSettings[] prevSettingsArray = previousSettings.getMyPrevSettings(SettingsType.ElementType, ElementType.Device, groupOrDeviceGuid, InheritType.All);
          updateComputationNeeded = !InstalledModuleExtenders.settingsEquals(shellProvider.GetMySettings(SettingsType.ElementType, ElementType.Device, groupOrDeviceGuid, InheritType.All), prevSettingsArray);
        }
        this.recreateThread(shellProvider, true, updateComputationNeeded, false);
      }
      // Consumption changes, after refreshing the selectors above, also request a device-changed
      // run.
      if (types.HasFlag(SettingsType.Consumption))
        this.recreateThread(shellProvider, true, false, false);
    }
    #endregion

    #region ITripsSelector Members

    /// <summary>
    /// Only the panel's range start moves; the file id and flags are not used.
    /// </summary>
    void AGInterfaces.UI.ITripsSelector.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int fileID, DateTime udt, bool showDataTransferStatus, bool updateTabularAndChart)
    {
      if (this.selectorPanel != null)
        this.selectorPanel.RangeStart = udt;
    }

    /// <summary>
    /// Focuses the panel row for a file id and time, but only when the applied result has non-empty
    /// file id and time arrays and a panel exists.
    /// </summary>
    void AGInterfaces.UI.ITripsSelector.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int fileID, DateTime udt, bool showDataTransferStatus, bool updateTabularAndChart)
    {
      DataArrays currArrays = this.currArrays;
      if (currArrays == null)
        return;
      int[] fileId = this.currArrays.fileID;
      int[] fileIds;
      if (fileId == null || (fileIds = fileId).Length == 0)
        return;
      DateTime[] udtArray = this.currArrays.udt;
      if (udtArray == null || udtArray.Length == 0)
        return;
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel == null)
        return;
      tripsSelectorPanel.FocusRowByFileId(fileID, udt, fileIds, udtArray, showDataTransferStatus, updateTabularAndChart);
    }

    public SharedTripInfo getSharedTripInfo()
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel == null)
        return (SharedTripInfo) null;
      return tripsSelectorPanel.FocusedSharedTrip;
    }

    /// <summary>
    /// Builds stage data for a parameter found by name in the applied arrays. An unknown name gives
    /// null, and without a panel the stages passed on are null while the data is still built.
    /// </summary>
    StageDataArrays AGInterfaces.UI.ITripsSelector.GetCurrentTripStages(string ordinateName)
    {
      StageArrays rangeStages;
      DevPrmInfo fromOrdinateName = DevPrmsGroupInfo.getPrmInfoByName(ordinateName, this.currArrays, out DevPrmsGroupInfo _);
      if (fromOrdinateName == null)
        return (StageDataArrays) null;
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel == null)
      {
        rangeStages = (StageArrays) null;
      }
      else
      {
        StageArrays currentTripStages = tripsSelectorPanel.GetRangeStages(ordinateName);
        rangeStages = currentTripStages;
      }
      StageArrays tripStages = rangeStages;
      return new StageDataArrays(fromOrdinateName, this.currArrays, tripStages);
    }

    /// <summary>
    /// The overloads without a timestamp use the panel's selected end time and return null when
    /// there is no panel.
    /// </summary>
    SortedDictionary<string, object> AGInterfaces.UI.ITripsSelector.GetParams(AGInterfaces.UI.IAutoGRAPHShell shellProvider, bool backColorSwitchOn, IDisposable aga2Obj)
    {
      if (this.selectorPanel == null)
        return null;
      return ((AGInterfaces.UI.ITripsSelector)this).GetParams(shellProvider, this.selectorPanel.SelectedEnd, backColorSwitchOn, aga2Obj);
    }

    /// <summary>
    /// Stays true until the run has completed, including a run that has been asked to cancel for a
    /// restart.
    /// </summary>
    bool AGInterfaces.UI.ITripsSelector.TripsSelectorIsBusy(AGInterfaces.UI.IAutoGRAPHShell shellProvider) => this.backgroundWorker.IsBusy;

    SortedDictionary<string, DevSwitchPrmStatusInfo> AGInterfaces.UI.ITripsSelector.GetStatuses(AGInterfaces.UI.IAutoGRAPHShell shellProvider, bool backColorSwitchOn, IDisposable aga2Obj)
    {
      if (this.selectorPanel == null)
        return null;
      return ((AGInterfaces.UI.ITripsSelector)this).GetStatuses(shellProvider, this.selectorPanel.SelectedEnd, backColorSwitchOn, aga2Obj);
    }

    SourceInfo AGInterfaces.UI.ITripsSelector.GetSourceInfo(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
    {
      if (this.selectorPanel == null)
        return (SourceInfo) null;
      return ((AGInterfaces.UI.ITripsSelector)this).GetSourceInfo(shellProvider, this.selectorPanel.SelectedEnd);
    }

    /// <summary>
    /// Without a panel, the zero and current times are DateTime.MinValue and the file id is -1.
    /// </summary>
    DateTime AGInterfaces.UI.ITripsSelector.GetZeroUDT(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      return tripsSelectorPanel == null ? DateTime.MinValue : tripsSelectorPanel.RangeStart;
    }

    DateTime AGInterfaces.UI.ITripsSelector.GetCurrentUDT(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      return tripsSelectorPanel == null ? DateTime.MinValue : tripsSelectorPanel.SelectedEnd;
    }

    int AGInterfaces.UI.ITripsSelector.GetCurrentFileID(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      return tripsSelectorPanel != null ? tripsSelectorPanel.SelectedFileId : -1;
    }

    /// <summary>
    /// Returns the span between the range start and the selected end in ascending order, whichever
    /// is earlier. For example, a start of 12:00 and an end of 11:00 gives 11:00 to 12:00.
    /// </summary>
    ReportTimeSpan AGInterfaces.UI.ITripsSelector.GetSelectedUDT(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel == null)
        return ReportTimeSpan.Empty;
      if (tripsSelectorPanel.RangeStart <= tripsSelectorPanel.SelectedEnd)
        return new ReportTimeSpan(tripsSelectorPanel.RangeStart, tripsSelectorPanel.SelectedEnd);
      return new ReportTimeSpan(tripsSelectorPanel.SelectedEnd, tripsSelectorPanel.RangeStart);
    }

    /// <summary>
    /// Identifies the device selector module the panel is bound to, or Guid.Empty without a panel.
    /// It is used to look up the current device and to filter InvalidSources notifications by
    /// sender.
    /// </summary>
    public Guid mainSelectorModuleGuid()
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      return tripsSelectorPanel == null ? Guid.Empty : tripsSelectorPanel.SelectedModuleId;
    }

    /// <summary>
    /// Module common setting changes re-read the panel's configuration from the shell.
    /// </summary>
    public void updateGridView(AGInterfaces.IAutoGRAPHShell shellProvider)
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel == null)
        return;
      tripsSelectorPanel.InitializeFromShell(shellProvider);
    }

    public void ClearDictionaryFromDeletedTS()
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel == null)
        return;
      tripsSelectorPanel.RemoveStaleGroups();
    }

    public void updateSelectors(AGInterfaces.IAutoGRAPHShell shellProvider)
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel == null)
        return;
      tripsSelectorPanel.RefreshModuleSelector(shellProvider);
    }

    /// <summary>
    /// Pushes a result, or an empty state when newArrays is null, into the panel, using the start
    /// position from the first module-independent settings element. Both change flags are merged
    /// into one refresh flag for the panel. Afterwards, with or without a panel, the provider is
    /// told the sources changed: as a physical computation change when compute settings changed,
    /// otherwise as a display change.
    /// </summary>
    public void updateEntriesDataGrid(AGInterfaces.IAutoGRAPHShell shellProvider, Guid currDeviceGuid, SharerInfo[] sharersInfo, bool outOfMemory, bool areaMode, AreaCalcResult areaCalcResult, DataArrays newArrays, DataArrays currArrays, bool restorePosition, bool updateDevicesChanged, bool computeSettingsChanged)
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel != null)
      {
        ModIndSettings.Position startPosition = ((ModIndSettings)shellProvider.GetMySettings(SettingsType.ModuleIndependent, ElementType.Module, new Guid(), InheritType.All)[0]).startPosition;

        if (newArrays != null)
        {
          // Only the loaders' file names are passed on; with no loader info the panel gets null.
          string[] loaderFileNames = newArrays.loadersInfo == null ? (string[])null : newArrays.loadersInfo.Select<LoaderInfo, string>(loaderInfo => loaderInfo.fileName).ToArray<string>();
          // Values taken from compute info fall back to null status arrays, first address priority
          // and no distance suffix when compute info is missing.
          tripsSelectorPanel.ApplyTripsState(shellProvider, outOfMemory, areaMode, areaCalcResult, newArrays.tripPrmsGroupInfoArray, currArrays, newArrays.valArrays, newArrays.computeInfo != null ? newArrays.computeInfo.initInfo.gfArray : (DevSwitchPrmStatusInfo[])null, newArrays.computeInfo != null ? newArrays.computeInfo.initInfo.dvArray : (DevSwitchPrmStatusInfo[])null, newArrays.computeInfo != null ? newArrays.computeInfo.addrDisplayPriority : AddressDisplayPriority.First, newArrays.computeInfo != null && newArrays.computeInfo.addDistanceToAddress, currDeviceGuid, sharersInfo, newArrays.trip, newArrays.totalTrip, newArrays.tripsInfo, newArrays.sharerIndexes, newArrays.sharer, newArrays.completedAreasByArea, newArrays.completedAreasByDevice, loaderFileNames, restorePosition, startPosition, updateDevicesChanged | computeSettingsChanged, true);
        }
        else
          tripsSelectorPanel.ApplyTripsState(shellProvider, outOfMemory, areaMode, areaCalcResult, (DevPrmsGroupInfo[])null, currArrays, (SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]>)null, (AGInterfaces.DevSwitchPrmStatusInfo[])null, (AGInterfaces.DevSwitchPrmStatusInfo[])null, AddressDisplayPriority.First, false, currDeviceGuid, sharersInfo, (Array[])null, (Array)null, (SharedTripInfo[])null, (Array)null, (string[,])null, (ImplementInfo[])null, (ImplementInfo[])null, (string[])null, restorePosition, startPosition, updateDevicesChanged | computeSettingsChanged, true);
      }
      ((ITripsSelectorProvider)shellProvider.TripsSelector).InvalidSources(computeSettingsChanged ? SourceChangeType.PhysComputationChange : SourceChangeType.DisplayChange, shellProvider.Guid, false, false, true);
    }

    /// <summary>
    /// The progress bar item is shown for any cursor other than Default and hidden for Default. The
    /// area progress panel is hidden on every call and shown again only by area progress reports.
    /// </summary>
    public void updateMouseCursor(Cursor cursor)
    {
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel != null)
      {
        ((BarItem)tripsSelectorPanel.progressBarItem).Visibility = cursor != Cursors.Default ? BarItemVisibility.Always : BarItemVisibility.Never;

        ((Control)tripsSelectorPanel.progressPanel).Visible = false;
        ((Control)tripsSelectorPanel.gridControl).Cursor = cursor;
      }
    }

    /// <summary>
    /// Creates cpy of current parameters to asynch processing
    /// </summary>
    public HandlerThreadPrms createHandlerThreadPrms(AGInterfaces.IAutoGRAPHShell baseShellProvider, AGInterfaces.IAutoGRAPHShell shellProvider, int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter, Guid deviceGuid, MultiTripInfo currMultiTripInfo, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan)
    {
      // Snapshot of everything a run depends on; returns null without a panel, which createThread
      // treats as nothing to compute. With ShowAll, the splitter index becomes -1, and slave
      // devices are collected only when auto select or show all is on.
      TripsSelectorPanel tripsSelectorPanel = this.selectorPanel;
      if (tripsSelectorPanel != null)
      {
        Guid[] areaGuids = TripsSelector.GetAreaGuids(shellProvider, deviceGuid, tripsSelectorPanel.SelectedAreaIndex, tripsSelectorPanel.CheckedStages, tripsSelectorPanel.ShowAll);
        int splittersIndex = tripsSelectorPanel.ShowAll ? -1 : tripsSelectorPanel.SelectedAreaIndex;
        Guid[] slaveGuids = tripsSelectorPanel.AutoSelectEnabled || tripsSelectorPanel.ShowAll ? TripsSelector.GetSlaveDeviceGuids(shellProvider, deviceGuid) : (Guid[]) null;
        return new HandlerThreadPrms((AGInterfaces.UI.IAutoGRAPHShell) baseShellProvider, tripsSelectorPanel.SelectedModuleId, currMultiTripInfo, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter, deviceGuid, sourceInfo, reportTimeSpan, splittersIndex, tripsSelectorPanel.CheckedStages, slaveGuids, areaGuids, tripsSelectorPanel.ShowAll);
      }
      else
        return (HandlerThreadPrms) null;
    }

    /// <summary>
    /// Other selected data source devices besides the main one, or null when the provider reports
    /// no selection. For example, a selection of A, B and C with main device B yields A and C.
    /// </summary>
    private static Guid[] GetSlaveDeviceGuids(AGInterfaces.IAutoGRAPHShell shellProvider, Guid deviceGuid)
    {
      Guid[] selectedDevices = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetSelectedDSDevices();
      if (selectedDevices == null)
        return (Guid[]) null;
      return selectedDevices.Where<Guid>(guid => guid != deviceGuid).ToArray<Guid>();
    }

    /// <summary>
    /// Selected geofences are requested only when all trips are shown or at least one chosen
    /// splitter is an area splitter; otherwise the result is null. Each splitter is cast to
    /// CustomTripSharer for the type check.
    /// </summary>
    private static Guid[] GetAreaGuids(AGInterfaces.IAutoGRAPHShell shellProvider, Guid deviceGuid, int splittersIndex, bool[] splitTripsArray, bool showAll)
    {
      IEnumerable<TripSharer> splitters = getSplitters(shellProvider, deviceGuid, splittersIndex, splitTripsArray, (ImplementTimeSpan[])null, ReportTimeSpan.Empty);
      if (!showAll && !splitters.Any<TripSharer>(sharer => ((CustomTripSharer)sharer).type == TripSharerType.Area))
        return (Guid[]) null;
      return ((ITripsSelectorProvider)shellProvider.TripsSelector).GetSelectedGeoFences();
    }

    /// <summary>
    /// Single entry point for computation requests, ignored before the scheme is loaded. Each true
    /// flag bumps its pending counter. An idle worker starts at once with the pending counts, which
    /// are then zeroed. A busy worker is cancelled and restarted unless the check below shows the
    /// running job still matches the new options and sources.
    /// </summary>
    public void recreateThread(AGInterfaces.IAutoGRAPHShell shellProvider, bool updateDevicesChanged, bool computeSettingsChanged, bool canStartPlaying)
    {
      if (!this.schemeLoaded)
        return;

      if (updateDevicesChanged)
        ++this.pendingUpdateDevicesChanged;

      if (computeSettingsChanged)
        ++this.pendingComputeSettingsChanged;

      if (canStartPlaying)
        ++this.pendingCanStartPlaying;

      if (this.selectorPanel != null)
      {
        SourceInfo currSourceInfo;
        Guid currGroupOrDeviceGuid = ((ITripsSelectorProvider)this.baseShellProvider.TripsSelector).GetCurrentDeviceAndSourceInfo(this.mainSelectorModuleGuid(), out currSourceInfo);
        // The current device is compared with _workPrms, the device of the latest run, so
        // splitters are reloaded when the selection moved away from that device or when device or
        // compute changes are pending.
        if (currGroupOrDeviceGuid != this._workPrms.deviceGuid || this.pendingUpdateDevicesChanged > 0 || this.pendingComputeSettingsChanged > 0)
          this.selectorPanel.LoadSplittersForSettings(this._workPrms.deviceGuid, currGroupOrDeviceGuid, computeSettingsChanged);
      }

      if (!this.backgroundWorker.IsBusy)
      {
        this.createThread(shellProvider, this.pendingUpdateDevicesChanged, this.pendingComputeSettingsChanged, this.pendingCanStartPlaying);
        this.pendingUpdateDevicesChanged = this.pendingComputeSettingsChanged = this.pendingCanStartPlaying = 0;
        return;
      }

      // Defaults to restarting; only the matching checks below can keep a busy run.
      bool restartNeeded = true;
      lock (this.syncRoot)
      {
        // The match check is attempted only when the job has reported needed sources or was
        // started with a non-empty source list; otherwise the run restarts.
        if (this.neededSourceInfoArray != null && this.neededSourceInfoArray.Length != 0 || this.workSourceInfoArray.Length != 0)
        {
          SourceInfo sourceInfo;
          Guid groupOrDeviceGuid = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetCurrentDeviceAndSourceInfo(this.mainSelectorModuleGuid(), out sourceInfo);
          // A time span is requested only for wrapped route data; for any other format, or no
          // source, it is empty. createThread computes it the same way, so the two snapshots are
          // comparable.
          ReportTimeSpan unwrappedRouteReportTimeSpan = sourceInfo == null || sourceInfo.binFormatType != BinFormatType.WrappedRouteData ? ReportTimeSpan.Empty : ((ITripsSelectorProvider)shellProvider.TripsSelector).GetTimeSpan();

          // Builds the options a new run would get, using the pending counters. The running job is
          // kept only if these equal its options and its counters match the ones it was started
          // with.
          HandlerThreadPrms prestate_new = this.createHandlerThreadPrms(this.baseShellProvider, shellProvider, this.pendingUpdateDevicesChanged, this.pendingComputeSettingsChanged, this.pendingCanStartPlaying, groupOrDeviceGuid, this._currPrms.currMultiTripInfo, sourceInfo, unwrappedRouteReportTimeSpan);
          if (prestate_new != null && this.HandlerThreadPrmsCompare(this._workPrms, prestate_new) && this._workPrms.updateDevicesChangedCounter == prestate_new.updateDevicesChangedCounter && this._workPrms.computeSettingsChangedCounter == prestate_new.computeSettingsChangedCounter)
          {
            // Fresh source and route lists for the new options, compared below against what the
            // running job uses.
            Tuple<SourceInfo[], SourceInfo[]> sourceInfoArray = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetSourceInfoArray(prestate_new.mainSelectorModuleGuid, prestate_new.deviceGuid, new SourceInfo[] { prestate_new.sourceInfo }, prestate_new.reportTimeSpan);
            SourceInfo[] sourceInfos = sourceInfoArray.Item1;
            SourceInfo[] routeInfos = sourceInfoArray.Item2;
            // When the job has reported what it needs, it may continue as long as each needed
            // source and route is still present by file name and unchanged. The fresh lists may
            // contain more entries than needed, and needed entries of zero length are not checked.
            if (this.neededSourceInfoArray != null && this.neededRouteInfoArray != null)
            {
              // More needed entries than the fresh lists hold keeps restartNeeded true without
              // further checks.
              if (this.neededSourceInfoArray.Length <= sourceInfos.Length && this.neededRouteInfoArray.Length <= routeInfos.Length)
              {
                restartNeeded = false;
                // The fresh list's first source is exempt. A needed source that resolves to that
                // very object is skipped, so changes to it do not force a restart, while a needed
                // source with no match by file name does force one.
                SourceInfo firstSourceInfo = sourceInfos[0];
                foreach (SourceInfo neededSourceInfo in this.neededSourceInfoArray.Where<SourceInfo>(info => info.length > 0))
                {
                  SourceInfo foundSourceInfo = sourceInfos.FirstOrDefault<SourceInfo>(info => info.fileName == neededSourceInfo.fileName);
                  if ((object)foundSourceInfo == (object)firstSourceInfo)
                    continue;
                  if (foundSourceInfo == null || !foundSourceInfo.SourceEquals(neededSourceInfo))
                  {
                    restartNeeded = true;
                    break;
                  }
                }
                if (!restartNeeded)
                {
                  foreach (SourceInfo neededRouteInfo in this.neededRouteInfoArray.Where<SourceInfo>(info => info.length > 0))
                  {
                    SourceInfo foundRouteInfo = routeInfos.FirstOrDefault<SourceInfo>(info => info.fileName == neededRouteInfo.fileName);
                    if (foundRouteInfo == null || !foundRouteInfo.SourceEquals(neededRouteInfo))
                    {
                      restartNeeded = true;
                      break;
                    }
                  }
                }
              }
            }
            else if (this.workSourceInfoArray.Length == sourceInfos.Length && this.workRouteInfoArray.Length == routeInfos.Length)
            {
              // Without reported needs, the fresh lists must have the same lengths as those the
              // run started with and match them position by position. For example, a run started
              // with two sources facing three fresh ones restarts without any element comparison.
              restartNeeded = false;
              for (int i = 0; i < sourceInfos.Length; i++)
              {
                if (!this.workSourceInfoArray[i].SourceEquals(sourceInfos[i]))
                {
                  restartNeeded = true;
                  break;
                }
              }

              if (!restartNeeded)
              {
                for (int j = 0; j < routeInfos.Length; ++j)
                {
                  if (!this.workRouteInfoArray[j].SourceEquals(routeInfos[j]))
                  {
                    restartNeeded = true;
                    break;
                  }
                }
              }
            }
          }
        }
      }

      // A restart is requested by cancelling. DoWork still completes normally, and
      // RunWorkerCompleted sees restartRequested and starts the next run.
      if (restartNeeded)
      {
        this.restartRequested = true;
        this.backgroundWorker.CancelAsync();
      }
    }

    /// <summary>
    /// Starts one computation run for the current device and source; a closed module starts
    /// nothing. With a panel, the options are snapshotted, the source and route lists recorded as
    /// the run's inputs, _workPrms updated and the worker started. The provider is then told to
    /// start computing, or to clear its data when there is no source. Without a panel, the applied
    /// state is cleared and the toolbar buttons disabled.
    /// </summary>
    public void createThread(AGInterfaces.IAutoGRAPHShell shellProvider, int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter)
    {
      // Cleared first, so the next completion applies its result unless a new restart is
      // requested.
      this.restartRequested = false;
      if (this.isClosed)
        return;

      SourceInfo sourceInfo;
      Guid groupOrDeviceGuid = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetCurrentDeviceAndSourceInfo(this.mainSelectorModuleGuid(), out sourceInfo);
      ReportTimeSpan reportTimeSpan = sourceInfo == null || sourceInfo.binFormatType != BinFormatType.WrappedRouteData ? ReportTimeSpan.Empty : ((ITripsSelectorProvider)shellProvider.TripsSelector).GetTimeSpan();

      HandlerThreadPrms prestate_new = this.createHandlerThreadPrms(this.baseShellProvider, shellProvider, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter, groupOrDeviceGuid, this._currPrms.currMultiTripInfo, sourceInfo, reportTimeSpan);
      if (prestate_new != null)
      {
        Tuple<SourceInfo[], SourceInfo[]> sourceInfoArray = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetSourceInfoArray(prestate_new.mainSelectorModuleGuid, prestate_new.deviceGuid, new SourceInfo[] { prestate_new.sourceInfo }, prestate_new.reportTimeSpan);

        // These lists become the run's inputs that recreateThread checks against while the run is
        // busy.
        this.workSourceInfoArray = sourceInfoArray.Item1;
        this.workRouteInfoArray = sourceInfoArray.Item2;

        // The counters are assigned explicitly after CopyPrms, so _workPrms carries the counters
        // the run starts with whatever CopyPrms copies.
        HandlerThreadPrms.CopyPrms(prestate_new, this._workPrms);

        this._workPrms.updateDevicesChangedCounter = prestate_new.updateDevicesChangedCounter;
        this._workPrms.computeSettingsChangedCounter = prestate_new.computeSettingsChangedCounter;
        this._workPrms.canStartPlayingCounter = prestate_new.canStartPlayingCounter;
        // Records whether the view options differ from those of the last applied result; DoWork
        // uses this to set the refresh flag for GetReportInfo.
        prestate_new.viewSettingsChanged = !this.HandlerThreadPrmsCompare(this._currPrms, prestate_new);

        // The worker receives the snapshot object itself; DoWork updates its trip info and returns
        // the same object as the result.
        this.backgroundWorker.RunWorkerAsync((object)prestate_new);

        if (sourceInfo != null)
          ((ITripsSelectorProvider)shellProvider.TripsSelector).StartComputing(groupOrDeviceGuid, sourceInfo, reportTimeSpan);
        else
          ((ITripsSelectorProvider)shellProvider.TripsSelector).ClearData();
      }
      else
      {
        ((ITripsSelectorProvider)shellProvider.TripsSelector).ClearData();

        // With no panel there is nothing to compute. The applied device and trip info are reset,
        // the needed lists dropped under the lock, and an empty state pushed to the panel with
        // restorePosition false.
        this._currPrms.currMultiTripInfo = (MultiTripInfo)null;
        this._currPrms.deviceGuid = Guid.Empty;
        lock (this.syncRoot)
        {
          this.neededSourceInfoArray = (SourceInfo[])null;
          this.neededRouteInfoArray = (SourceInfo[])null;
        }
        this.currArrays = (DataArrays)null;
        this.updateEntriesDataGrid(shellProvider, this._currPrms.deviceGuid, (SharerInfo[])null, false, false, AreaCalcResult.NoError, (DataArrays)null, (DataArrays)null, false, updateDevicesChangedCounter > 0, computeSettingsChangedCounter > 0);
        ((AGBarItem)this.refreshButton).Enabled = false;
        ((AGBarItem)this.optionsMenu).Enabled = false;
        ((AGBarItem)this.cancelButton).Enabled = false;
      }

      // If a run was started, the cursor is left to progress and completion to change.
      if (!this.backgroundWorker.IsBusy)
        this.updateMouseCursor(Cursors.Default);
    }

    /// <summary>
    /// Runs off the UI thread. The single device's arrays, trip info and source are wrapped in
    /// one-entry dictionaries keyed by the device for GetReportInfo. That call also receives the
    /// worker's cancellation token, progress callbacks, and setNeededArrays so the job can report
    /// the sources it depends on.
    /// </summary>
    private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      BackgroundWorkerWithToken bgWorker = (BackgroundWorkerWithToken)sender;

      HandlerThreadPrms handlerThreadPrms = (HandlerThreadPrms)e.Argument;

      // The short wait lets a cancellation issued right after start, such as when several
      // notifications arrive together, take effect before GetReportInfo is called.
      Thread.Sleep(200);

      CancellationToken cancelationToken = bgWorker.CancellationToken;
      if (!cancelationToken.IsCancellationRequested)
      {
        Dictionary<Guid, DataArrays> dataArrays = new Dictionary<Guid, DataArrays>
            {
                {
                    handlerThreadPrms.deviceGuid,
                    handlerThreadPrms.arrays
                }
            };

        Dictionary<Guid, MultiTripInfo> multiTripInfo = new Dictionary<Guid, MultiTripInfo>
            {
                {
                    handlerThreadPrms.deviceGuid,
                    handlerThreadPrms.currMultiTripInfo
                }
            };

        Dictionary<Guid, SourceInfo> sourceInfo = new Dictionary<Guid, SourceInfo>
            {
                {
                    handlerThreadPrms.deviceGuid,
                    handlerThreadPrms.sourceInfo
                }
            };

        // The refresh flag passed to GetReportInfo is true when the view options changed or any
        // device or compute change was counted for this run.
        Dictionary<Guid, MultiTripInfo> updatedMultiTripInfo = ((AutoGRAPHShell.UI.Classes.ModuleProviders.TripsSelectorProvider)((AGInterfaces.IAutoGRAPHShell)handlerThreadPrms.shellProvider).TripsSelector).GetReportInfo(handlerThreadPrms.mainSelectorModuleGuid, multiTripInfo, handlerThreadPrms.viewSettingsChanged || handlerThreadPrms.updateDevicesChangedCounter > 0 || handlerThreadPrms.computeSettingsChangedCounter > 0, dataArrays, sourceInfo, handlerThreadPrms.reportTimeSpan, handlerThreadPrms.splittersIndex, handlerThreadPrms.splitTripsArray, (Func<HandlerArrays, Guid, ImplementTimeSpan[]>)null, ImagesSize.SizeAsIs, ImagesSize.SizeAsIs, (TimeZoneInfo)null, bgWorker.CancellationToken, new ReportProgress((handled, state) => bgWorker.ReportProgress(handled, state)), new ReportProgress((handled, state) => bgWorker.ReportProgress(handled, state)), handlerThreadPrms.slaveGuidsArray, handlerThreadPrms.areaGuidsArray, new Action<SourceInfo[], SourceInfo[]>(this.setNeededArrays), handlerThreadPrms.areaMode, false);

        MultiTripInfo deviceMultiTripInfo = (MultiTripInfo)null;
        if (updatedMultiTripInfo != null)
          updatedMultiTripInfo.TryGetValue(handlerThreadPrms.deviceGuid, out deviceMultiTripInfo);
        // Only a different trip info object marks the result as modified. A missing entry for the
        // device in the returned dictionary yields null trip info.
        if (handlerThreadPrms.currMultiTripInfo != deviceMultiTripInfo)
        {
          handlerThreadPrms.currMultiTripInfo = deviceMultiTripInfo;
          handlerThreadPrms.modified = true;
        }
      }
      // A cancelled run is reported as cancelled only when the module is closed. A cancel used for
      // a restart still completes normally, so RunWorkerCompleted can start the next run.
      if (bgWorker.CancellationToken.IsCancellationRequested && this.isClosed)
        e.Cancel = true;
      e.Result = (object)handlerThreadPrms;
    }

    /// <summary>
    /// Two kinds of progress arrive. Report progress drives the progress bar and switches the
    /// cursor to AppStarting once resources are completed. Area progress brings the area progress
    /// panel to the front and sets its value to the raw percentage. Any other state is ignored.
    /// </summary>
    private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      AGInterfaces.ReportProgressInfo reportProgressInfo = e.UserState as AGInterfaces.ReportProgressInfo;
      if (reportProgressInfo != null)
      {
        if (this.selectorPanel != null)
          this.selectorPanel.progressBarItem.EditValue = (object)reportProgressInfo.getPercent(e.ProgressPercentage);

        if (reportProgressInfo.completed == AGInterfaces.ReportOperations.ResourcesCompleted)
          this.updateMouseCursor(Cursors.AppStarting);
        return;
      }
      if (!(e.UserState is AGInterfaces.AreaProgressInfo) || this.selectorPanel == null)
        return;
      if (!((Control)this.selectorPanel.progressPanel).Visible)
      {
        ((Control)this.selectorPanel.progressPanel).Visible = true;
        ((Control)this.selectorPanel.progressPanel).BringToFront();
      }
      ((BaseEdit)this.selectorPanel.progressEdit).EditValue = (object)e.ProgressPercentage;
    }

    /// <summary>
    /// Runs after each run on the thread that started the worker. A requested restart starts the
    /// next run with the pending counts and drops this result. Otherwise, map files are updated and
    /// the run's input lists reset. When the trip info changed or is null, the result becomes the
    /// applied state and is pushed to the panel. The pending counters are zeroed at the end, which
    /// the restart branch never reaches.
    /// </summary>
    private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if (e.Cancelled)
        return;

      HandlerThreadPrms result = (HandlerThreadPrms)e.Result;
      AGInterfaces.IAutoGRAPHShell shellProvider = result.shellProvider;
      // A change counts if it was part of this run or arrived while the run was going, so a change
      // that did not force a restart is still reported to the panel.
      bool updateDevicesChanged = result.updateDevicesChangedCounter > 0 || this.pendingUpdateDevicesChanged > 0;
      bool computeSettingsChanged = result.computeSettingsChangedCounter > 0 || this.pendingComputeSettingsChanged > 0;
      bool canStartPlaying = result.canStartPlayingCounter > 0 || this.pendingCanStartPlaying > 0;
      if (this.restartRequested)
      {
        this.createThread(shellProvider, this.pendingUpdateDevicesChanged, this.pendingComputeSettingsChanged, this.pendingCanStartPlaying);
        return;
      }
      // Map files are updated when any area map file names were found or the computation reported
      // deleted area files. Names come from trips in trip mode or from completed areas in area
      // mode, with nulls and duplicates removed.
      DataArrays arrays = result.arrays;
      if (arrays?.computeInfo != null)
      {
        string[] areaFileNameArr;
        if (!arrays.computeInfo.areaMode)
        {
          areaFileNameArr = arrays.tripsInfo == null ? (string[])null : ((IEnumerable<SharedTripInfo>)arrays.tripsInfo).Select<SharedTripInfo, string>((Func<SharedTripInfo, string>)(tripInfo => tripInfo.areaMapFileName)).Where<string>((Func<string, bool>)(areaMapFileName => areaMapFileName != null)).Distinct<string>().ToArray<string>();
        }
        else
          areaFileNameArr = arrays.completedAreasByArea == null ? (string[])null : ((IEnumerable<ImplementInfo>)arrays.completedAreasByArea).Select<ImplementInfo, string>((Func<ImplementInfo, string>)(implement => implement.MapFileName)).Where<string>((Func<string, bool>)(mapFileName => mapFileName != null)).Distinct<string>().ToArray<string>();
        if (areaFileNameArr != null && ((IEnumerable<string>)areaFileNameArr).Any<string>() || arrays.deletedAreaFiles != null && ((IEnumerable<string>)arrays.deletedAreaFiles).Any<string>())
          ((ITripsSelectorProvider)shellProvider.TripsSelector).UpdateMapList(arrays.deletedAreaFiles, areaFileNameArr);
      }

      // Empty input lists tell recreateThread that no run with known inputs is in flight.
      this.workSourceInfoArray = new SourceInfo[0];
      this.workRouteInfoArray = new SourceInfo[0];
      // A result with unchanged, non-null trip info leaves the applied state and the panel as they
      // were.
      if (result.modified || result.currMultiTripInfo == null)
      {
        // Position is restored only for the same device and when SourceInfo.CanRestorePosition
        // allows it. This must be evaluated before CopyPrms overwrites _currPrms.
        bool restorePosition = this._currPrms.deviceGuid == result.deviceGuid && SourceInfo.CanRestorePosition(this._currPrms.sourceInfo, result.sourceInfo);
        HandlerThreadPrms.CopyPrms(result, this._currPrms);
        lock (this.syncRoot)
        {
          this.neededSourceInfoArray = (SourceInfo[])null;
          this.neededRouteInfoArray = (SourceInfo[])null;
        }
        this.currArrays = result.arrays;

        // If the computation returned no sharer info but a splitter is selected, captions come
        // from the device's sharers in settings. Only the checked ones are used when the check
        // array matches their count, otherwise all of them. For example, checks of true, false,
        // true over three sharers keep the first and third.
        SharerInfo[] sharersInfo = result.arrays.sharersInfo;
        if (sharersInfo == null && this._currPrms.splittersIndex >= 0)
        {
          IAutoGRAPHSettings[] settingsArray = shellProvider.GetMySettings(SettingsType.ElementType, ElementType.Device, this._currPrms.deviceGuid, InheritType.All);
          if (settingsArray != null && settingsArray.Length >= 1)
          {
            GrpDevIndSettings grpDevIndSettings = settingsArray[0] as GrpDevIndSettings;
            if (grpDevIndSettings != null && grpDevIndSettings.sharers != null)
            {
              List<TripSharer> tripSharerList = new List<TripSharer>();
              if (this._currPrms.splitTripsArray != null && this._currPrms.splitTripsArray.Length == grpDevIndSettings.sharers.Length)
              {
                for (int index = 0; index < this._currPrms.splitTripsArray.Length; ++index)
                {
                  if (this._currPrms.splitTripsArray[index])
                    tripSharerList.Add(grpDevIndSettings.sharers[index]);
                }
              }
              else
                tripSharerList.AddRange((IEnumerable<TripSharer>)grpDevIndSettings.sharers);
              sharersInfo = tripSharerList.Select<TripSharer, SharerInfo>(sharer => new SharerInfo(((CustomTripSharer)sharer).caption, sharer.width, sharer.color, sharer.visible)).ToArray<SharerInfo>();
            }
          }
        }

        bool outOfMemory = false;
        AreaCalcResult areaCalcResult = AreaCalcResult.NoError;
        // Area errors are classified in this order: no selected areas, area creation error, no
        // implement, then an empty area list. A non-empty list that passes the earlier checks
        // keeps NoError.
        if (result.currMultiTripInfo != null && result.currMultiTripInfo.masterOnlineInfo != null)
        {
          outOfMemory = result.currMultiTripInfo.masterOnlineInfo.outOfMemory;
          if (result.currMultiTripInfo.masterOnlineInfo.areaCalcError)
          {
            if (result.areaGuidsArray == null)
              areaCalcResult = AreaCalcResult.NoAreas;
            else if (result.arrays.computeInfo.initInfo.geoFenceArrays.asAreasCreateError)
              areaCalcResult = AreaCalcResult.CreateError;
            else if (result.arrays.implement == null)
              areaCalcResult = AreaCalcResult.NoImplement;
            else
              areaCalcResult = result.areaGuidsArray.Length == 0 ? AreaCalcResult.EmptyAreas : AreaCalcResult.NoError;
          }
        }
        this.updateEntriesDataGrid(shellProvider, this._currPrms.deviceGuid, sharersInfo, outOfMemory, result.areaMode, areaCalcResult, result.arrays, this.currArrays, restorePosition, updateDevicesChanged, computeSettingsChanged);

        // Toolbar actions are enabled only when the result holds a trip.
        bool tripExists = result.arrays.trip != null;
        ((AGBarItem)this.refreshButton).Enabled = tripExists;
        ((AGBarItem)this.optionsMenu).Enabled = tripExists;
        ((AGBarItem)this.cancelButton).Enabled = tripExists;
        // Playback starts only when a filter change was counted for this run or is pending.
        if (canStartPlaying)
          ((ITripsSelectorProvider)shellProvider.TripsSelector).PlayerStart(true);
      }

      // The cursor is reset and the counters zeroed whether or not the result was applied.
      this.updateMouseCursor(Cursors.Default);
      this.pendingUpdateDevicesChanged = this.pendingComputeSettingsChanged = this.pendingCanStartPlaying = 0;
    }
    #endregion

    #region ITripsSelector Members

    /// <summary>
    /// These overloads report the device of the applied result, not of a run in flight.
    /// </summary>
    Guid AGInterfaces.UI.ITripsSelector.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider) => this._currPrms.deviceGuid;

    Guid AGInterfaces.UI.ITripsSelector.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTablesWithTranspor)
    {
      // Geofence info and visible tables are null until a result with compute info has been
      // applied.
      geoFenceInfo = this.currArrays == null || this.currArrays.computeInfo == null ? (Dictionary<GroupOrElementInfo, bool>)null : this.currArrays.computeInfo.geoFenceInfo;
      visibleGFTablesWithTranspor = this.currArrays == null || this.currArrays.computeInfo == null ? (Dictionary<PropertyTable, bool>)null : this.currArrays.computeInfo.visibleGFTables;
      return this._currPrms.deviceGuid;
    }

    Guid AGInterfaces.UI.ITripsSelector.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider, out SourceInfo sourceInfo)
    {
      sourceInfo = this._currPrms.sourceInfo;
      return this._currPrms.deviceGuid;
    }

    /// <summary>
    /// Filter, clean, division, physical computation and device changes are acted on only when sent
    /// by the main selector module. Result, physical and physical area changes from any sender
    /// trigger a plain rerun. Filter changes also let playback start after the run, and change
    /// types not listed are ignored here.
    /// </summary>
    public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
    {
      switch (changeType)
      {
        case SourceChangeType.StartFilterChange:
        case SourceChangeType.EndFilterChange:
          if (senderGuid == this.mainSelectorModuleGuid())
            this.recreateThread(shellProvider, false, false, true);
          break;
        case SourceChangeType.CleanChange:
        case SourceChangeType.DivisionChange:
          if (senderGuid == this.mainSelectorModuleGuid())
            this.recreateThread(shellProvider, false, false, false);
          break;
        case SourceChangeType.PhysComputationChange:
          if (senderGuid == this.mainSelectorModuleGuid())
            this.recreateThread(shellProvider, false, true, false);
          break;
        case SourceChangeType.DevicesChange:
          if (senderGuid == this.mainSelectorModuleGuid())
            this.recreateThread(shellProvider, true, false, false);
          break;
        case SourceChangeType.ResultChange:
        case SourceChangeType.PhysicalChange:
        case SourceChangeType.PhysicalAreasChange:
          this.recreateThread(shellProvider, false, false, false);
          break;
      }
    }

    /// <summary>
    /// Returns the source and route lists of the applied trip info, or two empty arrays when there
    /// is none.
    /// </summary>
    Tuple<SourceInfo[], SourceInfo[]> AGInterfaces.UI.ITripsSelector.GetSourceInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
    {
      if (this._currPrms.currMultiTripInfo == null || this._currPrms.currMultiTripInfo.masterOnlineInfo == null)
        return new Tuple<SourceInfo[], SourceInfo[]>(new SourceInfo[0], new SourceInfo[0]);

      return new Tuple<SourceInfo[], SourceInfo[]>(this._currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray, this._currPrms.currMultiTripInfo.masterOnlineInfo.routeInfoArray);
    }

    DevPrmsGroupInfo[] AGInterfaces.UI.ITripsSelector.GetDevPrmsGroupInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DevPrmsType computeType, ImagesSize dispSize) => ((AutoGRAPHShell.UI.Classes.ModuleProviders.TripsSelectorProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).TripsSelector).GetDevPrmsGroupInfoArray(this._currPrms.mainSelectorModuleGuid, this._currPrms.deviceGuid, computeType, dispSize);

    DevPrmsRouteInfo[] AGInterfaces.UI.ITripsSelector.GetDevPrmsRouteInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider) => ((ITripsSelectorProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).TripsSelector).GetDevPrmsRouteInfoArray(this._currPrms.mainSelectorModuleGuid, this._currPrms.deviceGuid);

    void AGInterfaces.UI.ITripsSelector.SetDevPrmsRoutes(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DevPrmsRouteInfo[] devPrmsRouteInfoArray) => ((ITripsSelectorProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).TripsSelector).SetDevPrmsRoutes(this._currPrms.mainSelectorModuleGuid, this._currPrms.deviceGuid, devPrmsRouteInfoArray);

    void AGInterfaces.UI.ITripsSelector.DeleteDevPrmsRoutes(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid[] trackGuids) => ((ITripsSelectorProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).TripsSelector).DeleteDevPrmsRoutes(this._currPrms.mainSelectorModuleGuid, this._currPrms.deviceGuid, trackGuids);

    /// <summary>
    /// Copies the applied arrays into the caller's object and returns the applied online info, or
    /// null when no trip info is applied.
    /// </summary>
    OnlineInfo AGInterfaces.UI.ITripsSelector.GetDataArrays(DataArrays dataArrays)
    {
      DataArrays currentArrays = this.currArrays;
      DataArrays targetArrays = dataArrays;

      DataArrays.copy(currentArrays, targetArrays);
      if (this._currPrms.currMultiTripInfo != null)
        return this._currPrms.currMultiTripInfo.masterOnlineInfo;
      else
        return (OnlineInfo)null;
    }

    DevPrmsGroupChartInfo[] AGInterfaces.UI.ITripsSelector.GetCharts()
    {
      return this.currArrays == null ? (DevPrmsGroupChartInfo[]) null : this.currArrays.tabularPrmsGroupChartInfoArray;
    }

    /// <summary>
    /// A computed span runs from the first to the last time sample. It is widened to the earliest
    /// first track point among the first trip's tracks and the latest last track point among the
    /// last trip's tracks. Other types use the focused trip's span, widened by the first and last
    /// points of each of its tracks. The result is null without samples or, for the focused span,
    /// without a focused trip.
    /// </summary>
    ReportTimeSpanAndZone AGInterfaces.UI.ITripsSelector.GetCurrentTimeSpanAndZone(AGInterfaces.UI.IAutoGRAPHShell shellProvider, TimeSpanType type)
    {
      DateTime udt, endUDT;
      DataArrays currArrays = this.currArrays;
      if (currArrays == null)
        return (ReportTimeSpanAndZone)null;
      DateTime[] udtArray = this.currArrays.udt;
      if (udtArray == null || udtArray.Length == 0)
        return (ReportTimeSpanAndZone) null;
      if (type == TimeSpanType.Computed)
      {
        udt = udtArray.First<DateTime>();
        endUDT = udtArray.Last<DateTime>();
        if (this.currArrays.tripsInfo != null)
        {
          Dictionary<Guid, TripInfo> firstMultiTripInfo = this.currArrays.tripsInfo.First<SharedTripInfo>().multiTripInfo;
          if (firstMultiTripInfo != null)
          {
            // Tracks without points are skipped. For example, samples from 10:00 to 11:00 and a
            // first-trip track starting at 09:58 move the start to 09:58.
            foreach (DateTime dateTime in firstMultiTripInfo.Select<KeyValuePair<Guid, TripInfo>, TrackPoint[]>(keyValue => keyValue.Value.trackPoints).Where<TrackPoint[]>(trackPointArr => trackPointArr != null).Select<TrackPoint[], DateTime>(trackPointArr => trackPointArr.First<TrackPoint>().udt))
            {
              if (udt > dateTime)
                udt = dateTime;
            }
          }
          Dictionary<Guid, TripInfo> lastMultiTripInfo = this.currArrays.tripsInfo.Last<SharedTripInfo>().multiTripInfo;
          if (lastMultiTripInfo != null)
          {
            foreach (DateTime dateTime in lastMultiTripInfo.Select<KeyValuePair<Guid, TripInfo>, TrackPoint[]>(keyValue => keyValue.Value.trackPoints).Where<TrackPoint[]>(trackPointArr => trackPointArr != null).Select<TrackPoint[], DateTime>(trackPointArr => trackPointArr.Last<TrackPoint>().udt))
            {
              if (endUDT < dateTime)
                endUDT = dateTime;
            }
          }
        }
        return new ReportTimeSpanAndZone(udt, endUDT, this.currArrays);
      }
      SharedTripInfo sharedTripInfo = this.getSharedTripInfo();
      if (sharedTripInfo == null)
        return (ReportTimeSpanAndZone) null;
      udt = sharedTripInfo.timeSpan.startDateTime;
      endUDT = sharedTripInfo.timeSpan.endDateTime;
      if (sharedTripInfo.multiTripInfo != null)
      {
        // Every track of the focused trip can widen both ends, unlike the computed span, which
        // uses only the first and last trips.
        foreach (TrackPoint[] trackPoints in Enumerable.Where<TrackPoint[]>(Enumerable.Select<KeyValuePair<Guid, TripInfo>, TrackPoint[]>((IEnumerable<KeyValuePair<Guid, TripInfo>>) sharedTripInfo.multiTripInfo, (Func<KeyValuePair<Guid, TripInfo>, TrackPoint[]>) (keyValue => keyValue.Value.trackPoints)), (Func<TrackPoint[], bool>) (trackPointArr => trackPointArr != null)))
        {
          DateTime dateTime = ((IEnumerable<TrackPoint>) trackPoints).First<TrackPoint>().udt;
          if (udt > dateTime)
            udt = dateTime;
          DateTime date = ((IEnumerable<TrackPoint>) trackPoints).Last<TrackPoint>().udt;
          if (endUDT < date)
            endUDT = date;
        }
      }
      return new ReportTimeSpanAndZone(udt, endUDT, this.currArrays);
    }

    TripInfo AGInterfaces.UI.ITripsSelector.GetCurrentTripInfo(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
    {
      SharedTripInfo sharedTripInfo = this.getSharedTripInfo();
      return sharedTripInfo == null ? (TripInfo) null : sharedTripInfo.rangeInfo;
    }

    Dictionary<Guid, TripInfo> AGInterfaces.UI.ITripsSelector.GetCurrentMultiTripInfo(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
    {
      SharedTripInfo sharedTripInfo = this.getSharedTripInfo();
      return sharedTripInfo == null ? (Dictionary<Guid, TripInfo>) null : sharedTripInfo.multiTripInfo;
    }

    /// <summary>
    /// Automatic and Start give Start, and End gives End. LastAvailable gives End when the last
    /// trip ended within the past hour and Start otherwise. It falls back to End when there are no
    /// trips, as does any other setting value.
    /// </summary>
    PositionType AGInterfaces.UI.ITripsSelector.GetStartPosition(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
    {
      ModIndSettings.Position startPosition = ((ModIndSettings)((AGInterfaces.IAutoGRAPHShell)shellProvider).GetMySettings(SettingsType.ModuleIndependent, ElementType.Module, new Guid(), InheritType.All)[0]).startPosition;
      switch (startPosition)
      {
        case ModIndSettings.Position.Automatic:
        case ModIndSettings.Position.Start:
          return PositionType.Start;
        case ModIndSettings.Position.End:
          return PositionType.End;
        case ModIndSettings.Position.LastAvailable:
          DataArrays currArrays = this.currArrays;
          if (currArrays != null && currArrays.tripsInfo != null && (currArrays.tripsInfo.Length != 0))
          {
            // The last trip's end is treated as local time in the computation's time zone; its
            // kind is cleared so the conversion below interprets it in that zone.
            DateTime lastTripEnd = new DateTime(Enumerable.Last<SharedTripInfo>((IEnumerable<SharedTripInfo>)currArrays.tripsInfo).timeSpanBySharer.endDateTime.Ticks, DateTimeKind.Unspecified);
            // A local time that does not exist in the zone, such as one inside a clock-forward
            // gap, cannot be converted to UTC. It is therefore moved to one second before the
            // start of its hour, so 02:30 becomes 01:59:59.
            if (currArrays.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(lastTripEnd))
            {
              DateTime hourStart = lastTripEnd.Date;
              hourStart = hourStart.AddHours((double) lastTripEnd.Hour);
              lastTripEnd = hourStart.AddSeconds(-1.0);
            }
            lastTripEnd = TimeZoneInfo.ConvertTimeToUtc(lastTripEnd, currArrays.computeInfo.initInfo.timeZoneInfo);
            DateTime now = DateTime.UtcNow;
            // For example, a trip that ended 40 minutes ago gives End, and one that ended two
            // hours ago gives Start.
            return now.AddHours(-1.0) < lastTripEnd ? PositionType.End : PositionType.Start;
          }
          break;
      }
      return PositionType.End;
    }

    /// <summary>
    /// Interpolates time linearly along the run distance array, placing the time proportionally
    /// inside the segment found by distance. For example, run values 10 and 20 at 12:00:00 and
    /// 12:00:10 map a distance of 15 to 12:00:05. The last sample returns its own time, while a
    /// segment of zero length and missing arrays give MinValue.
    /// </summary>
    DateTime AGInterfaces.UI.ITripsSelector.GetDateTimeByDist(AGInterfaces.UI.IAutoGRAPHShell shellProvider, double distance, PositionType positionType)
    {
      if (this.currArrays == null || this.currArrays.udt == null || this.currArrays.run == null)
        return DateTime.MinValue;
      // The segment lookup always uses the end position, whatever positionType was passed.
      int indexByDist = this.currArrays.run.getIndexByDist(distance, PositionType.End);
      if (indexByDist == this.currArrays.udt.Length - 1)
        return this.currArrays.udt[indexByDist];
      int index = indexByDist + 1;
      double segmentDistance = this.currArrays.run[index] - this.currArrays.run[indexByDist];
      if (segmentDistance == 0.0)
        return DateTime.MinValue;
      double distanceFromStart = distance - this.currArrays.run[indexByDist];
      TimeSpan timeSpan = this.currArrays.udt[index] - this.currArrays.udt[indexByDist];
      double totalMilliseconds = timeSpan.TotalMilliseconds;
      return this.currArrays.udt[indexByDist].AddMilliseconds(distanceFromStart * totalMilliseconds / segmentDistance);
    }

    /// <summary>
    /// Inverse of GetDateTimeByDist: the distance is interpolated within the time segment. For
    /// example, 12:00:05 between 12:00:00 at distance 10 and 12:00:10 at distance 20 gives 15. The
    /// last sample returns its own distance, and a zero-length time segment returns the segment's
    /// start distance.
    /// </summary>
    double AGInterfaces.UI.ITripsSelector.GetDistByDateTime(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime insertTime, PositionType positionType)
    {
      if (this.currArrays == null || this.currArrays.udt == null || this.currArrays.run == null)
        return 0.0;
      int indexByDateTime = this.currArrays.udt.getIndexByDateTime(insertTime, PositionType.End);
      if (indexByDateTime == this.currArrays.run.Length - 1)
        return this.currArrays.run[indexByDateTime];
      int index = indexByDateTime + 1;
      TimeSpan segmentTime = this.currArrays.udt[index] - this.currArrays.udt[indexByDateTime];
      double totalMilliseconds = segmentTime.TotalMilliseconds;
      if (totalMilliseconds == 0.0)
        return this.currArrays.run[indexByDateTime];
      TimeSpan timeFromStart = insertTime - this.currArrays.udt[indexByDateTime];
      double segmentDistance = this.currArrays.run[index] - this.currArrays.run[indexByDateTime];
      return this.currArrays.run[indexByDateTime] + timeFromStart.TotalMilliseconds * segmentDistance / totalMilliseconds;
    }

    /// <summary>
    /// Builds graph data for one parameter over the focused trip. The result is null when there are
    /// no samples, the first sample time is MinValue, the parameter is unknown or has a negative
    /// creation index, or no trip is focused.
    /// </summary>
    GraphArrays AGInterfaces.UI.ITripsSelector.GetCurrentTripGraph(AGInterfaces.UI.IAutoGRAPHShell shellProvider, string ordinateName, AbscissType abscissModeType)
    {
      if (this.currArrays == null || this.currArrays.udt == null)
        return (GraphArrays) null;
      if (!Enumerable.Any<DateTime>((IEnumerable<DateTime>) this.currArrays.udt) || this.currArrays.udt[0] == DateTime.MinValue)
        return (GraphArrays) null;

      DevPrmsGroupInfo manualEditInfo;
      DevPrmInfo fromOrdinateName = DevPrmsGroupInfo.getPrmInfoByName(ordinateName, this.currArrays, out manualEditInfo);
      if (fromOrdinateName == null || fromOrdinateName.creationIndex < 0)
        return (GraphArrays) null;

      SharedTripInfo sharedTripInfo = this.getSharedTripInfo();
      if (sharedTripInfo == null)
        return (GraphArrays) null;

      Array[] tabularPrmsInfoArray = this.currArrays.tabular;
      // Tabular columns are addressed relative to a parameter's creation index: the index itself
      // holds values, plus one holds update types, and plus five holds status indices.
      ValueUpdateType[] updateTypeArray = tabularPrmsInfoArray[fromOrdinateName.creationIndex + 1] as ValueUpdateType[];
      // Status indices and stages are used only for integer parameters with statuses that do not
      // return DateTime. Stage captions are then allocated at the status index length and left
      // empty here.
      int[] indexArray = fromOrdinateName.hasStatuses && fromOrdinateName.type == DeviceParameterType.Integer && fromOrdinateName.returnType != ReturnType.DateTimeType ? tabularPrmsInfoArray[fromOrdinateName.creationIndex + 5] as int[] : (int[]) null;
      Array y = tabularPrmsInfoArray[fromOrdinateName.creationIndex];
      StatusStage[] stages = indexArray != null ? this.getStagesByOrdinateName(sharedTripInfo, ordinateName) : (StatusStage[]) null;
      string[] stageCaptions = stages != null ? new string[indexArray.Length] : (string[]) null;
      // A time axis uses the sample times. A distance axis uses the run array and is available
      // only when that array exists; any other case gives null.
      if (abscissModeType == AbscissType.Time)
        return this.getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos, this.currArrays.computeInfo.initInfo.timeZoneInfo, this.currArrays.udt, updateTypeArray, indexArray, stageCaptions, stages, y, fromOrdinateName.returnType, (Array) this.currArrays.udt, ReturnType.DateTimeType, fromOrdinateName.maxLineDur);

      if (abscissModeType == AbscissType.Distance && this.currArrays.run != null)
        return this.getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos, this.currArrays.computeInfo.initInfo.timeZoneInfo, this.currArrays.udt, updateTypeArray, indexArray, stageCaptions, stages, y, fromOrdinateName.returnType, (Array) this.currArrays.run, ReturnType.Double, fromOrdinateName.maxLineDur);
      return (GraphArrays) null;
    }

    /// <summary>
    /// Plots one parameter against another by name; both must be found with a non-negative creation
    /// index. Unlike the time and distance overload, TimeSpan results are also excluded from status
    /// handling, and the sample times are not checked.
    /// </summary>
    GraphArrays AGInterfaces.UI.ITripsSelector.GetCurrentTripGraph(AGInterfaces.UI.IAutoGRAPHShell shellProvider, string ordinateName, string abscissName)
    {
      DevPrmsGroupInfo manualEditInfo;
      DevPrmInfo fromOrdinateName = DevPrmsGroupInfo.getPrmInfoByName(ordinateName, this.currArrays, out manualEditInfo);
      if (fromOrdinateName == null || fromOrdinateName.creationIndex < 0)
        return (GraphArrays) null;

      DevPrmInfo fromAbscissName = DevPrmsGroupInfo.getPrmInfoByName(abscissName, this.currArrays, out manualEditInfo);
      if (fromAbscissName == null || fromAbscissName.creationIndex < 0)
        return (GraphArrays) null;

      SharedTripInfo sharedTripInfo = this.getSharedTripInfo();
      if (sharedTripInfo == null)
        return (GraphArrays) null;

      Array[] tabularPrmsInfoArray = this.currArrays.tabular;
      int[] indexArray;
      if (!fromOrdinateName.hasStatuses || fromOrdinateName.type != DeviceParameterType.Integer || fromOrdinateName.returnType == ReturnType.DateTimeType || fromOrdinateName.returnType == ReturnType.TimeSpanType)
      {
        indexArray = (int[]) null;
      }
      else
      {
        indexArray = tabularPrmsInfoArray[fromOrdinateName.creationIndex + 5] as int[];
      }
      StatusStage[] stages = indexArray != null ? this.getStagesByOrdinateName(sharedTripInfo, ordinateName) : (StatusStage[]) null;
      string[] stageCaptions = stages != null ? new string[indexArray.Length] : (string[]) null;
      return this.getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos, this.currArrays.computeInfo.initInfo.timeZoneInfo, this.currArrays.udt, tabularPrmsInfoArray[fromOrdinateName.creationIndex + 1] as ValueUpdateType[], indexArray, stageCaptions, stages, tabularPrmsInfoArray[fromOrdinateName.creationIndex], fromOrdinateName.returnType, tabularPrmsInfoArray[fromAbscissName.creationIndex], fromAbscissName.returnType, fromOrdinateName.maxLineDur);
    }

    /// <summary>
    /// When aga2Obj is null, a new object from CreateAga2Obj is used for the call and disposed
    /// afterwards; a caller-supplied one is left open.
    /// </summary>
    SortedDictionary<string, object> AGInterfaces.UI.ITripsSelector.GetParams(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime timestamp, bool backColorSwitchOn, IDisposable aga2Obj)
    {
      if (aga2Obj != null)
        return this.getCurrentParams(shellProvider, timestamp, backColorSwitchOn, aga2Obj);
      using (IDisposable newAga2Obj = ((AGInterfaces.IAutoGRAPHShell)shellProvider).CreateAga2Obj(false))
        return this.getCurrentParams(shellProvider, timestamp, backColorSwitchOn, newAga2Obj);
    }

    SortedDictionary<string, object> AGInterfaces.UI.ITripsSelector.GetMultitripParams(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime timeStamp, TrackPoint[] trackPoints, bool backColorSwitchOn)
    {
      return this.getCurrentMultitripParams(timeStamp, backColorSwitchOn, trackPoints);
    }

    Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> AGInterfaces.UI.ITripsSelector.GetParams(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime startTimestamp, DateTime endTimestamp, bool backColorSwitchOn, IDisposable aga2Obj)
    {
      if (aga2Obj != null)
        return this.getCurrentParamsAndStatuses(shellProvider, startTimestamp, endTimestamp, backColorSwitchOn, aga2Obj);
      using (IDisposable newAga2Obj = ((AGInterfaces.IAutoGRAPHShell)shellProvider).CreateAga2Obj(false))
        return this.getCurrentParamsAndStatuses(shellProvider, startTimestamp, endTimestamp, backColorSwitchOn, newAga2Obj);
    }

    SortedDictionary<string, DevSwitchPrmStatusInfo> AGInterfaces.UI.ITripsSelector.GetStatuses(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime timestamp, bool backColorSwitchOn, IDisposable aga2Obj)
    {
      if (aga2Obj != null)
        return this.getCurrentStatuses(shellProvider, timestamp, backColorSwitchOn, aga2Obj);
      using (IDisposable newAga2Obj = ((AGInterfaces.IAutoGRAPHShell)shellProvider).CreateAga2Obj(false))
        return this.getCurrentStatuses(shellProvider, timestamp, backColorSwitchOn, newAga2Obj);
    }

    /// <summary>
    /// Finds the source file a timestamp belongs to using the applied file id array. The samples at
    /// the lookup index and the next one toward the timestamp must come from the same source; a
    /// timestamp between two sources gives null.
    /// </summary>
    SourceInfo AGInterfaces.UI.ITripsSelector.GetSourceInfo(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime timestamp)
    {
      if (this._currPrms.currMultiTripInfo == null || this._currPrms.currMultiTripInfo.masterOnlineInfo == null || this._currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray == null)
        return (SourceInfo) null;
      if (this.currArrays == null || this.currArrays.tabularPrmsGroupInfoArray == null)
        return (SourceInfo) null;
      DateTime[] udt = this.currArrays.udt;
      if (udt == null || udt.Length == 0)
        return (SourceInfo) null;
      int[] fileId = this.currArrays.fileID;
      if (fileId == null || fileId.Length == 0)
        return (SourceInfo) null;
      int indexByDateTime = udt.getIndexByDateTime(timestamp);
      int index = indexByDateTime;
      if (udt[index] < timestamp && index < udt.Length - 1)
        ++index;
      // The source index is the file id shifted right by 24 bits, minus one. For example, a file
      // id of 0x02000010 gives source index 1.
      int sourceIndex = (fileId[indexByDateTime] >> 24) - 1;
      int nextSourceIndex = (fileId[index] >> 24) - 1;
      if (sourceIndex != nextSourceIndex)
        return (SourceInfo) null;
      return this._currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray[sourceIndex];
    }

    Guid[] AGInterfaces.UI.ITripsSelector.GetSelectedGeoFences(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
    {
      return ((ITripsSelectorProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).TripsSelector).GetSelectedGeoFences();
    }

    /// <summary>
    /// Reads every tabular parameter at a timestamp and keys the values as name.addValueType. The
    /// lookup index and the following index are passed to getCurrentParamValue, and the two are
    /// equal at an exact match or the last sample. A group is either a single parameter or holds a
    /// parameter array. Null values are skipped, and SortedDictionary.Add throws if two parameters
    /// produce the same key.
    /// </summary>
    private SortedDictionary<string, object> getCurrentParams(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime timestamp, bool backColorSwitchOn, IDisposable aga2Obj)
    {
      if (this.currArrays == null || this.currArrays.tabularPrmsGroupInfoArray == null)
        return (SortedDictionary<string, object>) null;
      DateTime[] src = this.currArrays.udt;
      if (src == null || src.Length == 0)
        return (SortedDictionary<string, object>) null;
      Array[] tabular = this.currArrays.tabular;
      if (tabular == null || tabular.Length == 0)
        return (SortedDictionary<string, object>) null;

      AddressDisplayPriority addressDisplayPriority = AddressDisplayPriority.First;
      bool addDistanceToAddress = false;

      if (this.currArrays != null && this.currArrays.computeInfo != null)
      {
        addressDisplayPriority = this.currArrays.computeInfo.addrDisplayPriority;
        addDistanceToAddress = this.currArrays.computeInfo.addDistanceToAddress;
      }
      int indexByDateTime = src.getIndexByDateTime(timestamp);
      int index = indexByDateTime;
      // The index moves one step further only when its sample is earlier than the timestamp and
      // not the last. For example, a lookup result of 0 for samples at 10:00 and 10:01 with a
      // timestamp of 10:00:30 gives the pair 0 and 1.
      if (src[index] < timestamp && index < src.Length - 1)
        ++index;
      SortedDictionary<string, object> paramValues = new SortedDictionary<string, object>();
      DevPrmsGroupInfo[] devPrmsGroupInfoArray = this.currArrays.tabularPrmsGroupInfoArray;
      for (int groupIndex = 0; groupIndex < devPrmsGroupInfoArray.Length; ++groupIndex)
      {
        object paramValue;
        DevPrmsGroupInfo devPrmsGroupInfo = devPrmsGroupInfoArray[groupIndex];
        if (!(devPrmsGroupInfo is DevPrmInfo))
        {
          DevPrmInfo[] devPrmInfoArray = devPrmsGroupInfo.devPrmInfoArray;
          for (int prmIndex = 0; prmIndex < devPrmInfoArray.Length; ++prmIndex)
          {
            DevPrmInfo devPrmInfo = devPrmInfoArray[prmIndex];
            bool isStatus = false;
            DevSwitchPrmStatusInfo[] statusInfoArray = (DevSwitchPrmStatusInfo[]) null;
            // With backColorSwitchOn, every parameter is read as a plain value instead of by its
            // own kind.
            paramValue = this.getCurrentParamValue(shellProvider, addressDisplayPriority, addDistanceToAddress, aga2Obj, devPrmInfo, backColorSwitchOn ? DeviceParameterKind.Value : devPrmInfo.kind, tabular, this.currArrays.valArrays, this.currArrays.computeInfo.initInfo.gfArray, this.currArrays.computeInfo.initInfo.dvArray, indexByDateTime, index, src, timestamp, ref isStatus, ref statusInfoArray);
            if (paramValue != null)
              paramValues.Add($"{((DevPrmsGroupInfo) devPrmInfo).name}.{devPrmInfo.addValueType}", paramValue);
          }
        }
        else
        {
          DevPrmInfo devPrmInfo = (DevPrmInfo) devPrmsGroupInfo;
          bool isStatus = false;
          DevSwitchPrmStatusInfo[] statusInfoArray = (DevSwitchPrmStatusInfo[]) null;
          paramValue = this.getCurrentParamValue(shellProvider, addressDisplayPriority, addDistanceToAddress, aga2Obj, devPrmInfo, backColorSwitchOn ? DeviceParameterKind.Value : devPrmInfo.kind, tabular, this.currArrays.valArrays, this.currArrays.computeInfo.initInfo.gfArray, this.currArrays.computeInfo.initInfo.dvArray, indexByDateTime, index, src, timestamp, ref isStatus, ref statusInfoArray);
          if (paramValue != null)
            paramValues.Add($"{((DevPrmsGroupInfo) devPrmInfo).name}.{devPrmInfo.addValueType}", paramValue);
        }
      }
      return paramValues;
    }

    /// <summary>
    /// Works like getCurrentParams but reads from a track point array, so only the quantities
    /// getCurrentSwitchParam knows produce values and others are skipped. The result is null
    /// without an applied parameter list or without track points.
    /// </summary>
    private SortedDictionary<string, object> getCurrentMultitripParams(DateTime timestamp, bool backColorSwitchOn, TrackPoint[] trackPoints)
    {
      DevPrmsGroupInfo[] infoArray = this.currArrays?.tabularPrmsGroupInfoArray;
      if (infoArray == null || trackPoints == null || trackPoints.Count() <= 0)
        return (SortedDictionary<string, object>) null;

      int indexByDateTime = trackPoints.getIndexByDateTime(timestamp);
      int index = indexByDateTime;
      if (trackPoints[index].udt < timestamp && index < trackPoints.Length - 1)
        ++index;
      SortedDictionary<string, object> paramValues = new SortedDictionary<string, object>();

      for (int groupIndex = 0; groupIndex < infoArray.Length; ++groupIndex)
      {
        object paramValue;
        if (!(infoArray[groupIndex] is DevPrmInfo))
        {
          DevPrmInfo[] devPrmInfoArray = infoArray[groupIndex].devPrmInfoArray;
          for (int prmIndex = 0; prmIndex < devPrmInfoArray.Length; ++prmIndex)
          {
            DevPrmInfo devPrmInfo = devPrmInfoArray[prmIndex];
            paramValue = TripsSelector.getCurrentParamValue(devPrmInfo, backColorSwitchOn ? DeviceParameterKind.Value : devPrmInfo.kind, trackPoints, indexByDateTime, index, timestamp, currArrays.computeInfo.initInfo.timeZoneInfo);
            if (paramValue != null)
              paramValues.Add($"{(object) devPrmInfo.name}.{(object) devPrmInfo.addValueType}", paramValue);
          }
        }
        else
        {
          DevPrmInfo devPrmInfo = (DevPrmInfo) infoArray[groupIndex];

          paramValue = TripsSelector.getCurrentParamValue(devPrmInfo, backColorSwitchOn ? DeviceParameterKind.Value : devPrmInfo.kind, trackPoints, indexByDateTime, index, timestamp, currArrays.computeInfo.initInfo.timeZoneInfo);
          if (paramValue != null)
            paramValues.Add($"{(object) devPrmInfo.name}.{(object) devPrmInfo.addValueType}", paramValue);
        }
      }
      return paramValues;
    }

    /// <summary>
    /// Plain, value and computed kinds are interpolated between the two track points through the
    /// smoother for the parameter's return type, using a two-element array of that type and the two
    /// point times. Duration kinds take the later point and total kinds the earlier one. A missing
    /// value at either point, or any other kind, gives null.
    /// </summary>
    private static object getCurrentParamValue(DevPrmInfo devPrmInfo, DeviceParameterKind kind, TrackPoint[] trackPoints, int start, int end, DateTime timestamp, TimeZoneInfo timeZoneInfo)
    {
      switch (kind)
      {
        case DeviceParameterKind.Physical:
        case DeviceParameterKind.Value:
        case DeviceParameterKind.Computed:
          object startValue = TripsSelector.getCurrentSwitchParam(devPrmInfo, trackPoints[start], timeZoneInfo);
          if (startValue == null)
            return (object) null;
          object endValue = TripsSelector.getCurrentSwitchParam(devPrmInfo, trackPoints[end], timeZoneInfo);
          if (endValue == null)
            return (object) null;
          int returnTypeIndex = (int) devPrmInfo.returnType;
          Array instance = Array.CreateInstance(DevPrmInfo.returnTypes[returnTypeIndex], 2);
          ArrayOperations.set[returnTypeIndex](instance, startValue, 0);
          ArrayOperations.set[returnTypeIndex](instance, endValue, 1);
          return ArrayOperations.smootherInProp[returnTypeIndex](instance, 0, 1, new DateTime[2]
          {
            trackPoints[start].udt,
            trackPoints[end].udt
          }, timestamp);
        case DeviceParameterKind.StatusThresholdStageDuration:
        case DeviceParameterKind.SwitchParameterDuration:
          return TripsSelector.getCurrentSwitchParam(devPrmInfo, trackPoints[end], timeZoneInfo);
        case DeviceParameterKind.StatusThresholdStageTotal:
        case DeviceParameterKind.SwitchParameterTotal:
          return TripsSelector.getCurrentSwitchParam(devPrmInfo, trackPoints[start], timeZoneInfo);
        default:
          return (object) null;
      }
    }

    /// <summary>
    /// Only longitude, latitude, altitude, local time and speed are available from a track point.
    /// Local time is converted from the point's UTC time into the given zone, and any other name
    /// gives null.
    /// </summary>
    private static object getCurrentSwitchParam(DevPrmInfo prmInfo, TrackPoint trackPoint, TimeZoneInfo timeZoneInfo)
    {
      string name = ((DevPrmsGroupInfo) prmInfo).name;

      if (name == PropertyTable.Longtitude)
      {
        return (object) trackPoint.coordinates.longitude;
      }

      if (name == PropertyTable.Latitude)
      {
        return (object) trackPoint.coordinates.latitude;
      }

      if (name == PropertyTable.Altitude)
      {
        return (object) trackPoint.coordinates.altitude;
      }

      if (name == PropertyTable.BaseLocalTime)
      {
        return (object) TimeZoneInfo.ConvertTimeFromUtc(trackPoint.udt, timeZoneInfo);
      }

      if (name == PropertyTable.Speed)
        return (object) trackPoint.speed;

      return (object) null;
    }
    #endregion

    /// <summary>
    /// Builds lookup items for the device selector modules, ordered by ModuleInfo.Compare. A
    /// caption equal to a neighbour's, ignoring case, gets the module name appended. currIndex is
    /// set to the position of the item whose module name matches currName and is left unchanged if
    /// none matches. Modules without info are left out.
    /// </summary>
    public static LookUpEditItem[] getSelectorItems(AGInterfaces.UI.IAutoGRAPHShell shellProvider, string currName, ref int currIndex)
    {
      Guid[] selectorGuids = ((ITripsSelectorProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).TripsSelector).GetDeviceSelectorGuidArray();
      if (selectorGuids == null)
        return new LookUpEditItem[0];

      int count = selectorGuids.Length;
      ModuleInfo[] moduleInfoArray = new ModuleInfo[count];
      int moduleIndex = 0;
      foreach (Guid selectorGuid in selectorGuids)
        moduleInfoArray[moduleIndex++] = ((AGInterfaces.IAutoGRAPHShell)shellProvider).GetModuleInfo(selectorGuid);

      // Exchange sort that swaps the guid and module info arrays together so they stay aligned;
      // the guid array returned by the provider is reordered in place.
      for (int i = 0; i < count - 1; ++i)
      {
        for (int j = i + 1; j < count; ++j)
        {
          if (ModuleInfo.Compare(moduleInfoArray[i], moduleInfoArray[j]) > 0)
          {
            Guid guid = selectorGuids[i];
            selectorGuids[i] = selectorGuids[j];
            selectorGuids[j] = guid;
            ModuleInfo moduleInfo = moduleInfoArray[i];
            moduleInfoArray[i] = moduleInfoArray[j];
            moduleInfoArray[j] = moduleInfo;
          }
        }
      }

      List<LookUpEditItem> lookUpEditItemList = new List<LookUpEditItem>(count);
      bool[] duplicateCaptions = new bool[count];
      // Only neighbours are compared, so equal captions count as duplicates only when the sort
      // placed them next to each other. For example, sorted captions A, b, B mark the last two.
      for (int prev = 0, next = 1; next < count; ++prev, ++next)
      {
        string prevCaption = moduleInfoArray[prev] != null ? moduleInfoArray[prev].Caption : (string) null;
        string nextCaption = moduleInfoArray[next] != null ? moduleInfoArray[next].Caption : (string) null;
        if (string.Compare(prevCaption, nextCaption, true) == 0)
          duplicateCaptions[prev] = duplicateCaptions[next] = true;
      }

      for (int index = 0; index < count; ++index)
      {
        ModuleInfo moduleInfo = moduleInfoArray[index];
        if (moduleInfo == null)
          continue;
        string caption = moduleInfo.Caption;
        if (duplicateCaptions[index])
          caption = caption + "" + moduleInfo.Name;
        // currIndex counts only added items, so a module without info before the match lowers it
        // by one.
        if (moduleInfo.Name == currName)
          currIndex = lookUpEditItemList.Count;
        lookUpEditItemList.Add(new LookUpEditItem((object) selectorGuids[index], caption));
      }
      return lookUpEditItemList.ToArray();
    }

    /// <summary>
    /// Two arrays are equal when they are the same reference, including both null, or when their
    /// lengths and elements match. A null array and an empty array are unequal.
    /// </summary>
    private bool ArraysEqual<T>(T[] array1, T[] array2) where T : IEquatable<T>
    {
      if (array1 == array2)
        return true;
      if (array1 == null || array2 == null)
        return false;
      if (array1.Length != array2.Length)
        return false;
      for (int index = 0; index < array1.Length; ++index)
      {
        if (!array1[index].Equals(array2[index]))
          return false;
      }
      return true;
    }

    /// <summary>
    /// Like ArraysEqual, but null and empty count as equal. A null array and an empty array compare
    /// true, while a null array and a one-element array compare false.
    /// </summary>
    private bool ArraysEqualOrEmpty<T>(T[] array1, T[] array2) where T : IEquatable<T>
    {
      if (array1 == array2)
        return true;
      int length1 = array1 != null ? array1.Length : 0;
      int length2 = array2 != null ? array2.Length : 0;
      if (length1 == 0 && length2 == 0)
        return true;
      if (array1 == null || array2 == null)
        return false;
      if (length1 != length2)
        return false;
      for (int index = 0; index < length1; ++index)
      {
        if (!array1[index].Equals(array2[index]))
          return false;
      }
      return true;
    }

    /// <summary>
    /// Compares the options that define a computation's input: selector module, device, source,
    /// time span, splitter index, checked splitters, slave devices, areas and area mode. Counters,
    /// trip info and view flags are not part of the comparison.
    /// </summary>
    public bool HandlerThreadPrmsCompare(HandlerThreadPrms prms1, HandlerThreadPrms prms2)
    {
      return prms1.mainSelectorModuleGuid == prms2.mainSelectorModuleGuid && prms1.deviceGuid == prms2.deviceGuid && SourceInfo.Equals(prms1.sourceInfo, prms2.sourceInfo) && prms1.reportTimeSpan == prms2.reportTimeSpan && prms1.splittersIndex == prms2.splittersIndex && this.ArraysEqual<bool>(prms1.splitTripsArray, prms2.splitTripsArray) && this.ArraysEqualOrEmpty<Guid>(prms1.slaveGuidsArray, prms2.slaveGuidsArray) && this.ArraysEqualOrEmpty<Guid>(prms1.areaGuidsArray, prms2.areaGuidsArray) && prms1.areaMode == prms2.areaMode;
    }

    /// <summary>
    /// Callback handed to GetReportInfo in DoWork so the running computation can report the source
    /// and route lists it depends on; recreateThread reads them under the same lock.
    /// </summary>
    protected void setNeededArrays(SourceInfo[] neededSourceInfoArray, SourceInfo[] neededRouteInfoArray)
    {
      lock (this.syncRoot)
      {
        this.neededSourceInfoArray = neededSourceInfoArray;
        this.neededRouteInfoArray = neededRouteInfoArray;
      }
    }
  }
}
