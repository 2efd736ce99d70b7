/*
 * Main MDI shell window: a DevExpress document manager offers tabbed, native MDI and WindowsUI
 * views (tabbed is the start view), and a custom dock manager holds the tool panels. The
 * panelsSettings flags are pushed onto every dock panel and tabbed document by the refresh
 * methods, and dockManager_StartDocking reads the same flags. WndProc records the window state
 * just before a minimize so SavableWindowState can report a restorable state. The background
 * worker waits for AppStartup.RaisePending, runs WorkerContext.Process, and closes the form
 * afterwards if an exit was requested. Many virtual members are empty here and do nothing unless
 * overridden.
 */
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
using AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Properties;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.NativeMdi;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI
{
	public partial class CustomMainForm : XtraForm, ILayoutProvider
	{
		internal ShellSettingsStore settingsStore;

		internal ClassicControl classicControlHost;

		internal string savedLayoutPath;

		internal string savedLayoutName;

		[Translatable]
		public string DefaultDesktopName;

		[Translatable]
		public string ResaveDesktop;

		[Translatable]
		public string Warning;

		[Translatable]
		public string Information;

		/// <summary>
		/// Set by WndProc at the moment a minimize command arrives, before the window actually
		/// changes state.
		/// </summary>
		private FormWindowState beforeMinimizeWindowState;

		private StoreMultiCaption captionStore;

		internal int pendingCount;

		private bool fullScreen;

		private bool keyComboHandled;

		private const int WM_SYSCOMMAND = 274;

		private const int SC_MINIMIZE = 61472;

		private IContainer components;

		protected internal CustomDockManager dockManager;

		protected internal TabbedView tabbedView;

		protected internal NativeMdiView nativeMdiView;

		protected internal SaveFileDialog saveSchemeFileDialog;

		protected internal DefaultLookAndFeel lookAndFeel;

		private WindowsUIView windowsUIView;

		internal BackgroundWorkerWithToken backgroundWorker;

		internal DevExpress.Utils.ImageCollection imageCollection;

		private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;

		protected internal OpenFileDialog openSchemeFileDialog;

		[DllImport("user32.dll", EntryPoint = "GetAsyncKeyState")]
		public static extern short GetAsyncKeyState(int vKey);

		public FormWindowState BeforeMinimizeWindowState
		{
			get
			{
				return beforeMinimizeWindowState;
			}
			protected set
			{
				beforeMinimizeWindowState = value;
			}
		}

		/// <summary>
		/// A minimized state is never returned: a maximized window that is then minimized yields
		/// Maximized, because WndProc stored it first.
		/// </summary>
		public FormWindowState SavableWindowState
		{
			get
			{
				if (base.WindowState != FormWindowState.Minimized)
				{
					return base.WindowState;
				}
				return BeforeMinimizeWindowState;
			}
		}

		internal StoreMultiCaption CaptionStore
		{
			get
			{
				return captionStore;
			}
			set
			{
				captionStore = value;
			}
		}

		internal virtual bool ClassicDesktopIsOn
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		internal virtual StoreMultiCaption CurrentDesktopName
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// The refresh methods and dockManager_StartDocking read its showCaptions, dragAndDrop,
		/// autoHiding and hiding flags.
		/// </summary>
		internal PanelsSettings panelsSettings = new PanelsSettings(true, true, true, true, false, true, false);

		internal ClassicControlStore classicControlStore = new ClassicControlStore();

		/// <summary>
		/// With the default comparer, SortedDictionary needs InstalledModule keys to be comparable.
		/// </summary>
		internal SortedDictionary<InstalledModule, Guid[]> moduleSchemeIds = new SortedDictionary<InstalledModule, Guid[]>();

		internal SortedDictionary<InstalledModule, Guid[]> pendingModuleSchemeIds = new SortedDictionary<InstalledModule, Guid[]>();

		/// <summary>
		/// Outside the designer, this replaces the designer-built imageCollection with images
		/// loaded from the Images folder next to the executable.
		/// </summary>
		public CustomMainForm()
		{
			InitializeComponent();
			if (!base.DesignMode)
			{
				string imagesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images");
				AGInterfaces.Extenders.ImageCollection imagesToAdd = new AGInterfaces.Extenders.ImageCollection();
				new ShellProvider().addImages(imagesToAdd, imagesPath, null);
				imageCollection = imagesToAdd.ToDEImageCollection();
			}
		}

		/// <summary>
		/// Docking targets are enabled only when both drag-and-drop and captions are on. For
		/// example, with captions off and drag on, every side and fill target is disabled. The
		/// foreach casts each panel, so every registered panel must be a CustomDockPanel.
		/// </summary>
		internal virtual void refreshShowCaptionsDragAndDrop()
		{
			bool hasDragDock = panelsSettings.dragAndDrop ? panelsSettings.showCaptions : false;
			foreach (CustomDockPanel cdp in dockManager.Panels)
			{
				cdp.ShowCaption = panelsSettings.showCaptions;
				cdp.Options.AllowDockAsTabbedDocument = hasDragDock;
				cdp.Options.AllowDockBottom = hasDragDock;
				cdp.Options.AllowDockFill = hasDragDock;
				cdp.Options.AllowDockLeft = hasDragDock;
				cdp.Options.AllowDockRight = hasDragDock;
				cdp.Options.AllowDockTop = hasDragDock;
			}
		}

		/// <summary>
		/// Sets the manager-wide default for new panels as well as each existing panel.
		/// </summary>
		internal virtual void refreshAutoHiding()
		{
			dockManager.DockingOptions.ShowAutoHideButton = panelsSettings.autoHiding;
			foreach (DockPanel dp in dockManager.Panels)
			{
				dp.Options.ShowAutoHideButton = panelsSettings.autoHiding;
			}
		}

		/// <summary>
		/// Close buttons follow the same flag on dock panels and on documents in the tabbed view.
		/// </summary>
		internal virtual void refreshHiding()
		{
			dockManager.DockingOptions.ShowCloseButton = panelsSettings.hiding;
			foreach (DockPanel dp in dockManager.Panels)
			{
				dp.Options.ShowCloseButton = panelsSettings.hiding;
			}
			var allowClose = panelsSettings.hiding ? DefaultBoolean.True : DefaultBoolean.False;
			foreach (BaseDocument document in tabbedView.Documents)
			{
				document.Properties.AllowClose = allowClose;
			}
		}

		internal virtual void refreshShowControlBars()
		{
		}

		internal virtual void refreshDragControlBars()
		{
		}

		internal virtual void refreshShowStatusBar()
		{
		}

		internal virtual void AddSchemeToRecentlyUsedSchemes(Guid schemeId)
		{
		}

		/// <summary>
		/// Panels that hold child panels lose their text and maximize button; leaf panels keep
		/// theirs.
		/// </summary>
		private void dockManager_RegisterDockPanel(object sender, DockPanelEventArgs e)
		{
			int count = e.Panel.Count;
			if (count != 0)
			{
				((Control)e.Panel).Text = string.Empty;
				e.Panel.Options.ShowMaximizeButton = false;
			}
		}

		internal virtual void setPanelMenuItemCheckState(DockPanel panel)
		{
		}

		internal virtual void firePanelVisibleChanged(Control control)
		{
		}

		private void dockManager_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
		{
			setPanelMenuItemCheckState(e.Panel);
			firePanelVisibleChanged(e.Panel);
		}

		private void dockManager_ActivePanelChanged(object sender, ActivePanelChangedEventArgs e)
		{
			AppStartup.ActivatePanelModule(e.Panel, false);
		}

		/// <summary>
		/// Runs on the worker thread and polls every 100 ms until startup raises RaisePending. It
		/// then publishes this worker to WorkerContext before processing.
		/// </summary>
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			while (!AppStartup.RaisePending)
			{
				Thread.Sleep(100);
			}
			WorkerContext.Worker = (BackgroundWorkerWithToken)sender;
			WorkerContext.Process();
		}

		/// <summary>
		/// Closes the form only if an exit was requested while the worker ran.
		/// </summary>
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (AppStartup.ExitRequested)
			{
				Close();
			}
		}

		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		/// <summary>
		/// A count of zero gives an empty string rather than a formatted label.
		/// </summary>
		internal string GetOleClientCountText(int count)
		{
			if (count != 0)
			{
				return string.Format(StringResolver.Decode("", 62502), CommonFields.str_OLEClientCount, count);
			}
			return string.Empty;
		}

		/// <summary>
		/// Docking is free when captions and drag-and-drop are both on. Otherwise it is cancelled
		/// unless the panel is floating and its float form is not already a tabbed document. For
		/// example, a docked panel, or a floating one hosted as a document, cannot be dragged.
		/// </summary>
		private void dockManager_StartDocking(object sender, DockPanelCancelEventArgs e)
		{
			if (panelsSettings.showCaptions && panelsSettings.dragAndDrop)
			{
				return;
			}
			DockPanel floatingPanel = e.Panel;
			e.Cancel = floatingPanel.Dock != DockingStyle.Float || tabbedView.Documents.Any(document => document.Control == floatingPanel.FloatForm);
		}

		internal virtual void ShowPopup(string message, string caption, PopupType popupType = PopupType.Info, object tag = null)
		{
		}

		internal virtual void ShowPopup(string message, string caption, Image popupImage = null, object tag = null)
		{
		}

		internal virtual void UpdateCaptions(AGScheme scheme)
		{
		}

		internal virtual bool FullScreen
		{
			get
			{
				return fullScreen;
			}
			set
			{
				fullScreen = value;
			}
		}

		internal virtual void saveClassicControl()
		{
			if (classicControlHost != null)
			{
				classicControlHost.SaveLayout(classicControlStore);
			}
		}

		internal virtual void restoreClassicControl()
		{
			if (classicControlHost != null)
			{
				classicControlHost.RestoreLayout(classicControlStore);
			}
		}

		internal virtual void restoreClassicMenu()
		{
		}

		private void customMainForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (keyComboHandled)
			{
				return;
			}
			// GetAsyncKeyState returns a negative value while a key is down. The action therefore
			// needs one of keys 162 or 163 plus both 164 and 165 held together.
			if (GetAsyncKeyState(162) >= 0 && GetAsyncKeyState(163) >= 0)
			{
				return;
			}
			if (GetAsyncKeyState(164) >= 0)
			{
				return;
			}
			if (GetAsyncKeyState(165) >= 0)
			{
				return;
			}
			// Set before acting, so repeated KeyDown events from the held combination do nothing
			// while the flag stays set.
			keyComboHandled = true;
			if (classicControlHost != null)
			{
				classicControlHost.elVisChanged();
			}
		}

		private void customMainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			((BaseMutableList<BaseView>)documentManager.ViewCollection).Clear();
		}

		internal virtual void Clear()
		{
		}

		/// <summary>
		/// The system uses the low four bits of a WM_SYSCOMMAND wParam, so they are masked off
		/// before comparing with SC_MINIMIZE. The base call always runs, so the minimize still
		/// happens.
		/// </summary>
		protected override void WndProc(ref Message msg)
		{
			if (msg.Msg == WM_SYSCOMMAND)
			{
				IntPtr wParam = msg.WParam;
				if ((wParam.ToInt32() & 0xFFF0) == SC_MINIMIZE)
				{
					BeforeMinimizeWindowState = base.WindowState;
				}
			}
			base.WndProc(ref msg);
		}

		/// <summary>
		/// Any popup type other than Error, Info or Warning gives null.
		/// </summary>
		protected Image GetImageBy(PopupType popupType)
		{
			Image result = null;
			switch (popupType)
			{
			case PopupType.Error:
				result = Resources.Error;
				break;
			case PopupType.Info:
				result = Resources.Info;
				break;
			case PopupType.Warning:
				result = Resources.Warning;
				break;
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					try
					{
						components.Dispose();
					}
					catch
					{
					}
				}
			}
			try
			{
				base.Dispose(disposing);
			}
			catch
			{
			}
		}

		/// <summary>
		/// KeyPreview is enabled so the form's key handlers see keystrokes before focused child
		/// controls. The dock manager's events are wired here to the handlers above, and the worker
		/// is set to report progress and accept cancellation.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomMainForm));
			documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(components);
			tabbedView = new TabbedView(components);
			nativeMdiView = new NativeMdiView(components);
			windowsUIView = new WindowsUIView(components);
			lookAndFeel = new DefaultLookAndFeel(components);
			dockManager = new CustomDockManager(components);
			imageCollection = new DevExpress.Utils.ImageCollection(components);
			saveSchemeFileDialog = new SaveFileDialog();
			backgroundWorker = new BackgroundWorkerWithToken();
			openSchemeFileDialog = new OpenFileDialog();
			((ISupportInitialize)documentManager).BeginInit();
			((ISupportInitialize)tabbedView).BeginInit();
			((ISupportInitialize)nativeMdiView).BeginInit();
			((ISupportInitialize)windowsUIView).BeginInit();
			((ISupportInitialize)dockManager).BeginInit();
			((ISupportInitialize)imageCollection).BeginInit();
			base.SuspendLayout();
			documentManager.MdiParent = this;
			((BaseMutableList<BaseView>)documentManager.ViewCollection).AddRange(new BaseView[3] { tabbedView, nativeMdiView, windowsUIView });
			documentManager.View = tabbedView;
			dockManager.AutoHideSpeed = 1000;
			((BaseDockOptions)dockManager.DockingOptions).FloatOnDblClick = false;
			dockManager.DockingOptions.HideImmediatelyOnAutoHide = true;
			((BaseDockOptions)dockManager.DockingOptions).ShowMaximizeButton = false;
			dockManager.Form = this;
			dockManager.SerializationOptions.RestoreDockPanelsText = false;
			dockManager.TopZIndexControls.AddRange(new string[7] { "DevExpress.XtraBars.BarDockControl", "System.Windows.Forms.StatusBar", "DevExpress.XtraBars.Docking.AutoHideContainer", "DevExpress.XtraBars.Docking2010.WindowsUI.WindowsUITabControl", "DevExpress.XtraBars.Docking2010.WindowsUI.CaptionButtonPanel", "DevExpress.XtraBars.Docking2010.WindowsUI.Dashboard", "DevExpress.XtraBars.Docking.TabCaptionControl" });
			dockManager.ValidateFloatFormChildrenOnDeactivate = false;
			dockManager.ActivePanelChanged += dockManager_ActivePanelChanged;
			dockManager.RegisterDockPanel += dockManager_RegisterDockPanel;
			dockManager.VisibilityChanged += dockManager_VisibilityChanged;
			dockManager.StartDocking += dockManager_StartDocking;
			imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject(StringResolver.Decode("", 58800));
			imageCollection.TransparentColor = Color.Fuchsia;
			saveSchemeFileDialog.RestoreDirectory = true;
			backgroundWorker.WorkerReportsProgress = true;
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.DoWork += backgroundWorker_DoWork;
			backgroundWorker.ProgressChanged += backgroundWorker_ProgressChanged;
			backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(314, 206);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.IsMdiContainer = true;
			base.KeyPreview = true;
			this.MinimumSize = new Size(320, 240);
			base.Name = "CustomMainForm";
			base.FormClosed += customMainForm_FormClosed;
			base.KeyDown += customMainForm_KeyDown;
			base.KeyUp += customMainForm_KeyUp;
			((ISupportInitialize)documentManager).EndInit();
			((ISupportInitialize)tabbedView).EndInit();
			((ISupportInitialize)nativeMdiView).EndInit();
			((ISupportInitialize)windowsUIView).EndInit();
			((ISupportInitialize)dockManager).EndInit();
			((ISupportInitialize)imageCollection).EndInit();
			base.ResumeLayout(false);
		}
	}
}
