/*
 * Hosts a panel per server that shows its devices and log, and a bottom toolbar to start or stop
 * data loading, manage server users and open settings. Loader, loading-notifier and provider
 * events arrive on any thread; each handler hops to the UI thread before it touches panels. Panels
 * are either laid side by side in one scrolling flow panel or placed one per tab, chosen by
 * ViewMode. Splitter position, column order and column widths live here once and are pushed to
 * every panel whenever one panel changes them or a new panel is created.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RennoNo.Module.Settings;
using System.ComponentModel;
using DevExpress.XtraBars;
using ServerProtocol.Structure;
using NLog;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using RennoNo.UI.Module.Loading.LoadingTask;
using RennoNo.UI.Properties;
using RennoNo.UI;
namespace RennoNo.UI.Module.Form
{
	public partial class OnlineDeviceProviderPanel : AGInterfaces.UI.ModuleControl, IOnlineInfoProgress
	{
		/// <summary>
		/// Lower bound on each panel's width in the side-by-side layout; below it the flow panel
		/// grows past the visible area and scrolls instead.
		/// </summary>
		private const int MinServerPanelWidth = 320;
		/// <summary>
		/// Dependencies set by the full constructor; the other five are checked for null there.
		/// </summary>
		private readonly AGInterfaces.IAutoGRAPHShell shell;
		private readonly PeriodicLastDataLoader lastDataLoader;
		private readonly ServerDeviceProvider deviceProvider;
		private readonly ServerSettingsProvider settingsProvider;
		private readonly IFileLoadingNotifier loadingNotifier;
		private readonly ILogMessageTranslator messageTranslator;
		/// <summary>
		/// Backing value for InAuthenticate; while true the start and stop buttons are disabled and
		/// the authenticating label is shown.
		/// </summary>
		private bool inAuthenticate;
		private RennoNo.Module.Settings.ModIndSettings.ViewMode viewMode;
		private bool displayRole;
		private bool displayServerVersion;
		/// <summary>
		/// Splitter position shared by all panels; -1 means none is stored yet, and the first panel
		/// created then supplies it.
		/// </summary>
		private int splitterPosition;
		/// <summary>
		/// Column order and widths shared by all panels, keyed by column name, updated from panel
		/// events and applied to every panel.
		/// </summary>
		private Dictionary<string, int> columnsPositions;
		private Dictionary<string, int> columnsWidths;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.Bar mainBar;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarStaticItem authenticatingItem;
		private DevExpress.XtraBars.BarButtonItem stopButton;
		private DevExpress.XtraBars.BarCheckItem viewCheckItem;
		private DevExpress.XtraEditors.XtraScrollableControl serversScrollableControl;
		private System.Windows.Forms.FlowLayoutPanel serversFlowPanel;
		private DevExpress.XtraTab.XtraTabControl serversTabControl;
		private DevExpress.XtraBars.BarButtonItem clearLogsButton;
		private DevExpress.XtraBars.BarSubItem usersSubItem;
		private DevExpress.Utils.ImageCollection imageCollection;
		private DevExpress.XtraBars.BarButtonItem loginButton;
		private DevExpress.XtraBars.BarButtonItem startButton;
		private DevExpress.XtraBars.BarButtonItem settingsButton;

		/// <summary>
		/// Raised by the settings toolbar button through OnSettingsRequested.
		/// </summary>
		public event EventHandler SettingsRequested;

		/// <summary>
		/// Captions and messages that the shell can translate; the full constructor replaces these
		/// initial values with its own lookups.
		/// </summary>
		[AGInterfaces.TranslatableAttribute]
		public string str_Ready = StringLookup.cud(22764);
		[AGInterfaces.TranslatableAttribute]
		public string str_Stopped = StringLookup.cud(22774);
		[AGInterfaces.TranslatableAttribute]
		public string str_Receiving = StringLookup.cud(22782);
		[AGInterfaces.TranslatableAttribute]
		public string str_NoActiveServers = StringLookup.cud(22724);
		[AGInterfaces.TranslatableAttribute]
		public string str_TaskAlreadyInQueue = StringLookup.cud(22738);
		[AGInterfaces.TranslatableAttribute]
		public string str_ClearLogsQuestion = StringLookup.cud(22563);
		[AGInterfaces.TranslatableAttribute]
		public string str_ClearLogsCaption = StringLookup.cud(22552);
		[AGInterfaces.TranslatableAttribute]
		public string str_ChangeUserButtonCaption = StringLookup.cud(22634);
		[AGInterfaces.TranslatableAttribute]
		public string str_LogoutButtonCaption = StringLookup.cud(22654);
		/// <summary>
		/// Makes PanelVisibleChanged build the panels and users menu only once.
		/// </summary>
		private bool isFirstShow = true;

		/// <summary>
		/// Looks up a server panel by host; any exception from FindServer gives null, so event
		/// handlers can skip unknown hosts with a null check.
		/// </summary>
		public IOnlineDeviceProviderServer this[string host]
		{
			get
			{
				try
				{
					return FindServer(host);
				}
				catch
				{
					return null;
				}
			}
		}

		public bool InAuthenticate
		{
			get
			{
				return inAuthenticate;
			}
			set
			{
				// Toolbar state is refreshed only on a real change.
				if (inAuthenticate == value)
				{
					return;
				}
				inAuthenticate = value;
				UpdateState();
			}
		}

		public RennoNo.Module.Settings.ModIndSettings.ViewMode ViewMode
		{
			get
			{
				return viewMode;
			}
			set
			{
				// The server panels live in the layout of the mode: a new mode starts without them (they are made again
				// as the servers report).
				serversScrollableControl.Visible = value == ModIndSettings.ViewMode.OneWindow;
				serversTabControl.Visible = value == ModIndSettings.ViewMode.TabPagePerServer;
				if (viewMode == value)
				{
					return;
				}
				// ClearPanels reads viewMode to pick the container to empty, so it must run before
				// the new mode is stored, or the old container would keep its panels.
				ClearPanels();
				viewMode = value;
				UpdateState();
			}
		}

		public bool DisplayRole
		{
			get
			{
				return displayRole;
			}
			set
			{
				// New panels copy this value in CreateServerPanel; existing ones get it here.
				displayRole = value;
				foreach (OnlineDeviceProviderServer server in CurrentServers)
				{
					server.DisplayRole = displayRole;
				}
			}
		}

		public bool DisplayServerVersion
		{
			get
			{
				return displayServerVersion;
			}
			set
			{
				displayServerVersion = value;
				foreach (OnlineDeviceProviderServer server in CurrentServers)
				{
					server.DisplayServerVersion = displayServerVersion;
				}
			}
		}

		public bool HasServers
		{
			get
			{
				return CurrentServers.Any();
			}
		}

		public IEnumerable<OnlineDeviceProviderServer> CurrentServers
		{
			// Returns an array snapshot so callers can loop while panels are added or removed; any
			// mode other than the two known ones yields an empty array.
			get
			{
				RennoNo.Module.Settings.ModIndSettings.ViewMode mode = viewMode;
				if (mode == ModIndSettings.ViewMode.OneWindow)
				{
					lock (serversFlowPanel)
					{
						return serversFlowPanel.Controls.OfType<OnlineDeviceProviderServer>().ToArray();
					}
				}
				if (mode == ModIndSettings.ViewMode.TabPagePerServer)
				{
					lock (serversTabControl)
					{
						// Each tab page holds its server panel as its first control; pages whose
						// first control is not a server panel are left out.
						return serversTabControl.TabPages.Cast<XtraTabPage>().Select(k => k.Controls[0]).OfType<OnlineDeviceProviderServer>().ToArray();
					}
				}
				return new OnlineDeviceProviderServer[0];
			}
		}

		/// <summary>
		/// Builds only the controls; loader and providers stay null with this constructor.
		/// </summary>
		public OnlineDeviceProviderPanel()
		{
			InitializeComponent();
		}

		public OnlineDeviceProviderPanel(AGInterfaces.UI.IAutoGRAPHShell shellProvider, PeriodicLastDataLoader periodicLastDataLoader, ServerDeviceProvider serverDeviceProvider, ServerSettingsProvider serverSettingsProvider, IFileLoadingNotifier fileLoadingNotifier, ILogMessageTranslator logMessageTranslator)
		{
			str_Ready = StringLookup.cud(22649);
			str_Stopped = StringLookup.cud(22595);
			str_Receiving = StringLookup.cud(22603);
			str_NoActiveServers = StringLookup.cud(22609);
			str_TaskAlreadyInQueue = StringLookup.cud(24495);
			str_ClearLogsQuestion = StringLookup.cud(24508);
			str_ClearLogsCaption = StringLookup.cud(24565);
			str_ChangeUserButtonCaption = StringLookup.cud(24519);
			str_LogoutButtonCaption = StringLookup.cud(24523);
			if (periodicLastDataLoader == null)
				throw new ArgumentNullException(StringLookup.cud(24530));

			if (serverDeviceProvider == null)
				throw new ArgumentNullException(StringLookup.cud(24365));

			if (serverSettingsProvider == null)
				throw new ArgumentNullException(StringLookup.cud(24326));

			if (fileLoadingNotifier == null)
				throw new ArgumentNullException(StringLookup.cud(24337));

			if (logMessageTranslator == null)
				throw new ArgumentNullException(StringLookup.cud(24429));

			InitializeComponent();
			lastDataLoader = periodicLastDataLoader;
			deviceProvider = serverDeviceProvider;
			settingsProvider = serverSettingsProvider;
			shell = shellProvider;
			loadingNotifier = fileLoadingNotifier;
			messageTranslator = logMessageTranslator;
			// The provider reports online info back through this panel's IOnlineInfoProgress
			// implementation.
			deviceProvider.OnlineInfoProgress = this;
			lastDataLoader.StateChanged += new EventHandler(LastDataLoaderStateChanged);
			loadingNotifier.FileLoaded += new EventHandler<FileLoadedEventArgs>(OnFileLoaded);
			loadingNotifier.BillingStateReceived += new EventHandler<ServerProtocol.BillingStateEventArgs>(OnBillingStateReceived);
			loadingNotifier.LogMessageAppeared += new EventHandler<MainLogMessageEventArgsBase>(OnLogMessageAppeared);
			loadingNotifier.FileLoadingProgress += new EventHandler<ServerProtocol.FileLoadingProgressEventArgs>(OnFileLoadingProgress);
			deviceProvider.ServerListChanged += new EventHandler(OnServerListChanged);
		}

		/// <summary>
		/// Safe to call from any thread: it does nothing before the handle exists or while
		/// disposing, and otherwise posts itself to the UI thread without waiting.
		/// </summary>
		public void UpdateState()
		{
			if (base.Disposing || !base.IsHandleCreated)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action(UpdateState));
				return;
			}
			try
			{
				// Start needs at least one server, no queued task for all devices and no login in
				// progress.
				startButton.Enabled = HasServers && !lastDataLoader.IsTaskForAllDevicesInQueue && !InAuthenticate;
				stopButton.Enabled = lastDataLoader.CanCancel && !InAuthenticate;
				// The hint reports the first blocking reason: no servers wins over an already
				// queued task; when start is possible the hint is empty.
				startButton.Hint = (!HasServers ? str_NoActiveServers : (!lastDataLoader.IsTaskForAllDevicesInQueue ? string.Empty : str_TaskAlreadyInQueue));
				authenticatingItem.Visibility = (InAuthenticate ? BarItemVisibility.Always : BarItemVisibility.Never);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns the existing panel for the host or makes one; uses a blocking Invoke, not
		/// BeginInvoke, because the caller needs the panel back. Gives null for an empty host or
		/// before the handle exists.
		/// </summary>
		public OnlineDeviceProviderServer CreateOrGetServerPanel(string host)
		{
			if (string.IsNullOrEmpty(host) || base.Disposing || !base.IsHandleCreated)
				return null;

			if (base.InvokeRequired)
				return (OnlineDeviceProviderServer)base.Invoke(new Func<OnlineDeviceProviderServer>(() => CreateOrGetServerPanel(host)));

			OnlineDeviceProviderServer serverPanel = FindServer(host);
			if (serverPanel == null)
				serverPanel = CreateServerPanel(host);

			return serverPanel;
		}

		/// <summary>
		/// Builds a panel with the shared display flags and translated captions, puts it into the
		/// container of the current mode, applies the shared layout and subscribes to its layout
		/// events. Any failure is swallowed and the panel is still returned.
		/// </summary>
		private OnlineDeviceProviderServer CreateServerPanel(string host)
		{
			OnlineDeviceProviderServer serverPanel = new OnlineDeviceProviderServer();
			serverPanel.Host = host;
			serverPanel.ShellProvider = shell;
			serverPanel.ParentPanel = this;
			serverPanel.DisplayRole = DisplayRole;
			serverPanel.DisplayServerVersion = DisplayServerVersion;
			((AGInterfaces.UI.IAutoGRAPHShell)shell).TranslateForm(serverPanel);
			try
			{
				if (!CurrentServers.Any() && splitterPosition == -1)
				{
					splitterPosition = serverPanel.SplitterPosition;
				}
				RennoNo.Module.Settings.ModIndSettings.ViewMode mode = viewMode;
				if (mode == ModIndSettings.ViewMode.OneWindow)
				{
					lock (serversFlowPanel)
					{
						// Side by side each panel shows its own caption; widths are split again
						// among all panels, then heights fitted.
						serverPanel.ShowCaption = true;
						serversFlowPanel.Controls.Add(serverPanel);
						ArrangeServerPanelsWidth();
						ArrangeServerPanelsHeight();
					}
				}
				else if (mode == ModIndSettings.ViewMode.TabPagePerServer)
				{
					lock (serversTabControl)
					{
						// In a tab the page title carries the name, so the panel's caption is
						// hidden and it fills the page.
						serverPanel.Dock = DockStyle.Fill;
						serverPanel.ShowCaption = false;
						serverPanel.Padding = new System.Windows.Forms.Padding(4);
						XtraTabPage tabPage = serversTabControl.TabPages.Add(serverPanel.DisplayName);
						serverPanel.ParentTabPage = tabPage;
						tabPage.Controls.Add(serverPanel);
						tabPage.Visible = true;
					}
				}
				serverPanel.SplitterPosition = splitterPosition;
				// Column order goes to the new panel only, while the width loop below reapplies
				// every stored width to all current panels, the new one included.
				serverPanel.SetColumnsPositions(columnsPositions);
				foreach (OnlineDeviceProviderServer server in CurrentServers)
				{
					foreach (KeyValuePair<string, int> columnWidth in columnsWidths)
					{
						server.SetColumnWidth(columnWidth.Key, columnWidth.Value);
					}
				}
				// These subscriptions let a layout change made in this panel reach the shared
				// state and every other panel.
				serverPanel.SplitterMoved += new EventHandler(ServerSplitterMoved);
				serverPanel.ColumnsPositionsChanged += new EventHandler<ColumnPositionChangedEventArgs>(ServerColumnsPositionsChanged);
				serverPanel.ColumnWidthChanged += new EventHandler<ColumnWidthChangedEventsArgs>(ServerColumnWidthChanged);
			}
			catch
			{
			}
			UpdateState();
			return serverPanel;
		}

		/// <summary>
		/// Blocks the caller until the panel is removed on the UI thread; an unknown host is
		/// ignored.
		/// </summary>
		public void RemoveServer(string host)
		{
			if (base.Disposing)
				return;

			if (base.InvokeRequired)
			{
				base.Invoke(new Action<string>(RemoveServer), new object[] { host });
				return;
			}
			try
			{
				OnlineDeviceProviderServer serverPanel = FindServer(host);
				if (serverPanel == null)
					return;

				RennoNo.Module.Settings.ModIndSettings.ViewMode mode = viewMode;
				if (mode == ModIndSettings.ViewMode.OneWindow)
				{
					lock (serversFlowPanel)
					{
						serversFlowPanel.Controls.Remove(serverPanel);
						// Remaining panels widen to fill the freed space; heights do not change.
						ArrangeServerPanelsWidth();
					}
				}
				else if (mode == ModIndSettings.ViewMode.TabPagePerServer)
				{
					lock (serversTabControl)
					{
						// The tab is found by the host of the panel it holds, as in
						// CurrentServers.
						XtraTabPage tabPage = serversTabControl.TabPages.FirstOrDefault(k => ((OnlineDeviceProviderServer)k.Controls[0]).Host == host);
						if (tabPage != null)
						{
							serversTabControl.TabPages.Remove(tabPage);
						}
					}
				}
			}
			catch
			{
			}
			UpdateState();
		}

		/// <summary>
		/// Removes every panel from the container of the current mode, unsubscribing each from
		/// splitter events first; used by the ViewMode setter before the mode changes.
		/// </summary>
		public void ClearPanels()
		{
			if (base.Disposing)
				return;

			if (base.InvokeRequired)
			{
				base.Invoke(new Action(ClearPanels));
				return;
			}
			try
			{
				foreach (OnlineDeviceProviderServer server in CurrentServers)
				{
					server.SplitterMoved -= new EventHandler(ServerSplitterMoved);
				}
				RennoNo.Module.Settings.ModIndSettings.ViewMode mode = viewMode;
				if (mode == ModIndSettings.ViewMode.OneWindow)
				{
					lock (serversFlowPanel)
					{
						serversFlowPanel.Controls.Clear();
					}
				}
				else if (mode == ModIndSettings.ViewMode.TabPagePerServer)
				{
					ClearTabPages();
				}
			}
			catch
			{
			}
			UpdateState();
		}

		/// <summary>
		/// BeginUpdate holds off redraws while pages are emptied; the finally block clears the
		/// pages and calls EndUpdate even when emptying a page throws, so the control is never left
		/// locked.
		/// </summary>
		private void ClearTabPages()
		{
			lock (serversTabControl)
			{
				try
				{
					serversTabControl.BeginUpdate();
					foreach (XtraTabPage tabPage in serversTabControl.TabPages)
					{
						tabPage.Controls.Clear();
					}
				}
				finally
				{
					serversTabControl.TabPages.Clear();
					serversTabControl.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Cancellation is asynchronous; the loader's StateChanged event later brings the buttons
		/// up to date through UpdateState.
		/// </summary>
		public void Stop()
		{
			lastDataLoader.CancelAsync();
		}

		/// <summary>
		/// Splits the visible width evenly. Example: client width 1000, three panels, horizontal
		/// margin 6: (1000 - 18 - 1) / 3 = 327 each, flow panel 3 * (327 + 6) - 2 = 997. With four
		/// panels 975 / 4 = 243 is raised to 320 and the flow panel becomes 1302 wide, so the
		/// scrollable control scrolls.
		/// </summary>
		private void ArrangeServerPanelsWidth()
		{
			if (ViewMode != ModIndSettings.ViewMode.OneWindow)
			{
				return;
			}
			try
			{
				OnlineDeviceProviderServer[] servers = serversFlowPanel.Controls.Cast<OnlineDeviceProviderServer>().ToArray();
				if (!servers.Any())
					return;

				// The first panel's margin is taken as the margin of all panels.
				System.Windows.Forms.Padding margin = servers.First().Margin;
				Size clientSize = serversScrollableControl.ClientSize;
				int width = (clientSize.Width - servers.Length * margin.Horizontal - 1) / servers.Length;
				if (width < MinServerPanelWidth)
				{
					width = MinServerPanelWidth;
				}
				foreach (OnlineDeviceProviderServer server in servers)
				{
					server.Width = width;
					server.Update();
				}
				serversFlowPanel.Width = servers.Length * (width + margin.Horizontal) - 2;
				serversFlowPanel.Update();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Fits each panel to the flow panel's height, e.g. client height 342 with vertical margin
		/// 6 gives 336.
		/// </summary>
		private void ArrangeServerPanelsHeight()
		{
			if (viewMode != ModIndSettings.ViewMode.OneWindow)
			{
				return;
			}
			try
			{
				OnlineDeviceProviderServer[] servers = serversFlowPanel.Controls.Cast<OnlineDeviceProviderServer>().ToArray();
				if (!servers.Any())
					return;

				System.Windows.Forms.Padding margin = servers.First().Margin;
				Size clientSize = serversFlowPanel.ClientSize;
				int height = clientSize.Height - margin.Vertical;
				foreach (OnlineDeviceProviderServer server in servers)
				{
					server.Height = height;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the shared splitter position, column order and column widths into the
		/// ServerFormSettings of the settings object passed by the shell.
		/// </summary>
		private void OnSetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs args)
		{
			RennoNo.Module.Settings.ServerFormSettings serverFormSettings = AGInterfaces.Extenders.Helpers.To<RennoNo.Module.Settings.ViewSettings>(args.SettingsObject).ServerFormSettings;
			serverFormSettings.SplitterPosition = splitterPosition;
			serverFormSettings.ColumnsPositions = columnsPositions;
			serverFormSettings.ColumnsWidths = columnsWidths;
		}

		private void PanelLoad(object sender, EventArgs args)
		{
			UpdateState();
		}

		/// <summary>
		/// Runs its body only at the first visibility change after the handle exists; later changes
		/// return at once.
		/// </summary>
		private void PanelVisibleChanged(object sender, EventArgs args)
		{
			if (!base.IsHandleCreated || !isFirstShow)
				return;

			ServerDeviceProvider provider = deviceProvider;
			if (provider != null)
			{
				provider.UpdateServerPanels();
			}
			UpdateUsersMenu();
			isFirstShow = false;
		}

		/// <summary>
		/// Resizing the panel changes the width of the flow panel, whose own Resize then refits
		/// heights.
		/// </summary>
		private void PanelResize(object sender, EventArgs args)
		{
			ArrangeServerPanelsWidth();
		}

		private void ServersFlowPanelResize(object sender, EventArgs args)
		{
			ArrangeServerPanelsHeight();
		}

		private void StartButtonItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs args)
		{
			lastDataLoader.ForceStart();
		}

		private void StopButtonItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs args)
		{
			Stop();
			// Disabled at once so a second click does nothing while cancellation is pending.
			stopButton.Enabled = false;
		}

		private void SettingsButtonItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs args)
		{
			OnSettingsRequested();
		}

		private void ClearLogsButtonItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs args)
		{
			// Logs of all panels are cleared only after the user confirms.
			if (XtraMessageBox.Show(str_ClearLogsQuestion, str_ClearLogsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				foreach (OnlineDeviceProviderServer server in CurrentServers)
				{
					server.ClearLog();
				}
			}
		}

		/// <summary>
		/// Adopts the sender's splitter position as the shared one and applies it to every panel,
		/// the sender included.
		/// </summary>
		private void ServerSplitterMoved(object sender, EventArgs args)
		{
			OnlineDeviceProviderServer serverPanel = sender as OnlineDeviceProviderServer;
			if (serverPanel == null)
				return;

			splitterPosition = serverPanel.SplitterPosition;
			foreach (OnlineDeviceProviderServer server in CurrentServers)
			{
				server.SplitterPosition = splitterPosition;
			}
		}

		private void ServerColumnsPositionsChanged(object sender, ColumnPositionChangedEventArgs args)
		{
			if (!(sender is OnlineDeviceProviderServer))
				return;

			// The event's dictionary becomes the shared column order used for panels created
			// later.
			columnsPositions = args.ColumnsPositions;
			foreach (OnlineDeviceProviderServer server in CurrentServers)
			{
				server.SetColumnsPositions(columnsPositions);
			}
		}

		private void ServerColumnWidthChanged(object sender, ColumnWidthChangedEventsArgs args)
		{
			if (!(sender is OnlineDeviceProviderServer))
				return;

			// Adds the width on first sight of a column name, otherwise overwrites it.
			if (columnsWidths.ContainsKey(args.ColumnName))
			{
				columnsWidths[args.ColumnName] = args.ColumnWidth;
			}
			else
			{
				columnsWidths.Add(args.ColumnName, args.ColumnWidth);
			}
			foreach (OnlineDeviceProviderServer server in CurrentServers)
			{
				server.SetColumnWidth(args.ColumnName, args.ColumnWidth);
			}
		}

		private void LastDataLoaderStateChanged(object sender, EventArgs args)
		{
			UpdateState();
		}

		/// <summary>
		/// Marshals to the UI thread, then sets the billing state on the device with the given
		/// serial number; unknown hosts or devices are ignored.
		/// </summary>
		private void OnBillingStateReceived(object sender, ServerProtocol.BillingStateEventArgs args)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action(() => OnBillingStateReceived(sender, args)));
				return;
			}
			IOnlineDeviceProviderServer server = this[args.Host];
			if (server == null)
				return;
			PDeviceItem device = server[args.SerialNumber];
			if (device == null)
				return;
			device.BillingState = args.BillingState;
		}

		private void OnFileLoaded(object sender, FileLoadedEventArgs args)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action(() => OnFileLoaded(sender, args)));
				return;
			}
			FileLoadedInfo info = args.FileLoadedInfo;
			// Only Bin files update the device counters; other file types are ignored.
			if (info.Type != LogFileType.Bin)
				return;
			IOnlineDeviceProviderServer server = this[args.Host];
			if (server == null)
				return;
			PDeviceItem device = server[info.DeviceSerialNumber];
			if (device == null)
				return;
			device.LastFileDate = info.Date;
			// Adds only the bytes new since the last report; when the count fell, a new transfer
			// is assumed and the whole count is added. Example: previous 400, now 1000 adds 600;
			// previous 400, now 200 adds 200.
			device.ReceivedTotal += info.ReceivedBytes - (info.ReceivedBytes < device.Received ? 0 : device.Received);
			device.Received = info.ReceivedBytes;
			// Bytes still to come: the file size on the server minus what the client already
			// holds.
			device.Expected = info.SizeOnServer - info.SizeOnClient;
			device.IsObsolete = false;
		}

		private void OnLogMessageAppeared(object sender, MainLogMessageEventArgsBase args)
		{
			// Filtered before the hop to the UI thread so dropped messages cost no invoke.
			if (!ShouldDisplayLogMessage(args))
				return;

			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action(() => OnLogMessageAppeared(sender, args)));
				return;
			}
			IOnlineDeviceProviderServer server = this[args.Host];
			if (server == null)
				return;

			// The message is translated in place before the panel shows it.
			messageTranslator.Translate(args);
			server.AddLog(args);
		}

		/// <summary>
		/// Hides every Getting exclusive access message and Exclusive access obtained messages
		/// whose Level is 0; all others are shown.
		/// </summary>
		private static bool ShouldDisplayLogMessage(MainLogMessageEventArgsBase args)
		{
			if (args is GettingExclusiveAccessLogMessageEventArgs)
				return false;

			ExclusiveAccessObtainedLogMessageEventArgs obtained = args as ExclusiveAccessObtainedLogMessageEventArgs;
			if (obtained != null && obtained.Level == 0)
				return false;

			return true;
		}

		private void OnServerListChanged(object sender, EventArgs args)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action(UpdateUsersMenu));
				return;
			}
			UpdateUsersMenu();
		}

		/// <summary>
		/// Rebuilds the users menu from scratch: the login button first, enabled only when some
		/// active server has users, then one submenu per server kit that has credentials, the first
		/// of them set off by a separator.
		/// </summary>
		private void UpdateUsersMenu()
		{
			usersSubItem.ClearLinks();
			loginButton.Enabled = settingsProvider.AnyActiveServersWithUsers();
			BarItem[] userItems = deviceProvider.ServerKits.Where(k => k.UserCredentials != null).Select<ServerDeviceProvider.ServerKit, BarItem>(CreateUserMenuItem).ToArray();
			usersSubItem.AddItem(loginButton);
			for (int i = 0; i < userItems.Length; i++)
			{
				BarItemLink link = usersSubItem.AddItem(userItems[i]);
				if (i == 0)
				{
					link.BeginGroup = true;
				}
			}
		}

		private void ChangeUserItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs args)
		{
			BarButtonItem item = args.Item as BarButtonItem;
			// The server kit was put in Tag by CreateUserMenuItem; items without one are ignored.
			ServerDeviceProvider.ServerKit serverKit = (item == null ? null : item.Tag) as ServerDeviceProvider.ServerKit;
			if (serverKit == null)
				return;
			deviceProvider.ChangeUser(serverKit);
		}

		private void LogoutItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs args)
		{
			BarButtonItem item = args.Item as BarButtonItem;
			ServerDeviceProvider.ServerKit serverKit = (item == null ? null : item.Tag) as ServerDeviceProvider.ServerKit;
			if (serverKit == null)
				return;
			deviceProvider.Logout(serverKit);
		}

		private void LoginButtonItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs args)
		{
			deviceProvider.Login();
		}

		protected virtual void OnSettingsRequested()
		{
			// Copied to a local so a handler removed on another thread between check and call
			// cannot cause a null call.
			EventHandler handler = SettingsRequested;
			if (handler == null)
				return;

			handler(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the toolbar docked at the bottom and both server containers; both fill the panel
		/// and the ViewMode setter decides which one is visible.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineDeviceProviderPanel));
			barManager = new DevExpress.XtraBars.BarManager(components);
			mainBar = new DevExpress.XtraBars.Bar();
			startButton = new DevExpress.XtraBars.BarButtonItem();
			stopButton = new DevExpress.XtraBars.BarButtonItem();
			authenticatingItem = new DevExpress.XtraBars.BarStaticItem();
			usersSubItem = new DevExpress.XtraBars.BarSubItem();
			loginButton = new DevExpress.XtraBars.BarButtonItem();
			settingsButton = new DevExpress.XtraBars.BarButtonItem();
			clearLogsButton = new DevExpress.XtraBars.BarButtonItem();
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			imageCollection = new DevExpress.Utils.ImageCollection(components);
			viewCheckItem = new DevExpress.XtraBars.BarCheckItem();
			serversScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
			serversFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
			serversTabControl = new DevExpress.XtraTab.XtraTabControl();
			((System.ComponentModel.ISupportInitialize)bs).BeginInit();
			((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
			((System.ComponentModel.ISupportInitialize)imageCollection).BeginInit();
			serversScrollableControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)serversTabControl).BeginInit();
			base.SuspendLayout();
			barManager.AllowShowToolbarsPopup = false;
			barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { mainBar });
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = this;
			barManager.Images = imageCollection;
			barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { authenticatingItem, startButton, stopButton, viewCheckItem, clearLogsButton, usersSubItem, loginButton, settingsButton });
			barManager.MaxItemId = 20;
			mainBar.BarName = StringLookup.cud(24002);
			mainBar.DockCol = 0;
			mainBar.DockRow = 0;
			mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(startButton), new DevExpress.XtraBars.LinkPersistInfo(stopButton, true), new DevExpress.XtraBars.LinkPersistInfo(authenticatingItem, true), new DevExpress.XtraBars.LinkPersistInfo(usersSubItem), new DevExpress.XtraBars.LinkPersistInfo(settingsButton), new DevExpress.XtraBars.LinkPersistInfo(clearLogsButton, true) });
			mainBar.OptionsBar.AllowQuickCustomization = false;
			mainBar.OptionsBar.DisableCustomization = true;
			mainBar.OptionsBar.DrawDragBorder = false;
			mainBar.OptionsBar.UseWholeRow = true;
			mainBar.Text = StringLookup.cud(24002);
			startButton.Caption = StringLookup.cud(24013);
			startButton.Id = 8;
			startButton.ImageOptions.SvgImage = Resources.Play;
			startButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			startButton.Name = StringLookup.cud(24205);
			startButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			startButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(StartButtonItemClick);
			stopButton.Caption = StringLookup.cud(24219);
			stopButton.Enabled = false;
			stopButton.Id = 9;
			stopButton.ImageOptions.SvgImage = Resources.Stop;
			stopButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			stopButton.Name = StringLookup.cud(23904);
			stopButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			stopButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(StopButtonItemClick);
			authenticatingItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			authenticatingItem.Caption = StringLookup.cud(23923);
			authenticatingItem.Id = 1;
			authenticatingItem.Name = StringLookup.cud(23873);
			authenticatingItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			usersSubItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			usersSubItem.Caption = StringLookup.cud(24256);
			usersSubItem.Id = 15;
			usersSubItem.ImageOptions.SvgImage = Resources.Users16;
			usersSubItem.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			usersSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(loginButton) });
			usersSubItem.Name = StringLookup.cud(24266);
			usersSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			loginButton.Caption = StringLookup.cud(24232);
			loginButton.Id = 16;
			loginButton.ImageOptions.SvgImage = Resources.Login;
			loginButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			loginButton.Name = StringLookup.cud(24241);
			loginButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(LoginButtonItemClick);
			settingsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			settingsButton.Caption = StringLookup.cud(24292);
			settingsButton.Id = 19;
			settingsButton.ImageOptions.SvgImage = Resources.Servers16;
			settingsButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			settingsButton.Name = StringLookup.cud(24299);
			settingsButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			settingsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SettingsButtonItemClick);
			clearLogsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			clearLogsButton.Caption = StringLookup.cud(23695);
			clearLogsButton.Id = 13;
			clearLogsButton.ImageOptions.SvgImage = Resources.Clear;
			clearLogsButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			clearLogsButton.Name = StringLookup.cud(23698);
			clearLogsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ClearLogsButtonItemClick);
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			barDockControlTop.Location = new System.Drawing.Point(0, 0);
			barDockControlTop.Manager = barManager;
			barDockControlTop.Size = new System.Drawing.Size(612, 0);
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			barDockControlBottom.Location = new System.Drawing.Point(0, 342);
			barDockControlBottom.Manager = barManager;
			barDockControlBottom.Size = new System.Drawing.Size(612, 31);
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			barDockControlLeft.Manager = barManager;
			barDockControlLeft.Size = new System.Drawing.Size(0, 342);
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			barDockControlRight.Location = new System.Drawing.Point(612, 0);
			barDockControlRight.Manager = barManager;
			barDockControlRight.Size = new System.Drawing.Size(0, 342);
			imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(StringLookup.cud(24109));
			imageCollection.InsertGalleryImage(StringLookup.cud(23982), StringLookup.cud(23988), DevExpress.Images.ImageResourceCache.Default.GetImage(StringLookup.cud(23988)), 0);
			imageCollection.Images.SetKeyName(0, StringLookup.cud(23982));
			imageCollection.InsertGalleryImage(StringLookup.cud(24096), StringLookup.cud(24129), DevExpress.Images.ImageResourceCache.Default.GetImage(StringLookup.cud(24129)), 1);
			imageCollection.Images.SetKeyName(1, StringLookup.cud(24096));
			imageCollection.InsertGalleryImage(StringLookup.cud(24080), StringLookup.cud(24090), DevExpress.Images.ImageResourceCache.Default.GetImage(StringLookup.cud(24090)), 2);
			imageCollection.Images.SetKeyName(2, StringLookup.cud(24080));
			imageCollection.InsertGalleryImage(StringLookup.cud(24018), StringLookup.cud(24025), DevExpress.Images.ImageResourceCache.Default.GetImage(StringLookup.cud(24025)), 3);
			imageCollection.Images.SetKeyName(3, StringLookup.cud(24018));
			imageCollection.InsertGalleryImage(StringLookup.cud(23812), StringLookup.cud(23823), DevExpress.Images.ImageResourceCache.Default.GetImage(StringLookup.cud(23823)), 4);
			imageCollection.Images.SetKeyName(4, StringLookup.cud(23812));
			viewCheckItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			viewCheckItem.AllowAllUp = true;
			viewCheckItem.BindableChecked = true;
			viewCheckItem.Caption = StringLookup.cud(23898);
			viewCheckItem.Checked = true;
			viewCheckItem.GroupIndex = 123;
			viewCheckItem.Id = 10;
			viewCheckItem.Name = StringLookup.cud(23715);
			viewCheckItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			serversScrollableControl.Controls.Add(serversFlowPanel);
			serversScrollableControl.Dock = System.Windows.Forms.DockStyle.Fill;
			serversScrollableControl.Location = new System.Drawing.Point(0, 0);
			serversScrollableControl.Name = StringLookup.cud(24390);
			serversScrollableControl.Size = new System.Drawing.Size(612, 342);
			serversScrollableControl.TabIndex = 22;
			serversFlowPanel.Dock = System.Windows.Forms.DockStyle.Left;
			serversFlowPanel.Location = new System.Drawing.Point(0, 0);
			serversFlowPanel.Name = StringLookup.cud(24400);
			serversFlowPanel.Size = new System.Drawing.Size(0, 342);
			serversFlowPanel.TabIndex = 0;
			serversFlowPanel.WrapContents = false;
			serversFlowPanel.Resize += new System.EventHandler(ServersFlowPanelResize);
			serversTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			serversTabControl.Location = new System.Drawing.Point(0, 0);
			serversTabControl.Name = StringLookup.cud(23728);
			serversTabControl.Size = new System.Drawing.Size(612, 342);
			serversTabControl.TabIndex = 27;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(serversTabControl);
			base.Controls.Add(serversScrollableControl);
			base.Controls.Add(barDockControlLeft);
			base.Controls.Add(barDockControlRight);
			base.Controls.Add(barDockControlBottom);
			base.Controls.Add(barDockControlTop);
			base.Name = StringLookup.cud(23954);
			base.ShowHideShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.L;
			base.Size = new System.Drawing.Size(612, 373);
			this.Text = StringLookup.cud(24040);
			base.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(OnSetControlSettings);
			base.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(OnGetControlSettings);
			this.Load += new System.EventHandler(PanelLoad);
			this.VisibleChanged += new System.EventHandler(PanelVisibleChanged);
			this.Resize += new System.EventHandler(PanelResize);
			((System.ComponentModel.ISupportInitialize)bs).EndInit();
			((System.ComponentModel.ISupportInitialize)barManager).EndInit();
			((System.ComponentModel.ISupportInitialize)imageCollection).EndInit();
			serversScrollableControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)serversTabControl).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Makes a user submenu titled with the server's host endpoint and user name, holding
		/// change user and logout buttons that carry the server kit in Tag for their click
		/// handlers.
		/// </summary>
		private BarItem CreateUserMenuItem(ServerDeviceProvider.ServerKit serverKit)
		{
			IUserCredentials credentials = serverKit.UserCredentials;
			// Without credentials the user name passed on is null.
			string username = credentials == null ? null : credentials.Username;
			BarSubItem userItem = new BarSubItem(barManager, ServerExtensions.ToHostEndPoint(serverKit.Server, username).ToString());
			userItem.ImageOptions.SvgImage = Resources.User;
			userItem.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			BarButtonItem changeUserItem = new BarButtonItem(barManager, str_ChangeUserButtonCaption);
			changeUserItem.ImageOptions.SvgImage = Resources.ChangeUser;
			changeUserItem.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			changeUserItem.Tag = serverKit;
			changeUserItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ChangeUserItemClick);
			userItem.AddItem(changeUserItem);
			BarButtonItem logoutItem = new BarButtonItem(barManager, str_LogoutButtonCaption);
			logoutItem.ImageOptions.SvgImage = Resources.Logout;
			logoutItem.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			logoutItem.Tag = serverKit;
			logoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(LogoutItemClick);
			userItem.AddItem(logoutItem);
			return userItem;
		}
	}
}
