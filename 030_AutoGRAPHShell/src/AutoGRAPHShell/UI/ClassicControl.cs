/*
 * Arranges the shell's nested panels with DevExpress layout items and saves and restores that
 * arrangement through a ClassicControlStore. Each click handler hides one layout item and its
 * splitter, shows the other pair, and in most cases reparents a child control, all inside
 * BeginUpdate/EndUpdate. SaveLayout reads visibility, check states, sizes and the checked bar
 * pages into the store. RestoreLayout replays only the differences by pressing the same buttons
 * with PerformClick, then writes sizes and the remembered fields, so values the handlers stored
 * during those clicks are overwritten. GetControlType reports which panel hosts a module control,
 * and ConfigButtonItemClick parses a numeric bar-item tag to preset the options the parent
 * MainForm is given.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using DevExpress.XtraEditors.DXErrorProvider;
using FastColoredTextBoxNS;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Classes.Files;
using AutoGRAPHShell.UI.Classes.Printing;
using AutoGRAPHShell.UI.Modules.MiniCard.IndicatorsList;
using AutoGRAPHShell.UI.Controls;
using TKCommon.Extenders;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules;
using DataLoader;
using TKCommon.SystemConfiguration;

namespace AutoGRAPHShell.UI
{
    public partial class ClassicControl : UserControl
    {
        // Position button hints
        [Translatable] public string str_mpRight = "Map and indicators panel position on the right\r\n(click to set it above)";
        /// <summary>
        /// Both hints are assigned to positionButton.Hint in PositionButtonItemClick, and each
        /// describes the position after that click. str_mpAbove goes with image index 19 and
        /// str_mpRight with image index 20.
        /// </summary>
        [Translatable] public string str_mpAbove = "Map and indicators panel position above\r\n(click to set it on the right)";
        
        // Nested window state
        private int winStateTC_Width = -1;
        /// <summary>
        /// -1 means no size has been remembered yet, and PositionButtonItemClick only applies a
        /// value of 0 or more. winStateTC_Width holds the tab control width taken just before the
        /// map moves into the content area. winStateMP_Height holds the content area height taken
        /// just before the map moves out.
        /// </summary>
        private int winStateMP_Height = -1;

        public ClassicControl()
        {
            InitializeComponent();
        
            // positionButton belongs to the nested map control, so the handler can only be
            // attached after InitializeComponent has created mapControl.
            mapControl.positionButton.ItemClick += PositionButtonItemClick;
        }
        
        #region [Nested windows arrangement]
        /// <summary>
        /// Toggles the map between its two hosts. While mapContentItem is visible the map sits in
        /// centrControl, and a click moves it into centrgrControl, showing mapHostItem and
        /// mapHostSplitter in place of the content pair. Otherwise the reverse happens. The size of
        /// the item about to be hidden is saved first, and the size remembered for the other side
        /// is applied only after EndUpdate.
        /// </summary>
        private void PositionButtonItemClick(object sender, ItemClickEventArgs e)
        {
            if (mapContentItem.Visible)
            {
                // Kept so the else branch can give the content area its height back. For example,
                // a height of 300 stays in winStateMP_Height while the map is hosted elsewhere.
                winStateMP_Height = mapContentItem.Height;

                mainLayoutControl.BeginUpdate();
                mapControl.positionButton.ImageIndex = 19;
                mapControl.positionButton.Hint = str_mpAbove;
                mapContentItem.Visibility = LayoutVisibility.Never;
                mapContentSplitter.Visibility = LayoutVisibility.Never;
                // The reparenting happens between the hide and show calls, inside a single
                // BeginUpdate/EndUpdate pair.
                mapControl.Parent = centrgrControl;
                mapHostItem.Visibility = LayoutVisibility.Always;
                mapHostSplitter.Visibility = LayoutVisibility.Always;
                mainLayoutControl.EndUpdate();

                // On the first toggle winStateTC_Width is still -1, so no width is forced and the
                // layout keeps the width it computed itself.
                if (winStateTC_Width >= 0)
                    tabControlItem.Width = winStateTC_Width;
            }
            else
            {
                // Saved before anything changes, so the first branch can restore this width on the
                // next toggle.
                winStateTC_Width = tabControlItem.Width;

                mainLayoutControl.BeginUpdate();
                mapControl.positionButton.ImageIndex = 20;
                mapControl.positionButton.Hint = str_mpRight;
                mapHostItem.Visibility = LayoutVisibility.Never;
                mapHostSplitter.Visibility = LayoutVisibility.Never;
                mapControl.Parent = centrControl;
                mapContentItem.Visibility = LayoutVisibility.Always;
                mapContentSplitter.Visibility = LayoutVisibility.Always;
                mainLayoutControl.EndUpdate();

                // Mirrors the width restore in the first branch and is skipped while no height has
                // been saved.
                if (winStateMP_Height >= 0)
                    mapContentItem.Height = winStateMP_Height;
            }
        }
        #endregion [Nested windows arrangement]

        /// <summary>
        /// Moves groupListPanel into mpControl and shows centrLayoutItem in place of
        /// globalLayoutItem and upSplitter. The current width carries across: a 250-pixel
        /// globalLayoutItem leaves centrLayoutItem 250 wide. OptionsButtonItemClick does the
        /// inverse move. Both layout controls are frozen for the change and released in reverse
        /// order.
        /// </summary>
        private void LooksButtonItemClick(object sender, ItemClickEventArgs e)
        {
            int newWidth = globalLayoutItem.Width;

            sideLayoutControl.BeginUpdate();
            mainLayoutControl.BeginUpdate();
            globalLayoutItem.Visibility = LayoutVisibility.Never;
            upSplitter.Visibility = LayoutVisibility.Never;
            groupListPanel.Parent = mpControl;
            centrLayoutItem.Visibility = LayoutVisibility.Always;
            secondCentrSplitter.Visibility = LayoutVisibility.Always;
            mainLayoutControl.EndUpdate();
            sideLayoutControl.EndUpdate();

            // The width is assigned only after both EndUpdate calls, once centrLayoutItem is
            // visible again.
            centrLayoutItem.Width = newWidth;
        }
        
        /// <summary>
        /// Inverse of LooksButtonItemClick: groupListPanel goes back into designPanel,
        /// globalLayoutItem and upSplitter are shown, and centrLayoutItem's width is copied onto
        /// globalLayoutItem.
        /// </summary>
        private void OptionsButtonItemClick(object sender, ItemClickEventArgs e)
        {
            int newWidth = centrLayoutItem.Width;

            sideLayoutControl.BeginUpdate();
            mainLayoutControl.BeginUpdate();
            centrLayoutItem.Visibility = LayoutVisibility.Never;
            secondCentrSplitter.Visibility = LayoutVisibility.Never;
            groupListPanel.Parent = designPanel;
            globalLayoutItem.Visibility = LayoutVisibility.Always;
            upSplitter.Visibility = LayoutVisibility.Always;
            mainLayoutControl.EndUpdate();
            sideLayoutControl.EndUpdate();

            globalLayoutItem.Width = newWidth;
        }

        /// <summary>
        /// Shows repoterItem with its splitter and hides the bar item that was pressed.
        /// HidingButtonItemClick reverses both steps, so across these two handlers showButtonItem
        /// is visible exactly while repoterItem is hidden.
        /// </summary>
        private void ShowButtonItemClick(object sender, ItemClickEventArgs e)
        {
            sideLayoutControl.BeginUpdate();
            mainLayoutControl.BeginUpdate();
            showButtonItem.Visibility = BarItemVisibility.Never;
            secondDesignSplitter.Visibility = LayoutVisibility.Always;
            repoterItem.Visibility = LayoutVisibility.Always;
            mainLayoutControl.EndUpdate();
            sideLayoutControl.EndUpdate();
        }

        private void HidingButtonItemClick(object sender, ItemClickEventArgs e)
        {
            sideLayoutControl.BeginUpdate();
            mainLayoutControl.BeginUpdate();
            secondDesignSplitter.Visibility = LayoutVisibility.Never;
            repoterItem.Visibility = LayoutVisibility.Never;
            // The show button is made visible last, so the panel can be brought back.
            showButtonItem.Visibility = BarItemVisibility.Always;
            mainLayoutControl.EndUpdate();
            sideLayoutControl.EndUpdate();
        }
        
        /// <summary>
        /// Copies the current arrangement into s. Outside full screen it refreshes the remembered
        /// sizes and records the map and indicator orientation. In full screen those orientations
        /// keep whatever values s already had, and the size fields receive the last remembered
        /// winState and mapControl values without being re-measured.
        /// </summary>
        internal void SaveLayout(ClassicControlStore s)
        {
            s.isFullScreen = global::AppStartup.MainWindow.FullScreen;

            if (!s.isFullScreen)
            {
                // Only the visible side can be measured, so only its field is refreshed; the other
                // keeps the value saved at the last toggle.
                if (mapContentItem.Visible)
                    winStateMP_Height = mapContentItem.Height;
                else
                    winStateTC_Width = tabControlItem.Width;

                // Vertical means the map sits in the content area (mapContentItem visible).
                // Horizontal means it is hosted through mapHostItem.
                s.mapControlOrientation = mapContentItem.Visible ? ControlOrientation.Vertical : ControlOrientation.Horizontal;
                s.indControlOrientation = mapControl.belowCheckItem.Checked ? ControlOrientation.Vertical : ControlOrientation.Horizontal;

                // mpHeight and indWidth are refreshed only from the map items that are currently
                // visible; otherwise their previous values are kept.
                if (mapControl.ihControlItem.Visible)
                    mapControl.mpHeight = mapControl.mControlItem.Height;
                if (mapControl.ivControlItem.Visible)
                    mapControl.indWidth = mapControl.ivControlItem.Width;
            }

            // Collect orientation and VISIBILITY state of masked controls
            s.groupListOrientation = globalLayoutItem.Visible ? ControlOrientation.Vertical : ControlOrientation.Horizontal;
            s.devicePropsVisible = repoterItem.Visible;
            // Indicator and chart visibility come from the check state of their toggle buttons on
            // the map control, not from layout items.
            s.indicatorsControlVisible = mapControl.showIndicatorsButton.Checked;
            s.graphControlVisible = mapControl.showChartsButton.Checked;
            s.entriesListVisible = propLayoutItem.Visible;

            // Collect layout sizes
            s.groupListWidth = globalLayoutItem.Visible ? globalLayoutItem.Width : centrLayoutItem.Width;
            s.tripsListWidth = cardLayoutItem.Width;
            s.tripsListHeight = cardLayoutItem.Height;
            s.tabControlWidth = winStateTC_Width;
            s.centrControlHeight = centrControlItem.Height;
            s.mpControlHeight = winStateMP_Height;
            s.mapControlHeight = mapControl.mapControlItem.Height;
            s.ivControlWidth = mapControl.indWidth;
            s.mControlHeight = mapControl.mpHeight;

            // Collect the checked page of the properties bar
            foreach (LinkPersistInfo m in propBar.LinksPersistInfo)
            {
                if (!(m.Item is BarCheckItem)) continue;
                if (((BarCheckItem)m.Item).Checked)
                {
                    s.devicePropsPage = m.Item.Tag as string;
                    break;
                }
            }

            // Collect the checked page of the state bar
            foreach (LinkPersistInfo m in stateBar.LinksPersistInfo)
            {
                if (!(m.Item is BarCheckItem)) continue;
                if (((BarCheckItem)m.Item).Checked)
                {
                    s.tabControlPage = m.Item.Tag as string;
                    break;
                }
            }
        }
        
        /// <summary>
        /// Applies a store written by SaveLayout; a null store leaves the layout untouched.
        /// Orientation and visibility are changed by PerformClick on the buttons a user would
        /// press, so each handler's own bookkeeping runs. A click is issued only when the stored
        /// state differs from the current one, because each of these actions toggles and a second
        /// click would undo it.
        /// </summary>
        internal void RestoreLayout(ClassicControlStore s)
        {
            if (s == null)
                return;

            // Restore orientation and VISIBILITY state of layout items
            if (s.groupListOrientation != (globalLayoutItem.Visible ? ControlOrientation.Vertical : ControlOrientation.Horizontal))
            {
                // Vertical is reached by pressing hidingButtonItem and Horizontal by pressing
                // iconViewButton. Any other value leaves the group list as it is.
                switch (s.groupListOrientation)
                {
                    case ControlOrientation.Vertical:
                        hidingButtonItem.PerformClick();
                        break;
                    case ControlOrientation.Horizontal:
                        iconViewButton.PerformClick();
                        break;
                }
            }

            if (s.mapControlOrientation != (mapContentItem.Visible ? ControlOrientation.Vertical : ControlOrientation.Horizontal))
                mapControl.positionButton.PerformClick();
            // The current state is read from belowCheckItem but changed by clicking leftCheckItem.
            if (s.indControlOrientation != (mapControl.belowCheckItem.Checked ? ControlOrientation.Vertical : ControlOrientation.Horizontal))
                mapControl.leftCheckItem.PerformClick();
            // To show the panel showButtonItem is clicked; to hide it configButtonItem is clicked.
            if (s.devicePropsVisible != repoterItem.Visible)
                (s.devicePropsVisible ? showButtonItem : configButtonItem).PerformClick();
            if (s.indicatorsControlVisible != mapControl.showIndicatorsButton.Checked)
                mapControl.showIndicatorsButton.PerformClick();
            if (s.graphControlVisible != mapControl.showChartsButton.Checked)
                mapControl.showChartsButton.PerformClick();
            // elVisChanged toggles the visibility, so it is called only when the stored and
            // current states differ.
            if (s.entriesListVisible != propLayoutItem.Visible)
                elVisChanged();

            // Restore layout sizes
            globalLayoutItem.Width = s.groupListWidth;
            centrLayoutItem.Width = s.groupListWidth;
            cardLayoutItem.Width = s.tripsListWidth;
            cardLayoutItem.Height = s.tripsListHeight;
            tabControlItem.Width = s.tabControlWidth;
            centrControlItem.Height = s.centrControlHeight;
            mapContentItem.Height = s.mpControlHeight;
            mapControl.mapControlItem.Height = s.mapControlHeight;
            mapControl.ivControlItem.Width = s.ivControlWidth;
            mapControl.mControlItem.Height = s.mControlHeight;

            // Restore the checked page of the properties bar
            foreach (LinkPersistInfo m in propBar.LinksPersistInfo)
            {
                if (!(m.Item is BarCheckItem)) continue;
                if (String.Compare(s.devicePropsPage, m.Item.Tag as string, true) == 0)
                {
                    ((BarCheckItem)m.Item).Checked = true;
                    break;
                }
            }

            // Restore the checked page of the state bar
            foreach (LinkPersistInfo m in stateBar.LinksPersistInfo)
            {
                if (!(m.Item is BarCheckItem)) continue;
                if (String.Compare(s.tabControlPage, m.Item.Tag as string, true) == 0)
                {
                    ((BarCheckItem)m.Item).Checked = true;
                    break;
                }
            }

            // Assigned last because the PerformClick calls above may have written the then-current
            // sizes into these fields.
            winStateTC_Width = s.tabControlWidth;
            winStateMP_Height = s.mpControlHeight;
            mapControl.mpHeight = s.mControlHeight;
            mapControl.indWidth = s.ivControlWidth;
        }

        /// <summary>
        /// Finds the panel hosting ctrl by calling Contains on each panel in turn and returns the
        /// type of the first match, or None when no panel contains it. Control.Contains is true for
        /// any descendant, not only direct children. The map-side panels are reached through the
        /// nested mapControl.
        /// </summary>
        internal ControlType GetControlType(ModuleControl ctrl)
        {
            if (groupListPanel.Contains(ctrl))
                return ControlType.GroupsList;

            if (rightPanel.Contains(ctrl))
                return ControlType.TimeSpanSelector;

            if (carddControl.Contains(ctrl))
                return ControlType.TripsList;

            if (deviceDataPanel.Contains(ctrl))
                return ControlType.DPRepoter;

            if (DeviceInfoPanel.Contains(ctrl))
                return ControlType.DPCard;

            if (GODBPanel.Contains(ctrl))
                return ControlType.TCStages;

            if (receivingPanel.Contains(ctrl))
                return ControlType.TCReceiving;

            if (otherPanel.Contains(ctrl))
                return ControlType.TCOther;

            if (mapControl.iPanel.Contains(ctrl))
                return ControlType.MPIndicators;

            if (mapControl.mPanel.Contains(ctrl))
                return ControlType.MPMap;

            if (mapControl.graphPanel.Contains(ctrl))
                return ControlType.MPGraphs;

            if (mapControl.playerPanel.Contains(ctrl))
                return ControlType.MPPlayer;

            if (DMpanelControl.Contains(ctrl))
                return ControlType.EntriesList;

            return ControlType.None;
        }

        /// <summary>
        /// Toggles the entries-list item and splitterItem5 together. A propLayoutItem set to Never
        /// becomes Always, and any other visibility, OnlyInCustomization included, becomes Never.
        /// </summary>
        public void elVisChanged()
        {
            LayoutVisibility visibility = propLayoutItem.Visibility == LayoutVisibility.Never
                ? LayoutVisibility.Always
                : LayoutVisibility.Never;

            splitterItem5.Visibility = visibility;
            propLayoutItem.Visibility = visibility;
        }

        void Options_Translate(object sender, EventArgs e)
        {
            // Passes the translate event on to the nested map control.
            mapControl.TranslateForm();
        }

        /// <summary>
        /// Shows exactly one of the three tab panels based on the clicked item. designButton shows
        /// GODBPanel, mapControlButton shows receivingPanel and deviceDataButton shows otherPanel.
        /// Any other item changes nothing.
        /// </summary>
        private void MetricButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarItem button = e.Item;
            BarCheckItem item = designButton;
            if (button == item)
            {
                GODBPanel.Visible = true;
                receivingPanel.Visible = false;
                otherPanel.Visible = false;
                return;
            }
            if (e.Item == mapControlButton)
            {
                receivingPanel.Visible = true;
                GODBPanel.Visible = false;
                otherPanel.Visible = false;
                return;
            }
            if (e.Item == deviceDataButton)
            {
                otherPanel.Visible = true;
                GODBPanel.Visible = false;
                receivingPanel.Visible = false;
            }
        }

        /// <summary>
        /// Does nothing unless the direct parent is a MainForm. The callback reads the clicked
        /// item's Tag as comma-separated integers: module, class-name flag, settings group and an
        /// optional tab. For example, "1,1,2,0" selects the first ITripsSelector module, its Name,
        /// settings group 2 and tab 0. If any of the first three numbers fails to parse, the
        /// options are left unchanged.
        /// </summary>
        private void ConfigButtonItemClick(object sender, ItemClickEventArgs e)
        {
            MainForm mainForm = Parent as MainForm;
            if (mainForm == null) return;
            mainForm.ShowOptionsForm(mainForm, ElementType.ConfigForm, global::AppStartup.ModuleRegistry.xkc(), (options) =>
            {
                // The Tag is dereferenced directly, so it must be non-null for this callback.
                string selectedTag = e.Item.Tag.ToString();
                int position = 0;
                int selectedModuleId = 0;
                int selectedClassNameId = 0;
                int selectedGroupIndex = 0;

                if
                (
                    AGInterfaces.Extenders.StringExtenders.ScanNumber(selectedTag, ref position, ref selectedModuleId)
                    && AGInterfaces.Extenders.StringExtenders.PassComma(selectedTag, ref position)
                    && AGInterfaces.Extenders.StringExtenders.ScanNumber(selectedTag, ref position, ref selectedClassNameId)
                    && AGInterfaces.Extenders.StringExtenders.PassComma(selectedTag, ref position)
                    && AGInterfaces.Extenders.StringExtenders.ScanNumber(selectedTag, ref position, ref selectedGroupIndex)
                )
                {
                    // The fourth number is optional. -1 marks it as absent, and tabIndex then
                    // keeps its existing value.
                    int selectedTabIndex = -1;
                    if (AGInterfaces.Extenders.StringExtenders.PassComma(selectedTag, ref position))
                        AGInterfaces.Extenders.StringExtenders.ScanNumber(selectedTag, ref position, ref selectedTabIndex);

                    InstalledModule module = null;
                    // Module id 0 picks the device data handler module and 1 picks the first
                    // installed module implementing ITripsSelector. Any other id, or no such
                    // module, leaves the options unchanged.
                    if (selectedModuleId == 0)
                        module = global::AppStartup.ModuleRegistry.deviceDataHandlerModule;
                    else
                    {
                        if (selectedModuleId == 1)
                            module = (InstalledModule)global::AppStartup.ModuleRegistry.installedModules.FirstOrDefault(m => m.Module is ITripsSelector);
                    }

                    if (module != null)
                    {
                        options.selectedClassName = module.ModuleInfo.TypeName;

                        // Only a class-name flag of 1 selects a specific module name; any other
                        // value sets it to null.
                        options.selectedModuleName = selectedClassNameId == 1 ? module.Name : null;

                        options.settingsGroupIndex = selectedGroupIndex;

                        if (selectedTabIndex >= 0)
                            options.tabIndex = selectedTabIndex;
                    }
                }
            });
        }

    #region Components
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraLayout.LayoutControlGroup rightLayoutGroup;
    private DevExpress.XtraEditors.PanelControl rightPanel;
    private DevExpress.XtraLayout.LayoutControlItem rightLayoutItem;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar labelProgressBar;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit labelLookUpEdit;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar linkProgressBar;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit linkLookUpEdit;
    private DevExpress.Utils.ImageCollection images;
    private DevExpress.XtraEditors.PanelControl designPanel;
    private DevExpress.XtraBars.BarDockControl barDockControl1;
    private DevExpress.XtraBars.BarDockControl barDockControl2;
    private DevExpress.XtraBars.BarDockControl barDockControl3;
    private DevExpress.XtraBars.BarDockControl barDockControl4;
    private DevExpress.XtraLayout.SplitterItem upSplitter;
    private DevExpress.XtraLayout.LayoutControlItem globalLayoutItem;
    private DevExpress.XtraBars.BarManager designBarManager;
    private DevExpress.XtraBars.Bar tools;
    private DevExpress.XtraBars.BarStaticItem barStaticItem1;
    private DevExpress.XtraBars.BarButtonItem iconViewButton;
    private DevExpress.XtraEditors.PanelControl commonControl;
    private DevExpress.XtraBars.BarManager stateBarManager;
    private DevExpress.XtraBars.Bar stateBar;
    private DevExpress.XtraBars.BarDockControl barDockControl5;
    private DevExpress.XtraBars.BarDockControl barDockControl6;
    private DevExpress.XtraBars.BarDockControl barDockControl7;
    private DevExpress.XtraBars.BarDockControl barDockControl8;
    private DevExpress.XtraBars.BarCheckItem mapControlButton;
    private DevExpress.XtraBars.BarCheckItem designButton;
    private DevExpress.XtraBars.BarCheckItem deviceDataButton;
    private DevExpress.XtraEditors.PanelControl centrControl;
    private DevExpress.XtraLayout.SplitterItem firstCentrSplitter;
    private DevExpress.XtraEditors.PanelControl centrgrControl;
    private DevExpress.XtraLayout.SplitterItem secondCentrSplitter;
    private DevExpress.XtraEditors.PanelControl mpControl;
    private DevExpress.XtraBars.BarDockControl barDockControl16;
    private DevExpress.XtraBars.BarDockControl barDockControl17;
    private DevExpress.XtraBars.BarDockControl barDockControl18;
    private DevExpress.XtraBars.BarDockControl barDockControl19;
    private DevExpress.XtraLayout.LayoutControlItem centrLayoutItem;
    private DevExpress.XtraBars.BarManager centrBarManager;
    private DevExpress.XtraBars.Bar commandsBar;
    private DevExpress.XtraBars.BarStaticItem barStaticItem2;
    private DevExpress.XtraBars.BarButtonItem hidingButtonItem;
    private DevExpress.XtraEditors.GroupControl gridControl;
    private DevExpress.XtraEditors.PanelControl carddControl;
    private DevExpress.XtraBars.BarDockControl barDockControl20;
    private DevExpress.XtraBars.BarDockControl barDockControl21;
    private DevExpress.XtraBars.BarDockControl barDockControl22;
    private DevExpress.XtraBars.BarDockControl barDockControl23;
    private DevExpress.XtraLayout.LayoutControlItem cardLayoutItem;
    private DevExpress.XtraBars.BarManager tabBarManager;
    private DevExpress.XtraBars.Bar tabSetBar;
    private DevExpress.XtraBars.BarStaticItem barStaticItem3;
    private DevExpress.XtraBars.BarButtonItem optionsButtonItem;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraBars.BarButtonItem barButtonItem2;
    private DevExpress.XtraBars.BarButtonItem barButtonItem3;
    private DevExpress.XtraEditors.PanelControl repoterControl;
    private DevExpress.XtraLayout.SplitterItem secondDesignSplitter;
    private DevExpress.XtraLayout.LayoutControlItem repoterItem;
    private DevExpress.XtraBars.BarButtonItem showButtonItem;
    private DevExpress.XtraBars.BarDockControl barDockControl24;
    private DevExpress.XtraBars.BarDockControl barDockControl25;
    private DevExpress.XtraBars.BarDockControl barDockControl26;
    private DevExpress.XtraBars.BarDockControl barDockControl27;
    private DevExpress.XtraBars.BarManager deviceDataPanelBarManager;
    private DevExpress.XtraBars.Bar propBar;
    private DevExpress.XtraBars.BarCheckItem metricRightCheckItem;
    private DevExpress.XtraBars.BarCheckItem metricAboveCheckItem;
    private DevExpress.XtraBars.BarButtonItem configButtonItem;
    private DevExpress.XtraEditors.PanelControl DMpanelControl;
    private DevExpress.XtraLayout.SplitterItem splitterItem5;
    private DevExpress.XtraLayout.LayoutControlItem propLayoutItem;
    private DevExpress.XtraBars.BarDockControl barDockControl28;
    private DevExpress.XtraBars.BarDockControl barDockControl29;
    private DevExpress.XtraBars.BarDockControl barDockControl30;
    private DevExpress.XtraBars.BarDockControl barDockControl31;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.Bar bar2;
    private DevExpress.XtraBars.BarStaticItem barStaticItem4;
    private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup mainLayoutGroup;
    private DevExpress.XtraLayout.LayoutControlItem tabControlItem;
    private DevExpress.XtraLayout.LayoutControlItem centrControlItem;
    private DevExpress.XtraLayout.SplitterItem mapContentSplitter;
    private DevExpress.XtraLayout.SplitterItem mapHostSplitter;
    private DevExpress.XtraLayout.LayoutControl sideLayoutControl;
    private DevExpress.XtraEditors.PanelControl groupListPanel;
    private DevExpress.XtraEditors.PanelControl otherPanel;
    private DevExpress.XtraEditors.PanelControl receivingPanel;
    private DevExpress.XtraEditors.PanelControl GODBPanel;
    private DevExpress.XtraEditors.PanelControl DeviceInfoPanel;
    private DevExpress.XtraEditors.PanelControl deviceDataPanel;
    internal AutoGRAPHShell.UI.ClassicMapControl mapControl;
    internal DevExpress.XtraLayout.LayoutControlItem mapHostItem;
    internal DevExpress.XtraLayout.LayoutControlItem mapContentItem;


        /// <summary>
        /// The components container is disposed only on an explicit dispose, not during
        /// finalization. The base class then releases the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion Components
    }
}
