/*
 * Lets the user edit, move and delete the bands and columns of the stages banded grid, and builds
 * band captions and the filter summary text. Band captions come from the parameter info held in
 * each column's TagObject. Editing a column looks its parameter up again in groupInfos, rebuilds
 * the tag and the cell alignment, then refreshes the columns editor form and the layout. Editing
 * and deletion act on currentBand when it is set and otherwise on currentColumn. The other
 * handlers keep the editor toggle, unbound cell values, the tracked band width and the filter
 * state in step with the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        /// <summary>
        /// Walks the tagged columns under the band in order. The first column whose parameter has a
        /// parent group sets n to the group caption and p to the parameter caption, and the loop
        /// stops there. An ungrouped parameter fills both only while n is still empty. For example,
        /// columns "Speed" (no group) then "RPM" (group "Engine") give n="Engine" and p="RPM". A
        /// lone "Speed" gives both "Speed". f picks p over n, and an empty result falls back to the
        /// fixed text.
        /// </summary>
        internal static string BuildBandCaption(GridBand e, bool f)
        {
            string n = null, p = null;
            IEnumerable<BandedGridColumn> g = CollectAllColumns(e);
            foreach (GridColumn gridColumn in g.Where(column => column.Tag is TagObject))
            {
                DevPrmInfo i = ((TagObject)gridColumn.Tag).devPrmInfo;
                if (i == null)
                    continue;
                // Because the first ungrouped caption is kept, later ungrouped columns cannot
                // change it, but any later grouped column still overrides it.
                if (i.parentGroup == null)
                {
                    if (string.IsNullOrEmpty(n))
                        n = p = i.caption;
                    continue;
                }

                n = i.parentGroup.caption;
                p = i.caption;
                break;
            }

            if (f)
                return string.IsNullOrEmpty(p) ? "Несколько" : p;
            return string.IsNullOrEmpty(n) ? "Несколько" : n;
        }

        private void EditBandOrColumn(object sender, ItemClickEventArgs e)
        {
            // A selected band takes precedence over a selected column. Only bands tagged with
            // AGFixedBandInfo are editable; others return without opening a dialog.
            if (currentBand != null)
            {
                AGFixedBandInfo oldBand = currentBand.Tag as AGFixedBandInfo;
                AddNewBand ind = oldBand != null
                    ? new AddNewBand(oldBand.description, BuildBandCaption(currentBand, false),
                        BuildBandCaption(currentBand, true))
                    : null;
                if (ind == null)
                    return;
                Shell.TranslateForm(ind);
                ind.ShowDialog();
                if (!ind.IsOK)
                    return;
                // An empty multi-caption is stored as null, so the caption logic below treats the
                // band as having no description.
                oldBand.description = ind.BandMultiCaption.IsEmpty() ? null : ind.BandMultiCaption;
                // With an individual caption the stored oldBand.caption is shown. Otherwise the
                // caption is rebuilt, using the sub-caption only when UseDefaultSubCaption is
                // true.
                currentBand.Caption = oldBand.description != null && oldBand.description.UseIndividualCaption
                    ? oldBand.caption
                    : BuildBandCaption(currentBand, oldBand.description?.UseDefaultSubCaption ?? false);
                return;
            }

            if (currentColumn == null)
                return;
            AddNewColumn amc = new AddNewColumn(currentColumn.Caption, ColumnsEditForm.GetAllChildBands(bandedGridView));
            Shell.TranslateForm(amc);
            amc.SelectedBand = currentColumn.OwnerBand;
            if (currentColumn.Tag is TagObject tagObject)
            {
                DevPrmInfo devPrmInfo = tagObject.devPrmInfo;
                AGFixedColumnInfo fixedColumnInfo = tagObject.agFixedColumnInfo;
                // A caption starting with "<" marks an alias-based column, so the dialog is
                // prefilled with the alias instead of the name.
                amc.byAlias = currentColumn.Caption.StartsWith("<");
                if (devPrmInfo != null)
                    amc.columnText = amc.byAlias ? devPrmInfo.alias : devPrmInfo.name;
                if (fixedColumnInfo != null)
                    amc.addValueType = fixedColumnInfo.addValueType;
                amc.rowCount = currentColumn.RowCount;
            }

            amc.ShowDialog();
            if (!amc.IsOK)
                return;
            // The column is moved only when the dialog chose a different band. A null SelectedBand
            // creates a new top-level band named by bandText.
            if (!ReferenceEquals(currentColumn.OwnerBand, amc.SelectedBand))
            {
                currentColumn.OwnerBand.Columns.Remove(currentColumn);
                GridBand targetBand = amc.SelectedBand ?? bandedGridView.Bands.AddBand(amc.bandText);
                targetBand.Columns.Add(currentColumn);
            }

            // The suffix is looked up in arr_columnNameAdd by the integer value of addValueType.
            // Normal adds nothing.
            currentColumn.Caption = amc.columnText + (amc.addValueType == AddValueType.Normal
                                        ? ""
                                        : arr_columnNameAdd[(int)amc.addValueType]);
            string str = amc.columnText;
            // For alias lookups a leading "<" and everything from the first "." are stripped, so
            // "<abc.def" becomes "abc".
            if (amc.byAlias)
            {
                if (str.StartsWith("<"))
                    str = str.Remove(0, 1);
                if (str.IndexOf(".") != -1)
                    str = str.Remove(str.IndexOf("."));
            }

            // Holds the result of either the alias or the name lookup, and the matched group is
            // discarded. It is null when nothing matches, and the column is still re-tagged with
            // it.
            DevPrmInfo prmByAlias = amc.byAlias
                ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, str, amc.addValueType, groupInfos,
                    out DevPrmsGroupInfo _)
                : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, str, amc.addValueType, groupInfos,
                    out DevPrmsGroupInfo _);
            // The entered text is kept as the alias or as the name, never both, depending on
            // byAlias.
            AGFixedColumnInfo agFixedColumnInfo = new AGFixedColumnInfo
            {
                alias = amc.byAlias ? amc.columnText : null,
                name = !amc.byAlias ? amc.columnText : null
            };
            agFixedColumnInfo.addValueType = amc.addValueType;
            agFixedColumnInfo.rowCount = amc.rowCount;
            // Width and alignment are taken only from a found parameter; otherwise the column
            // keeps its previous alignment.
            if (prmByAlias != null)
            {
                agFixedColumnInfo.width = prmByAlias.columnWidth;
                switch (prmByAlias.hAlignment)
                {
                    case HAlignment.NotSet:
                        // Strings are centred. TimeSpan, DateTime, or a format wrapped in square
                        // brackets such as "[x]" align left. Everything else aligns right.
                        currentColumn.AppearanceCell.TextOptions.HAlignment = prmByAlias.returnType == ReturnType.String
                            ? HorzAlignment.Center
                            : (prmByAlias.returnType == ReturnType.TimeSpan ||
                               prmByAlias.returnType == ReturnType.DateTime ||
                               !string.IsNullOrEmpty(prmByAlias.format) &&
                               prmByAlias.format.First() == '[' && prmByAlias.format.Last() == ']'
                                ? HorzAlignment.Near
                                : HorzAlignment.Far);
                        break;
                    case HAlignment.Left:
                        currentColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case HAlignment.Center:
                        currentColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case HAlignment.Right:
                        currentColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                }
            }

            // Without UseTextOptions the alignment set above would not be applied to the cells.
            currentColumn.AppearanceCell.Options.UseTextOptions = true;
            // Replacing the tag lets BuildBandCaption and later edits see the newly resolved
            // parameter.
            currentColumn.Tag = new TagObject(prmByAlias, agFixedColumnInfo);
            currentColumn.RowCount = amc.rowCount;
            columnsEditForm.UpdateColumnsAndChecked();
            UpdateColumnLayout();
        }

        private void RemoveBandOrColumn(object sender, ItemClickEventArgs e)
        {
            // Every column collected under the band is removed from the view first. The band is
            // then detached from its parent's Children, or from the top-level Bands when it has no
            // parent.
            if (currentBand != null)
            {
                foreach (BandedGridColumn gridColumn in CollectAllColumns(currentBand))
                    bandedGridView.Columns.Remove(gridColumn);
                if (currentBand.ParentBand != null)
                    currentBand.ParentBand.Children.Remove(currentBand);
                else
                    bandedGridView.Bands.Remove(currentBand);
            }
            else if (currentColumn != null)
                bandedGridView.Columns.Remove(currentColumn);

            // The editor form is refreshed even when nothing was selected.
            columnsEditForm.UpdateColumnsAndChecked();
        }

        /// <summary>
        /// Detaches each handler from columnsEditForm. For standard events, removing a handler that
        /// was never attached has no effect.
        /// </summary>
        public void ClearEditFormEvents()
        {
            columnsEditForm.VisibleChanged -= OnColumnsFormVisibleChanged;
            columnsEditForm.OnChangePresets -= ApplyFixedColumnsPreset;
            columnsEditForm.OnSave -= CollectFixedBands;
            columnsEditForm.OnHighlight -= HighlightColumn;
            columnsEditForm.OnChangeColumn -= OnColumnsChanged;
            columnsEditForm.OnNewPreset -= Edit_OnNewPreset;
            columnsEditForm.OnRenamePreset -= Edit_OnRenamePreset;
            columnsEditForm.OnLoadPreset -= Edit_OnLoadPreset;
            columnsEditForm.OnDeletePreset -= Edit_OnDeletePreset;
        }

        public void RefreshEditForm()
        {
            // The handler is detached so that setting Checked below does not call
            // ToggleColumnsEditor a second time. It is invoked once directly, and then the check
            // state is synced to the form's actual visibility.
            ColumnsEditCheckItem.CheckedChanged -= ToggleColumnsEditor;
            ToggleColumnsEditor(ColumnsEditCheckItem, null);
            ColumnsEditCheckItem.Checked = columnsEditForm.Visible;
            ColumnsEditCheckItem.CheckedChanged += ToggleColumnsEditor;
        }

        private void GetCustomColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only reads are served; requests to store a value are ignored.
            if (!e.IsGetData)
                return;
            // Reuses GetCellValue by wrapping the row in a draw-args object with empty bounds,
            // converting the list source index to a row handle first.
            e.Value = GetCellValue(bandedGridView,
                new RowCellCustomDrawEventArgs(null, Rectangle.Empty, new AppearanceObject(),
                    bandedGridView.GetRowHandle(e.ListSourceRowIndex), e.Column, null, string.Empty), disposable);
        }

        private string BuildFilterText()
        {
            string str = string.Empty;

            // Filter text is produced only when offStateHiddenItem is checked and a filter item is
            // selected.
            if (offStateHiddenItem.Checked)
            {
                if (filterBoolItem.EditValue is LookUpEditItem lookUpEditItem2)
                {
                    // The default return type is treated as a two-choice filter showing both
                    // lookup displays. Otherwise a range is described, and nothing is written when
                    // neither bound is set.
                    if (filterReturnType == default(ReturnType))
                    {
                        if (boolFilterEditItem.EditValue is LookUpEditItem lookUpEditItem3)
                            str = string.Format(
                                StringResolver.Decode("", 57431),
                                str_filtered, lookUpEditItem2.Display, lookUpEditItem3.Display);
                    }
                    else if (filterMin.HasValue || filterMax.HasValue)
                    {
                        str = string.Format(StringResolver.Decode("", 58632), str_filtered, lookUpEditItem2.Display);
                        // Each bound is appended only when present, so a filter with only a
                        // maximum shows just the "to" part.
                        if (filterMin.HasValue)
                            str += string.Format(StringResolver.Decode("", 63554), str_from, filterMin);
                        if (filterMax.HasValue)
                            str += string.Format(StringResolver.Decode("", 63554), str_to, filterMax);
                        str += StringResolver.Decode("", 60987);
                    }
                }
            }

            // Runs whether or not the branch above produced text, so the off-state note can stand
            // alone.
            if (!UseOffStatusText)
                str = str + str_offStateHidden + StringResolver.Decode("", 59081);

            return str;
        }

        private void TrackBandWidth(object sender, BandEventArgs e)
        {
            // Only the width of gridBand is tracked; resizing any other band is ignored.
            if (ReferenceEquals(e.Band, gridBand))
                availableWidth = gridBand.Width;
        }

        private void OnOffStateHiddenChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem barCheckItem = (BarCheckItem)sender;
            // The grid columns are rebuilt so that the new off-state setting takes effect at once.
            UseOffStatusText = barCheckItem.Checked;
            RefreshGridColumns(groupInfos, true, default(PositionType), false);
        }

        private void OnFilterLookUpChanged(object sender, EventArgs e)
        {
            LookUpEditItem editValue = ((LookUpEdit)sender).EditValue as LookUpEditItem;
            object obj = null;
            // Clearing the selection leaves obj null, which clears GroupNameFilter and resets
            // FilterAddValueType to its default.
            if (editValue != null)
                obj = editValue.Value;
            DevPrmInfo devPrmInfo = obj as DevPrmInfo;
            string propertyValue = devPrmInfo?.name;
            GroupNameFilter = propertyValue;
            FilterAddValueType = devPrmInfo != null ? devPrmInfo.addValueType : default(AddValueType);
            RefreshGridColumns(groupInfos, true, default(PositionType), false);
            // Setting DataSource to null first forces the editor to rebind even when
            // FilterBoolLookUp returns the same object.
            addValueTypeLookUpEditor.DataSource = null;
            addValueTypeLookUpEditor.DataSource = FilterBoolLookUp;
        }
    }
}
