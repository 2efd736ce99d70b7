using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    // Written for the trips panel where neither copy holds them: its cells (a trip per row: the trip parameters' values,
    // the sharers' texts, the row number), their totals, the splitter set chosen per device, the bar items' clicks and
    // the columns presets (made from, and applied to, the grid's bands).
    public partial class TripsSelectorPanel
    {
        /// <summary>The splitter set chosen for each device, and the device selector the panel follows (by module name).</summary>
        private Dictionary<Guid, Guid> deviceSplittersIds = new Dictionary<Guid, Guid>();
        private string selectorModuleName;

        /// <summary>Makes the sharers of a splitter set into the sharers the list shows.</summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public SharerInfo CreateSharerInfo(TripSharer sharer) => new SharerInfo(sharer.caption, sharer.width, sharer.color, sharer.visible);
        }

        /// <summary>The bar items the designer leaves unhooked: the export formats, the rows export and the workbook export.</summary>
        private void SetupControls()
        {
            BarButtonItem[] exportItems = { ExportItem, exportFormatItem2, exportFormatItem3, exportFormatItem4, exportFormatItem5, exportFormatItem6, exportFormatItem7, exportFormatItem8 };
            ItemClickEventHandler[] exports = { OnExtension0Click, OnExtension1Click, OnExtension2Click, OnExtension3Click, OnExtension4Click, OnExtension5Click, OnExtension6Click, OnExtension7Click };
            for (int i = 0; i < exportItems.Length; i++)
                exportItems[i].ItemClick += exports[i];
            exportRowsItem.ItemClick += OnActionOneClick;
            refreshItem.ItemClick += OnActionTwoClick;
        }

        private void LookAndFeelChanged(object sender, EventArgs e)
        {
            LoadColorSettings(gridControl.LookAndFeel, Shell);
        }

        /// <summary>The index in the splitter list of the set with the id; -1 when none has it.</summary>
        private int FindSplitterIndex(Guid id)
        {
            for (int i = 0; i < AreaListBox.Items.Count; i++)
                if (AreaListBox.Items[i] is TripSplitters splitters && splitters.Id == id)
                    return i;
            return -1;
        }

        /// <summary>The trip's row of the trips arrays (the grid is bound to the rows' indexes).</summary>
        private static int TripIndex(object row, int rowHandle) => row is int index ? index : rowHandle;

        /// <summary>The cell's value: the trip parameter's value, the sharer's text, or the row's number.</summary>
        private object GetCaptionValueByColumnAndRowHandle(GridView view, CustomColumnDataEventArgs e, IDisposable context)
        {
            int trip = TripIndex(e.Row, e.ListSourceRowIndex);
            TagObject tag = e.Column.Tag as TagObject;
            DevPrmInfo prmInfo = tag?.devPrmInfo;
            if (prmInfo != null && prmInfo.creationIndex >= 0)
            {
                Array values = RowArrays != null && prmInfo.creationIndex < RowArrays.Length ? RowArrays[prmInfo.creationIndex] : null;
                return values != null && trip >= 0 && trip < values.Length ? values.GetValue(trip) : null;
            }
            return GetCellText(e.Column, trip, context);
        }

        /// <summary>The cell's text as the export writes it.</summary>
        private string ShowCaptionValueByColumnAndRowHandle(GridColumn column, int rowHandle, IDisposable context) => GetCellText(column, rowHandle, context);

        /// <summary>The cell's text as the grid shows it.</summary>
        private string GetDescription(GridColumn column, int rowHandle, IDisposable context) => GetCellText(column, rowHandle, context);

        /// <summary>The cell's text as the workbook export writes it.</summary>
        private string GetDisplayText(GridColumn column, int rowHandle, IDisposable context) => GetCellText(column, rowHandle, context);

        /// <summary>The trip parameter's value on the row, in the parameter's format.</summary>
        private string GetPrmCellText(DevPrmInfo prmInfo, int rowHandle, IDisposable context)
        {
            Array values = RowArrays != null && prmInfo.creationIndex < RowArrays.Length ? RowArrays[prmInfo.creationIndex] : null;
            object value = values != null && rowHandle >= 0 && rowHandle < values.Length ? values.GetValue(rowHandle) : null;
            return FormatValue(prmInfo, value);
        }

        private static string FormatValue(DevPrmInfo prmInfo, object value)
        {
            if (value == null)
                return string.Empty;
            if (value is IFormattable formattable && !string.IsNullOrEmpty(prmInfo?.format) && prmInfo.format[0] != '[')
                return formattable.ToString(prmInfo.format, null);
            return value.ToString();
        }

        /// <summary>The total of a trip parameter's column: the parameter's value of the totals row.</summary>
        private void CalculateTotalSummary(object sender, CustomSummaryEventArgs e, Array totals, bool[] sharerParams, IDisposable context)
        {
            GridColumn column = ((GridView)sender).Columns.FirstOrDefault(c => c.SummaryItem == e.Item);
            DevPrmInfo prmInfo = (column?.Tag as TagObject)?.devPrmInfo;
            if (prmInfo == null || totals == null || prmInfo.creationIndex < 0 || prmInfo.creationIndex >= totals.Length)
                return;
            if (sharerParams != null && prmInfo.creationIndex < sharerParams.Length && sharerParams[prmInfo.creationIndex])
                return;
            e.TotalValue = totals.GetValue(prmInfo.creationIndex);
        }

        /// <summary>A footer cell shows its column's total in the parameter's format.</summary>
        private void DrawFooterCell(FooterCellCustomDrawEventArgs e, Array totals, bool[] sharerParams)
        {
            DevPrmInfo prmInfo = (e.Column?.Tag as TagObject)?.devPrmInfo;
            if (prmInfo == null || totals == null || prmInfo.creationIndex < 0 || prmInfo.creationIndex >= totals.Length)
                return;
            e.Info.DisplayText = FormatValue(prmInfo, totals.GetValue(prmInfo.creationIndex));
        }

        /// <summary>The grid's bands as a preset keeps them (the panel's own bands left out).</summary>
        private List<AGFixedBandInfo> CurrentBands()
        {
            return bandedGridView.Bands.Cast<GridBand>().Where(band => !excludedBandCaptions.Contains(band.Caption)).Select(CreateBandInfo).ToList();
        }

        /// <summary>The module's common settings take the presets and the kept bands; the scheme is marked changed.</summary>
        private void StorePresets()
        {
            IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.forms, ElementType.module, Guid.Empty, InheritType.individuallyFirst);
            if (settings == null || settings.Length < 1 || !(settings[0] is ModComSettings modComSettings))
                return;
            modComSettings.bandsPresetsList = PresetsList;
            modComSettings.bandsDictionary = GroupBandCache;
            Shell.SetMySettings(settings, SettingsType.forms, ElementType.module, Guid.Empty);
            AppState.RefreshSchemeState();
        }

        /// <summary>A preset of the grid's bands under the guid (a new one captioned caption, or the one it replaces).</summary>
        private PresetItem NewPreset(Guid presetGuid, StoreMultiCaption caption)
        {
            PresetItem preset = PresetsList.FirstOrDefault(p => p.guidIdentifier == presetGuid);
            if (preset == null)
            {
                preset = new PresetItem { PresetGuid = presetGuid, Description = caption };
                PresetsList.Add(preset);
            }
            GroupBandCache[presetGuid] = CurrentBands();
            StorePresets();
            return preset;
        }

        /// <summary>The device's grid takes the bands of the preset.</summary>
        private void LoadPreset(Guid presetGuid)
        {
            if (!GroupBandCache.TryGetValue(presetGuid, out List<AGFixedBandInfo> bands))
                return;
            StoreBands(deviceGuid, GlobalSettingsExtenders.CloneObject(bands), ApplyPresets.Apply);
            RefreshColumns();
        }

        /// <summary>The bands are kept for the device, or for its group (for every device of it without bands of its own).</summary>
        private void StoreBands(Guid device, List<AGFixedBandInfo> bands, ApplyPresets applyPresets)
        {
            Guid owner = device;
            if (applyPresets == ApplyPresets.ApplyToGroup || applyPresets == ApplyPresets.ApplyToGroupAndToAllParams)
            {
                GroupOrElementInfo node = Shell.GetElementNodes(ElementType.Device, default(Guid), true)?.FirstOrDefault(n => n.GUID == device);
                if (node?.Parent != null)
                {
                    owner = node.Parent.GUID;
                    GroupBandCache.Remove(device);
                }
            }
            GroupBandCache[owner] = bands;
            FixedBands = GetFixedBandsForGroup(device);
            StorePresets();
        }
    }
}
