/*
 * Runs a borderless, maximized MDI window in one of two modes, each entered and left through the
 * same hide/show path. In module mode, LoadModules moves each module's hosted control into dock
 * panels on this form. In map mode, SwapMapControls moves the children of the main window's map
 * control into this form's own map control. Escape, F11 or a user close hides the form, and
 * VisibleChanged then moves every control back to the main window and restores what was hidden
 * there. Shared fields written on entry (classicMapControl, primaryItemWasVisible,
 * installedModules, dockPanels, changeReservedPanels) decide how that restore runs.
 */
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.NativeMdi;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace AutoGRAPHShell.UI
{
  public class FullScreenForm : XtraForm, ILayoutProvider
  {
    /// <summary>
    /// Distinct owner modules from the last LoadModules call; on hide in module mode, their
    /// captions' hosted controls are handed back to the main window.
    /// </summary>
    private List<InstalledModule> installedModules;

    /// <summary>
    /// Panels supplied by the caller of LoadModules; they are made visible again when the form
    /// hides in module mode.
    /// </summary>
    private List<DockPanel> dockPanels;

    /// <summary>
    /// The main window's map control, set by SwapMapControls; while it is null both Sync methods
    /// return without doing anything.
    /// </summary>
    private ClassicMapControl classicMapControl;

    /// <summary>
    /// Whether the main window's primary layout item was showing before the swap, so the hide path
    /// restores the primary item rather than the secondary one.
    /// </summary>
    private bool primaryItemWasVisible;

    private bool mapLayoutVisible;

    /// <summary>
    /// When true, showing or hiding this form leaves the main window's own visibility untouched;
    /// LoadModules resets it to false.
    /// </summary>
    private bool changeReservedPanels;

    private IContainer components;

    private DocumentManager documentManager;

    protected internal TabbedView tabbedView;

    protected internal NativeMdiView nativeMdiView;

    private WindowsUIView windowsUIView;

    protected internal CustomDockManager dockManager;

    /// <summary>
    /// This form's own map control, which receives the moved map children; its main bar is hidden
    /// in the constructor.
    /// </summary>
    private ClassicMapControl layoutMapControl;

    /// <summary>
    /// Selects the mode: true hides every dock panel and fills the form with layoutMapControl,
    /// false shows all panels and hides the map control. The getter chooses the restore path taken
    /// in VisibleChanged.
    /// </summary>
    private bool MapLayoutVisible
    {
      get
      {
        return mapLayoutVisible;
      }
      set
      {
        mapLayoutVisible = value;
        if (value)
        {
          foreach (DockPanel dockPanel in dockManager.Panels)
          {
            dockPanel.Visible = false;
          }
          layoutMapControl.Dock = DockStyle.Fill;
          layoutMapControl.Visible = true;
        }
        else
        {
          foreach (DockPanel dockPanel in dockManager.Panels)
          {
            dockPanel.Visible = true;
          }
          layoutMapControl.Visible = false;
        }
      }
    }

    public FullScreenForm()
    {
      InitializeComponent();
      // Copies the icon from the main window, so AppStartup.MainWindow must already exist when
      // this form is created.
      Icon = AppStartup.MainWindow.Icon;
      layoutMapControl.mainBar.Visible = false;
    }

    internal void LoadModules(List<ModuleCaption> modules, List<DockPanel> dockPanelsLast)
    {
      // Leaves map mode first so the dock panels are shown and the map control is hidden before
      // modules are added.
      MapLayoutVisible = false;

      // Get list of all owner modules
      installedModules = modules.Select(m => m.OwnerModule).Distinct().ToList();

      // Kept only so their visibility can be restored on hide.
      dockPanels = dockPanelsLast;
      changeReservedPanels = false;

      // Every panel addition, option change and removal below happens between BeginUpdate and the
      // EndUpdate at the end, so the manager applies them as one batch.
      dockManager.BeginUpdate();

      // Create a dock panel (or controls) for each module
      foreach (ModuleCaption module in modules)
      {
        ModuleControl dockableControl = module.HostedControl;
        dockableControl.Parent = ((Control)this);
        // A module without a title control gets a new floating panel, which is stored as its title
        // control so later loads reuse that panel instead of creating another.
        if (module.TitleControl == null)
        {
          // the control is added into a new floating DockPanel
          DockPanel dockPanel = dockManager.AddPanel(DockingStyle.Float);
          dockPanel.Controls.Add(dockableControl);
          module.TitleControl = dockPanel;
        }
        else
        {
          // the control is added into the existing container
          module.TitleControl.Controls.Add(dockableControl);
        }

        // set caption text
        module.TitleControl.Text = module.Caption;

        // modify specific options
        if (module.TitleControl is DockPanel dockPanel2)
        {
          // Double-click floating and the maximize button are turned off per panel, matching the
          // manager-wide options set in InitializeComponent.
          dockPanel2.Options.FloatOnDblClick = false;
          dockPanel2.Options.ShowMaximizeButton = false;
          dockPanel2.TabsPosition = TabsPosition.Top;
        }
      }

      //Find all empty dock panels
      List<DockPanel> emptyDockPanels = new List<DockPanel>();
      // A panel counts as empty when its first child has no children of its own; a panel with no
      // child controls at all is not removed.
      foreach (DockPanel dockPanel in dockManager.Panels)
      {
        if (dockPanel.Controls.Count > 0)
        {
          if (dockPanel.Controls[0].Controls.Count == 0)
          {
            emptyDockPanels.Add(dockPanel);
          }
        }
      }

      //Remove all empty dock panels
      foreach (var dockPanel in emptyDockPanels)
      {
        dockManager.RemovePanel(dockPanel);
      }

      AppStartup.ArrangeModuleDocks(dockManager, installedModules, AppStartup.MainWindow.panelsSettings.showCaptions, true);

      // Floating panels are turned into tabbed documents before the caption, drag and auto-hide
      // options are applied, so those options also reach the converted panels.
      setDocumentDockStyle();
      refreshShowCaptionsDragAndDrop();
      setEnabledAutoHiding();
      dockManager.EndUpdate();
    }

    /// <summary>
    /// Copies sizes from the main map control into the full-screen one. The map keeps its share of
    /// the map-plus-graph height: with a layout total of 400+200=600 and a main map of 300 over a
    /// 450 total, the layout map gets round(600*300/450)=400.
    /// </summary>
    internal void SyncFullScreenLayout()
    {
      if (classicMapControl == null)
      {
        return;
      }

      if (classicMapControl.graphControlItem.Visibility == LayoutVisibility.Always)
      {
        //keeps the height proportion of the map rather than the same height
        double totalHeight = layoutMapControl.mapControlItem.Height + layoutMapControl.graphControlItem.Height;
        double classicHeight = classicMapControl.mapControlItem.Height + classicMapControl.graphControlItem.Height;
        layoutMapControl.mapControlItem.Height = (int)Math.Round(totalHeight * classicMapControl.mapControlItem.Height / classicHeight);
      }

      // copies the width of the InfoControls
      if (classicMapControl.ivControlItem.Visibility == LayoutVisibility.Always)
      {
        layoutMapControl.ivControlItem.Width = classicMapControl.ivControlItem.Width;
      }

      if (classicMapControl.ihControlItem.Visibility == LayoutVisibility.Always)
      {
        //calculates the height left in the mControlGroup without the splitter and the info control
        int jsonHeight = layoutMapControl.mControlGroup.Height - layoutMapControl.ihSplitter.Height - classicMapControl.ihControlItem.Height;

        //we check that the computed jsonHeight is not less than the minSize of the mControlItem
        if (jsonHeight < layoutMapControl.mControlItem.MinSize.Height)
        {
            //if not, use the minSize
            jsonHeight = layoutMapControl.mControlItem.MinSize.Height;
        }
        layoutMapControl.mControlItem.Height = jsonHeight;
      }
    }

    /// <summary>
    /// The reverse of SyncFullScreenLayout: the visibility checks read the full-screen control, and
    /// the sizes are written into the main window's map control using the same proportion and
    /// minimum-height rules.
    /// </summary>
    internal void SyncMainLayout()
    {
      if (classicMapControl == null)
      {
        return;
      }

      if (layoutMapControl.graphControlItem.Visibility == LayoutVisibility.Always)
      {
        double layoutHeight = layoutMapControl.mapControlItem.Height + layoutMapControl.graphControlItem.Height;
        double totalHeight = classicMapControl.mapControlItem.Height + classicMapControl.graphControlItem.Height;
        classicMapControl.mapControlItem.Height = (int)Math.Round(totalHeight * layoutMapControl.mapControlItem.Height / layoutHeight);
      }

      // copies the width of the Info Controls
      if (layoutMapControl.ivControlItem.Visibility == LayoutVisibility.Always)
      {
        classicMapControl.ivControlItem.Width = layoutMapControl.ivControlItem.Width;
      }

      if (layoutMapControl.ihControlItem.Visibility == LayoutVisibility.Always)
      {
        //calculates the height left in the mControlGroup without the splitter and the info control
        int jsonHeight = classicMapControl.mControlGroup.Height - classicMapControl.ihSplitter.Height - layoutMapControl.ihControlItem.Height;

        //we check that the computed jsonHeight is not less than the minSize of the mControlItem
        if (jsonHeight < classicMapControl.mControlItem.MinSize.Height)
        {
            //if not, use the minSize
            jsonHeight = classicMapControl.mControlItem.MinSize.Height;
        }
        classicMapControl.mControlItem.Height = jsonHeight;
      }
    }

    /// <summary>
    /// Enters map mode, then mirrors the main control's left-or-below arrangement and its indicator
    /// and chart toggles, syncs sizes, and finally moves the first child of each of the four panels
    /// across. Panels with no children are skipped.
    /// </summary>
    internal void SwapMapControls(ClassicMapControl classicMapControl, bool changeReservedPanels)
    {
      MapLayoutVisible = true;

      this.classicMapControl = classicMapControl;
      this.changeReservedPanels = changeReservedPanels;
      layoutMapControl.BringToFront();

      if (classicMapControl.leftCheckItem.Checked)
      {
        // PerformClick is used so that the same handlers run as for a real click, rearranging the
        // layout items.
        layoutMapControl.leftCheckItem.PerformClick();
      }
      else
      {
        layoutMapControl.belowCheckItem.PerformClick();
      }

      // The click is performed only when the states differ, because each click flips the button's
      // checked state.
      if (layoutMapControl.showIndicatorsButton.Checked != classicMapControl.showIndicatorsButton.Checked)
      {
        layoutMapControl.showIndicatorsButton.PerformClick();
      }

      if (layoutMapControl.showChartsButton.Checked != classicMapControl.showChartsButton.Checked)
      {
        layoutMapControl.showChartsButton.PerformClick();
      }

      // Sizes are copied after the arrangement and toggles match, so the items being resized are
      // the ones the layout now shows.
      SyncFullScreenLayout();

      // Only the first child of each panel is moved, and it is removed before being added to the
      // other panel.
      if (classicMapControl.mPanel.Controls.Count > 0)
      {
        Control mControl = (Control)classicMapControl.mPanel.Controls[0];
        classicMapControl.mPanel.Controls.Remove(mControl);
        layoutMapControl.mPanel.Controls.Add(mControl);
      }

      if (classicMapControl.iPanel.Controls.Count > 0)
      {
        Control iControl = (Control)classicMapControl.iPanel.Controls[0];
        classicMapControl.iPanel.Controls.Remove(iControl);
        layoutMapControl.iPanel.Controls.Add(iControl);
      }
      if (classicMapControl.graphPanel.Controls.Count > 0)
      {
        Control graphControl = (Control)classicMapControl.graphPanel.Controls[0];
        classicMapControl.graphPanel.Controls.Remove(graphControl);
        layoutMapControl.graphPanel.Controls.Add(graphControl);
      }
      if (classicMapControl.playerPanel.Controls.Count > 0)
      {
        Control playerControl = (Control)classicMapControl.playerPanel.Controls[0];
        classicMapControl.playerPanel.Controls.Remove(playerControl);
        layoutMapControl.playerPanel.Controls.Add(playerControl);
      }

      // Recorded before both items are hidden, since the hide path needs it to bring back the
      // right one.
      primaryItemWasVisible = AppStartup.MainWindow.classicControlHost.primaryLayoutItem.Visibility == LayoutVisibility.Always;
      AppStartup.MainWindow.classicControlHost.secondaryLayoutItem.Visibility = LayoutVisibility.Never;
      AppStartup.MainWindow.classicControlHost.primaryLayoutItem.Visibility = LayoutVisibility.Never;
    }

    /// <summary>
    /// Drag-and-drop docking is allowed only when both drag-and-drop and captions are on, and
    /// floating is allowed exactly when docking is not. Close buttons are always hidden.
    /// </summary>
    internal virtual void refreshShowCaptionsDragAndDrop()
    {
      bool allowDragAndDrop = AppStartup.MainWindow.panelsSettings.dragAndDrop && AppStartup.MainWindow.panelsSettings.showCaptions;

      //Refresh dockPanel properties depending if dragAndDrop and showCaptions are true
      foreach (CustomDockPanel dockPanel in dockManager.Panels)
      {
        ((BaseDockOptions)dockPanel.Options).ShowCloseButton = false;

        dockPanel.ShowCaption = AppStartup.MainWindow.panelsSettings.showCaptions;

        dockPanel.Options.AllowDockAsTabbedDocument = allowDragAndDrop;
        dockPanel.Options.AllowDockBottom = allowDragAndDrop;
        dockPanel.Options.AllowDockFill = allowDragAndDrop;
        dockPanel.Options.AllowDockLeft = allowDragAndDrop;
        dockPanel.Options.AllowDockRight = allowDragAndDrop;
        dockPanel.Options.AllowDockTop = allowDragAndDrop;
        dockPanel.Options.AllowFloating = !allowDragAndDrop;
      }
    }

    /// <summary>
    /// Every panel that is floating at this point is docked as a tabbed document in the tabbed
    /// view.
    /// </summary>
    private void setDocumentDockStyle()
    {
      IEnumerable<DockPanel> dockPanelChildren = dockManager.Panels
          .Where(x => x.Dock == DockingStyle.Float);

      foreach (DockPanel dockPanel in dockPanelChildren)
      {
        dockPanel.Options.AllowDockAsTabbedDocument = true;
        dockPanel.DockedAsTabbedDocument = true;
      }
    }

    /// <summary>
    /// With captions and drag-and-drop both on, any docking may proceed. Otherwise the drag is
    /// cancelled for every panel that is not floating, and for a floating panel whose float form is
    /// already a document in the tabbed view.
    /// </summary>
    private void dockManager_StartDocking(object sender, DockPanelCancelEventArgs e)
    {
      if (AppStartup.MainWindow.panelsSettings.showCaptions && AppStartup.MainWindow.panelsSettings.dragAndDrop)
      {
        return;
      }

      var panel = e.Panel;

      e.Cancel = (panel.Dock != DockingStyle.Float)
          || tabbedView.Documents.Any(doc => doc.Control == panel.FloatForm);
    }

    private void setEnabledAutoHiding()
    {
      // The auto-hide button follows the same setting on the manager and on each panel.
      dockManager.DockingOptions.ShowAutoHideButton = AppStartup.MainWindow.panelsSettings.autoHiding;

      foreach (DockPanel dockPanel in dockManager.Panels)
      {
        ((BaseDockOptions)dockPanel.Options)
            .ShowAutoHideButton = AppStartup.MainWindow.panelsSettings.autoHiding;
      }
    }

    private void FullScreenForm_KeyPress(object sender, KeyPressEventArgs e)
    {
      // KeyPreview is on, so this sees keys before child controls do. Hiding the form starts the
      // restore in VisibleChanged.
      if (e.KeyChar == (char)Keys.Escape)
      {
        Visible = false;
      }
    }

    private void FullScreenForm_KeyUp(object sender, KeyEventArgs e)
    {
      // F11 is checked in KeyUp rather than KeyPress, because KeyPress does not report function
      // keys.
      if (e.KeyCode == Keys.F11)
      {
        Visible = false;
      }
    }

    private void FullScreenForm_VisibleChanged(object sender, EventArgs e)
    {
      // On show, the main window is hidden unless reserved panels are being changed, and the
      // legend and rulers items are checked.
      if (Visible)
      {
        if (!changeReservedPanels)
        {
          AppStartup.MainWindow.Visible = false;
        }

        MainForm main = AppStartup.MainWindow;
        if (main != null)
        {
          main.ShowLegendItem.Checked = true;
          main.ShowRulersItem.Checked = true;
        }
      }
      else
      {
        if (MapLayoutVisible)
        {
          // Sizes are copied back while layoutMapControl still holds the moved controls and its
          // final layout.
          SyncMainLayout();

          if (layoutMapControl.mPanel.Controls.Count > 0)
          {
            Control mControl = (Control)layoutMapControl.mPanel.Controls[0];
            layoutMapControl.mPanel.Controls.Remove(mControl);
            classicMapControl.mPanel.Controls.Add(mControl);
          }

          if (layoutMapControl.iPanel.Controls.Count > 0)
          {
            Control iControl = (Control)layoutMapControl.iPanel.Controls[0];
            layoutMapControl.iPanel.Controls.Remove(iControl);
            classicMapControl.iPanel.Controls.Add(iControl);
          }

          if (layoutMapControl.graphPanel.Controls.Count > 0)
          {
            Control graphControl = (Control)layoutMapControl.graphPanel.Controls[0];
            layoutMapControl.graphPanel.Controls.Remove(graphControl);
            classicMapControl.graphPanel.Controls.Add(graphControl);
          }

          if (layoutMapControl.playerPanel.Controls.Count > 0)
          {
            Control playerControl = (Control)layoutMapControl.playerPanel.Controls[0];
            layoutMapControl.playerPanel.Controls.Remove(playerControl);
            classicMapControl.playerPanel.Controls.Add(playerControl);
          }

          // Restores whichever of the two main-window items was in use before the swap; the other
          // stays hidden.
          if (primaryItemWasVisible)
          {
            AppStartup.MainWindow.classicControlHost.primaryLayoutItem.Visibility = LayoutVisibility.Always;
          }
          else
          {
            AppStartup.MainWindow.classicControlHost.secondaryLayoutItem.Visibility = LayoutVisibility.Always;
          }
        }
        else
        {
          // In module mode, each caption's hosted control is reparented to the main window and,
          // when its anchor is a dock panel, put back into that panel.
          foreach (InstalledModule module in installedModules)
          {
            if (module.ModuleCaptions != null)
            {
              foreach (ModuleCaption caption in module.ModuleCaptions)
              {
                ModuleControl moduleControl = caption.HostedControl;
                moduleControl.Parent = (Control)AppStartup.MainWindow;

                DockPanel dockPanel = caption.AnchorControl as DockPanel;
                if (dockPanel != null)
                {
                  dockPanel.Controls.Add(moduleControl);
                }
              }
            }
          }

          //Restore DockPanels visibility
          foreach (var dockPanel in dockPanels)
          {
            dockPanel.Visible = true;
          }
        }

        // On hide, the main window is shown again unless reserved panels were being changed, and
        // the legend and rulers items are unchecked.
        if (!changeReservedPanels)
        {
          AppStartup.MainWindow.Visible = true;
        }

        MainForm main = AppStartup.MainWindow;
        if (main != null)
        {
          main.ShowLegendItem.Checked = false;
          main.ShowRulersItem.Checked = false;
        }
      }
    }

    private void FullScreenForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      switch (e.CloseReason)
      {
        // A user close is cancelled and turned into Hide, so the form and its controls stay alive
        // for reuse and the restore in VisibleChanged runs. Any other close reason proceeds
        // normally.
        case CloseReason.UserClosing:
          e.Cancel = true;
          Hide();
          break;
      }
    }

    /// <summary>
    /// Saves the dock manager in a byte[]
    /// </summary>
    /// <returns>The layout as a base64 string</returns>
    public string GetLayoutString()
    {
      // Serializes the dock manager together with the tabbed view and encodes the bytes as Base64,
      // so the layout can be stored as text.
      return Convert.ToBase64String(DesktopStoreExtensions.SaveDockLayout(dockManager, tabbedView).ToArray());
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// true if managed resources should be disposed; otherwise, false.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      // The designer container owns the document manager, views and dock manager, so disposing it
      // releases all of them.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
      this.tabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
      this.nativeMdiView = new DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView(this.components);
      this.windowsUIView = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView(this.components);
      this.dockManager = new AutoGRAPHShell.UI.CustomDockManager(this.components);
      this.layoutMapControl = new AutoGRAPHShell.UI.ClassicMapControl();
      ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
      this.SuspendLayout();
      // 
      // documentManager
      // 
      this.documentManager.MaxThumbnailCount = 0;
      this.documentManager.MdiParent = this;
      this.documentManager.View = this.tabbedView;
      this.documentManager.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView,
            this.nativeMdiView,
            this.windowsUIView});
      // 
      // dockManager
      // 
      this.dockManager.DockingOptions.HideImmediatelyOnAutoHide = true;
      ((DevExpress.XtraBars.Docking.BaseDockOptions)(this.dockManager.DockingOptions)).FloatOnDblClick = false;
      ((DevExpress.XtraBars.Docking.BaseDockOptions)(this.dockManager.DockingOptions)).ShowMaximizeButton = false;
      this.dockManager.Form = this;
      this.dockManager.SerializationOptions.RestoreDockPanelsText = false;
      this.dockManager.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager_StartDocking);
      this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
      this.dockManager.ValidateFloatFormChildrenOnDeactivate = false;
      // 
      // layoutMapControl
      // 
      this.layoutMapControl.Location = new System.Drawing.Point(42, 35);
      this.layoutMapControl.Name = "layoutMapControl";
      this.layoutMapControl.Size = new System.Drawing.Size(339, 189);
      this.layoutMapControl.TabIndex = 1;
      // 
      // FullScreenForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(441, 262);
      this.Controls.Add(this.layoutMapControl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.IsMdiContainer = true;
      this.KeyPreview = true;
      this.Name = "FullScreenForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FullScreenForm_FormClosing);
      this.VisibleChanged += new System.EventHandler(this.FullScreenForm_VisibleChanged);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FullScreenForm_KeyPress);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FullScreenForm_KeyUp);
      ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
