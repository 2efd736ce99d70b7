using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;
using ServerProtocol.Structure;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;

namespace RennoNo.UI.Module.Form
{
    public partial class SetupUserForm
    {
        /// <summary>
        /// Asks credentials for one of several servers: returns the server chosen and the credentials entered, or null
        /// when the dialog is not closed with OK.
        /// </summary>
        public static Tuple<ServerWithUsers, IUserCredentials> EditUserCredentials(IAutoGRAPHShell shellProvider, IProxyDataLoaderCreator dataLoaderCreator, IEnumerable<ServerWithUsers> servers)
        {
            using var setupUserForm = new SetupUserForm(dataLoaderCreator, AddButtonType.Ok) { ShellProvider = shellProvider };
            setupUserForm.InitControl(servers.ToList());
            shellProvider.TranslateForm(setupUserForm);
            setupUserForm.lciIsActiveUser.Visibility = LayoutVisibility.Never;

            if (shellProvider.ShowDialog(setupUserForm) != DialogResult.OK)
                return null;

            var credentials = setupUserForm.UserCredentials;
            return credentials == null ? null : Tuple.Create((ServerWithUsers)setupUserForm.SelectedServer, credentials);
        }

        /// <summary>
        /// Opens the dialog for the server prefilled with the user (none for a new one) and the error of the previous
        /// try; returns the user entered, or null when the dialog is not closed with OK.
        /// </summary>
        private static User EditUser(IAutoGRAPHShell shellProvider, IProxyDataLoaderCreator dataLoaderCreator, IServerWithUsers server, IUser oldUser, bool authError, ReplacingItemError error, bool lockServer, bool showIsActive, Control parent)
        {
            var setupUserForm = new SetupUserForm(dataLoaderCreator, oldUser == null ? AddButtonType.Add : AddButtonType.Ok)
            {
                ShellProvider = shellProvider,
                _authError = authError,
                Error = error,
                ParentControl = parent
            };

            setupUserForm.InitControl(new List<IServerWithUsers> { server });
            if (!lockServer)
                setupUserForm.leSelectServer.Enabled = true;
            shellProvider.TranslateForm(setupUserForm);
            setupUserForm.LoadRecord(oldUser);
            setupUserForm.lciIsActiveUser.Visibility = showIsActive ? LayoutVisibility.Always : LayoutVisibility.Never;

            if (shellProvider.ShowDialog(setupUserForm) != DialogResult.OK)
                return null;

            return setupUserForm.User;
        }

        /// <summary>The servers offered in the server list.</summary>
        private void InitControl<T>(List<T> servers) where T : IServerWithUsers
        {
            leSelectServer.Properties.DataSource = servers
                .Select(s => new LookUpEditItem { Value = s, Display = s.Name })
                .ToList();
            if (servers.Count == 1)
                leSelectServer.EditValue = servers[0];
        }

        private void LoadRecord(IUser user)
        {
            if (user == null)
                return;
            cbxIsActiveUser.Checked = user.IsActive;
            LoadRecord(user.UserCredentials);
        }

        private void LoadRecord(IUserCredentials credentials)
        {
            if (credentials == null)
                return;
            cbxSavePassword.Checked = credentials.WindowsAuthentication;
            cmbUserName.EditValue = credentials.GetUsernameText();
            txbPassword.EditValue = (credentials as BasicUserCredentials)?.SavedPassword ?? credentials.Password;
        }

        /// <summary>Shows the message in the message row, coloured by its kind.</summary>
        private void IndicateError(string message, ErrorType errorType)
        {
            btxUserName.ForeColor = errorType == ErrorType.Critical ? Color.Red
                : errorType == ErrorType.Warning ? Color.DarkOrange : SystemColors.ControlText;
            btxUserName.Text = message;
        }

        /// <summary>Signing in as the Windows user takes no name or password.</summary>
        private void cbxSavePassword_CheckedChanged(object sender, EventArgs e)
        {
            cmbUserName.Enabled = txbPassword.Enabled = !cbxSavePassword.Checked;
            UpdateButtonsAvailable();
        }
    }

    public static class UserCredentialsExtensions
    {
        /// <summary>The name a user is listed under.</summary>
        public static string GetUsernameText(this IUserCredentials credentials)
        {
            return credentials.WindowsAuthentication ? Environment.UserName : credentials.Username;
        }
    }
}
