/*
 * Switches the banded grid between a normal view and a column-editing mode driven by the floating
 * ColumnsEditor window, and handles the callbacks that window raises. Turning the toggle on
 * unlocks grid customization, loads the user's presets from module settings into the shared
 * Presets list, subscribes the handlers below and shows the window. Turning it off reverses these
 * steps. Rename and delete write Presets back into the first module settings object. Load, preset
 * choice and visibility changes rebuild the grid through RefreshColumns, and saving turns the
 * current band tree into AGFixedBandInfo objects for OnSaveCol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

using AGInterfaces;
using AGInterfaces.UI.Extenders;

using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        private void ToggleColumnsEditor(object sender, ItemClickEventArgs e)
        {
            // The branch follows the toggle's new state: checked enters editing mode and unchecked
            // leaves it.
            if (ColumnsToggleItem.Checked)
            {
                bandedGridView.Appearance.BandPanel.BackColor = System.Drawing.Color.Red;

                bandedGridView.LayoutChanged();
                EditColumnsItem.Checked = true;

                // EditColumnsItem is checked and refreshed before being disabled, so it stays
                // checked and cannot be changed while the editor is open.
                OnRefreshItemClick(EditColumnsItem, null);
                EditColumnsItem.Enabled = false;

                // The chained assignment sets all five customization flags to the same value.
                bandedGridView.OptionsCustomization.AllowColumnResizing =
                bandedGridView.OptionsCustomization.AllowColumnMoving =
                    bandedGridView.OptionsCustomization.AllowChangeColumnParent =
                    bandedGridView.OptionsCustomization.AllowChangeBandParent = 
                    bandedGridView.OptionsCustomization.AllowBandMoving = true;

                bandedGridView.OptionsView.ShowColumnHeaders = true;

                DevPrmTreeListNode[] availableCommonDevicePrmsList = Shell.GetDeviceDataHandlersDevPrmTreeListNodes(
                        DeviceId,
                        DevPrmsType.GroupProtocolParameters,
                        ImagesSize.size16x16);

                IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.User, ElementType.Module, Guid.Empty, InheritType.Inherit);

                // If no user settings exist, an empty preset list is used, so the editor still
                // opens with nothing to choose.
                Presets = (settings != null && settings.Length >= 1) ? ((ModComSettings)settings[0]).bandsPresetsList : new List<PresetItem>();

                ColumnsEditor.SetPresets(Presets);
                ColumnsEditor.ChangeColumns(bandedGridView, availableCommonDevicePrmsList, deviceParameterGroups, true);

                // These handlers are attached every time the editor opens, and the closing branch
                // calls ClearEditFormEvents first.
                ColumnsEditor.VisibleChanged += new EventHandler(OnColumnsEditVisibleChanged);
                ColumnsEditor.OnChangePresets += new OnChangePresetsDelegate(ChangePresets);
                ColumnsEditor.OnSave += new OnSaveDelegate(SavePresets);
                ColumnsEditor.OnHighlight += HighlightColumn;
                ColumnsEditor.OnChangeColumn += new OnChangeColumnDelegate(ApplyColumnChange);
                ColumnsEditor.OnNewPreset += new OnNewPresetDelegate(CreatePreset);
                ColumnsEditor.OnRenamePreset += new OnRenamePresetDelegate(RenamePreset);
                ColumnsEditor.OnLoadPreset += new OnLoadPresetDelegate(LoadPreset);
                ColumnsEditor.OnDeletePreset += new OnDeletePresetDelegate(DeletePreset);

                // The toggle handler is detached while the window is shown, so setting
                // ColumnsToggleItem.Checked from OnColumnsEditVisibleChanged cannot re-enter this
                // method.
                ColumnsToggleItem.CheckedChanged -= new ItemClickEventHandler(this.ToggleColumnsEditor);

                // A bool in Tag marks that the window has been placed once, so only the first
                // opening puts it at the mouse cursor and later openings keep its last position.
                if (!(ColumnsEditor.Tag is bool))
                {
                    ColumnsEditor.Left = Control.MousePosition.X;
                    ColumnsEditor.Top = Control.MousePosition.Y;
                    ColumnsEditor.Tag = true;
                }

                // The location is corrected against the bounds of the screen that holds this
                // control.
                ColumnsEditor.Bounds = ColumnsEditor.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

                ColumnsEditor.Show();

                ColumnsToggleItem.CheckedChanged += new ItemClickEventHandler(this.ToggleColumnsEditor);
            }
            else
            {
                ClearEditFormEvents();

                EditColumnsItem.Enabled = true;

                // This is the same re-entry guard as on opening, put around Hide.
                ColumnsToggleItem.CheckedChanged -= new ItemClickEventHandler(this.ToggleColumnsEditor);
                ColumnsEditor.Hide();
                ColumnsToggleItem.CheckedChanged += new ItemClickEventHandler(this.ToggleColumnsEditor);

                bandedGridView.OptionsCustomization.AllowColumnResizing =
                bandedGridView.OptionsCustomization.AllowColumnMoving =
                    bandedGridView.OptionsCustomization.AllowChangeColumnParent =
                bandedGridView.OptionsCustomization.AllowChangeBandParent = 
                bandedGridView.OptionsCustomization.AllowBandMoving = false;

                bandedGridView.OptionsView.ShowColumnHeaders = false;
            }
        }

        /// <summary>
        /// Renames the preset with the given id in place and stores it; an unknown id does nothing.
        /// </summary>
        private void RenamePreset(Guid presetId, StoreMultiCaption newDescription)
        {
            PresetItem curPreset = Presets.FirstOrDefault(pI => pI.PresetId == presetId);

            if (curPreset != null)
            {
                curPreset.Description = newDescription;
                
                IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.User, ElementType.Module, Guid.Empty, InheritType.Inherit);

                // Without settings, the new name stays only in the in-memory Presets list and
                // IsDirty is not set.
                if (settings != null && settings.Length >= 1)
                {
                    IsDirty = true;
                    ModComSettings customerEquipment = settings[0] as ModComSettings;
                    if (customerEquipment != null)
                    {
                        // The whole Presets list replaces the stored one, so other unsaved changes
                        // to it are written too.
                        customerEquipment.bandsPresetsList = Presets;

                        Shell.SetMySettings(settings, SettingsType.User, ElementType.Module, Guid.Empty);
                        AppState.RefreshSchemeState();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the preset from the in-memory list first, so it is gone from Presets even when
        /// no settings object can be written back.
        /// </summary>
        private void DeletePreset(Guid presetId)
        {
            PresetItem curPreset = Presets.FirstOrDefault(pI => pI.PresetId == presetId);

            if (curPreset != null)
            {
                Presets.Remove(curPreset);

                IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.User, ElementType.Module, Guid.Empty, InheritType.Inherit);
                if (settings != null && settings.Length >= 1)
                {
                    ModComSettings customerEquipment = settings[0] as ModComSettings;
                    if (customerEquipment != null)
                    {
                        customerEquipment.bandsPresetsList = Presets;
                        Shell.SetMySettings(settings, SettingsType.User, ElementType.Module, Guid.Empty);
                        AppState.RefreshSchemeState();
                    }
                }
            }
        }

        /// <summary>
        /// Makes the chosen preset's band list the current layout and rebuilds the columns; an
        /// unknown id is ignored.
        /// </summary>
        private void LoadPreset(Guid presetId)
        {
            PresetItem curPreset = Presets.FirstOrDefault(pI => pI.PresetId == presetId);

            if (curPreset != null)
            {
                FixedBands = curPreset.BandsList;
                IsDirty = true;
                RefreshColumns(deviceParameterGroups, true, PositionType.Current, true);
            }
        }

        private void ApplyColumnChange()
        {
            UpdateColumnImageSizes();
        }

        /// <summary>
        /// Replaces FixedBands with a built-in layout and rebuilds the grid. Any other enum value
        /// keeps FixedBands but still marks the control dirty and refreshes.
        /// </summary>
        private void ChangePresets(ColumnsPresets presets)
        {
            switch (presets)
            {
                case ColumnsPresets.FixedColumns:
                    SwitchTreeListNode node = (SwitchTreeListNode)NodeEditItem.EditValue;

                    // The name passed to the default layout is the selected node's alias, or its
                    // name when the alias is empty, or an empty string when no node is selected.
                    FixedBands =
                                   GrpDevComSettings
                                   .defFixedColumns(node != null ? (string.IsNullOrEmpty(((CustomTreeListNode)node).alias) ? ((CustomTreeListNode)node).name : ((CustomTreeListNode)node).alias)
                                                                 : string.Empty);
                    break;
                case ColumnsPresets.AllParametertsColumns:
                    FixedBands = AGFixedBandInfo.createFixedColumns(deviceParameterGroups, Captions);
                    break;
                case ColumnsPresets.Empty:
                    FixedBands = new List<AGFixedBandInfo>();
                    break;
                default: break;
            }

            IsDirty = true;
            RefreshColumns(deviceParameterGroups, true, PositionType.Current, true);
        }

        private void OnColumnsEditVisibleChanged(object sender, EventArgs e)
        {
            // Keeps the toggle in step when the editor window is hidden or shown by itself, and
            // rebuilds the columns after each change.
            ColumnsToggleItem.Checked = ColumnsEditor.Visible;
            RefreshColumns(deviceParameterGroups, true, PositionType.Current, true);
        }

        private void SavePresets(ApplyPresets command)
        {
            List<AGFixedBandInfo> fixedBands = new List<AGFixedBandInfo>();

            // Left-fixed bands are skipped, so only the user-editable bands go into the saved
            // layout, which is stored under the current DeviceId.
            foreach (GridBand curBand in bandedGridView.Bands)
            {
                if (curBand.Fixed != FixedStyle.Left)
                    fixedBands.Add(ConvertBand(curBand));
            }

            OnSaveCol(DeviceId, fixedBands, command);
        }

        /// <summary>
        /// Converts a band recursively: child bands become children and the band's own columns
        /// become columns.
        /// </summary>
        private AGFixedBandInfo ConvertBand(GridBand bnd)
        {
            AGFixedBandInfo retObj = new AGFixedBandInfo();
            // A band with this fixed caption is saved without a caption.
            if (bnd.Caption != "Выделить колонку")
                retObj.caption = bnd.Caption;
            if (bnd.Tag is AGFixedBandInfo)
                if ((bnd.Tag as AGFixedBandInfo).description != null)
                    retObj.description = new StoreMultiCaption((bnd.Tag as AGFixedBandInfo).description);

            foreach (GridBand child in bnd.Children)
            {
                retObj.children.Add(ConvertBand(child));
            }

            foreach (BandedGridColumn col in bnd.Columns)
            {
                retObj.columns.Add(ConvertColumn(col));
            }

            return retObj;
        }

        /// <summary>
        /// Builds a column record. A TagObject gives the value type, taking agFixedColumnInfo over
        /// devPrmInfo, and devPrmInfo gives alias and name. Without devPrmInfo, both are parsed
        /// from the caption.
        /// </summary>
        private AGFixedColumnInfo ConvertColumn(BandedGridColumn col)
        {
            AGFixedColumnInfo retObj = new AGFixedColumnInfo();

            TagObject t1 = col.Tag as TagObject;

            if (t1 != null)
            {
                if (t1.agFixedColumnInfo != null)
                    retObj.addValueType = t1.agFixedColumnInfo.addValueType;
                else if (t1.devPrmInfo != null)
                    retObj.addValueType = t1.devPrmInfo.addValueType;
            }

            if (t1 != null && t1.devPrmInfo != null)
            {
                retObj.alias = t1.devPrmInfo.alias;
                retObj.name = t1.devPrmInfo.name;
            }
            else
            {
                if (col.Caption.StartsWith("М"))
                {
                    string t = col.Caption;
                    // Index 0 of arr_columnNameAdd is never tested, and when several suffixes
                    // match, the last matching index sets addValueType, even over one taken from
                    // the tag.
                    for (int i = 1; i < arr_columnNameAdd.Count(); i++)
                    {
                        if (t.EndsWith(arr_columnNameAdd[i]))
                            retObj.addValueType = (AddValueType)i;
                    }
                    // The first character is dropped and everything from the first '[' on is cut
                    // off, so a caption "МSpeed[1]" gives the alias "Speed".
                    t = t.Remove(0, 1);
                    if (t.IndexOf('[') != -1)
                        t = t.Remove(t.IndexOf('['));
                    retObj.alias = t;
                }
                else
                    retObj.name = col.Caption;
            }

            // Width and the row placement inside the band are copied so that the saved layout
            // keeps the multi-row arrangement.
            retObj.width = col.Width;
            retObj.rowIndex = col.RowIndex;
            retObj.rowCount = col.RowCount;

            return retObj;
        }
    }
}
