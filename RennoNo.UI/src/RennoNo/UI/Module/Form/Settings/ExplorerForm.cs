using RennoNo;
using RennoNo.Module.Settings;
using RennoNo.UI.Controls;
using RennoNo.UI.Module.Form.ExplorerItems;
using RennoNo.UI.Module.Form.Settings;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Properties;
using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraLayout;
using ServerProtocol;
using ServerProtocol.Structure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        private const int DefaultRetryCount = 3;
        private const string ServerListKey = "serverlist";
        private const string ServerKey = "server";
        private const string UserKey = "user";
        private const string DeviceKey = "device";
        private const string FolderKey = "folder";
        private const string FileKey = "file";
        private const string TickIconName = "tick";
        private const string WarningIconName = "warning";
        private const string StatusRedIconName = "statusred";
        private const string StatusGreenIconName = "statusgreen";
        private const string StatusGreyIconName = "statusgrey";
        private const int MaxRetryCount = 3;
        private const int PageSize = 50;
        private const int MaxRecentItems = 50;

        public string TranslatedModuleName
        {
            get => this.moduleName;
            set => this.moduleName = value;
        }

        private int SelectedViewStyleIndex
        {
            get => this.styleLookUp.ItemIndex;
            // Clamps the requested index into [0, listCount - 1]. With 8 styles, -3 becomes 0 and
            // 12 becomes 7. If the list is empty, index ends as -1.
            set
            {
                // Assumes the lookup's DataSource is already an IList; before BindStyles has run
                // this cast or Count would fail.
                int listCount = ((IList)this.styleLookUp.Properties.DataSource).Count;

                int index;

                if (value < 0)
                {
                    index = 0;
                }
                else
                {
                    index = value;
                }

                if (index >= listCount)
                {
                    index = listCount - 1;
                }

                // Written only on a real change, so the lookup's change handlers do not fire for a
                // no-op assignment.
                if (this.styleLookUp.ItemIndex != index)
                {
                    this.styleLookUp.ItemIndex = index;
                }
            }
        }

        private DirectoryCollection DirectoryDataSource
        {
            // Null-safe read: returns null when the grid is bound to anything that is not a
            // DirectoryCollection, so callers must check the result.
            get => this.gridControl.DataSource as DirectoryCollection;
            set
            {
                // A null value is ignored rather than clearing the grid, and re-assigning the
                // bound collection is a no-op, so no handlers are attached twice.
                if (value == null
                    || this.gridControl.DataSource == (object)value)
                {
                    return;
                }

                // Raised before the old collection is released, so listeners still see the
                // outgoing source.
                this.OnDataSourceChanging();

                // Reads the property getter, so oldValue is null when the previous source was not
                // a DirectoryCollection and that source is then neither released nor unhooked.
                DirectoryCollection oldValue = this.DirectoryDataSource;

                if (oldValue != null)
                {
                    // The old collection is released and all three handlers are detached, so an
                    // outgoing collection can no longer drive this grid's loading state or item
                    // list.
                    oldValue.Release();
                    oldValue.StateChanged -= this.UpdateLoadingState;
                    oldValue.RefreshException -= this.OnRefreshException;
                    oldValue.ListChanged -= this.OnItemsChanged;
                }

                this.gridControl.DataSource = value;

                ColumnVisibilityMode mode;

                // DeviceFileList is checked first; a type matching several branches takes the
                // first one that applies.
                if (value is DeviceFileList)
                {
                    mode = ColumnVisibilityMode.Files;
                }
                else if (value is DeviceCollection || value is ServerV3Node)
                {
                    mode = ColumnVisibilityMode.Devices;
                }
                else
                {
                    mode = ColumnVisibilityMode.Default;
                }

                this.SetColumnVisibility(mode);

                // Handlers are attached only after the grid is bound and columns are set, so an
                // event raised from here on sees the new columns.
                value.RefreshException += this.OnRefreshException;
                value.StateChanged += this.UpdateLoadingState;
                value.ListChanged += this.OnItemsChanged;

                // Syncs the loading indicator at once, since StateChanged fires only on later
                // changes.
                this.UpdateLoadingState(value, EventArgs.Empty);

                // A collection that is already loaded gets a synthetic Reset so the item view is
                // rebuilt; otherwise RaiseReset is asked to produce it on the collection's side.
                if (value.State == DirectoryCollectionState.Loaded)
                {
                    this.OnItemsChanged(value, new ListChangedEventArgs(ListChangedType.Reset, 0));
                }
                else
                {
                    value.RaiseReset(this);
                }

                // Last step, so button states reflect the new source and its current loading
                // state.
                this.UpdateButtonsStates();
            }
        }

        private ColumnView ActiveColumnView => (ColumnView)this.gridControl.MainView;

        /// <summary>
        /// True only while the grid view has focus and the focus is in its filter row or find
        /// panel.
        /// </summary>
        private bool IsFilterOrFindFocused
        {
            get
            {
                if (this.gridView.IsFocusedView)
                {
                    if (this.gridView.IsFilterRow(this.gridView.FocusedRowHandle)
                        || this.gridView.IsFindPanelFocused)
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// In the grid view, each selected handle is expanded by GetChildRowHandles and duplicates
        /// are dropped, so a row reached through several selected parents appears once. Other views
        /// return their own selection unchanged.
        /// </summary>
        private int[] SelectedRowHandles
        {
            get
            {
                if (this.ActiveColumnView == this.gridView)
                {
                    return this.gridView.GetSelectedRows()
                        .SelectMany(handle => this.GetChildRowHandles(handle))
                        .Distinct()
                        .ToArray();
                }

                return this.ActiveColumnView.GetSelectedRows();
            }
        }

        /// <summary>
        /// Reads the live settings form once it is initialized and falls back to the cached field
        /// before that. Despite the property name, the value returned is the "disallow" flag.
        /// </summary>
        private bool OldDataDownloadAllowed
        {
            get
            {
                if (this.loadingSettings != null && this.loadingSettings.Initialized)
                {
                    return this.loadingSettings.DisallowDownloadOldData;
                }

                return this.disallowDownloadOldData;
            }
        }

        /// <summary>
        /// Same source rule as OldDataDownloadAllowed: the settings form once it is initialized,
        /// else the cached field.
        /// </summary>
        private int OldDataAge
        {
            get
            {
                if (this.loadingSettings != null && this.loadingSettings.Initialized)
                {
                    return this.loadingSettings.AgeOfOldData;
                }

                return this.ageOfOldData;
            }
        }

        [Translatable]
        public string str_Servers = StringLookup.Get(14328);
        [Translatable]
        public string str_ListIsEmpty = StringLookup.Get(14272);
        [Translatable]
        public string str_Loading = StringLookup.Get(14290);
        [Translatable]
        public string str_RemoveItemsCaption = StringLookup.Get(14297);
        [Translatable]
        public string str_RemoveItemsQuestion = StringLookup.Get(14122);
        [Translatable]
        public string str_ForAll = StringLookup.Get(14089);
        [Translatable]
        public string str_ForAuthenticated = StringLookup.Get(14097);
        [Translatable]
        public string str_ForUnauthenticated = StringLookup.Get(14191);
        /// <summary>
        /// Order matters: SelectedViewStyleIndex clamps against this list's count, so adding or
        /// removing entries changes the valid index range.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] listOfStyles = new LookUpEditItem[]
        {
            new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.ExtraLargeIcons), StringLookup.Get(14203)),
            new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.LargeIcons), StringLookup.Get(14153)),
            new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.MediumIcons), StringLookup.Get(14173)),
            new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.SmallIcons), StringLookup.Get(13998)),
            new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.List), StringLookup.Get(14002)),
            new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Details), StringLookup.Get(14010)),
            new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Tiles), StringLookup.Get(13959)),
            new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Content), StringLookup.Get(13953))
        };
        [Translatable]
        public string str_CannotConnectToServer = StringLookup.Get(13963);
        [Translatable]
        public string str_AuthError = StringLookup.Get(14056);
        /// <summary>
        /// Two looked-up strings joined by a line break, shown as one message.
        /// </summary>
        [Translatable]
        public string str_UnknownError = StringLookup.Get(13863) + Environment.NewLine + StringLookup.Get(13878);
        [Translatable]
        public string str_FileSizeStatusDefault = StringLookup.Get(13874);
        [Translatable]
        public string str_FileSizeStatusDifferent = StringLookup.Get(13872);
        [Translatable]
        public string str_FileSizeStatusSame = StringLookup.Get(13830);

        private readonly DirectoryItemCollection explorerItems = new DirectoryItemCollection();
        private readonly Dictionary<string, int> indexByKey = new Dictionary<string, int>();

        private IAutoGRAPHShell autoGraphShell;
        private FileLoadingTaskNameFormats taskNameFormats;
        private IFileLoadingTaskProvider taskProvider;
        private IFileProvider fileProvider;
        private ILoadedFileHandler loadedFileHandler;
        private IDirectoryLocker directoryLocker;
        private IPhotoProvider photoProvider;
        private IPhotoDirectoryLocker photoDirectoryLocker;
        private ServerDeviceProvider serverDeviceProvider;
        private IProxyDataLoaderCreator proxyDataLoaderCreator;
        private List<Server> servers;
        private LoadingSettingsForm loadingSettings;
        private static readonly IComparer<string> nameComparer = StringComparer.CurrentCultureIgnoreCase;
        private static readonly IComparer<string> nameComparer2 = StringComparer.CurrentCultureIgnoreCase;
        private static readonly StringFormat textFormat;
        private Dictionary<int, ExplorerItemState> itemStateById;
        private bool disallowDownloadOldData;
        private int ageOfOldData;
        private string moduleName;

#if false // the designer part (ExplorerForm.Designer.cs) declares these controls: one copy is built
        private IContainer components;
        private BreadCrumbEdit breadCrumb;
        private GridControl gridControl;
        private SimpleButton backButton;
        private SimpleButton forwardButton;
        private SimpleButton moveForwardButton;
        private LookUpEdit styleLookUp;
        private ImageCollection largeImages;
        private ImageCollection smallImages;
        private ImageCollection extraSmallImages;
        private ImageCollection stateImages;
        private PopupMenu contextMenu;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private CustomGridView gridView;
        private GridColumn directoryColumn;
        private GridColumn nameColumn;
        private CustomBarButtonItem addServerItem;
        private CustomBarButtonItem refreshDevicesItem;
        private SimpleButton refreshButton;
        private GridColumn dateColumn;
        private RepositoryItemDateEdit dateEditRepository;
        private CustomBarButtonItem largeIconsItem;
        private CustomBarButtonItem detailsItem;
        private CustomBarButtonItem listItem;
        private LayoutControl layoutControl;
        private LayoutControlGroup rootGroup;
        private LayoutControlItem gridLayoutItem;
        private LayoutControlItem progressLayoutItem;
        private LayoutControlItem toolbarLayoutItem;
        private LayoutControlItem statusLayoutItem;
        private LayoutControlItem treeLayoutItem;
        private LayoutControlItem pathLayoutItem;
        private LayoutControlItem searchLayoutItem;
        private GridColumn dateColumn2;
        private GridColumn modifiedColumn;
        private GridColumn itemColumn;
        private CustomBarButtonItem newFolderItem;
        private WinExplorerView explorerView;
        private MarqueeProgressBarControl progressBar;
        private LayoutControlItem loadingLayoutItem;
        private GridColumn ownerColumn;
        private GridColumn countColumn;
        private SimpleButton loadButton;
        private SimpleButton editButton;
        private LayoutControlItem retryLayoutItem;
        private LayoutControlItem stopLayoutItem;
        private RepositoryItemImageComboBox statusComboBox;
        private CustomBarCheckItem showHiddenItem;
        private EmptySpaceItem leftSpacerItem;
        private EmptySpaceItem rightSpacerItem;
        private CustomBarButtonItem settingsItem;
        private DropDownButton viewDropDownButton;
        private LayoutControlItem dropDownLayoutItem;
        private PopupMenu viewMenu;
        private BarButtonItem backItem;
        private BarButtonItem forAllMenuItem;
        private BarButtonItem forAllSelectItem;
        private BarButtonItem forAllRadioItem;
        private BarButtonItem newItem;
        private BarButtonItem authenticatedItem;
        private BarButtonItem authenticatedMenuItem;
        private BarButtonItem propertiesItem;
        private BarManager barManager;
        private ImageCollection imageCollection;
        private BarSubItem fileMenu;
        private BarSubItem editMenu;
        private BarSubItem viewSubMenu;
        private BarSubItem toolsMenu;
        private BarSubItem sortMenu;
        private BarSubItem groupMenu;
        private CustomBarButtonItem exitItem;
        private SvgImageCollection svgImages;
        private SvgImageCollection svgToolbarImages;
        private GridColumn countColumn2;
        private GridColumn lastSeenColumn;
        private GridColumn fileCountColumn;
#endif

        public ExplorerForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// In the designer the services are not wired, so Init is skipped and only the controls are
        /// created.
        /// </summary>
        public ExplorerForm(IAutoGRAPHShell shellProvider, FileLoadingTaskNameFormats fileLoadingTaskNameFormats, IFileLoadingTaskProvider fileLoadingTaskProvider, IFileProvider fileProvider, ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, IPhotoProvider photoProvider, IPhotoDirectoryLocker photoDirectoryLocker, ServerDeviceProvider serverDeviceProvider, List<Server> servers, LoadingSettingsForm loadingSettingsForm, IProxyDataLoaderCreator dataLoaderCreator) : this()
        {
            if (this.DesignMode)
            {
                return;
            }

            Init(shellProvider, fileLoadingTaskNameFormats, fileLoadingTaskProvider, fileProvider, fileHandler, directoryLocker, photoProvider, photoDirectoryLocker, serverDeviceProvider, servers, loadingSettingsForm, dataLoaderCreator);
        }

        /// <summary>
        /// Every argument except shellProvider, loadingSettingsForm and dataLoaderCreator must be
        /// non-null. Those three are stored as given and may be null; the OldData properties handle
        /// a null settings form.
        /// </summary>
        public void Init(IAutoGRAPHShell shellProvider, FileLoadingTaskNameFormats fileLoadingTaskNameFormats, IFileLoadingTaskProvider fileLoadingTaskProvider, IFileProvider fileProvider, ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, IPhotoProvider photoProvider, IPhotoDirectoryLocker photoDirectoryLocker, ServerDeviceProvider serverDeviceProvider, List<Server> servers, LoadingSettingsForm loadingSettingsForm, IProxyDataLoaderCreator dataLoaderCreator)
        {
            // All checks run before any field is assigned, so a failed call leaves the form's
            // state untouched.
            if (fileLoadingTaskNameFormats is null)
            {
                throw new ArgumentNullException(nameof(fileLoadingTaskNameFormats));
            }

            if (fileLoadingTaskProvider is null)
            {
                throw new ArgumentNullException(nameof(fileLoadingTaskProvider));
            }

            if (fileProvider is null)
            {
                throw new ArgumentNullException(nameof(fileProvider));
            }

            if (fileHandler is null)
            {
                throw new ArgumentNullException(nameof(fileHandler));
            }

            if (directoryLocker is null)
            {
                throw new ArgumentNullException(nameof(directoryLocker));
            }

            if (photoProvider == null)
            {
                throw new ArgumentNullException(nameof(photoProvider));
            }

            if (photoDirectoryLocker == null)
            {
                throw new ArgumentNullException(nameof(photoDirectoryLocker));
            }

            if (serverDeviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serverDeviceProvider));
            }

            if (servers == null)
            {
                throw new ArgumentNullException(nameof(servers));
            }

            this.autoGraphShell = shellProvider;
            this.taskNameFormats = fileLoadingTaskNameFormats;
            this.taskProvider = fileLoadingTaskProvider;
            this.serverDeviceProvider = serverDeviceProvider;
            this.proxyDataLoaderCreator = dataLoaderCreator;
            this.loadingSettings = loadingSettingsForm;
            this.servers = servers;
            this.fileProvider = fileProvider;
            this.loadedFileHandler = fileHandler;
            this.directoryLocker = directoryLocker;
            this.photoProvider = photoProvider;
            this.photoDirectoryLocker = photoDirectoryLocker;

            // Image collections are filled and styles bound before the provider events are
            // subscribed, so a progress or list-change event arriving right away finds the visuals
            // ready.
            this.explorerView.ExtraLargeImages = this.largeImages;
            this.InitializeImageCollections();
            this.BindStyles();
            this.SetButtonTooltips();
            this.itemStateById = BuildNodeLookup();
            // Subscriptions are added on every call and never removed here; calling Init twice
            // attaches the handlers twice.
            this.taskProvider.FileLoadingProgress += this.OnFileLoadingProgress;
            this.taskProvider.FileLoaded += this.FileLoadingTaskProvider_FileLoaded;
            this.serverDeviceProvider.ServerListChanged += this.OnRefreshRequested;
        }

        /// <summary>
        /// Every image collection gets the same tree images, so an index taken from one collection
        /// refers to the same picture in the others.
        /// </summary>
        private void InitializeImageCollections()
        {
            this.AddTreeImages(this.largeImages);
            this.AddTreeImages(this.smallImages);
            this.AddTreeImages(this.extraSmallImages);
            this.AddTreeImages(this.stateImages);

            // The SVG collections are cleared first, so repeated calls do not stack duplicate keys
            // or entries.
            this.svgImages.Clear();
            this.svgImages.Add(StatusRedIconName, Resources.StatusRed);
            this.svgImages.Add(StatusGreenIconName, Resources.StatusGreen);
            this.svgImages.Add(StatusGreyIconName, Resources.StatusGrey);

            // These images are added by position, not by key, so code reading them by index
            // depends on this order.
            this.svgToolbarImages.Clear();
            this.svgToolbarImages.Add(Resources.Back);
            this.svgToolbarImages.Add(Resources.Forward);
            this.svgToolbarImages.Add(Resources.Up);
            this.svgToolbarImages.Add(Resources.Refresh);
            this.svgToolbarImages.Add(Resources.Cancel);

            // Runs last, after the SVG collections above are filled.
            this.BuildStatusImages();
        }
    }
}
