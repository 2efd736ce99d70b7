/*
 * Binds the data viewer's grids after new device data arrives. LoadViewerState stores the incoming
 * arrays in the panel's fields and rebuilds the band layouts. It then rebinds the entries grid
 * through ApplyRowFilter, which refocuses it on a packed record key, and rebinds the second
 * entries grid, the statistics grid and the file list. ApplyRowFilter must run before EntryKeys is
 * replaced, because it decodes the old focused row through the previous key array and the previous
 * file list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using BINParser;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Serializing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraWaitForm;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
public partial class DataViewerPanel : ModuleControl
{
  private void ApplyRowFilter(
    bool force,
    bool modified,
    PositionType positionType,
    int positionFocusedHandle,
    int[] fileIndexes,
    FileItem[] files,
    int[] recordIndexes,
    FileItem[] cutFiles,
    int rxBegin,
    int rxEnd,
    ReportTimeSpan rxReportTimeSpan,
    int currentFileID = -1,
    DateTime udt = default(DateTime))
  {
    // Without raw data, per-state counts or a file list there is nothing to filter, so the grid is
    // cleared.
    if (RawData == null || RowIndexes == null || cutFiles == null)
    {
      EntriesGrid2.DataSource = null;
      return;
    }
    int focusKey;
    DateTime focusDate;
    // Keys pack a 1-based file number in the top 8 bits and a record key in the low 24 bits. The
    // focused row's old key is decoded against the previous file list to recover its file date.
    if (force && files != null)
    {
      focusKey = fileIndexes[positionFocusedHandle] & 0xFFFFFF;
      focusDate = files[(fileIndexes[positionFocusedHandle] >> 24) - 1].dateTime;
    }
    else if (currentFileID != -1 && udt != default(DateTime) && cutFiles.FirstOrDefault<FileItem>((Func<FileItem, bool>) (cf => cf.dateTime == udt)) != null)
    {
      focusDate = udt;
      focusKey = currentFileID;
    }
    else if (positionType == PositionType.OUT)
    {
      focusKey = recordIndexes == null ? 0 : recordIndexes[rxBegin];
      focusDate = rxReportTimeSpan.startDateTime;
    }
    else
    {
      // int.MaxValue is used when the end index is past the key array, so the search lands on the
      // last row.
      focusKey = recordIndexes != null && rxEnd < recordIndexes.Length ? recordIndexes[rxEnd] : int.MaxValue;
      focusDate = rxReportTimeSpan.endDateTime;
    }
    int count = 0;
    int[] numArray;
    // Here RowIndexes[i] counts the records of state i+InitialState and ColumnIndexes[i] counts
    // the flagged ones among them. The array is sized from these counts, so the counts must match
    // the scan below exactly.
    if (modified)
    {
      for (int index4 = 0; index4 < RowIndexes.Length; ++index4)
      {
        // The byte cast wraps the state code, so state indexes map onto StatisticFlags modulo 256.
        if (StatisticFlags[(byte) (index4 + InitialState)])
          count += RowIndexes[index4] - ColumnIndexes[index4];
      }
      numArray = new int[count];
      int index5 = 0;
      for (int index6 = 0; index6 < RawData.Length; ++index6)
      {
        // Keeps the positions of records whose state is enabled and whose FlagBits bit is clear,
        // in raw order.
        if (StatisticFlags[RawData[index6]] && !FlagBits[index6])
          numArray[index5++] = index6;
      }
    }
    else
    {
      for (int index7 = 0; index7 < RowIndexes.Length; ++index7)
      {
        if (StatisticFlags[(byte) (index7 + InitialState)])
          count += RowIndexes[index7];
      }
      numArray = new int[count];
      int index8 = 0;
      for (int index9 = 0; index9 < RawData.Length; ++index9)
      {
        if (StatisticFlags[RawData[index9]])
          numArray[index8++] = index9;
      }
    }
    // The grid rows are raw-record positions, so a focused row's value indexes RawData-aligned
    // arrays.
    int focusFileIndex = -1;
    bandedView.BeginUpdate();
    try
    {
      EntriesGrid2.DataSource = numArray;
      if (force)
      {
        // The nearest cut file by date decides the key. A file later than the focus time snaps to
        // its start, an earlier one to its end, and an exact match keeps the decoded key. For
        // example, file no 3 with start 100 gives 100 | 3<<24 = 50331748.
        FileItem cutFile = cutFiles[FindEntryIndex(cutFiles, focusDate)];
        if (cutFile != null)
        {
          if (cutFile.dateTime > focusDate)
            focusKey = cutFile.start ?? 0;
          else if (cutFile.dateTime < focusDate)
            focusKey = cutFile.end ?? 0;
          focusKey |= cutFile.no << 24;
        }
      }
      // The search always runs in OUT mode. A negative result leaves the focus unchanged but still
      // clears the selection.
      focusFileIndex = BinarySearchKey(recordIndexes, numArray, focusKey, PositionType.OUT);
      if (focusFileIndex >= 0)
        bandedView.FocusedRowHandle = focusFileIndex;
      bandedView.ClearSelection();
      bandedView.SelectRow(focusFileIndex);
    }
    finally
    {
      bandedView.EndUpdate();
    }
    // Scrolling waits until EndUpdate so the view has laid out the new rows.
    if (focusFileIndex >= 0)
      bandedView.MakeRowVisible(focusFileIndex);
  }

  /// <summary>
  /// Binds the second entries grid to row numbers 0..n-1, with n taken from the first selected
  /// array. The column values are read from the arrays by that row number, so the arrays must be
  /// non-empty and share that length.
  /// </summary>
  private void BindColumnValues()
  {
    if (SelectedDeviceGroupArrays != null)
    {
      int length = SelectedDeviceGroupArrays.First<Array>().Length;
      int[] source = new int[length];
      for (int index = 0; index < length; ++index)
        source[index] = index;
      EntriesGrid.DataSource = source;
    }
    else
      EntriesGrid.DataSource = null;
  }

  /// <summary>
  /// Builds one statistics row per state with a non-zero record count. The third label appends the
  /// numeric code, so state 5 becomes its formatted name followed by "(5)".
  /// </summary>
  private void BindStatistics()
  {
    if (RowIndexes != null)
    {
      List<StatItem> statItemList = new List<StatItem>();
      IDataViewerFormatters formatters = ((AGInterfaces.IAutoGRAPHShell) Shell).GetFormatters();
      for (int index1 = 0; index1 < RowIndexes.Length; ++index1)
      {
        int recordCount = RowIndexes[index1];
        if (recordCount != 0)
        {
          int statIndex = index1 + InitialState;
          statItemList.Add(new StatItem(statIndex, formatters.ToCustomString((object) statIndex), formatters.ToCustomString((object) statIndex), formatters.ToCustomString((object) statIndex) + "(" + statIndex.ToString() + ")", recordCount, ColumnIndexes[index1], StatisticFlags[(byte) statIndex]));
        }
      }
      StatisticsGrid.DataSource = statItemList.ToArray();
    }
    else
      StatisticsGrid.DataSource = null;
  }

  /// <summary>
  /// Repeated calls do nothing once the field is null.
  /// </summary>
  internal void ReleaseAga2Object()
  {
    if (DrawingResources == null)
      return;
    DrawingResources.Dispose();
    DrawingResources = null;
  }

  internal void LoadViewerState(
    AGInterfaces.IAutoGRAPHShell rxAgaSettings,
    Guid noiseID,
    DateTime[] UTCs,
    TimeZoneInfo timezoneInfo,
    AddressDisplayPriority addressDisplayPriority,
    bool showHeximals,
    byte[] rxRecordNames,
    BitArray rxRecordNoises,
    int[] rxDevRecordIndexes,
    int[] rxDevCurrentIndexes,
    int[] rxDevVoltageIndexes,
    int[] rxDevStateIndexes,
    int[] rxDevIndexes,
    DeviceRecord[] rxDevRecords,
    Color[] rxCurrentTraceColors,
    Color[] rxVoltageTraceColors,
    int rxRowCount,
    int[] rxRowIndexes,
    ImagingSettings rxAga2ImgParams,
    bool refreshGraphs,
    SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> swPrms,
    AGInterfaces.DevSwitchPrmStatusInfo[] currentDevSwitchStatuses,
    AGInterfaces.DevSwitchPrmStatusInfo[] voltageDevSwitchStatuses,
    bool showCutFiles,
    DevPrmsGroupInfo[] devPrmInfoArray,
    Array[] arrayValues,
    int beginRowIndex,
    int countRows,
    ReportTimeSpan rxReportTimeSpan,
    DevPrmsGroupInfo[] textPrms,
    Array[] textPrmsValues,
    LoaderInfo[] cutLoadersInfo,
    bool modified,
    PositionType positionType)
  {
    SelectedRowIndex = rxRowCount;
    ContextGuid = noiseID;
    Timestamps = UTCs;
    DeviceTimeZone = timezoneInfo;
    AddressPriority = addressDisplayPriority;
    ShowAddresses = showHeximals;
    RawData = rxRecordNames;
    FlagBits = rxRecordNoises;
    RowIndexes = rxDevRecordIndexes;
    ColumnIndexes = rxDevCurrentIndexes;
    ParamIndexes = rxDevStateIndexes;
    SwitchIndexes = rxDevIndexes;
    DeviceRecords = rxDevRecords;
    RowColors = rxCurrentTraceColors;
    AlternateRowColors = rxVoltageTraceColors;
    SortOrder = rxRowIndexes;
    ImagingOptions = rxAga2ImgParams;
    SwitchStatusByName = swPrms;
    SwitchStatuses = currentDevSwitchStatuses;
    PendingSwitchStatuses = voltageDevSwitchStatuses;
    IsLoaded = showCutFiles;
    paramGroups = devPrmInfoArray;
    DisplayParamGroups = textPrms;
    // Any previous drawing object is disposed before it is replaced. Without refreshGraphs the
    // field stays null.
    if (DrawingResources != null)
    {
      DrawingResources.Dispose();
      DrawingResources = null;
    }
    if (refreshGraphs)
      DrawingResources = rxAgaSettings.CreateAga2Obj(false);
    // The current file list is read before FilesGrid is rebound so ApplyRowFilter can decode the
    // old focus.
    FileItem[] previousFiles = (FileItem[]) FilesGrid.DataSource;
    FileItem[] dataSource1;
    if (cutLoadersInfo != null)
    {
      dataSource1 = new FileItem[cutLoadersInfo.Length];
      for (int index = 0; index < cutLoadersInfo.Length; ++index)
        dataSource1[index] = new FileItem(index + 1, cutLoadersInfo[index]);
    }
    else
      dataSource1 = (FileItem[]) null;
    // A grid with no focused row yields null, which is treated as row value 0.
    object focusedRow = bandedView.GetFocusedRow();
    if (focusedRow == null)
      focusedRow = 0;
    int positionFocusedHandle = (int) focusedRow;
    LoadingPanel.Visible = showCutFiles;
    EntriesGrid2.DataSource = null;
    CurrentParam = FindParamInfo(devPrmInfoArray, arrayValues, DeviceName);
    RebuildGridBands(EntriesGrid2, BandCount, ColumnCount, devPrmInfoArray, arrayValues, out Arrays, out ParamEnabled, out MinimumSize);
    int currentFileId = ((IViewerProvider) rxAgaSettings.Viewer).GetCurrentFileID();
    DateTime currentUdt = ((IViewerProvider) rxAgaSettings.Viewer).GetCurrentUDT();
    // The argument order is deliberate: modified is passed as ApplyRowFilter's force and the hide
    // option as its modified. EntryKeys still holds the previous keys here, and the new keys are
    // used as recordIndexes.
    ApplyRowFilter(modified, HideIntermediateEntriesItem.Checked, positionType, positionFocusedHandle, EntryKeys, previousFiles, rxDevVoltageIndexes, dataSource1, beginRowIndex, countRows, rxReportTimeSpan, currentFileId, currentUdt);
    EntryKeys = rxDevVoltageIndexes;
    EntriesGrid.DataSource = null;
    SelectedDeviceParamInfo = FindParamInfo(textPrms, textPrmsValues, DescriptionText);
    RebuildGridBands(EntriesGrid, SecondBandCount, SecondColumnCount, textPrms, textPrmsValues, out SelectedDeviceGroupArrays, out SelectedFlags, out PreviousSize);
    BindColumnValues();
    BindStatistics();
    // The focused file's date is captured before the file grid is rebound, so it can be refocused
    // by date afterwards.
    DateTime dateTime = DateTime.MinValue;
    if (previousFiles != null)
    {
      FileItem focusedFile = (FileItem) AdvancedView.GetFocusedRow();
      if (focusedFile != null)
        dateTime = focusedFile.dateTime;
    }
    SetFileCaptions(rxAgaSettings, dataSource1);
    FilesGrid.DataSource = dataSource1;
    if (modified && dataSource1 != null)
    {
      // Selecting, focusing and scrolling use the nearest file by date in the new list.
      int nearestFileIndex = FindEntryIndex(dataSource1, dateTime);
      if (nearestFileIndex >= 0)
        AdvancedView.FocusedRowHandle = nearestFileIndex;
      AdvancedView.ClearSelection();
      AdvancedView.SelectRow(nearestFileIndex);
      AdvancedView.MakeRowVisible(nearestFileIndex);
    }
  }

  /// <summary>
  /// Returns the first parameter with the given name that has statuses. A group may itself be a
  /// parameter, or it may hold a parameter array to scan. The result is null when groups or values
  /// are missing or values is empty.
  /// </summary>
  private DevPrmInfo FindParamInfo(DevPrmsGroupInfo[] groups, Array[] values, string name)
  {
    if (groups == null || values == null || values.Length == 0)
      return null;
    foreach (DevPrmsGroupInfo group in groups)
    {
      DevPrmInfo prmInfo = group as DevPrmInfo;
      if (prmInfo != null)
      {
        if (prmInfo.name == name && prmInfo.hasStatuses)
          return prmInfo;
        continue;
      }
      DevPrmInfo[] prmInfos = group.devPrmInfoArray;
      for (int index = 0; index < prmInfos.Length; ++index)
      {
        DevPrmInfo info = prmInfos[index];
        if (info.name == name && info.hasStatuses)
          return info;
      }
    }
    return null;
  }
}
}
