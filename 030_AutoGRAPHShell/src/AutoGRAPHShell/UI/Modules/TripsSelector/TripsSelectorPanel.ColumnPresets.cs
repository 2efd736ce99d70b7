/*
 * Puts the trips grid into and out of a column-layout editing mode and keeps the named column
 * presets for it. Checking the toggle item unlocks grid customization, shows the columns edit form
 * and subscribes the panel's handlers to its events. Unchecking it detaches those handlers and
 * locks the grid again. Presets live in PresetItems, taken from the first module settings object;
 * rename and delete write that list back through the shell. Choosing or loading a preset replaces
 * FixedBands and rebuilds the grid with ApplyTripsSelection. Saving turns the current bands into
 * AGFixedBandInfo trees and passes them to ApplyPresets.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel
    {
        /// <summary>
        /// The branch is chosen by ColumnsVisibleItem.Checked. Every handler added in the checked
        /// branch must be removed through ClearEditFormEvents in the other branch, because a C#
        /// event subscribed twice fires its handler twice.
        /// </summary>
        void ToggleColumnsForm(object e, ItemClickEventArgs f)
        {
            bool chkToggle = ColumnsVisibleItem.Checked;
            if (chkToggle)
            {
                // Colours the band header red while editing; LayoutChanged makes the view repaint
                // with the new appearance.
                bandedGridView.Appearance.BandPanel.BackColor = Color.Red;
                bandedGridView.LayoutChanged();
                ShowAllItem.Checked = true;
                // The list is rebuilt with ShowAll on, passing the item as sender, before the item
                // is disabled, so editing always happens over the full trip list.
                RebuildTripList(ShowAllItem, null);
                ShowAllItem.Enabled = false;
                ColumnsEditItem.Enabled = false;
                BandedGridOptionsCustomization options = bandedGridView.OptionsCustomization;
                options.AllowColumnResizing = true;
                options.AllowColumnMoving = true;
                options.AllowChangeColumnParent = true;
                options.AllowChangeBandParent = true;
                options.AllowBandMoving = true;
                bandedGridView.OptionsView.ShowColumnHeaders = true;
                // Device parameters for trips and units of the current DeviceId; the form offers
                // them as columns that can be added.
                DevPrmTreeListNode[] nodes = Shell.GetDeviceDataHandlersDevPrmTreeListNodes(DeviceId, DevPrmsType.TripAndUnit, ImagesSize.Size32x32);
                IAutoGRAPHSettings[] set = Shell.GetMySettings(SettingsType.Module, ElementType.Module, Guid.Empty, InheritType.Inherit);
                // Only the first settings object is used, and it is cast directly, so a different
                // type there throws. PresetItems then points at that object's own list, and an
                // empty list is created when no settings exist.
                if (set.Length >= 1)
                    PresetItems = ((ModComSettings)set[0]).bandsPresetsList;
                else
                    PresetItems = new List<PresetItem>();
                columnsEditForm.SetPresets(PresetItems);
                columnsEditForm.ChangeColumns(bandedGridView, nodes, ParamGroups, false);
                columnsEditForm.VisibleChanged += EditFormVisibleChanged;
                columnsEditForm.OnChangePresets += ChangePresets;
                columnsEditForm.OnSave += SavePresets;
                columnsEditForm.OnHighlight += HighlightColumn;
                columnsEditForm.OnChangeColumn += OnChangeColumnHandler;
                columnsEditForm.OnNewPreset += NewPreset;
                columnsEditForm.OnRenamePreset += RenamePreset;
                columnsEditForm.OnLoadPreset += LoadPreset;
                columnsEditForm.OnDeletePreset += DeletePreset;
                // Tag serves as a flag that the form has already been placed. The first show puts
                // it at the mouse cursor, and later shows keep the position it last had.
                if (!(columnsEditForm.Tag is bool))
                {
                    columnsEditForm.Left = Control.MousePosition.X;
                    columnsEditForm.Top = Control.MousePosition.Y;
                    columnsEditForm.Tag = true;
                }
                // Adjusts the form's location against the bounds of the screen that holds this
                // panel.
                columnsEditForm.Bounds = columnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
                columnsEditForm.Show();
            }
            else
            {
                ClearEditFormEvents();
                ShowAllItem.Enabled = true;
                ColumnsEditItem.Enabled = true;
                columnsEditForm.Hide();
                BandedGridOptionsCustomization options = bandedGridView.OptionsCustomization;
                options.AllowColumnResizing = false;
                options.AllowColumnMoving = false;
                options.AllowChangeColumnParent = false;
                options.AllowChangeBandParent = false;
                options.AllowBandMoving = false;
                bandedGridView.OptionsView.ShowColumnHeaders = false;
            }
        }
        /// <summary>
        /// An unknown id does nothing. The description changes in memory before settings are
        /// checked, so with no settings the new name stays unsaved and IsDirty is not set.
        /// </summary>
        void RenamePreset(Guid e, StoreMultiCaption f) // Event by "Rename preset"
        {
            PresetItem presetItem = PresetItems.FirstOrDefault(c => c.UniqueID == e);
            if (presetItem == null)
                return;
            presetItem.Description = f;
            IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.Module, ElementType.Module,
                 Guid.Empty, InheritType.Inherit);
            if (settings == null || settings.Length < 1)
                return;
            IsDirty = true;
            ModComSettings set = settings[0] as ModComSettings;
            if (set == null)
                return;
            // The whole settings array is written back with the updated list, then scheme changes
            // are applied.
            set.bandsPresetsList = PresetItems;
            Shell.SetMySettings(settings, SettingsType.Module, ElementType.Module, Guid.Empty);
            AppStartup.ApplySchemeChanges();
        }
        /// <summary>
        /// Removes the preset from the in-memory list first, then persists it the same way as a
        /// rename, but without setting IsDirty.
        /// </summary>
        void DeletePreset(Guid e) // Event by "Delete preset"
        {
            PresetItem presetItem = PresetItems.FirstOrDefault(c => c.UniqueID == e);
            if (presetItem == null)
                return;
            PresetItems.Remove(presetItem);
            IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.Module, ElementType.Module,
                Guid.Empty, InheritType.Inherit);
            if (settings == null || settings.Length < 1)
                return;
            ModComSettings set = settings[0] as ModComSettings;
            if (set == null)
                return;
            set.bandsPresetsList = PresetItems;
            Shell.SetMySettings(settings, SettingsType.Module, ElementType.Module, Guid.Empty);
            AppStartup.ApplySchemeChanges();
        }
        /// <summary>
        /// An unknown id is ignored; otherwise the preset's band list becomes FixedBands.
        /// </summary>
        void LoadPreset(Guid e) // Event by "Load preset"
        {
            PresetItem presetItem = PresetItems.FirstOrDefault(c => c.UniqueID == e);
            if (presetItem == null)
                return;
            FixedBands = presetItem.BandsList;
            IsDirty = true;
            // Rebuilds the grid from the current panel state with the new FixedBands;
            // ChangePresets and EditFormVisibleChanged use the same call.
            ApplyTripsSelection(Shell, IsVisibleState, IsLoaded, AreaResult, ParamGroups, dataArrays, statusesByGroup,
                SwitchStatuses, SwitchStatusesAlt, addressPriority, IsAddressed, DeviceId, sharers,
                sharerArrays, sharerArray, sharedTrips, sharedTripArray, NameGrid, implements,
                AreaTwoImplements, implementNames, true,
                    ModIndSettings.Position.Left, true, false);
        }
        /// <summary>
        /// Any column change made in the form can alter the band layout, so the row height is
        /// recomputed.
        /// </summary>
        void OnChangeColumnHandler()
        {
            UpdateRowHeight();
        }
        /// <summary>
        /// Must mirror the subscriptions in ToggleColumnsForm exactly; a handler left attached
        /// would keep firing on a hidden form.
        /// </summary>
        public void ClearEditFormEvents()
        {
            columnsEditForm.VisibleChanged -= EditFormVisibleChanged;
            columnsEditForm.OnChangePresets -= ChangePresets;
            columnsEditForm.OnSave -= SavePresets;
            columnsEditForm.OnHighlight -= HighlightColumn;
            columnsEditForm.OnChangeColumn -= OnChangeColumnHandler;
            columnsEditForm.OnNewPreset -= NewPreset;
            columnsEditForm.OnRenamePreset -= RenamePreset;
            columnsEditForm.OnLoadPreset -= LoadPreset;
            columnsEditForm.OnDeletePreset -= DeletePreset;
        }
        /// <summary>
        /// A value that matches no case leaves FixedBands as it was, but the grid is still marked
        /// dirty and rebuilt.
        /// </summary>
        void ChangePresets(ColumnsPresets e)
        {
            switch (e)
            {
                case ColumnsPresets.FixedColumns:
                    {
                        FixedBands = ModComSettings.defFixedColumns(); break;
                    }
                case ColumnsPresets.AllParametertsColumns:
                    {
                        FixedBands = AGFixedBandInfo.createFixedColumns(ParamGroups, CaptionList);
                        break;
                    }
                case ColumnsPresets.Empty:
                    {
                        FixedBands = new List<AGFixedBandInfo>(); break;
                    }
            }
            IsDirty = true;
            ApplyTripsSelection(Shell, IsVisibleState, IsLoaded, AreaResult, ParamGroups, dataArrays, statusesByGroup,
                      SwitchStatuses, SwitchStatusesAlt, addressPriority, IsAddressed, DeviceId, sharers,
                      sharerArrays, sharerArray, sharedTrips, sharedTripArray, NameGrid, implements, AreaTwoImplements,
                      implementNames,
                      true,
                          ModIndSettings.Position.Left, true, false);
        }
        /// <summary>
        /// Reloads the available parameter nodes into the form only while it is shown; a hidden or
        /// missing form is skipped.
        /// </summary>
        void RefreshEditFormColumns()
        {
            if (columnsEditForm != null && columnsEditForm.Visible)
            {
                DevPrmTreeListNode[] nodes = Shell.GetDeviceDataHandlersDevPrmTreeListNodes(DeviceId, DevPrmsType.TripAndUnit, ImagesSize.Size32x32);
                columnsEditForm.ChangeColumns(bandedGridView, nodes, ParamGroups, false);
            }
        }
        /// <summary>
        /// Keeps the toggle item in line with the form, including when the form is closed by
        /// itself, then rebuilds the grid.
        /// </summary>
        void EditFormVisibleChanged(object e, EventArgs f)
        {
            ColumnsVisibleItem.Checked = columnsEditForm.Visible;
            ApplyTripsSelection(Shell, IsVisibleState, IsLoaded, AreaResult, ParamGroups, dataArrays, statusesByGroup,
                SwitchStatuses, SwitchStatusesAlt, addressPriority, IsAddressed, DeviceId, sharers,
                sharerArrays, sharerArray, sharedTrips, sharedTripArray, NameGrid, implements,
                AreaTwoImplements, implementNames,
                true,
                    ModIndSettings.Position.Left, true, false);
        }
        /// <summary>
        /// ExcludedBandCaptions is checked only for top-level bands; the children of a kept band
        /// are all saved by the recursion.
        /// </summary>
        void SavePresets(ApplyPresets e)
        {
            List<AGFixedBandInfo> bands = new List<AGFixedBandInfo>();
            foreach (GridBand item in bandedGridView.Bands)
                if (!ExcludedBandCaptions.Contains(item.Caption))
                    bands.Add(ToFixedBandInfo(item));
            ApplyPresets(DeviceId, bands, e);
        }
        /// <summary>
        /// Builds the band description recursively, keeping the grid's order of child bands and
        /// columns. An empty caption leaves caption at its default, and a tagged description is
        /// copied into a new StoreMultiCaption.
        /// </summary>
        private AGFixedBandInfo ToFixedBandInfo(GridBand e)
        {
            AGFixedBandInfo info = new AGFixedBandInfo();
            if (e.Caption != "")
            {
                info.caption = e.Caption;
            }
            if (e.Tag is AGFixedBandInfo)
            {
                if (((AGFixedBandInfo)e.Tag).description != null)
                    info.description = new StoreMultiCaption(((AGFixedBandInfo)e.Tag).description);
            }
            foreach (GridBand child in e.Children)
                info.children.Add(ToFixedBandInfo(child));
            foreach (BandedGridColumn column in e.Columns)
                info.columns.Add(ToFixedColumnInfo(column));
            return info;
        }
        // Возвращает описание информации о полосе или колонке.

        private AGFixedColumnInfo ToFixedColumnInfo(BandedGridColumn e)
        {
            // addValueType comes from the tag's agFixedColumnInfo when present, else from its
            // devPrmInfo. The column's identity then comes from devPrmInfo, from a caption
            // starting with "*", or from the plain caption used as name.
            AGFixedColumnInfo info = new AGFixedColumnInfo();
            TagObject tag = e.Tag as TagObject;
            if (tag != null)
            {
                if (tag.agFixedColumnInfo != null)
                    info.addValueType = tag.agFixedColumnInfo.addValueType;
                else if (tag.devPrmInfo != null)
                    info.addValueType = tag.devPrmInfo.addValueType;
            }
            if (tag != null && tag.devPrmInfo != null)
            {
                info.alias = tag.devPrmInfo.alias;
                // devPrmInfo is expected to be a DevPrmsGroupInfo here; the explicit cast throws
                // otherwise.
                info.name = ((DevPrmsGroupInfo)tag.devPrmInfo).name;
            }
            else if (e.Caption.StartsWith("*"))
            {
                string caption = e.Caption;
                // Проверка на наличие добавок в параметрах.
                for (int k = 1; k < arr_columnNameAdd.Count(); k++)
                {
                    // The loop starts at index 1, so the first suffix is never tested. When
                    // several suffixes match, the highest index wins and becomes the AddValueType.
                    if (caption.EndsWith(arr_columnNameAdd[k]))
                        info.addValueType = (AddValueType)k;
                }
                // Drops the "*" and any text from the first ", ". For example, "*Fuel, avg"
                // becomes "Fuel, avg" and then the alias "Fuel".
                caption = caption.Remove(0, 1);
                if (caption.IndexOf(", ") != -1)
                    caption = caption.Remove(caption.IndexOf(", "));
                info.alias = caption;
            }
            else
            {
                info.name = e.Caption;
            }
            // Width and the row index and count are copied the same way in every branch.
            info.width = e.Width;
            info.rowIndex = e.RowIndex;
            info.rowCount = e.RowCount;
            return info;
        }
    }
}
