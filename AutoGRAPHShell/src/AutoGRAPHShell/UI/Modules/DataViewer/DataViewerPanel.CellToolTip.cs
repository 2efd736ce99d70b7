/*
 * Builds the DataViewer grid's cell tooltips, handles the band-pinning menu and saves its choices,
 * starts the Excel export, and gathers parameter names from device records for a report. The
 * tooltip handler reads parallel arrays held in Arrays and EntryKeys, indexed by the row object's
 * int value where the grid supplies one. For rows whose update type is NoFileBegin, it shows the
 * nearest updated neighbours instead of the cell's own value. Pinning changes are copied into the
 * module settings at once, so the in-memory FixedBands list and the stored settings stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DataViewer;
using BINParser;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.XtraBars;
using StringMultiValueMap = System.Collections.Generic.Dictionary<string, System.Collections.Generic.SortedSet<string>>;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// Only row cells of EntriesGrid2 get a tooltip; headers, other controls and empty space
        /// leave e.Info unset. The "row,column" string built below is the tooltip's object key, so
        /// each cell gets its own tooltip.
        /// </summary>
        private void ShowCellToolTip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != EntriesGrid2) return;
            var view = EntriesGrid2.GetViewAt(e.ControlMousePosition) as GridView;

            if (view == null) return;
            var info = view.CalcHitInfo(e.ControlMousePosition);
            if (info.HitTest != GridHitTest.RowCell) return;

            int rowHandlep = info.RowHandle;
            string colNamep = rowHandlep + "," + info.Column;

            // The Value column shows the whole device record as text rather than one parameter. A
            // failure there is logged and shown as the error string instead of being rethrown.
            if (info.Column.FieldName == "Value")
            {
                object wow = view.GetRow(info.RowHandle);
                // When GetRow yields an int, that int is the index into the data arrays. Otherwise
                // the grid's own row handle is used as the index.
                int rowHandle = wow is int ? (int)wow : info.RowHandle;
                string text;
                try
                {
                    text = DeviceRecords[rowHandle].ToStringEx();
                }
                catch (Exception ex)
                {
                    text = str_Error;
                    Shell.Logger.LogError($"DataViewerPanel.gridView1_ToolTipControllerGetActiveObjectInfo: {ex.GetType()} - {ex.Message}", ex);
                }
                if (!String.IsNullOrWhiteSpace(text))
                    e.Info = new ToolTipControlInfo(colNamep, text);
                return;
            }

            // Parameter columns carry their DevPrmInfo in the column Tag. Its update-type array
            // sits in the Arrays slot just after the parameter's own slot.
            DevPrmInfo prm = info.Column.Tag as DevPrmInfo;
            if (prm == null)
                return;
            ValueUpdateType[] updateTypes = (ValueUpdateType[])(Arrays[prm.creationIndex + 1]);
            object rowObject = view.GetRow(info.RowHandle);
            int currentRow = rowObject is int ? (int)rowObject : info.RowHandle;

            // A NoFileBegin cell has no value of its own. The parameter kind decides which
            // neighbours stand in for it, and NoFileBegin rows are skipped in both directions.
            // Instantaneous, minimum and maximum kinds look both ways. Constant kinds prefer the
            // next row and look back only if the scan runs off the end. Accumulation kinds prefer
            // the previous row and look forward only if the scan falls below zero.
            if (updateTypes[currentRow] == ValueUpdateType.NoFileBegin)
            {
                int rowHandlePrev = -1;
                int rowHandleNext = -1;
                switch (prm.kind)
                {
                    case DeviceParameterKind.InstantaneousValue:
                    case DeviceParameterKind.MinimumValue:
                    case DeviceParameterKind.MaximumValue:
                        rowHandlePrev = currentRow - 1;
                        rowHandleNext = currentRow + 1;
                        while (rowHandleNext < updateTypes.Length && updateTypes[rowHandleNext] == ValueUpdateType.NoFileBegin)
                            rowHandleNext++;
                        while (rowHandlePrev >= 0 && updateTypes[rowHandlePrev] == ValueUpdateType.NoFileBegin)
                            rowHandlePrev--;
                        break;
                    case DeviceParameterKind.ConstantAverageValue:
                    case DeviceParameterKind.ConstantSumValue:
                        rowHandleNext = currentRow + 1;
                        while (rowHandleNext < updateTypes.Length && updateTypes[rowHandleNext] == ValueUpdateType.NoFileBegin)
                            rowHandleNext++;
                        if (rowHandleNext == updateTypes.Length)
                        {
                            rowHandlePrev = currentRow - 1;
                            while (rowHandlePrev >= 0 && updateTypes[rowHandlePrev] == ValueUpdateType.NoFileBegin)
                                rowHandlePrev--;
                        }
                        break;
                    case DeviceParameterKind.AccumulationAverageValue:
                    case DeviceParameterKind.AccumulationSumValue:
                        rowHandlePrev = currentRow - 1;
                        while (rowHandlePrev >= 0 && updateTypes[rowHandlePrev] == ValueUpdateType.NoFileBegin)
                            rowHandlePrev--;
                        if (rowHandlePrev == -1)
                        {
                            rowHandleNext = currentRow + 1;
                            while (rowHandleNext < updateTypes.Length && updateTypes[rowHandleNext] == ValueUpdateType.NoFileBegin)
                                rowHandleNext++;
                        }
                        break;
                }

                // The first DevPrmInfo among paramGroups supplies the time column. Its Arrays slot
                // is read as a DateTime[] with the same row indexing as the values.
                var devPrm = this.paramGroups.FirstOrDefault(gr => gr is DevPrmInfo) as DevPrmInfo;
                if (devPrm == null) return;
                IDataViewerFormatters format = Shell.GetFormatters();
                String tep = String.Empty;
                try
                {
                    if (rowHandlePrev >= 0)
                    {
                        object ignoredPrevValue = GetEntryValue(prm, rowHandlePrev);
                        string allCurrentValues = format.ToCustomString(ignoredPrevValue, prm.format);

                        if (!String.IsNullOrWhiteSpace(allCurrentValues))
                        {
                            string dateString = format.ToCustomString(((DateTime[])Arrays[devPrm.creationIndex])[rowHandlePrev], devPrm.format);
                            // DefaultTitle gets label, value, unit, time and a key split into two
                            // parts. The key's bits above the low 24 give the first number and the
                            // low 24 bits give the second, so a key of 0x0300001A shows as 3 and
                            // 26.
                            tep = String.Format(DefaultTitle,
                                                           str_HintPrevVal,
                                                           allCurrentValues,
                                                           prm.unit,
                                                           str_HintTime,
                                                           dateString,
                                                           str_HintFilePosition,
                                                           EntryKeys[rowHandlePrev] >> 24,
                                                           (EntryKeys[rowHandlePrev] & 0xFFFFFF)) + Environment.NewLine;
                        }
                    }
                    // The next neighbour is shown only for an index inside the array. The else
                    // branch sets the not-updated hint only when this check fails and no previous
                    // row was found either. If a previous row was found but its value formatted
                    // blank, the text stays empty and no tooltip appears.
                    if (rowHandleNext > 0 && rowHandleNext < updateTypes.Length)
                    {
                        object ignoredNextValue = GetEntryValue(prm, rowHandleNext);
                        string allCurrentValues = format.ToCustomString(ignoredNextValue, prm.format);

                        if (!String.IsNullOrWhiteSpace(allCurrentValues))
                        {
                            string dateString = format.ToCustomString(((DateTime[])Arrays[devPrm.creationIndex])[rowHandleNext], devPrm.format);
                            tep += String.Format(DefaultTitle,
                                                           str_HintNextVal,
                                                           allCurrentValues,
                                                           prm.unit,
                                                           str_HintTime,
                                                           dateString,
                                                           str_HintFilePosition,
                                                           EntryKeys[rowHandleNext] >> 24,
                                                           (EntryKeys[rowHandleNext] & 0xFFFFFF));
                        }
                    }
                    else if (rowHandlePrev < 0)
                        tep = str_HintNotUpdated;
                }
                catch
                {
                    tep = str_Error;
                }
                if (!String.IsNullOrWhiteSpace(tep))
                    e.Info = new ToolTipControlInfo(colNamep, tep);
                return;
            }

            {
                // A row that was updated shows its own current value, time and key in the same
                // layout.
                IDataViewerFormatters format = Shell.GetFormatters();
                String tep = String.Empty;
                var devPrm = this.paramGroups.FirstOrDefault(gr => gr is DevPrmInfo) as DevPrmInfo;
                if (devPrm == null) return;
                try
                {
                    object wow = GetEntryValue(prm, currentRow);
                    string value = format.ToCustomString(wow, prm.format);
                    if (!String.IsNullOrWhiteSpace(value))
                    {
                        string dateString = format.ToCustomString(((DateTime[])Arrays[devPrm.creationIndex])[currentRow], devPrm.format);

                        tep = String.Format(DefaultTitle,
                                                       str_HintCurVal,
                                                       value,
                                                       prm.unit,
                                                       str_HintTime,
                                                       dateString,
                                                       str_HintFilePosition,
                                                       EntryKeys[currentRow] >> 24,
                                                       (EntryKeys[currentRow] & 0xFFFFFF)) + Environment.NewLine;
                    }
                }
                catch
                {
                    tep = str_Error;
                }
                if (!String.IsNullOrWhiteSpace(tep))
                    e.Info = new ToolTipControlInfo(colNamep, tep);
            }
        }


        /// <summary>
        /// The clicked item's Tag holds the GridBand, and the band's Tag string is the name that
        /// FixedPrm entries are matched on. A click on an item without a band does nothing. Each
        /// case skips the work if the band already has that style, so settings are saved only on a
        /// real change.
        /// </summary>
        void OnFixedStyleItemClick(object sender, ItemClickEventArgs e)
        {
            var to = new {band = e.Item?.Tag as GridBand};
            if (to.band == null) return;
            switch (e.Item.Name)
            {
                case "помеченному":
                    if (to.band.Fixed == FixedStyle.None) break;
                    // Unpinning removes the saved entry for this band name, keeping the list from
                    // holding bands that are no longer fixed.
                    this.FixedBands.Remove(this.FixedBands.FirstOrDefault(f => f.PrmOrGroupName == to.band.Tag as string));
                    to.band.Fixed = FixedStyle.None;
                    SaveFixedBands();
                    break;
                case "слева":
                    if (to.band.Fixed == FixedStyle.Left) break;
                    // An existing entry is updated in place rather than added again, so each band
                    // name keeps at most one entry in FixedBands.
                    FixedPrm bandSettingsLeft = this.FixedBands.FirstOrDefault(f => f.PrmOrGroupName == to.band.Tag as string);
                    if (bandSettingsLeft != null)
                        bandSettingsLeft.FixedStyle = AGFixedStyle.Left;
                    else
                        this.FixedBands.Add(new FixedPrm(to.band.Tag as string, AGFixedStyle.Left));

                    to.band.Fixed = FixedStyle.Left;
                    SaveFixedBands();
                    break;
                case "справа":
                    if (to.band.Fixed == FixedStyle.Right) break;
                    FixedPrm bandSettingsRight = this.FixedBands.FirstOrDefault(f => f.PrmOrGroupName == to.band.Tag as string);
                    if (bandSettingsRight != null)
                        bandSettingsRight.FixedStyle = AGFixedStyle.Right;
                    else
                        this.FixedBands.Add(new FixedPrm(to.band.Tag as string, AGFixedStyle.Right));

                    to.band.Fixed = FixedStyle.Right;
                    SaveFixedBands();
                    return;
            }
        }

        /// <summary>
        /// Writes a clone of FixedBands into the first DataViewer module settings object and stores
        /// the settings back. If no settings come back, or the first one is not a ModIndSettings,
        /// nothing is saved.
        /// </summary>
        void SaveFixedBands()
        {
            IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.DataViewer, ElementType.Module, Guid.Empty, InheritType.Next);
            if (settings == null || settings.Length < 1)
                return;
            ModIndSettings r = settings[0] as ModIndSettings;
            if (r == null)
                return;
            r.fixedBands = GlobalSettingsExtenders.CloneObject(this.FixedBands);
            Shell.SetMySettings(settings, SettingsType.DataViewer, ElementType.Module, Guid.Empty);
        }

        /// <summary>
        /// Export size is measured as visible columns times rows. For example, 40 columns × 60,000
        /// rows = 2,400,000 cells, which is over the limit and only shows the overflow message. At
        /// or under the limit, any running export thread is aborted and ExportToExcel starts on a
        /// new thread.
        /// </summary>
        private void StartOverflowCheck()
        {
            if (this.Arrays == null) return;
            int n = bandedView.VisibleColumns.Count * bandedView.RowCount;
            const int lmt = 2000000;
            if (n <= lmt)
            {
                if (WorkerThread != null)
                    WorkerThread.Abort();
                WorkerThread = new Thread(this.ExportToExcel);
                WorkerThread.Start();
            }
            else
            {
                XtraMessageBox.Show(CellOverflow, Error);
            }

        }

        /// <summary>
        /// Every device record's text form is scanned, and the collected names and variants are
        /// passed to ExportMembersReport. With no records, no report is made.
        /// </summary>
        private void CollectDeviceParameters(object sender, ItemClickEventArgs e)
        {
            if (this.DeviceRecords == null || this.DeviceRecords.Length == 0) return;
            var parameters = new StringMultiValueMap();
            DeviceRecord[] records = this.DeviceRecords;
            for (int i = 0; i < records.Length; i++)
                AddParameterEntry(parameters, records[i].ToStringEx());
            ExportMembersReport(parameters);
        }

        /// <summary>
        /// Splitting on single quotes puts the quoted text at odd indices. For example, "a 'X(1)/Y'
        /// b" gives "X(1)/Y" at index 1. Within each quoted part, slash-separated pieces are keyed
        /// by the text before any "(", so "X(1)" is filed under "X" and "Y" under "Y". Blank keys
        /// are skipped. The SortedSet keeps each full piece once, in sorted order. With an odd
        /// number of quotes, the text after the last quote also lands at an odd index and is
        /// treated as quoted.
        /// </summary>
        private void AddParameterEntry(StringMultiValueMap map, string text)
        {
            string[] quoted = text.Split('\'');
            for (int i = 1; i < quoted.Length; i += 2)
            {
                string[] parts = quoted[i].Split('/');
                for (int p = 0; p < parts.Length; p++)
                {
                    string part = parts[p];
                    int bracket = part.IndexOf('(');
                    string key = bracket >= 0 ? part.Remove(bracket) : part;
                    if (String.IsNullOrWhiteSpace(key))
                        continue;
                    SortedSet<string> values;
                    if (!map.TryGetValue(key, out values))
                        map.Add(key, values = new SortedSet<string>());
                    values.Add(part);
                }
            }
        }
    }
}
