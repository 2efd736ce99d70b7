/*
 * Provides the base main shell window: a DevExpress document manager with tabbed, native MDI and
 * WindowsUI views, plus a custom dock manager whose panels are reconfigured from the flags in
 * panelsSettings by the refresh methods. Many members are virtual no-ops or minimal defaults that
 * derived shell forms override. A background worker polls until the application reports it is
 * closing, then hands itself to the COM server singleton and serves; when it finishes, the form
 * closes if the application had started. WndProc records the window state just before a minimize
 * so that a savable state other than Minimized is available.
 */
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.NativeMdi;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using static AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Properties;

namespace AutoGRAPHShell.UI
{
    using ShellProvider = AutoGRAPHShell.UI.Classes.ShellProvider;

    /// <summary>
    /// base form for main shell form
    /// </summary>
    public class CustomMainForm : DevExpress.XtraEditors.XtraForm, ILayoutProvider
    {
        #region Designer vars
        /// <summary>
        /// Read by the refresh methods, by the layout export in GetLayoutString and by the docking
        /// event handlers wired in InitializeComponent.
        /// </summary>
        protected internal CustomDockManager dockManager;
        protected internal TabbedView tabbedView;
        protected internal NativeMdiView nativeMdiView;
        protected internal SaveFileDialog saveSchemeFileDialog;
        protected internal DefaultLookAndFeel lookAndFeel;
        private WindowsUIView windowsUIView;
        /// <summary>
        /// Its DoWork handler blocks on this worker's thread until AppState.IsClosing becomes true,
        /// and only then starts COM serving.
        /// </summary>
        internal BackgroundWorkerWithToken worker;
        internal DevExpress.Utils.ImageCollection images;
        private DocumentManager documentManager;
        protected internal OpenFileDialog openSchemeFileDialog;
        #endregion

        internal ShellSettingsStore SettingsStore;
        internal ClassicControl ClassicControlHost;
        internal string PendingSchemeName;
        internal string PendingSchemeText;

        [Translatable]
        public string DefaultDesktopName;
        [Translatable]
        public string ResaveDesktop;
        [Translatable]
        public string Warning;
        [Translatable]
        public string Information;

        // previous state of window
        private FormWindowState previousWindowState;
        /// <summary>
        /// the state before frame was minimized in taskbar or something else
        /// usually this is Normal state. For example user use only Max button only
        /// </summary>
        public FormWindowState BeforeMinimizeWindowState
        {
            // The backing field starts as Normal, the enum's zero value, so a form minimized
            // without passing through WndProc's SC_MINIMIZE branch reports Normal here.
            get { return previousWindowState; }
            protected set { previousWindowState = value; }
        }

        /// <summary>
        /// Example: the form is Maximized and the user clicks minimize; WndProc stores Maximized,
        /// so while minimized this property returns Maximized instead of Minimized.
        /// </summary>
        public FormWindowState SavableWindowState
        {
            get
            {
                if (WindowState == FormWindowState.Minimized)
                    return BeforeMinimizeWindowState;
                else
                    return WindowState;
            }
        }
        private StoreMultiCaption storeMultiCaption;
        internal int ActivationCounter;
        private bool fullScreen;
        /// <summary>
        /// Latch set by KeyDown when the Ctrl+Alt combination is seen and cleared by KeyUp once it
        /// is released, so the combination acts once per press despite key auto-repeat.
        /// </summary>
        private bool hotKeyPressed;
        /// <summary>
        /// A negative result means the high bit is set, i.e. the key is down at the moment of the
        /// call.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int vKey);
        #region Consts
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MINIMIZE = 0xF020; /* SC_MINIMIZE from Winuser.h */
        #endregion
        private IContainer components;
        #region properties
        internal StoreMultiCaption CaptionStore
        {
            get { return storeMultiCaption; }
            set { storeMultiCaption = value; }
        }
        #endregion
        /// <summary>
        /// The base form has no classic desktop: the getter always returns false and the setter
        /// discards the value.
        /// </summary>
        internal virtual bool ClassicDesktopIsOn
        {
            get { return false; }
            set { }
        }
        /// <summary>
        /// Its showCaptions, dragAndDrop, autoHiding and hiding fields drive the refresh methods
        /// and dockManager_StartDocking.
        /// </summary>
        internal PanelsSettings panelsSettings = new PanelsSettings(true, true, true, true, false, true, false);
        internal ClassicControlStore classicControlStore = new ClassicControlStore();
        /// <summary>
        /// The default comparer of SortedDictionary needs InstalledModule to be comparable, or
        /// adding a key throws.
        /// </summary>
        internal SortedDictionary<InstalledModule, Guid[]> schemeIdsByModule = new SortedDictionary<InstalledModule, Guid[]>();
        internal SortedDictionary<InstalledModule, Guid[]> pendingSchemeIdsByModule = new SortedDictionary<InstalledModule, Guid[]>();

        internal virtual StoreMultiCaption CurrentDesktopName
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// Docking in any direction, or as a tabbed document, is allowed only when both captions
        /// and drag-and-drop are on; for example showCaptions true and dragAndDrop false shows
        /// captions but sets every AllowDock option to false.
        /// </summary>
        internal virtual void refreshShowCaptionsDragAndDrop()
        {
            // captions are showing and dragging and dropping is on so that we can dock 
            // panels all around
            bool leftRightTopBottomDocumentDockIsAllowed = panelsSettings.dragAndDrop && panelsSettings.showCaptions;
            foreach (CustomDockPanel panel in dockManager.Panels)
            {
                panel.ShowCaption = panelsSettings.showCaptions;
                panel.Options.AllowDockAsTabbedDocument = leftRightTopBottomDocumentDockIsAllowed;
                panel.Options.AllowDockBottom = leftRightTopBottomDocumentDockIsAllowed;
                panel.Options.AllowDockFill = leftRightTopBottomDocumentDockIsAllowed;
                panel.Options.AllowDockLeft = leftRightTopBottomDocumentDockIsAllowed;
                panel.Options.AllowDockRight = leftRightTopBottomDocumentDockIsAllowed;
                panel.Options.AllowDockTop = leftRightTopBottomDocumentDockIsAllowed;
            }
        }
        /// <summary>
        /// Sets both the manager-wide default and each existing panel, so panels already registered
        /// and those created later agree.
        /// </summary>
        internal virtual void refreshAutoHiding()
        {
            dockManager.DockingOptions.ShowAutoHideButton = panelsSettings.autoHiding;
            foreach (DockPanel panel in dockManager.Panels)
            {
                panel.Options.ShowAutoHideButton = panelsSettings.autoHiding;
            }
        }

        /// <summary>
        /// Besides dock panels, the close button of each tabbed document follows the same flag,
        /// translated into DevExpress's DefaultBoolean.
        /// </summary>
        internal virtual void refreshHiding()
        {
            // refreshing hide button ability
            dockManager.DockingOptions.ShowCloseButton = panelsSettings.hiding;
            foreach (DockPanel panel in dockManager.Panels)
            {
                panel.Options.ShowCloseButton = panelsSettings.hiding;
            }
            // refresh close button in documents
            DefaultBoolean close = panelsSettings.hiding ? DefaultBoolean.True : DefaultBoolean.False;
            foreach (var docum in tabbedView.Documents)
                docum.Properties.AllowClose = close;
        }
        #region methods
        virtual internal void refreshShowControlBars()
        {
        }
        virtual internal void refreshDragControlBars()
        {
        }
        virtual internal void refreshShowStatusBar()
        {
        }

        virtual internal void AddSchemeToRecentlyUsedSchemes(Guid schemeName)
        {
        }
        #endregion
        #region Shell constructor
        /// <summary>
        /// InitializeComponent must run first because it creates the components used below; in
        /// design mode the device images are not loaded.
        /// </summary>
        public CustomMainForm()
        {
            InitializeComponent();
            if (DesignMode)
                return;
            string deviceXml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"devices.xml");
            AGInterfaces.Extenders.ImageCollection imageCollection = new AGInterfaces.Extenders.ImageCollection();
            (new ShellProvider()).addImages(imageCollection, deviceXml, null);

            // Replaces the collection loaded from the designer resource stream with the one built
            // from devices.xml.
            images = imageCollection.ToDEImageCollection();
        }
        /// <summary>
        /// The dock and tab layout as a Base64 string of the saved bytes.
        /// </summary>
        public virtual string GetLayoutString()
        {
            return Convert.ToBase64String(StoreBuilderExtensions.SaveDockLayout(dockManager, tabbedView).ToArray());
        }
        internal virtual void setPanelMenuItemCheckState(DockPanel panel)
        { }
        internal virtual void firePanelVisibleChanged(Control panel)
        { }
        /// <summary>
        /// Count is the number of child panels, so panels without children keep their text and
        /// maximize setting; only panels that contain others have their text cleared and maximize
        /// button hidden.
        /// </summary>
        private void dockManager_RegisterDockPanel(object sender, DockPanelEventArgs e)
        {
            if (e.Panel.Count == 0)
                return;
            e.Panel.Text = string.Empty;
            // hide maximized button
            e.Panel.Options.ShowMaximizeButton = false;
        }
        /// <summary>
        /// Forwards every visibility change to the virtual hooks so derived forms can sync menu
        /// check marks and listeners.
        /// </summary>
        private void dockManager_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            setPanelMenuItemCheckState(e.Panel);
            firePanelVisibleChanged(e.Panel);
        }
        private void dockManager_ActivePanelChanged(object sender, ActivePanelChangedEventArgs e)
        {
            AppState.SetActiveModuleFromPanel(e.Panel, false);
        }
        /// <summary>
        /// Polls every 100 ms until closing starts, then passes this worker to
        /// ComServerWorker.Instance and runs Serve on the worker thread.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!AppState.IsClosing)
                Thread.Sleep(100);
            ComServerWorker.Instance.worker = (BackgroundWorkerWithToken)sender;
            ComServerWorker.Instance.Serve();
        }
        /// <summary>
        /// Closes the form only if AppState.IsStarted is true when the worker finishes.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (AppState.IsStarted)
                Close();
        }
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// Zero clients yields an empty string; otherwise the OLE client label and the count are
        /// formatted through LocalResources.WinFormColon.
        /// </summary>
        internal string BuildClientCountText(int count)
        {
            return count != 0 ? string.Format(LocalResources.WinFormColon, CommonFields.str_OLEClientCount, count) : string.Empty;
        }
        /// <summary>
        /// With captions and drag-and-drop both on, every docking drag is allowed. Otherwise only a
        /// floating panel may be dragged, and not when its float form is hosted in a tabbed
        /// document; for example a left-docked panel has Dock Left, so the drag is cancelled.
        /// </summary>
        private void dockManager_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            if (panelsSettings.showCaptions && panelsSettings.dragAndDrop)
                return;
            DockPanel dp = e.Panel;

            e.Cancel = dp.Dock != DockingStyle.Float ||
                tabbedView.Documents.Any(x => x.Control == dp.FloatForm);
        }
        #endregion
        /// <summary>
        /// Runs on FormClosed, emptying the document manager's view list once the window is gone.
        /// </summary>
        private void docManagerWindowClosed(object sender, FormClosedEventArgs e)
        {
            documentManager.ViewCollection.Clear();
        }
        #region methods
        virtual internal void Clear()
        {
        }
        /// <summary>
        /// The latch stays set while either Ctrl key and both LAlt and RAlt are still down; any
        /// other key release clears it so the next press can fire again.
        /// </summary>
        private void CustomMainForm_KeyUp(object sender, KeyEventArgs e)
        {
            if ((GetAsyncKeyState(0xA2/*LControl*/) < 0 || GetAsyncKeyState(0xA3/*RControl*/) < 0) &&
                GetAsyncKeyState(0xA4/*LAlt*/) < 0 && GetAsyncKeyState(0xA5/*RAlt*/) < 0)
                return;
            hotKeyPressed = false;
        }
        /// <summary>
        /// Requires either Ctrl key together with both LAlt and RAlt, read from the live key state
        /// and not from e; it notifies ClassicControlHost once per press.
        /// </summary>
        private void CustomMainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (hotKeyPressed)
                return;
            if ((GetAsyncKeyState(0xA2/*LControl*/) < 0 || GetAsyncKeyState(0xA3/*RControl*/) < 0) &&
                GetAsyncKeyState(0xA4/*LAlt*/) < 0 && GetAsyncKeyState(0xA5/*RAlt*/) < 0)
            {
                hotKeyPressed = true;
                if (ClassicControlHost != null)
                    ClassicControlHost.elVisChanged();
            }
        }
        #endregion
        #region full screen switching
        /// <summary>
        /// The base form only stores the flag; derived forms may override it to change the window.
        /// </summary>
        internal virtual bool FullScreen
        {
            get { return fullScreen; }
            set { fullScreen = value; }
        }
        internal virtual void UpdateCaptions(AGScheme scheme)
        {
        }
        /// <summary>
        /// The low four bits of WParam in WM_SYSCOMMAND are used by the system, so they are masked
        /// off before comparing with SC_MINIMIZE; the message is always passed on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == WM_SYSCOMMAND) /* handling WM_SYSCOMMAND message*/
            {
                if ((msg.WParam.ToInt32() & 0xFFF0) == SC_MINIMIZE)
                {
                    // запоминаем предыдущее состояние окна
                    BeforeMinimizeWindowState = WindowState;
                }
            }
            // forwarding the message to the default window procedure
            base.WndProc(ref msg);
        }
        #endregion

        // попап панели
        internal virtual void ShowPopup(string caption, string message, PopupType popupType = PopupType.Info,
            object controlBox = null)
        {
        }
        /// <summary>
        /// Both overloads are empty in the base form; derived forms supply the popup display.
        /// </summary>
        internal virtual void ShowPopup(string caption, string message, System.Drawing.Image icon = null,
           object controlBox = null)
        {
        }
        /// <summary>
        /// Maps Error, Warning and Info to bitmap resources; any other PopupType value returns
        /// null.
        /// </summary>
        protected Image GetImageBy(PopupType popupType)
        {
            Image icon = null;
            {
                switch (popupType)
                {
                    case PopupType.Error:
                        icon = Resources.BitmapResource099;
                        break;
                    case PopupType.Warning:
                        icon = Resources.BitmapResource102;
                        break;
                    case PopupType.Info:
                        icon = Resources.BitmapResource100;
                        break;
                }
            }
            return icon;
        }

        /// <summary>
        /// The while loop runs at most once and serves as a breakable block; exceptions from
        /// disposing components and from the base disposal are both swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Освобождение всех используемых ресурсов
            while (disposing)
            {
                if (components == null)
                    break;
                try
                {
                    components.Dispose();
                }
                catch { }
                break;
            }
            try
            {
                base.Dispose(disposing);
            }
            catch { }
        }

        #region Код конструктора
        /// <summary>
        /// Saves into classicControlStore, which restoreClassicControl later reads back; both do
        /// nothing while ClassicControlHost is null.
        /// </summary>
        internal virtual void saveClassicControl()
        {
            if (ClassicControlHost != null)
                ClassicControlHost.SaveState(classicControlStore);
        }
        internal virtual void restoreClassicControl()
        {
            if (ClassicControlHost != null)
                ClassicControlHost.RestoreState(classicControlStore);
        }
        internal virtual void restoreClassicMenu()
        {
        }
        /// <summary>
        /// Инициализация компонентов
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomMainForm));
            this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.nativeMdiView = new DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView(this.components);
            this.windowsUIView = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView(this.components);
            this.lookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.dockManager = new CustomDockManager(this.components);
            this.images = new DevExpress.Utils.ImageCollection(this.components);
            this.saveSchemeFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.worker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.openSchemeFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            this.SuspendLayout();
            // 
            // documentManager
            // 
            this.documentManager.MdiParent = this;
            this.documentManager.View = this.tabbedView;
            ((DevExpress.XtraBars.Docking2010.Base.BaseMutableList<DevExpress.XtraBars.Docking2010.Views.BaseView>)(this.documentManager.ViewCollection)).AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView,
            this.nativeMdiView,
            this.windowsUIView});
            // 
            // dockManager
            // 
            this.dockManager.AutoHideSpeed = 1000;
            this.dockManager.DockingOptions.FloatOnDblClick = false;
            this.dockManager.DockingOptions.HideImmediatelyOnAutoHide = true;
            this.dockManager.DockingOptions.ShowMaximizeButton = false;
            this.dockManager.Form = this;
            this.dockManager.SerializationOptions.RestoreDockPanelsText = false;
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraSplashScreen.SplashFormStartPosition",
            "DevExpress.XtraEditors.RadioTabs"});
            this.dockManager.ValidateFloatFormChildrenOnDeactivate = false;
            this.dockManager.ActivePanelChanged += new DevExpress.XtraBars.Docking.ActivePanelChangedEventHandler(this.dockManager_ActivePanelChanged);
            this.dockManager.RegisterDockPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockManager_RegisterDockPanel);
            this.dockManager.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dockManager_VisibilityChanged);
            this.dockManager.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager_StartDocking);
            // 
            // images
            // 
            this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("btd.ImageStream")));
            this.images.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // saveSchemeFileDialog
            // 
            this.saveSchemeFileDialog.RestoreDirectory = true;
            // 
            // worker
            // 
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
            this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            // 
            // CustomMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 206);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "CustomForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.docManagerWindowClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomMainForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CustomMainForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
