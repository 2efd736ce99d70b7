/*
 * Adds per-revision rights columns to the primary tree list and handles focus, menu, sort and
 * custom-draw events for the users-and-schemes rights panel. The two focus-tick handlers stop
 * their timer and then set CurrentScheme or CurrentUgoObject from the focused row. CurrentScheme
 * then decides which rights overlay icon the node-image handler draws for each object. The draw
 * handlers share gridLineColor and disabledTextColor for cell lines and disabled text. The
 * hierarchy column sorts by the base class's type order first and then by natural string order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        /// <summary>
        /// For each revision item, adds a pair of fixed 30-pixel columns tagged ManageChild and
        /// Manage under one band captioned with the item's WebAddress. The band is nested in
        /// rightsBand2, so one revision's two rights sit side by side under a shared header.
        /// </summary>
        private void BuildRightBands(IEnumerable<SchemeRevisionItem> items)
        {
            // A null sequence leaves the tree untouched and does not add even the placeholder
            // column below.
            if (items == null)
            {
                return;
            }

            foreach (var gt in items)
            {
                // FieldName joins the id and the right type, so an item with Id 5 yields
                // "5ManageChild" here and "5Manage" below, which keeps the pair distinct. Tag
                // carries the RightType that OnCustomDrawNodeCell reads to choose grid lines.
                var grid = new TreeListColumn()
                {
                    Visible = true,
                    UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound,
                    Caption = $"{gt.Id}",
                    MinWidth = 30,
                    MaxWidth = 30,
                    Width = 30,
                    Tag = RightType.ManageChild,
                    FieldName = $"{gt.Id}{RightType.ManageChild}"
                };
                grid.OptionsColumn.AllowSort = false;
                grid.OptionsFilter.AllowAutoFilter = false;
                grid.OptionsFilter.AllowFilter = false;

                var column = new TreeListColumn()
                {
                    Visible = true,
                    UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound,
                    Caption = $"{gt.Id}",
                    MinWidth = 30,
                    MaxWidth = 30,
                    Width = 30,
                    Tag = RightType.Manage,
                    FieldName = $"{gt.Id}{RightType.Manage}"
                };
                column.OptionsColumn.AllowSort = false;
                column.OptionsFilter.AllowAutoFilter = false;
                column.OptionsFilter.AllowFilter = false;

                this.primaryTreeList.Columns.Add(grid);
                this.primaryTreeList.Columns.Add(column);
                var band = new TreeListBand();
                band.Caption = gt.WebAddress;
                band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                band.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
                // The band cannot be resized and keeps a fixed width, matching the two 30-pixel
                // columns beneath it.
                band.OptionsBand.AllowSize = false;
                band.OptionsBand.FixedWidth = true;
                band.Columns.Add(grid);
                band.Columns.Add(column);
                this.rightsBand2.Bands.Add(band);
            }
            // When rightsBand2 still has no child bands (for example, when items was empty), a
            // blank column is attached directly to it so the band has something to show.
            if (!this.rightsBand2.Bands.Any())
            {
                var column = new TreeListColumn()
                {
                    Visible = true,
                    FieldName = string.Empty,
                    Caption = string.Empty,
                };
                column.OptionsColumn.AllowSort = false;
                column.OptionsFilter.AllowFilter = false;
                this.primaryTreeList.Columns.Add(column);
                this.rightsBand2.Columns.Add(column);
            }
        }

        /// <summary>
        /// An unknown key returns without changing focus or expansion.
        /// </summary>
        private void SelectNodeByKey(string key)
        {
            var node = this.rightsTreeList.FindNodeByKeyID(key);
            if (node == null)
            {
                return;
            }
            // Collapsing first closes branches opened by earlier selections before the found node
            // is focused and expanded.
            this.rightsTreeList.CollapseAll();
            this.rightsTreeList.FocusedNode = node;
            this.rightsTreeList.FocusedNode.Expand();
        }

        /// <summary>
        /// Yields null when the row behind the node is not a TreeUgoObjectAdvBase.
        /// </summary>
        TreeUgoObjectAdvBase GetRowObject(TreeListNode node)
            => (this.primaryTreeList.GetRow(node.Id) as TreeUgoObjectAdvBase);

        void OnTreeFocusTick(Object sender, EventArgs e)
        {
            // Stopping the timer makes each start produce a single tick. The disposal check avoids
            // reading controls after the panel has been torn down.
            var timer = this.refreshTimer;
            timer.Stop();
            if (this.Disposing || this.IsDisposed)
            { return; }

            // No focused node clears CurrentScheme. Otherwise the row is cast directly, so it must
            // implement ITreelikeSchemeExp.
            this.CurrentScheme = this.rightsTreeList.FocusedNode == null ? null : (ITreelikeSchemeExp)this.rightsTreeList.GetRow(
                this.rightsTreeList.FocusedNode.Id);
        }

        void OnGridFocusTick(Object sender, EventArgs e)
        {
            var timer = this.filterTimer;
            timer.Stop();
            if (this.Disposing || this.IsDisposed)
            { return; }

            this.CurrentUgoObject = this.primaryTreeList.FocusedNode == null ? null : (TreeUgoObjectAdvBase)this.primaryTreeList.GetRow(
                this.primaryTreeList.FocusedNode.Id);
        }

        void OnPopupMenuShowing(Object sender, PopupMenuShowingEventArgs e)
        {
            // Only column header menus are changed. Other menu types pass through untouched.
            switch (e.Menu.MenuType)
            {
                case TreeListMenuType.Column:
                    // Hides the first item that matches the cached predicate, if there is one.
                    var item = e.Menu.Items.FirstOrDefault(
                        CachedDelegates.Instance.IsTreeListMenuItem);
                    if (item != null)
                    {
                        item.Visible = false;
                    }
                    break;
            }
        }

        void OnCustomColumnSort(Object sender, CustomColumnSortEventArgs e)
        {
            // Only the hierarchy column gets custom ordering. Other columns return and keep the
            // default comparison.
            if (!ReferenceEquals(
                    objA: e.Column,
                    objB: this.hierarchyColumn))
            {
                return;
            }

            var ugoAdvBase1 = e.RowObject1 as TreeUgoObjectAdvBase;

            var ugoAdvBase2 = e.RowObject2 as TreeUgoObjectAdvBase;

            UserSchemeRightsPanelBase.SortByType(
                e,
                ugoAdvBase1,
                ugoAdvBase2);

            if (!ReferenceEquals(
                    objA: e.Column,
                    objB: this.hierarchyColumn))
            { return; }

            // Natural comparison only breaks ties left by SortByType and is skipped when either
            // value is null. For example, "Item2" sorts before "Item10".
            if (e.NodeValue1 == null
                || e.NodeValue2 == null
                || e.Result != 0)
            { return; }

            e.Result =
                UserSchemeRightsPanelBase.NaturalStringComparer.Compare(
                    e.NodeValue1.ToString(),
                    e.NodeValue2.ToString());
        }

        /// <summary>
        /// Only selected rows are painted here. Unselected rows fall through to default drawing.
        /// </summary>
        void OnCustomDrawRow(Object sender, CustomDrawRowEventArgs e)
        {
            if (e.RowInfo.Selected == false)
            { return; }

            if (!(sender is DevExpress.XtraTreeList.TreeList treeList))
            { return; }

            e.DefaultDraw();

            var rectangle = e.Bounds;
            {
                // Shrinking by one pixel keeps the right and bottom edges of the one-pixel border
                // inside the row bounds.
                rectangle.Width -= 1;
                rectangle.Height -= 1;
            }

            e.Cache.DrawRectangle(
                rectangle,
                treeList.Appearance.SelectedRow.BorderColor,
                1);

            // Marking the event handled stops the tree list from drawing the row again over the
            // border.
            e.Handled = true;
        }

        /// <summary>
        /// Draws the object's icon centred in the state area and lays a rights overlay on top when
        /// CurrentScheme is set and the object has rights assigned in it.
        /// </summary>
        void OnCustomDrawNodeImages(Object sender, CustomDrawNodeImagesEventArgs e)
        {
            var currentNode = e.Node;
            if (!(this.GetRowObject(currentNode) is TreeUgoObjectAdvBase obj))
            { return; }

            Image image = default;
            if (this.CurrentScheme != null)
            {
                var assignedState = obj.HasAssignedRights(this.CurrentScheme);
                if (assignedState != RightAssignedState.None)
                {
                    var num = -1;
                    // HasFlag with the combined value is true only when both bits are set. That
                    // case gets overlay 0, child-only gets 1 and direct-only gets 2.
                    if (assignedState.HasFlag(
                            RightAssignedState.AssignedChild | RightAssignedState.Assigned))
                    {
                        num = 0;
                    }
                    else if ((assignedState & RightAssignedState.AssignedChild) != RightAssignedState.None)
                    {
                        num = 1;
                    }
                    else if ((assignedState & RightAssignedState.Assigned) != RightAssignedState.None)
                    {
                        num = 2;
                    }

                    if (num >= 0)
                    {
                        image = this.imageCollection_Mod.GetImage(num, SvgPalettes.Normal);
                    }
                }
            }

            var displayObjectIndex = this.GetObjectImageIndex(obj);
            if (image != null)
            {
                // When an overlay exists, the object icon is taken three entries further along.
                // For example, index 1 becomes 4.
                displayObjectIndex = displayObjectIndex + 3;
            }

            var palette = obj.Enabled ? SvgPalettes.Normal : SvgPalettes.Disabled;

            var displayObject = this.imageCollection_Ugo.GetImage(displayObjectIndex, palette);

            // Offsetting by half the image size centres it on the state rectangle. A 16×16 image
            // centred on (20,20) is drawn at (12,12).
            var displayObjectCenter = e.StateRect.Center();
            displayObjectCenter.Offset(
                -displayObject.Width / 2,
                -displayObject.Height / 2);

            e.Cache.DrawImage(displayObject, displayObjectCenter);
            if (image != null)
            {
                // The overlay is drawn after the object icon at the same point, so it appears on
                // top.
                e.Cache.DrawImage(image, displayObjectCenter);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Chooses vertical grid lines per column. ManageChild, Download, Change and Delete cells
        /// get no lines, Manage cells get only a right line, the state column gets none, and every
        /// other column gets both.
        /// </summary>
        void OnCustomDrawNodeCell(Object sender, CustomDrawNodeCellEventArgs e)
        {
            var drawLeftLine = true;
            var drawRightLine = true;

            var viewInfoArgs = e.Column;
            object obj;
            if (viewInfoArgs == null)
            { obj = null; }
            else
            { obj = viewInfoArgs.Tag; }

            if (obj != null)
            {
                // Any non-null Tag is treated as a RightType, so only RightType values may be
                // stored in column tags.
                switch ((RightType)e.Column.Tag)
                {
                    case RightType.Download:
                    case RightType.ManageChild:
                    case RightType.Change:
                    case RightType.Delete:
                        drawLeftLine = false;
                        drawRightLine = false;
                        break;

                    case RightType.Manage:
                        drawLeftLine = false;
                        break;
                }
            }
            else if (ReferenceEquals(
                        objA: e.Column,
                        objB: this.stateColumn))
            {
                drawLeftLine = false;
                drawRightLine = false;
            }

            if (ReferenceEquals(
                    objA: e.Column,
                    objB: this.hierarchyColumn))
            {
                // The hierarchy column is drawn through ApplyNodeForeColor, which sets the text
                // colour before its own default draw.
                this.ApplyNodeForeColor(e);
            }
            else
            {
                e.DefaultDraw();
            }

            var bounds = e.Bounds;
            if (drawLeftLine)
            {
                e.Cache.DrawLine(
                    bounds.LeftTop(),
                    bounds.LeftBottom(),
                    this.gridLineColor,
                    1);
            }

            if (drawRightLine)
            {
                e.Cache.DrawLine(
                    bounds.RightTop(),
                    bounds.RightBottom(),
                    this.gridLineColor,
                    1);
            }

            // Handled prevents a second default paint that would cover the custom lines.
            e.Handled = true;
        }

        void ApplyNodeForeColor(CustomDrawNodeCellEventArgs e)
        {
            var currentNode = e.Node;
            // Only disabled, unselected nodes are greyed, so selected rows keep the selection text
            // colour.
            if (this.GetRowObject(currentNode) is TreeUgoObjectAdvBase ugoObject
                && !ugoObject.Enabled
                && !e.Node.Selected)
            {
                e.Appearance.ForeColor = this.disabledTextColor;
            }

            e.DefaultDraw();
        }
    }
}
