/*
 * Restores the data viewer panel's saved layout and toggles from a ViewSettings object, and keeps
 * grid bands, grouping, splitters and the source selector in step with their check buttons and the
 * shell. ApplySettings writes plain values directly but drives toggles through PerformClick, so
 * the click handlers further down apply the actual band, panel and grouping changes. The two
 * splitter positions live in StatisticWidth and TotalHeight: the Save handlers record user moves,
 * and the Restore handlers write the stored value back. RefreshView, LoadFiles and
 * RefreshSourceItems take the shell and re-resolve parameters, file module captions and the source
 * list from it.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DataViewer;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// Returns without changing anything when the settings object is not a ViewSettings.
        /// </summary>
        private void ApplySettings(object e, ControlSettingsEventArgs f)
        {
            ViewSettings tag = f.SettingsObject as ViewSettings;
            if (tag == null)
            {
                return;
            }
            StatusText = tag.sourceModuleName;
            FilterItem.EditValue = tag.sourceType;
            EntriesMaxItem.EditValue = tag.entriesMax;
            // A saved width of zero or less leaves the column at its current width.
            if (tag.tripColumnWidth > 0)
            {
                TripColumn.Width = tag.tripColumnWidth;
            }
            if (tag.fileColumnWidth > 0)
            {
                FileNameColumn.Width = tag.fileColumnWidth;
            }
            if (tag.positionColumnWidth > 0)
            {
                PositionColumn.Width = tag.positionColumnWidth;
            }
            if (tag.entryDescColumnWidth > 0)
            {
                EntryDescColumn.Width = tag.entryDescColumnWidth;
            }
            // The click runs only when the saved flag differs from the current check state, and
            // PerformClick lets the item's click handler update the grid.
            if (tag.indexes != IndexesCheck.Checked)
            {
                IndexesCheck.PerformClick();
            }
            if (tag.entryDesc != EntryDescCheck.Checked)
            {
                EntryDescCheck.PerformClick();
            }
            // Set directly rather than clicked, so no click handler runs for this check.
            SelectAllCheck.Checked = tag.syncWithPlayer;
            if (tag.hideIntermedEntries != HideIntermedCheck.Checked)
            {
                HideIntermedCheck.PerformClick();
            }
            TotalHeight = tag.totalHeight;
            if (tag.statistic != StatisticCheck.Checked)
            {
                StatisticCheck.PerformClick();
            }
            StatisticWidth = tag.statisticWidth;
            StatisticTabs.SelectedTabPageIndex = tag.statisticPageIndex;
            // An 8-element saved array is unpacked bit by bit into the start of the 256 flags,
            // with bit 0 of the first element going to index 0. Any other length, empty included,
            // sets every flag to true.
            ExcludedItems = new bool[256];
            if (tag.statisticShow.Length == 8)
            {
                new BitArray(tag.statisticShow).CopyTo(ExcludedItems, 0);
            }
            else
            {
                for (int index = 0; index < ExcludedItems.Length; index++)
                {
                    ExcludedItems[index] = true;
                }
            }
            // TreeView clicks HideEntriesCheck, ListView clicks StatisticViewToggle, and any other
            // value clicks neither. There is no comparison with the current state here.
            AutoGRAPHShell.Modules.DataViewer.View statisticView = tag.statisticView;
            if (statisticView == AutoGRAPHShell.Modules.DataViewer.View.TreeView)
            {
                HideEntriesCheck.PerformClick();
            }
            else if (statisticView == AutoGRAPHShell.Modules.DataViewer.View.ListView)
            {
                StatisticViewToggle.PerformClick();
            }
            ApplyColorScheme(MainGrid.LookAndFeel, f.ShellProvider);
            // Runs after all panel state is applied, so the early return below skips only the
            // fixedParams update. Only the first returned settings object is used, and only when
            // it is a ModIndSettings.
            IAutoGRAPHSettings[] mySettings = ((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(SettingsType.GlobalSettings, ElementType.Unspecified, new Guid(), InheritType.NamesakeOnly);
            if (mySettings == null || mySettings.Length < 1)
            {
                return;
            }
            ModIndSettings modIndSetting = mySettings[0] as ModIndSettings;
            if (modIndSetting != null)
            {
                fixedParams = modIndSetting.fixedBands.CloneObject<List<FixedPrm>>();
            }
        }

        private void ToggleStatisticPanel(object e, DevExpress.XtraBars.ItemClickEventArgs f)
        {
            // Checked shows both the grid and the statistics panel. Unchecked collapses the
            // splitter to Panel1 alone.
            MainSplitter.PanelVisibility = (StatisticCheck.Checked ? DevExpress.XtraEditors.SplitPanelVisibility.Both : DevExpress.XtraEditors.SplitPanelVisibility.Panel1);
        }

        /// <summary>
        /// One check controls the trip, entry and general bands together.
        /// </summary>
        private void ToggleBandVisibility(object e, DevExpress.XtraBars.ItemClickEventArgs f)
        {
            bool isChecked = IndexesCheck.Checked;
            TripBand.Visible = isChecked;
            EntryBand.Visible = isChecked;
            GeneralBand.Visible = isChecked;
        }

        private void ToggleEntryDescBand(object e, DevExpress.XtraBars.ItemClickEventArgs f)
        {
            bool isChecked = EntryDescCheck.Checked;
            FileBand.Visible = isChecked;
        }

        /// <summary>
        /// Grouping swaps between the date and summary columns, and the other column's GroupIndex
        /// is cleared so only one column groups. BeginUpdate and EndUpdate let the view regroup
        /// once instead of after each assignment.
        /// </summary>
        private void ToggleGrouping(object e, DevExpress.XtraBars.ItemClickEventArgs f)
        {
            GridView gridView = DetailsView;
            gridView.BeginUpdate();
            bool isChecked = HideEntriesCheck.Checked;
            if (isChecked)
            {
                DateColumn.GroupIndex = -1;
                SummaryColumn.GroupIndex = 0;
            }
            else
            {
                SummaryColumn.GroupIndex = -1;
                DateColumn.GroupIndex = 0;
            }
            DetailsView.EndUpdate();
        }

        private void SaveSplitterPosition(object e, EventArgs f)
        {
            StatisticWidth = MainSplitter.SplitterPosition;
        }

        /// <summary>
        /// The save handler is detached while the stored width is written back, so the restore is
        /// not recorded as a user move.
        /// </summary>
        private void RestoreSplitterPosition(object e, EventArgs f)
        {
            MainSplitter.SplitterPositionChanged -= new System.EventHandler(SaveSplitterPosition);
            MainSplitter.SplitterPosition = StatisticWidth;
            MainSplitter.SplitterPositionChanged += new System.EventHandler(SaveSplitterPosition);
        }

        private void SaveBandSplitterPosition(object e, EventArgs f)
        {
            TotalHeight = DetailSplitter.SplitterPosition;
        }

        /// <summary>
        /// Same pattern as RestoreSplitterPosition, for the detail splitter and TotalHeight.
        /// </summary>
        private void RestoreBandSplitterPosition(object e, EventArgs f)
        {
            DetailSplitter.SplitterPositionChanged -= new System.EventHandler(SaveBandSplitterPosition);
            DetailSplitter.SplitterPosition = TotalHeight;
            DetailSplitter.SplitterPositionChanged += new System.EventHandler(SaveBandSplitterPosition);
        }

        /// <summary>
        /// Both parameters are looked up again from the current groups and names before the two
        /// grids are invalidated to repaint with them.
        /// </summary>
        internal void RefreshView(AGInterfaces.IAutoGRAPHShell e)
        {
            ApplyColorScheme(MainGrid.LookAndFeel, e);
            ColumnParameter = FindParameter(paramGroups, ColumnValueArrays, SourceName);
            PendingParameter = FindParameter(VisibleParameterGroups, DataArrays, FinalColorParamName);
            MainGrid.Invalidate();
            ArrayGrid.Invalidate();
        }

        internal void LoadFiles(AGInterfaces.IAutoGRAPHShell e)
        {
            ResolveFileModules(e, (FileItem[])fileGrid.DataSource);
            fileGrid.RefreshDataSource();
        }

        /// <summary>
        /// A null array does nothing. Each file's caption comes from the shell's module info for
        /// its database GUID, and it is set to null when the shell returns no info.
        /// </summary>
        private void ResolveFileModules(AGInterfaces.IAutoGRAPHShell e, FileItem[] f)
        {
            if (f == null)
            {
                return;
            }
            FileItem[] fileItemArray = f;
            for (int num = 0; num < fileItemArray.Length; num++)
            {
                FileItem fileItem = fileItemArray[num];
                ModuleInfo moduleInfo = e.GetModuleInfo(fileItem.dataBaseGuid);
                fileItem.dataBaseCaption = moduleInfo != null ? moduleInfo.Caption : null;
            }
        }

        /// <summary>
        /// getSourceItems returns the list and sets num to the index to preselect. In the steps
        /// below, EditValueChanged is detached around every write to the selection, so
        /// UpdateBarVisibility runs at most once, at the end.
        /// </summary>
        internal void RefreshSourceItems(AGInterfaces.IAutoGRAPHShell e)
        {
            int num = 0;
            LookUpEditItem[] lookUpEditItemArray = AutoGRAPHShell.UI.Extenders.OtherExtenders.getSourceItems(e, StatusText, str_Autoselect, ref num);
            DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit = SourceLookUp;
            repositoryItemLookUpEdit.DataSource = lookUpEditItemArray;
            // The drop-down is capped at 16 rows: 20 sources show 16 rows and 5 show 5.
            SourceLookUp.DropDownRows = (lookUpEditItemArray.Length < 16 ? lookUpEditItemArray.Length : 16);
            object editValue = ModeEditor.EditValue;
            // A selection that is no longer in the list is cleared, so the next step can pick a
            // new one.
            if (ModeEditor.EditValue != null && !lookUpEditItemArray.Any(IsSelectedSource))
            {
                ModeEditor.EditValueChanged -= new System.EventHandler(UpdateBarVisibility);
                ModeEditor.EditValue = null;
                ModeEditor.EditValueChanged += new System.EventHandler(UpdateBarVisibility);
            }
            // With nothing selected and num in range, item num is chosen and StatusText, which
            // ApplySettings filled with the saved source name, is cleared.
            if (ModeEditor.EditValue == null && lookUpEditItemArray.Length > num)
            {
                ModeEditor.EditValueChanged -= new System.EventHandler(UpdateBarVisibility);
                ModeEditor.EditValue = lookUpEditItemArray[num].Value;
                ModeEditor.EditValueChanged += new System.EventHandler(UpdateBarVisibility);
                StatusText = null;
            }
            bool isDefaultType = false;
            if (ModeEditor.EditValue != null && ((SourceModuleInfo)ModeEditor.EditValue).type == default)
            {
                isDefaultType = true;
            }
            // The selector is hidden when there are zero or one sources.
            ModeEditor.Visibility = (lookUpEditItemArray.Length > 1 ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never);
            // editValue is compared by reference, so selecting another object counts as a change
            // even if it is equal.
            if (isDefaultType || ModeEditor.EditValue != editValue)
            {
                UpdateBarVisibility(ModeEditor, EventArgs.Empty);
            }
        }
    }
}
