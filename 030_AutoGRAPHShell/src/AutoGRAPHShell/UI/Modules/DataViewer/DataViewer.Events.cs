/*
 * Reacts to settings and source changes for the viewer module and drives one background worker
 * that loads device data for the panel. RecreateThread starts the worker through RunDataHandler
 * when it is idle. When the worker is busy, RecreateThread compares freshly resolved source
 * parameters with the args_ snapshot of the running job and cancels it on any difference, setting
 * repeatThreadCreation so that the completion handler starts a new run. RunDataHandler also
 * compares against the settingsRepVal_ snapshot of the last applied result to mark view settings
 * as changed. Close sets isClosed and detaches the worker handlers, so no further run starts.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
	partial class DataViewer
	{
		/// <summary>
		/// Pending forced reload. It is passed on as the modified flag of the next run, and while
		/// it is set a busy worker is cancelled without any comparison.
		/// </summary>
		private bool recreateThread;
		/// <summary>
		/// Tells the completion handler to start a new run and discard the result; RunDataHandler
		/// clears it before doing anything else.
		/// </summary>
		private bool repeatThreadCreation;
		/// <summary>
		/// Set by Close; RunDataHandler returns at once when it is set, so no run starts after
		/// closing.
		/// </summary>
		private bool isClosed;
		/// <summary>
		/// The single worker; its argument is a HandlerThreadPrms, and the completion handler reads
		/// the same type back from the result.
		/// </summary>
		private readonly BackgroundWorkerWithToken dataHandler;

		/// <summary>
		/// Source lists resolved when the current run started. They are emptied once a result is
		/// applied, and while empty a busy worker is cancelled without comparison.
		/// </summary>
		private SourceInfo[] tsSources;
		private SourceInfo[] dsSources;
		/// <summary>
		/// Snapshot of the parameters of the most recently started run, which RecreateThread checks
		/// to decide whether that run is still valid.
		/// </summary>
		private SourceModuleInfo args_sourceModuleInfo;
		private Guid args_tsDeviceGuid;
		private Guid args_dsDeviceGuid;
		private int args_entriesLimit;
		private ReportTimeSpan args_reportTimeSpan;
		/// <summary>
		/// Fed into every new run; it is taken from the last applied result and cleared when no
		/// parameters can be built.
		/// </summary>
		private OnlineInfo args_currOnlineInfo;
		/// <summary>
		/// Snapshot of the parameters of the last result applied to the panel. It drives
		/// viewSettingsChanged and the keepArrays decision.
		/// </summary>
		private SourceModuleInfo settingsRepVal_sourceModuleInfo;
		private Guid settingsRepVal_tsDeviceGuid;
		private Guid settingsRepVal_dsDeviceGuid;
		private SourceInfo settingsRepVal_tsSourceInfo;
		private int settingsRepVal_entriesLimit;
		private ReportTimeSpan settingsRepVal_reportTimeSpan;


		#region Интерфейс IAutoGRAPHModule (AutoGRAPH Module Interface)

		/// <summary>
		/// Server log entries are not handled by this module.
		/// </summary>
		void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(IAutoGRAPHShell shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid devGuid)
		{
		}
		
		#endregion

		#region Элементы управления модуля

		/// <summary>
		/// The first shell provider seen becomes baseShellProvider and later calls do not replace
		/// it. The UI panel gets RecreateThread as a callback so it can request reloads itself.
		/// Only the Individual common-options sheet is supplied; other requests get null.
		/// </summary>
		public ModuleControl[] GetModuleControls(IAutoGRAPHShell baseShellProvider, SettingsType type,
			ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject,
			object grpComSettingsObject, object devComSettingsObject)
		{
			if (this.baseShellProvider == null)
			{
				this.baseShellProvider = baseShellProvider;
			}

			if (type == SettingsType.UI)
			{
				return new ModuleControl[] { new DataViewerPanel { Shell = baseShellProvider, recreateThread = RecreateThread } };
			}
			if (type == SettingsType.ComOptSheet)
			{
				if (element == ElementType.Individual)
				{
					return new ModuleControl[] { new DataViewerModComOptSheet() };
				}
			}

			return null;
		}

		#endregion


		//  Принимает информацию о событии изменения настроек
		//      types хранит информацию об изменившихся параметрах настроек (используя флаги).
		//      element - тип элемента, затронутого изменениями.
		public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element,
			PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

			//  В зависимости от типа изменений, передаем их обработчикам.
			if (element == ElementType.Individual)
			{
				// The flags are tested independently, so one change can trigger several refreshes.
				// A Source change runs LoadFiles and then RefreshSourceItems.
				if (types.HasFlag(SettingsType.ComOptSheet))
				{
					RefreshView((IAutoGRAPHShell)shellProvider);
				}
				if (types.HasFlag(SettingsType.Source))
				{
					LoadFiles((IAutoGRAPHShell)shellProvider);
				}
				if (types.HasFlag(SettingsType.Source) || types.HasFlag(SettingsType.DownloadedData))
				{
					RefreshSourceItems((IAutoGRAPHShell)shellProvider);
				}
			}
		}

		/// <summary>
		/// Holds the device of the last applied result, or Guid.Empty after parameters could not be
		/// built.
		/// </summary>
		Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider)
		{
			return currDeviceGuid;
		}
		
		Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(IAutoGRAPHShell shellProvider)
		{
			return Guid.Empty;
		}
		
		/// <summary>
		/// Only the row position and TS selection are passed to the panel's sync.
		/// </summary>
		void AGInterfaces.UI.IViewer.SetCurrentEntry(IAutoGRAPHShell shellProvider, int index, DateTime dateTime, PositionType refPosType,
			bool select_TS, bool useZeroEntryTime, ReportTimeSpanAndType refTimespanAndType)
		{
			var panels = shellProvider.GetMyPanels();

			if (panels[0] is DataViewerPanel panel)
			{
				panel.SyncSelectedRow(index, dateTime, refPosType, select_TS);
			}
		}

		void AGInterfaces.UI.IViewer.SetZeroEntry(IAutoGRAPHShell shellProvider, int index, DateTime dateTime, PositionType refPosType,
			bool select_TS, bool show, ReportTimeSpanAndType refTimespanAndType)
		{
		}


		/// <summary>
		/// Starts the worker if it is idle; otherwise decides whether the running job must be
		/// cancelled and redone. Force keeps recreateThread set until a run actually starts with
		/// it.
		/// </summary>
		private void RecreateThread(IAutoGRAPHShell shellProvider, bool force)
		{
			HandlerThreadPrms prms;
			SourceInfo[] args_tsSourceInfoArray, args_dsSourceInfoArray;
			Guid currDSGroupOrDeviceGuid, currTSGroupOrDeviceGuid;
			SourceInfo currTSDeviceInfo;
			bool changed, sameSettings;


			if (force)
				this.recreateThread = true;

			if (!this.dataHandler.IsBusy)
			{
				this.RunDataHandler(shellProvider, this.recreateThread);
				this.recreateThread = false;
				return;
			}

			// Assumed changed, so a forced call, empty source lists, null parameters or a source
			// type other than DataBase or TripsSelector all end in cancellation.
			changed = true;
			if (!this.recreateThread && this.tsSources.Length != 0)
			{
				var viewer = (IViewerProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).Viewer;
				currTSGroupOrDeviceGuid = viewer.GetCurrentTSGroupOrDevice(out currTSDeviceInfo);
				currDSGroupOrDeviceGuid = viewer.GetCurrentDSGroupOrDevice();

				prms = CreateHandlerThreadPrms((IAutoGRAPHShell)this.baseShellProvider, shellProvider, this.args_currOnlineInfo,
					this.recreateThread, currTSGroupOrDeviceGuid, currTSDeviceInfo, currDSGroupOrDeviceGuid);
				if (prms != null)
				{
					sameSettings = false;
					args_tsSourceInfoArray = null;
					args_dsSourceInfoArray = null;

					if (prms.sourceModuleInfo.type == SourceModuleInfo.Type.DataBase)
					{
						var dbInfo = viewer.GetSourceInfoArray(prms.sourceModuleInfo.guid,
							prms.dsDeviceGuid, prms.sourceType, prms.entriesLimit);

						prms.reportTimeSpan = dbInfo.Item3;
						args_tsSourceInfoArray = dbInfo.Item1;
						args_dsSourceInfoArray = dbInfo.Item2;

						// Report bounds count as equal when the new ones differ by less than 10
						// seconds in either direction; shifts of 10 s or more force a restart.
						sameSettings = this.args_sourceModuleInfo.type == prms.sourceModuleInfo.type &&
							this.args_sourceModuleInfo.guid == prms.sourceModuleInfo.guid &&
							this.args_dsDeviceGuid == prms.dsDeviceGuid &&
							this.args_entriesLimit == prms.entriesLimit &&
							Math.Abs((prms.reportTimeSpan.startDateTime - this.args_reportTimeSpan.startDateTime).TotalSeconds) < 10 &&
							Math.Abs((prms.reportTimeSpan.endDateTime - this.args_reportTimeSpan.endDateTime).TotalSeconds) < 10;
					}
					else if (prms.sourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
					{
						// For TripsSelector only the module and the TS device matter; the entries
						// limit and report span are not compared.
						var info = viewer.GetSourceInfoArray();
						args_tsSourceInfoArray = info.Item1;
						args_dsSourceInfoArray = info.Item2;

						sameSettings = this.args_sourceModuleInfo.type == prms.sourceModuleInfo.type &&
							this.args_sourceModuleInfo.guid == prms.sourceModuleInfo.guid &&
							this.args_tsDeviceGuid == prms.tsDeviceGuid;
					}

					// Lengths must match before the lists are compared element by element in index
					// order, so reordered sources count as a change.
					if (sameSettings &&
						this.tsSources.Length == args_tsSourceInfoArray.Length &&
						this.dsSources.Length == args_dsSourceInfoArray.Length)
					{
						changed = false;

						for (int i = 0, c = args_tsSourceInfoArray.Length; i < c; i++)
						{
							if (!this.tsSources[i].SourceEquals(args_tsSourceInfoArray[i]))
							{
								changed = true;
								break;
							}
						}
						if (!changed)
						{
							for (int i = 0, c = args_dsSourceInfoArray.Length; i < c; i++)
							{
								if (!this.dsSources[i].SourceEquals(args_dsSourceInfoArray[i]))
								{
									changed = true;
									break;
								}
							}
						}
					}
				}
			}

			// No run is started here; the completion handler sees repeatThreadCreation and calls
			// RunDataHandler.
			if (changed)
			{
				this.repeatThreadCreation = true;
				this.dataHandler.CancelAsync();
			}
		}

		private void RunDataHandler(IAutoGRAPHShell shellProvider, bool modified)
		{
			HandlerThreadPrms prms;
			Guid currDSGroupOrDeviceGuid, currTSGroupOrDeviceGuid;
			SourceInfo currTSDeviceInfo;


			// Cleared first so that one cancellation yields exactly one restart.
			this.repeatThreadCreation = false;
			if (this.isClosed)
				return;

			var viewer = (IViewerProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).Viewer;
			currTSGroupOrDeviceGuid = viewer.GetCurrentTSGroupOrDevice(out currTSDeviceInfo);
			currDSGroupOrDeviceGuid = viewer.GetCurrentDSGroupOrDevice();

			prms = CreateHandlerThreadPrms((IAutoGRAPHShell)this.baseShellProvider, shellProvider, this.args_currOnlineInfo,
				modified, currTSGroupOrDeviceGuid, currTSDeviceInfo, currDSGroupOrDeviceGuid);
			if (prms != null)
			{
				if (prms.sourceModuleInfo.type == SourceModuleInfo.Type.DataBase)
				{
					var dbInfo = viewer.GetSourceInfoArray(prms.sourceModuleInfo.guid,
						prms.dsDeviceGuid, prms.sourceType, prms.entriesLimit);

					prms.reportTimeSpan = dbInfo.Item3;
					// These lists describe the run being started and are what a later
					// RecreateThread compares against.
					this.tsSources = dbInfo.Item1;
					this.dsSources = dbInfo.Item2;

					// Compared with the last applied result rather than the last started run. For
					// example, an end bound that moved by 12 seconds gives 12 ≥ 10, which flags
					// the view settings as changed.
					if (this.settingsRepVal_sourceModuleInfo.type != prms.sourceModuleInfo.type ||
						this.settingsRepVal_sourceModuleInfo.guid != prms.sourceModuleInfo.guid ||
						this.settingsRepVal_dsDeviceGuid != prms.dsDeviceGuid ||
						this.settingsRepVal_entriesLimit != prms.entriesLimit ||
						Math.Abs((prms.reportTimeSpan.startDateTime - this.settingsRepVal_reportTimeSpan.startDateTime).TotalSeconds) >= 10 ||
						Math.Abs((prms.reportTimeSpan.endDateTime - this.settingsRepVal_reportTimeSpan.endDateTime).TotalSeconds) >= 10)
					{
						prms.viewSettingsChanged = true;
					}
				}
				else if (prms.sourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
				{
					var info = viewer.GetSourceInfoArray();
					this.tsSources = info.Item1;
					this.dsSources = info.Item2;

					if (this.settingsRepVal_sourceModuleInfo.type != prms.sourceModuleInfo.type ||
						this.settingsRepVal_sourceModuleInfo.guid != prms.sourceModuleInfo.guid ||
						this.settingsRepVal_tsDeviceGuid != prms.tsDeviceGuid)
					{
						prms.viewSettingsChanged = true;
					}
				}

				// The snapshot is taken before the start so RecreateThread can compare against the
				// job that is now running.
				this.args_sourceModuleInfo = prms.sourceModuleInfo;
				this.args_tsDeviceGuid = prms.tsDeviceGuid;
				this.args_dsDeviceGuid = prms.dsDeviceGuid;
				this.args_entriesLimit = prms.entriesLimit;
				this.args_reportTimeSpan = prms.reportTimeSpan;

				this.dataHandler.RunWorkerAsync(prms);
			}
			else
			{
				// Without parameters the current device is reset and the panel is asked for an
				// empty view over the full position and time range.
				this.args_currOnlineInfo = null;
				this.currDeviceGuid = Guid.Empty;
				UpdateDeviceData(shellProvider, this.currDeviceGuid, null, null, default(AddressDisplayPriority), false, null, null,
					null, null, null, null, null, null, null, null, -1, null, null, false, null, null, null, false, null, null,
					0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), null, null, null, false);
			}

			// The default cursor is restored here when no run was started; otherwise the worker's
			// progress and completion handlers manage the cursor.
			if (!this.dataHandler.IsBusy)
				SetCursor(shellProvider, Cursors.Default);
		}


		public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
		{
			base.Close(shellProvider);

			// isClosed is set and the handlers are removed before cancelling, so the cancelled run
			// cannot trigger a restart or touch the panel.
			this.isClosed = true;
			this.dataHandler.ProgressChanged -= dataHandler_ProgressChanged;
			this.dataHandler.RunWorkerCompleted -= dataHandler_RunWorkerCompleted;
			this.dataHandler.CancelAsync();

			var panels = ((IAutoGRAPHShell)shellProvider).GetMyPanels();

			if (panels[0] is DataViewerPanel panel)
			{
				panel.ReleaseSubscription();
			}
		}

		public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
			switch (changeType)
			{
				case SourceChangeType.CheckedSources:
				case SourceChangeType.TextFilter:
				case SourceChangeType.DataSourceSettings:
					// These changes reload only if the resolved sources actually differ, while TS
					// settings and trip database changes force a reload.
					RecreateThread((IAutoGRAPHShell)shellProvider, false);
					break;
				case SourceChangeType.TsSourceSettings:
				case SourceChangeType.DatabaseChangedTrips:
					RecreateThread((IAutoGRAPHShell)shellProvider, true);
					break;
				case SourceChangeType.AvailableSourcesChanged:
					RefreshSourceItems((IAutoGRAPHShell)shellProvider);
					break;
				case SourceChangeType.DatabaseChanged:
				case SourceChangeType.DatabaseDataChanged:
					// Database changes reload only when the resolved entries limit is non-zero;
					// the limit is also 0 when no panel is present.
					if (GetEntriesLimit((IAutoGRAPHShell)shellProvider) != 0)
						RecreateThread((IAutoGRAPHShell)shellProvider, false);
					break;
			}
		}
	}
}
