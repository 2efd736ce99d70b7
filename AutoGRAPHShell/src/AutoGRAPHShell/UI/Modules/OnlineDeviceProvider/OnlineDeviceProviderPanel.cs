/*
 * Shows one OnlineDeviceProviderServer panel per driver host in a DevExpress control, either side
 * by side in a horizontal flow layout inside a scrollable area (List) or one per tab (TabList).
 * The interface members are called by the driver, possibly off the UI thread; they drop the call
 * when the control is disposing (most also when it has no handle), marshal with Invoke to a
 * private On* method, and swallow exceptions. Attach sets _driver and _mode, and _mode then
 * decides where panels are created, looked up, removed and cleared. The panel set is never cached:
 * _servers re-reads it from the live controls on each access. The bottom bar's start and stop
 * buttons and status caption are recomputed in OnUpdateState from panel states and the
 * authentication flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public class OnlineDeviceProviderPanel : ModuleControl, IDeviceProviderView
    {
        #region Fields

        /// <summary>
        /// While true, OnUpdateState disables both start and stop and shows str_InAuthenticating
        /// regardless of panel states.
        /// </summary>
        private bool _inAuthenticate;

        /// <summary>
        /// Device driver
        /// </summary>
        private Modules.OnlineDeviceProvider.OnlineDeviceProvider _driver;

        /// <summary>
        /// View mode
        /// </summary>
        private ViewMode _mode;

        /// <summary>
        /// Минимальная ширина панели
        /// </summary>
        private const int PanelMinWidth = 320;

        /// <summary>
        /// Интервал между панелями
        /// </summary>
        private const int PanelInterval = 7;

        /// <summary>
        /// Пустая панель для неизвестного драйвера
        /// </summary>
        private readonly IDevicePanel _emptyPanel = new NullDevicePanel();

        [Translatable]
        public string str_Data = "";

        [Translatable]
        public string str_Trips = "";

        /// <summary>
        /// str_Stopped, str_Receiving and str_InAuthenticating are the three captions OnUpdateState
        /// picks from for barStaticItem1; they start empty.
        /// </summary>
        [Translatable]
        public string str_Stopped = "";

        [Translatable]
        public string str_Receiving = "";

        [Translatable]
        public string str_InAuthenticating = "";

        #endregion

        /// <summary>
        /// Setting this only stores the flag; the bar reflects it on the next UpdateState call.
        /// </summary>
        public bool InAuthenticate
        {
            get => _inAuthenticate;
            set => _inAuthenticate = value;
        }

        #region IDeviceProviderView interface 

        /// <summary>
        /// Stores the driver and mode, then shows the container matching the mode; any other mode
        /// value leaves the visibility of both containers as it was.
        /// </summary>
        void IDeviceProviderView.Attach(Modules.OnlineDeviceProvider.OnlineDeviceProvider driver, ViewMode mode)
        {
            _driver = driver;
            _mode   = mode;

            if (mode == ViewMode.List)
            {
                xtraTabControl1.Hide();
                xtraScrollableControl1.Show();
            }
            else if (mode == ViewMode.TabList)
            {
                xtraScrollableControl1.Hide();
                xtraTabControl1.Show();
            }

            // Runs only after _driver and _mode are stored; a null driver skips the reload.
            driver?.ReloadServers();
        }

        /// <summary>
        /// Write-only; the value is dropped while disposing or before the window handle exists, and
        /// any exception from Invoke is swallowed.
        /// </summary>
        TimeSpan IDeviceProviderView.Time
        {
            set
            {
                try
                {
                    if (Disposing) return;
                    if (IsHandleCreated == false) return;
                    if (InvokeRequired)
                        Invoke(new Action<TimeSpan>(OnTime), value);
                    else OnTime(value);
                }
                catch
                {
                    //ignore
                }
            }
        }

        /// <summary>
        /// Обновление вывода времени
        /// </summary>
        /// <param name="e"></param>
        private void OnTime(TimeSpan e)
        {
            // Minutes are not wrapped at 60: 1 h 3 min 7 s gives TotalMinutes 63.1, so the caption
            // reads "63:07"; 125 s reads "2:05".
            barStaticItem2.Caption = ((int) e.TotalMinutes) +
                                     ":" + e.Seconds.ToString("00");
        }

        /// <summary>
        /// Установка элементов устройства
        /// </summary>
        /// <param name="driverID">Driver ID</param>
        /// <param name="obj">Device items</param>
        void IDeviceProviderView.SetItems(string driverID, PDeviceItem[] obj)
        {
            // Goes through the indexer, so a panel for an unknown driverID is created on demand.
            var panel = (this as IDeviceProviderView)[driverID];
            // Items sharing a Serial are collapsed, keeping the first in array order, so LoadItems
            // receives one item per serial.
            panel.LoadItems(obj.GroupBy(e => e.Serial).ToDictionary(e => e.Key, e => e.First()));
        }

        /// <summary>
        /// Обновление статуса драйвера пользователю
        /// </summary>
        void IDeviceProviderView.UpdateState()
        {
            // Same guards and marshalling as the Time setter.
            try
            {
                if (Disposing) return;
                if (IsHandleCreated == false) return;
                if (InvokeRequired)
                    Invoke(new Action(OnUpdateState));
                else OnUpdateState();
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Обновление статуса драйвера
        /// </summary>
        private void OnUpdateState()
        {
            try
            {
                // Receiving means at least one panel reports DataReceived; with no panels isLoaded
                // is false.
                var isLoaded = _servers.Any(e => ((IDevicePanel) e).State == LoaderState.DataReceived);
                // Start and stop are mutually exclusive when not authenticating and both disabled
                // while authenticating.
                startItem.Enabled = isLoaded == false && _inAuthenticate == false;
                stopButtonItem.Enabled  = isLoaded && _inAuthenticate == false;

                // Caption priority: authenticating, then receiving, then stopped.
                barStaticItem1.Caption = _inAuthenticate ? str_InAuthenticating :
                    isLoaded ? str_Receiving : str_Stopped;
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Найти/создать панель по идентификатору драйвера
        /// </summary>
        /// <param name="driverId">Driver ID</param>
        IDevicePanel IDeviceProviderView.this[string driverId] => GetPanel(driverId);

        /// <summary>
        /// An empty or null id returns the shared _emptyPanel; disposing, no handle or an exception
        /// each return a fresh NullDevicePanel instead.
        /// </summary>
        private IDevicePanel GetPanel(string driverId, bool create = true)
        {
            if (string.IsNullOrEmpty(driverId))
                return _emptyPanel;

            if (Disposing) return new NullDevicePanel();

            if (IsHandleCreated == false) return new NullDevicePanel();

            try
            {
                // Panel creation adds controls, so it is run on the UI thread through Invoke when
                // called from another thread.
                return InvokeRequired
                    ? Invoke(new Func<string, bool, object>(OnGetPanel), driverId, true) as
                        IDevicePanel
                    : OnGetPanel(driverId, create);
            }
            catch
            {
                return new NullDevicePanel();
            }
        }

        /// <summary>
        /// Найти/создать панель по идентификатору драйвера
        /// </summary>
        /// <param name="driverId">Driver ID</param>
        private IDevicePanel OnGetPanel(string driverId, bool create)
        {
            // Lookup by exact Host match; if several panels share a host, the first one in control
            // order wins.
            var panel  = _servers.FirstOrDefault(e => e.Host == driverId);

            try
            {
                switch (_mode)
                {
                    // A new panel is created only when none exists and create is true; otherwise
                    // the found panel, or null, is returned.
                    case ViewMode.List when panel is null && create:

                        // The same container lock is taken by _servers and OnServerDelete,
                        // serializing panel list changes with reads.
                        lock (flowLayoutPanel1)
                        {
                            // Without a driver the panel gets a new ShellProvider rather than the
                            // driver's shell.
                            panel = new OnlineDeviceProviderServer
                            {
                                Host = driverId, ShowCaption = true,
                                shell = _driver is null ? new AutoGRAPHShell.UI.Classes.ShellProvider() : _driver.Shell
                            };

                            // Translation runs before the panel is added to the layout.
                            TranslateExtendersUi.TranslateForm(panel);
                            flowLayoutPanel1.Controls.Add(panel);
                            ((IDevicePanel) panel).View = this;

                            // Re-lays out all panels so the new one gets the shared width and
                            // height.
                            EafterSizeChanged();
                        }

                        break;

                    case ViewMode.TabList when panel is null && create:

                        lock (xtraTabControl1)
                        {
                            // The tab caption is the driver id, and the server panel becomes the
                            // page's only control, which _servers and OnServerDelete read as
                            // Controls[0].
                            var page = xtraTabControl1.TabPages.Add(driverId);

                            var srv = new OnlineDeviceProviderServer
                            {
                                Host        = driverId,
                                Dock        = DockStyle.Fill,
                                ShowCaption = false,
                                Padding     = new Padding(4),
                                shell       = _driver is null ? new AutoGRAPHShell.UI.Classes.ShellProvider() : _driver.Shell
                            };
                            panel = srv;
                            TranslateExtendersUi.TranslateForm(panel);

                            page.Controls.Add(panel);
                            ((IDevicePanel) panel).View = this;
                            page.Visible = true;
                        }

                        break;
                }
            }
            catch
            {
                /* */
            }

            // If creation threw midway, whatever panel holds at that point is returned, possibly
            // null.
            return panel;
        }

        /// <summary>
        /// Удаление панели драйвера по ID драйвера
        /// </summary>
        /// <param name="driverId">Driver ID</param>
        void IDeviceProviderView.ServerDelete(string driverId)
        {
            try
            {
                if (Disposing) return;

                if (InvokeRequired)
                    Invoke(new Action<string>(OnServerDelete), driverId);
                else OnServerDelete(driverId);
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Удаление панели драйвера по ID драйвера
        /// </summary>
        /// <param name="driverId">Driver ID</param>
        private void OnServerDelete(string driverId)
        {
            switch (_mode)
            {
                case ViewMode.List:

                    lock (flowLayoutPanel1)
                    {
                        // An unknown id finds nothing and the call does nothing.
                        var panel = _servers.FirstOrDefault(e => e.Host == driverId);
                        if (panel != null) flowLayoutPanel1.Controls.Remove(panel);
                        panel?.Dispose();
                    }

                    break;

                case ViewMode.TabList:

                    lock (xtraTabControl1)
                    {
                        // Pages are matched by the Host of their first control, the server panel
                        // put there by OnGetPanel.
                        var pages = xtraTabControl1.TabPages.OfType<XtraTabPage>()
                                                   .FirstOrDefault(e => (e.Controls[0] as OnlineDeviceProviderServer)
                                                                       ?.Host ==
                                                                        driverId);
                        // Disposing the removed page also disposes the server panel it contains.
                        if (pages != null) xtraTabControl1.TabPages.Remove(pages);
                        pages?.Dispose();
                    }

                    break;
            }
        }

        /// <summary>
        /// Сброс отображения данных
        /// </summary>
        void IDeviceProviderView.ClearPanels()
        {
            try
            {
                if (Disposing) return;

                if (InvokeRequired)
                    Invoke(new Action(OnClearPanels));
                else OnClearPanels();
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Сброс отображения данных
        /// </summary>
        private void OnClearPanels()
        {
            try
            {
                switch (_mode)
                {
                    case ViewMode.List:
                        lock (flowLayoutPanel1)
                        {
                            // Removing every control empties _servers, so later lookups through
                            // the indexer create fresh panels.
                            if (Disposing == false)
                            {
                                if (InvokeRequired)
                                    Invoke(new Action(flowLayoutPanel1.Controls.Clear));
                                else flowLayoutPanel1.Controls.Clear();
                            }
                        }

                        break;

                    case ViewMode.TabList:
                        // OnClear takes the tab lock itself.
                        var action = new Action(OnClear);
                        if (Disposing == false)
                        {
                            if (InvokeRequired)
                                Invoke(action);
                            else action();
                        }

                        break;
                }
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Очистка вкладок
        /// </summary>
        private void OnClear()
        {
            lock (xtraTabControl1)
            {
                try
                {
                    // BeginUpdate and EndUpdate batch the redraw; the nested finally blocks make
                    // sure the pages are cleared even if clearing their controls throws, and that
                    // EndUpdate always pairs with BeginUpdate.
                    xtraTabControl1.BeginUpdate();
                    try
                    {
                        foreach (var page in xtraTabControl1.TabPages.Cast<XtraTabPage>())
                            page.Controls.Clear();
                    }
                    finally
                    {
                        xtraTabControl1.TabPages.Clear();
                    }
                }
                finally
                {
                    xtraTabControl1.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Аксессор к последнему значению в списке
        /// </summary>
        /// <param name="driverId">Driver ID</param>
        /// <param name="key">Device Serial</param>
        PDeviceItem IDeviceProviderView.this[string driverId, int key] => (this as IDeviceProviderView)[driverId][key];

        /// <summary>
        /// Обновление отображаемого элемента
        /// </summary>
        /// <param name="driverId">Driver ID</param>
        /// <param name="value">Device item value</param>
        void IDeviceProviderView.UpdateItem(string driverId, PDeviceItem value)
        {
            // Creates the driver's panel on demand before adding the item.
            var panel = (this as IDeviceProviderView)[driverId];
            panel.AddItem(value);
        }

        /// <summary> Запрос устройств, данные которых нужно обработать </summary>
        void IDeviceProviderView.RequestDataForElements(GroupOrElementInfo[] e)
        {
            // Returns early only for an empty array; for a null e the expression yields null,
            // which is not equal to false, so the loop still runs and passes null to SetElements.
            if (e?.Any() == false) return;
            foreach (var loader in _driver.Loaders)
            {
                // A loader still in progress is given RunRead as a callback to Stop instead of
                // being read directly; an idle one reads at once.
                loader.SetElements(e);
                if (loader.InProgress)
                    loader.Stop(RunRead);
                else
                    RunRead(loader);
            }
        }

        #endregion Полиморфизм

        #region Call-Back (соглашения для делегирования)

        /// <summary>
        /// Чтение данных
        /// </summary>
        private void RunRead(IServerLoader loader)
        {
            // Asks the loader for data now and then refreshes button states and the status
            // caption.
            loader.GetDataImmediately();
            (this as IDeviceProviderView).UpdateState();
        }

        /// <summary>
        /// Событие, вызываемое нажатием на кнопку запуска драйвера
        /// </summary>
        private void OnStart(object sender, ItemClickEventArgs e)
        {
            // Without an attached driver the start button does nothing.
            if (_driver is null) return;

            // сбросить список игнорируемых хостов
            var flag = _driver.ClearCanceledHostsList();

            // No loaders, or a first loader whose State is still a NullDevicePanel, means servers
            // are reloaded first on a background task.
            if(_driver.Loaders is null || _driver.Loaders.Any() == false ||
               (_driver.Loaders.First() as DeviceLoaderBase).State is NullDevicePanel)
            {
                // The reload and the reads that follow run on pool threads; UpdateState marshals
                // to the UI thread itself.
                Task.Factory.StartNew(() =>
                {
                    _driver.ReloadServers();
                }).ContinueWith(t =>
                {
                    // If the reload produced no loaders, nothing is read.
                    if (_driver.Loaders is null || _driver.Loaders.Any() == false) return;
                    foreach (var loader in _driver.Loaders)
                    {
                        loader.GetDataImmediately();
                        // Yields the rest of the thread's time slice between loaders.
                        Thread.Sleep(0);
                        (this as IDeviceProviderView).UpdateState();
                    }

                    (this as IDeviceProviderView).UpdateState();
                });
                // This path returns before the panel pre-creation below.
                return;
            }
            else
            {
                // Loaders already exist, so each is asked to read immediately on the UI thread.
                foreach (var loader in _driver.Loaders)
                {
                    loader.GetDataImmediately();
                    Thread.Sleep(0);
                    (this as IDeviceProviderView).UpdateState();
                }
            }

            // When no panels exist yet, one per loader Key is created through the indexer.
            if(_servers.Any() == false)
                foreach (var loader in _driver.Loaders)
                {
                    // The result is discarded; the indexer is called only for its side effect of
                    // creating the panel.
                    var _ = (this as IDeviceProviderView)[loader.Key];
                }
            
            (this as IDeviceProviderView).UpdateState();
        }

        /// <summary>
        /// Событие, вызываемое нажатием на кнопку остановки драйвера
        /// </summary>
        private void OnStop(object sender, ItemClickEventArgs e) =>
            (this as IDeviceProviderView).Stop();

        void IDeviceProviderView.Stop()
        {
            // Without an attached driver the stop button does nothing.
            if (_driver is null)
                return;
            try
            {
                // If StopLoaders throws, the exception is swallowed and UpdateState is skipped.
                _driver.StopLoaders(false);
                (this as IDeviceProviderView).UpdateState();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Обработка события изменения размера панели
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AfterSizeChanged(object sender, EventArgs e)
        {
            // Wired to the scrollable control's Resize in InitializeComponent.
            EafterSizeChanged();
        }

        /// <summary>
        /// Sizes the List-mode panels; in TabList mode each panel fills its page through Dock, so
        /// nothing is done.
        /// </summary>
        private void EafterSizeChanged()
        {
            int width;
            int count;
            int i;

            try
            {
                switch (_mode)
                {
                    case ViewMode.List:
                    {
                        // Any exception here, such as a non-server control in the flow layout
                        // failing the cast, is swallowed by the outer catch.
                        var panels = flowLayoutPanel1.Controls.Cast<OnlineDeviceProviderServer>().ToArray();

                        if (panels.Length == 0) return;

                        flowLayoutPanel1.Height = xtraScrollableControl1.ClientSize.Height;

                        // Here width briefly holds the client height; every panel becomes 7 pixels
                        // shorter than the scroll area.
                        width = xtraScrollableControl1.ClientSize.Height;

                        for (i = 0; i < panels.Length; i++)
                            panels[i].Height = width - PanelInterval;

                        // Per-panel width shares this control's Width with 6 pixels per panel
                        // taken off, floored at PanelMinWidth: Width 821 with 2 panels gives
                        // (821-12)/2 = 404, and with 3 panels gives 267, raised to 320.
                        count = (Width - (panels.Length * 6)) / panels.Length;
                        if (count < PanelMinWidth)
                            count = PanelMinWidth;

                        i = 0;

                        for (var c = 0; c < panels.Length; c++)
                        {
                            panels[c].Width = width = count;
                            // i accumulates the total of all panel widths.
                            i               += width;
                        }

                        // Total width plus 5 pixels: 2 panels at 404 give 813, 3 panels at 320
                        // give 965.
                        flowLayoutPanel1.Width = i + PanelInterval - 2;

                        break;
                    }
                }
            }
            catch {/**/ }
        }

        /// <summary>
        /// Панели драйверов
        /// </summary>
        private OnlineDeviceProviderServer[] _servers
        {
            // Returns a new snapshot array on each access, taken under the same container lock
            // used for changes.
            get
            {
                switch (_mode)
                {
                    case ViewMode.List:
                        lock (flowLayoutPanel1)
                        {
                            return flowLayoutPanel1.Controls.OfType<OnlineDeviceProviderServer>()
                                                   .ToArray();
                        }

                    case ViewMode.TabList:
                        lock (xtraTabControl1)
                        {
                            // Each page's first control is taken as its server panel; other
                            // controls are filtered out.
                            return xtraTabControl1.TabPages.Cast<XtraTabPage>()
                                                  .Select(e => e.Controls[0])
                                                  .OfType<OnlineDeviceProviderServer>()
                                                  .ToArray();
                        }

                    // Before Attach sets a known mode there are no panels.
                    default:
                        return new OnlineDeviceProviderServer[0];
                }
            }
        }

        /// <summary>
        /// Обработка загрузки панели
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetData(object sender, EventArgs e)
        {
            // Load handler; reloads servers once the control loads, and skips the reload when no
            // driver is attached yet.
            _driver?.ReloadServers();
        }

        #endregion

        #region Конструктор

        public OnlineDeviceProviderPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarStaticItem captionItem;
        private BarStaticItem barStaticItem1;
        private BarEditItem barEditItem1;
        private RepositoryItemProgressBar repositoryItemProgressBar1;
        private BarStaticItem barStaticItem3;
        private BarStaticItem barStaticItem2;
        /// <summary>
        /// Internal rather than private, so other code in the assembly can reach the start button.
        /// </summary>
        internal BarButtonItem startItem;
        private BarButtonItem stopButtonItem;
        private ImageCollection imageCollection1;
        private XtraScrollableControl xtraScrollableControl1;
        private FlowLayoutPanel flowLayoutPanel1;
        private XtraTabControl xtraTabControl1;
        private ImageCollection imageCollection2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a bottom bar linking start, stop, the caption item and the status item;
        /// barEditItem1, barStaticItem3 and barStaticItem2 are registered with the manager but not
        /// linked on the bar. Start is wired to OnStart, stop to OnStop and begins disabled, the
        /// scroll area's Resize goes to AfterSizeChanged, and Load to OnGetData. The tab control
        /// and the scrollable area both fill the same area, and Attach decides which one is
        /// visible.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(OnlineDeviceProviderPanel));
            imageCollection1 = new ImageCollection(components);
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            startItem = new BarButtonItem();
            stopButtonItem = new BarButtonItem();
            captionItem = new BarStaticItem();
            barStaticItem1 = new BarStaticItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            barEditItem1 = new BarEditItem();
            repositoryItemProgressBar1 = new RepositoryItemProgressBar();
            barStaticItem3 = new BarStaticItem();
            barStaticItem2 = new BarStaticItem();
            xtraScrollableControl1 = new XtraScrollableControl();
            flowLayoutPanel1 = new FlowLayoutPanel();
            xtraTabControl1 = new XtraTabControl();
            imageCollection2 = new ImageCollection(components);
            ((ISupportInitialize) imageCollection1).BeginInit();
            ((ISupportInitialize) barManager1).BeginInit();
            ((ISupportInitialize) repositoryItemProgressBar1).BeginInit();
            xtraScrollableControl1.SuspendLayout();
            ((ISupportInitialize) xtraTabControl1).BeginInit();
            ((ISupportInitialize) imageCollection2).BeginInit();
            SuspendLayout();
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (ImageCollectionStreamer) resources.GetObject("imageCollection1.ImageStream");
            imageCollection1.InsertImage(Resources.BitmapResource005, nameof(Resources.BitmapResource005), typeof(Resources), 0);
            imageCollection1.Images.SetKeyName(0, nameof(Resources.BitmapResource005));
            imageCollection1.InsertImage(Resources.BitmapResource102, nameof(Resources.BitmapResource102), typeof(Resources), 1);
            imageCollection1.Images.SetKeyName(1, nameof(Resources.BitmapResource102));
            imageCollection1.InsertImage(Resources.BitmapResource098, nameof(Resources.BitmapResource098), typeof(Resources), 2);
            imageCollection1.Images.SetKeyName(2, nameof(Resources.BitmapResource098));
            // 
            // barManager1
            // 
            barManager1.AllowShowToolbarsPopup = false;
            barManager1.Bars.AddRange(new Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[]
            {
                captionItem, barStaticItem1, barEditItem1, barStaticItem3, barStaticItem2, startItem, stopButtonItem
            });
            barManager1.MaxItemId = 12;
            barManager1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemProgressBar1 });
            // 
            // bar1
            // 
            bar1.BarName = "";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Bottom;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(startItem),
                new LinkPersistInfo(stopButtonItem, true),
                new LinkPersistInfo(captionItem, true),
                new LinkPersistInfo(barStaticItem1)
            });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DisableCustomization = true;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "";
            // 
            // startItem
            // 
            startItem.Caption = "";
            startItem.Id = 8;
            startItem.ImageOptions.SvgImage = Resources.SvgResource071;
            startItem.Name = nameof(startItem);
            startItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            startItem.ItemClick += OnStart;
            // 
            // stopButtonItem
            // 
            stopButtonItem.Caption = "";
            stopButtonItem.Enabled = false;
            stopButtonItem.Id = 9;
            stopButtonItem.ImageOptions.SvgImage = Resources.SvgResource194;
            stopButtonItem.Name = nameof(stopButtonItem);
            stopButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            stopButtonItem.ItemClick += OnStop;
            // 
            // captionItem
            // 
            captionItem.Border = BorderStyles.NoBorder;
            captionItem.Caption = "";
            captionItem.Id = 0;
            captionItem.Name = nameof(captionItem);
            // 
            // barStaticItem1
            // 
            barStaticItem1.Border = BorderStyles.NoBorder;
            barStaticItem1.Id = 1;
            barStaticItem1.Name = nameof(barStaticItem1);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(821, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 429);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(821, 31);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 429);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(821, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 429);
            // 
            // barEditItem1
            // 
            barEditItem1.Alignment = BarItemLinkAlignment.Right;
            barEditItem1.Edit = repositoryItemProgressBar1;
            barEditItem1.EditValue = "";
            barEditItem1.EditWidth = 80;
            barEditItem1.Id = 3;
            barEditItem1.Name = nameof(barEditItem1);
            // 
            // repositoryItemProgressBar1
            // 
            repositoryItemProgressBar1.Name = nameof(repositoryItemProgressBar1);
            repositoryItemProgressBar1.ShowTitle = true;
            // 
            // barStaticItem3
            // 
            barStaticItem3.Alignment = BarItemLinkAlignment.Right;
            barStaticItem3.Border = BorderStyles.NoBorder;
            barStaticItem3.Caption = "";
            barStaticItem3.Id = 4;
            barStaticItem3.Name = nameof(barStaticItem3);
            // 
            // barStaticItem2
            // 
            barStaticItem2.AutoSize = BarStaticItemSize.None;
            barStaticItem2.Border = BorderStyles.NoBorder;
            barStaticItem2.Id = 5;
            barStaticItem2.Name = nameof(barStaticItem2);
            barStaticItem2.Size = new Size(51, 0);
            barStaticItem2.Width = 51;
            // 
            // xtraScrollableControl1
            // 
            xtraScrollableControl1.Controls.Add(flowLayoutPanel1);
            xtraScrollableControl1.Dock = DockStyle.Fill;
            xtraScrollableControl1.Location = new Point(0, 0);
            xtraScrollableControl1.Name = nameof(xtraScrollableControl1);
            xtraScrollableControl1.Size = new Size(821, 429);
            xtraScrollableControl1.TabIndex = 22;
            xtraScrollableControl1.Resize += AfterSizeChanged;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.Location = new Point(0, 0);
            flowLayoutPanel1.Name = nameof(flowLayoutPanel1);
            flowLayoutPanel1.Size = new Size(306, 429);
            flowLayoutPanel1.TabIndex = 0;
            flowLayoutPanel1.WrapContents = false;
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Dock = DockStyle.Fill;
            xtraTabControl1.Images = imageCollection2;
            xtraTabControl1.Location = new Point(0, 0);
            xtraTabControl1.Name = nameof(xtraTabControl1);
            xtraTabControl1.Size = new Size(821, 429);
            xtraTabControl1.TabIndex = 27;
            // 
            // imageCollection2
            // 
            imageCollection2.ImageStream = (ImageCollectionStreamer) resources.GetObject("imageCollection2.ImageStream");
            imageCollection2.Images.SetKeyName(0, "");
            // 
            // OnlineDeviceProviderPanel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(xtraTabControl1);
            Controls.Add(xtraScrollableControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = nameof(OnlineDeviceProviderPanel);
            Size = new Size(821, 460);
            Text = "";
            Load += OnGetData;
            ((ISupportInitialize) imageCollection1).EndInit();
            ((ISupportInitialize) barManager1).EndInit();
            ((ISupportInitialize) repositoryItemProgressBar1).EndInit();
            xtraScrollableControl1.ResumeLayout(false);
            xtraScrollableControl1.PerformLayout();
            ((ISupportInitialize) xtraTabControl1).EndInit();
            ((ISupportInitialize) imageCollection2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
