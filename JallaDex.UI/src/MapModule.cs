/*
 * Acts as a shell map module: it builds the map panel and the settings panels, and turns the
 * shell's setting changes and source-change notices into the vehicles and geofences the map shows.
 * Notices reach FireChanges and InvalidSources, which call UpdateSource, UpdateCars and
 * UpdateGeoFences. These fill the cars list, the car bounds, the geofence KML file and the
 * geofence bounds through AddCarsFlat or AddCarsTree and AddGeoFenceGroup/AddGeoFence, then hand
 * them to the panel. The mode fields that steer those passes are set by callbacks wired into the
 * panel when it is created. ApplyMapLists loads or reuses local map files; on the first
 * application it also validates map URLs and starts a background map-archive download. Every panel
 * call goes through GetMapControl, so most requests do nothing or return a default when the shell
 * holds no panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using JallaDex;
using JallaDex.UI;
using JallaDex.UI.Classes;
using InternetMaps;
using KML;

internal partial class MapModule : MapsViewer, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.IViewer, IBarItems, ISignalModuleMap
{
  /// <summary>
  /// Two internet map service entries, each with a caption and icon. They are given to each new map
  /// panel and to the routing-keys settings panel. On the first ApplyMapLists they are passed to
  /// ReadFromFile with a file in the user data folder, then to UpdateCore.
  /// </summary>
  [Translatable]
  public InternetServiceMapParam[] arrayInternetServiceMap = new InternetServiceMapParam[2]
  {
    new InternetServiceMapParam(InternetServiceMapType.Google, ResourceStringTable.GetString(24183), (Image) new Bitmap((Image) JallaDex.UI.Properties.Resources.BitmapIcon27)),
    new InternetServiceMapParam(InternetServiceMapType.GoogleMeteo, ResourceStringTable.GetString(24188), (Image) new Bitmap((Image) JallaDex.UI.Properties.Resources.BitmapIcon55))
  };
  /// <summary>
  /// Six caption/index pairs whose index equals their array position (0 to 5). They go to the map
  /// panel through SetIndexNames and to the vector-maps common settings panel as mapTypes.
  /// </summary>
  [Translatable]
  public classIndexName[] arrayTypeLevel = new classIndexName[6]
  {
    new classIndexName()
    {
      name = ResourceStringTable.GetString(24453),
      index = 0
    },
    new classIndexName()
    {
      name = ResourceStringTable.GetString(24451),
      index = 1
    },
    new classIndexName()
    {
      name = ResourceStringTable.GetString(24459),
      index = 2
    },
    new classIndexName()
    {
      name = ResourceStringTable.GetString(24464),
      index = 3
    },
    new classIndexName()
    {
      name = ResourceStringTable.GetString(24487),
      index = 4
    },
    new classIndexName()
    {
      name = ResourceStringTable.GetString(24482),
      index = 5
    }
  };
  /// <summary>
  /// Three caption/index pairs with indices 0 to 2. They become the map panel's indexNames and the
  /// vector-maps panel's borderTypes.
  /// </summary>
  [Translatable]
  public classIndexName[] arrayTypeProjectionVectorMap = new classIndexName[3]
  {
    new classIndexName()
    {
      name = ResourceStringTable.GetString(24491),
      index = 0
    },
    new classIndexName()
    {
      name = ResourceStringTable.GetString(24516),
      index = 1
    },
    new classIndexName()
    {
      name = ResourceStringTable.GetString(24529),
      index = 2
    }
  };
  /// <summary>
  /// Captions for the first of the three device hint panels built in GetModuleControls; the next
  /// two fields caption the Track and Stages hints.
  /// </summary>
  [Translatable]
  public string captionHintCar = ResourceStringTable.GetString(24557);
  [Translatable]
  public string captionHintTrack = ResourceStringTable.GetString(24572);
  [Translatable]
  public string captionHintStages = ResourceStringTable.GetString(24333);
  /// <summary>
  /// Rows built by UpdateVisibilityInfos from the shown vehicle's parameters that have statuses.
  /// The same list instance is passed to the panel on every UpdateCars that reaches the panel.
  /// </summary>
  private List<VisibilityInfo> visibilityInfos = new List<VisibilityInfo>();
  /// <summary>
  /// Vehicles currently on the map. A forced UpdateCars clears and refills it through the Add
  /// methods, and UpdateOnlineCars updates the entries in place. The first entry's SessionId serves
  /// as the previous group id when detecting a group change.
  /// </summary>
  private List<CarInfoForMap> cars = new List<CarInfoForMap>();
  /// <summary>
  /// Vehicle id that visibilityInfos was last built for; Guid.Empty means the list is empty and
  /// belongs to no vehicle.
  /// </summary>
  private Guid prmFilterId = Guid.Empty;
  /// <summary>
  /// Extent of vehicles with real coordinates. IsValid true means reset with nothing stored; false
  /// means it holds extents. The Add methods store the northernmost latitude in MinLatitude, the
  /// southernmost in MaxLatitude, the easternmost longitude in MinLongitude and the westernmost in
  /// MaxLongitude.
  /// </summary>
  private BoundingBox carBounds = new BoundingBox();
  /// <summary>
  /// Extent of the listed geofences, with the same IsValid convention as carBounds. AddGeoFence
  /// fills it from each geofence's corner points.
  /// </summary>
  private BoundingBox geoFenceBounds = new BoundingBox();
  /// <summary>
  /// KML container rebuilt by UpdateGeoFences. Outside Stages mode its ID is set to the group whose
  /// geofences it holds, and UpdateGeoFenceSelection compares that ID with the newly selected
  /// group.
  /// </summary>
  private KMLFile geoFenceFile = new KMLFile(ResourceStringTable.GetString(24349), new KMLBaseObject[0]);
  /// <summary>
  /// trackMode from the previous UpdateCars. In Stages geofence mode, a change of this value forces
  /// the geofences to be recomputed.
  /// </summary>
  private bool lastHaveSelection = true;
  /// <summary>
  /// StartUpdateWorker returns without starting anything while this is false.
  /// </summary>
  private bool checkMapUpdates = true;
  /// <summary>
  /// Style used for geofences that have no style from the shell. It uses the same half-transparent
  /// red fill and green 1.0-wide line that AddGeoFence adds to incomplete shell styles.
  /// </summary>
  private KMLStyle defaultGeoFenceStyle = new KMLStyle(Color.FromArgb(128, (int) byte.MaxValue, 0, 0), Color.Green, 1.0);
  /// <summary>
  /// Car whose id matches the current device selection; it is the car shown when not in track mode.
  /// A forced UpdateCars clears it first.
  /// </summary>
  private CarInfoForMap selectedCar;
  /// <summary>
  /// True when any listed car blinks. It is recomputed by every Add pass and by UpdateOnlineCars,
  /// then passed to the panel.
  /// </summary>
  private bool anyBlinking;
  /// <summary>
  /// Holds true when the previous UpdateCars found a single device (not a group) selected.
  /// UpdateCars reports a change when that switches to a group or to no selection.
  /// </summary>
  private bool wasGroupSelected;
  /// <summary>
  /// Filled as an out value by GetCurrentDSGroupOrDevice. ResetSourceIfNoTrack clears it when no
  /// track selection exists. Non-null puts UpdateCars into track mode.
  /// </summary>
  private SourceInfo sourceInfo;
  /// <summary>
  /// Item of geoFenceFile matching the selected geofence. GetCurrentGroupOrGeoFence returns its ID.
  /// </summary>
  private KMLBaseObject currentGeoFence;
  /// <summary>
  /// Set by the panel's VehicleSelected callback. It picks which devices UpdateCars lists and which
  /// notices InvalidSources ignores.
  /// </summary>
  private ModeViewVehicle vehicleMode;
  /// <summary>
  /// Set by the panel's OnLabelToggle callback. True makes UpdateCars use AddCarsTree instead of
  /// AddCarsFlat, and makes device individual-setting changes reload in FireChanges.
  /// </summary>
  private bool vehicleGrouping;
  /// <summary>
  /// Set by the panel's GeoFenceModeSelected callback. It picks where UpdateGeoFences takes its
  /// geofences from.
  /// </summary>
  private ModeViewGeoFence geoFenceMode;
  /// <summary>
  /// Groups from the track selection, or adopted from pendingGroups outside track mode. In Stages
  /// mode they are the source of the geofence list.
  /// </summary>
  private Dictionary<GroupOrElementInfo, bool> trackGroups;
  /// <summary>
  /// Groups collected by the Add methods during a forced rebuild, merged through MergeGroups. A
  /// forced UpdateCars resets them to null before collecting.
  /// </summary>
  private Dictionary<GroupOrElementInfo, bool> pendingGroups;
  /// <summary>
  /// Property tables paired with trackGroups. They are passed to ShowKmlObject only in Stages
  /// geofence mode.
  /// </summary>
  private Dictionary<PropertyTable, bool> trackPropertyTables;
  /// <summary>
  /// Property tables collected during a rebuild, alongside pendingGroups.
  /// </summary>
  private Dictionary<PropertyTable, bool> pendingPropertyTables;
  /// <summary>
  /// Bar check made by GetModuleBarItems and handed to each new map panel; Close clears it.
  /// </summary>
  private AGBarCheck showMapCheck;
  /// <summary>
  /// Running map-archive download. Non-null blocks a second start, and both completion and
  /// StopUpdateWorker clear it.
  /// </summary>
  private ProgressWorker updateWorker;

  public event EventHandler BarItemsChanged;

  /// <summary>
  /// Four independent checks run in turn after the base handler, so one call can trigger several of
  /// them. Commands/Filter changes and device individual changes under grouping reload cars and
  /// geofences. Options individual changes are reapplied to the panel. Options common changes
  /// rebuild the map lists and pass on whether the palette changed.
  /// </summary>
  public override void FireChanges(
    AGInterfaces.IAutoGRAPHShell e,
    SettingsType elementsSetting,
    ElementType elementType,
    PrevSettingsDelegates prevDelegates,
    Guid id)
  {
    base.FireChanges(e, elementsSetting, elementType, prevDelegates, id);
    // A Commands change reloads everything: the source, cars, geofences and the overlay; so does the shell's activation
    // fire (Filter) once the panel is made as the scheme opens.
    if (elementsSetting.HasFlag((Enum) SettingsType.Commands) || elementsSetting == SettingsType.Filter)
    {
      // The result is true only when there is neither source info nor a selected id. UpdateCars
      // receives it as individualIsSel, so with nothing selected it still takes its track branch
      // and reads trip data.
      bool nothingSelected = this.UpdateSource(e);
      this.UpdateCars(e, true, true, true, nothingSelected);
      // Zoom-out is forced only when the shell has no device selector; first argument true
      // rebuilds the geofence list.
      this.UpdateGeoFences(e, true, false, !(e.Viewer as IViewerProvider).IsDSPresent());
      ucModulMap ucModulMap = this.GetMapControl(e);
      ucModulMap?.RedrawMapOverlay();
    }
    // Per-group individual settings matter here only with grouping on, because AddCarsTree reads
    // them (IsTaskGroup) to decide where cars are collected.
    if (elementType == ElementType.Device && elementsSetting.HasFlag((Enum) SettingsType.Individual) && this.vehicleGrouping)
    {
      bool nothingSelected = this.UpdateSource(e);
      this.UpdateCars(e, true, true, true, nothingSelected);
      this.UpdateGeoFences(e, true, false, !(e.Viewer as IViewerProvider).IsDSPresent());
      ucModulMap ucModulMap = this.GetMapControl(e);
      ucModulMap?.RedrawMapOverlay();
    }
    if (elementType == ElementType.Options && elementsSetting.HasFlag((Enum) SettingsType.Individual))
    {
      // Only the first individual settings object is used; a null or empty result passes null to
      // the panel.
      IAutoGRAPHSettings[] mySettings = e.GetMySettings(SettingsType.Individual, ElementType.Options, Guid.Empty, InheritType.DelegaterAndOwn);
      setModuleIndividual moduleIndividual = mySettings == null || mySettings.Length == 0 ? (setModuleIndividual) null : mySettings[0] as setModuleIndividual;
      ucModulMap individualMapControl = this.GetMapControl(e);
      individualMapControl?.ApplyModuleIndividual(moduleIndividual);
    }
    // Everything below handles Options common settings only.
    if (elementType != ElementType.Options || !elementsSetting.HasFlag((Enum) SettingsType.Common))
      return;
    // The previous settings come from prevDelegates and the new ones from the shell, so map files
    // that were already loaded can be reused. Either may be null: ApplyMapLists ignores a null
    // current object, and PaletteChanged reports false when either is null.
    IAutoGRAPHSettings[] infoArray = prevDelegates.getMyPrevSettings(SettingsType.Common, ElementType.Options, Guid.Empty, InheritType.DelegaterAndOwn);
    setModuleCommon previousCommon = infoArray == null || infoArray.Length == 0 ? (setModuleCommon) null : infoArray[0] as setModuleCommon;
    infoArray = e.GetMySettings(SettingsType.Common, ElementType.Options, Guid.Empty, InheritType.DelegaterAndOwn);
    setModuleCommon moduleCommon = infoArray == null || infoArray.Length == 0 ? (setModuleCommon) null : infoArray[0] as setModuleCommon;
    // Map lists are resolved first, so the common settings the panel receives already carry loaded
    // map objects and their handles.
    this.ApplyMapLists(moduleCommon, previousCommon, e);
    ucModulMap commonMapControl = this.GetMapControl(e);
    if (commonMapControl != null)
      commonMapControl.ApplyModuleCommon(moduleCommon, this.PaletteChanged(moduleCommon, previousCommon));
  }

  public AGBarItem[] GetModuleBarItems(
    AGInterfaces.UI.IAutoGRAPHShell e,
    ModuleControlsFlags controlsFlags,
    int typeLocation)
  {
    // A new check is made on each call and replaces the stored one. Panels created later receive
    // this instance through SetBarCheck.
    this.showMapCheck = new AGBarCheck(ResourceStringTable.GetString(24113), JallaDex.UI.Properties.Resources.SvgIcon25, new Size(32, 32), false, 0, true, true, false);
    return new AGBarCheck[1]
    {
      this.showMapCheck
    };
  }

  public virtual void ServerLog(
    AGInterfaces.UI.IAutoGRAPHShell e,
    AGInterfaces.UI.ServerLog serverLog,
    HostSetting hostSetting,
    Guid guid)
  {
  }

  /// <summary>
  /// Returns the panels for a settings page. Maps builds the map panel and wires its callbacks.
  /// Device common and individual pages get hint panels or a device panel, Options common and
  /// individual pages get six panels each, and any other combination gets null.
  /// </summary>
  public ModuleControl[] GetModuleControls(
    AGInterfaces.UI.IAutoGRAPHShell e,
    SettingsType elementsSetting,
    ElementType elementType,
    ModuleControlsFlags mcFlags,
    object obj0,
    object obj1,
    object obj2,
    object obj3)
  {
    switch (elementsSetting)
    {
      case SettingsType.Maps:
        // The lookup tables are handed to the panel before InitializeShell and SetBarCheck; the
        // bar check is the one made by the last GetModuleBarItems call and may be null if that
        // never ran.
        ucModulMap mapControl = new ucModulMap();
        mapControl.indexNames = this.arrayTypeProjectionVectorMap;
        mapControl.SetIndexNames(this.arrayTypeLevel);
        mapControl.SetInternetServiceParams(this.arrayInternetServiceMap);
        mapControl.InitializeShell(e);
        mapControl.SetBarCheck(this.showMapCheck);
        // obj1 carries individual settings and obj0 common settings, each as an IAutoGRAPHSettings
        // array whose first element is used.
        IAutoGRAPHSettings[] hostSettingsArray = obj1 as IAutoGRAPHSettings[];
        mapControl.ApplyModuleIndividual(hostSettingsArray == null || hostSettingsArray.Length == 0 ? (setModuleIndividual) null : hostSettingsArray[0] as setModuleIndividual);
        hostSettingsArray = obj0 as IAutoGRAPHSettings[];
        setModuleCommon moduleCommon = hostSettingsArray == null || hostSettingsArray.Length == 0 ? (setModuleCommon) null : hostSettingsArray[0] as setModuleCommon;
        if (moduleCommon != null)
        {
          // Each local map gets its vector flag from its lower-cased file extension and its
          // absolute path from the configured base folder.
          if (moduleCommon.LocalListMaps != null)
          {
            for (int index = 0; index < moduleCommon.LocalListMaps.Count; ++index)
            {
              ClassWithGeneralInformationMap localMap = moduleCommon.LocalListMaps[index];
              string mapFileName = localMap.FileName;
              localMap.IsVectorMap = VectorMapControl.IsMapFileExtension(Path.GetExtension(mapFileName).ToLower());
              localMap.AbsFileName = MapViewport.ResolveMapFolder(e, mapFileName, localMap.baseFolderLocalMap);
            }
          }
          // Online maps use their FileName directly as AbsFileName.
          if (moduleCommon.OnLineListMap != null)
          {
            for (int index = 0; index < moduleCommon.OnLineListMap.Count; ++index)
            {
              ClassWithGeneralInformationMap onLineMap = moduleCommon.OnLineListMap[index];
              onLineMap.AbsFileName = onLineMap.FileName;
            }
          }
        }
        // the panel's maps are built from the class's map list as it starts (the first application: no previous settings)
        this.ApplyMapLists(moduleCommon, null, e);
        // The palette-changed flag is false because there is no previous palette to compare
        // against.
        mapControl.ApplyModuleCommon(moduleCommon, false);
        // Mode callbacks only store the new mode. Nothing reloads until a later notice, a
        // RefreshCarsRequested call or a MapClosed call.
        mapControl.VehicleSelected = new ucModulMap.MapTypeSelector(mode => this.vehicleMode = mode);
        mapControl.OnLabelToggle = new ucModulMap.CheckChangedHandler(grouping => this.vehicleGrouping = grouping);
        // Same reload as in FireChanges: source first, then a full forced car rebuild with the
        // nothing-selected result as individualIsSel.
        mapControl.RefreshCarsRequested = new ucModulMap.MapDisplayOption(() =>
        {
          bool someIndividual = this.UpdateSource(e);
          this.UpdateCars(e, true, true, true, someIndividual);
        });
        mapControl.GeoFenceModeSelected = new ucModulMap.GeoFenceCallback(mode => this.geoFenceMode = mode);
        // Closing a map recomputes geofences, forcing zoom-out only when no device selector
        // exists.
        mapControl.MapClosed = new ucModulMap.MapDisplayOption(() => this.UpdateGeoFences(e, true, false, !(((AGInterfaces.IAutoGRAPHShell) e).Viewer as IViewerProvider).IsDSPresent()));
        return new ModuleControl[1]
        {
          (ModuleControl) mapControl
        };
      case SettingsType.Common when elementType == ElementType.Device: // the device's common map settings (setModuleMapsCommonDevice)
        return new ModuleControl[3]
        {
          (ModuleControl) new ucDeviceCommonSettingsHint()
          {
            hintMode = LevelValue.Car,
            Text = this.captionHintCar
          },
          (ModuleControl) new ucDeviceCommonSettingsHint()
          {
            hintMode = LevelValue.Track,
            Text = this.captionHintTrack
          },
          (ModuleControl) new ucDeviceCommonSettingsHint()
          {
            hintMode = LevelValue.Stages,
            Text = this.captionHintStages
          }
        };
      case SettingsType.Individual when elementType == ElementType.Device: // the module's own for a device group (setModuleMapsDevice)
        return new ModuleControl[1]
        {
          (ModuleControl) new ucDeviceSettings()
        };
      // The Device-guarded case above catches Device first, so this case sees every other element
      // type and answers only for Options.
      case SettingsType.Common:
        if (elementType != ElementType.Options)
          return (ModuleControl[]) null;
        // The vector-maps panel gets both index tables; the routing-keys panel gets the internet
        // service list.
        return new ModuleControl[6]
        {
          (ModuleControl) new ucModuleCommonVecMaps()
          {
            mapTypes = this.arrayTypeLevel,
            borderTypes = this.arrayTypeProjectionVectorMap
          },
          (ModuleControl) new ucModuleCommonInternetMaps(),
          (ModuleControl) new ucModuleCommonInternetMapsCache(),
          (ModuleControl) new ucModuleCommonPaletteVecMaps(),
          (ModuleControl) new ucModuleCommonPrm(),
          (ModuleControl) new ucModuleCommonRoutingKeys()
          {
            RoutingMaps = this.arrayInternetServiceMap
          }
        };
      // Individual pages other than Device reach this case and return panels only for Options.
      case SettingsType.Individual:
        if (elementType == ElementType.Options)
          return new ModuleControl[6]
          {
            (ModuleControl) new ucModuleIndividualVehicle(),
            (ModuleControl) new ucModuleIndividualTrack(),
            (ModuleControl) new ucModuleIndividualImageCursor(),
            (ModuleControl) new ucModuleIndividualSegments(),
            (ModuleControl) new ucModuleIndividualGeoFence(),
            (ModuleControl) new ucModuleIndividualPrm()
          };
        return (ModuleControl[]) null;
      default:
        return (ModuleControl[]) null;
    }
  }

  /// <summary>
  /// The base close runs first, then the panel is reset and the download worker stopped. The bar
  /// check is dropped so the next GetModuleBarItems makes a fresh one.
  /// </summary>
  public override void Close(AGInterfaces.IAutoGRAPHShell e)
  {
    base.Close(e);
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.ResetMapState();
    // Detaches the completion handler before cancelling, so a late completion does not touch this
    // module.
    this.StopUpdateWorker();
    this.showMapCheck = (AGBarCheck) null;
  }

  /// <summary>
  /// Routes each source-change kind to the narrowest refresh. Position ticks update cars in place,
  /// selection changes rebuild cars or geofences, and mode fields decide whether check changes and
  /// live data matter at all.
  /// </summary>
  public override void InvalidSources(
    AGInterfaces.IAutoGRAPHShell e,
    SourceChangeType sourceChangeType,
    Guid discreteID)
  {
    base.InvalidSources(e, sourceChangeType, discreteID);
    bool someIndividual;
    switch (sourceChangeType)
    {
      // UpdateOnlineCars refreshes positions without rebuilding the list and returns false, so
      // UpdateCars runs without a forced search. allItems is true only when no source info is
      // held, so outside track mode the panel is redrawn.
      case SourceChangeType.SourceCourse:
        someIndividual = this.UpdateOnlineCars(e);
        this.UpdateCars(e, someIndividual, this.sourceInfo == null, false, false);
        break;
      // Forced rebuild with outerTrack false, so no zoom-to-cars bounds are handed to the panel.
      case SourceChangeType.SourceAll:
        this.UpdateCars(e, true, true, false, false);
        break;
      case SourceChangeType.SourceCurrent:
      case SourceChangeType.LoadedGeofences: // the linked geofence selector's tree was (re)loaded
        // A notice raised by another module rebuilds the whole geofence list; this module's own
        // notice only re-resolves the current geofence.
        bool fromOtherModule = discreteID != e.Guid;
        if (fromOtherModule)
        {
          this.UpdateGeoFences(e, true, false, !(e.Viewer as IViewerProvider).IsDSPresent());
          break;
        }
        this.UpdateGeoFenceSelection(e);
        break;
      case SourceChangeType.SourceLast:
      case SourceChangeType.LoadedDevices: // the linked device selector's current device or group
      case SourceChangeType.CheckedDevice:
        // previousSource is read before IsSourceChanged. Its result decides whether the car list
        // is rebuilt, and allItems is true when either reading of sourceInfo is null.
        SourceInfo previousSource = this.sourceInfo;
        someIndividual = this.IsSourceChanged(e);
        this.UpdateCars(e, someIndividual, this.sourceInfo == null || previousSource == null, true, false);
        break;
      // The geofence list is rebuilt only when UpdateGeoFenceSelection says the selection is
      // outside the listed geofences; zoom-out is forced.
      case SourceChangeType.SourceInterval:
      case SourceChangeType.CheckedGeofence: // the geofence selector's current geofence or group moved
        someIndividual = this.UpdateGeoFenceSelection(e);
        this.UpdateGeoFences(e, someIndividual, false, true);
        break;
      case SourceChangeType.Sort:
      case SourceChangeType.PrmChanged:
        // UpdateSource runs only when no source info is held, because && short-circuits. The
        // following call then reads sourceInfo as updated and redraws without a forced search.
        someIndividual = this.sourceInfo == null && this.UpdateSource(e);
        this.UpdateCars(e, false, this.sourceInfo != null | someIndividual, false, someIndividual);
        break;
      // Device check changes matter only in Selected mode, where the listed cars are exactly the
      // checked devices.
      case SourceChangeType.Selection:
      case SourceChangeType.CheckedGroup: // the device selector's checks changed
        if (this.vehicleMode != ModeViewVehicle.Selected)
          break;
        someIndividual = this.UpdateSource(e);
        this.UpdateCars(e, true, true, true, someIndividual);
        break;
      // Geofence check changes matter only in Discreet mode, where the listed geofences are
      // exactly the checked ones.
      case SourceChangeType.GeoFence:
      case SourceChangeType.CheckedGeofenceGroup: // the geofence selector's checks changed
        if (this.geoFenceMode == ModeViewGeoFence.Discreet)
          this.UpdateGeoFences(e, true, false, true);
        break;
      // Live data is ignored in Selected and Stages modes; in every other mode it triggers a full
      // rebuild.
      case SourceChangeType.LiveData:
        if (this.vehicleMode == ModeViewVehicle.Selected || this.vehicleMode == ModeViewVehicle.Stages)
          break;
        someIndividual = this.UpdateSource(e);
        this.UpdateCars(e, true, true, true, someIndividual);
        break;
    }
  }

  /// <summary>
  /// Moves the panel's vehicles to the given time; nothing happens without a panel.
  /// </summary>
  void AGInterfaces.UI.IViewer.SetZeroEntry(
    AGInterfaces.UI.IAutoGRAPHShell e,
    int splitSecond_Lost1,
    DateTime current,
    PositionType positionType,
    bool de_sync,
    bool virginAll,
    ReportTimeSpanAndType reportTimeSpanAndType)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.RefreshCarPosition(current);
  }

  /// <summary>
  /// Forwards the current time and report settings to the panel's car report.
  /// </summary>
  void AGInterfaces.UI.IViewer.SetCurrentEntry(
    AGInterfaces.UI.IAutoGRAPHShell e,
    int splitSecond_Lost1,
    DateTime cur,
    PositionType positionType,
    bool syncTime,
    bool selectCar,
    ReportTimeSpanAndType reportTimeSpanAndType)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.ShowCarReport(cur, syncTime, selectCar, reportTimeSpanAndType);
  }

  /// <summary>
  /// The panel decides the current group or device; Guid.Empty when no panel exists.
  /// </summary>
  Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell e)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.GetMapGuid();
    return Guid.Empty;
  }

  /// <summary>
  /// Answers from the geofence last resolved by UpdateGeoFences or UpdateGeoFenceSelection, not
  /// from the selector.
  /// </summary>
  Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell e)
  {
    if (this.currentGeoFence != null)
      return this.currentGeoFence.ID;
    return Guid.Empty;
  }

  /// <summary>
  /// Signal handlers below forward to the panel and do nothing without one.
  /// </summary>
  void ISignalModuleMap.SignalReloadMap(AGInterfaces.UI.IAutoGRAPHShell e, object o)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.OnClassGeneralInfoChanged(o);
  }

  void ISignalModuleMap.SignalEndLoadMap(AGInterfaces.UI.IAutoGRAPHShell e, object o)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.OnClassGeneralInfoUpdated(o);
  }

  void ISignalModuleMap.ShowAllGeoFence(AGInterfaces.UI.IAutoGRAPHShell e)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.ToggleShowAll();
  }

  void ISignalModuleMap.AddLocalMap(AGInterfaces.UI.IAutoGRAPHShell e, string ss)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.AddLocalMap(ss);
  }

  /// <summary>
  /// The map name string is forwarded to the panel's status text.
  /// </summary>
  void ISignalModuleMap.DeleteLocalMap(AGInterfaces.UI.IAutoGRAPHShell e, string ss)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.SetStatusText(ss);
  }

  /// <summary>
  /// The map name string is forwarded to the panel's warning text.
  /// </summary>
  void ISignalModuleMap.ShowLocalMap(AGInterfaces.UI.IAutoGRAPHShell e, string ss)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.SetWarningText(ss);
  }

  /// <summary>
  /// Adds the map first, then shows the same string as a warning.
  /// </summary>
  void ISignalModuleMap.AddAndShowLocalMap(AGInterfaces.UI.IAutoGRAPHShell e, string ss)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap == null)
      return;
    ucModulMap.AddLocalMap(ss);
    ucModulMap.SetWarningText(ss);
  }

  void ISignalModuleMap.RefreshCurrentMap(AGInterfaces.UI.IAutoGRAPHShell e)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.RefreshView();
  }

  /// <summary>
  /// False when no panel exists; otherwise the panel's answer for the activate flag.
  /// </summary>
  bool ISignalModuleMap.SetVehicleToCenterScreen(AGInterfaces.UI.IAutoGRAPHShell e, bool activate)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    return ucModulMap != null && ucModulMap.IsMapReportEnabled(activate);
  }

  /// <summary>
  /// Calls below that return values return null or a fixed default when there is no panel.
  /// </summary>
  int[] ISignalModuleMap.GetArraySpeedLimit(
    AGInterfaces.UI.IAutoGRAPHShell e,
    ExternalMapOptions options,
    Coordinates[] arrayGeoLocation,
    double wayLen)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.GetSpeedLimits(options, arrayGeoLocation, wayLen);
    return (int[]) null;
  }

  void ISignalModuleMap.MapMatching(
    AGInterfaces.UI.IAutoGRAPHShell e,
    ExternalMapOptions options,
    Coordinates[] arrayGeoLocation,
    double wayLen)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    ucModulMap?.FillCoordinates(options, arrayGeoLocation, wayLen);
  }

  VectorMapStreets ISignalModuleMap.GetVectorMapStreetsPlaton(
    AGInterfaces.UI.IAutoGRAPHShell e,
    CancellationToken token)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.GetVectorMapStreetsPlaton(token);
    return (VectorMapStreets) null;
  }

  VectorMapStreets ISignalModuleMap.GetVectorMapStreets(
    AGInterfaces.UI.IAutoGRAPHShell e,
    string fileName,
    CancellationToken token)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.GetVectorMapStreets(fileName, token);
    return (VectorMapStreets) null;
  }

  VectorMapStreets[] ISignalModuleMap.GetVectorMapsStreets(
    AGInterfaces.UI.IAutoGRAPHShell e,
    CancellationToken token)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.GetVectorMapsStreets(token);
    return (VectorMapStreets[]) null;
  }

  ExternalMapOptions[] ISignalModuleMap.GetArrayExternalMapOptions(AGInterfaces.UI.IAutoGRAPHShell e)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.GetArrayExternalMapOptions();
    return (ExternalMapOptions[]) null;
  }

  /// <summary>
  /// Renders an off-screen bitmap of the requested size through the panel, with -1 and the flags
  /// passed as fixed arguments.
  /// </summary>
  Bitmap ISignalModuleMap.GetFrameMap(
    AGInterfaces.UI.IAutoGRAPHShell e,
    ExternalMapOptions options,
    int width,
    int height,
    SettingsFrameMap sfm)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.CreateMapBitmap(options, width, height, -1, sfm, false, true, false, false, true);
    return (Bitmap) null;
  }

  bool ISignalModuleMap.IsReportPlaton(AGInterfaces.UI.IAutoGRAPHShell e)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    return ucModulMap != null && ucModulMap.IsFindMapEnabled();
  }

  /// <summary>
  /// The fixed coordinate triple is what callers receive when no panel exists.
  /// </summary>
  Coordinates ISignalModuleMap.GetGeoLocationCenterScreen(AGInterfaces.UI.IAutoGRAPHShell e)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.GetUnsetCoordinates();
    return new Coordinates(-777.0, -777.0, -777.0);
  }

  Coordinates ISignalModuleMap.GetGeoLocationFromAddress(AGInterfaces.UI.IAutoGRAPHShell e, string address)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.GetGeoLocationFromAddress(address);
    return new Coordinates(-777.0, -777.0, -777.0);
  }

  /// <summary>
  /// A default-constructed options object stands in when no panel exists.
  /// </summary>
  ReportPlatonOptions ISignalModuleMap.GetReportPlatonOptions(AGInterfaces.UI.IAutoGRAPHShell e)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.GetReportPlatonOptions();
    return new ReportPlatonOptions();
  }

  ReportStreetsMap[] ISignalModuleMap.ReportPlaton(
    AGInterfaces.UI.IAutoGRAPHShell e,
    ReportPlatonOptions repPlOpions,
    Coordinates[] polyPoints,
    double wayLen,
    CancellationPending canceling)
  {
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      return ucModulMap.GetReportStreetsMaps(repPlOpions, polyPoints, wayLen, canceling);
    return (ReportStreetsMap[]) null;
  }

  /// <summary>
  /// Starts at most one map-archive download; the job carries the user data folder and the shell so
  /// the completion handler can log and revalidate.
  /// </summary>
  private void StartUpdateWorker(string folderUser, AGInterfaces.IAutoGRAPHShell e)
  {
    // A running worker or a false checkMapUpdates makes this a no-op.
    if (this.updateWorker != null || !this.checkMapUpdates)
      return;
    this.updateWorker = new ProgressWorker();
    this.updateWorker.WorkerSupportsCancellation = true;
    this.updateWorker.DoWork += new DoWorkEventHandler(this.OnUpdateDoWork);
    this.updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnUpdateCompleted);
    this.updateWorker.StartWork((object) new MapExportJob(folderUser, (AGInterfaces.UI.IAutoGRAPHShell) e), 0);
  }

  /// <summary>
  /// Clears the worker field first, so a later start is possible whatever happens next. An IsOpen
  /// job after the download logs its Status and stops; otherwise the archive is extracted and, on
  /// success, the map URL files in both folders are validated again.
  /// </summary>
  private void OnUpdateCompleted(object sender, RunWorkerCompletedEventArgs e)
  {
    this.updateWorker = (ProgressWorker) null;
    MapExportJob exportJob = e.Result as MapExportJob;
    if (exportJob == null)
      return;
    if (exportJob.IsOpen)
    {
      exportJob.Shell.Logger.LogError(exportJob.Status);
      return;
    }
    if (MapTileLoader.ExtractArchive(exportJob))
    {
      AGInterfaces.IAutoGRAPHShell shell = exportJob.Shell;
      MapTileLoader.ValidateFileServerMapsUrls(shell.UserDataFolder, shell);
      MapTileLoader.ValidateMapsUrls(shell.ShellFolder, shell);
      return;
    }
    // Extraction can also set IsOpen, in which case its Status is logged.
    if (exportJob.IsOpen)
      exportJob.Shell.Logger.LogError(exportJob.Status);
  }

  /// <summary>
  /// Runs as the worker's DoWork handler. It downloads only when the argument is a MapExportJob and
  /// always returns that argument, possibly null, as the Result.
  /// </summary>
  private void OnUpdateDoWork(object sender, DoWorkEventArgs e)
  {
    MapExportJob job = e.Argument as MapExportJob;
    if (job != null)
      MapTileLoader.DownloadMapArchive(job, sender as ProgressWorker);
    e.Result = (object) job;
  }

  /// <summary>
  /// Nothing happens when no worker runs. The field is cleared at once, so a new worker may start
  /// while the cancelled one is still ending.
  /// </summary>
  private void StopUpdateWorker()
  {
    if (this.updateWorker == null)
      return;
    this.updateWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.OnUpdateCompleted);
    this.updateWorker.RequestCancel();
    this.updateWorker = (ProgressWorker) null;
  }

  /// <summary>
  /// Takes the first of this module's panels from the shell. The result is null when the shell
  /// returns no array or the first panel is not a ucModulMap.
  /// </summary>
  private ucModulMap GetMapControl(AGInterfaces.IAutoGRAPHShell e)
  {
    ModuleControl[] moduleControlArray = ((AGInterfaces.UI.IAutoGRAPHShell) e).GetMyPanels();
    if (moduleControlArray != null)
      return moduleControlArray[0] as ucModulMap;
    return (ucModulMap) null;
  }

  /// <summary>
  /// Reads the current device-selector choice into sourceInfo, then drops it when no track
  /// selection exists. Returns true only when both the source info and the selected id are empty.
  /// </summary>
  private bool UpdateSource(AGInterfaces.IAutoGRAPHShell e)
  {
    Guid currentId = (e.Viewer as IViewerProvider).GetCurrentDSGroupOrDevice(out this.sourceInfo);
    this.ResetSourceIfNoTrack(e);
    return this.sourceInfo == null && currentId == Guid.Empty;
  }

  /// <summary>
  /// True when the deserialized palettes differ in the polygon, polyline or pointer arrays, by
  /// length or by any element's Equals. Example: polygons [A, B] against [A, C] return true at
  /// index 1 without looking at polylines.
  /// </summary>
  private bool PaletteChanged(setModuleCommon e, setModuleCommon t)
  {
    // Without both settings objects nothing can be compared, so no palette change is reported.
    if (e == null || t == null)
      return false;
    AllPaletteVectorMaps currentPalettes = AllPaletteVectorMaps.DeserializeObject(e.paletteVectorMaps);
    AllPaletteVectorMaps previousPalettes = AllPaletteVectorMaps.DeserializeObject(t.paletteVectorMaps);
    classPaletteVectorMaps[] paletteVmpolygone1 = currentPalettes.paletteVMPolygone;
    classPaletteVectorMaps[] paletteVmpolygone2 = previousPalettes.paletteVMPolygone;
    if (paletteVmpolygone1.Length != paletteVmpolygone2.Length)
      return true;
    for (int index = 0; index < paletteVmpolygone1.Length; ++index)
    {
      if (!paletteVmpolygone1[index].Equals(paletteVmpolygone2[index]))
        return true;
    }
    classPaletteVectorMaps[] paletteVmpolyline1 = currentPalettes.paletteVMPolyline;
    classPaletteVectorMaps[] paletteVmpolyline2 = previousPalettes.paletteVMPolyline;
    if (paletteVmpolyline1.Length != paletteVmpolyline2.Length)
      return true;
    for (int polylineIndex = 0; polylineIndex < paletteVmpolyline1.Length; ++polylineIndex)
    {
      if (!paletteVmpolyline1[polylineIndex].Equals(paletteVmpolyline2[polylineIndex]))
        return true;
    }
    classPaletteVectorMaps[] paletteVmpointers1 = currentPalettes.paletteVMPointers;
    classPaletteVectorMaps[] paletteVmpointers2 = previousPalettes.paletteVMPointers;
    if (paletteVmpointers1.Length != paletteVmpointers2.Length)
      return true;
    for (int pointerIndex = 0; pointerIndex < paletteVmpointers1.Length; ++pointerIndex)
    {
      if (!paletteVmpointers1[pointerIndex].Equals(paletteVmpointers2[pointerIndex]))
        return true;
    }
    return false;
  }

  /// <summary>
  /// Rebuilds the vector and raster map lists of common settings from LocalListMaps, then the
  /// internet map list. Each local entry's IndexArrayHandle is its position in the new list for its
  /// type. With previous settings, loaded map objects are reused by case-insensitive path instead
  /// of reloading files. Without them (first application) files load fresh and one-time URL, key
  /// and update work runs.
  /// </summary>
  private void ApplyMapLists(setModuleCommon common, setModuleCommon previous, AGInterfaces.IAutoGRAPHShell shell)
  {
    // A null settings object leaves everything untouched, including the first-application work.
    if (common == null)
      return;
    if (common.LocalListMaps != null)
    {
      List<ClassWithPointerMap> vectorMaps = new List<ClassWithPointerMap>();
      List<ClassWithPointerMap> rasterMaps = new List<ClassWithPointerMap>();
      // Reuse branch: map objects found in the previous lists keep their load time and error
      // message, and only missing preloaded maps are loaded from disk.
      if (previous != null)
      {
        List<ClassWithPointerMap> previousVectorMaps = previous.arrayVectorMaps;
        List<ClassWithPointerMap> previousRasterMaps = previous.arrayRasterMaps;
        for (int index = 0; index < common.LocalListMaps.Count; ++index)
        {
          // Each entry has its own try, so one failing file marks only that entry as ERROR and the
          // loop goes on.
          try
          {
            string fileName = common.LocalListMaps[index].FileName;
            common.LocalListMaps[index].IsVectorMap = VectorMapControl.IsMapFileExtension(Path.GetExtension(fileName).ToLower());
            common.LocalListMaps[index].AbsFileName = MapViewport.ResolveMapFolder(shell, fileName, common.LocalListMaps[index].baseFolderLocalMap);
            if (common.LocalListMaps[index].preloadingMap)
            {
              double timeLoad = 0.0;
              string errorMessage = string.Empty;
              ClassWithPointerMap pointerMap = new ClassWithPointerMap(index);
              AGMapType mapType = AGMapType.ERROR;
              bool mustLoad = true;
              // The previous vector list is searched before the raster list, and the first path
              // match wins.
              int found = this.FindMap(previousVectorMaps, common.LocalListMaps[index]);
              if (found != -1)
              {
                mustLoad = false;
                pointerMap.AbsFileName = previousVectorMaps[found].AbsFileName;
                pointerMap.objectMap = previousVectorMaps[found].objectMap;
                mapType = AGMapType.VECTOR;
                // The reused pointer's Index is its position in previous.LocalListMaps, which is
                // where load time and message are read.
                timeLoad = previous.LocalListMaps[previousVectorMaps[found].Index].timeLoadMap;
                errorMessage = previous.LocalListMaps[previousVectorMaps[found].Index].strErrorMessage;
              }
              else
              {
                found = this.FindMap(previousRasterMaps, common.LocalListMaps[index]);
                if (found != -1)
                {
                  mustLoad = false;
                  pointerMap.AbsFileName = previousRasterMaps[found].AbsFileName;
                  pointerMap.objectMap = previousRasterMaps[found].objectMap;
                  mapType = AGMapType.RASTER;
                  timeLoad = previous.LocalListMaps[previousRasterMaps[found].Index].timeLoadMap;
                  errorMessage = previous.LocalListMaps[previousRasterMaps[found].Index].strErrorMessage;
                }
              }
              // LoadMapFile reports its result through the options: Tag is the map object, Caption
              // the message, Scale the load time and MapType the kind. A null Tag leaves mapType
              // at ERROR.
              if (mustLoad)
              {
                MapLayerOptions options = MapViewport.LoadMapFile(common.LocalListMaps[index].AbsFileName);
                errorMessage = options.Caption;
                object mapObject = options.Tag;
                if (mapObject != null)
                {
                  mapType = options.MapType;
                  pointerMap.AbsFileName = common.LocalListMaps[index].AbsFileName;
                  pointerMap.objectMap = mapObject;
                  timeLoad = options.Scale;
                }
              }
              // The handle is the list count before Add. Example: with two vector maps already
              // listed, the next vector map gets handle 2. Kinds other than VECTOR or RASTER get
              // their fields set but join no list.
              if (pointerMap.objectMap != null)
              {
                common.LocalListMaps[index].typeMapFile = mapType;
                common.LocalListMaps[index].timeLoadMap = timeLoad;
                common.LocalListMaps[index].strErrorMessage = errorMessage;
                switch (mapType)
                {
                  case AGMapType.VECTOR:
                    common.LocalListMaps[index].IndexArrayHandle = vectorMaps.Count;
                    vectorMaps.Add(pointerMap);
                    break;
                  case AGMapType.RASTER:
                    common.LocalListMaps[index].IndexArrayHandle = rasterMaps.Count;
                    rasterMaps.Add(pointerMap);
                    break;
                }
              }
              else
              {
                common.LocalListMaps[index].typeMapFile = AGMapType.ERROR;
                common.LocalListMaps[index].strErrorMessage = errorMessage;
                shell.Logger.LogError(errorMessage);
              }
            }
            else
            {
              // A map that is not preloaded copies type and message from the first previous entry
              // with the same path. It gets an object only when that entry had one under its
              // previous handle, so never-loaded maps stay NOTLOADED.
              double timeLoad = 0.0;
              string errorMessage = string.Empty;
              AGMapType mapType = AGMapType.NOTLOADED;
              ClassWithPointerMap pointerMap = new ClassWithPointerMap(index);
              if (previous.LocalListMaps != null)
              {
                for (int previousIndex = 0; previousIndex < previous.LocalListMaps.Count; ++previousIndex)
                {
                  ClassWithGeneralInformationMap previousMap = previous.LocalListMaps[previousIndex];
                  if (common.LocalListMaps[index].AbsFileName.ToLower() == previousMap.AbsFileName.ToLower())
                  {
                    mapType = previousMap.typeMapFile;
                    errorMessage = previousMap.strErrorMessage;
                    // The previous handle indexes the previous list of the matching kind, so it
                    // stays valid only while the previous settings keep both lists.
                    if (mapType == AGMapType.VECTOR)
                    {
                      int handle = previousMap.IndexArrayHandle;
                      pointerMap.AbsFileName = previousVectorMaps[handle].AbsFileName;
                      pointerMap.objectMap = previousVectorMaps[handle].objectMap;
                      timeLoad = previousMap.timeLoadMap;
                    }
                    else if (mapType == AGMapType.RASTER)
                    {
                      int handle = previousMap.IndexArrayHandle;
                      pointerMap.AbsFileName = previousRasterMaps[handle].AbsFileName;
                      pointerMap.objectMap = previousRasterMaps[handle].objectMap;
                      timeLoad = previousMap.timeLoadMap;
                    }
                    break;
                  }
                }
              }
              // Type and message are written even without an object; only entries with an object
              // enter the new lists.
              common.LocalListMaps[index].typeMapFile = mapType;
              common.LocalListMaps[index].strErrorMessage = errorMessage;
              if (pointerMap.objectMap != null)
              {
                common.LocalListMaps[index].timeLoadMap = timeLoad;
                switch (mapType)
                {
                  case AGMapType.VECTOR:
                    common.LocalListMaps[index].IndexArrayHandle = vectorMaps.Count;
                    vectorMaps.Add(pointerMap);
                    break;
                  case AGMapType.RASTER:
                    common.LocalListMaps[index].IndexArrayHandle = rasterMaps.Count;
                    rasterMaps.Add(pointerMap);
                    break;
                }
              }
            }
          }
          catch (Exception ex)
          {
            common.LocalListMaps[index].typeMapFile = AGMapType.ERROR;
            common.LocalListMaps[index].strErrorMessage = ex.Message;
          }
        }
      }
      else
      {
        // First application: palette settings are normalized, then preloaded maps load from disk
        // and the rest are marked NOTLOADED with no message.
        VectorMapControl.NormalizePaletteSettings(common);
        for (int index = 0; index < common.LocalListMaps.Count; ++index)
        {
          try
          {
            string fileName = common.LocalListMaps[index].FileName;
            common.LocalListMaps[index].IsVectorMap = VectorMapControl.IsMapFileExtension(Path.GetExtension(fileName).ToLower());
            common.LocalListMaps[index].AbsFileName = MapViewport.ResolveMapFolder(shell, fileName, common.LocalListMaps[index].baseFolderLocalMap);
            if (common.LocalListMaps[index].preloadingMap)
            {
              MapLayerOptions options = MapViewport.LoadMapFile(common.LocalListMaps[index].AbsFileName);
              object mapObject = options.Tag;
              AGMapType mapType = options.MapType;
              if (mapObject != null)
              {
                ClassWithPointerMap pointerMap = new ClassWithPointerMap(index);
                pointerMap.AbsFileName = common.LocalListMaps[index].AbsFileName;
                pointerMap.objectMap = mapObject;
                common.LocalListMaps[index].timeLoadMap = options.Scale;
                common.LocalListMaps[index].typeMapFile = mapType;
                common.LocalListMaps[index].strErrorMessage = options.Caption;
                if (mapType == AGMapType.VECTOR)
                {
                  common.LocalListMaps[index].IndexArrayHandle = vectorMaps.Count;
                  vectorMaps.Add(pointerMap);
                }
                else if (mapType == AGMapType.RASTER)
                {
                  common.LocalListMaps[index].IndexArrayHandle = rasterMaps.Count;
                  rasterMaps.Add(pointerMap);
                }
              }
              else
              {
                common.LocalListMaps[index].typeMapFile = AGMapType.ERROR;
                common.LocalListMaps[index].strErrorMessage = options.Caption;
                shell.Logger.LogError(options.Caption);
              }
            }
            else
            {
              common.LocalListMaps[index].typeMapFile = AGMapType.NOTLOADED;
              common.LocalListMaps[index].strErrorMessage = string.Empty;
            }
          }
          catch (Exception ex)
          {
            common.LocalListMaps[index].typeMapFile = AGMapType.ERROR;
            common.LocalListMaps[index].strErrorMessage = ex.Message;
          }
        }
      }
      // The lists are replaced wholesale, so maps missing from the new LocalListMaps drop out of
      // the settings.
      common.arrayVectorMaps = vectorMaps;
      common.arrayRasterMaps = rasterMaps;
    }
    // Runs only on the first application: URL validation, the API key, the internet service
    // parameters from the user data folder, then the download worker.
    if (previous == null)
    {
      MapTileLoader.ValidateFileServerMapsUrls(shell.UserDataFolder, shell);
      MapTileLoader.ValidateMapsUrls(shell.ShellFolder, shell);
      MapTileLoader.TryLoadApiKeyFile(shell.ShellFolder, shell.UserDataFolder, shell);
      InternetServiceMapParam.ReadFromFile(Path.Combine(shell.UserDataFolder, ResourceStringTable.GetString(24131)), this.arrayInternetServiceMap, shell);
      InternetServiceMapParam.UpdateCore(this.arrayInternetServiceMap);
      this.StartUpdateWorker(shell.UserDataFolder, shell);
    }
    // The online list is rebuilt for the shell's language; a null result skips internet list
    // rebuilding.
    common.OnLineListMap = MapTileLoader.BuildMapList(common.OnLineListMap, shell.TwoLetterLang);
    if (common.OnLineListMap == null)
      return;
    List<ClassWithPointerMap> classWithPointerMapList = new List<ClassWithPointerMap>();
    for (int index = 0; index < common.OnLineListMap.Count; ++index)
    {
      ClassWithPointerMap classWithPointerMap = new ClassWithPointerMap(index);
      // Each online entry's object is its InternetMapType, its handle is its list position and its
      // type is INTERNET with no load time or message.
      InternetMapType internetMapType = (InternetMapType) common.OnLineListMap[index].TypeOnLineMap;
      classWithPointerMap.objectMap = (object) internetMapType;
      classWithPointerMap.AbsFileName = MapTileLoader.GetMapName(internetMapType);
      common.OnLineListMap[index].AbsFileName = common.OnLineListMap[index].FileName;
      common.OnLineListMap[index].typeMapFile = AGMapType.INTERNET;
      common.OnLineListMap[index].IndexArrayHandle = classWithPointerMapList.Count;
      common.OnLineListMap[index].timeLoadMap = 0.0;
      common.OnLineListMap[index].strErrorMessage = string.Empty;
      classWithPointerMapList.Add(classWithPointerMap);
    }
    common.arrayInternetMaps = classWithPointerMapList;
  }

  /// <summary>
  /// forceSearch rebuilds the car list from the device selector; allItems goes on to compute track
  /// data and push everything to the panel. outerTrack lets a group change hand carBounds to the
  /// panel for zooming, and individualIsSel forces the track branch even without source info.
  /// </summary>
  private void UpdateCars(
    AGInterfaces.IAutoGRAPHShell e,
    bool forceSearch,
    bool allItems,
    bool outerTrack,
    bool individualIsSel)
  {
    // Stays true unless a single device turns out to be selected; the result feeds
    // wasGroupSelected.
    bool individualSelected = true;
    bool changed = false;
    if (forceSearch)
    {
      // Pending groups, the selected car and the blink flag are reset, so only this rebuild's Add
      // calls fill them.
      this.pendingGroups = (Dictionary<GroupOrElementInfo, bool>) null;
      this.pendingPropertyTables = (Dictionary<PropertyTable, bool>) null;
      this.selectedCar = (CarInfoForMap) null;
      this.anyBlinking = false;
      Guid currentId = (e.Viewer as IViewerProvider).GetCurrentDSGroupOrDevice(out this.sourceInfo);
      this.ResetSourceIfNoTrack(e);
      GroupOrElementInfo elementNodeInfo = e.GetElementNodeInfo(ElementType.Mobitel, currentId);
      // The previous group id must be read before the list is cleared.
      Guid previousGroupId = this.cars.Count > 0 ? this.cars[0].SessionId : Guid.Empty;
      this.cars.Clear();
      if (elementNodeInfo != null)
      {
        Guid groupId = Guid.Empty;
        // For a device, the listed group is its parent, and currentId keeps the device so its car
        // is marked selected.
        if (elementNodeInfo.Type == GroupNodeType.Device)
        {
          individualSelected = false;
          groupId = elementNodeInfo.Parent.GUID;
        }
        else
        {
          // For a group, currentId is cleared so no car is selected; any other node type leaves
          // groupId empty and the list empty.
          if (elementNodeInfo.Type == GroupNodeType.Group)
            groupId = currentId;
          currentId = Guid.Empty;
        }
        if (groupId != Guid.Empty)
        {
          HashSet<Guid> guidSet = (HashSet<Guid>) null;
          // guidSet filters devices: none in Stages mode, the selector's checked devices in
          // Selected mode (an empty set when there are none), or the grouped devices when the
          // selector groups. null means no filter.
          if (this.vehicleMode != ModeViewVehicle.Stages)
          {
            if (this.vehicleMode == ModeViewVehicle.Selected)
            {
              IEnumerable<Guid> selectedDsDevices = (e.Viewer as IViewerProvider).GetSelectedDSDevices(false);
              guidSet = selectedDsDevices != null ? new HashSet<Guid>(selectedDsDevices) : new HashSet<Guid>();
            }
            else if ((e.Viewer as IViewerProvider).IsDSGrouping())
            {
              IEnumerable<Guid> groupedDsDevices = (e.Viewer as IViewerProvider).GetGroupedDSDevices(this.vehicleMode == ModeViewVehicle.Current);
              guidSet = groupedDsDevices != null ? new HashSet<Guid>(groupedDsDevices) : new HashSet<Guid>();
            }
          }
          if (!this.vehicleGrouping)
          {
            if (this.vehicleMode == ModeViewVehicle.Stages || guidSet != null)
            {
              // In Stages mode or with a filter, the walk climbs from the chosen group to the
              // root, re-reading the node by groupId each step. Example: a device in group B under
              // A under root R gives B, then A, then R.
              for (GroupOrElementInfo rootNode = e.GetElementNodeInfo(ElementType.Mobitel, groupId); rootNode.Parent != null; rootNode = e.GetElementNodeInfo(ElementType.Mobitel, groupId))
                groupId = rootNode.Parent.GUID;
            }
            // A different group than last time, or any filter, counts as a change for zoom
            // purposes.
            if (groupId != previousGroupId || guidSet != null)
              changed = true;
            // Marks the box as empty, so the first Add pass with coordinates overwrites it instead
            // of merging.
            this.carBounds.IsValid = true;
            // blink also lets AddCarsFlat descend into subgroups, so these modes list the whole
            // subtree.
            bool blink = this.vehicleMode == ModeViewVehicle.Stages || this.vehicleMode == ModeViewVehicle.Current || guidSet != null;
            this.AddCarsFlat(e, groupId, groupId, currentId, blink, guidSet);
          }
          else
          {
            // parent always ends at the root, and the tree walk starts there; groupId becomes the
            // root only in Stages mode or with a filter.
            Guid parent = groupId;
            for (GroupOrElementInfo ancestor = e.GetElementNodeInfo(ElementType.Mobitel, parent); ancestor.Parent != null; ancestor = e.GetElementNodeInfo(ElementType.Mobitel, parent))
              parent = ancestor.Parent.GUID;
            if (this.vehicleMode == ModeViewVehicle.Stages || guidSet != null)
              groupId = parent;
            if (groupId != previousGroupId || guidSet != null)
              changed = true;
            this.carBounds.IsValid = true;
            bool blink = this.vehicleMode == ModeViewVehicle.Stages || this.vehicleMode == ModeViewVehicle.Current || guidSet != null;
            this.AddCarsTree(e, groupId, parent, groupId, currentId, blink, this.vehicleGrouping, guidSet);
          }
        }
      }
    }
    else
    {
      // Without a forced search only the selection kind is re-read; the car list stays as it is.
      Guid currentDsGroupOrDevice = (e.Viewer as IViewerProvider).GetCurrentDSGroupOrDevice(out this.sourceInfo);
      GroupOrElementInfo elementNodeInfo = e.GetElementNodeInfo(ElementType.Mobitel, currentDsGroupOrDevice);
      individualSelected = elementNodeInfo == null || elementNodeInfo.Type != GroupNodeType.Device;
      // Switching from a single device to a group or to no selection counts as a change.
      if (this.wasGroupSelected & individualSelected)
        changed = true;
    }
    this.wasGroupSelected = !individualSelected;
    // Without allItems the state above is kept but nothing is pushed to the panel.
    if (!allItems)
      return;
    // Bounds go to the panel only after a group change with outerTrack set, no selected car, and a
    // box holding real extents (IsValid false).
    BoundingBox individualTrack = (changed & outerTrack) && this.selectedCar == null && !this.carBounds.IsValid ? this.carBounds : (BoundingBox) null;
    TripInfo tripInfo = (TripInfo) null;
    Dictionary<Guid, TripInfo> multiTripInfo = (Dictionary<Guid, TripInfo>) null;
    CarInfoForMap trackCar = (CarInfoForMap) null;
    bool trackMode = false;
    // Track mode: trip info and the track selection's groups and property tables come from the
    // viewer, replacing the pending ones.
    if (this.sourceInfo != null | individualIsSel)
    {
      trackMode = true;
      multiTripInfo = (e.Viewer as IViewerProvider).GetCurrentMultiTripInfo();
      tripInfo = (e.Viewer as IViewerProvider).GetCurrentTripInfo();
      Guid trackId = (e.Viewer as IViewerProvider).GetCurrentTSGroupOrDevice(out this.trackGroups, out this.trackPropertyTables);
      GroupOrElementInfo trackNode = e.GetElementNodeInfo(ElementType.Mobitel, trackId);
      // A track car is built only for a single device; it has no trip segment or trail and is
      // marked selected.
      if (trackNode != null && trackNode.Type == GroupNodeType.Device)
      {
        ViewProperties viewProperties = (e.Viewer as IViewerProvider).GetGroupOrElementProps(ElementType.Mobitel, trackId, (OnlineInfo) null);
        OnlineInfo info = MapModule.GetLatestOnlineInfo(e, trackId);
        bool stationary = info != null && info.stationary;
        int serialNumber = e.GetSerialNumber(trackId).GetValueOrDefault();
        string name = trackNode.Name;
        trackCar = new CarInfoForMap((TripSegment) null, viewProperties, true, trackId, Guid.Empty, Guid.Empty, serialNumber, name, (Coordinates[]) null, (double[]) null, (Image[]) null, stationary);
      }
    }
    else
    {
      // Outside track mode the groups collected by the last rebuild become the track groups that
      // Stages geofences use.
      this.trackPropertyTables = this.pendingPropertyTables;
      this.trackGroups = this.pendingGroups;
    }
    // Stages geofences follow the track groups. They are rebuilt on a forced search, in track
    // mode, or when track mode toggles; reInit true means no geofence bounds are passed.
    if (this.geoFenceMode == ModeViewGeoFence.Stages)
      this.UpdateGeoFences(e, (forceSearch | trackMode) || this.lastHaveSelection != trackMode, true, false);
    // Stored only after the comparison above, which needs the previous value.
    this.lastHaveSelection = trackMode;
    // The track car is shown in track mode, otherwise the selected car; both may be null.
    CarInfoForMap shownCar = trackMode ? trackCar : this.selectedCar;
    // Parameter rows follow the shown car's id and are rebuilt when it changes or on a forced
    // search.
    bool visibilityChanged = this.UpdateVisibilityInfos(e, shownCar != null ? shownCar.VehicleId : Guid.Empty, trackMode, forceSearch);
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap != null)
      ucModulMap.UpdateCarsOnMap(this.cars, shownCar, individualTrack, trackMode, tripInfo, this.visibilityInfos, visibilityChanged, this.sourceInfo, multiTripInfo, this.anyBlinking);
  }

  /// <summary>
  /// Refreshes the listed cars in place from their latest online info, grows a fresh bounding box
  /// and recomputes the blink flag. It always returns false.
  /// </summary>
  private bool UpdateOnlineCars(AGInterfaces.IAutoGRAPHShell e)
  {
    Guid groupId = Guid.Empty;
    CarInfoForMap previousSelected = this.selectedCar;
    // The device selection is read only when no car is selected; otherwise currentId stays empty
    // and sourceInfo is not re-read here.
    Guid currentId = previousSelected == null ? (e.Viewer as IViewerProvider).GetCurrentDSGroupOrDevice(out this.sourceInfo) : Guid.Empty;
    this.ResetSourceIfNoTrack(e);
    Coordinates coord = Coordinates.Empty;
    Dictionary<Guid, OnlineInfo> onlineInfos = new Dictionary<Guid, OnlineInfo>();
    Dictionary<Guid, ViewProperties> groupChildrenProps = (Dictionary<Guid, ViewProperties>) null;
    this.anyBlinking = false;
    double east = double.MinValue;
    double north = double.MinValue;
    double west = double.MaxValue;
    double south = double.MaxValue;
    // Online info and view properties are fetched once per run of consecutive cars with the same
    // DeviceId. Example: cars with DeviceId G1, G1, G2 cause two fetches.
    for (int index = 0; index < this.cars.Count; ++index)
    {
      CarInfoForMap car = this.cars[index];
      if (groupId != car.DeviceId)
      {
        groupId = car.DeviceId;
        onlineInfos = new Dictionary<Guid, OnlineInfo>();
        this.AddLatestOnlineInfos(onlineInfos, (e.Viewer as IViewerProvider).GetChildrenOnlineInfoArrays(groupId));
        groupChildrenProps = (e.Viewer as IViewerProvider).GetGroupChildrenProps(ElementType.Mobitel, groupId, onlineInfos);
      }
      Guid carId = car.VehicleId;
      OnlineInfo online = (OnlineInfo) null;
      onlineInfos.TryGetValue(carId, out online);
      ViewProperties viewProperties = groupChildrenProps != null ? groupChildrenProps[carId] : (ViewProperties) null;
      // Cars with real coordinates get new position, course, speed, trail, photos and bounds; the
      // rest are reset.
      if (this.TryGetCoords(online, ref coord))
      {
        if (currentId == carId)
        {
          this.selectedCar = car;
          this.selectedCar.IsActive = true;
        }
        FinalFields finalFields = online.finalFields;
        double course = finalFields.Course;
        // Photos are the small images of every status entry that is a UI status with images,
        // flattened into one array.
        car.Photos = online.finalStatuses == null ? (Image[]) null : online.finalStatuses.Values.Where<AGInterfaces.DevSwitchPrmStatusInfo>(status => status is AGInterfaces.UI.DevSwitchPrmStatusInfo && ((AGInterfaces.UI.DevSwitchPrmStatusInfo) status).smallImages != null).SelectMany<AGInterfaces.DevSwitchPrmStatusInfo, Image>(status => (IEnumerable<Image>) ((AGInterfaces.UI.DevSwitchPrmStatusInfo) status).smallImages).ToArray<Image>();
        car.SetWaypoints(finalFields.TrailCoords);
        car.Distances = finalFields.TrailCourse;
        double latitude = coord.latitude;
        double longitude = coord.longitude;
        double speed = finalFields.Speed;
        if (east < longitude)
          east = longitude;
        if (west > longitude)
          west = longitude;
        if (north < latitude)
          north = latitude;
        if (south > latitude)
          south = latitude;
        // Negative course and speed are stored as zero.
        car.RouteData = new TripSegment(latitude, longitude, course > 0.0 ? course : 0.0, finalFields.LastUDT, finalFields.ParkTime, finalFields.OnlineTripInfo, speed > 0.0 ? speed : 0.0, 0.0);
        car.UpdateEllipse();
        car.SetPosition((TrackPointInfo) null);
      }
      else
        car.Reset();
      // Cars without view properties lose their images and stop blinking.
      if (viewProperties != null)
      {
        car.Images = ShellHost.CopyImageProperties(viewProperties.images);
        car.SetColors(viewProperties.cursorColor, -1);
        car.IsBlinking = viewProperties.blinking;
        if (car.IsBlinking)
          this.anyBlinking = true;
      }
      else
      {
        car.Images = null;
        car.IsBlinking = false;
      }
      // IsEnabled is true only for stationary cars with online info.
      car.IsEnabled = online != null && online.stationary;
    }
    // Uses the same north/south/east/west orientation as the Add methods; IsValid ends true when
    // no car had coordinates.
    this.carBounds.MinLatitude = north;
    this.carBounds.MaxLatitude = south;
    this.carBounds.MinLongitude = east;
    this.carBounds.MaxLongitude = west;
    this.carBounds.IsValid = east == double.MinValue || north == double.MinValue || west == double.MaxValue || south == double.MaxValue;
    return false;
  }

  /// <summary>
  /// Returns true when there is no source info or SomeCoord finds no coordinate. Otherwise it
  /// returns true only when the final fields exist, their true-coordinate flags both agree with the
  /// found coordinate's flag, and the coordinates are equal or not true coordinates. InvalidSources
  /// uses the result as forceSearch.
  /// </summary>
  private bool IsSourceChanged(AGInterfaces.IAutoGRAPHShell e)
  {
    Coordinates coord;
    OnlineInfo info;
    if (this.sourceInfo == null || !Utils.SomeCoord(e.GetElementNodeInfo(ElementType.Mobitel, (e.Viewer as IViewerProvider).GetCurrentTSGroupOrDevice()), this.sourceInfo.mapStatistics, out coord, out info))
      return true;
    return info.finalFields != null && info.finalFields.IsTrueCoords == coord.IsTrueCoords && (info.finalFields.Coords.IsTrueCoords == coord.IsTrueCoords && (info.finalFields.Coords == coord || !info.finalFields.IsTrueCoords));
  }

  /// <summary>
  /// False for null info or coordinates not flagged true; coord is then left as it was, and callers
  /// read it only after a true result.
  /// </summary>
  private bool TryGetCoords(OnlineInfo info, ref Coordinates coord)
  {
    if (info == null || !info.finalFields.IsTrueCoords)
      return false;
    coord = info.finalFields.Coords;
    return true;
  }

  internal static OnlineInfo GetLatestOnlineInfo(AGInterfaces.IAutoGRAPHShell e, Guid id)
  {
    return MapModule.SelectLatestOnlineInfo((e.Viewer as IViewerProvider).GetOnlineInfoArray(id));
  }

  /// <summary>
  /// Orders by LastUDT ascending and takes the last, so the newest time wins. Ties go to the
  /// smallest sourceType, then the largest binFormatType, then the smallest database guid. null
  /// yields null; an empty array makes Last throw.
  /// </summary>
  private static OnlineInfo SelectLatestOnlineInfo(OnlineInfo[] finaInfoArray)
  {
    if (finaInfoArray == null)
      return (OnlineInfo) null;
    return ((IEnumerable<OnlineInfo>) finaInfoArray).OrderBy<OnlineInfo, DateTime>(info => info.finalFields.LastUDT).ThenByDescending<OnlineInfo, SourceType>(info => info.sourceType).ThenBy<OnlineInfo, BinFormatType>(info => info.binFormatType).ThenByDescending<OnlineInfo, Guid>(info => info.dataBaseGuid).Last<OnlineInfo>();
  }

  /// <summary>
  /// Adds the newest info per device and skips devices with no array. Keys come from a dictionary
  /// so each appears once, but the target must not already hold them or Add throws.
  /// </summary>
  private void AddLatestOnlineInfos(Dictionary<Guid, OnlineInfo> ehash, Dictionary<Guid, OnlineInfo[]> e)
  {
    if (e == null)
      return;
    foreach (KeyValuePair<Guid, OnlineInfo[]> deviceInfos in e.Where<KeyValuePair<Guid, OnlineInfo[]>>(pair => pair.Value != null))
      ehash.Add(deviceInfos.Key, MapModule.SelectLatestOnlineInfo(deviceInfos.Value));
  }

  /// <summary>
  /// Returns whether visibilityInfos changed. A non-empty id rebuilds the rows when the id changed
  /// or outOfTrack is set. An empty id clears them once and reports a change only if a list was
  /// held.
  /// </summary>
  private bool UpdateVisibilityInfos(AGInterfaces.IAutoGRAPHShell e, Guid filterID, bool haveSelection, bool outOfTrack)
  {
    if (filterID != Guid.Empty)
    {
      // The same vehicle without a forced rebuild keeps the current rows.
      if (!(filterID != this.prmFilterId | outOfTrack))
        return false;
      this.prmFilterId = filterID;
      this.visibilityInfos.Clear();
      // In track mode the viewer's current parameters are used; otherwise those of the given
      // vehicle id.
      DevPrmsGroupInfo[] infoArray = haveSelection ? (e.Viewer as IViewerProvider).GetDevPrmsGroupInfoArray(DevPrmsType.LocalDeviceCell, ImagesSize._small) : e.Viewer.GetDevPrmsGroupInfoArray(filterID, DevPrmsType.LocalDeviceCell, ImagesSize._small);
      if (infoArray != null)
      {
        for (int index = 0; index < infoArray.Length; ++index)
        {
          DevPrmsGroupInfo devPrmsGroupInfo = infoArray[index];
          // A standalone parameter with statuses adds one row marked as first in its group.
          if (devPrmsGroupInfo is DevPrmInfo)
          {
            DevPrmInfo standaloneParameter = (DevPrmInfo) devPrmsGroupInfo;
            if (standaloneParameter.hasStatuses)
            {
              string statusesStr = this.GetStatusesText(standaloneParameter);
              string visibleName = statusesStr.Length > 0 ? string.Format(ResourceStringTable.GetString(24155), (object) ((DevPrmsGroupInfo) standaloneParameter).caption, (object) statusesStr) : ((DevPrmsGroupInfo) standaloneParameter).caption;
              this.visibilityInfos.Add(new VisibilityInfo(visibleName, ((DevPrmsGroupInfo) standaloneParameter).name, true));
            }
          }
          else
          {
            // Grouped parameters get the group caption plus a separator, and only the first one
            // with statuses is marked first. Example: a group with p1 (statuses), p2 (none) and p3
            // (statuses) adds rows p1 (first) and p3 (not first).
            bool isFirstInGroup = true;
            string groupPrefix = devPrmsGroupInfo.caption + ResourceStringTable.GetString(24173);
            foreach (DevPrmInfo devPrmInfo in ((IEnumerable<DevPrmInfo>) devPrmsGroupInfo.devPrmInfoArray).Where<DevPrmInfo>(prm => prm.hasStatuses))
            {
              string statusesStr = this.GetStatusesText(devPrmInfo);
              string captionWithStatuses = statusesStr.Length > 0 ? string.Format(ResourceStringTable.GetString(24155), (object) ((DevPrmsGroupInfo) devPrmInfo).caption, (object) statusesStr) : ((DevPrmsGroupInfo) devPrmInfo).caption;
              this.visibilityInfos.Add(new VisibilityInfo(groupPrefix + captionWithStatuses, ((DevPrmsGroupInfo) devPrmInfo).name, isFirstInGroup));
              if (isFirstInGroup)
                isFirstInGroup = false;
            }
          }
        }
      }
      return true;
    }
    // Nothing to clear when no vehicle was held.
    if (this.prmFilterId == Guid.Empty)
      return false;
    this.prmFilterId = Guid.Empty;
    this.visibilityInfos.Clear();
    return true;
  }

  /// <summary>
  /// forceCalcBounds rebuilds geoFenceFile and geoFenceBounds from the selector or the track
  /// groups; the panel is then updated in any case. reInit suppresses handing bounds to the panel,
  /// and forceZoomOut is passed through.
  /// </summary>
  private void UpdateGeoFences(
    AGInterfaces.IAutoGRAPHShell e,
    bool forceCalcBounds,
    bool reInit,
    bool forceZoomOut)
  {
    if (forceCalcBounds)
    {
      // Marks the bounds as empty so the first added geofence initializes them.
      this.geoFenceBounds.IsValid = true;
      this.currentGeoFence = (KMLBaseObject) null;
      this.geoFenceFile.Items.Clear();
      this.geoFenceFile.Styles.Clear();
      Guid currentGeoFenceId = (e.Viewer as IViewerProvider).GetCurrentGSGroupOrGeoFence();
      // Without a selection but with a geofence selector present, the first root node stands in as
      // the selection.
      if (currentGeoFenceId == Guid.Empty && (e.Viewer as IViewerProvider).IsGSPresent())
      {
        GroupOrElementInfo[] roots = e.GetElementNodes(ElementType.GeoFence, new Guid(), true);
        if (roots != null && roots.Length != 0 && roots[0] != null)
          currentGeoFenceId = roots[0].GUID;
      }
      GroupOrElementInfo geofence = e.GetElementNodeInfo(ElementType.GeoFence, currentGeoFenceId);
      // Stages mode lists the geofences of the track groups. The current id survives only for a
      // single geofence, and a null trackGroups leaves the file empty.
      if (this.geoFenceMode == ModeViewGeoFence.Stages)
      {
        if (this.trackGroups != null)
        {
          if (geofence == null || geofence.Type != GroupNodeType.Device)
            currentGeoFenceId = Guid.Empty;
          List<Guid> namesList = new List<Guid>(20);
          foreach (KeyValuePair<GroupOrElementInfo, bool> trackGroup in this.trackGroups)
          {
            GroupOrElementInfo key = trackGroup.Key;
            if (key != null)
            {
              Guid keyId = key.GUID;
              if (key.Type == GroupNodeType.Device)
              {
                ViewProperties viewProperties = (e.Viewer as IViewerProvider).GetGroupOrElementProps(ElementType.GeoFence, keyId, (OnlineInfo) null);
                namesList.Clear();
                // The chain lists the geofence's ancestors from the root down, matching the chain
                // AddGeoFenceGroup builds for its children.
                for (GroupOrElementInfo parent = key.Parent; parent != null; parent = parent.Parent)
                  namesList.Insert(0, parent.GUID);
                // Each entry's bool decides whether a group entry expands into its subgroups.
                this.AddGeoFence(key, key.Parent.GUID, viewProperties, currentGeoFenceId, key.GUID, namesList.ToArray(), e);
              }
              else if (key.Type == GroupNodeType.Group)
                this.AddGeoFenceGroup(e, keyId, currentGeoFenceId, trackGroup.Value, (HashSet<Guid>) null);
            }
          }
        }
      }
      else
      {
        // Discreet mode filters to the checked geofences; none checked gives an empty set, which
        // lists nothing.
        HashSet<Guid> guidSet = (HashSet<Guid>) null;
        if (this.geoFenceMode == ModeViewGeoFence.Discreet)
        {
          IEnumerable<Guid> selectedGeoFences = (e.Viewer as IViewerProvider).GetSelectedGeoFences(false);
          guidSet = selectedGeoFences != null ? new HashSet<Guid>(selectedGeoFences) : new HashSet<Guid>();
        }
        Guid commonGuid = Guid.Empty;
        // Current and Discreet modes start at the first root node, so the whole tree is listed;
        // the current id survives only for a single geofence.
        if (this.geoFenceMode == ModeViewGeoFence.Current || guidSet != null)
        {
          GroupOrElementInfo[] children = e.GetElementNodes(ElementType.GeoFence, new Guid(), true);
          if (children != null && children.Length != 0 && children[0] != null)
            commonGuid = children[0].GUID;
          if (geofence == null || geofence.Type != GroupNodeType.Device)
            currentGeoFenceId = Guid.Empty;
        }
        else if (geofence != null)
        {
          // Otherwise a single geofence lists its parent group, and a group lists itself with no
          // current geofence.
          if (geofence.Type == GroupNodeType.Device)
          {
            commonGuid = geofence.Parent.GUID;
          }
          else
          {
            if (geofence.Type == GroupNodeType.Group)
              commonGuid = currentGeoFenceId;
            currentGeoFenceId = Guid.Empty;
          }
        }
        // The file ID is set only here, so in Stages mode it keeps its last value; blink enables
        // subgroup recursion.
        if (commonGuid != Guid.Empty)
        {
          this.geoFenceFile.ID = commonGuid;
          bool blink = this.geoFenceMode == ModeViewGeoFence.Current || this.geoFenceMode == ModeViewGeoFence.Selected || guidSet != null;
          this.AddGeoFenceGroup(e, commonGuid, currentGeoFenceId, blink, guidSet);
        }
      }
    }
    ucModulMap ucModulMap = this.GetMapControl(e);
    if (ucModulMap == null)
      return;
    // Bounds go to the panel only after a rebuild that found extents (IsValid false) and without
    // reInit.
    BoundingBox bounds = !this.geoFenceBounds.IsValid & forceCalcBounds && !reInit ? this.geoFenceBounds : (BoundingBox) null;
    ucModulMap.ShowKmlObject(this.geoFenceFile, this.currentGeoFence, forceCalcBounds, this.geoFenceMode == ModeViewGeoFence.Stages ? this.trackPropertyTables : (Dictionary<PropertyTable, bool>) null, bounds, forceZoomOut);
  }

  /// <summary>
  /// Re-resolves currentGeoFence for the selector's choice and returns whether the geofence list
  /// needs a rebuild. Example: in Selected mode with the file holding group G1, choosing a geofence
  /// in G2 returns true and InvalidSources rebuilds. Stages and Discreet modes always return false
  /// at the end.
  /// </summary>
  private bool UpdateGeoFenceSelection(AGInterfaces.IAutoGRAPHShell e)
  {
    bool reInit = true;
    Guid id = (e.Viewer as IViewerProvider).GetCurrentGSGroupOrGeoFence();
    GroupOrElementInfo geofence = e.GetElementNodeInfo(ElementType.GeoFence, id);
    // No node for the selection: a rebuild is requested.
    if (geofence == null)
      return reInit;
    Guid commonGuid = geofence.Type == GroupNodeType.Device ? geofence.Parent.GUID : id;
    bool discreet = this.geoFenceMode == ModeViewGeoFence.Discreet;
    // A different group in a mode that lists a single group means the listed geofences do not
    // contain the selection.
    if (!((this.geoFenceFile.ID == commonGuid || this.geoFenceMode == ModeViewGeoFence.Current || this.geoFenceMode == ModeViewGeoFence.Stages) | discreet))
      return reInit;
    // Cleared before searching, so a failed search leaves no stale current geofence.
    if (this.currentGeoFence != null)
      this.currentGeoFence = (KMLBaseObject) null;
    if (geofence.Type == GroupNodeType.Device)
    {
      for (int index = 0; index < this.geoFenceFile.Items.Count; ++index)
      {
        if (this.geoFenceFile.Items[index].ID == id)
        {
          reInit = false;
          this.currentGeoFence = this.geoFenceFile.Items[index];
          break;
        }
      }
      // A single geofence missing from the list in Stages or Discreet mode only shows a notice,
      // since those modes do not follow the selection.
      if (reInit && (this.geoFenceMode == ModeViewGeoFence.Stages | discreet))
      {
        ucModulMap ucModulMap = this.GetMapControl(e);
        ucModulMap?.ShowGeofenceNotice(geofence.Name);
      }
    }
    else
      reInit = false;
    if (this.geoFenceMode == ModeViewGeoFence.Stages | discreet)
      reInit = false;
    return reInit;
  }

  /// <summary>
  /// Adds every device child of a geofence group, filtered by the set when one is given. Subgroups
  /// are visited only when blink is set, and recursion keeps it set. filterID marks which geofence
  /// becomes current.
  /// </summary>
  private void AddGeoFenceGroup(
    AGInterfaces.IAutoGRAPHShell e,
    Guid commonID,
    Guid filterID,
    bool blink,
    HashSet<Guid> hassel)
  {
    GroupOrElementInfo elementNodeInfo = e.GetElementNodeInfo(ElementType.GeoFence, commonID);
    if (elementNodeInfo == null)
      return;
    List<Guid> namesList = new List<Guid>(20);
    // Builds the ancestor chain from the root down to this group; every child added here shares
    // it.
    for (GroupOrElementInfo node = elementNodeInfo; node != null; node = node.Parent)
      namesList.Insert(0, node.GUID);
    Guid[] nameFilterPart = namesList.ToArray();
    GroupOrElementInfo[] children = elementNodeInfo.Children;
    if (children == null)
      return;
    // View properties are looked up per child id when the shell returns them.
    Dictionary<Guid, ViewProperties> groupChildrenProps = (e.Viewer as IViewerProvider).GetGroupChildrenProps(ElementType.GeoFence, commonID, (Dictionary<Guid, OnlineInfo>) null);
    for (int index = 0; index < children.Length; ++index)
    {
      GroupOrElementInfo ele = children[index];
      if (ele.Type == GroupNodeType.Device)
      {
        Guid iD = ele.GUID;
        if (hassel == null || hassel.Contains(iD))
        {
          ViewProperties viewProperties = groupChildrenProps != null ? groupChildrenProps[iD] : (ViewProperties) null;
          this.AddGeoFence(ele, commonID, viewProperties, filterID, iD, nameFilterPart, e);
        }
      }
      else if (ele.Type == GroupNodeType.Group && blink)
        this.AddGeoFenceGroup(e, ele.GUID, filterID, true, hassel);
    }
  }

  /// <summary>
  /// Adds one geofence to geoFenceFile with its shell style and a computed state tag, and grows
  /// geoFenceBounds from its corner points. It becomes currentGeoFence when its id matches the
  /// filter id.
  /// </summary>
  private void AddGeoFence(
    GroupOrElementInfo deliveryElements,
    Guid parentID,
    ViewProperties viewProperties,
    Guid currentFilterGuid,
    Guid deliveryID,
    Guid[] nameFilterPart,
    AGInterfaces.IAutoGRAPHShell e)
  {
    // A geofence without a KML object is skipped entirely, bounds included.
    KMLBaseObject objectWithoutStyle = ((AGInterfaces.UI.IAutoGRAPHShell) e).GetKMLObjectWithOutStyle(deliveryElements, ElementType.Settings);
    if (objectWithoutStyle == null)
      return;
    KMLBaseObject settings = ((AGInterfaces.UI.IAutoGRAPHShell) e).GetKMLObjectWithStyleAndSettings(deliveryElements, ElementType.Settings);
    // ThirdPoint is treated as the upper-left corner and SecondPoint as the lower-right one.
    GeoPointState pointState = KmlObjectEditor.ComputeBounds(settings, (GeoPointState) null);
    pointState.Key = parentID;
    pointState.Keys = nameFilterPart;
    if (viewProperties != null)
      pointState.Images = ShellHost.CopyImageProperties(viewProperties.images);
    KMLSinglePoint coordsLeftUp = pointState.ThirdPoint;
    KMLSinglePoint coordsRightDown = pointState.SecondPoint;
    if (coordsLeftUp != null && coordsRightDown != null)
    {
      // The first geofence with corners copies them and marks the box as holding extents.
      if (this.geoFenceBounds.IsValid)
      {
        this.geoFenceBounds.IsValid = false;
        this.geoFenceBounds.MinLatitude = coordsLeftUp.Lat;
        this.geoFenceBounds.MinLongitude = coordsLeftUp.Lng;
        this.geoFenceBounds.MaxLatitude = coordsRightDown.Lat;
        this.geoFenceBounds.MaxLongitude = coordsRightDown.Lng;
      }
      else
      {
        // Later geofences merge, keeping the larger upper-left coordinates and the smaller
        // lower-right ones. Example: a stored 50 and a new upper-left latitude of 52 give 52.
        if (this.geoFenceBounds.MinLatitude < coordsLeftUp.Lat)
          this.geoFenceBounds.MinLatitude = coordsLeftUp.Lat;
        if (this.geoFenceBounds.MinLongitude < coordsLeftUp.Lng)
          this.geoFenceBounds.MinLongitude = coordsLeftUp.Lng;
        if (this.geoFenceBounds.MaxLatitude > coordsRightDown.Lat)
          this.geoFenceBounds.MaxLatitude = coordsRightDown.Lat;
        if (this.geoFenceBounds.MaxLongitude > coordsRightDown.Lng)
          this.geoFenceBounds.MaxLongitude = coordsRightDown.Lng;
      }
    }
    settings.Tag = (object) pointState;
    KMLStyle kmlStyle = ((AGInterfaces.UI.IAutoGRAPHShell) e).GetKMLStyle(deliveryElements, ElementType.Settings);
    // Without a shell style, the default style is used and its ID is written into KML geo objects.
    if (kmlStyle == null)
    {
      kmlStyle = this.defaultGeoFenceStyle;
      KMLGeoObject kmlGeoObject = settings as KMLGeoObject;
      if (kmlGeoObject != null)
        kmlGeoObject.StyleID = kmlStyle.ID;
    }
    else
    {
      // A shell style lacking fill or line gets the default fill or line added to the returned
      // style object.
      if (kmlStyle.Fill == null)
      {
        kmlStyle.Fill = new KMLStylePolygon();
        kmlStyle.Fill.Color = Color.FromArgb(128, (int) byte.MaxValue, 0, 0);
      }
      if (kmlStyle.Line == null)
      {
        kmlStyle.Line = new KMLStyleLine();
        kmlStyle.Line.Color = Color.Green;
        kmlStyle.Line.Width = 1.0;
      }
    }
    // Styles are stored once per ID, so geofences sharing a style add it only once.
    if (!this.geoFenceFile.Styles.ContainsKey(kmlStyle.ID))
      this.geoFenceFile.Styles.Add(kmlStyle.ID, kmlStyle);
    this.geoFenceFile.Items.Add(settings);
    if (currentFilterGuid == deliveryID)
      this.currentGeoFence = this.geoFenceFile.Items.Last<KMLBaseObject>();
  }

  /// <summary>
  /// Walks the device tree from deliveryGroupID. parentGroupID is the group chosen by UpdateCars,
  /// and the visit counts as top level when both are equal. Cars are collected at the top level, at
  /// task groups or when a filter exists; other nodes only pass the walk on to subgroups.
  /// toggleMode is true in every call made from UpdateCars, since it passes vehicleGrouping only in
  /// its grouping branch.
  /// </summary>
  private void AddCarsTree(
    AGInterfaces.IAutoGRAPHShell e,
    Guid parentGroupID,
    Guid deliveryGroupID,
    Guid commonID,
    Guid currentFilterGuid,
    bool blink,
    bool toggleMode,
    HashSet<Guid> hassel)
  {
    bool isTopLevel = parentGroupID == deliveryGroupID;
    // An unfiltered top level with blink is handled as a flat listing.
    if (isTopLevel & blink && hassel == null)
    {
      this.AddCarsFlat(e, deliveryGroupID, commonID, currentFilterGuid, blink, (HashSet<Guid>) null);
      return;
    }
    GroupOrElementInfo elementNodeInfo = e.GetElementNodeInfo(ElementType.Mobitel, deliveryGroupID);
    if (elementNodeInfo == null)
      return;
    GroupOrElementInfo[] children = elementNodeInfo.Children;
    if (children == null)
      return;
    // The per-group individual settings decide whether this group is a task group.
    IAutoGRAPHSettings[] mySettings = e.GetMySettings(SettingsType.Individual, ElementType.Mobitel, deliveryGroupID, InheritType.DelegaterAndOwn);
    setModuleMapsDevice deviceSettings = mySettings == null || mySettings.Length == 0 ? (setModuleMapsDevice) null : mySettings[0] as setModuleMapsDevice;
    bool taskGroup = (deviceSettings != null && deviceSettings.IsTaskGroup) & toggleMode;
    // A task group ignores the filter, both for view properties and for the per-device check
    // below.
    if ((isTopLevel | taskGroup) || hassel != null)
    {
      Dictionary<Guid, OnlineInfo> hash = new Dictionary<Guid, OnlineInfo>();
      this.AddLatestOnlineInfos(hash, (e.Viewer as IViewerProvider).GetChildrenOnlineInfoArrays(deliveryGroupID));
      Dictionary<GroupOrElementInfo, bool> childGroups;
      Dictionary<PropertyTable, bool> childPropertyTables;
      Dictionary<Guid, ViewProperties> groupChildrenProps = (e.Viewer as IViewerProvider).GetGroupChildrenProps(deliveryGroupID, hash, taskGroup ? (HashSet<Guid>) null : hassel, out childGroups, out childPropertyTables);
      // Groups and property tables from each visited node accumulate in the pending fields for
      // later adoption as track groups.
      if (childGroups != null && childGroups.Count > 0)
      {
        if (this.pendingGroups != null)
          this.MergeGroups(this.pendingGroups, childGroups);
        else
          this.pendingGroups = childGroups;
      }
      if (childPropertyTables != null && childPropertyTables.Count > 0)
      {
        if (this.pendingPropertyTables != null)
          this.MergePropertyTables(this.pendingPropertyTables, childPropertyTables);
        else
          this.pendingPropertyTables = childPropertyTables;
      }
      Coordinates coord = Coordinates.Empty;
      double east = double.MinValue;
      double north = double.MinValue;
      double west = double.MaxValue;
      double south = double.MaxValue;
      for (int index = 0; index < children.Length; ++index)
      {
        GroupOrElementInfo deliveryElement = children[index];
        if (deliveryElement.Type == GroupNodeType.Device)
        {
          Guid guid = deliveryElement.GUID;
          if (!taskGroup && hassel != null && !hassel.Contains(guid))
            continue;
          ViewProperties viewProperties = groupChildrenProps != null ? groupChildrenProps[guid] : (ViewProperties) null;
          OnlineInfo onlineInfo = (OnlineInfo) null;
          hash.TryGetValue(guid, out onlineInfo);
          TripSegment tripSegment = (TripSegment) null;
          Coordinates[] trail_coords = (Coordinates[]) null;
          double[] trail_course = (double[]) null;
          Image[] icons = (Image[]) null;
          if (this.TryGetCoords(onlineInfo, ref coord))
          {
            if (onlineInfo.finalStatuses != null)
              icons = onlineInfo.finalStatuses.Values.Where<AGInterfaces.DevSwitchPrmStatusInfo>(status => status is AGInterfaces.UI.DevSwitchPrmStatusInfo && ((AGInterfaces.UI.DevSwitchPrmStatusInfo) status).smallImages != null).SelectMany<AGInterfaces.DevSwitchPrmStatusInfo, Image>(status => (IEnumerable<Image>) ((AGInterfaces.UI.DevSwitchPrmStatusInfo) status).smallImages).ToArray<Image>();
            FinalFields finalFields = onlineInfo.finalFields;
            trail_coords = finalFields.TrailCoords;
            trail_course = finalFields.TrailCourse;
            double trailCourse = finalFields.Course;
            double latitude = coord.latitude;
            double longitude = coord.longitude;
            double speed = finalFields.Speed;
            if (east < longitude)
              east = longitude;
            if (west > longitude)
              west = longitude;
            if (north < latitude)
              north = latitude;
            if (south > latitude)
              south = latitude;
            tripSegment = new TripSegment(latitude, longitude, trailCourse > 0.0 ? trailCourse : 0.0, finalFields.LastUDT, finalFields.ParkTime, finalFields.OnlineTripInfo, speed > 0.0 ? speed : 0.0, 0.0);
          }
          bool stationary = onlineInfo != null && onlineInfo.stationary;
          int serialNumber = e.GetSerialNumber(deliveryElement.GUID).GetValueOrDefault();
          bool isSelected = currentFilterGuid == guid;
          CarInfoForMap carInfoForMap = new CarInfoForMap(tripSegment, viewProperties, isSelected, guid, deliveryGroupID, commonID, serialNumber, deliveryElement.Name, trail_coords, trail_course, icons, stationary);
          this.cars.Add(carInfoForMap);
          if (isSelected)
            this.selectedCar = carInfoForMap;
          if (carInfoForMap.IsBlinking)
            this.anyBlinking = true;
        }
        else if (deliveryElement.Type == GroupNodeType.Group)
          this.AddCarsTree(e, parentGroupID, deliveryElement.GUID, commonID, currentFilterGuid, blink, toggleMode, hassel);
      }
      // A node with no located car leaves the box unchanged.
      bool noBounds = east == double.MinValue || north == double.MinValue || west == double.MaxValue || south == double.MaxValue;
      if (noBounds)
        return;
      // Once the box holds extents, each further group merges into it.
      if ((blink | toggleMode) && !this.carBounds.IsValid)
      {
        if (this.carBounds.MinLatitude < north)
          this.carBounds.MinLatitude = north;
        if (this.carBounds.MaxLatitude > south)
          this.carBounds.MaxLatitude = south;
        if (this.carBounds.MinLongitude < east)
          this.carBounds.MinLongitude = east;
        if (this.carBounds.MaxLongitude > west)
          this.carBounds.MaxLongitude = west;
        return;
      }
      this.carBounds.MinLatitude = north;
      this.carBounds.MaxLatitude = south;
      this.carBounds.MinLongitude = east;
      this.carBounds.MaxLongitude = west;
      // noBounds is always false here because of the return above. This marks the box as holding real
      // bounds.
      this.carBounds.IsValid = noBounds;
      return;
    }
    // Nodes that collect no cars still descend into subgroups, passing the same top-level group
    // along.
    for (int index = 0; index < children.Length; ++index)
    {
      GroupOrElementInfo ele = children[index];
      if (ele.Type == GroupNodeType.Group)
        this.AddCarsTree(e, parentGroupID, ele.GUID, commonID, currentFilterGuid, blink, toggleMode, hassel);
    }
  }

  /// <summary>
  /// Lists the device children of a group, filtered by the set when given, and descends into
  /// subgroups only when blink is set. Each located car grows carBounds; the first group with
  /// located cars overwrites the box and later ones merge.
  /// </summary>
  private void AddCarsFlat(
    AGInterfaces.IAutoGRAPHShell e,
    Guid deliveryGroupID,
    Guid commonID,
    Guid currentFilterGuid,
    bool blink,
    HashSet<Guid> hassel)
  {
    GroupOrElementInfo elementNodeInfo = e.GetElementNodeInfo(ElementType.Mobitel, deliveryGroupID);
    if (elementNodeInfo == null)
      return;
    GroupOrElementInfo[] children = elementNodeInfo.Children;
    if (children == null)
      return;
    // The newest online info per device is gathered first so each car reads it by id.
    Dictionary<Guid, OnlineInfo> hash = new Dictionary<Guid, OnlineInfo>();
    this.AddLatestOnlineInfos(hash, (e.Viewer as IViewerProvider).GetChildrenOnlineInfoArrays(deliveryGroupID));
    Dictionary<GroupOrElementInfo, bool> childGroups;
    Dictionary<PropertyTable, bool> childPropertyTables;
    // Groups and property tables returned for this node accumulate in the pending fields.
    Dictionary<Guid, ViewProperties> groupChildrenProps = (e.Viewer as IViewerProvider).GetGroupChildrenProps(deliveryGroupID, hash, hassel, out childGroups, out childPropertyTables);
    if (childGroups != null && childGroups.Count > 0)
    {
      if (this.pendingGroups != null)
        this.MergeGroups(this.pendingGroups, childGroups);
      else
        this.pendingGroups = childGroups;
    }
    if (childPropertyTables != null && childPropertyTables.Count > 0)
    {
      if (this.pendingPropertyTables != null)
        this.MergePropertyTables(this.pendingPropertyTables, childPropertyTables);
      else
        this.pendingPropertyTables = childPropertyTables;
    }
    Coordinates coord = Coordinates.Empty;
    double east = double.MinValue;
    double north = double.MinValue;
    double west = double.MaxValue;
    double south = double.MaxValue;
    for (int index = 0; index < children.Length; ++index)
    {
      GroupOrElementInfo deliveryElement = children[index];
      if (deliveryElement.Type == GroupNodeType.Device)
      {
        Guid guid = deliveryElement.GUID;
        // A null filter keeps every device; otherwise only devices in the set are added.
        if (hassel == null || hassel.Contains(guid))
        {
          ViewProperties viewProperties = groupChildrenProps != null ? groupChildrenProps[guid] : (ViewProperties) null;
          OnlineInfo onlineInfo = (OnlineInfo) null;
          hash.TryGetValue(guid, out onlineInfo);
          TripSegment tripSegment = (TripSegment) null;
          Coordinates[] trail_coords = (Coordinates[]) null;
          double[] trail_course = (double[]) null;
          Image[] icons = (Image[]) null;
          // Cars without real coordinates are still added, with no trip segment, trail or icons.
          if (this.TryGetCoords(onlineInfo, ref coord))
          {
            if (onlineInfo.finalStatuses != null)
              icons = onlineInfo.finalStatuses.Values.Where<AGInterfaces.DevSwitchPrmStatusInfo>(status => status is AGInterfaces.UI.DevSwitchPrmStatusInfo && ((AGInterfaces.UI.DevSwitchPrmStatusInfo) status).smallImages != null).SelectMany<AGInterfaces.DevSwitchPrmStatusInfo, Image>(status => (IEnumerable<Image>) ((AGInterfaces.UI.DevSwitchPrmStatusInfo) status).smallImages).ToArray<Image>();
            FinalFields finalFields = onlineInfo.finalFields;
            trail_coords = finalFields.TrailCoords;
            trail_course = finalFields.TrailCourse;
            double trailCourse = finalFields.Course;
            double speed = finalFields.Speed;
            double latitude = coord.latitude;
            double longitude = coord.longitude;
            if (east < longitude)
              east = longitude;
            if (west > longitude)
              west = longitude;
            if (north < latitude)
              north = latitude;
            if (south > latitude)
              south = latitude;
            tripSegment = new TripSegment(latitude, longitude, trailCourse > 0.0 ? trailCourse : 0.0, finalFields.LastUDT, finalFields.ParkTime, finalFields.OnlineTripInfo, speed > 0.0 ? speed : 0.0, 0.0);
          }
          bool stationary = onlineInfo != null && onlineInfo.stationary;
          int? serialNumber = e.GetSerialNumber(deliveryElement.GUID);
          int serial = serialNumber.GetValueOrDefault();
          bool isCollection = currentFilterGuid == guid;
          CarInfoForMap carInfoForMap = new CarInfoForMap(tripSegment, viewProperties, isCollection, guid, deliveryGroupID, commonID, serial, deliveryElement.Name, trail_coords, trail_course, icons, stationary);
          this.cars.Add(carInfoForMap);
          if (isCollection)
            this.selectedCar = carInfoForMap;
          if (carInfoForMap.IsBlinking)
            this.anyBlinking = true;
        }
      }
      else if (deliveryElement.Type == GroupNodeType.Group && blink)
        this.AddCarsFlat(e, deliveryElement.GUID, commonID, currentFilterGuid, true, hassel);
    }
    bool noBounds = east == double.MinValue || north == double.MinValue || west == double.MaxValue || south == double.MaxValue;
    if (noBounds)
      return;
    // Merging keeps the farthest extents. Example: a stored northern edge of 55 and a new one of
    // 57 give 57.
    if (blink && !this.carBounds.IsValid)
    {
      if (this.carBounds.MinLatitude < north)
        this.carBounds.MinLatitude = north;
      if (this.carBounds.MaxLatitude > south)
        this.carBounds.MaxLatitude = south;
      if (this.carBounds.MinLongitude < east)
        this.carBounds.MinLongitude = east;
      if (this.carBounds.MaxLongitude > west)
        this.carBounds.MaxLongitude = west;
      return;
    }
    this.carBounds.MinLatitude = north;
    this.carBounds.MaxLatitude = south;
    this.carBounds.MinLongitude = east;
    this.carBounds.MaxLongitude = west;
    // noBounds is always false here because of the return above. This marks the box as holding real
    // bounds.
    this.carBounds.IsValid = noBounds;
  }

  /// <summary>
  /// Returns the index of the first pointer whose path matches case-insensitively, or -1 when none
  /// does.
  /// </summary>
  private int FindMap(List<ClassWithPointerMap> li, ClassWithGeneralInformationMap gr)
  {
    for (int index = 0; index < li.Count; ++index)
    {
      if (gr.AbsFileName.ToLower() == li[index].AbsFileName.ToLower())
        return index;
    }
    return -1;
  }

  /// <summary>
  /// Source info is meaningful only while a track selection exists.
  /// </summary>
  private void ResetSourceIfNoTrack(AGInterfaces.IAutoGRAPHShell e)
  {
    if (this.sourceInfo != null && (e.Viewer as IViewerProvider).GetCurrentTSGroupOrDevice() == Guid.Empty)
      this.sourceInfo = (SourceInfo) null;
  }

  /// <summary>
  /// Adds the entries of the second dictionary into the first, OR-ing the flags of shared keys. It
  /// then prunes the first: any entry that parentPairContainsPair matches against another entry is
  /// removed, one per pass, until no entry matches.
  /// </summary>
  private void MergeGroups(Dictionary<GroupOrElementInfo, bool> curr, Dictionary<GroupOrElementInfo, bool> old)
  {
    foreach (KeyValuePair<GroupOrElementInfo, bool> oldEntry in old)
    {
      GroupOrElementInfo key = oldEntry.Key;
      bool oldBlink = oldEntry.Value;
      if (!curr.ContainsKey(key))
        curr.Add(key, oldBlink);
      else
        curr[key] = curr[key] | oldBlink;
    }
    // Each removal happens after the scan ends and starts a new pass, because removing from a
    // dictionary while enumerating it throws.
    while (curr.Any<KeyValuePair<GroupOrElementInfo, bool>>())
    {
      GroupOrElementInfo nested = (GroupOrElementInfo) null;
      foreach (KeyValuePair<GroupOrElementInfo, bool> pair in curr)
      {
        KeyValuePair<GroupOrElementInfo, bool> parentPair = pair;
        nested = curr.FirstOrDefault<KeyValuePair<GroupOrElementInfo, bool>>(candidate => GroupOrElementInfoExtenders.parentPairContainsPair(parentPair, candidate)).Key;
        if (nested != null)
          break;
      }
      if (nested == null)
        break;
      curr.Remove(nested);
    }
  }
}
