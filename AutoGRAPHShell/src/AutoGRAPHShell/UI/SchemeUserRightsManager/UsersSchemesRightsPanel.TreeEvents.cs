/*
 * Handles the rights tree list's events: it supplies right items as computed cell values, picks an
 * editor for each cell from the right's state, filters rows, and custom-draws rows, cells, object
 * icons and scheme state images. Values from OnCustomColumnData are read back through
 * GetRowCellValue in OnGetCustomNodeCellEdit, so both must agree on which columns carry IRightItem
 * values. Focus changes do not update CurrentUgoObject directly; they restart FocusedNodeTimer,
 * and its tick reads the focused node. CurrentScheme and CurrentUgoObject are shared state that
 * the drawing and data handlers read.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using JetBrains.Annotations;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    // ReSharper disable once RedundantExtendsListEntry
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        /// <summary>
        /// Stops the timer first so one restart gives exactly one tick. It bails out while the
        /// panel is disposing or disposed, because the tree list may no longer be usable.
        /// </summary>
        private void OnFocusTimerTick(object sender, EventArgs e)
        {
            var timer = FocusedNodeTimer;

            timer.Stop();

            if (Disposing || IsDisposed)
            {
                return;
            }

            var focusedNode = RightsTreeList.FocusedNode;

            // With no focused node CurrentUgoObject becomes null. The direct cast requires the
            // focused row to be a TreeUgoObjectAdvBase.
            CurrentUgoObject = focusedNode is null ? null : (TreeUgoObjectAdvBase)RightsTreeList.GetRow(focusedNode.Id);
        }

        /// <summary>
        /// Hides the built-in "Collapse All" entry in node context menus and leaves other menu
        /// types as they are. The entry is found only by exact caption text.
        /// </summary>
        private void OnPopupMenuShowing([NotNull] object sender, [NotNull] PopupMenuShowingEventArgs e)
        {
            switch (e.Menu.MenuType)
            {
                case TreeListMenuType.Node:
                    // ReSharper disable once PossibleNullReferenceException
                    var item = ((DevExpress.Utils.Menu.DXSubMenuItem) e.Menu).Items.FirstOrDefault(i => i.Caption == "Collapse All");

                    if (!(item is null))
                    {
                        item.Visible = false;
                    }

                    break;
            }
        }

        private void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Other columns get no Result here, so they keep the tree list's default ordering.
            if (e.Column != NameColumn)
            {
               return;
            }

            var x = e.RowObject1 as TreeUgoObjectAdvBase;
            var y = e.RowObject2 as TreeUgoObjectAdvBase;

            // SortByType orders first, and the name comparison only breaks ties.
            SortByType(e, x, y);

            if (e.Result != 0)
            {
                return;
            }

            // When either value is null, Result stays 0, so those two rows count as equal.
            if (e.NodeValue1 is null || e.NodeValue2 is null)
            {
                return;
            }

            e.Result = NaturalStringComparer.Compare(e.NodeValue1.ToString(), e.NodeValue2.ToString());
        }

        /// <summary>
        /// Only selected rows are redrawn: the default content first, then a one-pixel border in
        /// the selected-row border colour. Setting Handled keeps the default drawing from running
        /// again.
        /// </summary>
        private void OnCustomDrawRow(object sender, CustomDrawRowEventArgs e)
        {
            if (!e.RowInfo.Selected)
            {
                return;
            }

            if (!(sender is DevExpress.XtraTreeList.TreeList treeList))
            {
                return;
            }

            e.DefaultDraw();

            var rectangle = e.Bounds;
            
            // Shrinking by one pixel keeps the right and bottom edges inside the row. For example,
            // bounds 100 pixels wide starting at x=0 put the edges at x=0 and x=99.
            rectangle.Width -= 1;
            rectangle.Height -= 1;

            e.Cache.DrawRectangle(rectangle, treeList.Appearance.SelectedRow.BorderColor, 1);

            e.Handled = true;
        }

        /// <summary>
        /// Draws the object icon, with an overlay for the rights assigned under CurrentScheme. Both
        /// flags select overlay 0, child-only selects 1 and direct-only selects 2. HasFlag with the
        /// combined mask is true only when both bits are set.
        /// </summary>
        private void OnCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            var node = e.Node;
            
            var ugoObject = GetRowForNode(node);

            if (ugoObject is null)
            {
                return;
            }

            Image additionImage = null;
            
            if (!(CurrentScheme is null))
            {
                var assignedState = ugoObject.HasAssignedRights(CurrentScheme);

                if (assignedState != RightAssignedState.None)
                {
                    var actionIndex = -1;

                    if (assignedState.HasFlag(RightAssignedState.AssignedChild | RightAssignedState.Assigned))
                    {
                        actionIndex = 0;
                    }
                    else if ((assignedState & RightAssignedState.AssignedChild) != 0)
                    {
                        actionIndex = 1;
                    }
                    else if ((assignedState & RightAssignedState.Assigned) != 0)
                    {
                        actionIndex = 2;
                    }

                    if (actionIndex >= 0)
                    {
                        additionImage = imageCollection_Mod.GetImage(actionIndex, SvgPalettes.Normal, null);
                    }
                }
            }
            
            var indexStart = getImagesIndexStart(ugoObject);

            if (!(additionImage is null))
            {
                // With an overlay present the base icon comes from three slots further on. For
                // example, start 4 becomes 7.
                indexStart += 3;
            }

            var ugoImage = imageCollection_Ugo.GetImage(indexStart, ugoObject.Enabled ? SvgPalettes.Normal : SvgPalettes.Disabled, null);
            
            // Centres the icon in StateRect. A 16×16 icon centred at (20,10) is drawn from (12,2).
            var point = e.StateRect.Center();

            point.Offset(-ugoImage.Width / 2, -ugoImage.Height / 2);

            e.Cache.DrawImage(ugoImage, point);
            e.Cache.DrawImage(additionImage, point);
            
            e.Handled = true;
        }

        /// <summary>
        /// Right-type columns for BrowseSchemes, Edit, Execute and ViewOnly, and the status column,
        /// get no dividers. IDFAdministratorAccess keeps only its right divider. Every other column
        /// gets both dividers, drawn after the content so they sit on top.
        /// </summary>
        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var needDrawLeftDivider = true;
            var needDrawRightDivider = true;
            
            if (e.Column?.Tag != null)
            {
                // The unboxing cast requires any non-null column tag to be a RightType.
                var rw = (RightType) e.Column.Tag;

                switch (rw)
                {
                    case RightType.BrowseSchemes:
                    case RightType.Edit:
                    case RightType.Execute:
                    case RightType.ViewOnly:

                        needDrawLeftDivider = false;
                        needDrawRightDivider = false;

                        break;
                    case RightType.IDFAdministratorAccess:

                        needDrawLeftDivider = false;

                        break;
                }
            }
            else if (ReferenceEquals(e.Column, StatusColumn))
            {
                needDrawLeftDivider = false;
                needDrawRightDivider = false;
            }

            if (ReferenceEquals(e.Column, NameColumn))
            {
                // ApplyCellForeColor does its own default drawing.
                ApplyCellForeColor(e);
            }
            else
            {
                e.DefaultDraw();
            }

            var bounds = e.Bounds;

            if (needDrawLeftDivider)
            {
                e.Cache.DrawLine(bounds.LeftTop(), bounds.LeftBottom(), GridLineColor, 1);
            }

            if (needDrawRightDivider)
            {
                e.Cache.DrawLine(bounds.RightTop(), bounds.RightBottom(), GridLineColor, 1);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Disabled rows that are not selected show their name in FocusedForeColor; selected rows
        /// keep the selection colour.
        /// </summary>
        private void ApplyCellForeColor(CustomDrawNodeCellEventArgs e)
        {
            var ugoObject = GetRowForNode(e.Node);

            if (!(ugoObject is null) && !ugoObject.Enabled && !e.Node.Selected)
            {
                e.Appearance.ForeColor = FocusedForeColor;
            }

            e.DefaultDraw();
        }

        /// <summary>
        /// Only reads are served; writes from the grid are ignored. Rows that are not
        /// TreeUgoObjectAdvBase leave the value unset, and columns matching no branch get null.
        /// </summary>
        private void OnCustomColumnData(object sender, TreeListCustomColumnDataEventArgs e)
        {
            if (!e.IsGetData)
            {
                return;
            }

            var ugoObject = e.Row as TreeUgoObjectAdvBase;

            if (ugoObject is null)
            {
                return;
            }

            IRightItem value = null;

            var rw = (RightType) e.Column.Tag;

            // Visible scheme columns are checked before the bands. Such a column must carry the
            // scheme Guid as its caption, otherwise Guid.Parse throws FormatException.
            if (IsColumnVisible(e.Column))
            {
                var schemeId = Guid.Parse(e.Column.Caption);

                value = CreateSchemeRightsItem(ugoObject, rw, schemeId);
            }
            else if (ReferenceEquals(e.Column.ParentBand, PrimaryBand))
            {
                value = CreateObjectRightsItem(ugoObject, rw);
            }
            else if (ReferenceEquals(e.Column.ParentBand, SecondaryBand))
            {
                // Secondary-band cells show the object's rights within CurrentScheme.
                value = CreateRightsItem(ugoObject, CurrentScheme, rw);
            }
            
            e.Value = value;
        }

        /// <summary>
        /// The name column and columns outside both bands that are not visible scheme columns keep
        /// their default editor.
        /// </summary>
        private void OnGetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (ReferenceEquals(e.Column, NameColumn))
            {
                return;
            }

            if (!ReferenceEquals(e.Column.ParentBand, PrimaryBand)
                && !ReferenceEquals(e.Column.ParentBand, SecondaryBand)
                && !IsColumnVisible(e.Column))
            {
                return;
            }
            
            var rightItem = (IRightItem)RightsTreeList.GetRowCellValue(e.Node, e.Column);

            if (rightItem is null)
            {
                e.RepositoryItem = EmptyRepositoryItem;

                return;
            }
            
            var rightState = rightItem.GetRightState();

            // The focused node always gets a real editor so its rights can be changed. Other nodes
            // show one only when ShouldShowRightState allows it, and otherwise show a blank
            // editor.
            if (!e.Node.Focused && !ShouldShowRightState(rightState))
            {
                e.RepositoryItem = EmptyRepositoryItem;

                return;
            }
            
            // Visible scheme columns outside PrimaryBand use the secondary editors. The table is
            // indexed by right type, then by the state's repository index.
            var editors = ReferenceEquals(e.Column.ParentBand, PrimaryBand) ? PrimaryRightEditors : SecondaryRightEditors;
            
            e.RepositoryItem = editors[rightItem.RightType][UserSchemeRightsPanelBase.GetRepositoryItemIndex(rightState)];
        }

        /// <summary>
        /// Stopping before starting restarts the countdown, so rapid focus moves end in one tick.
        /// </summary>
        private void RestartFocusTimer(object sender, FocusedNodeChangedEventArgs e)
        {
            var timer = FocusedNodeTimer;

            timer.Stop();
            timer.Start();
        }

        private void OnCustomRowFilter(object sender, CustomRowFilterEventArgs e)
        {
            var ugoObject = e.Row as TreeUgoObjectAdvBase;

            if (ugoObject is null)
            {
                return;
            }

            // Hides InheritingLeaf rows when users are not shown. Other rows are not marked
            // handled and keep the default filter.
            if (!ShowUsers && ugoObject is InheritingLeaf)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The state image index starts at GetSectionIndex for sections and at 2 otherwise. It then
        /// adds 10 times a status: 1 for both flags, 2 for child-only, 3 for direct-only. For
        /// example, a non-section with child-only rights gets 2 + 20 = 22.
        /// </summary>
        private void OnCustomDrawNodeStateImage(object sender, CustomDrawNodeImagesEventArgs e)
        {
            var treeList = (DevExpress.XtraTreeList.TreeList) sender;

            // Rows that are not ITreelikeSchemeExp give a null item and so take the base index 2.
            var item = treeList.GetRow(e.Node.Id) as ITreelikeSchemeExp;

            var section = item as TreelikeSchemeSectionExp;
            
            var index = section is null ? 2 : GetSectionIndex(section);

            var scheme = FindSchemeItem(CurrentUgoObject, item);

            if (!(scheme is null) && scheme.HasAssignedRights != RightAssignedState.None)
            {
                var assignedRight = scheme.HasAssignedRights;

                var status = 0;

                if (assignedRight.HasFlag(RightAssignedState.AssignedChild | RightAssignedState.Assigned))
                {
                    status = 1;
                }
                else if ((assignedRight & RightAssignedState.AssignedChild) != 0)
                {
                    status = 2;
                }
                else if ((assignedRight & RightAssignedState.Assigned) != 0)
                {
                    status = 3;
                }

                index += 10 * status;
            }

            e.Node.StateImageIndex = index;
        }   
        
        /// <summary>
        /// Works like RestartFocusTimer but drives the separate FocusedRowTimer.
        /// </summary>
        private void RestartRowFocusTimer(object sender, FocusedNodeChangedEventArgs e)
        {
            var timer = FocusedRowTimer;

            timer.Stop();
            timer.Start();
        }
    }
}
