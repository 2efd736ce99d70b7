/*
 * Handles the background worker's progress and completion events and pushes results to the panel.
 * Progress shows a percentage in the panel's page-size item and the busy cursor until an operation
 * completes. Completion either restarts the worker when repeatThreadCreation is set, or empties
 * the source lists, records the applied parameters and hands the computed arrays to the panel
 * through UpdateDeviceData. SetCursor ties the page-size item's visibility to the cursor, so the
 * progress display hides when the default cursor returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using BINParser;
using DevExpress.XtraBars;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
	//  Partial-часть класса, содержащая закрытые методы.
	partial class DataViewer
	{
		private void dataHandler_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			//  Prepare the variables.
			var progressInfo = (ReportProgressInfo)e.UserState;

			//  Execute thread changes.
			{
				var panels = ((IAutoGRAPHShell)progressInfo.shellProvider).GetMyPanels();

				if (panels[0] is DataViewerPanel panel)
				{
					// getPercent turns the raw worker percentage into the value shown in the
					// page-size item.
					panel.PageSizeItem.EditValue = progressInfo.getPercent(e.ProgressPercentage);
				}
			}

			// As long as no operation has completed, the busy cursor stays on.
			if (progressInfo.completed == default(ReportOperations))
			{
				SetCursor((IAutoGRAPHShell)progressInfo.shellProvider, Cursors.AppStarting);
			}
		}

		private void dataHandler_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			//  Do nothing if the operation has been cancelled.
			if (e.Cancelled)
			{
				return;
			}
			// An error leaves no result, so the cursor is reset through baseShellProvider;
			// recreateThread stays set.
			if (e.Error != null)
			{
				SetCursor((IAutoGRAPHShell)this.baseShellProvider, Cursors.Default);
				return;
			}


			//  Prepare the variables.
			var prms = (HandlerThreadPrms)e.Result;
			IAutoGRAPHShell shellProvider = prms.shellProvider;


			//  Execute thread changes.
			if (this.repeatThreadCreation)
			{
				// The finished result is dropped and a new run starts, modified if compute
				// settings changed or a forced reload is pending.
				this.RunDataHandler(shellProvider, prms.computeSettingsChanged || this.recreateThread);
				return;
			}

			this.tsSources = new SourceInfo[0];
			this.dsSources = new SourceInfo[0];
			// The panel is updated for a modified run or when there is no online info; otherwise
			// only the cursor and recreateThread are reset.
			if (prms.modified || prms.currOnlineInfo == null)
			{
				Guid prevDeviceGuid;
				SourceInfo prevTSSourceInfo;


				// The previous device comes from the last applied result: the TS device and its
				// source for TripsSelector, otherwise the DS device with no source.
				if (this.settingsRepVal_sourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
				{
					prevDeviceGuid = this.settingsRepVal_tsDeviceGuid;
					prevTSSourceInfo = this.settingsRepVal_tsSourceInfo;
				}
				else
				{
					prevDeviceGuid = this.settingsRepVal_dsDeviceGuid;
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

				// The panel keeps its sampled data only when the device is unchanged and the
				// previous position can be restored for the new TS source.
				bool keepArrays = (prevDeviceGuid == currDeviceGuid &&
					SourceInfo.CanRestorePosition(prevTSSourceInfo, tsSourceInfo));


				var TripRangesArray = prms.arrays.tripRanges;
				TripRange tRange;
				int rngStart, rngEnd;
				ReportTimeSpan rngRel;
				if (TripRangesArray != null && TripRangesArray.Length != 0)
					tRange = TripRangesArray[0];
				else
					tRange = null;

				// The range runs from the start of the first trip to the end of the last one, and
				// the time span is taken from the first trip. For example, trips 100..250 and
				// 400..900 give 100..900. Without trips the range is 0..int.MaxValue over the
				// whole time axis.
				if (tRange != null)
				{
					rngStart = tRange.startPos;
					rngEnd = TripRangesArray[TripRangesArray.Length - 1].endPos;
					rngRel = tRange.timeSpanBySharer;
				}
				else
				{
					rngStart = 0;
					rngEnd = int.MaxValue;
					rngRel = new ReportTimeSpan {
						startDateTime = DateTime.MinValue,
						endDateTime = DateTime.MaxValue
					};
				}
				args_currOnlineInfo = prms.currOnlineInfo;


				// RunDataHandler compares future runs against these values to set
				// viewSettingsChanged.
				settingsRepVal_sourceModuleInfo = prms.sourceModuleInfo;
				settingsRepVal_tsDeviceGuid = prms.tsDeviceGuid;
				settingsRepVal_tsSourceInfo = prms.tsSourceInfo;
				settingsRepVal_dsDeviceGuid = prms.dsDeviceGuid;
				settingsRepVal_entriesLimit = prms.entriesLimit;
				settingsRepVal_reportTimeSpan = prms.reportTimeSpan;


				// Missing compute info yields null, default or false arguments, and missing online
				// info yields null entry counts and outOfMemory false.
				UpdateDeviceData(shellProvider, currDeviceGuid,
					prms.arrays.udt, (prms.arrays.computeInfo == null ? null :
					prms.arrays.computeInfo.initInfo.timeZoneInfo),
					(prms.arrays.computeInfo == null ? default(AddressDisplayPriority) :
					prms.arrays.computeInfo.addrDisplayPriority),
					(prms.arrays.computeInfo == null ? false : prms.arrays.computeInfo.addDistanceToAddress),
					prms.arrays.typeID, prms.arrays.intermedArray,
					(prms.currOnlineInfo == null ? null : prms.currOnlineInfo.finalFields.TypifiedEntriesNumArray),
					(prms.currOnlineInfo == null ? null : prms.currOnlineInfo.finalFields.TypifiedIntermedEntriesNumArray),
					prms.arrays.fileID, prms.arrays.oddTripID, prms.arrays.evenTripID, prms.arrays.records,
					prms.arrays.trackColor, prms.arrays.cursorColor, prms.arrays.colorStartPos,
					prms.arrays.cursorImgs, (prms.arrays.computeInfo == null ?
					null : prms.arrays.computeInfo.cursorImaging),
					(prms.arrays.searchAddrTabular || prms.arrays.searchAddrFinal), prms.arrays.valArrays,
					(prms.arrays.computeInfo == null ? null : prms.arrays.computeInfo.initInfo.gfArray),
					(prms.arrays.computeInfo == null ? null : prms.arrays.computeInfo.initInfo.dvArray),
					(prms.currOnlineInfo == null ? false : prms.currOnlineInfo.outOfMemory),
					prms.arrays.tabularPrmsGroupInfoArray, prms.arrays.tabular, rngStart, rngEnd, rngRel,
					prms.arrays.finalPrmsGroupInfoArray, prms.arrays.final, prms.arrays.loadersInfo,
					keepArrays);
			}

			SetCursor(shellProvider, Cursors.Default);
			this.recreateThread = false;
		}

		/// <summary>
		/// Returns 0 when the first panel is not a DataViewerPanel; only the limit from
		/// ResolveSource is used.
		/// </summary>
		private static int GetEntriesLimit(IAutoGRAPHShell shellProvider)
		{
			int entriesLimit = 0;

			var panels = shellProvider.GetMyPanels();

			if (panels[0] is DataViewerPanel panel)
			{
				panel.ResolveSource(shellProvider, out var sourceModuleInfo, out var sourceType, out entriesLimit);
			}

			return entriesLimit;
		}

		/// <summary>
		/// Reads the viewer's start position and passes it, together with all arrays and the range
		/// values unchanged, to the panel's RefreshView.
		/// </summary>
		private static void UpdateDeviceData(IAutoGRAPHShell shellProvider, Guid currDeviceGuid, DateTime[] udt,
			TimeZoneInfo timeZoneInfo, AddressDisplayPriority addrDisplayPriority, bool addDistanceToAddress, byte[] typeID,
			BitArray intermedArray, int[] typedEntriesNumArray, int[] typedIntermedEntriesNumArray, int[] fileID,
			int[] oddTripID, int[] evenTripID, DeviceRecord[] records, Color[] trackColor, Color[] cursorColor,
			int colorStartPos, int[] cursorImgIDs, ImagingSettings imgSettings, bool searchAddr,
			SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays, DevSwitchPrmStatusInfo[] gfStatusArray, DevSwitchPrmStatusInfo[] dvStatusArray,
			bool outOfMemory, DevPrmsGroupInfo[] tabularPrmsGroupInfoArray, Array[] tabular, int rngStart, int rngEnd,
			ReportTimeSpan rngRel, DevPrmsGroupInfo[] finalPrmsGroupInfoArray, Array[] final, LoaderInfo[] loadersInfo,
			bool keepSampledData)
		{
			var panels = shellProvider.GetMyPanels();
			PositionType startPosition = ((IViewerProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).Viewer).GetStartPosition();

			if (panels[0] is DataViewerPanel panel)
			{
				panel.RefreshView(shellProvider, currDeviceGuid, udt, timeZoneInfo, addrDisplayPriority, addDistanceToAddress, typeID,
					intermedArray, typedEntriesNumArray, typedIntermedEntriesNumArray, fileID, oddTripID, evenTripID, records,
					trackColor, cursorColor, colorStartPos, cursorImgIDs, imgSettings, searchAddr, valArrays, gfStatusArray,
					dvStatusArray, outOfMemory, tabularPrmsGroupInfoArray, tabular, rngStart, rngEnd, rngRel, finalPrmsGroupInfoArray,
					final, loadersInfo, keepSampledData, startPosition);
			}
		}

		private static void SetCursor(IAutoGRAPHShell shellProvider, Cursor cursor)
		{
			var panels = shellProvider.GetMyPanels();

			if (panels[0] is DataViewerPanel panel)
			{
				// The default cursor hides the page-size item, and any other cursor shows it.
				if (cursor == Cursors.Default)
					panel.PageSizeItem.Visibility = BarItemVisibility.Never;
				else
					panel.PageSizeItem.Visibility = BarItemVisibility.Always;

				panel.MainSplitter.Cursor = cursor;
			}
		}
	}
}
