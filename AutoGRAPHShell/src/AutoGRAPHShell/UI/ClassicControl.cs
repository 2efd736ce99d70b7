/*
 * Hosts module panels inside two nested layout controls and lets the user rearrange them. The map
 * container moves between a top slot and a slot to the right of the tab area. The group list moves
 * between a top strip and a full-height left column. The device properties panel and the entries
 * list can be shown or hidden. Each move hides one layout item and its splitter, reparents the
 * content, and shows the other pair, all inside BeginUpdate/EndUpdate. SaveState writes
 * orientations, visibility, sizes and the checked bar pages into a ClassicControlStore.
 * RestoreState replays only the differences by clicking the same buttons, then applies the stored
 * sizes and pages.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;
using System;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class ClassicControl : UserControl
    {
        //------- БЛОК МЕЖЪЯЗЫКОВОЙ ОФОРМЛЕННОСТИ ----------
        [Translatable]
        public string str_mpRight = "Move map to right";
        [Translatable]
        public string str_mpAbove = "Move map above";
        /// <summary>
        /// -1 means no width has been captured yet, and the map toggle reapplies this width only
        /// when it is &gt;= 0. It is captured when the map moves to the top and reapplied when the
        /// map returns to the right.
        /// </summary>
        int portrait_tabControlWidth = -1;          //Ширина таб-контрола в портретной ориентации
        /// <summary>
        /// Same scheme as the tab width. It is captured when the map leaves the top slot and
        /// reapplied when it comes back, so each arrangement keeps its own size.
        /// </summary>
        int portrait_mpControlHeight = -1;          //Высота mp-контрола в портретной ориентации

        public ClassicControl()
        {
            InitializeComponent();

            // positionButton sits on MapControl's own bar, so the relocation handler has to be
            // attached here after the designer has built MapControl.
            this.MapControl.positionButton.ItemClick += positionButton_ItemClick;
        }

        /// <summary>
        /// Toggles where MapControl lives, using MapPanelItem visibility as the current state. From
        /// top to right, it records the top height and then restores the tab width saved earlier.
        /// From right to top, it does the reverse. On the first switch, each remembered value is
        /// still -1, so the layout's own size is kept.
        /// </summary>
        private void positionButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (MapPanelItem.Visible)
            {
                portrait_mpControlHeight = MapPanelItem.Height;

                // Batching the hide, reparent and show steps means the layout is recalculated
                // once, with both slots in their final state.
                layoutControl2.BeginUpdate();

                MapControl.positionButton.ImageIndex = 19;
                // The hint always offers the opposite move to the one just made.
                MapControl.positionButton.Hint = str_mpAbove;
                MapPanelItem.Visibility = LayoutVisibility.Never;
                mapTopSplitter.Visibility = LayoutVisibility.Never;
                MapControl.Parent = this.mapRightPanel;
                MapHostItem.Visibility = LayoutVisibility.Always;
                mapRightSplitter.Visibility = LayoutVisibility.Always;

                layoutControl2.EndUpdate();

                // The width is assigned after EndUpdate, when the right-hand arrangement is
                // already laid out.
                if (portrait_tabControlWidth >= 0)
                    tabControlItem.Width = portrait_tabControlWidth;
            }
            else
            {
                portrait_tabControlWidth = tabControlItem.Width;

                layoutControl2.BeginUpdate();

                MapControl.positionButton.ImageIndex = 20;
                MapControl.positionButton.Hint = str_mpRight;
                MapHostItem.Visibility = LayoutVisibility.Never;
                mapRightSplitter.Visibility = LayoutVisibility.Never;
                MapControl.Parent = this.mapTopPanel;
                MapPanelItem.Visibility = LayoutVisibility.Always;
                mapTopSplitter.Visibility = LayoutVisibility.Always;

                layoutControl2.EndUpdate();

                if (portrait_mpControlHeight >= 0)
                    MapPanelItem.Height = portrait_mpControlHeight;
            }
        }

        /// <summary>
        /// Moves the group-list content from the top strip into the left column and carries the
        /// strip's width over to the column. The width is read before the strip item is hidden.
        /// </summary>
        private void leftChangeBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            int btnWidth = compareControlItem.Width;

            layoutControl1.BeginUpdate();
            // layoutControl2 is updated as well because it sits in centrControlItem, whose width
            // changes when the left column appears.
            layoutControl2.BeginUpdate();
            compareControlItem.Visibility = LayoutVisibility.Never;
            splitterItem1.Visibility = LayoutVisibility.Never;
            groupsListContentPanel.Parent = leftPanel;
            leftPanelControlItem.Visibility = LayoutVisibility.Always;
            leftPanelSplitter.Visibility = LayoutVisibility.Always;
            layoutControl2.EndUpdate();
            layoutControl1.EndUpdate();
            leftPanelControlItem.Width = btnWidth;
        }

        /// <summary>
        /// Mirror of the left move. The column's width is read first, the content is reparented
        /// back into groupListPanel, and the width is applied to the strip after layout resumes.
        /// </summary>
        private void centrChangeBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            int btnWidth = leftPanelControlItem.Width;

            layoutControl1.BeginUpdate();
            layoutControl2.BeginUpdate();
            leftPanelControlItem.Visibility = LayoutVisibility.Never;
            leftPanelSplitter.Visibility = LayoutVisibility.Never;
            groupsListContentPanel.Parent = groupListPanel;
            compareControlItem.Visibility = LayoutVisibility.Always;
            splitterItem1.Visibility = LayoutVisibility.Always;
            layoutControl2.EndUpdate();
            layoutControl1.EndUpdate();
            compareControlItem.Width = btnWidth;
        }

        /// <summary>
        /// Shows the device properties panel with its splitter and hides this button so it cannot
        /// be pressed again while the panel is open. RestoreState clicks baseViewButtonItem when
        /// the panel must be hidden.
        /// </summary>
        private void showDevicePropsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();
            layoutControl2.BeginUpdate();
            showDevicePropsButton.Visibility = BarItemVisibility.Never;
            devicePropsSplitter.Visibility = LayoutVisibility.Always;
            devicePropsPanelControlItem.Visibility = LayoutVisibility.Always;
            layoutControl2.EndUpdate();
            layoutControl1.EndUpdate();
        }

        internal void SaveState(ClassicControlStore state)
        {
            // In full screen, the orientation and inner-size fields of the store are left as they
            // already are. Only the fields assigned unconditionally below are refreshed.
            state.isFullScreen = AppState.MainWindow.FullScreen;

            if (!state.isFullScreen)
            {
                // Only the size of the currently visible map arrangement is refreshed. The other
                // one keeps its last captured value, or -1 if none was captured.
                if (MapPanelItem.Visible)
                    portrait_mpControlHeight = MapPanelItem.Height;
                else
                    portrait_tabControlWidth = tabControlItem.Width;

                // Portrait here means the map is in the top slot, and Landscape means it is to the
                // right.
                state.mapControlOrientation = MapPanelItem.Visible ? ControlOrientation.Portrait : ControlOrientation.Landscape;
                state.indControlOrientation = this.MapControl.belowCheckItem.Checked ? ControlOrientation.Portrait : ControlOrientation.Landscape;
                if (MapControl.ihControlItem.Visible)
                {
                    MapControl.mpHeight = MapControl.mControlItem.Height;
                }
                if (MapControl.ivControlItem.Visible)
                {
                    MapControl.indWidth = MapControl.ivControlItem.Width;
                }
            }

            state.groupListOrientation = this.compareControlItem.Visible ? ControlOrientation.Portrait : ControlOrientation.Landscape;
            state.devicePropsVisible = this.devicePropsPanelControlItem.Visible;
            state.indicatorsControlVisible = MapControl.showIndicatorsButton.Checked;
            state.graphControlVisible = MapControl.showChartsButton.Checked;
            state.entriesListVisible = this.entriesListPanelControlItem.Visible;
            // A single width is stored for whichever group-list slot is visible. RestoreState
            // applies it to both slots.
            state.groupListWidth = this.compareControlItem.Visible ? this.compareControlItem.Width : this.leftPanelControlItem.Width;
            state.tripsListWidth = this.tripsListPanelControlItem.Width;
            state.tripsListHeight = this.tripsListPanelControlItem.Height;
            state.tabControlWidth = portrait_tabControlWidth;
            state.centrControlHeight = centrControlItem.Height;
            state.mpControlHeight = portrait_mpControlHeight;
            state.mapControlHeight = this.MapControl.mapControlItem.Height;
            state.ivControlWidth = MapControl.indWidth;
            state.mControlHeight = MapControl.mpHeight;

            // The check items in each bar share GroupIndex 1. The Tag of the first checked item is
            // stored, and RestoreState matches that Tag without regard to case.
            LinksInfo infos = bar2.LinksPersistInfo;
            for (int usefulIndex = 0; usefulIndex < infos.Count; usefulIndex++)
                if (infos[usefulIndex].Item is BarCheckItem && ((BarCheckItem)infos[usefulIndex].Item).Checked)
                {
                    state.devicePropsPage = infos[usefulIndex].Item.Tag as string;
                    break;
                }

            infos = bar3.LinksPersistInfo;
            for (int usefulIndex = 0; usefulIndex < infos.Count; usefulIndex++)
                if (infos[usefulIndex].Item is BarCheckItem && ((BarCheckItem)infos[usefulIndex].Item).Checked)
                {
                    state.tabControlPage = infos[usefulIndex].Item.Tag as string;
                    // Returning here ends the method, so the first checked tab page wins.
                    return;
                }
        }

        /// <summary>
        /// A null store leaves the layout unchanged. Orientation and visibility are restored
        /// through PerformClick, so the normal handlers run, and only where the current state
        /// differs. Sizes come next, then the checked pages, and last the remembered portrait
        /// sizes.
        /// </summary>
        internal void RestoreState(ClassicControlStore state)
        {
            if (state == null)
                return;

            var groupListOrientation = state.groupListOrientation;
            if (groupListOrientation != (this.compareControlItem.Visible ? ControlOrientation.Portrait : ControlOrientation.Landscape))
                switch (groupListOrientation)
                {
                    case ControlOrientation.Portrait:
                        // If the group list should be on top but is currently in the left column,
                        // the centre button moves it back into the strip.
                        centrChangeBarButtonItem.PerformClick();
                        break;
                    case ControlOrientation.Landscape:
                        leftChangeBarButtonItem.PerformClick();
                        break;
                }

            if (state.mapControlOrientation != (this.MapPanelItem.Visible ? ControlOrientation.Portrait : ControlOrientation.Landscape))
            {
                // positionButton is a toggle, so a single click flips the map to the other slot.
                MapControl.positionButton.PerformClick();
            }
            if (state.indControlOrientation != (this.MapControl.belowCheckItem.Checked ? ControlOrientation.Portrait : ControlOrientation.Landscape))
            {
                MapControl.leftCheckItem.PerformClick();
            }

            if (state.devicePropsVisible != this.devicePropsPanelControlItem.Visible)
                (state.devicePropsVisible ? showDevicePropsButton : baseViewButtonItem).PerformClick();
            if (state.indicatorsControlVisible != MapControl.showIndicatorsButton.Checked)
                MapControl.showIndicatorsButton.PerformClick();
            if (state.graphControlVisible != MapControl.showChartsButton.Checked)
                MapControl.showChartsButton.PerformClick();
            if (state.entriesListVisible != this.entriesListPanelControlItem.Visible)
                elVisChanged();

            // Sizes are applied only after the orientation changes above, so they land on the
            // items that are now visible.
            compareControlItem.Width = state.groupListWidth;
            leftPanelControlItem.Width = state.groupListWidth;
            tripsListPanelControlItem.Width = state.tripsListWidth;
            tripsListPanelControlItem.Height = state.tripsListHeight;
            tabControlItem.Width = state.tabControlWidth;
            centrControlItem.Height = state.centrControlHeight;
            MapPanelItem.Height = state.mpControlHeight;
            MapControl.mapControlItem.Height = state.mapControlHeight;
            MapControl.ivControlItem.Width = state.ivControlWidth;
            MapControl.mControlItem.Height = state.mControlHeight;

            LinksInfo infos = bar2.LinksPersistInfo;
            // If no Tag matches the stored page, the currently checked item stays as it is.
            for (int n = 0; n < infos.Count; n++)
                if (infos[n].Item is BarCheckItem && string.Compare(state.devicePropsPage, infos[n].Item.Tag as string, true) == 0)
                {
                    ((BarCheckItem)infos[n].Item).Checked = true;
                    break;
                }

            infos = bar3.LinksPersistInfo;
            for (int n = 0; n < infos.Count; n++)
                if (infos[n].Item is BarCheckItem && string.Compare(state.tabControlPage, infos[n].Item.Tag as string, true) == 0)
                {
                    ((BarCheckItem)infos[n].Item).Checked = true;
                    break;
                }

            // The portrait fields are synced so that the next map toggle reapplies the restored
            // sizes, not values from before the restore.
            portrait_tabControlWidth = state.tabControlWidth;
            portrait_mpControlHeight = state.mpControlHeight;

            MapControl.mpHeight = state.mControlHeight;
            MapControl.indWidth = state.ivControlWidth;
        }

        /// <summary>
        /// Flips the entries list and its splitter together, so they never differ in visibility.
        /// RestoreState calls this only when the stored visibility differs from the current one.
        /// </summary>
        public void elVisChanged()
        {
            LayoutVisibility visibility;
            if (entriesListPanelControlItem.Visibility == LayoutVisibility.Never)
                visibility = LayoutVisibility.Always;
            else
                visibility = LayoutVisibility.Never;

            entriesListSplitter.Visibility = visibility;
            entriesListPanelControlItem.Visibility = visibility;
        }

        private void ClassicControl_Load(object sender, EventArgs e)
        {
            // Runs on Load, when MapControl has been fully built by the designer code.
            TranslateExtendersUi.TranslateForm(this.MapControl);
        }

        /// <summary>
        /// Уточняет тип модуля, отображённого в заданном элементе управления.
        /// </summary>
        /// <param name="control">Модуль, тип которого следует определить.</param>
        /// <returns>Подходящее для элемента управления перечислимое значение.</returns>
        internal ControlType GetControlType(ModuleControl control)
        {
            // The panels are tested in this order and the first one containing the control wins.
            // groupsListContentPanel is tested directly, so the result is GroupsList whether it is
            // currently parented to groupListPanel or leftPanel. ControlType.None is returned when
            // no panel holds the control.
            if (groupsListContentPanel.Contains(control)) return ControlType.GroupsList;
            else if (this.timeSpanSelectorPanel.Contains(control)) return ControlType.TimeSpanSelector;
            else if (tripsListPanel.Contains(control)) return ControlType.TripsList;
            else if (DPReporter.Contains(control)) return ControlType.DPRepoter;
            else if (DPCard.Contains(control)) return ControlType.DPCard;
            else if (TCStages.Contains(control)) return ControlType.TCStages;
            else if (TCReceiving.Contains(control)) return ControlType.TCReceiving;
            else if (TCOther.Contains(control)) return ControlType.TCOther;
            else if (MapControl.iPanel.Contains(control)) return ControlType.MPIndicators;
            else if (MapControl.mPanel.Contains(control)) return ControlType.MPMap;
            else if (MapControl.graphPanel.Contains(control)) return ControlType.MPGraphs;
            else if (MapControl.playerPanel.Contains(control)) return ControlType.MPPlayer;
            else if (entriesListPanel.Contains(control)) return ControlType.EntriesList;
            else return ControlType.None;
        }

        /// <summary>
        /// Keeps one of controllerPanel's three content panels visible according to which check
        /// item raised the event. TSCheckItem shows TCStages, DPCheckItem shows TCReceiving and
        /// TCCheckItem shows TCOther. The designer makes TCStages the visible one at start,
        /// matching the checked TSCheckItem.
        /// </summary>
        private void ItemsChecked(object sender, ItemClickEventArgs e)
        {
            if (e.Item == TSCheckItem)
            {
                TCStages.Visible = true;
                TCReceiving.Visible = false;
                TCOther.Visible = false;
                return;
            }
            if (e.Item == DPCheckItem)
            {
                TCReceiving.Visible = true;
                TCStages.Visible = false;
                TCOther.Visible = false;
                return;
            }
            if (e.Item == TCCheckItem)
            {
                TCOther.Visible = true;
                TCStages.Visible = false;
                TCReceiving.Visible = false;
            }
        }

        private void elementsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ItemClickState clickState = new ItemClickState();
            clickState.ItemClickArgs = e;
            // The elements form is opened only when this control's direct parent is MainForm;
            // otherwise the click does nothing.
            MainForm main = this.Parent as MainForm;
            if (main == null)
                return;
            // The click arguments travel inside clickState, whose ApplyOptions is handed to the
            // elements form as its callback.
            main.ShowElementsForm(main, ElementType.Module, AppState.ModuleRegistry.GetModuleId(), clickState.ApplyOptions);
        }

        private sealed partial class ItemClickState
        {
            /// <summary>
            /// Keeps the click arguments that belong to the click which opened the elements form.
            /// </summary>
            public ItemClickEventArgs ItemClickArgs;
        }
    }
}
