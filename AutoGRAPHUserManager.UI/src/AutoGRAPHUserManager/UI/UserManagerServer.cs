/*
 * Lets an operator connect to a server and manage its user accounts from a Windows Forms control.
 * LoadUsers builds a data loader from the host settings and the credentials typed into the form.
 * It blocks until the caller's own record and the list of logins arrive, then binds a flat array
 * of user items to the user tree. A second request for every login's details finishes in the
 * background, where OnUsersLoaded replaces the login lookup and hands a tree refresh back to the
 * UI thread through Invoke. ControlState and IsBusy route enable changes through Invoke as well,
 * and changing tabs either syncs files or saves the current user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHUserManager.UI
{
    public partial class UserManagerServer : UserControl
    {
        private const string RoleNameKey = "AGNETRoleName";
        /// <summary>
        /// Supplies the proxy provider that LoadUsers wraps the data loader with. It must be
        /// assigned before LoadUsers runs; a null value there is caught and reported as a server
        /// error.
        /// </summary>
        public AGInterfaces.UI.IAutoGRAPHShell shellProvider;
        /// <summary>
        /// Backing value for ControlState, stored before the UI update is invoked, so the getter
        /// returns the requested state at once.
        /// </summary>
        private bool controlStateValue;
        /// <summary>
        /// Host and Port are read by LoadUsers when building the data loader, so this must be set
        /// before connecting.
        /// </summary>
        public HostSetting Server;
        /// <summary>
        /// Replaced on every LoadUsers call, so requests and continuations started afterwards use
        /// the newest connection.
        /// </summary>
        private IDataLoader dataLoader;
        /// <summary>
        /// Serials of the signed-in account, taken from the first record returned for its own
        /// login.
        /// </summary>
        private int[] userSerials;
        [Translatable]
        public string StrUserNotFound = "User not found";
        [Translatable]
        public string StrServerError = "Server error";
        [Translatable]
        public string StrDeleteUserQuery = "Do you want to delete user \"{0}\" ?";
        [Translatable]
        public string StrDeleteError = "Failed to delete user \"{0}\":\r\n{1}";
        [Translatable]
        public string StrSavingError = "Failed to save user data.";
        [Translatable]
        public string StrSavingOK = "User data succesfully saved.";
        [Translatable]
        public string StrPassMismatched = "Passwords mismatched";
        [Translatable]
        public string StrCommonFiles = "Common";
        [Translatable]
        public string StrUserFiles = "User";
        [Translatable]
        public string StrUsers = "Users";
        [Translatable]
        public string StrOldServer = "The server version is too old. Some features are not available.";
        [Translatable]
        public string StrCancel = "Cancel";
        [Translatable]
        public string StrInvalidResponse = "Invalid server response";
        [Translatable]
        public string StrLoadingFile = "Loading file";
        [Translatable]
        public string StrCantReadFileList = "Can't read file-list";
        [Translatable]
        public string StrSelected = ". Selected";
        [Translatable]
        public string StrAddAll = "Can't read file-list";
        [Translatable]
        public string StrRemoveAll = "Remove selected?";
        [Translatable]
        public string StrDownloadFile = "Download selected log file";
        [Translatable]
        public string StrDeviceMatrix = "Device matrix file";
        [Translatable]
        public string StrSourceUserFiles = "Server";
        [Translatable]
        public string StrSourceDevOutbound = "Outbound";
        [Translatable]
        public string StrSourceDevInbound = "Inbound";
        [Translatable]
        public string StrSourcePhoto = "Face photo";
        [Translatable]
        public string StrSourceConf = "Configuration";
        private string messageCaption = "You may encounter serious issues if your AccessClient is of v4.9+ or AccessBridgeUtility is of v1.5+";
        private Dictionary<CheckEdit, UserRights> checkRightsMap = new Dictionary<CheckEdit, UserRights>();
        /// <summary>
        /// Keyed by login. It stays empty until the background load in OnUsersLoaded completes, and
        /// is reset to empty if that load faults or is canceled.
        /// </summary>
        private Dictionary<string, ResponseUser> usersByLogin = new Dictionary<string, ResponseUser>();
        private string selectedLogin = "";
        private readonly Version minimumVersion = new Version(5, 2, 5, 0);
        private readonly ManualResetEvent busyEvent = new ManualResetEvent(false);
        private IContainer components;
        private TreeList userTree;
        private SimpleButton addButton;
        private SimpleButton removeUserButton;
        private LayoutControl mainLayoutControl;
        private SimpleButton weekScheduleButton;
        private TimeEdit startTimeEdit;
        private DateEdit startDateEdit;
        private CheckEdit activeToCheck;
        private TimeEdit endTimeEdit;
        private DateEdit endDateEdit;
        private CheckEdit activeFromCheck;
        private TextEdit emailEdit;
        private CheckEdit customRightsCheck;
        private CheckEdit readRightCheck;
        private CheckEdit rightCheckThree;
        private CheckEdit editCheck;
        private CheckEdit deviceRightCheck;
        private TextEdit loginEdit;
        private TextEdit passwordEdit;
        private LayoutControlGroup credentialsGroup;
        private SimpleButton assignButton;
        private SimpleButton addButton2;
        private SimpleButton removeButton;
        private SimpleButton clearButton;
        private TextEdit confirmPasswordEdit;
        private SimpleButton generateButton;
        private LayoutControlItem saveItem;
        private LayoutControlItem cancelItem;
        private TextEdit repeatPasswordEdit;
        private TextEdit passwordEdit2;
        private LayoutControlGroup serverGroup;
        private LayoutControlItem serverLoginItem;
        private LayoutControlItem serverPasswordItem;
        private DXValidationProvider validationProvider;
        private SimpleButton connectButton;
        private LayoutControlItem connectItem;
        private GridControl assignedGrid;
        private GridView assignedView;
        private GridControl availableDeviceGrid;
        private GridView availableView;
        private GridColumn rightsNameColumn;
        private GridColumn rightsValueColumn;
        private LayoutControlItem userGridItem;
        private LayoutControlItem rightsGridItem;
        private LayoutControlItem addItem;
        private LayoutControlItem removeItem;
        private LayoutControlItem moveUpItem;
        private LayoutControlItem moveDownItem;
        private LayoutControlItem exportItem;
        private LayoutControlItem importItem;
        private LayoutControlItem refreshItem;
        private LayoutControlGroup filesGroup;
        private LayoutControlItem fileListItem;
        private LayoutControlItem fileNameItem;
        private LayoutControlItem fileSizeItem;
        private LayoutControlItem fileDateItem;
        private LayoutControlItem fileTypeItem;
        private LayoutControlItem fileOwnerItem;
        private LayoutControlItem fileRightsItem;
        private LayoutControlItem fileStatusItem;
        private LayoutControlItem fileNotesItem;
        private GridColumn enabledColumn;
        private RepositoryItemCheckEdit enabledCheckRepository;
        public LayoutControlGroup groupINFO_CAPTION;
        private SimpleButton infoButton;
        private LayoutControlItem infoItem;
        private TabbedControlGroup mainTabbedGroup;
        private LayoutControlGroup commonFilesGroup;
        private LayoutControlGroup filesLayoutGroup;
        private TreeList fileTree;
        private LayoutControlItem treeListItem;
        private TreeListColumn nameColumn;
        private TreeListColumn treeSizeColumn;
        private TreeListColumn statusColumn;
        private TreeListColumn checkColumn;
        private RepositoryItemCheckEdit treeCheckRepository;
        private ImageCollection imageCollection;
        private SimpleButton applyButton;
        private LayoutControlItem openFileItem;
        private OpenFileDialog importDialog;
        private TreeListColumn treeStatusColumn;
        private GridColumn gridStatusColumn;
        private TreeListColumn nameColumn2;
        private TreeListColumn treeNotesColumn;
        private TextEdit domainEdit;
        private LayoutControlItem searchItem;
        private LayoutControlGroup searchGroup;
        private LayoutControlItem searchButtonItem;
        private LayoutControlItem clearSearchItem;
        private LayoutControlItem exportButtonItem;
        private LayoutControlItem importButtonItem;
        private LayoutControlItem saveButtonItem;
        private LayoutControlItem closeButtonItem;
        private GridColumn gridNameColumn;
        private GridColumn gridLoginColumn;
        private GridColumn gridRightsColumn;
        private EmptySpaceItem spacerItem;
        private TreeListColumn sizeColumn;
        private ProgressBarControl progressBar;
        private LayoutControlItem progressItem;
        private CheckEdit exportCheck;
        private LayoutControlItem overwriteItem;
        private GridColumn gridSizeColumn;
        private RepositoryItemButtonEdit browseEditRepository;
        private SaveFileDialog saveDialog;
        private EmptySpaceItem spacerTwoItem;
        /// <summary>
        /// DodgerBlue at alpha 128 of 255, roughly half opaque, so whatever it is drawn over shows
        /// through.
        /// </summary>
        private readonly Color highlightColor = Color.FromArgb(128, Color.DodgerBlue);
        public string StrVersion = "Version";
        public string StrSupportCompression = "Supports compression";
        public string StrSupportProperties = "Supports license information";
        public string StrSupportKeepAlive = "Supports keep-Alive";
        public string StrUnknown = "Unknown";
        public string StrYes = "Yes";
        public string StrNo = "No";
        private BarManager barManager;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarButtonItem copyItem;
        private BarButtonItem deleteUserBarItem;
        private PopupMenu gridPopupMenu;
        private BarButtonItem exportBarItem;
        private BarButtonItem importBarItem;
        private BarButtonItem refreshBarItem;
        private BarButtonItem copyUserItem;
        private BarButtonItem clearAllBarItem;
        private BarButtonItem copyBarItem;
        private PopupMenu rightsContextMenu;
        private TreeListColumn serialsColumn;
        private SimpleButton cancelButton;
        private LayoutControlItem helpItem;
        private EmptySpaceItem spacerThreeItem;
        private SimpleButton applyButton2;
        private LayoutControlItem logItem;
        private LabelControl statusLabel;
        private LabelControl hintLabel;
        private CheckEdit activeCheck;
        private CheckEdit adminCheck;
        private CheckEdit readCheck;
        private CheckEdit writeCheck;
        private CheckEdit deleteCheck;
        private CheckEdit exportCheck2;
        private CheckEdit importCheck;
        private CheckEdit printCheck;
        private CheckEdit mailCheck;
        private CheckEdit shareCheck;
        private LayoutControlGroup flagsGroup;
        private LayoutControlItem activeItem;
        private LayoutControlItem adminItem;
        private LayoutControlItem readItem;
        private LayoutControlItem writeItem;
        private LayoutControlItem deleteItem;
        private LayoutControlItem exportItemFlag;
        private LayoutControlItem importItemFlag;
        private LayoutControlItem printItem;
        private LayoutControlItem mailItem;
        private LayoutControlItem shareItem;
        private LayoutControlItem extraItem;
        private LayoutControlItem extraTwoItem;
        private EmptySpaceItem spacerFourItem;
        private LabelControl loginLabel;
        private LabelControl passwordLabel;
        private LabelControl confirmLabel;
        private LabelControl serverLabel;
        private LabelControl portLabel;
        private LayoutControlItem loginLabelItem;
        private LayoutControlItem passwordLabelItem;
        private LayoutControlItem confirmLabelItem;
        private LayoutControlItem serverLabelItem;
        private LayoutControlItem portLabelItem;
        private LabelControl rightsLabel;
        private CheckEdit selectAllCheck;
        private CheckEdit clearAllCheck;
        private LayoutControlItem selectAllItem;
        private LayoutControlItem clearAllItem;
        private LayoutControlItem rightsButtonsItem;
        private EmptySpaceItem spacerFiveItem;
        private LabelControl expiryLabel;
        private CheckEdit expiryCheck;
        private CheckEdit lockCheck;
        private LayoutControlItem expiryItem;
        private LayoutControlItem lockItem;
        private LayoutControlItem optionsItem;
        private EmptySpaceItem spacerSixItem;
        private LabelControl roleLabel;
        private LayoutControlItem roleLabelItem;
        private LookUpEdit fileSourceLookUp;
        private LayoutControlItem roleItem;
        private TreeListColumn actionColumn;
        private FolderBrowserDialog folderBrowserDialog;
        private GridColumn gridRoleColumn;
        private GridColumn gridIdColumn;

        /// <summary>
        /// InitializeComponent creates and lays out the designer fields such as userTree and the
        /// edits, so nothing may touch them before it returns.
        /// </summary>
        public UserManagerServer() { InitializeComponent(); }

        /// <summary>
        /// Write-only. Setting it never stores the value here; it only asks the invoker to update
        /// the group state.
        /// </summary>
        private bool IsBusy
        {
            set
            {
                // The invoker carries the owner and the flag so the update can run as a
                // parameterless Action through Invoke. Invoke blocks the caller until the UI
                // thread has run it.
                BusyInvoker invoker = new BusyInvoker();
                invoker.owner = this;
                invoker.enabled = value;
                this.Invoke(new Action(invoker.UpdateGroupEnabled));
            }
        }

        /// <summary>
        /// Reading returns the stored flag without touching the UI. Writing stores the flag first,
        /// then applies it on the UI thread through Invoke.
        /// </summary>
        public bool ControlState {
            get => controlStateValue;
            set {
                ControlStateInvoker invoker = new ControlStateInvoker();
                invoker.owner = this;
                invoker.enabled = value;
                controlStateValue = invoker.enabled;
                this.Invoke(new Action(invoker.ApplyEnabledState));
            }
        }

        /// <summary>
        /// Returns null when the tree is not bound to a UserItem array, has no focused node, or the
        /// focused node Id is negative.
        /// </summary>
        private AGInterfaces.Classes.UserItem SelectedUser
        {
            get
            {
                AGInterfaces.Classes.UserItem[] items = userTree.DataSource as AGInterfaces.Classes.UserItem[];
                if (items == null || userTree.FocusedNode == null || userTree.FocusedNode.Id < 0)
                    return null;
                // Relies on the node Id matching the position of the item in the bound array,
                // which holds because LoadUsers binds the array directly as the DataSource.
                return items[userTree.FocusedNode.Id];
            }
        }

        /// <summary>
        /// Runs on the UI thread and blocks it while waiting for the first two requests. On success
        /// it re-enables the controls and leaves the tree focused on its first node.
        /// </summary>
        internal void LoadUsers() {
            // Controls stay disabled until the load succeeds; the catch blocks below do not turn
            // them back on.
            ControlState = false;
            try {
                connectButton.Enabled = false;
                // The login comes from passwordEdit2 and the password from repeatPasswordEdit. The
                // loader is wrapped by the shell's proxy provider for the user manager target.
                dataLoader = shellProvider.ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.v5, Server.Host, Server.Port, passwordEdit2.Text, repeatPasswordEdit.Text, false), ProxyTarget.UserManager);
                Task<IEnumerable<ResponseUser>> userTask = dataLoader.GetUserAsync(new string[] { passwordEdit2.Text });
                Task<IEnumerable<string>> loginsTask = dataLoader.GetUsersAsync(CancellationToken.None);
                // Not waited on: HandleVersionResult runs whenever the version reply arrives,
                // independently of the user load.
                dataLoader.GetServerVersionAsync().ContinueWith(HandleVersionResult);
                // A fault in either task surfaces here as an AggregateException, which the first
                // catch handles.
                Task.WaitAll(userTask, loginsTask);
                // Takes the first record returned for the signed-in login; an empty reply throws
                // here and is shown as a server error.
                userSerials = userTask.Result.First().Serials;
                string[] logins = loginsTask.Result.ToArray();
                // Administrators are rooted at a fixed resource string; any other account is
                // rooted at its own login.
                string rootLogin = userTask.Result.First().Rights.HasFlag(UserRights.Admin) ? StringResources.GetString(12151) : passwordEdit2.Text;
                // If the root login is already in the list, every login maps through
                // CreateUserItem. Otherwise the logins map through CreateUserItemAlt and a
                // synthetic root captioned with StrUsers is added. For example, with logins a and
                // b and a non-admin user c, the tree gets items for a and b plus a root item whose
                // Login is c and whose ParentLogin is empty.
                IEnumerable<AGInterfaces.Classes.UserItem> items = logins.Contains(rootLogin)
                    ? logins.Select(DelegateCache.SharedInstance.CreateUserItem)
                    : logins.Select(DelegateCache.SharedInstance.CreateUserItemAlt).Union(new AGInterfaces.Classes.UserItem[] { new AGInterfaces.Classes.UserItem(StrUsers) { Login = rootLogin, ParentLogin = "" } });
                AGInterfaces.Classes.UserItem[] userItems = items.ToArray();
                // Clearing the source first makes the tree drop its old nodes before binding the
                // new array.
                userTree.DataSource = null;
                userTree.DataSource = userItems;
                connectButton.Enabled = true;
                // Fetches full details for every login in the background. OnUsersLoaded runs on a
                // pool thread when the reply arrives, after this method has returned.
                dataLoader.GetUserAsync(logins).ContinueWith(OnUsersLoaded);
                // With no logins the details panel is cleared instead of focusing a node, even
                // though the synthetic root item may still be bound.
                if (logins.Any())
                    userTree.SetFocusedNode(userTree.Nodes[0]);
                else
                    ClearUserDetails();
                // Both setters go through Invoke; called from the UI thread, that runs them
                // synchronously.
                ControlState = true;
                IsBusy = false;
            } catch (AggregateException ex) {
                DevExpress.XtraEditors.XtraMessageBox.Show(StrServerError + Environment.NewLine + ex.InnerException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            } catch (Exception ex) {
                DevExpress.XtraEditors.XtraMessageBox.Show(StrServerError + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs on a pool thread as a continuation of the details request, so only the dictionary
        /// swap happens off the UI thread.
        /// </summary>
        private void OnUsersLoaded(Task<IEnumerable<ResponseUser>> usersTask) {
            // A canceled or faulted request yields an empty lookup instead of an exception. A
            // duplicate login in the reply makes ToDictionary throw, and because that happens
            // before the try it is not swallowed.
            usersByLogin = usersTask.IsCanceled || usersTask.IsFaulted ? new Dictionary<string, ResponseUser>() : usersTask.Result.ToDictionary(ResponseUser => ResponseUser.Login, ResponseUser => ResponseUser);
            // Invoke throws if the control has no window handle or has been disposed, for example
            // when the form closes before the reply arrives. Such errors are swallowed, and the
            // lookup stays updated without a refresh.
            try {
                this.Invoke(new Action(RefreshTreeState));
            } catch {
            }
        }

        /// <summary>
        /// Any tab change away from the files page saves the current user, including switches
        /// between other tabs.
        /// </summary>
        private void OnTabChanged(object sender, EventArgs e) {
            // Entering the files page syncs the file list instead of saving.
            if (mainTabbedGroup.SelectedTabPage == filesLayoutGroup) SyncFiles();
            else SaveUser();
        }
    }
}
