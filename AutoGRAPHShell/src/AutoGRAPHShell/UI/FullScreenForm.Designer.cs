namespace AutoGRAPHShell.UI
{
    partial class FullScreenForm
    {
        /// <summary>
        /// Required method for Designer support (taken from the other copy's FullScreenForm, 030).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.nativeMdiView = new DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView(this.components);
            this.windowsUIView = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView(this.components);
            this.dockManager = new AutoGRAPHShell.UI.CustomDockManager(this.components);
            this.fullScreenMapControl = new AutoGRAPHShell.UI.ClassicMapControl();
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
            // fullScreenMapControl
            // 
            this.fullScreenMapControl.Location = new System.Drawing.Point(42, 35);
            this.fullScreenMapControl.Name = "fullScreenMapControl";
            this.fullScreenMapControl.Size = new System.Drawing.Size(339, 189);
            this.fullScreenMapControl.TabIndex = 1;
            // 
            // FullScreenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 262);
            this.Controls.Add(this.fullScreenMapControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "FullScreenForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FullScreenForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.FullScreenForm_VisibleChanged);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FullScreenForm_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FullScreenForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
