/*
 * Links a trip-selection panel to the shell. It builds toolbar items and settings sheets, turns
 * settings and source-change notifications into requests for a background trip computation, and
 * answers queries about the current trip, position and parameter values from the last applied
 * arrays. recreateThread takes every request: it starts createThread when the worker is idle, or
 * compares the requested sources with the running job and cancels it so the completion handler
 * relaunches. createThread records the job in _workPrms and runs doWork. The completion handler
 * copies accepted results into _currPrms and currArrays, fills the panel and resets the pending
 * counters. The slave source and route arrays arrive through setNeededArrays and are read and
 * written under @lock.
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
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.TripsSelector;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Properties;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using TKCommon;
using DataLoader;
using AGInterfaces.Prms;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;
using ITripsSelector = AGInterfaces.UI.ITripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	public partial class TripsSelector : global::AutoGRAPHShell.Modules.TripsSelector.TripsSelector, ITripsSelector, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, IBarItems
	{
		/// <summary>
		/// When set, createThread returns without launching anything. doWork reports a cancelled
		/// run as Cancelled only when this is also set.
		/// </summary>
		private bool modified;
		/// <summary>
		/// IsBusy decides whether recreateThread launches a new job or compares and cancels the
		/// running one. doWork polls its cancellation token.
		/// </summary>
		private readonly BackgroundWorkerWithToken backgroundWorker;
		private TripsSelectorPanel panel;
		/// <summary>
		/// Sources and routes the running job was launched for, recorded in createThread before
		/// RunWorkerAsync. The completion handler resets them to empty arrays, so the busy-time
		/// comparison in recreateThread can read Length without a null check.
		/// </summary>
		private SourceInfo[] neededSourceInfoArray;
		private SourceInfo[] neededRouteInfoArray;
		/// <summary>
		/// The three counters collect requests since the last launch. They go into the job's
		/// parameters, are reset after an idle launch and after each applied completion, and are
		/// ORed with the job's own counters when results arrive.
		/// </summary>
		private int updateDevicesChangedCounter;
		private int computeSettingsChangedCounter;
		private int canStartPlayingCounter;
		/// <summary>
		/// Set when a busy job is cancelled because its inputs changed. The completion handler then
		/// relaunches instead of applying results. createThread clears it on entry.
		/// </summary>
		private bool allowRePlay;
		/// <summary>
		/// What the running computation reported it needs, through setNeededArrays. It stays null
		/// until reported and is cleared whenever results are applied or the data is emptied.
		/// </summary>
		private SourceInfo[] slaveSourcesInfo;
		private SourceInfo[] slaveRoutesInfo;
		/// <summary>
		/// Guards slaveSourcesInfo and slaveRoutesInfo, which the report callback writes and
		/// recreateThread reads.
		/// </summary>
		private readonly object @lock;
		
		/// <summary>
		/// Created in GetModuleBarItems. They are enabled after a result that has trip data and
		/// disabled when createThread finds no panel.
		/// </summary>
		internal AGBarButton mainButton;
		internal AGBarMenu tripsMenu;
		internal AGBarCheck optionCheckOne;
		internal AGBarCheck optionCheckTwo;
		internal AGBarCheck optionCheckThree;
		internal AGBarButton secondaryButton;
		
		/// <summary>
		/// Parameters of the job in flight. recreateThread compares new requests against it.
		/// </summary>
		protected readonly HandlerThreadPrms _workPrms;
		/// <summary>
		/// Parameters of the last applied result. Queries use its device, module and multi-trip
		/// info, and createThread compares against it to set viewSettingsChanged.
		/// </summary>
		protected readonly HandlerThreadPrms _currPrms;
		/// <summary>
		/// recreateThread ignores every request until FireChanges sees a FilterTrackers change for
		/// the module.
		/// </summary>
		protected bool schemeLoaded;
		/// <summary>
		/// Data arrays of the last applied result, read by every query below. It is null before the
		/// first result and after createThread finds no panel.
		/// </summary>
		protected DataArrays currArrays;
		
		public event EventHandler BarItemsChanged;
		
		#region IAutoGRAPHModule Members
		
		void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSettings, Guid deviceNameID)
		{
		}
		
		#endregion
		
		#region IBarItems Members
		
		/// <summary>
		/// Builds a main button, a menu holding three check items, and a second button. It returns
		/// the two buttons and the menu; the check items are reached through the menu.
		/// </summary>
		AGBarItem[] IBarItems.GetModuleBarItems(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ModuleControlsFlags moduleControlsFlags, int allocationIndex)
		{
			// The check items are placed one allocation index after the one passed in: a call with
			// 3 puts them at 4.
			allocationIndex += 1;
			this.tripsMenu = new AGBarMenu(null, null, Size.Empty, 
			                                 new []
			                                 { 
			                                 	this.optionCheckOne = new AGBarCheck("Левый вход реверс", null, Size.Empty, false, allocationIndex, true, true, false), 
			                                 	this.optionCheckTwo = new AGBarCheck("Правый вход реверс", null, Size.Empty, false, allocationIndex, true, true, false), 
			                                 	this.optionCheckThree = new AGBarCheck("Не реверсировать вход", null, Size.Empty, false, allocationIndex, true, true, false) 
			                                 }, 
			                                 true, false, false);
			this.secondaryButton = new AGBarButton("Выбор рейса", Resources.mapMiles, new Size(32, 32), true, false, true);
			this.mainButton = new AGBarButton("Выбор группы или устройства", Resources.mapMarker, new Size(32, 32), true, false, false);

			// All five items share one handler, which hands the click and its sender to the panel
			// so the panel can tell the items apart.
			this.mainButton.ItemClick += barItem_ItemClick;
			this.optionCheckOne.ItemClick += barItem_ItemClick;
			this.optionCheckTwo.ItemClick += barItem_ItemClick;
			this.optionCheckThree.ItemClick += barItem_ItemClick;
			this.secondaryButton.ItemClick += barItem_ItemClick;
			
			return new AGBarButton[]
			{
				this.mainButton,
				this.tripsMenu,
				this.secondaryButton,
			};
		}
		
		/// <summary>
		/// Clicks before the Pool settings page has created the panel are dropped.
		/// </summary>
		private void barItem_ItemClick(object sender, AGBarEventArgs e)
		{
			// Reading the field once into a local keeps the null check and the call on the same
			// instance.
			var panel = this.panel;
			if (panel == null)
			{
				return;
			}
			panel.OnBarItemClick(sender, e);
		}
		
		#endregion
		
		/// <summary>
		/// Returns the settings pages for the requested kind. The Pool kind creates the panel
		/// itself, wiring recreateThread as its apply callback; the other kinds return option
		/// sheets only for their matching element type, and anything else returns null.
		/// </summary>
		public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, 
		                                         object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			// Only the first provider passed in is kept. Later calls do not replace it, and
			// recreateThread and FireChanges use it to look up the current device.
			if (this.baseShellProvider == null)
				this.baseShellProvider = baseShellProvider;
			
			switch (type)
			{
				case SettingsType.Pool:
					var modComSettingsArray = modComSettingsObject as IAutoGRAPHSettings[];
					ModComSettings modComSettings = null;
					// A missing or empty settings array, or a first element of another type,
					// leaves modComSettings null. The panel then gets an empty band dictionary and
					// an empty preset list.
					if (!(modComSettingsArray == null || modComSettingsArray.Length < 1))
					    modComSettings = modComSettingsArray[0] as ModComSettings;
					List<PresetItem> bandsPresetsList = new List<PresetItem>();
					if (modComSettings != null)
					{
						bandsPresetsList = modComSettings.bandsPresetsList;
					}
					// Each Pool call replaces the panel. Until the first one, queries that check
					// the panel return their defaults.
					return new[] 
					{ this.panel = new TripsSelectorPanel 
						{ Shell = baseShellProvider, ApplyCallback = recreateThread, 
							BandsByDevice = modComSettings != null ? modComSettings.bandsDictionary : new Dictionary<Guid, List<AGFixedBandInfo>>(), 
							PresetItems = bandsPresetsList 
						} 
					};
				case SettingsType.Group:
					if (element != ElementType.TrackingDevice)
						return null;
					return new TripsSelectorGrpIndOptSheet[]
					{ 
						new TripsSelectorGrpIndOptSheet(baseShellProvider) 
					};
				case SettingsType.Module:
					if (element != ElementType.Module)
						return null;
					return new ModuleControl[]
					{ 
						new TripsSelectorModComOptSheet(), 
						new TripsSelectorModComOptFrmtSheet() 
					};
				case SettingsType.ModuleIndividual:
					if (element != ElementType.Module)
						return null;
					return new TripsSelectorModIndOptSheet[]
					{ 
						new TripsSelectorModIndOptSheet() 
					};
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Each flag test is independent, so one notification can run several steps and call
		/// recreateThread more than once. For example, Module with FilterTrackers and Scheme
		/// reloads the selectors and requests two recalculations.
		/// </summary>
		public override void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			if (element == ElementType.Module && types.HasFlag(SettingsType.FilterTrackers))
			{
				// schemeLoaded must be set before the call, since recreateThread drops every
				// request while it is false.
				this.schemeLoaded = true;
				this.recreateThread(shellProvider, true, false, false);
			}
			
			// Deleted tracking devices only prune the panel's stale band entries; no recalculation
			// follows.
			if (element == ElementType.TrackingDevice && types.HasFlag(SettingsType.ElementsDeleted))
			{
				this.ClearDictionaryFromDeletedTS();
			}
			
			if (element == ElementType.Module && types.HasFlag(SettingsType.Module))
			{
				this.updateGridView(shellProvider);
			}
			
			if (types.HasFlag(SettingsType.TrackerIntervals) || types.HasFlag(SettingsType.Scheme))
			{
				this.updateSelectors(shellProvider);
			}
			
			// For group settings of a device, a compute-settings change is assumed unless the
			// previous settings for the current group or device compare equal to the current ones.
			// With no previous settings, the change is assumed.
			if (element == ElementType.TrackingDevice && types.HasFlag(SettingsType.Group))
			{
				bool settingsChanged = true;
				
				if (previousSettings != null)
				{
					SourceInfo currentSourceInfo;
					Guid currGroupOrDeviceGuid = ((ITripsSelectorProvider)this.baseShellProvider.TripsSelector).GetCurrentDeviceAndSourceInfo(this.mainSelectorModuleGuid(), out currentSourceInfo);
				
					var prevGrpDevIndSettings = previousSettings.getMyPrevSettings(SettingsType.Group, element, currGroupOrDeviceGuid, InheritType.CrossDownUp);
					settingsChanged = !InstalledModuleExtenders.settingsEquals(shellProvider.GetMySettings(SettingsType.Group, element, currGroupOrDeviceGuid, InheritType.CrossDownUp), prevGrpDevIndSettings);
				}
				
				this.recreateThread(shellProvider, true, settingsChanged, false);
			}
			
			// A Scheme change both reloads the selectors above and requests a recalculation here.
			if (types.HasFlag(SettingsType.Scheme))
			{
				this.recreateThread(shellProvider, true, false, false);
			}
		}
		
		/// <summary>
		/// Only the range start is taken; the file ID and flags are not used here.
		/// </summary>
		void ITripsSelector.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int fileID, DateTime currentUDT, bool correct, bool setParams)
		{
			if (this.panel != null)
			{
				this.panel.RangeStart = currentUDT;
			}
		}
		
		/// <summary>
		/// Needs applied arrays with file IDs and timestamps. Otherwise the call is ignored, and
		/// the panel picks the trip that contains the given file and time.
		/// </summary>
		void ITripsSelector.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int fileID, DateTime currentUDT, bool correct, bool setParams)
		{
			if (this.currArrays == null)
				return;
			var fileIDArr = this.currArrays.fileID;
			if (fileIDArr == null || fileIDArr.Length == 0)
				return;
			var udtArr = this.currArrays.udt;
			if (udtArr == null || udtArr.Length == 0)
				return;
			var panel = this.panel;
			if (panel == null)
				return;
			panel.SelectTripAtFile(fileID, currentUDT, fileIDArr, udtArr, correct, setParams);
		}
		
		public SharedTripInfo getSharedTripInfo()
		{
			var panel = this.panel;
			if (panel == null)
				return null;
			return panel.FocusedSharedTrip;
		}
		
		/// <summary>
		/// Returns null when the name is not among the applied parameters. Stage arrays are null
		/// when there is no panel.
		/// </summary>
		StageDataArrays ITripsSelector.GetCurrentTripStages(string name)
		{
			DevPrmsGroupInfo devPrmInfo;
			DevPrmInfo prmInfo = DevPrmsGroupInfo.getPrmInfoByName(name, this.currArrays, out devPrmInfo);
			if (prmInfo == null)
				return null;
			var panel = this.panel;
			StageArrays stageArrays = panel == null ? null : panel.GetStageArrays(name);
			return new StageDataArrays(prmInfo, this.currArrays, stageArrays);
		}
		
		/// <summary>
		/// This and the GetStatuses and GetSourceInfo overloads below evaluate at the panel's
		/// current time, and return null when there is no panel.
		/// </summary>
		SortedDictionary<string, object> ITripsSelector.GetParams(AGInterfaces.UI.IAutoGRAPHShell shellProvider, bool excludeComputes, IDisposable aga2Obj)
		{
			if (this.panel != null)
				return ((ITripsSelector)this).GetParams(shellProvider, this.panel.CurrentTime, excludeComputes, aga2Obj);
			return null;
		}
		
		/// <summary>
		/// Reports the worker state only. A replay that is pending after cancellation also counts
		/// as busy until the worker finishes.
		/// </summary>
		bool ITripsSelector.TripsSelectorIsBusy(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			return this.backgroundWorker.IsBusy;
		}
		
		SortedDictionary<string, DevSwitchPrmStatusInfo> ITripsSelector.GetStatuses(AGInterfaces.UI.IAutoGRAPHShell shellProvider, bool excludeComputes, IDisposable aga2Obj)
		{
			if (this.panel != null)
				return ((ITripsSelector)this).GetStatuses(shellProvider, this.panel.CurrentTime, excludeComputes, aga2Obj);
			return null;
		}
		
		SourceInfo ITripsSelector.GetSourceInfo(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			if (this.panel != null)
				return ((ITripsSelector)this).GetSourceInfo(shellProvider, this.panel.CurrentTime);
			return null;
		}

		/// <summary>
		/// Without a panel, these getters return DateTime.MinValue, and -1 for the file ID.
		/// </summary>
		DateTime ITripsSelector.GetZeroUDT(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			if (this.panel != null)
				return this.panel.RangeStart;
			return DateTime.MinValue;
		}

		DateTime ITripsSelector.GetCurrentUDT(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			if (this.panel != null)
				return this.panel.CurrentTime;
			return DateTime.MinValue;
		}

		int ITripsSelector.GetCurrentFileID(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			if (this.panel != null)
				return this.panel.activeIndex;
			return -1;
		}

		/// <summary>
		/// The two ends are put in order. RangeStart 12:00 with CurrentTime 10:00 gives the span
		/// 10:00 to 12:00.
		/// </summary>
		ReportTimeSpan ITripsSelector.GetSelectedUDT(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			var panel = this.panel;
			if (panel != null)
			{
				if (this.panel.RangeStart <= this.panel.CurrentTime)
				{
					return new ReportTimeSpan(this.panel.RangeStart, this.panel.CurrentTime);
				}
				return new ReportTimeSpan(this.panel.CurrentTime, this.panel.RangeStart);
			}
			return ReportTimeSpan.Empty;
		}

		/// <summary>
		/// Guid.Empty when there is no panel. recreateThread and InvalidSources pass this value as
		/// the module to look up and as the sender to match.
		/// </summary>
		public Guid mainSelectorModuleGuid()
		{
			if (this.panel != null)
			{
				return this.panel.SelectedModuleId;
			}
			return Guid.Empty;
		}
		
		public void updateGridView(IAutoGRAPHShell shellProvider)
		{
			var panel = this.panel;
			if (panel == null)
				return;
			panel.updateGridView(shellProvider);
		}
		
		public void ClearDictionaryFromDeletedTS()
		{
			var panel = this.panel;
			if (panel == null)
				return;
			panel.RemoveStaleBands();
		}
		
		public void updateSelectors(IAutoGRAPHShell shellProvider)
		{
			var panel = this.panel;
			if (panel == null)
				return;
			panel.ReloadSelectorItems(shellProvider);
		}

		/// <summary>
		/// Pushes a result into the panel: the fields of newArrays when it is present, nulls
		/// otherwise. It then notifies the shell of a source change, even when there is no panel:
		/// CoorsPrecisionChanged when compute settings changed, ModuleSpecific otherwise.
		/// </summary>
		public void updateEntriesDataGrid(IAutoGRAPHShell shellProvider, Guid currDeviceGuid, SharerInfo[] sharersInfo, bool outOfMemory, bool areaMode, AreaCalcResult areaCalcResult, DataArrays newArrays, DataArrays currArrays, bool restorePosition, bool updateDevicesChanged, bool computeSettingsChanged)
		{
			var panel = this.panel;
			if (panel != null)
			{
				// Element 0 of the module-individual settings is cast without a check, so those
				// settings must exist whenever the panel does.
				ModIndSettings.Position startPosition = ((ModIndSettings)shellProvider.GetMySettings(SettingsType.ModuleIndividual, ElementType.Module, default(Guid), InheritType.CrossDownUp)[0]).startPosition;
				// Compute-related arguments fall back to null, 0 or false when computeInfo is
				// absent. The device and compute change flags are merged into one argument.
				if (newArrays != null)
				    this.panel.ApplyTripsSelection(shellProvider, outOfMemory, areaMode, areaCalcResult, newArrays.tripPrmsGroupInfoArray, currArrays, newArrays.valArrays, 
				                                 newArrays.computeInfo != null ? newArrays.computeInfo.initInfo.gfArray : null, 
				                                 newArrays.computeInfo != null ? newArrays.computeInfo.initInfo.dvArray : null, 
				                                 newArrays.computeInfo != null ? newArrays.computeInfo.addrDisplayPriority : 0, 
				                                 newArrays.computeInfo != null ? newArrays.computeInfo.addDistanceToAddress : false, 
				                                 currDeviceGuid, 
				                                 sharersInfo, 
				                                 newArrays.trip, 
				                                 newArrays.totalTrip, 
				                                 newArrays.tripsInfo, 
				                                 newArrays.sharerIndexes, 
				                                 newArrays.sharer, 
				                                 newArrays.completedAreasByArea, 
				                                 newArrays.completedAreasByDevice, 
				                                 newArrays.loadersInfo != null ? newArrays.loadersInfo.Select(P => P.fileName).ToArray() : null, 
				                                 restorePosition, 
				                                 startPosition,  
				                                 updateDevicesChanged || computeSettingsChanged, 
				                                 true);
				else
					this.panel.ApplyTripsSelection(shellProvider, outOfMemory, areaMode, areaCalcResult, null, currArrays, null, null, null, 0, false, currDeviceGuid, 
				                                 sharersInfo, null, null, null, null, null, null, null, null, restorePosition, startPosition, updateDevicesChanged || computeSettingsChanged, 
				                                 true);
			}
			
			((ITripsSelectorProvider)shellProvider.TripsSelector).InvalidSources(computeSettingsChanged ? SourceChangeType.CoorsPrecisionChanged : SourceChangeType.ModuleSpecific, shellProvider.Guid, false, false, true);
		}
		
		/// <summary>
		/// A Default cursor hides the progress item, and any other cursor shows it. The area
		/// progress panel is hidden in every case; progressChanged shows it again.
		/// </summary>
		public void updateMouseCursor(Cursor cursor)
		{
			TripsSelectorPanel panel = this.panel;
			if (panel != null)
			{
				this.panel.optionsItem.Visibility = cursor == Cursors.Default ? BarItemVisibility.Never : BarItemVisibility.Always;
				this.panel.bottomPanel.Visible = false;
				this.panel.TripsGrid.Cursor = cursor;
			}
		}
		
		/// <summary>
		/// Without a panel there is nothing to run, so it returns null, and createThread then
		/// empties the data.
		/// </summary>
		public HandlerThreadPrms createHandlerThreadPrms(IAutoGRAPHShell baseShellProvider, IAutoGRAPHShell shellProvider, int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter, Guid deviceGuid, MultiTripInfo currMultiTripInfo, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan)
		{
			var panel = this.panel;
			if (panel != null)
			{
				Guid[] selectedGeoFences = getSelectedGeoFences(shellProvider, deviceGuid, this.panel.SharedSplitterIndex, this.panel.SharerCheckStates, this.panel.AreaModeChecked);
				
				// In area mode the splitter index becomes -1, and slave devices are collected even
				// if multi-trip is off. With neither area mode nor multi-trip, slave devices are
				// null.
				return new HandlerThreadPrms((AGInterfaces.UI.IAutoGRAPHShell)baseShellProvider, this.panel.SelectedModuleId, currMultiTripInfo, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter, 
				                              deviceGuid, sourceInfo, reportTimeSpan, this.panel.AreaModeChecked ? -1 : this.panel.SharedSplitterIndex, this.panel.SharerCheckStates, 
				                              this.panel.MultiTripsChecked || this.panel.AreaModeChecked ? getSelectedSlaveDevices(shellProvider, deviceGuid) : null, selectedGeoFences, this.panel.AreaModeChecked);
			}
			return null;
		}
		
		/// <summary>
		/// The devices selected in the shell other than the main one, or null when the shell
		/// returns none.
		/// </summary>
		static private Guid[] getSelectedSlaveDevices(IAutoGRAPHShell shellProvider, Guid deviceGuid)
		{
			var selectedDSDevices = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetSelectedDSDevices();
			if (selectedDSDevices == null)
				return null;
			return selectedDSDevices.Where(P => P != deviceGuid).ToArray();
		}
		
		/// <summary>
		/// Geofences are fetched only in area mode or when one of the active splitters is of the
		/// geofence type. Otherwise it returns null.
		/// </summary>
		static private Guid[] getSelectedGeoFences(IAutoGRAPHShell shellProvider, Guid deviceGuid, int splittersIndex, bool[] splitTripsArray, bool areaMode)
		{
			var splitters = getSplitters(shellProvider, deviceGuid, splittersIndex, splitTripsArray, null, ReportTimeSpan.Empty);
			if (!areaMode && !splitters.Any(P => ((CustomTripSharer)P).type == TripSharerType.GeoFence))
				return null;
			return ((ITripsSelectorProvider)shellProvider.TripsSelector).GetSelectedGeoFences();
		}
		
		/// <summary>
		/// The single entry point for recalculation requests. It counts the request, reloads
		/// splitters when the device or pending changes require it, then either launches at once or
		/// decides whether the running job still matches the request.
		/// </summary>
		public void recreateThread(IAutoGRAPHShell shellProvider, bool updateDevicesChanged, bool computeSettingsChanged, bool canStartPlaying)
		{
			// Requests before the scheme is loaded are dropped entirely, counters included.
			if (!schemeLoaded)
				return;
			// Counters persist while a job is busy, so the next launch or the completion handler
			// still sees that a device, compute or play request arrived.
			if (updateDevicesChanged)
				this.updateDevicesChangedCounter++;
			if (computeSettingsChanged)
				this.computeSettingsChangedCounter++;
			if (canStartPlaying)
				this.canStartPlayingCounter++;
			if (panel != null)
			{
				SourceInfo sourceInfo;
				Guid currGroupOrDeviceGuid = ((ITripsSelectorProvider)this.baseShellProvider.TripsSelector).GetCurrentDeviceAndSourceInfo(this.mainSelectorModuleGuid(), out sourceInfo);
				// Splitters are reloaded when the current device differs from the one in flight or
				// any device or compute change is pending.
				if (currGroupOrDeviceGuid != this._workPrms.deviceGuid || this.updateDevicesChangedCounter > 0 || this.computeSettingsChangedCounter > 0)
				{
					this.panel.LoadTripSplitters(this._workPrms.deviceGuid, currGroupOrDeviceGuid, computeSettingsChanged);
				}
			}
			
			if (!backgroundWorker.IsBusy)
			{
				// Idle worker: launch now. The counters have been handed to the job's parameters,
				// so they restart from zero.
				this.createThread(shellProvider, this.updateDevicesChangedCounter, this.computeSettingsChangedCounter, this.canStartPlayingCounter);
				this.updateDevicesChangedCounter = this.computeSettingsChangedCounter = this.canStartPlayingCounter = 0;
			}
			else
			{
				// hasChanges starts true, so every path that cannot prove the running job covers
				// this request ends in cancel and replay.
				bool hasChanges = true;
				lock (@lock)
				{
					// With no reported slave sources and no recorded launch sources there is
					// nothing to compare, and the job is cancelled.
					if (!((this.slaveSourcesInfo == null || this.slaveSourcesInfo.Length == 0) && this.neededSourceInfoArray.Length == 0))
					{
						SourceInfo sourceInfo;
						Guid currGroupOrDeviceGuid = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetCurrentDeviceAndSourceInfo(this.mainSelectorModuleGuid(), out sourceInfo);
						// A time span is used only for a source whose binFormatType is the type's
						// default value. Otherwise, and when there is no source, the empty span is
						// used.
						ReportTimeSpan reportTimeSpan = sourceInfo == null || sourceInfo.binFormatType != default(BinFormatType) ? ReportTimeSpan.Empty : ((ITripsSelectorProvider)shellProvider.TripsSelector).GetTimeSpan();
						var param = this.createHandlerThreadPrms(baseShellProvider, shellProvider, this.updateDevicesChangedCounter, this.computeSettingsChangedCounter, this.canStartPlayingCounter, currGroupOrDeviceGuid, this._currPrms.currMultiTripInfo, sourceInfo, reportTimeSpan);
						if (param != null)
						{
							// Comparison continues only when the request matches the job's
							// parameters and the pending counters equal those the job was launched
							// with. Launched with 0 pending, one new device change makes it 1, and
							// the job is cancelled.
							if (HandlerThreadPrmsCompare(this._workPrms, param) && this._workPrms.updateDevicesChangedCounter == param.updateDevicesChangedCounter && this._workPrms.computeSettingsChangedCounter == param.computeSettingsChangedCounter)
							{
								var sourcesInfo = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetSourceInfoArray(param.mainSelectorModuleGuid, param.deviceGuid, new [] { param.sourceInfo }, param.reportTimeSpan);
								
								SourceInfo[] sourceInfoArray = sourcesInfo.Item1;
								SourceInfo[] routeInfoArray = sourcesInfo.Item2;
								
								// When the job has reported its needs, every reported entry with
								// positive length must be found by file name in the current list
								// and compare equal. A match with the current first source is
								// skipped. Reported [A len 10, B len 0] against current [A', C]: A
								// matches A', which is first, and B is skipped, so the job
								// continues.
								if (this.slaveSourcesInfo != null && this.slaveRoutesInfo != null)
								{
									if (this.slaveSourcesInfo.Length <= sourceInfoArray.Length && this.slaveRoutesInfo.Length <= routeInfoArray.Length)
									{
										hasChanges = false;
										SourceInfo firstSourceInfo = sourceInfoArray[0];

										foreach(var sourceInfo0 in this.slaveSourcesInfo.Where(P => P.length > 0))
										{
											SourceInfo sourceInfo1 = sourceInfoArray.FirstOrDefault(P => P.fileName == sourceInfo0.fileName);
											if (sourceInfo1 == firstSourceInfo)
												continue;
											if (sourceInfo1 == null || !sourceInfo1.SourceEquals(sourceInfo0))
											{
												hasChanges = true;
												break;
											}
										}
										
										if (!hasChanges)
										{
											foreach(var sourceInfo0 in this.slaveRoutesInfo.Where(P => P.length > 0))
											{
												SourceInfo sourceInfo1 = routeInfoArray.FirstOrDefault(P => P.fileName == sourceInfo0.fileName);
												if (sourceInfo1 == null || !sourceInfo1.SourceEquals(sourceInfo0))
												{
													hasChanges = true;
													break;
												}
											}
										}
									}
								}
								else
								{
									// Without reported needs, the arrays recorded at launch must
									// have the same counts and be equal pair by pair in order.
									if ((this.neededSourceInfoArray.Length == sourceInfoArray.Length) && (this.neededRouteInfoArray.Length == routeInfoArray.Length))
									{
										hasChanges = false;
										for(int index = 0; index < sourceInfoArray.Length; ++index)
										{
											if (!this.neededSourceInfoArray[index].SourceEquals(sourceInfoArray[index]))
											{
												hasChanges = true;
												break;
											}
										}
										
										if (!hasChanges)
										{
											for(int index = 0; index < routeInfoArray.Length; ++index)
											{
												if (!this.neededRouteInfoArray[index].SourceEquals(routeInfoArray[index]))
												{
													hasChanges = true;
													break;
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// Unchanged inputs leave the running job alone. Otherwise it is cancelled and
				// marked for replay, and the completion handler relaunches with the still-pending
				// counters.
				if (!hasChanges)
				    return;
				this.allowRePlay = true;
				backgroundWorker.CancelAsync();
			}
		}
		
		/// <summary>
		/// Launches one computation for the current selection. With no panel it instead clears the
		/// shell data and the applied state, pushes an empty result and disables the bar items.
		/// </summary>
		public void createThread(IAutoGRAPHShell shellProvider, int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter)
		{
			// A direct launch supersedes any pending replay.
			this.allowRePlay = false;
			if (this.modified)
				return;
			SourceInfo sourceInfo;
			Guid currGroupOrDeviceGuid = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetCurrentDeviceAndSourceInfo(mainSelectorModuleGuid(), out sourceInfo);
			ReportTimeSpan reportTimeSpan = sourceInfo == null || sourceInfo.binFormatType != default(BinFormatType) ? ReportTimeSpan.Empty : ((ITripsSelectorProvider)shellProvider.TripsSelector).GetTimeSpan();
			var param = createHandlerThreadPrms(baseShellProvider, shellProvider, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter, currGroupOrDeviceGuid, this._currPrms.currMultiTripInfo, sourceInfo, reportTimeSpan);
			if (param != null)
			{
				var sourcesInfo = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetSourceInfoArray(param.mainSelectorModuleGuid, param.deviceGuid, new [] { param.sourceInfo }, param.reportTimeSpan);
				
				// Recorded before the run starts so a busy-time recreateThread has launch arrays
				// to compare against.
				neededSourceInfoArray = sourcesInfo.Item1;
				neededRouteInfoArray = sourcesInfo.Item2;

				HandlerThreadPrms.CopyPrms(param, this._workPrms);
				// The counters are written explicitly after CopyPrms, so _workPrms holds exactly
				// what this job was launched with for the comparison in recreateThread.
				this._workPrms.updateDevicesChangedCounter = param.updateDevicesChangedCounter;
				this._workPrms.computeSettingsChangedCounter = param.computeSettingsChangedCounter;
				this._workPrms.canStartPlayingCounter = param.canStartPlayingCounter;
				// True when the job differs from the applied parameters. doWork ORs it with the
				// counters into the flag it passes to the report computation.
				param.viewSettingsChanged = !HandlerThreadPrmsCompare(this._currPrms, param);
				backgroundWorker.RunWorkerAsync(param);

				if (sourceInfo != null)
				    ((ITripsSelectorProvider)shellProvider.TripsSelector).StartComputing(currGroupOrDeviceGuid, sourceInfo, reportTimeSpan);
				else
				    ((ITripsSelectorProvider)shellProvider.TripsSelector).ClearData();
			}
			else
			{
				((ITripsSelectorProvider)shellProvider.TripsSelector).ClearData();
				// The applied device becomes Guid.Empty, so later GetCurrentGroupOrDevice calls
				// report no device.
				this._currPrms.currMultiTripInfo = null;
				this._currPrms.deviceGuid = Guid.Empty;
				lock (@lock)
				{
					this.slaveSourcesInfo = null;
					this.slaveRoutesInfo = null;
				}
				this.currArrays = null;
				this.updateEntriesDataGrid(shellProvider, this._currPrms.deviceGuid, null, false, false, AreaCalcResult.AllMapsLoaded, null, null, false, updateDevicesChangedCounter > 0, computeSettingsChangedCounter > 0);
				this.mainButton.Enabled = false;
				this.tripsMenu.Enabled = false;
				this.secondaryButton.Enabled = false;
			}
			
			// The cursor is reset only when no job is running, as in the empty branch above.
			if (!backgroundWorker.IsBusy)
				updateMouseCursor(Cursors.Default);
		}
		
		/// <summary>
		/// Worker body. It computes the report for the requested device and stores the outcome in
		/// the parameters, which become the result. param.modified marks a report that differs from
		/// the one the job started with.
		/// </summary>
		private void doWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorkerWithToken bw = (BackgroundWorkerWithToken)sender;
			HandlerThreadPrms param = (HandlerThreadPrms)e.Argument;
			
			// A short pause lets a burst of requests cancel this job before any work starts.
			Thread.Sleep(200);
			var ct = bw.CancellationToken;
			
			if (!ct.IsCancellationRequested)
			{
				// The report call takes dictionaries keyed by device. Here each holds one entry,
				// for the main device.
				Dictionary<Guid, DataArrays> arraysDictionary = new Dictionary<Guid, DataArrays>();
				Dictionary<Guid, MultiTripInfo> multiTripInfoDictionary = new Dictionary<Guid, MultiTripInfo>();
				Dictionary<Guid, SourceInfo> sourcesInfoDictionary = new Dictionary<Guid, SourceInfo>();
				
				multiTripInfoDictionary.Add(param.deviceGuid, param.currMultiTripInfo);
				arraysDictionary.Add(param.deviceGuid, param.arrays);
				sourcesInfoDictionary.Add(param.deviceGuid, param.sourceInfo);
				// Progress from both callbacks goes to ReportProgress, and setNeededArrays lets
				// the computation report the sources and routes it needs.
				var multiTripInfoArray = ((IAutoGRAPHShell)param.shellProvider).TripsSelector.GetReportInfo(param.mainSelectorModuleGuid, multiTripInfoDictionary, param.viewSettingsChanged || param.updateDevicesChangedCounter > 0 || param.computeSettingsChangedCounter > 0, arraysDictionary, sourcesInfoDictionary, param.reportTimeSpan, param.splittersIndex, param.splitTripsArray, null, ImagesSize.Normal, ImagesSize.Normal, null, bw.CancellationToken, delegate(int progress, object userState) { bw.ReportProgress(progress, userState); }, delegate(int progress, object userState) { bw.ReportProgress(progress, userState); }, param.slaveGuidsArray, param.areaGuidsArray, setNeededArrays, param.areaMode, false);
				MultiTripInfo info = null;
				if (multiTripInfoArray != null)
				    multiTripInfoArray.TryGetValue(param.deviceGuid, out info);
				// A missing entry for the device gives null, which also counts as a change when
				// the job started with an info.
				if (param.currMultiTripInfo != info)
				{
					param.currMultiTripInfo = info;
					param.modified = true;
				}
			}
			// A cancelled job is reported as Cancelled only when modified is also set. Otherwise
			// the parameters come back normally, and allowRePlay decides what the completion
			// handler does.
			if (bw.CancellationToken.IsCancellationRequested && this.modified)
				e.Cancel = true;
			e.Result = param;
		}
		
		/// <summary>
		/// ReportProgressInfo updates the percentage on the options item, and while completed is
		/// zero it also switches to the AppStarting cursor. AreaProgressInfo shows the area
		/// progress panel and its bar. Other states are ignored.
		/// </summary>
		private void progressChanged(object sender, ProgressChangedEventArgs e)
		{
			var report = e.UserState as ReportProgressInfo;
			if (report != null)
			{
				var userState = (ReportProgressInfo)e.UserState;
				if (this.panel != null)
					this.panel.optionsItem.EditValue = userState.getPercent(e.ProgressPercentage);
				// updateMouseCursor with AppStarting makes the options item visible and hides the
				// area panel.
				if (userState.completed != 0)
					return;
				updateMouseCursor(Cursors.AppStarting);
				return;
			}
			if (!(e.UserState is AreaProgressInfo) || this.panel == null)
				return;
			if (!this.panel.bottomPanel.Visible)
			{
				this.panel.bottomPanel.Visible = true;
				this.panel.bottomPanel.BringToFront();
			}
			this.panel.progressBar.EditValue = e.ProgressPercentage;
		}
		
		/// <summary>
		/// Applies a finished job, or relaunches it when a replay was requested while it ran.
		/// </summary>
		private void backgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Cancelled results are discarded without touching the counters, which stay pending
			// for the next launch.
			if (e.Cancelled)
				return;
			
			HandlerThreadPrms param = (HandlerThreadPrms)e.Result;
			
			IAutoGRAPHShell shellProvider = param.shellProvider;
			// The flags combine the job's own counters with any that arrived after it was
			// launched.
			bool updateDevicesChanged = param.updateDevicesChangedCounter > 0 || this.updateDevicesChangedCounter > 0;
			bool computeSettingsChanged = param.computeSettingsChangedCounter > 0 || this.computeSettingsChangedCounter > 0;
			bool canStartPlaying = param.canStartPlayingCounter > 0 || this.canStartPlayingCounter > 0;
			// A replay discards these results and launches with the pending counters. Those
			// counters stay set until a later completion resets them.
			if (allowRePlay)
			{
				createThread(shellProvider, this.updateDevicesChangedCounter, this.computeSettingsChangedCounter, this.canStartPlayingCounter);
				return;
			}
			DataArrays newArrays = param.arrays;
			
			if (newArrays != null && newArrays.computeInfo != null)
			{
				// In area mode, map names come from the completed areas; otherwise from the trips.
				// Nulls are dropped and duplicates removed. The shell is told only when there are
				// maps or deleted area files.
				var maps = !newArrays.computeInfo.areaMode ? newArrays.tripsInfo == null ? null : newArrays.tripsInfo.Select(P => P.areaMapFileName).Where(P => P != null).Distinct().ToArray() : newArrays.completedAreasByArea == null ? null : newArrays.completedAreasByArea.Select(P => P.MapFileName).Where(P => P != null).Distinct().ToArray();
				if ((maps != null && maps.Any()) || (newArrays.deletedAreaFiles != null && newArrays.deletedAreaFiles.Any()))
					((ITripsSelectorProvider)shellProvider.TripsSelector).UpdateMapList(newArrays.deletedAreaFiles, maps);
			}

			// The worker is idle now, so the launch record is emptied; non-null empty arrays keep
			// Length readable in recreateThread.
			this.neededSourceInfoArray = new SourceInfo[0];
			this.neededRouteInfoArray = new SourceInfo[0];
			
			// Results are applied when the report changed, or when there is none, which empties
			// the view.
			if (param.modified || param.currMultiTripInfo == null)
			{
				// The position is kept only for the same device and when the source comparison
				// allows it.
				bool restorePosition = this._currPrms.deviceGuid == param.deviceGuid && SourceInfo.CanRestorePosition(this._currPrms.sourceInfo, param.sourceInfo);
				
				// From here on, queries and comparisons against _currPrms see this job.
				HandlerThreadPrms.CopyPrms(param, this._currPrms);
				
				lock (@lock)
				{
					this.slaveSourcesInfo = null;
					this.slaveRoutesInfo = null;
				}
				
				this.currArrays = param.arrays;
				
				SharerInfo[] sharersInfo = param.arrays.sharersInfo;
				
				// With no sharers in the result and an active splitter index, sharers come from
				// the device's group settings. With sharers [S0,S1,S2] and split flags
				// [true,false,true], S0 and S2 are used; flags of another length select all three.
				if (sharersInfo == null && this._currPrms.splittersIndex >= 0)
				{
					var devIndIntf = shellProvider.GetMySettings(SettingsType.Group, ElementType.TrackingDevice, this._currPrms.deviceGuid, InheritType.CrossDownUp);
					if (devIndIntf != null)
					{
						if ((devIndIntf.Length >= 1) && (devIndIntf[0] as GrpDevIndSettings != null))
						{
							var grpDevIndSettings = (GrpDevIndSettings)devIndIntf[0];
							if (grpDevIndSettings.sharers != null)
							{
								List<TripSharer> tripSharers = new List<TripSharer>();
								if (this._currPrms.splitTripsArray != null && this._currPrms.splitTripsArray.Length == grpDevIndSettings.sharers.Length)
								{
									for (int index = 0; index < this._currPrms.splitTripsArray.Length; ++index)
									{
										if (this._currPrms.splitTripsArray[index])
											tripSharers.Add(grpDevIndSettings.sharers[index]);
									}
								}
								else
									tripSharers.AddRange(grpDevIndSettings.sharers);
								sharersInfo = tripSharers.Select(P => new SharerInfo(((CustomTripSharer)P).caption, P.width, P.color, P.visible)).ToArray();
							}
						}
					}
				}
				
				var outOfMemory = false;
				AreaCalcResult areaCalcResult = AreaCalcResult.AllMapsLoaded;
				// The area result defaults to AllMapsLoaded and changes only when the master info
				// flags an area error. No area list gives MapsNotLoded; a geofence area creation
				// error gives Elapsed; no implement gives CurrZoomCantCalc; an empty area list
				// gives EmptyMaps.
				if (param.currMultiTripInfo != null)
				{
					if (param.currMultiTripInfo.masterOnlineInfo != null)
					{
						outOfMemory = param.currMultiTripInfo.masterOnlineInfo.outOfMemory;
						
						if (param.currMultiTripInfo.masterOnlineInfo.areaCalcError)
						{
							if (param.areaGuidsArray != null)
							{
                                if (!param.arrays.computeInfo.initInfo.geoFenceArrays.asAreasCreateError)
								{
									if (param.arrays.implement != null)
									{
										areaCalcResult = param.areaGuidsArray.Length == 0 ? AreaCalcResult.EmptyMaps : AreaCalcResult.AllMapsLoaded;
									}
									else
                                        areaCalcResult = AreaCalcResult.CurrZoomCantCalc;
								}
                                else
									areaCalcResult = AreaCalcResult.Elapsed;
							}
							else
                                areaCalcResult = AreaCalcResult.MapsNotLoded;
						}
					}
				}
				
				updateEntriesDataGrid(shellProvider, this._currPrms.deviceGuid, sharersInfo, outOfMemory, param.areaMode, areaCalcResult, param.arrays, currArrays, restorePosition, updateDevicesChanged, computeSettingsChanged);
				
				// The bar items are usable only when the applied arrays contain trip data.
				this.mainButton.Enabled = this.currArrays.trip != null;
				this.tripsMenu.Enabled = this.currArrays.trip != null;
				this.secondaryButton.Enabled = this.currArrays.trip != null;
				// Playback starts when the job or any later request asked for it.
				if (canStartPlaying)
				{
					((ITripsSelectorProvider)shellProvider.TripsSelector).PlayerStart(true);
				}
			}
			
			// Every applied or unchanged completion resets the cursor and clears the pending
			// counters.
			updateMouseCursor(Cursors.Default);
			this.updateDevicesChangedCounter = this.computeSettingsChangedCounter = this.canStartPlayingCounter = 0;
		}
		
		Guid ITripsSelector.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			return this._currPrms.deviceGuid;
		}
		
		/// <summary>
		/// The geofence and table visibility come from the applied compute info, and are null
		/// without it.
		/// </summary>
		Guid ITripsSelector.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
		{
			geoFenceInfo = this.currArrays == null || this.currArrays.computeInfo == null ? null : this.currArrays.computeInfo.geoFenceInfo;
			visibleGFTables = this.currArrays == null || this.currArrays.computeInfo == null ? null : this.currArrays.computeInfo.visibleGFTables;
			return this._currPrms.deviceGuid;
		}
		
		Guid ITripsSelector.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider, out SourceInfo sourceInfo)
		{
			sourceInfo = this._currPrms.sourceInfo;
			return this._currPrms.deviceGuid;
		}

	    /// <summary>
	    /// Maps source-change kinds to recalculation requests. Most kinds act only when the sender
	    /// is the panel's selected module; scheme, scripted parameter and zone time changes act for
	    /// any sender. Kinds not listed are ignored.
	    /// </summary>
	    public override void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
	    {
	        switch (changeType)
	        {
	            // A player position change requests a recalculation without any change flag, so a
	            // busy job is kept if its sources still match.
	            case SourceChangeType.PlayerPosition:
	        		if(senderGuid == this.mainSelectorModuleGuid())
				        this.recreateThread(shellProvider, false, false, false);
	                break;
				case SourceChangeType.SchemeInvalidated:
	            case SourceChangeType.ScriptedPrmsInvalidated:
	                recreateThread(shellProvider, false, false, false);
	                break;
				// New data or added navigation also asks for playback to start when the results
				// are applied.
				case SourceChangeType.NewDataSource:
	            case SourceChangeType.DataNavigationAdd:
					if (senderGuid == this.mainSelectorModuleGuid())
                        this.recreateThread(shellProvider, false, false, true);
	                break;
	            case SourceChangeType.InfoSource:
					if (senderGuid == this.mainSelectorModuleGuid())
						recreateThread(shellProvider, false, false, false);
	                break;
	            case SourceChangeType.CoorsPrecisionChanged:
					if (senderGuid == this.mainSelectorModuleGuid())
                        this.recreateThread(shellProvider, false, true, false);
	                break;
	            case SourceChangeType.DataGoneOrChanged:
					if (senderGuid == this.mainSelectorModuleGuid())
                        this.recreateThread(shellProvider, true, false, false);
	                break;
                // Zone time changes recalculate whatever the sender.
                case SourceChangeType.ZoneTimeChanged:
				    this.recreateThread(shellProvider, false, false, false);
                    break;
	        }
	    }
		
		/// <summary>
		/// Returns two empty arrays rather than null when no master info has been applied.
		/// </summary>
		Tuple<SourceInfo[], SourceInfo[]> ITripsSelector.GetSourceInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			if (this._currPrms.currMultiTripInfo == null || this._currPrms.currMultiTripInfo.masterOnlineInfo == null)
				return new Tuple<SourceInfo[], SourceInfo[]>(new SourceInfo[0], new SourceInfo[0]);
			return new Tuple<SourceInfo[], SourceInfo[]>(this._currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray, this._currPrms.currMultiTripInfo.masterOnlineInfo.routeInfoArray);
		}
		
		/// <summary>
		/// This call and the route calls below address the module and device of the last applied
		/// result, not the pending selection.
		/// </summary>
		DevPrmsGroupInfo[] ITripsSelector.GetDevPrmsGroupInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DevPrmsType type, ImagesSize imagesSize)
		{
            return ((IAutoGRAPHShell)shellProvider).TripsSelector.GetDevPrmsGroupInfoArray(this._currPrms.mainSelectorModuleGuid, this._currPrms.deviceGuid, type, imagesSize);
		}

		DevPrmsRouteInfo[] ITripsSelector.GetDevPrmsRouteInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			return ((ITripsSelectorProvider)((IAutoGRAPHShell)shellProvider).TripsSelector).GetDevPrmsRouteInfoArray(this._currPrms.mainSelectorModuleGuid, this._currPrms.deviceGuid);
		}

		void ITripsSelector.SetDevPrmsRoutes(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DevPrmsRouteInfo[] routes)
		{
			((ITripsSelectorProvider)((IAutoGRAPHShell)shellProvider).TripsSelector).SetDevPrmsRoutes(this._currPrms.mainSelectorModuleGuid, this._currPrms.deviceGuid, routes);
		}

		void ITripsSelector.DeleteDevPrmsRoutes(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid[] routesGuids)
		{
			((ITripsSelectorProvider)((IAutoGRAPHShell)shellProvider).TripsSelector).DeleteDevPrmsRoutes(this._currPrms.mainSelectorModuleGuid, this._currPrms.deviceGuid, routesGuids);
		}
		
		/// <summary>
		/// Copies the applied arrays into the caller's instance and returns the master info, or
		/// null before any result.
		/// </summary>
		OnlineInfo ITripsSelector.GetDataArrays(DataArrays arrays)
		{
			DataArrays.copy(this.currArrays, arrays);
			if (this._currPrms.currMultiTripInfo != null)
			{
				return this._currPrms.currMultiTripInfo.masterOnlineInfo;
			}
			return null;
		}

		DevPrmsGroupChartInfo[] ITripsSelector.GetCharts()
		{
			if (this.currArrays == null)
				return null;
			return this.currArrays.tabularPrmsGroupChartInfoArray;
		}

		/// <summary>
		/// Endpoint mode spans the applied timestamps, widened by slave tracks: the earliest first
		/// point in the first trip and the latest last point in the last trip. Other modes use the
		/// focused trip's span widened by all its tracks, and return null without a focused trip.
		/// With data from 08:00 to 18:00 and a slave track starting 07:30, the span starts at
		/// 07:30.
		/// </summary>
		ReportTimeSpanAndZone ITripsSelector.GetCurrentTimeSpanAndZone(AGInterfaces.UI.IAutoGRAPHShell shellProvider, TimeSpanType timeSpanType)
		{
			var currArrays = this.currArrays;
			if (currArrays == null)
				return null;
			var udtArr = this.currArrays.udt;
			if (udtArr == null || udtArr.Length == 0)
				return null;
			DateTime ret1;
			DateTime ret2;
			if (timeSpanType == TimeSpanType.Endpoint)
			{
				ret1 = udtArr.First();
				ret2 = udtArr.Last();

				if (currArrays.tripsInfo != null)
				{
					var multiTripInfo1 = currArrays.tripsInfo.First().multiTripInfo;
					if (multiTripInfo1 != null)
					{
						foreach (var time in multiTripInfo1.Select(P => P.Value.trackPoints).Where(P => P != null).Select(P => P.First().udt))
						{
							if (ret1 > time)
								ret1 = time;
						}
					}
					
					var multiTripInfo2 = currArrays.tripsInfo.Last().multiTripInfo;
					if (multiTripInfo2 != null)
					{
						foreach (var time in multiTripInfo2.Select(P => P.Value.trackPoints).Where(P => P != null).Select(P => P.Last().udt))
						{
							if (ret2 < time)
								ret2 = time;
						}
					}
				}
			}
			else
			{
				var timeSpain = getSharedTripInfo();
				if (timeSpain == null)
					return null;
				var startUdt = timeSpain.timeSpan.startDateTime;
				var endUdt = timeSpain.timeSpan.endDateTime;
				
				if (timeSpain.multiTripInfo != null)
				{
					foreach (var times in timeSpain.multiTripInfo.Select(P => P.Value.trackPoints).Where(P => P != null))
					{
						var sTime = times.First().udt;
						var eTime = times.Last().udt;
						if (startUdt > sTime)
							startUdt = sTime;
						if (endUdt < eTime)
						    endUdt = eTime;
					}
				}
				return new ReportTimeSpanAndZone(startUdt, endUdt, currArrays);
			}
			return new ReportTimeSpanAndZone(ret1, ret2, currArrays);
		}

		TripInfo ITripsSelector.GetCurrentTripInfo(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			var sharedTripInfo = getSharedTripInfo();
			return sharedTripInfo == null ? null : sharedTripInfo.rangeInfo;
		}

	    Dictionary<Guid, TripInfo> ITripsSelector.GetCurrentMultiTripInfo(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
	    {
	        var sharedTripInfo = getSharedTripInfo();
	        return sharedTripInfo == null ? null : sharedTripInfo.multiTripInfo;
	    }

		/// <summary>
		/// Maps the configured start position to history begin or end. Day mode chooses the end
		/// when the last trip ends within the past hour. It falls back to the end when there are no
		/// trips, and for any position not listed.
		/// </summary>
		PositionType ITripsSelector.GetStartPosition(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			switch(((ModIndSettings)((IAutoGRAPHShell)shellProvider).GetMySettings(SettingsType.ModuleIndividual, ElementType.Module, default(Guid), InheritType.CrossDownUp)[0]).startPosition)
			{
				case ModIndSettings.Position.First: return PositionType.HistoryBegin;
				case ModIndSettings.Position.Nothing: return PositionType.HistoryBegin;
				case ModIndSettings.Position.Last: return PositionType.HistoryEnd;
				case ModIndSettings.Position.Day:
					var arrays = this.currArrays;
					if (arrays == null)
						break;
					var tripsInfo = this.currArrays.tripsInfo;
					if (tripsInfo == null || tripsInfo.Length == 0)
						break;
					// The stored end time is taken as local time in the data's time zone, marked
					// Unspecified so the zone conversion below accepts it.
					DateTime now = new DateTime(tripsInfo.Last().timeSpanBySharer.endDateTime.Ticks, DateTimeKind.Unspecified);
					// A time skipped by a clock change is moved to one second before that hour:
					// 02:30 in a zone that skips 02:00 to 03:00 becomes 01:59:59.
					if (this.currArrays.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(now))
					{
						DateTime hourStart = now.Date;
						hourStart = hourStart.AddHours(now.Hour);
						now = hourStart.AddSeconds(-1.0);
					}
					now = TimeZoneInfo.ConvertTimeToUtc(now, this.currArrays.computeInfo.initInfo.timeZoneInfo);
					DateTime current = DateTime.UtcNow;

					// With UTC now at 10:00, a last trip ending at 09:30 UTC falls after 09:00 and
					// gives HistoryEnd; one ending at 08:30 gives HistoryBegin.
					if (current.AddHours(-1.0) < now)
					    return PositionType.HistoryEnd;
				    return PositionType.HistoryBegin;
			}
			return PositionType.HistoryEnd;
		}

		/// <summary>
		/// Interpolates time linearly between the found sample and the next one. With run
		/// [0,10,20], times t, t+60s, t+120s and a found index of 1, distance 15 gives
		/// (15-10)*60000/10 = 30000 ms, so t+90s. The last sample returns its own time, and a zero
		/// distance step returns MinValue.
		/// </summary>
		DateTime ITripsSelector.GetDateTimeByDist(AGInterfaces.UI.IAutoGRAPHShell shellProvider, double dist, PositionType positionType)
		{
			var arrays = this.currArrays;
			if (arrays == null)
				return DateTime.MinValue;
			var arrs0 = this.currArrays.udt;
			if (arrs0 == null)
				return DateTime.MinValue;
			var arrs1 = this.currArrays.run;
			if (arrs1 == null)
				return DateTime.MinValue;
			int curIndex = OtherExtenders.getIndexByDist(this.currArrays.run, dist, PositionType.HistoryEnd);
			if (curIndex == (this.currArrays.udt.Length - 1))
				return this.currArrays.udt[curIndex];
			int nextIndex = curIndex + 1;
			var deltaDist = this.currArrays.run[nextIndex] - this.currArrays.run[curIndex];
			if (deltaDist == 0.0)
				return DateTime.MinValue;
			var deltaInterval = this.currArrays.udt[nextIndex] - this.currArrays.udt[curIndex];
			var deltaUDTMs = deltaInterval.TotalMilliseconds;
			var intervalMs = (dist - this.currArrays.run[curIndex]) * deltaUDTMs / deltaDist;
			return this.currArrays.udt[curIndex].AddMilliseconds(intervalMs);
		}

		/// <summary>
		/// The inverse interpolation: with times t+60s and t+120s at runs 10 and 20 and a found
		/// index of 1, time t+90s gives 10 + 30000*10/60000 = 15. The last sample returns its own
		/// run, and a zero time step returns the run at the found index.
		/// </summary>
		double ITripsSelector.GetDistByDateTime(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime udt, PositionType positionType)
		{
			var arrays = this.currArrays;
			if (arrays == null)
				return 0.0;
			var arrs0 = this.currArrays.udt;
			if (arrs0 == null)
				return 0.0;
			var arrs1 = this.currArrays.run;
			if (arrs1 == null)
				return 0.0;

			int curIndex = OtherExtenders.getIndexByDateTime(this.currArrays.udt, udt, PositionType.HistoryEnd);
			if (curIndex == (this.currArrays.run.Length - 1))
				return this.currArrays.run[curIndex];
			int nextIndex = curIndex + 1;
			TimeSpan deltaInterval = this.currArrays.udt[nextIndex] - this.currArrays.udt[curIndex];
			double deltaUDTMs = deltaInterval.TotalMilliseconds;
			if (deltaUDTMs == 0.0)
				return this.currArrays.run[curIndex];
			TimeSpan intervalUDTMs = udt - this.currArrays.udt[curIndex];
			double intervalUDTMsD = intervalUDTMs.TotalMilliseconds;
			double deltaDist = this.currArrays.run[nextIndex] - this.currArrays.run[curIndex];
			var intervalDist = intervalUDTMsD * deltaDist / deltaUDTMs;
			return this.currArrays.run[curIndex] + intervalDist;
		}

		/// <summary>
		/// Builds a graph of one parameter against time or distance over the focused trip. It needs
		/// data with a real first timestamp, a parameter with a non-negative creation index and a
		/// focused trip; other axis types return null.
		/// </summary>
		GraphArrays ITripsSelector.GetCurrentTripGraph(AGInterfaces.UI.IAutoGRAPHShell shellProvider, string name0, AbscissType abscissType)
		{
			var arrays = this.currArrays;
			if (arrays == null)
				return null;
			var arrs0 = this.currArrays.udt;
			if (arrs0 == null || !arrs0.Any())
				return null;
			if (this.currArrays.udt[0] == DateTime.MinValue)
				return null;
			DevPrmsGroupInfo devPrmInfo0;
			DevPrmInfo prmInfo0 = DevPrmsGroupInfo.getPrmInfoByName(name0, this.currArrays, out devPrmInfo0);
			if (prmInfo0 == null || prmInfo0.creationIndex < 0)
				return null;
			SharedTripInfo sharedTripInfo = getSharedTripInfo();
			if (sharedTripInfo == null)
				return null;
			// The tabular arrays are read relative to the creation index: values at it, update
			// types at +1, and statuses at +5 for tabular parameters with statuses that are not
			// date values.
			var tabularArrs = this.currArrays.tabular;
			var valueArr = tabularArrs[prmInfo0.creationIndex + 1] as ValueUpdateType[];
			var qualityArr = prmInfo0.hasStatuses && prmInfo0.type == DeviceParameterType.Tabular && prmInfo0.returnType != ReturnType.DateAndTime ? tabularArrs[prmInfo0.creationIndex + 5] as int[] : null;
			var tabularArray = tabularArrs[prmInfo0.creationIndex];
			// Stages are looked up only when statuses exist, and the label array is sized to match
			// the statuses.
			var stageArrs0 = qualityArr != null ? this.getStagesByOrdinateName(sharedTripInfo, name0) : null;
			var stageArrs1 = stageArrs0 != null ? new String[qualityArr.Length] : null;
			if (abscissType == AbscissType.Time)
				return getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos, this.currArrays.computeInfo.initInfo.timeZoneInfo, this.currArrays.udt, valueArr, qualityArr, stageArrs1, stageArrs0, tabularArray, prmInfo0.returnType, this.currArrays.udt, ReturnType.DateAndTime, prmInfo0.maxLineDur);
			if (abscissType == AbscissType.Distance)
			{
				var runArrs = this.currArrays.run;
				if (runArrs == null)
					return null;
				return getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos, this.currArrays.computeInfo.initInfo.timeZoneInfo, this.currArrays.udt, valueArr, qualityArr, stageArrs1, stageArrs0, tabularArray, prmInfo0.returnType, runArrs, ReturnType.Double, prmInfo0.maxLineDur);
			}
			return null;
		}
		
		/// <summary>
		/// Plots parameter name0 against parameter name1 over the focused trip. Statuses are read
		/// for name0 only, and Signal values are excluded from them as well as date values.
		/// </summary>
		GraphArrays ITripsSelector.GetCurrentTripGraph(AGInterfaces.UI.IAutoGRAPHShell shellProvider, string name0, string name1)
		{
			DevPrmsGroupInfo devPrmInfo0;
			DevPrmInfo prmInfo0 = DevPrmsGroupInfo.getPrmInfoByName(name0, this.currArrays, out devPrmInfo0);
			if (prmInfo0 == null || prmInfo0.creationIndex < 0)
				return null;
			DevPrmsGroupInfo devPrmInfo1;
			DevPrmInfo prmInfo1 = DevPrmsGroupInfo.getPrmInfoByName(name1, this.currArrays, out devPrmInfo1);
			if (prmInfo1 == null || prmInfo1.creationIndex < 0)
				return null;
			SharedTripInfo sharedTripInfo = getSharedTripInfo();
			if (sharedTripInfo == null)
				return null;
			var tabularArrs = this.currArrays.tabular;
			var qualityArr = prmInfo0.hasStatuses && prmInfo0.type == DeviceParameterType.Tabular && prmInfo0.returnType != ReturnType.DateAndTime && prmInfo0.returnType != ReturnType.Signal ? tabularArrs[prmInfo0.creationIndex + 5] as int[] : null;
			var stageArrs0 = qualityArr == null ? (StatusStage[])null : this.getStagesByOrdinateName(sharedTripInfo, name0);
			return getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos, this.currArrays.computeInfo.initInfo.timeZoneInfo, this.currArrays.udt, tabularArrs[prmInfo0.creationIndex + 1] as ValueUpdateType[], qualityArr, stageArrs0 != null ? new String[qualityArr.Length] : null, stageArrs0, tabularArrs[prmInfo0.creationIndex], prmInfo0.returnType, tabularArrs[prmInfo1.creationIndex], prmInfo1.returnType, prmInfo0.maxLineDur);
		}
		
		/// <summary>
		/// Uses the caller's object when given. Otherwise it creates one just for this call and
		/// disposes it afterwards; the range and status overloads below follow the same rule.
		/// </summary>
		SortedDictionary<string, object> ITripsSelector.GetParams(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime udt, bool excludeComputes, IDisposable aga2Obj)
		{
			if (aga2Obj != null)
			{
				return getParams(shellProvider, udt, excludeComputes, aga2Obj);
			}
			
			using(var am2inter = ((IAutoGRAPHShell)shellProvider).CreateAga2Obj(false))
			{
				return getParams(shellProvider, udt, excludeComputes, am2inter);
			}
		}
		
		SortedDictionary<string, object> ITripsSelector.GetMultitripParams(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime udt, TrackPoint[] trackPoints, bool excludeComputes)
		{
			return getMultitripParams(udt, excludeComputes, trackPoints);
		}
		
		/// <summary>
		/// Returns every parameter's value at udt, keyed by name and add-value type. Entries that
		/// are themselves DevPrmInfo are read directly, and the others are groups whose members are
		/// read. It returns null when any required array is missing or empty.
		/// </summary>
		SortedDictionary<string, object> getParams(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime udt, bool excludeComputes, IDisposable aga2Obj)
		{
			var arrays = this.currArrays;
			if (arrays == null)
				return null;
			var prmsGroupInfoArray = currArrays.tabularPrmsGroupInfoArray;
			if (prmsGroupInfoArray == null)
				return null;
			var udtArr = this.currArrays.udt;
			if (udtArr == null || udtArr.Length == 0)
				return null;
			var tabularArr = this.currArrays.tabular;
			if (tabularArr == null || tabularArr.Length == 0)
				return null;
			
			// Address display defaults to Never without distance when no compute info is applied.
			var addressDisplayPriority = AddressDisplayPriority.Never;
			var addDistanceToAddress = false;
			if (this.currArrays != null && this.currArrays.computeInfo != null)
			{
				addressDisplayPriority = this.currArrays.computeInfo.addrDisplayPriority;
				addDistanceToAddress = this.currArrays.computeInfo.addDistanceToAddress;
			}
			
			// The upper index steps to the next sample only when the found sample is before udt.
			// With samples 10:00 and 10:05 and a found index of 0, query 10:02 gives 0 and 1; past
			// the last sample both stay on the last one.
			int indexLEUDT = OtherExtenders.getIndexByDateTime(udtArr, udt);
			int indexGTUDT = indexLEUDT;
			if (udtArr[indexGTUDT] < udt)
			{
				if (indexGTUDT < udtArr.Length - 1)
					indexGTUDT += 1;
			}
			
			SortedDictionary<string, object> paramsDict = new SortedDictionary<string, object>();
			
			for(int prmsGroupInfoIndex = 0; prmsGroupInfoIndex < prmsGroupInfoArray.Length; ++prmsGroupInfoIndex)
			{
				if ((object)prmsGroupInfoArray[prmsGroupInfoIndex] is DevPrmInfo)
				{
					DevPrmInfo prmInfo0 = (DevPrmInfo)prmsGroupInfoArray[prmsGroupInfoIndex];
					
					bool needAdded = false;
					DevSwitchPrmStatusInfo[] statuses = null;
					// excludeComputes evaluates every parameter as a System kind. Null values are
					// left out of the result.
					object value = getTripParametr(shellProvider, addressDisplayPriority, addDistanceToAddress, aga2Obj, prmInfo0, excludeComputes ? DeviceParameterKind.System : prmInfo0.kind, tabularArr, this.currArrays.valArrays, this.currArrays.computeInfo.initInfo.gfArray, this.currArrays.computeInfo.initInfo.dvArray, indexLEUDT, indexGTUDT, udtArr, udt, ref needAdded, ref statuses);
					
					// Name and add-value type must be unique across all entries and groups, since
					// SortedDictionary.Add throws on a repeated key.
					if (value != null)
						paramsDict.Add(prmInfo0.name + "," + prmInfo0.addValueType.ToString(), value);
				}
				else
				{
					DevPrmInfo[] prmsArray = prmsGroupInfoArray[prmsGroupInfoIndex].devPrmInfoArray;
					
					for(int prmArrIndex = 0; prmArrIndex < prmsArray.Length; ++prmArrIndex)
					{
						DevPrmInfo prmInfo1 = prmsArray[prmArrIndex];
						
						bool needAdded = false;
						DevSwitchPrmStatusInfo[] statuses = null;
						object value = getTripParametr(shellProvider, addressDisplayPriority, addDistanceToAddress, aga2Obj, prmInfo1, excludeComputes ? DeviceParameterKind.System : prmInfo1.kind, tabularArr, this.currArrays.valArrays, this.currArrays.computeInfo.initInfo.gfArray, this.currArrays.computeInfo.initInfo.dvArray, indexLEUDT, indexGTUDT, udtArr, udt, ref needAdded, ref statuses);
						
						if (value != null)
							paramsDict.Add(prmInfo1.name + "," + prmInfo1.addValueType.ToString(), value);
					}
				}
			}
			
			return paramsDict;
		}
		
		/// <summary>
		/// The same lookup over a caller's track points instead of the applied arrays. It returns
		/// null without arrays or track points, and an empty dictionary when no parameter list is
		/// applied.
		/// </summary>
		SortedDictionary<string, object> getMultitripParams(DateTime udt, bool excludeComputes, TrackPoint[] trackPoints)
		{
			var arrays = this.currArrays;
			if (arrays == null)
				return null;

			var trackPointsArr = trackPoints;
			if (trackPointsArr == null)
				return null;
			var cArrCount = trackPoints.Length;
			if (cArrCount == 0)
				return null;

			// The bracketing indices follow the same rule as in getParams, here against the track
			// point timestamps.
			int indexLEUDT = OtherExtenders.getIndexByDateTime(trackPointsArr, udt);
			int indexGTUDT = indexLEUDT;
			if (trackPointsArr[indexGTUDT].udt < udt)
			{
				if (indexGTUDT < cArrCount - 1)
					indexGTUDT += 1;
			}
			
			SortedDictionary<string, object> paramsDict = new SortedDictionary<string, object>();
			
			var prmsGroupInfoArray = arrays.tabularPrmsGroupInfoArray;
			if (prmsGroupInfoArray == null)
				return paramsDict;
			
			for(int prmsGroupInfoIndex = 0; prmsGroupInfoIndex < prmsGroupInfoArray.Length; ++prmsGroupInfoIndex)
			{
				if ((object)prmsGroupInfoArray[prmsGroupInfoIndex] is DevPrmInfo)
				{
					DevPrmInfo prmInfo0 = (DevPrmInfo)prmsGroupInfoArray[prmsGroupInfoIndex];
					
					object value = getMultitripParametr(prmInfo0, excludeComputes ? DeviceParameterKind.System : prmInfo0.kind, trackPoints, indexLEUDT, indexGTUDT, udt, arrays.computeInfo.initInfo.timeZoneInfo);
					
					if (value != null)
						paramsDict.Add(prmInfo0.name + "," + prmInfo0.addValueType.ToString(), value);
				}
				else
				{
					DevPrmInfo[] prmsArray = prmsGroupInfoArray[prmsGroupInfoIndex].devPrmInfoArray;
					
					for(int prmArrIndex = 0; prmArrIndex < prmsArray.Length; ++prmArrIndex)
					{
						DevPrmInfo prmInfo1 = prmsArray[prmArrIndex];
						
						object value = getMultitripParametr(prmInfo1, excludeComputes ? DeviceParameterKind.System : prmInfo1.kind, trackPoints, indexLEUDT, indexGTUDT, udt, arrays.computeInfo.initInfo.timeZoneInfo);
						
						if (value != null)
							paramsDict.Add(prmInfo1.name + "," + prmInfo1.addValueType.ToString(), value);
					}
				}
			}
			
			return paramsDict;
		}
		
		Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> ITripsSelector.GetParams(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime startUDT, DateTime endUDT, bool excludeComputes, IDisposable aga2Obj)
		{
			if (aga2Obj != null)
			{
				return getParams(shellProvider, startUDT, endUDT, excludeComputes, aga2Obj);
			}

			using(var am2inter = ((IAutoGRAPHShell)shellProvider).CreateAga2Obj(false))
			{
				return getParams(shellProvider, startUDT, endUDT, excludeComputes, am2inter);
			}
		}
		
		SortedDictionary<string, DevSwitchPrmStatusInfo> ITripsSelector.GetStatuses(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime udt, bool excludeComputes, IDisposable aga2Obj)
		{
			if (aga2Obj != null)
			{
				return getStatuses(shellProvider, udt, excludeComputes, aga2Obj);
			}
			
			using(var am2inter = ((IAutoGRAPHShell)shellProvider).CreateAga2Obj(false))
			{
				return getStatuses(shellProvider, udt, excludeComputes, am2inter);
			}
		}

		/// <summary>
		/// Finds the source file of the sample at udt. The top byte of a file ID, minus one,
		/// indexes the master source list: an ID of (3 &lt;&lt; 24) + 17 gives index 2. When the
		/// samples on either side of udt come from different sources, it returns null.
		/// </summary>
		SourceInfo ITripsSelector.GetSourceInfo(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime udt)
		{
			var multiTripInfo = this._currPrms.currMultiTripInfo;
			if (multiTripInfo == null)
				return null;
			var masterOnlineInfo = this._currPrms.currMultiTripInfo.masterOnlineInfo;
			if (masterOnlineInfo == null)
				return null;
			var arrKeys = this._currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray;
			if (arrKeys == null)
				return null;
			if (this.currArrays == null || this.currArrays.tabularPrmsGroupInfoArray == null)
				return null;
			var arrUdt = this.currArrays.udt;
			if (arrUdt == null || arrUdt.Length == 0)
				return null;
			var fileIDArr = currArrays.fileID;
			if (fileIDArr == null || fileIDArr.Length == 0)
				return null;
			int indexOfUDTLowerEven = OtherExtenders.getIndexByDateTime(arrUdt, udt);
			int indexOfUDTUp = indexOfUDTLowerEven;
			if (arrUdt[indexOfUDTUp] < udt)
			{
				if (indexOfUDTUp < arrUdt.Length - 1)
					indexOfUDTUp += 1;
			}
			int sourceInfoIdx = (fileIDArr[indexOfUDTLowerEven] >> 24) - 1;
			int nextSourceIdx = (fileIDArr[indexOfUDTUp] >> 24) - 1;
			if (sourceInfoIdx != nextSourceIdx)
			    return null;
			return this._currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray[sourceInfoIdx];
		}
		
		Guid[] ITripsSelector.GetSelectedGeoFences(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			return ((ITripsSelectorProvider)((IAutoGRAPHShell)shellProvider).TripsSelector).GetSelectedGeoFences();
		}

		/// <summary>
		/// System, scripted and composite values are interpolated at udt between the two bracketing
		/// track points, and both must be available. Native-state and external-option values take
		/// the later point, binary and external-input values the earlier one, and other kinds give
		/// null.
		/// </summary>
		static private Object getMultitripParametr(DevPrmInfo prmInfo, DeviceParameterKind deviceParameterKind, TrackPoint[] trackPoints, int indexLEUDT, int indexGTUDT, DateTime udt, TimeZoneInfo timeZoneInfo)
		{
			Array intermediateArr;
			
			switch(deviceParameterKind)
			{
				case DeviceParameterKind.System:
				case DeviceParameterKind.Scripted:
				case DeviceParameterKind.Composite:
				{
					Object leEvenObj = getMultitripMinMaxParametrByName(prmInfo, trackPoints[indexLEUDT], timeZoneInfo);
					if (leEvenObj == null)
						return null;
					
					Object geOddObj = getMultitripMinMaxParametrByName(prmInfo, trackPoints[indexGTUDT], timeZoneInfo);
					if (geOddObj == null)
						return null;
					
					// A two-element array of the parameter's return type feeds the type-specific
					// interpolator, which takes the two timestamps and the query time.
					intermediateArr = Array.CreateInstance(DevPrmInfo.returnTypes[(int)prmInfo.returnType], 2);
					ArrayOperations.set[(int)prmInfo.returnType](intermediateArr, leEvenObj, 0);
					ArrayOperations.set[(int)prmInfo.returnType](intermediateArr, geOddObj, 1);
					return ArrayOperations.smootherInProp[(int)prmInfo.returnType](intermediateArr, 0, 1, new [] { trackPoints[indexLEUDT].udt, trackPoints[indexGTUDT].udt }, udt);
				}
				case DeviceParameterKind.ScriptedNativeState:
				case DeviceParameterKind.ScriptedExternalOptions:
					return getMultitripMinMaxParametrByName(prmInfo, trackPoints[indexGTUDT], timeZoneInfo);
				case DeviceParameterKind.Binary:
				case DeviceParameterKind.ScriptedExternalInputs:
					return getMultitripMinMaxParametrByName(prmInfo, trackPoints[indexLEUDT], timeZoneInfo);
			}	
			return null;
		}
		
		/// <summary>
		/// Only longitude, latitude, altitude, time and speed can be read from a track point. The
		/// time is converted from UTC into the data's zone, and other names give null.
		/// </summary>
		static private Object getMultitripMinMaxParametrByName(DevPrmInfo prmInfo, TrackPoint trackPoint, TimeZoneInfo timeZoneInfo)
		{
			var name = prmInfo.name;
			if (name == SystemDevPrms.longt.name)
				return trackPoint.coordinates.longitude;
			if (name == SystemDevPrms.latt.name)
				return trackPoint.coordinates.latitude;
			if (name == SystemDevPrms.alt.name)
				return trackPoint.coordinates.altitude;
			if (name == SystemDevPrms.udt.name)
				return TimeZoneInfo.ConvertTimeFromUtc(trackPoint.udt, timeZoneInfo);
			if (name == SystemDevPrms.speed.name)
				return trackPoint.speed;
			return null;
		}

		/// <summary>
		/// Lists the shell's selectable devices and groups for a lookup editor. Items are sorted by
		/// ModuleInfo.Compare, repeated captions get the module name appended, and items without
		/// module info are left out.
		/// </summary>
		static public LookUpEditItem[] getSelectorItems(AGInterfaces.UI.IAutoGRAPHShell shellProvider, string currName, ref int currIndex)
		{
			var items = ((ITripsSelectorProvider)((IAutoGRAPHShell)shellProvider).TripsSelector).GetDeviceSelectorGuidArray();
			if (items == null)
				return new LookUpEditItem[0];
			var lenItems = items.Length;
			ModuleInfo[] ModuleInfoItems = new ModuleInfo[lenItems];
			int index0 = 0;
			foreach(var guidPrms in items)
			{
				ModuleInfoItems[index0++] = ((IAutoGRAPHShell)shellProvider).GetModuleInfo(guidPrms);
			}

			// sort items first
			for(int index1 = 0; index1 < lenItems - 1; ++index1)
			{
				// The items and their module infos are swapped together so both arrays keep the
				// same order.
				for(int index2 = index1 + 1; index2 < lenItems; ++index2)
				{
					if (ModuleInfo.Compare(ModuleInfoItems[index1], ModuleInfoItems[index2]) > 0)
					{
						var before = items[index1];
						var beforeModule = ModuleInfoItems[index1];
						items[index1] = items[index2];
						ModuleInfoItems[index1] = ModuleInfoItems[index2];
						items[index2] = before;
						ModuleInfoItems[index2] = beforeModule;
					}
				}
			}

			var values = new List<LookUpEditItem>(lenItems);
			
			bool[] hasRepeat = new bool[lenItems];
			// Only neighbours after sorting are compared, case-insensitively, so equal captions
			// are found when the sort places them side by side. Captions "Truck", "truck", "Van"
			// mark the first two, which get " -- " and their names appended.
			for(int index1 = 0, index2 = 1; index2 < lenItems; ++index1, ++index2)
			{
				if (string.Compare(ModuleInfoItems[index1] != null ? ModuleInfoItems[index1].Caption : null, ModuleInfoItems[index2] == null ? null : ModuleInfoItems[index2].Caption, true) == 0)
				{
					bool value;
					hasRepeat[index2] = value = true;
					hasRepeat[index1] = value; 
				}
			}

			for(int index1 = 0; index1 < lenItems; ++index1)
			{
				var moduleInfo = ModuleInfoItems[index1];
				if (moduleInfo == null)
					continue;
				
				var itemValue = moduleInfo.Caption;
				if (hasRepeat[index1])
				{
					itemValue += " -- " + moduleInfo.Name;
				}
				// currIndex is the position in the returned list, which skips null items. It is
				// left unchanged when no name matches.
				if (moduleInfo.Name == currName)
					currIndex = values.Count;
				values.Add(new LookUpEditItem(items[index1], itemValue));
			}
			return values.ToArray();
		}
		
		/// <summary>
		/// Strict comparison: null and an empty array differ. Null against new bool[0] gives false
		/// here but true in isEqual.
		/// </summary>
		private bool isVeryEqual<T0>(T0[] vArray, T0[] cArray) where T0 : IEquatable<T0>
		{
			if (vArray == cArray)
				return true;
			if (vArray == null || cArray == null)
				return false;
			if (vArray.Length != cArray.Length)
				return false;
			for(int index = 0, lenghtA = vArray.Length; index < lenghtA; ++index)
			{
				if (!vArray[index].Equals(cArray[index]))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Lenient comparison: null and empty arrays count as equal; otherwise lengths and each
		/// element must match.
		/// </summary>
		private bool isEqual<T0>(T0[] vArray, T0[] cArray) where T0 : IEquatable<T0>
		{
			if (vArray == cArray)
				return true;
			int lenghtA = vArray != null ? vArray.Length : 0;
			int lenghtB = cArray != null ? cArray.Length : 0;
			if (lenghtA == 0 && lenghtB == 0)
				return true;
			if (vArray == null || cArray == null)
				return false;
			if (lenghtA != lenghtB)
				return false;
			for(int index = 0; index < lenghtA; ++index)
			{
				if (!vArray[index].Equals(cArray[index]))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Decides whether two jobs request the same computation. Counters and multi-trip info are
		/// not compared; split flags are compared strictly, and slave and area lists leniently.
		/// </summary>
		public bool HandlerThreadPrmsCompare(HandlerThreadPrms prms1, HandlerThreadPrms prms2)
		{
			if (prms1.mainSelectorModuleGuid == prms2.mainSelectorModuleGuid && 
			    prms1.deviceGuid == prms2.deviceGuid && 
			    SourceInfo.Equals(prms1.sourceInfo, prms2.sourceInfo) && 
			    prms1.reportTimeSpan == prms2.reportTimeSpan && 
			    prms1.splittersIndex == prms2.splittersIndex && 
			    this.isVeryEqual(prms1.splitTripsArray, prms2.splitTripsArray) && 
			    this.isEqual(prms1.slaveGuidsArray, prms2.slaveGuidsArray) && 
			    this.isEqual(prms1.areaGuidsArray, prms2.areaGuidsArray) && 
			    prms1.areaMode == prms2.areaMode)
				return true;
			return false;
		}
		
		/// <summary>
		/// Called by the report computation with the sources and routes it needs. recreateThread
		/// checks them while a job is busy, and they are cleared whenever results are applied.
		/// </summary>
		protected void setNeededArrays(SourceInfo[] neededSourceInfoArray, SourceInfo[] neededRouteInfoArray)
		{
			lock(this.@lock)
			{
				this.slaveSourcesInfo = neededSourceInfoArray;
				this.slaveRoutesInfo = neededRouteInfoArray;
			}
		}
	}
}
