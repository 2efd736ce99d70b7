/*
 * Shows a dialog for creating or editing a server entry: type, name, host and port or directory,
 * and an active flag. EditServer drives it in a loop. It opens the form, passes the entered server
 * to loader.FindConflicts, and reopens the form with the conflict flags until there is no conflict
 * or the user cancels. The flags travel through the Error property and are shown once by
 * SetupServerForm_Load. OK builds the Server through GetServer only when IsValid passes, and
 * changing the type switches the visible fields between network and directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;
using RennoNo.Module.Settings;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Structure.Version4;
using ServerProtocol.Structure.Version5;

namespace RennoNo.UI.Module.Form
{
    public partial class SetupServerForm : SetupFormBase
    {
        /// <summary>
        /// Set only in btn_Ok_Click, so ShowDialog reads null from it whenever the dialog ends
        /// without OK.
        /// </summary>
        private Server currentServer;

        /// <summary>
        /// ShowDialog uses this overload, so dialogs opened through EditServer always start with
        /// AddButtonType.Add.
        /// </summary>
        public SetupServerForm()
            : this(AddButtonType.Add)
        {
        }

        [Translatable]
        public string str_Browse = "Обзор";

        [Translatable]
        public string str_ServerNameAlreadyExists = "Сервер с таким именем уже существует";

        [Translatable]
        public string str_ServerAddressAlreadyExists = "Сервер с таким адресом уже существует";

        [Translatable]
        public string str_ServerDirectoryAlreadyExists = "Сервер с таким каталогом уже существует";

        /// <summary>
        /// The designer binds the lookup's ValueMember to "Value" and DisplayMember to "Text".
        /// Array order is the dropdown order, and InitializeServerType sizes the dropdown to this
        /// length.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] str_ServerTypeItems = new[] { new LookUpEditItem(ServerType.ZeroPort, "Прослушиватель"),
                                                                new LookUpEditItem(ServerType.Udp4, "UDP4"),
                                                                new LookUpEditItem(ServerType.Udp3, "UDP3"),
                                                                new LookUpEditItem(ServerType.Smb, "SMB")};

        public SetupServerForm(AddButtonType addButtonType)
            : base(addButtonType)
        {
            InitializeComponent();

            // Name, directory and host get the same change and empty-value handlers; port and type
            // have none because their editors always hold a value once defaults are set.
            tbx_Name.EditValueChanged += BaseEdit_TextChanged;
            tbx_Name.Validating += BaseEdit_IsEmpty_Validating;
            btn_Directory.EditValueChanged += BaseEdit_TextChanged;
            btn_Directory.Validating += BaseEdit_IsEmpty_Validating;
            tbx_NetHost.EditValueChanged += BaseEdit_TextChanged;
            tbx_NetHost.Validating += BaseEdit_IsEmpty_Validating;
            tbx_NetHost.KeyDown += TextEdit_DisableMask_KeyDown;

            InitializeServerType();

            // Runs after InitializeServerType so Udp4 matches a data-source item. Changing
            // EditValue from null raises Lke_ServerType_EditValueChanged, which shows host and
            // port and hides the directory row.
            InitializeDefaultValue();

            // The error box takes the parent's colour. tbx_Error_TextChanged keeps its row hidden
            // while the text is blank.
            tbx_Error.BackColor = tbx_Error.Parent.BackColor;
            tbx_Error.Text = string.Empty;

            var btnFolderBrowse = btn_Directory.Properties.Buttons[0];

            btnFolderBrowse.ToolTip = str_Browse;

            // Appends the shortcut to the tooltip, here the F4 key set in the designer, giving
            // "Обзор (" + shortcut + ")".
            if (btnFolderBrowse.Shortcut != KeyShortcut.Empty)
            {
                btnFolderBrowse.ToolTip += " (" + btnFolderBrowse.Shortcut + ")";
            }
        }

        private void InitializeServerType()
        {
            lke_ServerType.Properties.DataSource = str_ServerTypeItems;
            lke_ServerType.Properties.DropDownRows = str_ServerTypeItems.Length;
        }

        private void InitializeDefaultValue()
        {
            lke_ServerType.EditValue = ServerType.Udp4;
            spe_UdpPort.EditValue = 2230;
        }

        /// <summary>
        /// Returns null as soon as any dialog pass is cancelled. Otherwise it returns the first
        /// entered server for which FindConflicts, given item (null for a new server) and the
        /// result, reports ReplacingItemError.Empty.
        /// </summary>
        internal static Server EditServer(IAutoGRAPHShell shell, DirectoryItemCollection loader, IServer item = null)
        {
            var error = ReplacingItemError.Empty;

            Server result = null;

            while (true)
            {
                // On the first pass result is null, so item is shown. On retries the rejected
                // server is shown again so the user keeps what they typed. The cast gives both ??
                // operands the type IServer.
                result = ShowDialog(shell, (IServer)result ?? item, error);

                if (result == null)
                {
                    return null;
                }

                error = loader.FindConflicts(item, result);

                if (error == ReplacingItemError.Empty)
                {
                    return result;
                }
            }
        }

        private static Server ShowDialog(IAutoGRAPHShell shell, IServer server = null, ReplacingItemError error = ReplacingItemError.Empty)
        {
            // Error must be set before ShowDialog because SetupServerForm_Load reads it to mark
            // the conflicting fields.
            var form = new SetupServerForm { ShellProvider = shell, Error = error };

            var _newlangForm = shell.TranslateForm(form);

            if (server != null)
            {
                form.EditServer(server);
            }

            if (form.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return form.currentServer;
        }

        /// <summary>
        /// Returns null when the form is invalid. SMB yields ServerSmb with an SmbServerAddress
        /// from the directory. Udp3, Udp4 and ZeroPort yield ServerV3, ServerV4 and ServerV5 with a
        /// NetServerAddress, and any other type throws.
        /// </summary>
        private Server GetServer()
        {
            var valid = IsValid();

            if (!valid)
            {
                return null;
            }

            Server server = null;

            var serverType = (ServerType)lke_ServerType.EditValue;

            IServerAddress address;
            switch (serverType)
            {
                case ServerType.Smb:
                    address = new SmbServerAddress
                    {
                        Path = (string)btn_Directory.EditValue,
                    };

                    server = new ServerSmb();
                    break;
                default:
                    // The designer limits spe_UdpPort to whole numbers from 1 to 65535, so the int
                    // cast always fits.
                    address = new NetServerAddress(tbx_NetHost.EditValue.ToString(), (int)spe_UdpPort.Value);

                    switch (serverType)
                    {
                        case ServerType.Udp3:
                            server = new ServerV3();
                            break;
                        case ServerType.Udp4:
                            server = new ServerV4();
                            break;
                        case ServerType.ZeroPort:
                            server = new ServerV5();
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    server.Address = address;
                    break;
            }

            server.Name = tbx_Name.EditValue.ToString();

            server.IsActive = chk_IsActive.Checked;
            server.Address = address;

            return server;
        }

        /// <summary>
        /// Flags can combine. Name marks the name editor. Address picks the directory message when
        /// the directory row is visible (SMB) and the address message otherwise, and shows it both
        /// as tbx_Error text and as a provider icon.
        /// </summary>
        protected override void LoadErrors(ReplacingItemError error)
        {
            if (error == ReplacingItemError.Empty)
            {
                return;
            }

            if (error.HasFlag(ReplacingItemError.Name))
            {
                DxErrorProvider.SetError(tbx_Name, str_ServerNameAlreadyExists, ErrorType.Critical);
            }

            if (error.HasFlag(ReplacingItemError.Address))
            {
                string serverHasAdrressInAnotherServer = lci_Directory.Visible ? str_ServerDirectoryAlreadyExists : str_ServerAddressAlreadyExists;

                tbx_Error.Text = serverHasAdrressInAnotherServer;
                DxErrorProvider.SetError(tbx_Error, serverHasAdrressInAnotherServer, ErrorType.Critical);
            }
        }

        protected override void ClearManualErrors()
        {
            tbx_Error.Text = string.Empty;
            DxErrorProvider.ClearErrors();
        }

        /// <summary>
        /// OK stays disabled while IsValid fails, and btn_Ok_Click checks it again before building
        /// the server.
        /// </summary>
        protected override void UpdateButtonsAvailable()
        {
            btn_Ok.Enabled = IsValid();
        }

        protected override void RestoreViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
            Size = setupWindowsSettings.ServerSettingsWindowSize;
        }

        protected override void SaveViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
            setupWindowsSettings.ServerSettingsWindowSize = Size;
        }

        /// <summary>
        /// Errors are applied after UpdateButtonsAvailable and then Error is reset, so each set of
        /// conflict flags is shown once per form. With AddButtonType.Add the designer caption "OK"
        /// is kept.
        /// </summary>
        private void SetupServerForm_Load(object sender, EventArgs e)
        {
            UpdateButtonsAvailable();

            LoadErrors(Error);

            Error = ReplacingItemError.Empty;

            switch (AddButtonType)
            {
                case AddButtonType.Apply:
                    btn_Ok.Text = str_Apply;
                    break;
                case AddButtonType.Ok:
                    btn_Ok.Text = str_Ok;
                    break;
            }
        }

        /// <summary>
        /// btn_Ok has no DialogResult in the designer, so the dialog ends with OK only here, after
        /// validation and after currentServer is set.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (!IsValid())
            {
                return;
            }

            currentServer = GetServer();

            DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// The row follows the text: non-blank text shows it, while empty or whitespace text hides
        /// it and frees its space in the layout.
        /// </summary>
        private void tbx_Error_TextChanged(object sender, EventArgs e)
        {
            var control = sender as Control;

            if (control == null)
            {
                return;
            }

            var layoutItem = layout.GetItemByControl(control);

            if (layoutItem == null)
            {
                return;
            }

            layoutItem.Visibility = !string.IsNullOrWhiteSpace(control.Text)
                    ? LayoutVisibility.Always
                    : LayoutVisibility.Never;
        }

        /// <summary>
        /// SMB shows and enables the directory editor and hides and disables host and port; every
        /// other type does the reverse. SuspendLayout and ResumeLayout batch the visibility
        /// changes, and ValidateChildren reruns validation because the set of relevant fields has
        /// changed.
        /// </summary>
        private void Lke_ServerType_EditValueChanged(object sender, EventArgs e)
        {
            var isSmbType = (ServerType)lke_ServerType.EditValue == ServerType.Smb;

            var netVisiblilty = isSmbType ? LayoutVisibility.Never : LayoutVisibility.Always;

            var smbVisiblilty = isSmbType ? LayoutVisibility.Always : LayoutVisibility.Never;

            SuspendLayout();

            lci_Directory.Visibility = smbVisiblilty;

            lci_Port.Visibility = netVisiblilty;

            lci_Host.Visibility = netVisiblilty;

            tbx_NetHost.Enabled = !isSmbType;
            spe_UdpPort.Enabled = !isSmbType;
            btn_Directory.Enabled = isSmbType;

            ResumeLayout();

            ValidateChildren();
        }

        /// <summary>
        /// Environment variables in the current value are expanded so an existing folder can be
        /// preselected; otherwise the browser opens at its default. The stored value becomes the
        /// selected path, and a cancelled browse leaves the value unchanged.
        /// </summary>
        private void Btn_Directory_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string folderPath = null;

            var browseValue = btn_Directory.EditValue as string;

            if (browseValue != null)
            {
                folderPath = Environment.ExpandEnvironmentVariables(browseValue);
            }

            var folderBrowser = new FolderBrowserDialog();

            if (!string.IsNullOrWhiteSpace(folderPath) && Directory.Exists(folderPath))
            {
                folderBrowser.SelectedPath = folderPath;
            }

            if (folderBrowser.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            btn_Directory.EditValue = folderBrowser.SelectedPath;
        }
    }
}
