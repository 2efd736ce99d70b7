/*
 * Shows a dialog for entering a user name and password for one of several servers and, on request,
 * checking them against that server before the dialog closes. Choosing a server in leSelectServer
 * enables the connection group, applies that server's Windows sign-in rules and fills the name
 * list from its users with basic credentials. Choosing a listed name can then fill in its saved
 * password. Apply creates a data loader and runs authorization on a pool thread while a progress
 * panel replaces the settings, and _userListLoaded is the shared signal that lets a click on the
 * panel abandon the wait. OK closes the dialog only while the form is valid, after which
 * UserCredentials or User build the result from the fields, and the static helpers reopen the
 * dialog until the server accepts the replacement user.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraWaitForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;
using RennoNo.Module.Settings;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Form
{
    public partial class SetupUserForm : SetupFormBase
    {
        /// <summary>
        /// Holds the task returned by ContinueWith in btnApply_Click, so its status reaches
        /// RanToCompletion only after the panel has been hidden again. btnApply_Click checks it to
        /// refuse overlapping checks.
        /// </summary>
        private Task _updatingProcess;
        /// <summary>
        /// Shared between the UI thread and pool threads as the abandon signal for one Apply check.
        /// It is reset before the check, set by a click on the progress panel, and set again by the
        /// continuation once the check ends.
        /// </summary>
        private readonly ManualResetEventSlim _userListLoaded = new ManualResetEventSlim();
        /// <summary>
        /// Set only through the object initializer in EditUserCredentials, and read once in
        /// SetupUserForm_Load to show the invalid-credentials message.
        /// </summary>
        private bool _authError;
        private bool _winAuthAllow;
        /// <summary>
        /// Assigned once in the constructor, which rejects null. Each Apply asks it for a fresh
        /// data loader.
        /// </summary>
        private IProxyDataLoaderCreator _dataLoaderCreator;
        /// <summary>
        /// When non-null, SetupUserForm_Load centers the form over this control instead of relying
        /// on the designer start position.
        /// </summary>
        private Control _parentControl;
        private IContainer components;
        /// <summary>
        /// The controls and layout items below are created and wired in InitializeComponent. lcMain
        /// arranges them, and the code hides whole layout items or groups rather than the controls
        /// themselves.
        /// </summary>
        private TextEdit txbPassword;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private DevExpress.XtraLayout.LayoutControl lcMain;
        private LayoutControlGroup Root;
        private LayoutControlItem lciOkButton;
        private LayoutControlItem lciCancelButton;
        private CheckEdit cbxShowPassword;
        private CheckEdit cbxIsActiveUser;
        private LayoutControlItem lciIsActiveUser;
        private SimpleButton btnApply;
        private LayoutControlItem lciApplyButton;
        private CheckEdit cbxSavePassword;
        private EmptySpaceItem emptySpac1;
        private EmptySpaceItem emptySpac2;
        /// <summary>
        /// A borderless, unfocusable editor used as the message row. The constructor and
        /// ClearManualErrors clear its text, and UserPasswordForm_TextChanged hides its layout
        /// item, lciMessage, while that text is blank.
        /// </summary>
        private ButtonEdit btxUserName;
        private LayoutControlGroup lcgUserSettings;
        private LayoutControlItem lciSavePassword;
        private LayoutControlItem lciShowPassword;
        private LayoutControlGroup lciConnectionGroup;
        private ProgressPanel progressPanel;
        private LayoutControlItem lciProgressPanel;
        private LookUpEdit leSelectServer;
        private LayoutControlItem lcgSelectServer;
        /// <summary>
        /// Its Text becomes the user name in the credentials. Its list holds the names of the
        /// selected server's basic users.
        /// </summary>
        private ComboBoxEdit cmbUserName;

        /// <summary>
        /// Null whenever the form is not valid.
        /// </summary>
        public IUserCredentials UserCredentials => ImproveUserCredentials();
        /// <summary>
        /// Builds a new User from the current fields on every read. IsActive comes from the
        /// Connection allowed checkbox, which the designer checks by default.
        /// </summary>
        public User User
        {
            get
            {
                var userCredentials = ImproveUserCredentials();

                if (userCredentials is null)
                    return null;

                return new User
                {
                    UserCredentials = userCredentials,
                    IsActive = cbxIsActiveUser.Checked
                };
            }
        }
        /// <summary>
        /// Setting this reapplies the name mask and the Save password rules. It runs on every
        /// server change and once more in EditUserCredentials.
        /// </summary>
        public bool AllowWinAuth
        {
            get => _winAuthAllow;
            set
            {
                _winAuthAllow = value;

                // When Windows sign-in is not allowed, the name may not start with a backslash.
                // Otherwise any run of word characters is accepted.
                cmbUserName.Properties.Mask.EditMask = _winAuthAllow ? "\\w+" : @"(?!\\)\w+";

                // Save password doubles as the Windows sign-in switch: SetupUserForm_Shown reads
                // its state as isWinAuth, and Text_Validating skips the name and password checks
                // while it is checked.
                cbxSavePassword.Enabled = _winAuthAllow;

                // Save password cannot stay checked while the server does not support Windows
                // sign-in.
                if (!_winAuthAllow)
                    cbxSavePassword.Checked = false;
            }
        }
        /// <summary>
        /// Protected access to the same field that SetupUserForm_Load uses for centering.
        /// </summary>
        protected Control ParentControl
        {
            get => _parentControl;
            set => _parentControl = value;
        }

        /// <summary>
        /// Null while nothing is selected. The direct cast assumes each lookup item's Value member
        /// holds an IServerWithUsers, and a value of any other type throws InvalidCastException.
        /// </summary>
        private IServerWithUsers SelectedServer => (IServerWithUsers)leSelectServer.EditValue;
        /// <summary>
        /// Only users with basic credentials are offered. The list is empty when no server is
        /// selected or the server is not a ServerWithUsers.
        /// </summary>
        private List<IUser> NowLoadedUsers => (SelectedServer as ServerWithUsers)
                                                                                    ?.Users
                                                                                    .Where(x => x.UserCredentials is BasicUserCredentials)
                                                                                    .OfType<IUser>()
                                                                                    .ToList()
                                                                              ?? new List<IUser>();

        /// <summary>
        /// The error flag on Obsolete makes any compiled call to this constructor fail. It chains
        /// to the main constructor with a DefaultDataLoaderCreator and AddButtonType.Add.
        /// </summary>
        [Obsolete("Для переводов", true)]
        public SetupUserForm() : this(new DefaultDataLoaderCreator(), AddButtonType.Add)
        {

        }

        /// <summary>
        /// Public translatable texts. SetupUserForm_Load puts str_SelectServer and
        /// str_CheckingCredentials on controls, and the rest are passed to IndicateError.
        /// </summary>
        [Translatable] public string str_UserAlreadyExists = "Logon info already exists!";
        [Translatable] public string str_InvalidConnection = "Connection is not established!";
        [Translatable] public string str_InvalidCredentials = "Username or password uncorrected!";
        [Translatable] public string str_CorrectCredentials = "Username and password correct!";
        [Translatable] public string str_CheckingCredentials = "Checking Username and Password";
        [Translatable] public string str_SelectServer = "Select Server";

        public SetupUserForm(IProxyDataLoaderCreator dataLoaderCreator, AddButtonType addButtonType) : base(addButtonType)
        {
            // Runs before the null check, so the controls exist even when the constructor throws.
            // Every handler attached below needs them.
            InitializeComponent();

            if (dataLoaderCreator is null)
                throw new ArgumentNullException(nameof(dataLoaderCreator));

            _dataLoaderCreator = dataLoaderCreator;

            // Here cmbUserName also gets BaseEdit_TextChanged, in addition to
            // cmbUserName_FixPasswordLoad from the designer, so both run on each buffered edit.
            cmbUserName.KeyDown += TextEdit_DisableMask_KeyDown;
            txbPassword.Validating += BaseEdit_IsEmpty_Validating;
            cmbUserName.Validating += BaseEdit_IsEmpty_Validating;
            txbPassword.EditValueChanged += BaseEdit_TextChanged;
            cmbUserName.EditValueChanged += BaseEdit_TextChanged;
            // Starts the message row blank. UserPasswordForm_TextChanged hides lciMessage whenever
            // that text is blank.
            btxUserName.Text = string.Empty;
            // Matches the row's background to its container, so the message reads as plain text.
            btxUserName.BackColor = btxUserName.Parent.BackColor;
            txbPassword.KeyDown += UserPasswordForm_KeyDown;
        }

        /// <summary>
        /// Opens the dialog for a single fixed server and hides the active checkbox. Returns null
        /// when the dialog is not closed with OK.
        /// </summary>
        public static IUserCredentials EditUserCredentials(IAutoGRAPHShell shellProvider, IProxyDataLoaderCreator dataLoaderCreator, ServerWithUsers server, IUserCredentials oldUserCredentials, bool authError)
        {
            // The object initializer sets _authError before InitControl and LoadRecord run, and
            // SetupUserForm_Load reads it later when the dialog is shown.
            using (var setupUserForm = new SetupUserForm(dataLoaderCreator, AddButtonType.Ok)
                                    {
                                        ShellProvider = shellProvider,
                                        _authError = authError
                                    })
            {
                setupUserForm.InitControl(new List<ServerWithUsers> { server });
                shellProvider.TranslateForm(setupUserForm);
                setupUserForm.LoadRecord(oldUserCredentials);
                // Applied after LoadRecord, so when the server lacks Windows sign-in, Save
                // password ends unchecked whatever the loaded record held.
                setupUserForm.AllowWinAuth = server.SupportedAuthenticationTypes.HasFlag(AuthenticationType.WinAuthentication);
                setupUserForm.lciIsActiveUser.Visibility = LayoutVisibility.Never;

                if (shellProvider.ShowDialog(setupUserForm) != DialogResult.OK)
                    return null;

                // Read inside the using block while the controls still exist. btnOk_Click closes
                // with OK only on a valid form.
                return setupUserForm.UserCredentials;
            }
        }
        /// <summary>
        /// Returns the user that the server accepts as a replacement for oldUser, or null when any
        /// round is cancelled.
        /// </summary>
        public static User CreateCorrectUser(IAutoGRAPHShell shellProvider, IProxyDataLoaderCreator dataLoaderCreator, IServerWithUsers server, IUser oldUser = null, bool authError = false, Control parent = null)
        {
            // None for the first round, so the first dialog shows no duplicate error; after that
            // it holds the last CanReplace result. For example, renaming to a name that already
            // exists gives UserExists, the loop opens the dialog again with that entry, and it
            // ends once CanReplace returns None.
            ReplacingItemError error = ReplacingItemError.None;
            User newUserModel = null;

            // Reopens the dialog, prefilled with the last entry, until the server accepts the
            // replacement. The duplicate error is passed back in so the reopened dialog shows it.
            // A cancel at any round returns null.
            do
            {
                newUserModel = EditUser(shellProvider, dataLoaderCreator, server, newUserModel ?? oldUser, authError, error, true, true, parent);
                // The invalid-credentials message belongs to the first showing only.
                authError = false;

                if (newUserModel is null)
                    return null;

                // Compared against the original oldUser, not the previous attempt, so editing a
                // user into its own name is not reported as a duplicate.
                error = server.CanReplace(oldUser, newUserModel);
            }
            while (error != ReplacingItemError.None);

            return newUserModel;
        }

        /// <summary>
        /// Hides and disables the first editor button and turns AutoComplete off. With AutoComplete
        /// off, cmbUserName_FixPasswordLoad no longer fills in a saved password.
        /// </summary>
        private void cmbUserName_FixMask()
        {
            cmbUserName.Properties.Buttons[0].Visible = false;
            cmbUserName.Properties.Buttons[0].Enabled = false;
            cmbUserName.Properties.AutoComplete = false;
        }
        /// <summary>
        /// Returns null instead of credentials when validation fails, so every caller has to handle
        /// null.
        /// </summary>
        private IUserCredentials ImproveUserCredentials()
        {
            if (!IsValid())
                return null;

            // The arguments are, in order: the Save password state, the user name text, the
            // password text and the Show password state.
            return UserCredentialsCreator.CreateUserCredentials(cbxSavePassword.Checked, cmbUserName.Text, txbPassword.Text, cbxShowPassword.Checked);
        }

        protected override bool IsValid()
        {
            // Nothing is valid while no server is selected, because the connection group stays
            // disabled until then.
            return lciConnectionGroup.Enabled && base.IsValid();
        }
        /// <summary>
        /// Only the UserExists flag has a message. Any other flag set in error shows nothing.
        /// </summary>
        protected override void LoadErrors(ReplacingItemError error)
        {
            if (error == ReplacingItemError.None)
                return;

            if (error.HasFlag(ReplacingItemError.UserExists))
            {
                IndicateError(str_UserAlreadyExists, ErrorType.Critical);
            }
        }
        /// <summary>
        /// Clearing the text also hides the message row through UserPasswordForm_TextChanged.
        /// </summary>
        protected override void ClearManualErrors()
        {
            btxUserName.Text = string.Empty;
            DxErrorProvider.ClearErrors();
        }
        protected override void UpdateButtonsAvailable()
        {
            // Apply and OK share the same enablement rule.
            btnApply.Enabled = btnOk.Enabled = IsValid();
        }
        /// <summary>
        /// Pairs with SaveViewSettings. Both use UserSettingsWindowSize, so the dialog reopens at
        /// its last size.
        /// </summary>
        protected override void RestoreViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
            this.Size = setupWindowsSettings.UserSettingsWindowSize;
        }
        protected override void SaveViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
            setupWindowsSettings.UserSettingsWindowSize = this.Size;
        }

        /// <summary>
        /// Lets the wait in CheckCredentials return and drop the outcome. The authorization call
        /// itself keeps running to its end.
        /// </summary>
        private void CancelWaiting()
        {
            _userListLoaded.Set();
        }
        /// <summary>
        /// May be called from the task continuation on a pool thread, so the call is marshalled to
        /// the UI thread before layout items are touched.
        /// </summary>
        private void ShowPanelWait()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(ShowPanelWait));
                return;
            }

            lcgUserSettings.Visibility = LayoutVisibility.Never;
            lciProgressPanel.Visibility = LayoutVisibility.Always;
        }
        /// <summary>
        /// Reverse of ShowPanelWait. It is called from the continuation in btnApply_Click on a pool
        /// thread, hence the same marshalling.
        /// </summary>
        private void HidePanelWait()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(HidePanelWait));
                return;
            }

            lcgUserSettings.Visibility = LayoutVisibility.Always;
            lciProgressPanel.Visibility = LayoutVisibility.Never;
        }
        private void SetupUserForm_Load(object sender, EventArgs e)
        {
            var textEdit = leSelectServer.Properties;

            textEdit.NullText = str_SelectServer;
            progressPanel.Caption = str_CheckingCredentials;

            // With exactly one server the lookup is preselected and locked. The item is made
            // visible while the index is set, then its former visibility is restored. Setting the
            // index raises EditValueChanged, which enables the connection group.
            if (leSelectServer.Properties.DataSource is List<LookUpEditItem> sourceServers && sourceServers.Count == 1)
            {
                var visibility = lcgSelectServer.Visibility;

                lcgSelectServer.Visibility = LayoutVisibility.Always;
                leSelectServer.ItemIndex = 0;
                leSelectServer.Properties.Buttons[0].Visible = false;
                leSelectServer.Enabled = false;
                lcgSelectServer.Visibility = visibility;
            }
            else
            {
                // With no server or several, the connection group stays disabled until a server is
                // chosen, unless one is already selected.
                lciConnectionGroup.Enabled = SelectedServer != null;
            }

            // Runs after the group's Enabled state is final, since IsValid depends on it.
            UpdateButtonsAvailable();
            LoadErrors(Error);

            if (_authError)
                this.IndicateError(str_InvalidCredentials, ErrorType.Critical);

            // Cleared after it has been shown, so a replacement error appears only on the first
            // load.
            Error = ReplacingItemError.None;

            if (_parentControl != null)
            {
                // Centers the form over the parent. For example, a 400x300 parent and a 300x260
                // form give (50, 20) in parent coordinates, which is then converted to screen
                // coordinates.
                this.Location = _parentControl.PointToScreen(new Point(_parentControl.Size.Width / 2 - this.Size.Width / 2, _parentControl.Size.Height / 2 - this.Size.Height / 2));
            }

            // Any other AddButtonType keeps the designer caption Save on btnOk.
            switch (AddButtonType)
            {
                case AddButtonType.Apply:
                    btnOk.Text = str_Apply;
                    return;
                case AddButtonType.Ok:
                    btnOk.Text = str_Ok;
                    return;
            }
        }
        private void SetupUserForm_Shown(object sender, EventArgs e)
        {
            // Focus goes to Save password when it is checked. Otherwise it goes to the name box
            // when the name is blank or a password is present, and to the password box in the
            // remaining case. For example, name admin with an empty password puts focus on the
            // password box.
            bool isWinAuth = cbxSavePassword.Checked;

            if (isWinAuth)
            {
                cbxSavePassword.Focus();
                return;
            }

            var username = (string)cmbUserName.EditValue;
            var password = (string)txbPassword.EditValue;

            if (string.IsNullOrWhiteSpace(username) || !string.IsNullOrEmpty(password))
            {
                cmbUserName.Focus();
                return;
            }

            txbPassword.Focus();
        }
        /// <summary>
        /// Rebuilds the username list, sorted by text, for the newly selected server and reapplies
        /// the Windows sign-in rules.
        /// </summary>
        private void leSelectServer_EditValueChanged(object sender, EventArgs e)
        {
            lciConnectionGroup.Enabled = SelectedServer != null;

            // The pattern test yields false for a null server, so with no selection Windows
            // sign-in is off and Save password is cleared.
            AllowWinAuth = SelectedServer is IServer server && server.SupportedAuthenticationTypes.HasFlag(AuthenticationType.WinAuthentication);

            // Cleared first, so names from a previously selected server do not remain.
            cmbUserName.Properties.Items.Clear();

            // OrderBy uses the default culture-aware string order.
            cmbUserName.Properties.Items.AddRange(NowLoadedUsers
                                                      .Select(x => x.UserCredentials.GetUsernameText())
                                                      .OrderBy(x => x)
                                                      .ToArray());
        }
        /// <summary>
        /// The layout item of the sending control is hidden while that control's text is blank, so
        /// an empty message takes no space.
        /// </summary>
        private void UserPasswordForm_TextChanged(object sender, EventArgs e)
        {
            // Both the message row and the form itself raise this event. A sender without a
            // LayoutControlItem in lcMain is left alone.
            if (!(sender is Control control))
                return;

            if (!(lcMain.GetItemByControl(control) is LayoutControlItem layoutControl))
                return;

            layoutControl.Visibility = string.IsNullOrWhiteSpace(control.Text) ? LayoutVisibility.Never : LayoutVisibility.Always;
        }
        /// <summary>
        /// The saved password is filled in only when autocomplete is on and the typed name exactly
        /// matches a listed user. Show password is checked only if a saved password exists.
        /// </summary>
        private void cmbUserName_FixPasswordLoad(object sender, EventArgs e)
        {
            // Items.Contains compares EditValue with each listed name as objects, so only a
            // committed value equal to a listed string passes.
            if (cmbUserName.Properties.AutoComplete && cmbUserName.Properties.Items.Contains(cmbUserName.EditValue))
            {
                var user = NowLoadedUsers.FirstOrDefault(UserEqualsSelectedName);

                if (user?.UserCredentials is BasicUserCredentials basicUserCredentials)
                {
                    txbPassword.EditValue = basicUserCredentials.SavedPassword;
                    cbxShowPassword.Checked = !string.IsNullOrEmpty(basicUserCredentials.SavedPassword);
                }
            }

            // Runs on every buffered edit, whether or not a password was loaded.
            UpdateButtonsAvailable();
        }
        /// <summary>
        /// The password editor buffers EditValueChanged by 400 ms, so the buttons update after
        /// typing pauses.
        /// </summary>
        private void txbPassword_EditValueChanged(object sender, EventArgs e)
        {
            UpdateButtonsAvailable();
        }
        private void progressPanel_Click(object sender, EventArgs e)
        {
            CancelWaiting();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Allows only one check at a time. Clicks are ignored until the previous check,
            // including its continuation, has run to completion.
            if (_updatingProcess != null && _updatingProcess.Status != TaskStatus.RanToCompletion)
                return;

            // Null when the form is invalid, so nothing starts and the panel is not shown.
            var user = ImproveUserCredentials();

            if (user is null)
                return;

            // Swaps the settings group for the progress panel. The continuation swaps them back
            // whether the check succeeded, failed or was cancelled.
            ShowPanelWait();

            // Created on the UI thread from the current selection and a freshly built credentials
            // object. Edits made while the check runs do not reach this loader.
            var dataLoader = _dataLoaderCreator.Create(SelectedServer, user, ProxyTarget.Authorization);

            // Must be reset before the check starts. A set left over from an earlier run or cancel
            // would make WaitAny return at once and the new result would be thrown away.
            _userListLoaded.Reset();

            // ContinueWith with default options runs after CheckCredentials whether that succeeded
            // or faulted, so the settings group always comes back.
            _updatingProcess = Task
                                .Factory
                                .StartNew(() => CheckCredentials(dataLoader))
                                .ContinueWith(_ =>
                                {
                                    // Releases the helper task still blocked in
                                    // _userListLoaded.Wait() when authorization won the race.
                                    // Without this it would hold a thread-pool thread
                                    // indefinitely.
                                    _userListLoaded.Set();

                                    HidePanelWait();
                                });
        }
        /// <summary>
        /// Runs the authorization and a wait on _userListLoaded side by side and acts on whichever
        /// finishes first. Clicking the progress panel sets the event, so a cancelled check returns
        /// silently and its late result is dropped. A faulted authorization shows only the first
        /// inner exception's message. Otherwise the server code is shown: Ok as information,
        /// InvalidCredentials as critical, and any other code as a connection warning.
        /// </summary>
        private void CheckCredentials(IDataLoader dataLoader)
        {
            // Both tasks run on pool threads while this method, itself on a pool thread, blocks in
            // WaitAny.
            var authorizationTask = Task.Factory.StartNew(() => dataLoader.Authorization());
            var waitingTasks = new Task[] { authorizationTask, Task.Factory.StartNew(() => _userListLoaded.Wait()) };

            Task.WaitAny(waitingTasks);

            // The event is set only by a cancel at this point. The continuation in btnApply_Click
            // sets it only after this method has returned.
            if (_userListLoaded.IsSet)
                return;

            if (authorizationTask.Status == TaskStatus.Faulted)
            {
                // The task's AggregateException may wrap several exceptions, and only the first
                // message is shown.
                var exception = authorizationTask.Exception?.InnerExceptions.FirstOrDefault();

                if (exception != null)
                    XtraMessageBox.Show(exception.Message);

                return;
            }

            // Reaching this point means the wait task is still blocked, so the authorization has
            // finished without fault and Result returns at once.
            var result = authorizationTask.Result;

            if (result == ServerErrorCode.Ok)
            {
                IndicateError(str_CorrectCredentials, ErrorType.Information);
                return;
            }

            if (result == ServerErrorCode.InvalidCredentials)
            {
                IndicateError(str_InvalidCredentials, ErrorType.Critical);
                return;
            }

            IndicateError(str_InvalidConnection, ErrorType.Warning);
        }
        /// <summary>
        /// The dialog closes with OK only when the form is valid. Otherwise the click does nothing.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!IsValid())
                return;

            // Setting DialogResult before Close makes ShowDialog in the static helpers return OK.
            DialogResult = DialogResult.OK;
            Close();
        }
        private void UserPasswordForm_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Skips the checks while Save password is checked. Otherwise the name is validated first
        /// and, through the short-circuit, the password is validated only when the name passes.
        /// </summary>
        private void Text_Validating(object sender, CancelEventArgs e)
        {
            if (cbxSavePassword.Checked)
                return;

            if (!(cmbUserName.DoValidate() && txbPassword.DoValidate()))
                e.Cancel = true;
        }
        /// <summary>
        /// Disposes the components container when present, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated Designer Code

        /// <summary>
        /// Designer setup worth knowing: both editors buffer EditValueChanged by 400 ms, the
        /// progress panel's layout item starts hidden, AcceptButton is btnOk, and btnCancel closes
        /// the dialog with DialogResult.Cancel without any handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.txbPassword = new DevExpress.XtraEditors.TextEdit();
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.leSelectServer = new DevExpress.XtraEditors.LookUpEdit();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.btxUserName = new DevExpress.XtraEditors.ButtonEdit();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.cbxIsActiveUser = new DevExpress.XtraEditors.CheckEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.cbxShowPassword = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cbxSavePassword = new DevExpress.XtraEditors.CheckEdit();
            this.cmbUserName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgUserSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciConnectionGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciSavePassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUserNameField = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMessage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPasswordField = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciShowPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIsActiveUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpac1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciApplyButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpac2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgSelectServer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciProgressPanel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.DxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leSelectServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btxUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsActiveUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxShowPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSavePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgUserSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciConnectionGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSavePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserNameField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPasswordField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciShowPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIsActiveUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpac1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApplyButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpac2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSelectServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProgressPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // txbPassword
            // 
            this.DxErrorProvider.SetIconAlignment(this.txbPassword, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.txbPassword.Location = new System.Drawing.Point(61, 96);
            this.txbPassword.Name = "txbPassword";
            this.txbPassword.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txbPassword.Properties.EditValueChangedDelay = 400;
            this.txbPassword.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txbPassword.Properties.PasswordChar = '•';
            this.txbPassword.Size = new System.Drawing.Size(214, 20);
            this.txbPassword.StyleController = this.lcMain;
            this.txbPassword.TabIndex = 12;
            this.txbPassword.EditValueChanged += new System.EventHandler(this.txbPassword_EditValueChanged);
            // 
            // lcMain
            // 
            this.lcMain.AllowCustomization = false;
            this.lcMain.AutoScroll = false;
            this.lcMain.Controls.Add(this.leSelectServer);
            this.lcMain.Controls.Add(this.progressPanel);
            this.lcMain.Controls.Add(this.btxUserName);
            this.lcMain.Controls.Add(this.btnApply);
            this.lcMain.Controls.Add(this.txbPassword);
            this.lcMain.Controls.Add(this.cbxIsActiveUser);
            this.lcMain.Controls.Add(this.btnOk);
            this.lcMain.Controls.Add(this.cbxShowPassword);
            this.lcMain.Controls.Add(this.btnCancel);
            this.lcMain.Controls.Add(this.cbxSavePassword);
            this.lcMain.Controls.Add(this.cmbUserName);
            this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMain.Location = new System.Drawing.Point(5, 5);
            this.lcMain.Name = "lcMain";
            this.lcMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(815, 562, 912, 524);
            this.lcMain.Root = this.Root;
            this.lcMain.Size = new System.Drawing.Size(283, 220);
            this.lcMain.TabIndex = 4;
            this.lcMain.Text = null;
            // 
            // leSelectServer
            // 
            this.leSelectServer.Location = new System.Drawing.Point(33, 2);
            this.leSelectServer.Name = "leSelectServer";
            this.leSelectServer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.leSelectServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leSelectServer.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display")});
            this.leSelectServer.Properties.DisplayMember = "Display";
            this.leSelectServer.Properties.NullText = "";
            this.leSelectServer.Properties.PopupSizeable = false;
            this.leSelectServer.Properties.ShowFooter = false;
            this.leSelectServer.Properties.ShowHeader = false;
            this.leSelectServer.Properties.ShowLines = false;
            this.leSelectServer.Properties.ValueMember = "Value";
            this.leSelectServer.Size = new System.Drawing.Size(248, 20);
            this.leSelectServer.StyleController = this.lcMain;
            this.leSelectServer.TabIndex = 1;
            this.leSelectServer.EditValueChanged += new System.EventHandler(this.leSelectServer_EditValueChanged);
            // 
            // progressPanel
            // 
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.BarAnimationElementThickness = 2;
            this.progressPanel.Caption = "Setup server . . .";
            this.progressPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressPanel.Description = "Server set up. Please wait . . .";
            this.progressPanel.Location = new System.Drawing.Point(2, 222);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(279, 16);
            this.progressPanel.StyleController = this.lcMain;
            this.progressPanel.TabIndex = 101;
            this.progressPanel.Click += new System.EventHandler(this.progressPanel_Click);
            // 
            // btxUserName
            // 
            this.btxUserName.Location = new System.Drawing.Point(8, 50);
            this.btxUserName.Name = "btxUserName";
            this.btxUserName.Properties.AllowFocused = false;
            this.btxUserName.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btxUserName.Properties.Appearance.Options.UseBackColor = true;
            this.btxUserName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btxUserName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.btxUserName.Size = new System.Drawing.Size(267, 18);
            this.btxUserName.StyleController = this.lcMain;
            this.btxUserName.TabIndex = 10;
            this.btxUserName.TabStop = false;
            this.btxUserName.TextChanged += new System.EventHandler(this.UserPasswordForm_TextChanged);
            // 
            // btnApply
            // 
            this.btnApply.AutoWidthInLayoutControl = true;
            this.btnApply.Location = new System.Drawing.Point(2, 196);
            this.btnApply.Name = "btnApply";
            this.btnApply.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.btnApply.Size = new System.Drawing.Size(107, 22);
            this.btnApply.StyleController = this.lcMain;
            this.btnApply.TabIndex = 40;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // cbxIsActiveUser
            // 
            this.cbxIsActiveUser.EditValue = true;
            this.cbxIsActiveUser.Location = new System.Drawing.Point(2, 172);
            this.cbxIsActiveUser.Name = "cbxIsActiveUser";
            this.cbxIsActiveUser.Properties.Caption = "Connection allowed";
            this.cbxIsActiveUser.Size = new System.Drawing.Size(279, 19);
            this.cbxIsActiveUser.StyleController = this.lcMain;
            this.cbxIsActiveUser.TabIndex = 15;
            // 
            // btnOk
            // 
            this.btnOk.AutoWidthInLayoutControl = true;
            this.btnOk.Location = new System.Drawing.Point(180, 196);
            this.btnOk.Name = "btnOk";
            this.btnOk.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.btnOk.Size = new System.Drawing.Size(42, 22);
            this.btnOk.StyleController = this.lcMain;
            this.btnOk.TabIndex = 49;
            this.btnOk.Text = "Save";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cbxShowPassword
            // 
            this.cbxShowPassword.Location = new System.Drawing.Point(8, 120);
            this.cbxShowPassword.Name = "cbxShowPassword";
            this.cbxShowPassword.Properties.Caption = "Show password";
            this.cbxShowPassword.Size = new System.Drawing.Size(267, 19);
            this.cbxShowPassword.StyleController = this.lcMain;
            this.cbxShowPassword.TabIndex = 13;
            this.cbxShowPassword.ToolTip = "It\'s not recommended to store passwords in UploadCenter";
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(226, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.btnCancel.Size = new System.Drawing.Size(55, 22);
            this.btnCancel.StyleController = this.lcMain;
            this.btnCancel.TabIndex = 50;
            this.btnCancel.Text = "Cancel";
            // 
            // cbxSavePassword
            // 
            this.cbxSavePassword.Location = new System.Drawing.Point(8, 143);
            this.cbxSavePassword.Name = "cbxSavePassword";
            this.cbxSavePassword.Properties.Caption = "Save password";
            this.cbxSavePassword.Size = new System.Drawing.Size(267, 19);
            this.cbxSavePassword.StyleController = this.lcMain;
            this.cbxSavePassword.TabIndex = 14;
            this.cbxSavePassword.CheckedChanged += new System.EventHandler(this.cbxSavePassword_CheckedChanged);
            // 
            // cmbUserName
            // 
            this.DxErrorProvider.SetIconAlignment(this.cmbUserName, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.cmbUserName.Location = new System.Drawing.Point(61, 72);
            this.cmbUserName.Name = "cmbUserName";
            this.cmbUserName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbUserName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbUserName.Properties.EditValueChangedDelay = 400;
            this.cmbUserName.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.cmbUserName.Size = new System.Drawing.Size(214, 20);
            this.cmbUserName.StyleController = this.lcMain;
            this.cmbUserName.TabIndex = 11;
            this.cmbUserName.EditValueChanged += new System.EventHandler(this.cmbUserName_FixPasswordLoad);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgUserSettings,
            this.lciProgressPanel});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(283, 240);
            this.Root.TextVisible = false;
            // 
            // lcgUserSettings
            // 
            this.lcgUserSettings.GroupBordersVisible = false;
            this.lcgUserSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciCancelButton,
            this.lciConnectionGroup,
            this.lciIsActiveUser,
            this.emptySpac1,
            this.lciApplyButton,
            this.lciOkButton,
            this.emptySpac2,
            this.lcgSelectServer});
            this.lcgUserSettings.Location = new System.Drawing.Point(0, 0);
            this.lcgUserSettings.Name = "lcgUserSettings";
            this.lcgUserSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgUserSettings.Size = new System.Drawing.Size(283, 220);
            this.lcgUserSettings.Text = "User";
            this.lcgUserSettings.TextVisible = false;
            // 
            // lciCancelButton
            // 
            this.lciCancelButton.Control = this.btnCancel;
            this.lciCancelButton.Location = new System.Drawing.Point(224, 194);
            this.lciCancelButton.Name = "lciCancelButton";
            this.lciCancelButton.Size = new System.Drawing.Size(59, 26);
            this.lciCancelButton.Text = "lciCancelButton";
            this.lciCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lciCancelButton.TextVisible = false;
            // 
            // lciConnectionGroup
            // 
            this.lciConnectionGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciSavePassword,
            this.lciUserNameField,
            this.lciMessage,
            this.lciPasswordField,
            this.lciShowPassword});
            this.lciConnectionGroup.Location = new System.Drawing.Point(0, 24);
            this.lciConnectionGroup.Name = "lciConnectionGroup";
            this.lciConnectionGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lciConnectionGroup.Size = new System.Drawing.Size(283, 146);
            this.lciConnectionGroup.Text = "Connection";
            // 
            // lciSavePassword
            // 
            this.lciSavePassword.Control = this.cbxSavePassword;
            this.lciSavePassword.Location = new System.Drawing.Point(0, 93);
            this.lciSavePassword.Name = "lciSavePassword";
            this.lciSavePassword.Size = new System.Drawing.Size(271, 23);
            this.lciSavePassword.Text = "lciSavePassword";
            this.lciSavePassword.TextSize = new System.Drawing.Size(0, 0);
            this.lciSavePassword.TextVisible = false;
            // 
            // lciUserNameField
            // 
            this.lciUserNameField.Control = this.cmbUserName;
            this.lciUserNameField.Location = new System.Drawing.Point(0, 22);
            this.lciUserNameField.Name = "lciUserNameField";
            this.lciUserNameField.Size = new System.Drawing.Size(271, 24);
            this.lciUserNameField.Text = "User name:";
            this.lciUserNameField.TextSize = new System.Drawing.Size(50, 13);
            // 
            // lciMessage
            // 
            this.lciMessage.Control = this.btxUserName;
            this.lciMessage.Location = new System.Drawing.Point(0, 0);
            this.lciMessage.Name = "lciMessage";
            this.lciMessage.Size = new System.Drawing.Size(271, 22);
            this.lciMessage.Text = "lciMessage";
            this.lciMessage.TextSize = new System.Drawing.Size(0, 0);
            this.lciMessage.TextVisible = false;
            // 
            // lciPasswordField
            // 
            this.lciPasswordField.Control = this.txbPassword;
            this.lciPasswordField.Location = new System.Drawing.Point(0, 46);
            this.lciPasswordField.Name = "lciPasswordField";
            this.lciPasswordField.Size = new System.Drawing.Size(271, 24);
            this.lciPasswordField.Text = "Password:";
            this.lciPasswordField.TextSize = new System.Drawing.Size(50, 13);
            // 
            // lciShowPassword
            // 
            this.lciShowPassword.Control = this.cbxShowPassword;
            this.lciShowPassword.Location = new System.Drawing.Point(0, 70);
            this.lciShowPassword.Name = "lciShowPassword";
            this.lciShowPassword.Size = new System.Drawing.Size(271, 23);
            this.lciShowPassword.Text = "lciShowPassword";
            this.lciShowPassword.TextSize = new System.Drawing.Size(0, 0);
            this.lciShowPassword.TextVisible = false;
            // 
            // lciIsActiveUser
            // 
            this.lciIsActiveUser.Control = this.cbxIsActiveUser;
            this.lciIsActiveUser.Location = new System.Drawing.Point(0, 170);
            this.lciIsActiveUser.Name = "usernameIsActive";
            this.lciIsActiveUser.Size = new System.Drawing.Size(283, 23);
            this.lciIsActiveUser.Text = "usernameIsActive";
            this.lciIsActiveUser.TextSize = new System.Drawing.Size(0, 0);
            this.lciIsActiveUser.TextVisible = false;
            // 
            // emptySpac1
            // 
            this.emptySpac1.AllowHotTrack = false;
            this.emptySpac1.Location = new System.Drawing.Point(0, 193);
            this.emptySpac1.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpac1.Name = "emptySpac1";
            this.emptySpac1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpac1.Size = new System.Drawing.Size(283, 1);
            this.emptySpac1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpac1.Text = "emptySpac1";
            this.emptySpac1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciApplyButton
            // 
            this.lciApplyButton.Control = this.btnApply;
            this.lciApplyButton.Location = new System.Drawing.Point(0, 194);
            this.lciApplyButton.Name = "lciApplyButton";
            this.lciApplyButton.Size = new System.Drawing.Size(111, 26);
            this.lciApplyButton.Text = "lciApplyButton";
            this.lciApplyButton.TextSize = new System.Drawing.Size(0, 0);
            this.lciApplyButton.TextVisible = false;
            // 
            // lciOkButton
            // 
            this.lciOkButton.Control = this.btnOk;
            this.lciOkButton.Location = new System.Drawing.Point(178, 194);
            this.lciOkButton.Name = "lciOkButton";
            this.lciOkButton.Size = new System.Drawing.Size(46, 26);
            this.lciOkButton.Text = "lciOkButton";
            this.lciOkButton.TextSize = new System.Drawing.Size(0, 0);
            this.lciOkButton.TextVisible = false;
            // 
            // emptySpac2
            // 
            this.emptySpac2.AllowHotTrack = false;
            this.emptySpac2.Location = new System.Drawing.Point(111, 194);
            this.emptySpac2.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpac2.Name = "emptySpac2";
            this.emptySpac2.Size = new System.Drawing.Size(67, 26);
            this.emptySpac2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpac2.Text = "emptySpac2";
            this.emptySpac2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgSelectServer
            // 
            this.lcgSelectServer.Control = this.leSelectServer;
            this.lcgSelectServer.Location = new System.Drawing.Point(0, 0);
            this.lcgSelectServer.Name = "lcgSelectServer";
            this.lcgSelectServer.Size = new System.Drawing.Size(283, 24);
            this.lcgSelectServer.Text = "Select:";
            this.lcgSelectServer.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lcgSelectServer.TextSize = new System.Drawing.Size(26, 13);
            this.lcgSelectServer.TextToControlDistance = 5;
            // 
            // lciProgressPanel
            // 
            this.lciProgressPanel.Control = this.progressPanel;
            this.lciProgressPanel.Location = new System.Drawing.Point(0, 220);
            this.lciProgressPanel.MinSize = new System.Drawing.Size(54, 20);
            this.lciProgressPanel.Name = "lciProgressPanel";
            this.lciProgressPanel.Size = new System.Drawing.Size(283, 20);
            this.lciProgressPanel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciProgressPanel.Text = "lciProgressPanel";
            this.lciProgressPanel.TextSize = new System.Drawing.Size(0, 0);
            this.lciProgressPanel.TextVisible = false;
            this.lciProgressPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // SetupUserForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(293, 230);
            this.Controls.Add(this.lcMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(309, 269);
            this.Name = "SetupUserForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setup User";
            this.Load += new System.EventHandler(this.SetupUserForm_Load);
            this.Shown += new System.EventHandler(this.SetupUserForm_Shown);
            this.TextChanged += new System.EventHandler(this.UserPasswordForm_TextChanged);
            ((System.ComponentModel.ISupportInitialize)(this.DxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leSelectServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btxUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsActiveUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxShowPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSavePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgUserSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciConnectionGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSavePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserNameField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPasswordField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciShowPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIsActiveUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpac1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApplyButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpac2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSelectServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProgressPanel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Generated Designer Code
        /// <summary>
        /// Layout items for the name, password and message rows. lciMessage is the one that
        /// UserPasswordForm_TextChanged hides.
        /// </summary>
        private LayoutControlItem lciUserNameField;
        private LayoutControlItem lciPasswordField;
        private LayoutControlItem lciMessage;

        /// <summary>
        /// Compares the stored username text with the current edit value. An entry typed but not
        /// yet committed does not match.
        /// </summary>
        private bool UserEqualsSelectedName(IUser user)
        {
            // string.Equals(object) is ordinal and case-sensitive, and it returns false when
            // EditValue is null or not a string.
            return user.UserCredentials.GetUsernameText().Equals(cmbUserName.EditValue);
        }
    }
}
