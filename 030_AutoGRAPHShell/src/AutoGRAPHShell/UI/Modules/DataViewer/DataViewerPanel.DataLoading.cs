/*
 * Refreshes the data viewer panel from a full snapshot of viewer state. RefreshView stores the
 * settings and rebuilds the draw cache. It then rebuilds the main grid and the array grid through
 * the same pair of steps: FindParameter picks a status-bearing parameter by name, and
 * ConfigureBands rebuilds the bands and columns. Last, it replaces the file list built from the
 * loaders and, when online, refocuses the entry matching the previously focused date. Several
 * values are read from the grids before their data sources are cleared or replaced, so the order
 * of steps inside RefreshView matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using AutoGRAPHShell.Modules.DataViewer;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AGInterfaces.UI;
using TKCommon;
using BINParser;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        internal void RefreshView(
          IAutoGRAPHShell shell,
          Guid deviceGuid,
          DateTime[] entryDates,
          TimeZoneInfo targetTimeZone,
          AddressDisplayPriority addressPriority,
          bool autoUpdate,
          byte[] itemKeys,
          BitArray indexFlags,
          int[] columnWidths,
          int[] bandWidths,
          int[] columnIndexes,
          int[] bandIndexes,
          int[] secondaryCounts,
          DeviceRecord[] deviceRecords,
          Color[] primaryColors,
          Color[] secondaryColors,
          int selectedRowIndex,
          int[] rowHeights,
          ImagingSettings imagingOptions,
          bool useDrawCache,
          SortedDictionary<string, DevSwitchPrmStatusInfo[]> statusesByName,
          DevSwitchPrmStatusInfo[] statusesSetOne,
          DevSwitchPrmStatusInfo[] pendingSwitchStatuses,
          bool isDirty,
          DevPrmsGroupInfo[] paramGroups,
          Array[] paramValues,
          int startIndex,
          int endIndex,
          ReportTimeSpan timeSpan,
          DevPrmsGroupInfo[] visibleParameterGroups,
          Array[] visibleValues,
          LoaderInfo[] loaders,
          bool isOnline,
          PositionType positionType)

        {
          this.DeviceGuid = deviceGuid;
          this.EntryDates = entryDates;
          this.TargetTimeZone = targetTimeZone;
          this.AddressPriority = addressPriority;
          this.AutoUpdate = autoUpdate;
          this.ItemKeys = itemKeys;
          this.IndexFlags = indexFlags;
          this.ColumnWidths = columnWidths;
          this.BandWidths = bandWidths;
          this.BandIndexes = bandIndexes;
          this.SecondaryCounts = secondaryCounts;
          this.DeviceRecords = deviceRecords;
          this.primaryColors = primaryColors;
          this.secondaryColors = secondaryColors;
          this.SelectedRowIndex = selectedRowIndex;
          this.RowHeights = rowHeights;
          this.ImagingOptions = imagingOptions;
          this.StatusesByName = statusesByName;
          // The previous draw cache is disposed on every refresh, and a new one is created only
          // when useDrawCache is set, so DrawCache is null otherwise.
          this.DrawCache?.Dispose();
          this.DrawCache = null;
          if (useDrawCache)
            this.DrawCache = shell.CreateAga2Obj(false);
          this.StatusesSetOne = statusesSetOne;
          this.PendingSwitchStatuses = pendingSwitchStatuses;
          this.paramGroups = paramGroups;
          this.VisibleParameterGroups = visibleParameterGroups;
          this.IsDirty = isDirty;
          FileItem[] dataSource = (FileItem[]) this.fileGrid.DataSource;
          FileItem[] fileItemArray;
          // File items are numbered from 1, so three loaders produce items numbered 1, 2 and 3;
          // null loaders leave the file grid empty.
          if (loaders != null)
          {
            LoaderInfo[] loaderInfoArray = loaders;
            fileItemArray = new FileItem[loaderInfoArray.Length];
            for (int index = 0; index < loaderInfoArray.Length; ++index)
              fileItemArray[index] = new FileItem(index + 1, loaderInfoArray[index]);
          }
          else
          {
            fileItemArray = null;
          }
          object focusedRow = this.bandedView.GetFocusedRow();
          int focusedRowIndex = focusedRow != null ? (int) focusedRow : 0;
          this.WaitPanel.Visible = isDirty;
          this.MainGrid.DataSource = null;
          // The main grid looks up SourceName, and the array grid below looks up
          // FinalColorParamName, each within its own parameter set.
          this.ColumnParameter = this.FindParameter(paramGroups, paramValues, this.SourceName);
          this.ConfigureBands(this.MainGrid, this.BandCount, this.ColumnCount, paramGroups, paramValues, out this.ColumnValueArrays, out this.ColumnFlags, out this.CellSize);
          int fileID = ((IViewerProvider) shell.Viewer).GetCurrentFileID();
          DateTime slidingUDT = ((IViewerProvider) shell.Viewer).GetCurrentUDT();
          // Receives both the old ColumnIndexes and the new columnIndexes, so the stored value
          // must only be replaced after this call.
          ShowPositionRows(isOnline, this.HideIntermedCheck.Checked, positionType, focusedRowIndex, this.ColumnIndexes, dataSource, columnIndexes, fileItemArray, startIndex, endIndex, timeSpan, fileID, slidingUDT);
          this.ColumnIndexes = columnIndexes;
          this.ArrayGrid.DataSource = null;
          this.PendingParameter = this.FindParameter(visibleParameterGroups, visibleValues, this.FinalColorParamName);
          this.ConfigureBands(this.ArrayGrid, this.StatisticBandCount, this.StatisticColumnCount, visibleParameterGroups, visibleValues, out this.DataArrays, out this.ParameterSelection, out this.HeaderSize);
          RefreshArrayView();
          RefreshStatistics();
          // Stays DateTime.MinValue when there was no previous file list or no focused file item.
          DateTime focusedDate = DateTime.MinValue;
          if (dataSource != null)
          {
            FileItem fileItem = (FileItem) this.AdvancedGridView.GetFocusedRow();
            if (fileItem != null)
              focusedDate = fileItem.dateTime;
          }
          ResolveFileModules(shell, fileItemArray);
          this.fileGrid.DataSource = fileItemArray;
          // Restoring focus by date happens only when online and a new file list exists;
          // FocusedRowHandle changes only for a non-negative index.
          if (isOnline && fileItemArray != null)
          {
            int handle = FindEntryIndex(fileItemArray, focusedDate);
            if (handle >= 0)
              this.AdvancedGridView.FocusedRowHandle = handle;
            this.AdvancedGridView.ClearSelection();
            this.AdvancedGridView.SelectRow(handle);
            this.AdvancedGridView.MakeRowVisible(handle);
          }
        }

        /// <summary>
        /// Returns the first parameter, in array order, whose name equals displayName and which has
        /// statuses. Groups are searched through their member arrays; a name match without statuses
        /// is skipped. Null infos, null values or an empty values array yield null before any
        /// search.
        /// </summary>
        private DevPrmInfo FindParameter(
          DevPrmsGroupInfo[] targetInfos,
          Array[] targetValues,
          string displayName)
        {
          if (targetInfos == null || targetValues == null || targetValues.Length == 0)
            return null;
          foreach (DevPrmsGroupInfo devPrmsGroupInfo in targetInfos)
          {
            DevPrmInfo devPrmInfo = devPrmsGroupInfo as DevPrmInfo;
            if (devPrmInfo == null)
            {
              DevPrmInfo[] devPrmInfoArray = devPrmsGroupInfo.devPrmInfoArray;
              for (int index = 0; index < devPrmInfoArray.Length; ++index)
              {
                if (devPrmInfoArray[index].name == displayName && devPrmInfoArray[index].hasStatuses)
                  return devPrmInfoArray[index];
              }
            }
            else
            {
              if (devPrmInfo.name == displayName && devPrmInfo.hasStatuses)
                return devPrmInfo;
            }
          }
          return null;
        }

        /// <summary>
        /// Outputs are set first so that an early return leaves null arrays and Size.Empty. The
        /// view is tried as an advanced banded view before falling back to a plain banded view;
        /// only the advanced case gets the vertical-line setting at the end.
        /// </summary>
        private void ConfigureBands(
          DevExpress.XtraGrid.GridControl grdCtl,
          int indexZero,
          int indexOne,
          DevPrmsGroupInfo[] infos,
          Array[] values,
          out Array[] selectedValues,
          out bool[] mStatusChanged,
          out Size defaultRowHeight)
        {
          selectedValues = null;
          mStatusChanged = null;
          string defaultDayFormat = null;
          GridBand defaultDayBand = null;
          defaultRowHeight = Size.Empty;
          BandedGridView focusedView = grdCtl.FocusedView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
          bool flag = focusedView != null;
          if (!flag)
            focusedView = grdCtl.FocusedView as BandedGridView;
          if (focusedView == null)
            return;
          focusedView.BeginUpdate();
          try
          {
            // Both loops run backwards so RemoveAt does not shift entries that have not been
            // checked yet. Bands and columns whose names are not in the visible-name sets are
            // dropped before new ones are added.
            for (int index = focusedView.Bands.Count - 1; index >= 0; --index)
            {
              if (!this.VisibleBandNames.Contains(focusedView.Bands[index].Name))
                focusedView.Bands.RemoveAt(index);
            }
            for (int index = focusedView.Columns.Count - 1; index >= 0; --index)
            {
              if (!this.VisibleColumnNames.Contains(focusedView.Columns[index].Name))
                focusedView.Columns.RemoveAt(index);
            }
            // Starts at 1 and is passed by ref to AddParameterColumn, which may raise it; it stays
            // 1 when no parameter adds a band.
            int visibleBandCount = 1;
            if (infos != null)
            {
              AddValueType defaultAddType = AddValueType.Average;
              for (int index = 0; index < infos.Length; ++index)
              {
                DevPrmsGroupInfo info = infos[index];
                if (info is DevPrmInfo)
                  this.AddParameterColumn(info as DevPrmInfo, focusedView.Bands, focusedView.Columns, ref visibleBandCount, ref defaultAddType, ref defaultDayFormat, ref defaultDayBand, ref defaultRowHeight);
                else if (info.devPrmInfoArray.Any(pi => pi.hasStatuses))
                {
                  GridBand gridBand = focusedView.Bands.AddBand(info.caption);
                  // The band tooltip is formatted from a translated template with the group label
                  // and group name, and Tag keeps the group name.
                  gridBand.ToolTip = string.Format(Translator.Translate(nameof (DataViewerPanel), "文本_列标题", nameof (DataViewerPanel), nameof (DataViewerPanel), "0x00270f"), (object) this.str_NameOfGroup, (object) info.name);
                  gridBand.Tag = ((object) info.name);
                  gridBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                  // Resetting defaultDayBand before and after each group keeps the day band of one
                  // group from being reused by the next group or by a loose parameter.
                  defaultDayBand = null;
                  foreach (DevPrmInfo info1 in info.devPrmInfoArray)
                    this.AddParameterColumn(info1, gridBand.Children, focusedView.Columns, ref visibleBandCount, ref defaultAddType, ref defaultDayFormat, ref defaultDayBand, ref defaultRowHeight);
                  defaultDayBand = null;
                }
              }
              // Fixed styles apply only to the main banded view. They match a band by its Name and
              // skip blank names and NotFixed entries.
              if (focusedView == this.bandedView)
              {
                foreach (FixedPrm fixedPrm in this.fixedParams)
                {
                  FixedPrm prm = fixedPrm;
                  if (!string.IsNullOrWhiteSpace(prm.PrmOrGroupName) && prm.FixedStyle != AGFixedStyle.NotFixed)
                  {
                    GridBand gridBand = focusedView.Bands.FirstOrDefault(band => band.Name == prm.PrmOrGroupName);
                    if (gridBand != null)
                      gridBand.Fixed = (FixedStyle) prm.FixedStyle;
                  }
                }
              }
              // selectedValues holds the same array that was passed in, and mStatusChanged gets
              // one flag per entry. Both are set only when infos is non-null and values is
              // non-empty.
              if (values != null)
              {
                if (values.Length != 0)
                {
                  selectedValues = values;
                  mStatusChanged = new bool[values.Length];
                }
              }
            }
            // With no extra bands, every column is forced to a single row.
            if (visibleBandCount == 1)
            {
              foreach (BandedGridColumn column in focusedView.Columns)
                column.RowCount = 1;
            }
            if (flag)
              focusedView.OptionsView.ShowVerticalLines = visibleBandCount > 1 ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
          }
          finally
          {
            // EndUpdate sits in finally so the view is released even if building columns throws.
            focusedView.EndUpdate();
          }
          // Applied after EndUpdate; when nothing set defaultRowHeight, Size.Empty gives a height
          // of 0.
          focusedView.RowHeight = defaultRowHeight.Height;
        }
    }
}
