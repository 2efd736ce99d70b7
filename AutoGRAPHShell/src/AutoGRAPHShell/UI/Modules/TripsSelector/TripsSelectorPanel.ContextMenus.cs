/*
 * Builds the text for the trips grid's group rows and opens the context menus of the banded trips
 * grid and the implements tree list. It also turns menu clicks and keyboard or activation events
 * into calls that reapply trip state, toggle grouping and footer display, set the current trip
 * range and switch the map. Group-row text draws on shared state (sharedTrips, TextTable,
 * ImplementNames, the hasFailed flag) and on format strings from the module's ModCom settings.
 * Right-click handlers store the clicked band or column in selectedBand or selectedColumn before
 * showing bandPopupMenu, so its edit and delete items can act on that target.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel :

        ModuleControl
    {
        #region event handling

        #region event handling for layout and display
        #region group rows
        private void CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView view = (GridView)sender;
            GridGroupRowInfo info = (GridGroupRowInfo)e.Info;
            // Once any group row has failed, every later call shows str_Error at once instead of
            // trying again.
            if (hasFailed)
            {
                info.GroupText = str_Error;
                return;
            }
            try
            {
                // The grouped column's Tag must be a SharerTag; its creationIndex selects the
                // TextTable row used for args[2].
                SharerTag tag = (SharerTag)info.Column.Tag;
                int textIndex = tag.Info.creationIndex;

                // Descend through each group level by the first child until a data row is reached;
                // that row supplies the group's first trip.
                int firstRow = info.RowHandle;
                while (view.IsGroupRow(firstRow))
                    firstRow = view.GetChildRowHandle(firstRow, 0);
                // Same descent by the last child, giving the group's last trip.
                int lastRow = info.RowHandle;
                while (view.IsGroupRow(lastRow))
                    lastRow = view.GetChildRowHandle(lastRow, view.GetChildRowCount(lastRow) - 1);
                bool selected = view.IsRowSelected(e.RowHandle);

                ModComSettings settings = (ModComSettings)Shell.GetMySettings(SettingsType.ModCom, ElementType.Module, Guid.Empty, InheritType.InheritFromModuleType)[0];
                string format = string.Empty;
                // If no view item is checked the format stays empty, so string.Format yields empty
                // group text.
                if (shortViewItem.Checked)
                    format = settings.shortViewFormat;
                else if (normalViewItem.Checked)
                    format = settings.normalViewFormat;
                else if (detailViewItem.Checked)
                    format = settings.detailViewFormat;

                // Both trips and the TextTable cell are looked up by the leaf row handle found
                // above.
                SharedTripInfo firstTrip = sharedTrips[firstRow];
                SharedTripInfo lastTrip = sharedTrips[lastRow];
                int textColor = selected ? tag.SelectedTextColor : tag.TextColor;

                object[] args = new object[12];
                args[0] = info.Column.Caption;
                args[1] = info.GroupValueText;
                // The colour is formatted with a decoded format string and joined with decoded
                // fragments around the first row's TextTable text.
                args[2] = string.Concat(
                    StringDecoder.DecodeString("", 63722),
                    textColor.ToString(StringDecoder.DecodeString("", 58150)),
                    StringDecoder.DecodeString("", 58750),
                    TextTable[textIndex, firstRow],
                    StringDecoder.DecodeString("", 60689));
                // The overall start and end times are converted to local time, while the
                // per-sharer times in args[10] and args[11] are formatted as stored.
                args[3] = firstTrip.timeSpan.startDateTime.ToLocalTime().ToString(settings.dateTimeFormat);
                args[4] = lastTrip.timeSpan.endDateTime.ToLocalTime().ToString(settings.dateTimeFormat);
                // The high byte of a file ID is a 1-based index into ImplementNames, and the low
                // 24 bits give the number shown in args[7] and args[8]; for example, 0x02000010
                // gives ImplementNames[1] and number 16.
                args[5] = ImplementNames[(firstTrip.startFileID >> 24) - 1];
                args[6] = ImplementNames[(lastTrip.endFileID >> 24) - 1];
                args[7] = firstTrip.startFileID & 0xFFFFFF;
                args[8] = lastTrip.endFileID & 0xFFFFFF;
                // GetChildRowCount counts only direct children, so for a nested group this is the
                // number of subgroups, not of trips.
                args[9] = string.Concat(
                    StringDecoder.DecodeString("", 63722),
                    SystemColors.GrayText.ToArgb().ToString(StringDecoder.DecodeString("", 58150)),
                    StringDecoder.DecodeString("", 58750),
                    view.GetChildRowCount(info.RowHandle).ToString(),
                    StringDecoder.DecodeString("", 60689));
                args[10] = firstTrip.timeSpanBySharer.startDateTime.ToString(settings.dateTimeFormat);
                args[11] = lastTrip.timeSpanBySharer.endDateTime.ToString(settings.dateTimeFormat);
                // A format that uses an index above 11, or any failing lookup above, lands in the
                // catch and sets hasFailed.
                info.GroupText = string.Format(format, args);
            }
            catch
            {
                hasFailed = true;
                info.GroupText = str_Error;
            }
        }
        #endregion

        #region banded gridview and tree list context menus
        private void ShowBandContextMenu(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            // Cleared first so a menu opened on empty space or a fixed column does not act on a
            // previous target.
            selectedBand = null;
            selectedColumn = null;

            // When SortItem is unchecked, the band panel offers the band visibility menu and any
            // other spot offers the main menu; when it is checked, the edit and delete menu is
            // offered for columns and bands.
            if (!SortItem.Checked)
            {
                BandedGridHitInfo hitInfo = bandedGridView.CalcHitInfo(e.Location);
                if (hitInfo != null && hitInfo.InBandPanel && hitInfo.Band != null)
                {
                    GridBand band = hitInfo.Band;
                    // Climb to the top-level band, since the visibility menu acts on root bands
                    // only.
                    while (band.BandLevel > 0)
                        band = band.ParentBand;
                    if (excludedBandCaptions.Contains(band.Caption) || string.IsNullOrWhiteSpace(band.Caption))
                        return;
                    GridControl grid = (GridControl)sender;
                    int index = 0;
                    // Each menu link is tagged with the band so its click handler knows the
                    // target, and the link whose position equals the band's numeric FixedStyle
                    // value is checked.
                    foreach (BarBaseButtonItemLink link in bandVisibilityMenu.ItemLinks)
                    {
                        link.Item.Tag = band;
                        if ((int)band.Fixed == index)
                            ((BarCheckItem)link.Item).Checked = true;
                        index++;
                    }
                    bandVisibilityMenu.ShowPopup(grid.PointToScreen(e.Location));
                    return;
                }
                mainPopupMenu.ShowPopup(gridControl.PointToScreen(e.Location));
                return;
            }

            AdvBandedGridView view = gridControl.GetViewAt(e.Location) as AdvBandedGridView;
            if (view == null)
                return;
            BandedGridHitInfo viewHitInfo = view.CalcHitInfo(e.Location);
            if (viewHitInfo == null)
                return;

            if (viewHitInfo.HitTest == BandedGridHitTest.Column)
            {
                // Columns in left-fixed bands get no edit or delete menu.
                if (viewHitInfo.Column.OwnerBand.Fixed == FixedStyle.Left)
                    return;
                editItem.Caption = str_EditColumn;
                deleteItem.Caption = str_DeleteColumn;
                selectedColumn = viewHitInfo.Column;
                bandPopupMenu.ShowPopup(gridControl.PointToScreen(e.Location));
            }
            else if (viewHitInfo.HitTest == BandedGridHitTest.Band)
            {
                // A true result, meaning the band or one of its ancestors has an excluded caption,
                // suppresses the menu.
                if (IsBandEditable(viewHitInfo.Band))
                    return;
                editItem.Caption = str_EditBand;
                deleteItem.Caption = str_DeleteBand;
                selectedBand = viewHitInfo.Band;
                bandPopupMenu.ShowPopup(gridControl.PointToScreen(e.Location));
            }
            else
            {
                mainPopupMenu.ShowPopup(gridControl.PointToScreen(e.Location));
            }
        }

        private bool IsBandEditable(GridBand band)
        {
            // Checks each band from the given one up to its root, returning true on the first
            // caption found in excludedBandCaptions.
            while (band.BandLevel > 0)
            {
                if (excludedBandCaptions.Contains(band.Caption))
                    return true;
                band = band.ParentBand;
            }
            return excludedBandCaptions.Contains(band.Caption);
        }

        private void ShowTreeListContextMenu(object sender, MouseEventArgs e)
        {
            TreeList tree = (TreeList)sender;
            if (e.Button != MouseButtons.Right)
                return;
            // Only in the Regular state, so right-clicks during an operation such as editing or
            // dragging are ignored.
            if (tree.State != TreeListState.Regular)
                return;
            TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
            // The main menu opens only over these hit areas; other areas such as headers show
            // nothing.
            if (hitInfo.HitInfoType == HitInfoType.SelectImage
                || hitInfo.HitInfoType == HitInfoType.Cell
                || hitInfo.HitInfoType == HitInfoType.RowFooter
                || hitInfo.HitInfoType == HitInfoType.Empty)
            {
                mainPopupMenu.ShowPopup(tree.PointToScreen(e.Location));
            }
        }
        #endregion
        #endregion

        #region event handlers for menu items of the banded gridview
        private void ApplyAreaGroupChange(object sender, EventArgs e)
        {
            LookUpEditItem item = repositoryAreaGroupByComboBoxItems.FirstOrDefault(IsAreaGroupingMatch);
            // The band caption becomes the matching item's Display text, or null when no item
            // matches.
            areaGroupBand.Caption = item?.Display;
            // Rebuilds the trip display from the current panel state with the same arguments as
            // RefreshTrips, so the new area grouping takes effect.
            ApplyTripsState(Shell, IsBusy, IsTreeVisible, areaCalcResult, PrmsGroups, dataArrays, StatusesByGroup, FixedStatuses, AlternateStatuses, AddressPriority, HasAddressInfo, deviceGuid, Sharers, RowArrays, SharedArray, sharedTrips, DataRowsArray, TextTable, Implements, ImplementsAreaTwo, ImplementNames, true, ModIndSettings.Position.OnlyVehicle, true, false);
        }

        private void RefreshTrips(object sender, ItemClickEventArgs e)
        {
            ApplyTripsState(Shell, IsBusy, IsTreeVisible, areaCalcResult, PrmsGroups, dataArrays, StatusesByGroup, FixedStatuses, AlternateStatuses, AddressPriority, HasAddressInfo, deviceGuid, Sharers, RowArrays, SharedArray, sharedTrips, DataRowsArray, TextTable, Implements, ImplementsAreaTwo, ImplementNames, true, ModIndSettings.Position.OnlyVehicle, true, false);
        }

        private void ApplyGroupingOptions(object sender, ItemClickEventArgs e)
        {
            // The last argument is true only when the click came from the grouping check item
            // itself rather than the sharers item.
            ApplySharerVisibility(bandedGridView, new FocusedRowChangedEventHandler(OnFocusedRowChanged), groupCheckItem.Checked, showSharersItem.Checked, Sharers, e.Item == groupCheckItem);
        }

        private void ToggleSummaryBand(object sender, ItemClickEventArgs e)
        {
            // The summary band's visibility follows showFooterItem's check state.
            summaryBand.Visible = showFooterItem.Checked;
        }

        private void ToggleFooterRow(object sender, ItemClickEventArgs e)
        {
            // Footer visibility follows the check state of whichever check item raised the click.
            bandedGridView.OptionsView.ShowFooter = ((BarCheckItem)e.Item).Checked;
        }
        #endregion

        #region keyboard and activation
        private void HandleGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Ctrl+Enter sets the trip range with PositionType.Top and leaves the map as it
                // is; plain Enter uses Normal and also switches the map.
                SetCurrentTripRange((GridControl)sender, e.Control ? PositionType.Top : PositionType.Normal);
                if (!e.Control)
                    UpdateMapForFocusedRow((GridControl)sender);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.C && e.Modifiers.HasFlag(Keys.Control))
            {
                copyItem.PerformClick();
                e.Handled = true;
            }
        }

        private void HandleGridActivated(object sender, EventArgs e)
        {
            GridControl grid = (GridControl)sender;
            // Activation events carry no key data, so the live modifier state decides the position
            // type, as Ctrl does for Enter.
            bool controlPressed = Control.ModifierKeys.HasFlag(Keys.Control);
            SetCurrentTripRange(grid, controlPressed ? PositionType.Top : PositionType.Normal);
            if (!controlPressed)
                UpdateMapForFocusedRow(grid);
        }

        private void HandleTreeListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            // Ctrl+Enter is marked handled without any map change.
            if (!e.Control)
                UpdateMapForTreeRow((TreeList)sender);
            e.Handled = true;
        }

        private void HandleTreeListActivated(object sender, EventArgs e)
        {
            if (!Control.ModifierKeys.HasFlag(Keys.Control))
                UpdateMapForTreeRow((TreeList)sender);
        }

        private void UpdateMapForFocusedRow(GridControl grid)
        {
            GridView view = (GridView)grid.FocusedView;
            int rowHandle = view.FocusedRowHandle;
            // Group rows have no trip, so the map is switched only for data rows.
            if (!view.IsDataRow(rowHandle))
                return;
            // The row's trip is at its data source index (a grouped grid shows rows in another order).
            rowHandle = view.GetDataSourceRowIndex(rowHandle);
            // Any row with no trip or no area map file leaves the current map unchanged.
            if (sharedTrips == null || sharedTrips[rowHandle] == null)
                return;
            if (string.IsNullOrEmpty(sharedTrips[rowHandle].areaMapFileName))
                return;
            ITripsSelectorProvider provider = (ITripsSelectorProvider)Shell.TripsSelector;
            provider.SetCurrentMap(sharedTrips[rowHandle].areaMapFileName);
            // After the map is switched, the vehicle is kept in view on it.
            provider.MakeCurrentVehicleVisible();
        }

        private void UpdateMapForTreeRow(TreeList tree)
        {
            // Only rows backed by an ImplementInfo can switch the map; other focused rows are
            // ignored.
            ImplementInfo implement = tree.GetFocusedRow() as ImplementInfo;
            if (implement == null)
                return;
            if (string.IsNullOrEmpty(implement.MapFileName))
                return;
            ITripsSelectorProvider provider = (ITripsSelectorProvider)Shell.TripsSelector;
            provider.SetCurrentMap(implement.MapFileName);
            // The implement's AreaId is also passed so the provider can select its group or
            // geofence on the new map.
            provider.SetCurrentGSGroupOrGeoFence(implement.AreaId);
        }

        private void SetPositionFromItem(object sender, ItemClickEventArgs e)
        {
            // Always acts on the main gridControl, whatever the sender; only positionTopItem
            // selects PositionType.Top.
            SetCurrentTripRange(gridControl, e.Item == positionTopItem ? PositionType.Top : PositionType.Normal);
        }
        #endregion

        #endregion
    }
}
