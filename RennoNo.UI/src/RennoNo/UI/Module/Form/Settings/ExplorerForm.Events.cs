/*
 * Event handlers for the explorer form's grid and tile views: they sort rows, fill and format
 * cells, custom-draw icons and footer status images, style rows by item state, adjust column
 * menus, and turn Ctrl+wheel and clicks into zoom and navigation. Rows are cast to INamedItem
 * throughout, so every handler assumes the bound data holds only such items. The two sort handlers
 * share the same order of checks: folder placement, then billing state, then a column-specific
 * rule. Icons come from GetFileImages for both the tile view and the name column, so both views
 * show the same per-item image stack.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.Extenders;
using RennoNo.UI.Module.Form.ExplorerItems;
using DevExpress.Utils;
using ImageCollection = DevExpress.Utils.ImageCollection;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.WinExplorer;
using ServerProtocol;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm
    {
        /// <summary>
        /// Menu item ids given as raw casts; FindMenuItem looks up the column header menu entries
        /// by these values.
        /// </summary>
        private const GridStringId FilteredColumnsMenuItem = (GridStringId)39;
        private const GridStringId QuickHideMenuItem = (GridStringId)36;

        #region Gridview events

        /// <summary>
        /// Only the right button opens the form's context menu, placed at the click translated from
        /// grid to screen coordinates.
        /// </summary>
        private void OnRightClickMenu(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;

            var view = (WinExplorerView)sender;
            view.CalcHitInfo(e.Location);
            var point = view.GridControl.PointToScreen(e.Location);
            ShowContextMenu(point);
        }

        /// <summary>
        /// Wheel steps only count while Control is held; Math.Sign turns any delta into -1, 0 or 1
        /// (a delta of 120 gives 1), so fast scrolling still changes the count by one per event.
        /// </summary>
        private void HandleCtrlWheelZoom(object sender, MouseEventArgs e)
        {
            if (!IsModifierKeyDown(Keys.Control)) return;

            ReduceCount(Math.Sign(e.Delta));
            ((DXMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Checks run in order and each stops once e.Handled is set: folder placement first, then
        /// billing state. Only dateColumn2 gets the item comparison; other columns with a tie fall
        /// through unhandled to the grid's own sorting.
        /// </summary>
        private void SortByNameColumn(object sender, CustomColumnSortEventArgs e)
        {
            var record1 = (INamedItem)e.RowObject1;
            var record2 = (INamedItem)e.RowObject2;

            CompareByFolder(e, record1, record2);
            if (e.Handled) return;

            CompareByBillingState(e, record1, record2);
            if (e.Handled) return;

            if (e.Column == dateColumn2)
                CompareItems(e, record1, record2);
        }

        /// <summary>
        /// Supplies the unbound itemColumn value on reads; writes back from the grid are ignored.
        /// </summary>
        private void GetItemColumnValue(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
                if (e.Column == itemColumn)
                    e.Value = GetFileNames((INamedItem)e.Row);
        }

        /// <summary>
        /// The default item is drawn first, then each image from GetFileImages is layered over the
        /// same ImageBounds in order. Setting Handled keeps the grid from drawing the item a second
        /// time.
        /// </summary>
        private void DrawItemImages(object sender, WinExplorerViewCustomDrawItemEventArgs e)
        {
            e.Draw();

            foreach (var image in GetFileImages(
                (INamedItem)e.ItemInfo.Row.RowKey,
                GetViewImages((WinExplorerView)sender)
            ))
                e.Graphics.DrawImage(image, e.ImageBounds);

            e.Handled = true;
        }

        /// <summary>
        /// Returns the option set for the view's current style; any style not listed falls back to
        /// the Small options.
        /// </summary>
        private static WinExplorerViewStyleOptions GetStyleOptions(WinExplorerView view)
        {
            switch (view.OptionsView.Style)
            {
                case WinExplorerViewStyle.ExtraLarge:
                    return view.OptionsViewStyles.ExtraLarge;
                case WinExplorerViewStyle.Large:
                    return view.OptionsViewStyles.Large;
                case WinExplorerViewStyle.Medium:
                    return view.OptionsViewStyles.Medium;
                case WinExplorerViewStyle.Small:
                    return view.OptionsViewStyles.Small;
                case WinExplorerViewStyle.Tiles:
                    return view.OptionsViewStyles.Tiles;
                case WinExplorerViewStyle.List:
                    return view.OptionsViewStyles.List;
                case WinExplorerViewStyle.Content:
                    return view.OptionsViewStyles.Content;
                default:
                    return view.OptionsViewStyles.Small;
            }
        }

        /// <summary>
        /// Any menu other than a column header menu is replaced by the form's own context menu at
        /// the hit point.
        /// </summary>
        private void AddColumnMenuItems(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType != GridMenuType.Column)
            {
                ShowContextMenu(gridControl.PointToScreen(e.HitInfo.HitPoint));
                return;
            }

            if (!(sender is GridView gridView)) return;

            // The filter item is shown only when at least one column has a non-empty filter
            // string.
            var item = FindMenuItem(e.Menu, FilteredColumnsMenuItem);
            if (item != null)
                item.Visible =
                    gridView.Columns.Any(column => !string.IsNullOrEmpty(column.FilterInfo.FilterString));

            var visible = gridView.OptionsCustomization
                .AllowQuickHideColumns;
            var miToolbox = FindMenuItem(e.Menu, QuickHideMenuItem);
            if (miToolbox != null)
                miToolbox.Visible = visible;
        }

        /// <summary>
        /// Hits that are not a DirectoryCollection, including file items and null, do nothing, but
        /// Handled is still set for every click, so the grid's default click handling never runs
        /// here.
        /// </summary>
        private void HandleItemClick(object sender, EventArgs e)
        {
            var args = (DXMouseEventArgs)e;

            var item = (INamedItem)GridViewExtensions.GetRowAtPoint(sender as GridView, args.Location);
            if (item is DirectoryCollection directory)
                NavigateToNode(directory);

            args.Handled = true;
        }

        /// <summary>
        /// Same rule as HandleCtrlWheelZoom: nothing happens unless Control is down, and each event
        /// moves the count by the sign of the delta.
        /// </summary>
        private void HandleWheelZoom(object sender, MouseEventArgs e)
        {
            if (!IsModifierKeyDown(Keys.Control)) return;

            ReduceCount(Math.Sign(e.Delta));
            ((DXMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// After the folder and billing checks, nameColumn uses the item comparison; other columns
        /// compare raw cell values with Comparer.Default. Handled is set only for a nonzero result,
        /// so equal values are left to the grid's default ordering.
        /// </summary>
        private void CompareByColumn(object sender, CustomColumnSortEventArgs e)
        {
            var record1 = (INamedItem)e.RowObject1;
            var record2 = (INamedItem)e.RowObject2;

            CompareByFolder(e, record1, record2);
            if (e.Handled) return;

            CompareByBillingState(e, record1, record2);
            if (e.Handled) return;

            if (e.Column == nameColumn)
            {
                CompareItems(e, record1, record2);
                return;
            }

            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
            e.Handled = e.Result != 0;
        }

        private void OnRowStyle(object sender, RowStyleEventArgs e)
        {
        }

        /// <summary>
        /// Old binary files (when old data downloads are allowed) and inactive items get their fore
        /// color mixed 50 with the back color; an item matching both is mixed twice and fades
        /// further. Ready items get a green background with alpha 45 of 255, so the row color still
        /// shows through.
        /// </summary>
        private void ApplyRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var fileItem = (INamedItem)GridViewExtensions.GetRowByHandle(gridView, e.RowHandle);

            if (fileItem is BinaryFileItem item)
                if (OldDataDownloadAllowed)
                    if (item.Date < DateTime.Now.Date.GetOldest(OldDataAge))
                        e.Appearance.ForeColor =
                            e.Appearance.ForeColor.mixedColor(
                                e.Appearance.BackColor, 50
                            );

            if (fileItem is IActivatable activable)
                if (!activable.IsActive)
                    e.Appearance.ForeColor =
                        e.Appearance.ForeColor.mixedColor(
                            e.Appearance.BackColor, 50
                        );

            if (fileItem is IReadyState readyState)
                if (readyState.IsReady)
                    e.Appearance.BackColor = Color.FromArgb(45,
                        Color.Green
                    );
        }

        /// <summary>
        /// Only int values in countColumn2 are reformatted, using a format string taken from
        /// StringLookup; other value types keep their default text.
        /// </summary>
        private void FormatColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == countColumn2)
                if (e.Value is int value)
                    e.DisplayText = value.ToString(
                        StringLookup.GetString(13485)
                    );
        }

        /// <summary>
        /// Custom drawing for the name column only; the background and, in cell-focus mode, the
        /// focus rectangle are drawn here because Handled suppresses the grid's own painting.
        /// </summary>
        private void DrawCellCustom(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != nameColumn) return;

            var images = (ImageCollection)((GridView)sender).Images;

            if (!(e.Cell is GridCellInfo info))
                return;

            var background = info.Bounds;

            e.Appearance.DrawBackground(e.Cache, background);

            if (gridView.FocusRectStyle == DrawFocusRectStyle.CellFocus
                && gridView.FocusedRowHandle == e.RowHandle
                && gridView.FocusedColumn == e.Column)
                e.Cache.Paint.DrawFocusRectangle(e.Cache.Graphics, background,
                    e.Appearance.GetForeColor(),
                    e.Appearance.GetBackColor());

            var row = (INamedItem)info.RowInfo.RowKey;
            // Icons are drawn as a square sized to the row height. With a height of 20, each image
            // is 20×20 at the cell's left edge and the text starts 23 pixels in, its width cut by
            // the same 23.
            var images_size = e.Bounds.Height;
            var margin_pixels = e.Bounds.Height;
            foreach (var image in GetFileImages(row, images))
                e.Graphics.DrawImage(image,
                    e.Bounds.X,
                    e.Bounds.Y,
                    images_size,
                    margin_pixels
                );

            var header_size = images_size + 3;

            var textBounds = new Rectangle(
                e.Bounds.X + header_size,
                e.Bounds.Y,
                e.Bounds.Width - header_size,
                e.Bounds.Height
            );
            e.Appearance.DrawString(e.Cache, e.DisplayText, textBounds,
                textFormat
            );

            e.Handled = true;
        }

        /// <summary>
        /// Draws a status image in the countColumn footer; Handled is set even when the value is
        /// null, so that footer cell stays blank instead of showing default text.
        /// </summary>
        private void DrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            if (e.Info.Column != countColumn) return;

            if (e.Info.Value != null)
            {
                var status = (FileSizeStatus)e.Info.Value;
                var bounds = RectangleHelper.GetCenteredSquare(e.Bounds);

                // Default, Write and any other status each map to a different StringLookup key
                // that names an SVG image.
                string name;
                if (status == FileSizeStatus.Default)
                    name = StringLookup.GetString(13480);
                else
                    name = status == FileSizeStatus.Write
                        ? StringLookup.GetString(13443)
                        : StringLookup.GetString(13503);

                // The SVG is rendered with the palette of the layout control's look and feel in
                // the normal state; if no image comes back, nothing is drawn.
                var image = svgImages.GetImage(name,
                    SvgPaletteHelper.GetSvgPalette(layoutControl.LookAndFeel, ObjectState.Normal),
                    null
                );
                if (image != null)
                    e.Graphics.DrawImage(image, bounds);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Maps Write, Same and Default to their status strings and returns true; any other value
        /// leaves name null and returns false.
        /// </summary>
        private bool GetFileSizeStatusText(FileSizeStatus status, out string name)
        {
            name = null;

            switch (status)
            {
                case FileSizeStatus.Write:
                    name = str_FileSizeStatusDifferent;
                    return true;

                case FileSizeStatus.Same:
                    name = str_FileSizeStatusSame;
                    return true;

                case FileSizeStatus.Default:
                    name = str_FileSizeStatusDefault;
                    return true;

                default:
                    return false;
            }
        }

        #endregion Gridview events
    }
}
