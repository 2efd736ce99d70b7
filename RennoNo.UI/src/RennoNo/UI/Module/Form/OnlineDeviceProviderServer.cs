/*
 * Shows one server's state as a user control: a device grid on top and a message log below, with a
 * header row above the grid for the role, the server version and a rights button. Callers push
 * data through Initialize, SetItems, AddLog and the property setters. These may run on any thread
 * and re-post themselves to the UI thread with Invoke or BeginInvoke. SetItems keeps the device
 * list and a serial-keyed dictionary in step, and the grid's draw, style and display-text handlers
 * read both. Double-clicking a device row, or a file-loaded log row whose serial is known, asks
 * every device-selector module of the shell to jump to that device. Splitter moves and column
 * layout changes are raised as events, and the SetColumns methods mute those events while a saved
 * layout is restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using RennoNo.UI.Module.Loading.LoadingTask;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using ServerProtocol;
using RennoNo.UI.Properties;
using ImageCollection = DevExpress.Utils.ImageCollection;

namespace RennoNo.UI.Module.Form
{
    /// <summary>
    /// Panel for one server: a device grid with progress, access state and totals, and a log grid
    /// below capped at MAX_LOG_FRAMES rows. Public setters can be called from any thread; UI work
    /// is marshalled to the control's thread.
    /// </summary>
    public class OnlineDeviceProviderServer : UserControl, IOnlineDeviceProviderServer
    {
        /// <summary>
        /// Upper bound on log rows; AddLog drops rows from the front once the count goes past it.
        /// </summary>
        private const int MAX_LOG_FRAMES = 2000;
        private const int GRID_UPDATE_TIMEOUT = 60;
        /// <summary>
        /// Shell used to reach the device-selector modules when a row is double-clicked; it must be
        /// assigned before any device or log row is double-clicked, because the jump dereferences
        /// it.
        /// </summary>
        public AGInterfaces.IAutoGRAPHShell ShellProvider;
        /// <summary>
        /// Current device list bound to the device grid. Each SetItems replaces it with a new list
        /// rather than editing it, and CustomColumnDisplayText indexes it by ListSourceRowIndex.
        /// </summary>
        private BindingList<PDeviceItem> _bindingListOfItem;
        /// <summary>
        /// Same devices as the binding list, keyed by Serial. It is null until the first SetItems
        /// and is read by the indexer, GetItems, the footer totals and the log double-click.
        /// </summary>
        private Dictionary<int, PDeviceItem> _dictionaryOfItem;
        private LoaderState _inProgress;
        /// <summary>
        /// Translucent tints (alpha 48 of 255) that the log grid's cell-draw handler puts on
        /// unselected Error and Warning rows.
        /// </summary>
        static readonly Color ERROR_BACK_COLOR = Color.FromArgb(48, Color.Red);
        static readonly Color WARNING_BACK_COLOR = Color.FromArgb(48, Color.Yellow);
        /// <summary>
        /// Translucent brush for the in-cell progress bar; this control owns it and releases it in
        /// Dispose.
        /// </summary>
        private readonly Brush _progressBrush = new SolidBrush(Color.FromArgb(90, Color.Silver));
        private string _displayName;
        private string _role;
        private Version _serverVersion;
        private bool _displayRole;
        private bool _displayServerVersion;
        /// <summary>
        /// Backing delegates for the three public events. The explicit add/remove accessors only
        /// combine handlers into them, and the protected On methods raise them.
        /// </summary>
        private EventHandler _splitterMoved;
        private EventHandler<ColumnPositionChangedEventArgs> _columnChanged;
        private EventHandler<ColumnWidthChangedEventsArgs> _columnWidthChanged;
        /// <summary>
        /// Log rows in insertion order. They are bound to the log grid in the constructor, so
        /// adding, removing or clearing here updates the grid through BindingList change
        /// notifications.
        /// </summary>
        private readonly BindingList<MainLogMessageEventArgsBase> _listOfLogItem = new BindingList<MainLogMessageEventArgsBase>();
        /// <summary>
        /// Optional tab page whose caption DisplayName keeps in step with the group caption.
        /// </summary>
        private XtraTabPage parentXtraTabPage;
        private string host;
        private string userRights;
        private int progress;
        /// <summary>
        /// While false, user splitter moves are not passed on through SplitterMoved.
        /// </summary>
        private bool splitterMovedFlag = true;
        private IOnlineInfoProgress _parentPanel;
        /// <summary>
        /// These two flags are cleared by SetColumnsPositions and SetColumnWidth while stored
        /// values are applied, so the grid's change handlers do not echo those values back as
        /// events.
        /// </summary>
        private bool columnsPositionsFlag = true;
        private bool columnsWidthFlag = true;

        private IContainer components;
        private GroupControl groupControl;
        private GridView var_GridView;
        private GridColumn gridColumn1;
        private GridColumn gridColumn6;
        private GridColumn colPercent;
        private GridColumn gridColumn7;
        private GridColumn colBillingState;
        private GridControl gridControlItem;
        private GridColumn gridColumn2;
        private GridColumn gridColumn4;
        private GridControl gridControlLog;
        private GridView var_GridView2;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private SplitContainerControl splitContainerControl;
        private GridColumn gridColumn12;
        private GridColumn gridColumn5;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private ImageCollection imageCollection1;
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private LayoutControl layoutControl1;
        private LabelControl label1;
        private LabelControl roleLabelControl;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem4;
        private EmptySpaceItem emptySpaceItem1;
        private GridColumn gridColumn3;
        private SimpleButton simpleButton1;
        private LayoutControlItem layoutControlItem6;

        /// <summary>
        /// Pairs each message level with a caption; it becomes the log level lookup's data source
        /// on Load, so the level column shows the caption instead of the enum value.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] str_MessageLevels = new LookUpEditItem[]{
            new LookUpEditItem(MessageLevel.Information,"Информационное"),
            new LookUpEditItem(MessageLevel.Warning,"Предупреждение"),
            new LookUpEditItem(MessageLevel.Error,"Ошибка"),
        };

        /// <summary>
        /// Caption for BillingState.Disabled in the billing combo. It is read on Load, so a change
        /// made after Load does not reach the combo items.
        /// </summary>
        [Translatable]
        public string str_DisabledByBillingSystem = "Допуск к данным был ограничен системой учета";

        [Translatable]
        public string str_Enabled = "Доступ разрешен";

        /// <summary>
        /// Raised when the user moves the splitter, unless splitterMovedFlag is cleared.
        /// </summary>
        public event EventHandler SplitterMoved
        {
            add => _splitterMoved += value;
            remove => _splitterMoved -= value;
        }
        /// <summary>
        /// Carries a map from every column name to its visible index.
        /// </summary>
        public event EventHandler<ColumnPositionChangedEventArgs> ColumnsPositionsChanged
        {
            add => _columnChanged += value;
            remove => _columnChanged -= value;
        }
        /// <summary>
        /// Carries the name and the new width of the single resized column.
        /// </summary>
        public event EventHandler<ColumnWidthChangedEventsArgs> ColumnWidthChanged
        {
            add => _columnWidthChanged += value;
            remove => _columnWidthChanged -= value;
        }

        /// <summary>
        /// Reads and writes the split container directly; unlike the caption setters it does not
        /// marshal to the UI thread.
        /// </summary>
        public int SplitterPosition
        {
            get => splitContainerControl.SplitterPosition;
            set => splitContainerControl.SplitterPosition = value;
        }
        /// <summary>
        /// Besides the group caption, the setter also renames ParentTabPage when one is assigned.
        /// </summary>
        public string DisplayName
        {
            get => _displayName;
            set
            {
                _displayName = value;

                void code()
                {
                    groupControl.Text = _displayName;
                    if (ParentTabPage != null)
                        ParentTabPage.Text = _displayName;
                }

                // The field is set at once; only the caption update is deferred when called off
                // the UI thread.
                if (InvokeRequired)
                    BeginInvoke(new Action(code));
                else
                    code();
            }
        }
        public XtraTabPage ParentTabPage
        {
            get => parentXtraTabPage;
            set => parentXtraTabPage = value;
        }
        public string Host
        {
            get => host;
            set => host = value;
        }
        public string Role
        {
            get => _role;
            set
            {
                _role = value;

                void code()
                {
                    roleLabelControl.Text = _role;
                    // The role row is shown only when DisplayRole is on and the role is not blank.
                    layoutControlItem5.Visibility = string.IsNullOrWhiteSpace(_role) || !DisplayRole ? LayoutVisibility.Never : LayoutVisibility.Always;
                }

                if (InvokeRequired)
                    BeginInvoke(new Action(code));
                else
                    code();
            }
        }
        /// <summary>
        /// A null version leaves the label with null text and hides it.
        /// </summary>
        public Version ServerVersion
        {
            get => _serverVersion;
            set
            {
                _serverVersion = value;

                void code()
                {
                    label1.Text = _serverVersion?.ToString();
                    // The version label and its spacer are shown or hidden together, only when a
                    // version is set and DisplayServerVersion is on.
                    layoutControlItem4.Visibility = emptySpaceItem1.Visibility = _serverVersion == null || !DisplayServerVersion
                        ? LayoutVisibility.Never
                        : LayoutVisibility.Always;
                }

                if (InvokeRequired)
                    BeginInvoke(new Action(code));
                else
                    code();
            }
        }
        public bool DisplayRole
        {
            get => _displayRole;
            set
            {
                _displayRole = value;

                void code()
                {
                    // Shares its rule with Role, so either setter can be called first.
                    roleLabelControl.Text = _role;
                    layoutControlItem5.Visibility = string.IsNullOrWhiteSpace(_role) || !DisplayRole ? LayoutVisibility.Never : LayoutVisibility.Always;
                }

                if (InvokeRequired)
                    BeginInvoke(new Action(code));
                else
                    code();
            }
        }
        public bool DisplayServerVersion
        {
            get => _displayServerVersion;
            set
            {
                _displayServerVersion = value;

                void code()
                {
                    // Shares its rule with ServerVersion, so either setter can be called first.
                    label1.Text = _serverVersion?.ToString();
                    layoutControlItem4.Visibility = emptySpaceItem1.Visibility = _serverVersion == null || !DisplayServerVersion
                        ? LayoutVisibility.Never
                        : LayoutVisibility.Always;
                }

                if (InvokeRequired)
                    BeginInvoke(new Action(code));
                else
                    code();
            }
        }
        /// <summary>
        /// Shown in a message box by the rights button.
        /// </summary>
        public string UserRights
        {
            get => userRights;
            set => userRights = value;
        }
        public int Progress
        {
            get => progress;
            set => progress = value;
        }
        /// <summary>
        /// Passes straight through to the group control without thread marshalling.
        /// </summary>
        public bool ShowCaption { 
            get => groupControl.ShowCaption;
            set => groupControl.ShowCaption = value;
        } 
        /// <summary>
        /// InProgress puts the loading image on this panel when the panel is an XtraTabPage, and
        /// otherwise on the group caption.
        /// </summary>
        public IOnlineInfoProgress ParentPanel
        {
            get => _parentPanel;
            set => _parentPanel = value;
        }
        /// <summary>
        /// Looks a device up by Serial in the dictionary built by SetItems.
        /// </summary>
        public PDeviceItem this[int serial] 
        {
            get
            {
                // Returns null for an unknown serial or before any items are set.
                PDeviceItem result = default;
                _dictionaryOfItem?.TryGetValue(serial, out result);
                return result;
            }
        } 
        public LoaderState InProgress
        {
            get => _inProgress;
            set
            {
                _inProgress = value;
                try
                {
                    // The stored value changes even when the UI cannot be updated yet.
                    if (Disposing || !IsHandleCreated)
                        return;

                    // Off the UI thread, Invoke runs this setter again on the UI thread and blocks
                    // the caller until it finishes. The second pass stores the same value again
                    // and then takes this branch.
                    if (!InvokeRequired)
                    {
                        Image image = null;
                        if (value == LoaderState.Loading)
                            image = Resources.LoadingSmall;

                        // The loading image goes on the tab when the parent panel is a tab page,
                        // otherwise on the group caption; any other state clears it.
                        if (ParentPanel is XtraTabPage xtraTabPage)
                            xtraTabPage.Image = image;
                        else
                            groupControl.CaptionImage = image;
                    }
                    else Invoke(new Action<LoaderState>(x => InProgress = x), value);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Binds the log list to its grid once here, so later log changes only touch the list.
        /// </summary>
        public OnlineDeviceProviderServer()
        {
            InitializeComponent();

            // Runtime setup is skipped in the designer.
            if (DesignMode)
                return;

            // The rights button stays hidden.
            layoutControlItem6.Visibility = LayoutVisibility.Never;
            gridControlLog.DataSource = _listOfLogItem;

            // The warning image becomes index 0 in the image list, which the Disabled billing
            // entry uses.
            imageCollection1.Images.Add(Resources.Warning);
        }

        /// <summary>
        /// Called from Load. Each item maps a BillingState value to a caption and to an index into
        /// imageCollection1.
        /// </summary>
        private void InitializeComboBoxBillingState()
        {
            // Index -1 shows the Enabled state with no image.
            repositoryItemImageComboBox1.Items.Add(str_Enabled, BillingState.Enabled, -1);
            repositoryItemImageComboBox1.Items.Add(str_DisabledByBillingSystem, BillingState.Disabled, 0);
        }
        /// <summary>
        /// Off the UI thread the whole call is re-posted with BeginInvoke and returns before any
        /// field changes. On the UI thread the setters run in order, and each applies its change
        /// directly.
        /// </summary>
        public void Initialize(string displayName, IEnumerable<PDeviceItem> deviceItems, string role, Version serverVersion, string userRights)
        {
            // Calls made before the handle exists or while disposing are dropped, not queued.
            if (Disposing || !IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => Initialize(displayName, deviceItems, role, serverVersion, userRights)));
                return;
            }

            // The display name is set before the items so the caption is in place when the grid
            // fills.
            DisplayName = displayName;
            // SetItems repeats the same thread and state checks; from here it finds itself on the
            // UI thread and does not re-post.
            SetItems(deviceItems);
            Role = role;
            ServerVersion = serverVersion;
            UserRights = userRights;
        }

        /// <summary>
        /// Returns an empty array before the first SetItems.
        /// </summary>
        public PDeviceItem[] GetItems() => _dictionaryOfItem?.Values.ToArray() ?? new PDeviceItem[0];
        /// <summary>
        /// Replaces the whole device set. The sequence is copied into a new list, indexed by
        /// Serial, each item is given this control as SynchronizeInvoke, and the list is then bound
        /// to the grid. Off the UI thread the call re-posts itself with BeginInvoke and returns at
        /// once.
        /// </summary>
        public void SetItems(IEnumerable<PDeviceItem> items)
        {
            try
            {
                if (Disposing || !IsHandleCreated)
                    return;

                if (InvokeRequired)
                {
                    BeginInvoke(new Action(() => SetItems(items)));
                    return;
                }

                var bindingListOfItem = new BindingList<PDeviceItem>(items.ToList());
                // Serial must be unique: a duplicate makes ToDictionary throw, and the outer catch
                // ends the call before the grid is rebound.
                var dictionaryOfItem = bindingListOfItem.ToDictionary(e => e.Serial);
                // The fields are replaced only after both collections are built, so a null
                // sequence or a duplicate serial leaves the previous list and dictionary in place.
                _bindingListOfItem = bindingListOfItem;
                _dictionaryOfItem = dictionaryOfItem;
                // Each item gets this control as its SynchronizeInvoke.
                foreach (var item in _bindingListOfItem)
                    item.SynchronizeInvoke = this;

                try
                {
                    // BeginUpdate holds painting during the rebind; EndUpdate sits in finally, so
                    // painting resumes even when the rebind throws.
                    gridControlItem.BeginUpdate();

                    // Rebinding resets scroll and focus, so both are saved first and restored
                    // after. They are restored by row handle, so the same position stays focused
                    // even if a different device now sits there.
                    int topRowIndex = var_GridView.TopRowIndex;
                    int focusedRowHandle = var_GridView.FocusedRowHandle;

                    // Clearing the source first makes the grid let go of the old list before it
                    // binds the new one.
                    gridControlItem.DataSource = null;

                    gridControlItem.DataSource = _bindingListOfItem;

                    var_GridView.TopRowIndex = topRowIndex;
                    var_GridView.FocusedRowHandle = focusedRowHandle;


                }
                catch 
                {

                }
                finally
                {
                    gridControlItem.EndUpdate();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Appends one message, keeps focus following the newest row when focus was already on the
        /// last row, and trims the list to MAX_LOG_FRAMES. Null messages are ignored.
        /// </summary>
        public void AddLog(MainLogMessageEventArgsBase message)
        {
            if (message == null)
                return;

            try
            {
                if (Disposing || !IsHandleCreated)
                    return;

                if (InvokeRequired)
                {
                    // Invoke is synchronous here, so a background caller waits until the message
                    // is in the list.
                    Invoke(new Action(() => AddLog(message)));
                    return;
                }

                _listOfLogItem.Add(message);

                int focussedRowHandle = var_GridView2.FocusedRowHandle;
                // Auto-follow: if focus was on the row that was last before this add, it moves to
                // the new last row; otherwise the user's focus stays. With 10 rows after the add
                // and focus on index 8, focus moves to index 9.
                if (focussedRowHandle == var_GridView2.GetRowHandle(_listOfLogItem.Count - 2))
                    focussedRowHandle = var_GridView2.GetRowHandle(_listOfLogItem.Count - 1);

                var_GridView2.FocusedRowHandle = focussedRowHandle;

                // Trimming runs after the focus step, so the oldest rows go from the front and the
                // log never holds more than 2000 entries.
                while (_listOfLogItem.Count > MAX_LOG_FRAMES)
                    _listOfLogItem.RemoveAt(0);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Unlike AddLog this does not marshal, so it belongs on the UI thread; the bound grid
        /// empties through the list's reset notification.
        /// </summary>
        public void ClearLog() => _listOfLogItem.Clear();
        /// <summary>
        /// Applies a saved map from column name to visible index. Columns missing from the map keep
        /// their place, and a null map changes nothing.
        /// </summary>
        public void SetColumnsPositions(Dictionary<string, int> columnsPositions)
        {
            if (columnsPositions == null)
                return;

            // The flag mutes ColumnsPositionsChanged while a saved layout is applied, so restoring
            // positions does not raise a save request back to the listener.
            columnsPositionsFlag = false;

            foreach (GridColumn column in var_GridView.Columns)
                if (columnsPositions.TryGetValue(column.Name, out int visibleIndex))
                    column.VisibleIndex = visibleIndex;

            columnsPositionsFlag = true;
        }
        /// <summary>
        /// Sets the width of the first column whose Name matches. An unknown name changes no column
        /// but still clears and resets the flag.
        /// </summary>
        public void SetColumnWidth(string columnName, int width)
        {
            // Same muting for ColumnWidthChanged while a stored width is applied.
            columnsWidthFlag = false;
            foreach (GridColumn column in var_GridView.Columns)
                if (column.Name == columnName)
                {
                    column.Width = width;
                    break;
                }
            columnsWidthFlag = true;
        }

        /// <summary>
        /// For each selector Guid the callback runs through ExecuteByAnotherProvider. The
        /// callback's argument is cast both to the shell interface and, through its module, to the
        /// selector interface. Both double-click handlers use this method, and the result of each
        /// call is discarded.
        /// </summary>
        private void ShowTransmitionDelayDialogForm(Guid dataLoaderId)
        {
            // Every module that is an IDeviceSelector is asked to select the device by its Guid,
            // so all device-selector modules follow the jump.
            Guid[] modules = ShellProvider.GetModulesGuidArray(module => module is AGInterfaces.IDeviceSelector);
            for (int i = 0; i < modules.Length; i++)
                 ShellProvider.ExecuteByAnotherProvider(x =>
                {
                    ((AGInterfaces.UI.IDeviceSelector)x.module).SetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)x, dataLoaderId, default(AGInterfaces.SourceType));
                    return null;
                }, modules[i]);
        }

        /// <summary>
        /// Runs when the control first loads. It fills the editors' item lists, so the billing and
        /// level columns show captions only from this point.
        /// </summary>
        private void OnlineDeviceProviderServer_Load(object sender, EventArgs e)
        {
            // Items for the billing combo and the level lookup are added on Load, after the
            // translatable strings have their final values.
            groupControl.Text = DisplayName;
            InitializeComboBoxBillingState();

            repositoryItemLookUpEdit1.DataSource = str_MessageLevels;
        }
        /// <summary>
        /// Wired to simpleButton1's Click; it lists UserRights in a message box.
        /// </summary>
        private void layoutControlItem6_Click(object sender, EventArgs e)
        {
            XtraMessageBox.Show(this, "Allowed classes:" + Environment.NewLine + UserRights);
        }
        /// <summary>
        /// Wired to the device grid's DoubleClick. It uses the focused row, not the point that was
        /// clicked.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking with no focused device row does nothing.
            if (!(var_GridView.GetFocusedRow() is PDeviceItem deviceItem))
                return;

            ShowTransmitionDelayDialogForm(deviceItem.Guid);
        }
        /// <summary>
        /// Forwards user splitter moves as the SplitterMoved event.
        /// </summary>
        private void splitContainerControl1_SplitterMoved(object sender, EventArgs e)
        {
            if (!splitterMovedFlag)
                return;

            OnSplitterMoved();
        }
        /// <summary>
        /// Fills the left part of the percent cell in proportion to the device's Percent; other
        /// columns are left to default drawing.
        /// </summary>
        private void var_GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Negative handles are not data rows, so they are skipped.
            if (e.RowHandle < 0)
                return;

            if (e.Column != colPercent)
                return;

            if (!(var_GridView.GetRow(e.RowHandle) as PDeviceItem is PDeviceItem serverItem))
                return;

            try
            {
                // No bar at 0 or 100 percent, only the text. At 40 percent in an 87-pixel cell the
                // bar is (int)(87 * 40 / 100) = 34 pixels wide.
                if (serverItem.Percent == 0 || serverItem.Percent == 100)
                    return;

                // Dividing by 100d keeps the arithmetic in floating point; the cast then truncates
                // toward zero.
                var width = (int)(e.Bounds.Width * serverItem.Percent / 100d);
                // Very small percentages round down to zero width and draw nothing.
                if (width == 0)
                    return;

                e.Graphics.FillRectangle(_progressBrush, e.Bounds.Left, e.Bounds.Top, width, e.Bounds.Height);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Supplies text only for the unbound column; every other column keeps its default text.
        /// </summary>
        private void var_GridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.ListSourceRowIndex < 0)
                return;

            // ListSourceRowIndex indexes the bound list directly, so it stays correct under
            // sorting. This column has no field; its text is SizeOnClient + Received.
            PDeviceItem item = _bindingListOfItem[e.ListSourceRowIndex];
            if (item == null)
                return;

            if (e.Column == gridColumn12)
                e.DisplayText = e.Column.DisplayFormat.GetDisplayText(item.SizeOnClient + item.Received);
        }
        /// <summary>
        /// Styles every cell of a device row. The direct cast expects each data row to be a
        /// PDeviceItem.
        /// </summary>
        private void var_GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0)
                return;

            // Obsolete devices are dimmed by mixing the text color toward the background by 60.
            if (((PDeviceItem)var_GridView.GetRow(e.RowHandle)).IsObsolete)
                e.Appearance.ForeColor = e.Appearance.ForeColor.mixedColor(e.Appearance.BackColor, 60);
        }
        private void var_GridView_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            // With no items every footer cell is blanked, including the built-in count and sum
            // summaries.
            if (_dictionaryOfItem == null || !_dictionaryOfItem.Any())
            {
                e.Info.DisplayText = "";
                return;
            }

            try
            {
                // Past the empty check, only the percent column's footer text is replaced; the
                // other footers keep their summaries.
                if (e.Column != colPercent)
                    return;

                // The footer shows overall progress as sum of Received over sum of Expected. With
                // 300 received of 400 expected it shows 75.00%. When nothing is expected it shows
                // 100.00%.
                int total = _dictionaryOfItem.Sum(x => x.Value.Expected);
                if (total > 0)
                {
                    // The cast to double comes before the division, because integer division would
                    // give 0 for every partial total.
                    var all = (double)_dictionaryOfItem.Sum(x => x.Value.Received) / total * 100;
                    e.Info.DisplayText = all.ToString(@"N2") + @"%";
                }
                else e.Info.DisplayText = 100.ToString(@"N2") + @"%";
            }
            catch
            {

            }
        }
        /// <summary>
        /// Builds the full map on every move, so a listener can store it as it is and later pass it
        /// back to SetColumnsPositions.
        /// </summary>
        private void var_GridView_ColumnPositionChanged(object sender, EventArgs e)
        {
            // Positions are sent as a full map of column name to visible index.
            if (columnsPositionsFlag)
                OnColumnPositionChanged(new ColumnPositionChangedEventArgs(var_GridView.Columns.ToDictionary(x => x.Name, x => x.VisibleIndex)));
        }
        /// <summary>
        /// Pairs with SetColumnWidth: the name and width sent here are the arguments that method
        /// takes back.
        /// </summary>
        private void var_GridView_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            if (columnsWidthFlag)
                OnColumnWidthChanged(new ColumnWidthChangedEventsArgs(e.Column.Name, e.Column.Width));
        }
        /// <summary>
        /// Wired to the log grid's CustomDrawCell and colors log cells by message level. Because
        /// the log view allows multiple selection, each selected row keeps its selection color.
        /// </summary>
        private void var_GridView_CustomDrawCell1(object sender, RowCellCustomDrawEventArgs e)
        {
            //закрасим ячейку
            if (e.RowHandle < 0)
                return;

            //фокусировка
            var  selected = var_GridView2.IsRowSelected(e.RowHandle);

            //определим подсвечивать ли ячейки в зависимости от фокуса на строке
            if (selected) return;

            // Selected rows keep the selection color; only unselected Error and Warning rows are
            // tinted.
            MainLogMessageEventArgsBase serverItem = var_GridView2.GetRow(e.RowHandle) as MainLogMessageEventArgsBase;
            if (serverItem == null)
                return;

            // The early return stops the Warning check that follows from overwriting the Error
            // color.
            if (serverItem.Level == MessageLevel.Error)
            {
                e.Appearance.BackColor = ERROR_BACK_COLOR;
                return;
            }

            if (serverItem.Level == MessageLevel.Warning)
                e.Appearance.BackColor = WARNING_BACK_COLOR;
        }
        /// <summary>
        /// Finds the row under the mouse rather than the focused row, so a double-click on an empty
        /// area finds no row and does nothing.
        /// </summary>
        private void var_GridView2_DoubleClick(object sender, EventArgs e)
        {
            DXMouseEventArgs mouseEventArgs = (DXMouseEventArgs)e;

            // Only file-loaded messages carry a device serial; other log rows ignore the
            // double-click. Handled is set only after the jump is made.
            FileLoadedLogMessageEventArgs serverItem = GridViewExtensions.GetRowAtPoint(sender as GridView, ((System.Windows.Forms.MouseEventArgs)mouseEventArgs).Location) as FileLoadedLogMessageEventArgs;
            if (serverItem == null)
                return;

            // The message's DeviceSerialNumber is matched against the Serial keys of the current
            // device set.
            if (!_dictionaryOfItem.TryGetValue(serverItem.DeviceSerialNumber, out var deviceItem))
                return;

            ShowTransmitionDelayDialogForm(deviceItem.Guid);
            mouseEventArgs.Handled = true;
        }

        #region [.Event Handler.]
        /// <summary>
        /// Each event is raised with a null-conditional Invoke, so nothing happens when no handler
        /// is attached; subclasses can override these methods.
        /// </summary>
        protected virtual void OnSplitterMoved() => _splitterMoved?.Invoke(this, EventArgs.Empty);
        protected virtual void OnColumnPositionChanged(ColumnPositionChangedEventArgs e) => _columnChanged?.Invoke(this, e);
        protected virtual void OnColumnWidthChanged(ColumnWidthChangedEventsArgs e) => _columnWidthChanged?.Invoke(this, e);
        #endregion

#region [.Control defence.]
        /// <summary>
        /// Releases the designer components and the progress brush only when disposing is true,
        /// then hands over to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            if (disposing)
                _progressBrush.Dispose();
            base.Dispose(disposing);
        }
#endregion

        /// <summary>
        /// Builds the layout. A group control holds a vertical split: the upper panel has a layout
        /// with the role label, the version label, a spacer, the rights button and the read-only
        /// device grid with a footer, and the lower panel has the log grid sorted ascending on its
        /// first column. The method also adds the count and sum footer summaries and a format
        /// condition that greys one column when its value equals 0. It wires every grid, splitter,
        /// button and Load handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OnlineDeviceProviderServer));
            gridColumn6 = new GridColumn();
            groupControl = new GroupControl();
            splitContainerControl = new SplitContainerControl();
            layoutControl1 = new LayoutControl();
            simpleButton1 = new SimpleButton();
            label1 = new LabelControl();
            roleLabelControl = new LabelControl();
            gridControlItem = new GridControl();
            var_GridView = new GridView();
            colBillingState = new GridColumn();
            repositoryItemImageComboBox1 = new RepositoryItemImageComboBox();
            imageCollection1 = new ImageCollection(components);
            gridColumn1 = new GridColumn();
            gridColumn2 = new GridColumn();
            gridColumn3 = new GridColumn();
            gridColumn4 = new GridColumn();
            colPercent = new GridColumn();
            gridColumn12 = new GridColumn();
            gridColumn5 = new GridColumn();
            gridColumn7 = new GridColumn();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlItem5 = new LayoutControlItem();
            layoutControlItem4 = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            layoutControlItem6 = new LayoutControlItem();
            gridControlLog = new GridControl();
            var_GridView2 = new GridView();
            gridColumn8 = new GridColumn();
            gridColumn9 = new GridColumn();
            repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
            gridColumn10 = new GridColumn();
            gridColumn11 = new GridColumn();
            repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            ((ISupportInitialize)groupControl).BeginInit();
            groupControl.SuspendLayout();
            ((ISupportInitialize)splitContainerControl).BeginInit();
            splitContainerControl.SuspendLayout();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)gridControlItem).BeginInit();
            ((ISupportInitialize)var_GridView).BeginInit();
            ((ISupportInitialize)repositoryItemImageComboBox1).BeginInit();
            ((ISupportInitialize)imageCollection1).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem5).BeginInit();
            ((ISupportInitialize)layoutControlItem4).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem6).BeginInit();
            ((ISupportInitialize)gridControlLog).BeginInit();
            ((ISupportInitialize)var_GridView2).BeginInit();
            ((ISupportInitialize)repositoryItemLookUpEdit1).BeginInit();
            ((ISupportInitialize)repositoryItemMemoEdit1).BeginInit();
            SuspendLayout();

            gridColumn6.AppearanceCell.Options.UseTextOptions = true;
            gridColumn6.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gridColumn6.Caption = StringLookup.cud(17055);
            gridColumn6.DisplayFormat.FormatString = StringLookup.cud(17120);
            gridColumn6.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn6.FieldName = StringLookup.cud(17135);
            gridColumn6.Name = StringLookup.cud(17136);
            gridColumn6.OptionsColumn.AllowFocus = false;
            gridColumn6.OptionsEditForm.Visible = DefaultBoolean.False;
            gridColumn6.Width = 70;

            groupControl.CaptionImageOptions.Padding = new System.Windows.Forms.Padding(-8, 0, 0, 0);
            groupControl.Controls.Add(splitContainerControl);
            groupControl.Dock = DockStyle.Fill;
            groupControl.Location = new Point(0, 0);
            groupControl.Name = StringLookup.cud(16413);
            groupControl.Size = new Size(416, 332);
            groupControl.TabIndex = 0;

            splitContainerControl.Dock = DockStyle.Fill;
            splitContainerControl.FixedPanel = SplitFixedPanel.None;
            splitContainerControl.Horizontal = false;
            splitContainerControl.Location = new Point(2, 20);
            splitContainerControl.Name = StringLookup.cud(16494);
            splitContainerControl.Panel1.Controls.Add(layoutControl1);
            splitContainerControl.Panel2.Controls.Add(gridControlLog);
            splitContainerControl.Size = new Size(412, 310);
            splitContainerControl.SplitterPosition = 169;
            splitContainerControl.TabIndex = 4;
            splitContainerControl.SplitterMoved += splitContainerControl1_SplitterMoved;

            layoutControl1.AllowCustomization = false;
            layoutControl1.Controls.Add(simpleButton1);
            layoutControl1.Controls.Add(label1);
            layoutControl1.Controls.Add(roleLabelControl);
            layoutControl1.Controls.Add(gridControlItem);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = StringLookup.cud(17021);
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(952, 563, 685, 500);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(412, 169);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = StringLookup.cud(23566);

            simpleButton1.Location = new Point(394, 2);
            simpleButton1.Name = StringLookup.cud(16971);
            simpleButton1.Size = new Size(16, 13);
            simpleButton1.StyleController = layoutControl1;
            simpleButton1.TabIndex = 6;
            simpleButton1.Click += layoutControlItem6_Click;

            label1.Location = new Point(390, 2);
            label1.Name = StringLookup.cud(23569);
            label1.Size = new Size(0, 13);
            label1.StyleController = layoutControl1;
            label1.TabIndex = 5;

            roleLabelControl.Location = new Point(32, 2);
            roleLabelControl.Name = StringLookup.cud(23668);
            roleLabelControl.Size = new Size(276, 13);
            roleLabelControl.StyleController = layoutControl1;
            roleLabelControl.TabIndex = 5;

            gridControlItem.Cursor = Cursors.Default;
            gridControlItem.Location = new Point(0, 17);
            gridControlItem.MainView = var_GridView;
            gridControlItem.Margin = new System.Windows.Forms.Padding(0);
            gridControlItem.Name = StringLookup.cud(23618);
            gridControlItem.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemImageComboBox1 });
            gridControlItem.Size = new Size(412, 152);
            gridControlItem.TabIndex = 0;
            gridControlItem.ViewCollection.AddRange(new BaseView[] { var_GridView });

            var_GridView.Columns.AddRange(new GridColumn[] { colBillingState, gridColumn1, gridColumn2, gridColumn3, gridColumn4, colPercent, gridColumn12, gridColumn5, gridColumn6, gridColumn7 });
            styleFormatCondition1.Appearance.ForeColor = Color.Silver;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = gridColumn6;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = 0;
            var_GridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] { styleFormatCondition1 });
            var_GridView.GridControl = gridControlItem;
            var_GridView.Name = StringLookup.cud(23601);
            var_GridView.OptionsBehavior.Editable = false;
            var_GridView.OptionsBehavior.ReadOnly = true;
            var_GridView.OptionsMenu.EnableFooterMenu = false;
            var_GridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            var_GridView.OptionsView.ShowDetailButtons = false;
            var_GridView.OptionsView.ShowFooter = true;
            var_GridView.OptionsView.ShowGroupPanel = false;
            var_GridView.OptionsView.ShowIndicator = false;
            var_GridView.CustomDrawCell += var_GridView_CustomDrawCell;
            var_GridView.CustomDrawFooterCell += var_GridView_CustomDrawFooterCell;
            var_GridView.RowCellStyle += var_GridView_RowCellStyle;
            var_GridView.ColumnWidthChanged += var_GridView_ColumnWidthChanged;
            var_GridView.ColumnPositionChanged += var_GridView_ColumnPositionChanged;
            var_GridView.CustomColumnDisplayText += var_GridView_CustomColumnDisplayText;
            var_GridView.DoubleClick += gridView1_DoubleClick;

            colBillingState.AppearanceCell.Options.UseTextOptions = true;
            colBillingState.AppearanceCell.TextOptions.Trimming = Trimming.None;
            colBillingState.Caption = StringLookup.cud(23566);
            colBillingState.ColumnEdit = repositoryItemImageComboBox1;
            colBillingState.FieldName = StringLookup.cud(23564);
            colBillingState.ImageOptions.Image = Resources.Warning;
            colBillingState.MaxWidth = 100;
            colBillingState.Name = StringLookup.cud(23646);
            colBillingState.OptionsColumn.AllowFocus = false;
            colBillingState.OptionsColumn.AllowMove = false;
            colBillingState.OptionsColumn.AllowShowHide = false;
            colBillingState.OptionsColumn.FixedWidth = true;
            colBillingState.Visible = true;
            colBillingState.VisibleIndex = 0;
            colBillingState.Width = 20;

            repositoryItemImageComboBox1.AutoHeight = false;
            repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageComboBox1.GlyphAlignment = HorzAlignment.Center;
            repositoryItemImageComboBox1.Name = StringLookup.cud(17324);
            repositoryItemImageComboBox1.SmallImages = imageCollection1;

            imageCollection1.ImageStream = (ImageCollectionStreamer)resources.GetObject(StringLookup.cud(17290));

            gridColumn1.Caption = StringLookup.cud(17384);
            gridColumn1.DisplayFormat.FormatString = StringLookup.cud(17395);
            gridColumn1.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn1.FieldName = StringLookup.cud(17384);
            gridColumn1.Name = StringLookup.cud(17100);
            gridColumn1.OptionsColumn.AllowFocus = false;
            gridColumn1.OptionsColumn.FixedWidth = true;
            gridColumn1.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count) });
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 1;
            gridColumn1.Width = 68;

            gridColumn2.Caption = StringLookup.cud(16932);
            gridColumn2.FieldName = StringLookup.cud(16932);
            gridColumn2.Name = StringLookup.cud(16929);
            gridColumn2.OptionsColumn.AllowFocus = false;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 2;
            gridColumn2.Width = 60;

            gridColumn3.Caption = StringLookup.cud(16945);
            gridColumn3.FieldName = StringLookup.cud(17363);
            gridColumn3.Name = StringLookup.cud(17369);
            gridColumn3.OptionsColumn.AllowFocus = false;
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 3;

            gridColumn4.Caption = StringLookup.cud(17202);
            gridColumn4.FieldName = StringLookup.cud(17212);
            gridColumn4.Name = StringLookup.cud(17154);
            gridColumn4.OptionsColumn.AllowFocus = false;
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 4;
            gridColumn4.Width = 72;

            colPercent.AppearanceCell.Options.UseTextOptions = true;
            colPercent.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colPercent.AppearanceHeader.Options.UseTextOptions = true;
            colPercent.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            colPercent.Caption = StringLookup.cud(17183);
            colPercent.DisplayFormat.FormatString = StringLookup.cud(16545);
            colPercent.DisplayFormat.FormatType = FormatType.DateTime;
            colPercent.FieldName = StringLookup.cud(16564);
            colPercent.Name = StringLookup.cud(16569);
            colPercent.OptionsColumn.AllowFocus = false;
            colPercent.OptionsColumn.FixedWidth = true;
            colPercent.Visible = true;
            colPercent.VisibleIndex = 5;
            colPercent.Width = 87;

            gridColumn12.AppearanceCell.Options.UseTextOptions = true;
            gridColumn12.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gridColumn12.Caption = StringLookup.cud(16529);
            gridColumn12.DisplayFormat.FormatString = StringLookup.cud(16670);
            gridColumn12.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn12.Name = StringLookup.cud(16623);
            gridColumn12.OptionsColumn.AllowFocus = false;
            gridColumn12.Visible = true;
            gridColumn12.VisibleIndex = 6;
            gridColumn12.Width = 49;

            gridColumn5.Caption = StringLookup.cud(16653);
            gridColumn5.DisplayFormat.FormatString = StringLookup.cud(16670);
            gridColumn5.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn5.FieldName = StringLookup.cud(16736);
            gridColumn5.Name = StringLookup.cud(16757);
            gridColumn5.OptionsColumn.AllowFocus = false;
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 7;
            gridColumn5.Width = 54;

            gridColumn7.AppearanceCell.Options.UseTextOptions = true;
            gridColumn7.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gridColumn7.Caption = StringLookup.cud(16717);
            gridColumn7.DisplayFormat.FormatString = StringLookup.cud(17120);
            gridColumn7.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn7.FieldName = StringLookup.cud(16723);
            gridColumn7.Name = StringLookup.cud(16583);
            gridColumn7.OptionsColumn.AllowFocus = false;
            gridColumn7.OptionsEditForm.Visible = DefaultBoolean.False;
            gridColumn7.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, StringLookup.cud(16723), StringLookup.cud(16604)) });
            gridColumn7.Visible = true;
            gridColumn7.VisibleIndex = 8;
            gridColumn7.Width = 70;

            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1, layoutControlItem5, layoutControlItem4, emptySpaceItem1, layoutControlItem6 });
            layoutControlGroup1.Name = StringLookup.cud(16423);
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new Size(412, 169);
            layoutControlGroup1.TextVisible = false;

            layoutControlItem1.Control = gridControlItem;
            layoutControlItem1.Location = new Point(0, 17);
            layoutControlItem1.Name = StringLookup.cud(16416);
            layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem1.Size = new Size(412, 152);
            layoutControlItem1.Text = StringLookup.cud(23566);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;

            layoutControlItem5.Control = roleLabelControl;
            layoutControlItem5.Location = new Point(0, 0);
            layoutControlItem5.Name = StringLookup.cud(16952);
            layoutControlItem5.Size = new Size(310, 17);
            layoutControlItem5.Text = StringLookup.cud(16915);
            layoutControlItem5.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItem5.TextSize = new Size(25, 13);
            layoutControlItem5.TextToControlDistance = 5;

            layoutControlItem4.Control = label1;
            layoutControlItem4.Location = new Point(311, 0);
            layoutControlItem4.Name = StringLookup.cud(16925);
            layoutControlItem4.Size = new Size(81, 17);
            layoutControlItem4.Text = StringLookup.cud(16870);
            layoutControlItem4.TextSize = new Size(74, 13);

            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(310, 0);
            emptySpaceItem1.MinSize = new Size(1, 1);
            emptySpaceItem1.Name = StringLookup.cud(16886);
            emptySpaceItem1.Size = new Size(1, 17);
            emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem1.Text = StringLookup.cud(23566);
            emptySpaceItem1.TextSize = new Size(0, 0);

            layoutControlItem6.Control = simpleButton1;
            layoutControlItem6.Location = new Point(392, 0);
            layoutControlItem6.MaxSize = new Size(20, 17);
            layoutControlItem6.MinSize = new Size(1, 1);
            layoutControlItem6.Name = StringLookup.cud(16855);
            layoutControlItem6.Size = new Size(20, 17);
            layoutControlItem6.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem6.Text = StringLookup.cud(23566);
            layoutControlItem6.TextSize = new Size(0, 0);
            layoutControlItem6.TextVisible = false;

            gridControlLog.Dock = DockStyle.Fill;
            gridControlLog.Location = new Point(0, 0);
            gridControlLog.MainView = var_GridView2;
            gridControlLog.Name = StringLookup.cud(17406);
            gridControlLog.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemLookUpEdit1, repositoryItemMemoEdit1 });
            gridControlLog.Size = new Size(412, 136);
            gridControlLog.TabIndex = 2;
            gridControlLog.ViewCollection.AddRange(new BaseView[] { var_GridView2 });

            var_GridView2.Columns.AddRange(new GridColumn[] { gridColumn8, gridColumn9, gridColumn10, gridColumn11 });
            var_GridView2.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            var_GridView2.GridControl = gridControlLog;
            var_GridView2.Name = StringLookup.cud(17358);
            var_GridView2.OptionsBehavior.ReadOnly = true;
            var_GridView2.OptionsCustomization.AllowColumnResizing = false;
            var_GridView2.OptionsCustomization.AllowGroup = false;
            var_GridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            var_GridView2.OptionsSelection.MultiSelect = true;
            var_GridView2.OptionsView.RowAutoHeight = true;
            var_GridView2.OptionsView.ShowGroupPanel = false;
            var_GridView2.OptionsView.ShowIndicator = false;
            var_GridView2.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            var_GridView2.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(gridColumn8, DevExpress.Data.ColumnSortOrder.Ascending) });
            var_GridView2.CustomDrawCell += var_GridView_CustomDrawCell1;
            var_GridView2.DoubleClick += var_GridView2_DoubleClick;

            gridColumn8.AppearanceCell.Font = new Font(StringLookup.cud(17253), 6.5F);
            gridColumn8.AppearanceCell.Options.UseFont = true;
            gridColumn8.AppearanceHeader.Font = new Font(StringLookup.cud(17253), 6.5F);
            gridColumn8.AppearanceHeader.Options.UseFont = true;
            gridColumn8.Caption = StringLookup.cud(17037);
            gridColumn8.DisplayFormat.FormatString = StringLookup.cud(17046);
            gridColumn8.DisplayFormat.FormatType = FormatType.DateTime;
            gridColumn8.FieldName = StringLookup.cud(16680);
            gridColumn8.MaxWidth = 60;
            gridColumn8.MinWidth = 50;
            gridColumn8.Name = StringLookup.cud(16689);
            gridColumn8.OptionsColumn.AllowEdit = false;
            gridColumn8.OptionsColumn.AllowGroup = DefaultBoolean.False;
            gridColumn8.OptionsColumn.AllowSize = false;
            gridColumn8.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn8.OptionsColumn.FixedWidth = true;
            gridColumn8.Visible = true;
            gridColumn8.VisibleIndex = 0;
            gridColumn8.Width = 60;

            gridColumn9.AppearanceCell.Font = new Font(StringLookup.cud(17253), 6.5F);
            gridColumn9.AppearanceCell.Options.UseFont = true;
            gridColumn9.AppearanceHeader.Font = new Font(StringLookup.cud(17253), 6.5F);
            gridColumn9.AppearanceHeader.Options.UseFont = true;
            gridColumn9.Caption = StringLookup.cud(16986);
            gridColumn9.ColumnEdit = repositoryItemLookUpEdit1;
            gridColumn9.FieldName = StringLookup.cud(16986);
            gridColumn9.MaxWidth = 60;
            gridColumn9.Name = StringLookup.cud(16804);
            gridColumn9.OptionsColumn.AllowEdit = false;
            gridColumn9.OptionsColumn.AllowGroup = DefaultBoolean.False;
            gridColumn9.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn9.Width = 42;

            repositoryItemLookUpEdit1.AutoHeight = false;
            repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringLookup.cud(16821), StringLookup.cud(23566)) });
            repositoryItemLookUpEdit1.DisplayMember = StringLookup.cud(16821);
            repositoryItemLookUpEdit1.Name = StringLookup.cud(16829);
            repositoryItemLookUpEdit1.ShowFooter = false;
            repositoryItemLookUpEdit1.ShowHeader = false;
            repositoryItemLookUpEdit1.ValueMember = StringLookup.cud(16796);

            gridColumn10.AppearanceCell.Font = new Font(StringLookup.cud(17253), 6.5F);
            gridColumn10.AppearanceCell.Options.UseFont = true;
            gridColumn10.AppearanceHeader.Font = new Font(StringLookup.cud(17253), 6.5F);
            gridColumn10.AppearanceHeader.Options.UseFont = true;
            gridColumn10.Caption = StringLookup.cud(17260);
            gridColumn10.FieldName = StringLookup.cud(17266);
            gridColumn10.MaxWidth = 60;
            gridColumn10.MinWidth = 30;
            gridColumn10.Name = StringLookup.cud(17275);
            gridColumn10.OptionsColumn.AllowEdit = false;
            gridColumn10.OptionsColumn.AllowGroup = DefaultBoolean.False;
            gridColumn10.OptionsColumn.AllowSize = false;
            gridColumn10.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn10.OptionsColumn.FixedWidth = true;
            gridColumn10.Visible = true;
            gridColumn10.VisibleIndex = 1;
            gridColumn10.Width = 60;

            gridColumn11.AppearanceCell.Font = new Font(StringLookup.cud(17253), 6.5F);
            gridColumn11.AppearanceCell.Options.UseFont = true;
            gridColumn11.AppearanceHeader.Font = new Font(StringLookup.cud(17253), 6.5F);
            gridColumn11.AppearanceHeader.Options.UseFont = true;
            gridColumn11.Caption = StringLookup.cud(17239);
            gridColumn11.ColumnEdit = repositoryItemMemoEdit1;
            gridColumn11.FieldName = StringLookup.cud(17239);
            gridColumn11.Name = StringLookup.cud(17247);
            gridColumn11.OptionsColumn.AllowEdit = false;
            gridColumn11.OptionsColumn.AllowGroup = DefaultBoolean.False;
            gridColumn11.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn11.Visible = true;
            gridColumn11.VisibleIndex = 2;
            gridColumn11.Width = 290;

            repositoryItemMemoEdit1.Name = StringLookup.cud(17066);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupControl);
            Name = StringLookup.cud(16390);
            Size = new Size(416, 332);
            Load += OnlineDeviceProviderServer_Load;
            ((ISupportInitialize)groupControl).EndInit();
            groupControl.ResumeLayout(false);
            ((ISupportInitialize)splitContainerControl).EndInit();
            splitContainerControl.ResumeLayout(false);
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)gridControlItem).EndInit();
            ((ISupportInitialize)var_GridView).EndInit();
            ((ISupportInitialize)repositoryItemImageComboBox1).EndInit();
            ((ISupportInitialize)imageCollection1).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlItem5).EndInit();
            ((ISupportInitialize)layoutControlItem4).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)layoutControlItem6).EndInit();
            ((ISupportInitialize)gridControlLog).EndInit();
            ((ISupportInitialize)var_GridView2).EndInit();
            ((ISupportInitialize)repositoryItemLookUpEdit1).EndInit();
            ((ISupportInitialize)repositoryItemMemoEdit1).EndInit();
            ResumeLayout(false);
        }
    }
}
