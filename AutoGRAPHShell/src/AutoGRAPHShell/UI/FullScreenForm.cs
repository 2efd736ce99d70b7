/*
 * Shows module panels or a borrowed map view in a separate window, then hands them back when the
 * window is hidden. LoadModules moves each module's content control into this form's own dock
 * manager, where floating panels become tabbed documents. AttachMapControl instead fills the form
 * with fullScreenMapControl and moves the map, info, graph and player children out of a
 * ClassicMapControl in the main window. Hiding the form raises VisibleChanged, which returns
 * everything to where it came from. Escape, F11 and a user close all hide the form. The fields
 * currentMapControl, isFullScreenMapOn, showModulesOnHide and isVisiblePanelsRememberLeftRight
 * carry the state between these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;

using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;

    public partial class FullScreenForm : XtraForm, ILayoutProvider
    {
        /// <summary>
        /// Holds the distinct owner modules of the captions given to LoadModules. On hide in module
        /// mode, their captions are walked to send each content control back to the main window.
        /// </summary>
        private List<InstalledModule> installedModules;
        /// <summary>
        /// Holds the caller's panels from LoadModules. On hide in module mode, each of them is made
        /// visible again.
        /// </summary>
        private List<DockPanel> dockPanels;
        /// <summary>
        /// Holds the main-window map control whose children are borrowed. It stays null until
        /// AttachMapControl is called, and both sync methods return early while it is null.
        /// </summary>
        private ClassicMapControl currentMapControl;
        /// <summary>
        /// Records whether the main window's MapHostItem was visible before attaching. On hide,
        /// that item is restored, or MapPanelItem if it was not.
        /// </summary>
        private bool isVisiblePanelsRememberLeftRight;
        private bool isFullScreenMapOn;
        /// <summary>
        /// When true, the main window stays as it is while this form is shown or hidden, instead of
        /// being hidden and shown again.
        /// </summary>
        private bool showModulesOnHide;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;
        protected internal DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView;
        protected internal DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView nativeMdiView;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView windowsUIView;
        protected internal CustomDockManager dockManager;
        private ClassicMapControl fullScreenMapControl;

        /// <summary>
        /// The setter switches between the two modes. On, it hides every dock panel and lets
        /// fullScreenMapControl fill the form. Off, it shows every panel in dockManager and hides
        /// the map control. The getter decides on hide which kind of content is returned.
        /// </summary>
        private bool IsFullScreenMapOn
        {
            get => isFullScreenMapOn;
            set
            {
                isFullScreenMapOn = value;

                if (value)
                {
                    foreach (DockPanel dockPanel in dockManager.Panels)
                    {
                        dockPanel.Visible = false;
                    }

                    fullScreenMapControl.Dock = DockStyle.Fill;
                    fullScreenMapControl.Visible = true;
                }
                else
                {
                    foreach (DockPanel dockPanel in dockManager.Panels)
                    {
                        dockPanel.Visible = true;
                    }

                    fullScreenMapControl.Visible = false;
                }
            }
        }

        /// <summary>
        /// The icon is taken from the main window, so AppState.MainWindow must already exist when
        /// this form is constructed.
        /// </summary>
        public FullScreenForm()
        {
            InitializeComponent();
            Icon = AppState.MainWindow.Icon;
            fullScreenMapControl.mainBar.Visible = false;
        }

        /// <summary>
        /// Puts the form in module mode and clears showModulesOnHide, so the main window is hidden
        /// while the form is shown. All panel changes are batched between BeginUpdate and
        /// EndUpdate.
        /// </summary>
        internal void LoadModules(List<ModuleCaption> moduleCaptions, List<DockPanel> dockPanels)
        {
            IsFullScreenMapOn = false;

            this.installedModules = moduleCaptions
                .Select(caption => caption.OwnerModule)
                .Distinct()
                .ToList();
            this.dockPanels = dockPanels;

            showModulesOnHide = false;

            dockManager.BeginUpdate();

            ModuleControl control;

            foreach (ModuleCaption moduleCaption in moduleCaptions)
            {
                control = moduleCaption.ContentControl;

                // Setting Parent to this form first takes the control out of its previous host
                // before it is added to a panel below.
                control.Parent = this;

                // A caption without a detail container gets a new floating panel. The panel is
                // stored back on the caption, so a later call reuses it instead of creating
                // another.
                if (moduleCaption.DetailControl == null)
                {
                    DockPanel floatPanel = dockManager.AddPanel(DockingStyle.Float);
                    floatPanel.Controls.Add(control);

                    moduleCaption.DetailControl = floatPanel;
                }
                else
                {
                    moduleCaption.DetailControl.Controls.Add(control);
                }

                moduleCaption.DetailControl.Text = moduleCaption.Caption;

                // Only DockPanel details get these options, which turn off double-click floating
                // and the maximize button.
                if (moduleCaption.DetailControl is DockPanel panel)
                {
                    panel.Options.FloatOnDblClick = false;
                    panel.Options.ShowMaximizeButton = false;

                    panel.TabsPosition = TabsPosition.Top;
                }
            }

            // Matches are collected first and removed afterwards, because removing panels while
            // enumerating dockManager.Panels would change the collection being iterated.
            List<DockPanel> removedPanels = new List<DockPanel>();

            foreach (DockPanel panel in dockManager.Panels)
            {
                // A panel is removed when its first child has no children of its own, such as a
                // panel holding an empty container. A panel with no controls at all is kept.
                if (panel.Controls.Count > 0)
                {
                    if (panel.Controls[0].Controls.Count == 0)
                    {
                        removedPanels.Add(panel);
                    }
                }
            }

            foreach (DockPanel panel in removedPanels)
            {
                dockManager.RemovePanel(panel);
            }

            // Applies the main window's caption setting to the panels of the installed modules.
            AppState.ConfigureDockPanels(dockManager, installedModules, AppState.MainWindow.panelSettings.showCaptions, true);

            // Float panels, including those just created, are turned into tabbed documents before
            // caption, drag-and-drop and auto-hide options are applied to every panel.
            RefreshTabbedView();

            refreshShowCaptionsDragAndDrop();

            RefreshAutoHiding();

            dockManager.EndUpdate();
        }

        /// <summary>
        /// Copies the main-window map layout onto the full-screen one, but only for layout items
        /// that are visible there. The map and graph split is carried over as a proportion. For
        /// example, a source of map 300 and graph 100 gives 0.75, so a full-screen total of 800
        /// gives the map 600.
        /// </summary>
        internal void SyncLayoutToFullScreen()
        {
            if (currentMapControl == null)
            {
                return;
            }

            if (currentMapControl.graphControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
            {
                fullScreenMapControl.mapControlItem.Height = (int)Math.Round(
                    (double)(fullScreenMapControl.mapControlItem.Height + fullScreenMapControl.graphControlItem.Height)
                    * currentMapControl.mapControlItem.Height
                    / (currentMapControl.mapControlItem.Height + currentMapControl.graphControlItem.Height));
            }

            // The vertical info column width is copied as it is, not scaled.
            if (currentMapControl.ivControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
            {
                fullScreenMapControl.ivControlItem.Width = currentMapControl.ivControlItem.Width;
            }

            // Keeps the source's horizontal info height by giving the map item what is left. For
            // example, a group of 700 minus a splitter of 5 and an info height of 150 leaves 545.
            // The result is clamped to the map item's minimum height.
            if (currentMapControl.ihControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
            {
                int maxHeight = fullScreenMapControl.mControlGroup.Height
                    - fullScreenMapControl.ihSplitter.Height
                    - currentMapControl.ihControlItem.Height;
                if (maxHeight < fullScreenMapControl.mControlItem.MinSize.Height)
                {
                    maxHeight = fullScreenMapControl.mControlItem.MinSize.Height;
                }

                fullScreenMapControl.mControlItem.Height = maxHeight;
            }
        }

        /// <summary>
        /// Mirror of SyncLayoutToFullScreen, writing the full-screen proportions back onto
        /// currentMapControl. It runs on hide, before the children are moved back.
        /// </summary>
        internal void SyncLayoutFromFullScreen()
        {
            if (currentMapControl == null)
            {
                return;
            }

            if (fullScreenMapControl.graphControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
            {
                currentMapControl.mapControlItem.Height = (int)Math.Round(
                    (double)(currentMapControl.mapControlItem.Height + currentMapControl.graphControlItem.Height)
                    * fullScreenMapControl.mapControlItem.Height
                    / (fullScreenMapControl.mapControlItem.Height + fullScreenMapControl.graphControlItem.Height));
            }

            if (fullScreenMapControl.ivControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
            {
                currentMapControl.ivControlItem.Width = fullScreenMapControl.ivControlItem.Width;
            }

            if (fullScreenMapControl.ihControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
            {
                int maxHeight = currentMapControl.mControlGroup.Height
                    - currentMapControl.ihSplitter.Height
                    - fullScreenMapControl.ihControlItem.Height;
                if (maxHeight < currentMapControl.mControlItem.MinSize.Height)
                {
                    maxHeight = currentMapControl.mControlItem.MinSize.Height;
                }

                currentMapControl.mControlItem.Height = maxHeight;
            }
        }

        /// <summary>
        /// Switches to map mode and records which map control is being borrowed. The full-screen
        /// copy's layout and toggles are set to match the source before its children are moved in.
        /// </summary>
        internal void AttachMapControl(ClassicMapControl value, bool showModulesOnHide)
        {
            IsFullScreenMapOn = true;

            currentMapControl = value;

            fullScreenMapControl.BringToFront();

            this.showModulesOnHide = showModulesOnHide;

            // The placement of the info area is copied by clicking the matching check item on the
            // full-screen control.
            if (currentMapControl.leftCheckItem.Checked)
            {
                fullScreenMapControl.leftCheckItem.PerformClick();
            }
            else
            {
                fullScreenMapControl.belowCheckItem.PerformClick();
            }

            // These buttons are clicked only when their states differ, so a single click brings
            // each one into line with the source.
            if (fullScreenMapControl.showIndicatorsButton.Checked != currentMapControl.showIndicatorsButton.Checked)
            {
                fullScreenMapControl.showIndicatorsButton.PerformClick();
            }

            if (fullScreenMapControl.showChartsButton.Checked != currentMapControl.showChartsButton.Checked)
            {
                fullScreenMapControl.showChartsButton.PerformClick();
            }

            // Sizes are synced while the source still holds its children, before the moves below.
            SyncLayoutToFullScreen();

            // Only the first child of each of the four panels is moved. Each child is removed from
            // the source before it is added here.
            if (currentMapControl.mPanel.Controls.Count > 0)
            {
                Control mapControl = currentMapControl.mPanel.Controls[0];
                currentMapControl.mPanel.Controls.Remove(mapControl);
                fullScreenMapControl.mPanel.Controls.Add(mapControl);
            }

            if (currentMapControl.iPanel.Controls.Count > 0)
            {
                Control infoControl = currentMapControl.iPanel.Controls[0];
                currentMapControl.iPanel.Controls.Remove(infoControl);
                fullScreenMapControl.iPanel.Controls.Add(infoControl);
            }

            if (currentMapControl.graphPanel.Controls.Count > 0)
            {
                Control graphControl = currentMapControl.graphPanel.Controls[0];
                currentMapControl.graphPanel.Controls.Remove(graphControl);
                fullScreenMapControl.graphPanel.Controls.Add(graphControl);
            }

            if (currentMapControl.playerPanel.Controls.Count > 0)
            {
                Control playerControl = currentMapControl.playerPanel.Controls[0];
                currentMapControl.playerPanel.Controls.Remove(playerControl);
                fullScreenMapControl.playerPanel.Controls.Add(playerControl);
            }

            // Remembers which main-window map item was visible and then hides both, so the empty
            // host is not shown while its content is away.
            isVisiblePanelsRememberLeftRight = AppState.MainWindow.ClassicControlHost.MapHostItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            AppState.MainWindow.ClassicControlHost.MapPanelItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            AppState.MainWindow.ClassicControlHost.MapHostItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        /// <summary>
        /// Makes every floating panel a tabbed document of the document manager's view.
        /// </summary>
        private void RefreshTabbedView()
        {
            foreach (DockPanel dockPanel in dockManager.Panels.Where(p => p.Dock == DockingStyle.Float))
            {
                dockPanel.Options.AllowDockAsTabbedDocument = true;
                dockPanel.DockedAsTabbedDocument = true;
            }
        }

        /// <summary>
        /// Hides every close button and applies the caption setting. Docking in any direction is
        /// allowed only when both drag-and-drop and captions are on, and floating is allowed
        /// exactly when docking is not.
        /// </summary>
        internal virtual void refreshShowCaptionsDragAndDrop()
        {
            bool dockingEnabled = AppState.MainWindow.panelSettings.dragAndDrop
                && AppState.MainWindow.panelSettings.showCaptions;

            foreach (CustomDockPanel panel in dockManager.Panels)
            {
                panel.Options.ShowCloseButton = false;
                panel.ShowCaption = AppState.MainWindow.panelSettings.showCaptions;

                panel.Options.AllowDockAsTabbedDocument = dockingEnabled;
                panel.Options.AllowDockBottom = dockingEnabled;
                panel.Options.AllowDockFill = dockingEnabled;
                panel.Options.AllowDockLeft = dockingEnabled;
                panel.Options.AllowDockRight = dockingEnabled;
                panel.Options.AllowDockTop = dockingEnabled;
                panel.Options.AllowFloating = !dockingEnabled;
            }
        }

        /// <summary>
        /// When either setting is off, only a free floating panel may start a drag. The drag is
        /// cancelled for a docked panel, and for a floating panel whose float form is already a
        /// document in tabbedView.
        /// </summary>
        private void dockManager_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            if (!AppState.MainWindow.panelSettings.showCaptions
                || !AppState.MainWindow.panelSettings.dragAndDrop)
            {
                DockPanel panel = e.Panel;
                e.Cancel = panel.Dock != DockingStyle.Float
                    || tabbedView.Documents.Any(document => document.Control == panel.FloatForm);
            }
        }

        /// <summary>
        /// The auto-hide setting is applied to the manager's option and to each panel's own option.
        /// </summary>
        private void RefreshAutoHiding()
        {
            dockManager.DockingOptions.ShowAutoHideButton = AppState.MainWindow.panelSettings.autoHiding;
            foreach (DockPanel dockPanel in dockManager.Panels)
            {
                dockPanel.Options.ShowAutoHideButton = AppState.MainWindow.panelSettings.autoHiding;
            }
        }

        /// <summary>
        /// Character 27 is Escape. Hiding the form here, like F11 below, runs the restore logic in
        /// VisibleChanged.
        /// </summary>
        private void FullScreenForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                Visible = false;
            }
        }

        private void FullScreenForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                Visible = false;
            }
        }

        /// <summary>
        /// On show, the main window is hidden unless showModulesOnHide is set, and the two menu
        /// items are checked. On hide, the borrowed content is returned and both of these steps are
        /// reversed.
        /// </summary>
        private void FullScreenForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                if (!showModulesOnHide)
                {
                    AppState.MainWindow.Visible = false;
                }

                MainForm shownMainForm = AppState.MainWindow;
                if (shownMainForm != null)
                {
                    shownMainForm.snapToGridItem.Checked = true;
                    shownMainForm.showStatusBarItem.Checked = true;
                }
            }
            else
            {
                // In map mode, sizes are synced back first, while the full-screen control still
                // holds the children. Then the first child of each panel is returned to
                // currentMapControl.
                if (IsFullScreenMapOn)
                {
                    SyncLayoutFromFullScreen();

                    ClassicMapControl mapControl = fullScreenMapControl;
                    if (mapControl.mPanel.Controls.Count > 0)
                    {
                        Control mapControlParent = mapControl.mPanel.Controls[0];
                        mapControl.mPanel.Controls.Remove(mapControlParent);
                        currentMapControl.mPanel.Controls.Add(mapControlParent);
                    }

                    if (mapControl.iPanel.Controls.Count > 0)
                    {
                        Control iControlParent = mapControl.iPanel.Controls[0];
                        mapControl.iPanel.Controls.Remove(iControlParent);
                        currentMapControl.iPanel.Controls.Add(iControlParent);
                    }

                    if (mapControl.graphPanel.Controls.Count > 0)
                    {
                        Control graphControlParent = mapControl.graphPanel.Controls[0];
                        mapControl.graphPanel.Controls.Remove(graphControlParent);
                        currentMapControl.graphPanel.Controls.Add(graphControlParent);
                    }

                    if (mapControl.playerPanel.Controls.Count > 0)
                    {
                        Control playerControlParent = mapControl.playerPanel.Controls[0];
                        mapControl.playerPanel.Controls.Remove(playerControlParent);
                        currentMapControl.playerPanel.Controls.Add(playerControlParent);
                    }

                    // Only the item recorded in AttachMapControl is made visible again, and the
                    // other stays hidden.
                    if (isVisiblePanelsRememberLeftRight)
                    {
                        AppState.MainWindow.ClassicControlHost.MapHostItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                    else
                    {
                        AppState.MainWindow.ClassicControlHost.MapPanelItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                }
                else
                {
                    // In module mode, each content control goes back under the main window. It is
                    // added to its caption control when that control is a DockPanel.
                    foreach (InstalledModule installedModule in installedModules)
                    {
                        if (installedModule.ModuleCaptions != null)
                        {
                            foreach (ModuleCaption moduleCaption in installedModule.ModuleCaptions)
                            {
                                ModuleControl control = moduleCaption.ContentControl;
                                control.Parent = AppState.MainWindow;

                                DockPanel panel = moduleCaption.CaptionControl as DockPanel;
                                if (panel != null)
                                {
                                    panel.Controls.Add(control);
                                }
                            }
                        }
                    }

                    foreach (DockPanel panel in dockPanels)
                    {
                        panel.Visible = true;
                    }
                }

                // The main window is shown again only in the case where it was hidden on show.
                if (!showModulesOnHide)
                {
                    AppState.MainWindow.Visible = true;
                }

                MainForm mainForm = AppState.MainWindow;
                if (mainForm != null)
                {
                    mainForm.snapToGridItem.Checked = false;
                    mainForm.showStatusBarItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// A close by the user is turned into a hide, so the instance lives on for reuse and the
        /// restore logic in VisibleChanged runs. Closes for any other reason go ahead.
        /// </summary>
        private void FullScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Saves the dock manager and tabbed view layout and returns the bytes as a Base64 string.
        /// </summary>
        public string GetLayoutString()
        {
            return Convert.ToBase64String(StoreBuilderExtensions.SaveDockLayout(dockManager, tabbedView).ToArray());
        }

        /// <summary>
        /// Releases the designer components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
