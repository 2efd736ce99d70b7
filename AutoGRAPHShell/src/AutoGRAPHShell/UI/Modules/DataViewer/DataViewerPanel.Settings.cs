/*
 * Restores the data viewer panel's saved view state, keeps layout and band visibility in step with
 * toolbar items, and works out which source module feeds the viewer. ApplySettings copies stored
 * values into toolbar items, often through PerformClick so that the item's click handlers run as
 * they would for a user. LoadSourceItems rebuilds the source lookup from the shell and picks a
 * value, and GetSelectedSource reads that value back. For the auto-select entry, GetSelectedSource
 * resolves a concrete module from the viewer's current time-selection and data-set state. The
 * splitter handlers record positions in TotalHeight and StatisticWidth, and OnBandSplitterReset
 * puts the band splitter back from TotalHeight.
 */
using System;
using System.Collections;
using System.Linq;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;

using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DataViewer;
using AutoGRAPHShell.UI.Extenders;

using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        private void ApplySettings(object sender, ControlSettingsEventArgs args)
        {
            ViewSettings settings;

            // loading view settings
            settings = args.SettingsObject as ViewSettings;
            // A settings object of any other type casts to null, and then nothing is applied and
            // the panel keeps its current state.
            if (settings == null)
                return;

            // source module name store
            CurrentTitle = settings.sourceModuleName;

            // source selecting
            SourceTypeEditItem.EditValue = settings.sourceType;
            EntriesMaxItem.EditValue = settings.entriesMax;

            // column width
            if (settings.tripColumnWidth > 0)
                TripColumn.Width = settings.tripColumnWidth;
            // As for the trip column, a stored width of zero or less leaves the column's current
            // width unchanged.
            if (settings.fileColumnWidth > 0)
                FileColumn.Width = settings.fileColumnWidth;
            if (settings.positionColumnWidth > 0)
                PositionColumn.Width = settings.positionColumnWidth;
            if (settings.entryDescColumnWidth > 0)
                EntryDescColumn.Width = settings.entryDescColumnWidth;

            // index visibility
            if (settings.indexes != IndexesItem.Checked)
                IndexesItem.PerformClick();
            // entry description visibility
            if (settings.entryDesc != EntryDescItem.Checked)
                EntryDescItem.PerformClick();
            // synchronization with player
            SyncWithPlayerItem.Checked = settings.syncWithPlayer;
            // intermediate entry handling
            if (settings.hideIntermedEntries != HideIntermediateEntriesItem.Checked)
                HideIntermediateEntriesItem.PerformClick();

            // statistic view panel
            TotalHeight = settings.totalHeight;
            // Like the index, description and intermediate-entry items, this toggle is clicked
            // only when the stored state differs, because a click flips Checked and clicking on
            // equal states would invert it. Sync with player is assigned directly instead.
            if (settings.statistic != ShowStatisticsItem.Checked)
                ShowStatisticsItem.PerformClick();

            StatisticWidth = settings.statisticWidth;

            StatisticTabs.SelectedTabPageIndex = settings.statisticPageIndex;

            // Every run starts from 256 false flags. An 8-byte bitmap gives 64 bits, copied into
            // slots 0 to 63, with bit 0 of byte 0 as slot 0. For example, a first byte of 5 sets
            // slots 0 and 2, and slots 64 to 255 stay false. A bitmap of any other length turns on
            // all 256 flags.
            StatisticFlags = new bool[256];
            if (settings.statisticShow.Length == 8)
            {
                // recovering boolean array from the byte bitmap
                new BitArray(settings.statisticShow).CopyTo(StatisticFlags, 0);
            }
            else
            {
                for (int i = 0; i < StatisticFlags.Length; i++)
                    StatisticFlags[i] = true;
            }

            // Only GridView and ChartView cause a click. Any other stored view leaves the current
            // view item as it is.
            View view = settings.statisticView;
            if (view == View.GridView)
                ShowFileItem.PerformClick();
            else if (view == View.ChartView)
                StatisticViewItem.PerformClick();

            ApplyLookAndFeel(EntriesGrid2.LookAndFeel, args.ShellProvider);

            AGInterfaces.IAutoGRAPHSettings[] shellSettings;

            // Only the first returned setting is used. If none are returned, or the first is not a
            // ModIndSettings, FixedBands keeps its previous value.
            shellSettings = Shell.GetMySettings(SettingsType.ShowEventSet, AGInterfaces.ElementType.Device, Guid.Empty, AGInterfaces.InheritType.GetAll);

            if (shellSettings == null || shellSettings.Length < 1) 
                return;

            ModIndSettings indSettings;
            indSettings = shellSettings[0] as ModIndSettings;

            if (indSettings == null)
                return;

            FixedBands = indSettings.fixedBands.CloneObject();
        }

        private void ToggleStatisticsPanel(object sender, ItemClickEventArgs args)
        {
            // When checked, both panels are shown; when unchecked, only Panel1 stays visible and
            // the statistics side is hidden.
            ListSplitContainer.PanelVisibility = ShowStatisticsItem.Checked ? DevExpress.XtraEditors.SplitPanelVisibility.Both : DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
        }

        private void ToggleBandVisibility(object sender, ItemClickEventArgs args)
        {
            bool visible;

            // One check state drives all three index bands together.
            visible = IndexesItem.Checked;

            FileBand.Visible = visible;
            FileBand2.Visible = visible;
            MainBand.Visible = visible;
        }

        private void ToggleEntryDescBand(object sender, ItemClickEventArgs args)
        {
            bool visible;

            visible = EntryDescItem.Checked;

            EntryDescBand.Visible = visible;
        }

        private void RefreshGrouping(object sender, ItemClickEventArgs args)
        {
            // BeginUpdate and EndUpdate let the view regroup once for both GroupIndex changes. In
            // each branch the column that is leaving is ungrouped with -1 before the other takes
            // index 0, so at most one of them groups the view.
            StatisticsView.BeginUpdate();
            if (ShowFileItem.Checked)
            {
                SecondGroupColumn.GroupIndex = -1;
                FirstGroupColumn.GroupIndex = 0;
            }
            else
            {
                FirstGroupColumn.GroupIndex = -1;
                SecondGroupColumn.GroupIndex = 0;
            }
            StatisticsView.EndUpdate();
        }

        private void OnStatisticSplitterMoved(object sender, EventArgs args)
        {
            // The recorded width is later read back when settings are saved or restored elsewhere
            // in the panel.
            StatisticWidth = ListSplitContainer.SplitterPosition;
        }

        private void OnBandSplitterMoved(object sender, EventArgs args)
        {
            TotalHeight = BandSplitContainer.SplitterPosition;
        }

        private void OnBandSplitterReset(object sender, EventArgs args)
        {
            // The handler is detached while the splitter is restored, so the assignment does not
            // feed back through OnBandSplitterMoved and TotalHeight keeps its stored value.
            BandSplitContainer.SplitterPositionChanged -= OnBandSplitterMoved;
            BandSplitContainer.SplitterPosition = TotalHeight;
            BandSplitContainer.SplitterPositionChanged += OnBandSplitterMoved;
        }

        internal void LoadDeviceParams(AGInterfaces.IAutoGRAPHShell shell)
        {
            // loading color scheme
            ApplyLookAndFeel(EntriesGrid2.LookAndFeel, shell);

            // The two lookups use different group and array sets, keyed by the device name and the
            // description text. Both grids are then invalidated so their cells repaint with the
            // new parameter info.
            CurrentParam = FindParamInfo(paramGroups, Arrays, DeviceName);
            SelectedDeviceParamInfo = FindParamInfo(DisplayParamGroups, SelectedDeviceGroupArrays, DescriptionText);

            EntriesGrid2.Invalidate();
            EntriesGrid.Invalidate();
        }

        internal void RefreshFiles(AGInterfaces.IAutoGRAPHShell shell)
        {
            // FilesGrid.DataSource must be a FileItem array or null. Null reaches SetFileCaptions,
            // which returns without changes.
            SetFileCaptions(shell, (FileItem[])FilesGrid.DataSource);
            FilesGrid.RefreshDataSource();
        }

        private void SetFileCaptions(AGInterfaces.IAutoGRAPHShell shell, FileItem[] files)
        {
            FileItem[] items;
            FileItem item;
            ModuleInfo moduleInfo;
            int i;

            items = files;

            if (items == null)
                return;

            for (i = 0; i < items.Length; i++)
            {
                item = items[i];

                // Items are changed in place. A guid the shell doesn't know gives a null caption,
                // and RefreshDataSource then shows the new captions.
                moduleInfo = shell.GetModuleInfo(item.dataBaseGuid);

                item.dataBaseCaption = moduleInfo == null ? null : moduleInfo.Caption;
            }
        }

        internal void LoadSourceItems(AGInterfaces.IAutoGRAPHShell shell)
        {
            int selectedIndex;
            selectedIndex = 0;

            // filling source selection combo box by relevant items

            LookUpEditItem[] items;
            // selectedIndex starts at 0 and is passed by ref, so the helper may move it to the
            // entry it prefers, for example one matching CurrentTitle.
            items = AutoGRAPHShell.UI.Extenders.OtherExtenders.getSourceItems((IAutoGRAPHShell)shell, CurrentTitle, str_Autoselect, ref selectedIndex);

            SourceLookUp.DataSource = items;

            // The drop-down shows at most 16 rows: 5 items give 5 rows, and 40 items give 16.
            SourceLookUp.DropDownRows = items.Length < 16 ? items.Length : 16;

            // saving current selection
            object previousValue;
            previousValue = SourceEditItem.EditValue;


            // if the previous selection is not among the refreshed items,
            //  it is cleared
            if (SourceEditItem.EditValue != null)
                if (!items.Any(IsSelectedSource))
                {
                    // The handler is detached so that clearing the value doesn't refresh now; one
                    // UpdateItemVisibility call is made at the end if needed.
                    SourceEditItem.EditValueChanged -= UpdateItemVisibility;
                    SourceEditItem.EditValue = null;
                    SourceEditItem.EditValueChanged += UpdateItemVisibility;
                }

            // pre-selecting current selected device/data set
            if (SourceEditItem.EditValue == null && items.Length > selectedIndex)
            {
                SourceEditItem.EditValueChanged -= UpdateItemVisibility;
                SourceEditItem.EditValue = items[selectedIndex].Value;
                SourceEditItem.EditValueChanged += UpdateItemVisibility;

                // Once a preselection has been made from it, the stored source name is dropped, so
                // later reloads pass null to getSourceItems.
                CurrentTitle = null;
            }

            var autoSelect = false;
            // Every lookup value is expected to be a SourceModuleInfo; the cast relies on it.
            if (SourceEditItem.EditValue != null && ((SourceModuleInfo)SourceEditItem.EditValue).type == SourceModuleInfo.Type.AutoSelect)
                autoSelect = true;

            // The source combo is hidden when there is one item or none, since then there is
            // nothing to choose.
            SourceEditItem.Visibility = items.Length > 1 ? BarItemVisibility.Always : BarItemVisibility.Never;

            // refreshing on auto-selection or changed selection
            if (autoSelect || SourceEditItem.EditValue != previousValue)
                UpdateItemVisibility(SourceEditItem, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the UI's source, source type and entry limit unchanged unless the source is the
        /// auto-select entry. In that case it swaps in a concrete module and resets the type and
        /// the limit.
        /// </summary>
        internal void GetSelectedSource(AGInterfaces.IAutoGRAPHShell shell, out SourceModuleInfo source, out AGInterfaces.SourceType sourceType, out int entriesMax)
        {
            // taking new source type
            source = SourceEditItem.EditValue != null ? (SourceModuleInfo)SourceEditItem.EditValue : SourceModuleInfo.Empty;

            // taking event part
            sourceType = (SourceType)SourceTypeEditItem.EditValue;

            // taking max. of entries
            entriesMax = (int) EntriesMaxItem.EditValue;

            if (source.type != SourceModuleInfo.Type.AutoSelect)
                return;

            // in auto-selection mode the most relevant source module is taken
            LookUpEditItem[] items;
            items = SourceLookUp.DataSource as LookUpEditItem[];

            if (items != null)
            {
                Guid groupGuid;
                AGInterfaces.SourceInfo sourceInfo;
                AGInterfaces.OnlineInfo[] onlineInfos;
                OnlineInfo lastInfo;
                // groupGuid and sourceInfo describe the current data-set selection, and the
                // time-selection check below decides between the trip selector and online data.
                groupGuid = ((IViewerProvider)shell.Viewer).GetCurrentDSGroupOrDevice(out sourceInfo);

                // The trips selector is chosen when something is time-selected and either the
                // data-set query gave source info or no data-set group is selected. If no item is
                // a TripsSelector, source becomes the default value.
                if (((IViewerProvider)shell.Viewer).GetCurrentTSGroupOrDevice() != Guid.Empty &&
                    (sourceInfo != null || groupGuid == Guid.Empty))
                {
                    source = items.Select(delegate(LookUpEditItem item)
                                          {
                                              return (SourceModuleInfo)item.Value;
                                          })
                                  .FirstOrDefault(delegate(SourceModuleInfo module)
                                                  {
                                                      return module.type == SourceModuleInfo.Type.TripsSelector;
                                                  });
                }
                else
                {
                    onlineInfos = ((IViewerProvider)shell.Viewer).GetOnlineInfoArray(groupGuid);
                    if (onlineInfos != null)
                    {
                        // Since the last element after an ascending sort is taken, the winner has
                        // the latest end date, and an empty end date counts as open-ended and
                        // beats any real date. Ties then go to the smallest type, then the largest
                        // binFormatType, then the smallest moduleGuid.
                        lastInfo = onlineInfos.OrderBy(delegate(OnlineInfo info)
                                                       {
                                                           // sorting instance where end date are specified as maximum date
                                                           if (info.EndDate == AGInterfaces.OnlineInfo.EmptyDate)
                                                               return DateTime.MaxValue;
                                                           return info.EndDate;
                                                       })
                                              .ThenByDescending(delegate(OnlineInfo info)
                                                                {
                                                                    return info.type;
                                                                })
                                              .ThenBy(delegate(OnlineInfo info)
                                                      {
                                                          // ends with data format type
                                                          return info.binFormatType;
                                                      })
                                              .ThenByDescending(delegate(OnlineInfo info)
                                                                {
                                                                    // and on last position sorting on guid
                                                                    return info.moduleGuid;
                                                                })
                                              .LastOrDefault();

                        // lastInfo is null only when onlineInfos is empty; source then stays the
                        // auto-select entry. A lastInfo whose moduleGuid matches no item's
                        // GuidOrCaption gives the default value.
                        if (lastInfo != null)
                            source = items.Select(delegate(LookUpEditItem item)
                                                  {
                                                      return (SourceModuleInfo)item.Value;
                                                  })
                                          .FirstOrDefault(delegate(SourceModuleInfo module)
                                                          {
                                                              // selecting source module by given module guid
                                                              return module.GuidOrCaption == lastInfo.moduleGuid;
                                                          });
                    }
                }
            }

            // On every auto-select path, including a null item list or no match, the source type
            // becomes Unknown and the entry limit becomes 0.
            sourceType = SourceType.Unknown;
            entriesMax = 0;
        }
    }
}
