/*
 * Fills the panel's grids from state the panel shares across its methods: ItemKeys, ColumnWidths,
 * BandWidths, ExcludedItems, IndexFlags, BaseOffset and DataArrays. ResolveSource reads the mode,
 * filter and entries editors, and for a virtual device it replaces their values with a module
 * looked up through the shell's viewer provider. ShowPositionRows builds the list of item indices
 * whose ExcludedItems flag is set, binds it to MainGrid, and focuses the row matching a position
 * worked out from the caller's arguments. RefreshArrayView and RefreshStatistics bind ArrayGrid
 * and EntriesGrid. ReleaseSubscription disposes DrawCache.
 */
namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    using DevExpress.XtraEditors.Repository;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class DataViewerPanel : AGInterfaces.UI.ModuleControl
    {
        internal void ResolveSource(AGInterfaces.IAutoGRAPHShell @shell, out SourceModuleInfo sourceModuleInfo, out AGInterfaces.SourceType sourceType, out int fileIndex)
        {
            // A null mode value falls back to SourceModuleInfo.Empty, but the two casts below
            // unbox directly, so a null filter or entries value throws.
            sourceModuleInfo = this.ModeEditor.EditValue != null ? (SourceModuleInfo)this.ModeEditor.EditValue : SourceModuleInfo.Empty;
            sourceType = (AGInterfaces.SourceType)this.FilterItem.EditValue;
            fileIndex = (int)this.EntriesMaxItem.EditValue;

            // Any module type other than a virtual device returns the three editor values
            // unchanged.
            if (sourceModuleInfo.type != AGInterfaces.SourceModuleType.VIRTUAL_DEVICE)
                return;

            AGInterfaces.LookUpEditItem[] lookUpEditItemArray = ((RepositoryItemLookUpEditBase)this.SourceLookUp).DataSource as AGInterfaces.LookUpEditItem[];
            if (lookUpEditItemArray != null)
            {
                AGInterfaces.SourceInfo sourceInfo;
                Guid dsGroupOrDevice = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)shell.Viewer).GetCurrentDSGroupOrDevice(out sourceInfo);

                // The trips source is chosen when a TS group or device is selected and either
                // source info came back or no DS group or device is selected; otherwise the module
                // is matched through the online info of the DS selection.
                if (((AGInterfaces.UI.ModuleProviders.IViewerProvider)shell.Viewer).GetCurrentTSGroupOrDevice() != Guid.Empty && (sourceInfo != null || dsGroupOrDevice == Guid.Empty))
                {
                    sourceModuleInfo = ((IEnumerable<AGInterfaces.LookUpEditItem>)lookUpEditItemArray).Select<AGInterfaces.LookUpEditItem, SourceModuleInfo>(new Func<AGInterfaces.LookUpEditItem, SourceModuleInfo>(DataViewerPanel.DelegateCache.Instance.SelectSourceModule)).FirstOrDefault<SourceModuleInfo>(new Func<SourceModuleInfo, bool>(DataViewerPanel.DelegateCache.Instance.IsTripsSource));
                }
                else
                {
                    AGInterfaces.OnlineInfo[] onlineInfoArray = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)shell.Viewer).GetOnlineInfoArray(dsGroupOrDevice);
                    if (onlineInfoArray != null)
                    {
                        DataViewerPanel.OnlineGuidFilter onlineFilter = new DataViewerPanel.OnlineGuidFilter();
                        // After the sort, LastOrDefault takes the entry with the latest LastUdt.
                        // Ties go to the lowest source type, then the highest binary format, then
                        // the lowest database Guid, because the descending keys reverse which end
                        // is last.
                        onlineFilter.onlineInfo = ((IEnumerable<AGInterfaces.OnlineInfo>)onlineInfoArray)
                            .OrderBy<AGInterfaces.OnlineInfo, DateTime>(new Func<AGInterfaces.OnlineInfo, DateTime>(DataViewerPanel.DelegateCache.Instance.GetLastUdt))
                            .ThenByDescending<AGInterfaces.OnlineInfo, AGInterfaces.SourceType>(new Func<AGInterfaces.OnlineInfo, AGInterfaces.SourceType>(DataViewerPanel.DelegateCache.Instance.GetSourceType))
                            .ThenBy<AGInterfaces.OnlineInfo, AGInterfaces.BinFormatType>(new Func<AGInterfaces.OnlineInfo, AGInterfaces.BinFormatType>(DataViewerPanel.DelegateCache.Instance.GetBinFormat))
                            .ThenByDescending<AGInterfaces.OnlineInfo, Guid>(new Func<AGInterfaces.OnlineInfo, Guid>(DataViewerPanel.DelegateCache.Instance.GetDataBaseGuid))
                            .LastOrDefault<AGInterfaces.OnlineInfo>();
                        if (onlineFilter.onlineInfo != null)
                        {
                            // Takes the first lookup item whose database Guid matches the chosen
                            // online entry. If none matches, sourceModuleInfo becomes the default
                            // value.
                            sourceModuleInfo = ((IEnumerable<AGInterfaces.LookUpEditItem>)lookUpEditItemArray).Select<AGInterfaces.LookUpEditItem, SourceModuleInfo>(new Func<AGInterfaces.LookUpEditItem, SourceModuleInfo>(DataViewerPanel.DelegateCache.Instance.SelectSourceModuleItem)).FirstOrDefault<SourceModuleInfo>(new Func<SourceModuleInfo, bool>(onlineFilter.MatchesDataBaseGuid));
                        }
                    }
                }
            }
            // For a virtual device these two are forced even if no lookup array or online info was
            // found, so a caller always gets time-series data starting at file 0.
            sourceType = AGInterfaces.SourceType.TIME_SERIES;
            fileIndex = 0;
        }

        private void ShowPositionRows(bool force, bool sourceTypeFixedNumeric, AGInterfaces.PositionType positionType, int positionIndex, int[] focusedNumericPositionArray, FileItem[] currentFileItemArrayAsc, int[] focusedRowHandles, FileItem[] fileList, int numericPositionIndex, int focusedRowIndex, AGInterfaces.ReportTimeSpan reportTimeSpan, int fileIndex = -1, DateTime alternativeFixDateTime = default)
        {
            DataViewerPanel.DateRangeFilter dateFilter = new DataViewerPanel.DateRangeFilter();
            // referenceDate keeps the caller's date before alternativeFixDateTime is overwritten
            // by the branches below. A default date disables the second branch.
            dateFilter.referenceDate = alternativeFixDateTime;
            byte[] numArray = this.ItemKeys;
            if (numArray != null && this.ColumnWidths != null && fileList != null)
            {
                int position;
                if (force && currentFileItemArrayAsc != null)
                {
                    // The packed value keeps the row position in the low 24 bits and a 1-based
                    // file number in the upper bits. For example, 0x02000005 gives position 5 and
                    // currentFileItemArrayAsc[1].
                    position = focusedNumericPositionArray[positionIndex] & 16777215;
                    alternativeFixDateTime = currentFileItemArrayAsc[(focusedNumericPositionArray[positionIndex] >> 24) - 1].dateTime;
                }
                else if (fileIndex != -1 && dateFilter.referenceDate != new DateTime() && ((IEnumerable<FileItem>)fileList).FirstOrDefault<FileItem>(new Func<FileItem, bool>(dateFilter.MatchesDateRange)) != null)
                {
                    // Reached only when a file index was passed, a reference date was set and at
                    // least one file's date range matches it.
                    alternativeFixDateTime = dateFilter.referenceDate;
                    position = fileIndex;
                }
                else if (positionType == AGInterfaces.PositionType.NONE)
                {
                    // With no position type, the focused row at numericPositionIndex is used, or
                    // 0, and the time is anchored to the report start.
                    position = focusedRowHandles != null ? focusedRowHandles[numericPositionIndex] : 0;
                    alternativeFixDateTime = reportTimeSpan.startDateTime;
                }
                else
                {
                    // Otherwise an out-of-range or missing handle yields int.MaxValue, and the
                    // time is anchored to the report end.
                    position = focusedRowHandles != null && focusedRowIndex < focusedRowHandles.Length ? focusedRowHandles[focusedRowIndex] : int.MaxValue;
                    alternativeFixDateTime = reportTimeSpan.endDateTime;
                }

                // length1 sums the widths of flagged columns. For example, widths {3,0,2}, band
                // widths {1,0,0} and columns 0 and 2 flagged give 4 in fixed-numeric mode and 5
                // otherwise. The fill loop relies on this total equalling the number of matching
                // keys.
                int length1 = 0;
                int[] numArray1;
                if (sourceTypeFixedNumeric)
                {
                    for (int index = 0; index < this.ColumnWidths.Length; index++)
                    {
                        // Column keys are byte-cast after adding BaseOffset, so they wrap past
                        // 255.
                        if (this.ExcludedItems[(byte)(index + this.BaseOffset)])
                            length1 += this.ColumnWidths[index] - this.BandWidths[index];
                    }
                    numArray1 = new int[length1];
                    int rowCount = 0;
                    for (int index = 0; index < this.ItemKeys.Length; index++)
                    {
                        // Fixed-numeric mode also skips any item whose IndexFlags entry is set,
                        // which matches subtracting band widths from the total above.
                        if (this.ExcludedItems[this.ItemKeys[index]] && !this.IndexFlags[index])
                            numArray1[rowCount++] = index;
                    }
                }
                else
                {
                    for (int index = 0; index < this.ColumnWidths.Length; index++)
                    {
                        if (this.ExcludedItems[(byte)(index + this.BaseOffset)])
                            length1 += this.ColumnWidths[index];
                    }
                    numArray1 = new int[length1];
                    int rowCount = 0;
                    for (int index = 0; index < this.ItemKeys.Length; index++)
                    {
                        if (this.ExcludedItems[this.ItemKeys[index]])
                            numArray1[rowCount++] = index;
                    }
                }

                int index3 = -1;
                try
                {
                    // BeginUpdate is paired with EndUpdate in the finally block, so the view is
                    // released even if binding or focusing throws.
                    this.bandedView.BeginUpdate();
                    this.MainGrid.DataSource = (object)numArray1;
                    if (force)
                    {
                        // When forced, the position is re-anchored to the file entry nearest the
                        // fix time. A later entry uses its start, an earlier one its end, and an
                        // equal one keeps the position.
                        FileItem fileItem = fileList[FindEntryIndex(fileList, alternativeFixDateTime)];
                        if (fileItem != null)
                        {
                            if (fileItem.dateTime > alternativeFixDateTime)
                            {
                                position = fileItem.start ?? 0;
                            }
                            else if (fileItem.dateTime < alternativeFixDateTime)
                            {
                                position = fileItem.end ?? 0;
                            }
                            // The file number goes into the top bits, so number 3 with position 10
                            // gives 0x0300000A.
                            position |= (int)fileItem.no << 24;
                        }
                    }
                    // A negative result means no row was found, and focus is left unchanged.
                    index3 = FindInsertIndex(focusedRowHandles, numArray1, position, AGInterfaces.PositionType.NONE);
                    if (index3 >= 0)
                        this.bandedView.FocusedRowHandle = index3;
                    this.bandedView.ClearSelection();
                    this.bandedView.SelectRow(index3);
                }
                finally
                {
                    this.bandedView.EndUpdate();
                }
                if (index3 >= 0)
                {
                    // Scrolling runs after EndUpdate so it acts on the updated layout.
                    this.bandedView.MakeRowVisible(index3);
                }
                return;
            }
            // Without keys, widths or a file list, the grid is cleared rather than left showing
            // stale rows.
            this.MainGrid.DataSource = (object)null;
        }

        private void RefreshArrayView()
        {
            Array[] numArray = this.DataArrays;

            if (numArray != null)
            {
                // The row count comes from the first array only; First throws if DataArrays is
                // empty.
                int length = ((IEnumerable<Array>)this.DataArrays).First<Array>().Length;
                int[] numArray1 = new int[length];
                for (int index1 = 0; index1 < length; index1++)
                {
                    // Each row is bound as its own index, 0 to length-1.
                    numArray1[index1] = index1;
                }
                this.ArrayGrid.DataSource = (object)numArray1;
                return;
            }
            this.ArrayGrid.DataSource = (object)null;
        }

        private void RefreshStatistics()
        {
            int[] numArray = this.ColumnWidths;
            if (numArray != null)
            {
                List<StatItem> statItemList = new List<StatItem>();
                AGInterfaces.IDataViewerFormatters formatters = ((AGInterfaces.IAutoGRAPHShell)this.Shell).GetFormatters();
                for (int index1 = 0; index1 < this.ColumnWidths.Length; index1++)
                {
                    int num2 = this.ColumnWidths[index1];
                    // Columns of zero width produce no statistics row.
                    if (num2 != 0)
                    {
                        int num4 = index1 + this.BaseOffset;
                        // Each StatItem gets the absolute index (column plus BaseOffset), three
                        // formatted strings for that index, with the number appended to the third,
                        // and the column's width, band width and flag.
                        statItemList.Add(new StatItem(num4, formatters.ToCustomString((object)num4, StringResolver.Decode("", 61302)), formatters.ToCustomString((object)num4, StringResolver.Decode("", 60134)), formatters.ToCustomString((object)num4, StringResolver.Decode("", 60150)) + StringResolver.Decode("", 58059) + num4.ToString() + StringResolver.Decode("", 63242), num2, this.BandWidths[index1], this.ExcludedItems[(byte)num4]));
                    }
                }
                this.EntriesGrid.DataSource = (object)statItemList.ToArray();
            }
            else
                this.EntriesGrid.DataSource = (object)null;
        }

        internal void ReleaseSubscription()
        {
            if (DrawCache == null)
                return;
            // The field is nulled after disposal, so a repeated call returns early instead of
            // disposing twice.
            DrawCache.Dispose();
            DrawCache = (IDisposable)null;
        }
    }
}
