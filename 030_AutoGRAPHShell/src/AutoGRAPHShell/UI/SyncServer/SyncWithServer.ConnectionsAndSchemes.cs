/*
 * Remembers recent server connections for the synchronization form and saves the schemes it opens.
 * Recent connections are loaded from a file in the user data folder into recentStorage and
 * filtered by this form's type name. Choosing a host fills the login list, and choosing a login
 * fills the port, the password and the overwrite flag. StoreCurrentConnection moves the current
 * connection to the front of recentConnections, and it is written to disk only when the overwrite
 * box is ticked. CreateSchemeStorage builds a layered scheme storage for a folder, and
 * SaveOpenedSchemes backs up, saves and tags each opened scheme with serverInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Logger;
using AutoGRAPHShell;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DryIoc;
using System.Data;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.Classes;
using NLog;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using AutoGRAPHShell.UI.SchemeStorage;
using AutoGRAPHShell.UI.SchemeRecovery;
using AutoGRAPHShell.UI.SchemesSynchronization;

namespace AutoGRAPHShell.UI.SyncServer
{
    /// <summary>
    /// Синхронизация с сервером.
    /// </summary>
    public partial class SyncWithServer : XtraForm
    {
        /// <summary>
        /// Makes the popup as wide as the editor; the sender must be a TreeListLookUpEdit or the
        /// cast throws.
        /// </summary>
        private void SetPopupWidth(object sender, CancelEventArgs e)
        {
            var rue = (TreeListLookUpEdit)sender;
            rue.Properties.PopupFormWidth = rue.Width;
        }
        private IEnumerable<RecentConnectionInfo> LoadRecentConnections()
        {
            // The loaded storage is kept in recentStorage so that SaveRecentConnections writes
            // back into the same object; entries are keyed by the form's full type name.
            recentStorage = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + ManualFullSchemeFileNameGenerator.cipherFileName);
            return RecentStorageExtenders.GetValues(recentStorage, GetType().FullName);
        }
        private void SaveRecentConnections()
        {
            // Nothing is written unless the overwrite box is ticked, although the caller has
            // already updated the list in memory.
            if (overwriteCheck.Checked)
            {
                RecentStorageExtenders.SetValues(recentStorage, GetType().FullName, CreateCurrentConnection(), true);
            }
        }
        private void PopulateLogins(string value, bool isWeb)
        {
            // With no remembered connections the editors are left as they are.
            if (!recentConnections.Any())
                return;
            var rcis = recentConnections.Where(rci => rci.Host == value).ToArray();

            // A host with no stored connections clears the login and password, so credentials from
            // another host do not stay in the editors.
            if (!rcis.Any())
            {
                loginEdit.Text = null;
                passwordEdit.Text = null;
                loginEdit.Properties.Items.Clear();
                loginEdit.SelectedIndex = -1;
            }
            else
            {
                loginEdit.Properties.Items.Clear();
                // Logins keep list order, so the most recently stored one, inserted at index 0, is
                // selected first.
                loginEdit.Properties.Items.AddRange(rcis.Select(rci => rci.Login).Cast<object>().ToArray());
                loginEdit.SelectedIndex = 0;
                // Selecting index 0 puts that login into the text, and that text is then used to
                // look up the port and password.
                ApplyConnection(loginEdit.Text, isWeb);
            }
        }
        private void ApplyConnection(string login, bool isWeb)
        {
            if (!recentConnections.Any())
                return;
            var host = (string)hostEdit.SelectedItem;
            // A match needs the host, the login and the web mode all to be equal.
            var existRecent = recentConnections.FirstOrDefault(info => info.Host == host && info.Login == login && info.IsWeb == isWeb);
            if (existRecent != null)
            {
                portEdit.Value = existRecent.Port;
                passwordEdit.Text = existRecent.Password;
                overwriteCheck.Checked = true;
            }
            else
            {
                // With no match, the port defaults to 80 for web connections and to 2230
                // otherwise, and overwrite is cleared so the new entry is only saved if the user
                // ticks the box.
                portEdit.Value = isWeb ? 80 : 2230;
                passwordEdit.Text = string.Empty;
                overwriteCheck.Checked = false;
            }
        }
        private void StoreCurrentConnection()
        {
            // The first matching entry is removed before the new record is inserted at the front,
            // so a list [A, B, C] with B current becomes [B', A, C].
            var existRecent = recentConnections.FirstOrDefault(MatchesCurrentConnection);
            if (existRecent != null)
            {
                var removed = recentConnections.Remove(existRecent);
            }
            var record = CreateCurrentConnection();
            recentConnections.Insert(0, record);
            SaveRecentConnections();
        }
        private RecentConnectionInfo CreateCurrentConnection()
        {
            return new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = hostEdit.Text,
                IsWeb = isWebCheck.Checked,
                Login = loginEdit.Text,
                Password = passwordEdit.Text,
                Port = (int)portEdit.Value,
            };
        }
        private static LogTimeSchemeStorage CreateSchemeStorage(string destinationFolder)
        {
            // Services are resolved from a scope bound to the container's current scope.
            var scope = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
            var logger = new ConstPrefixLogger(scope.Resolve<NLog.ILogger>(), "uploadSchemes");
            // The cache and cipher files live inside the destination folder, so each folder has
            // its own storage files.
            var fileNameGenerator = new ManualFullSchemeFileNameGenerator(Path.Combine(destinationFolder, "exportCache.xml"),
                Path.Combine(destinationFolder, "schemesCipher.xml"));

            var serializer = scope.Resolve<ISchemeSerializer>();
            var elementSerializer = scope.Resolve<IElementSerializer>();

            // The combined storage holds two storages: a quant storage with separate content
            // stores for manual and sync file names and with saving to sync turned off, and an
            // older storage over IStorage. Directory and log-time layers wrap the combination.
            return new LogTimeSchemeStorage(logger, new DirectorySchemeStorage(new CombinedSchemeStorage(logger, new ISchemeStorage[] { new QuantSchemeStorage(logger, fileNameGenerator, new FilesSchemeContentStorage(logger, fileNameGenerator),
                new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(fileNameGenerator)), serializer, elementSerializer)
            { CanSaveToSync = false }, new OldSchemeStorage(logger, scope.Resolve<IStorage>(), fileNameGenerator) }), fileNameGenerator));
        }
        private bool SaveOpenedSchemes(List<SchemeOpeningResult> schemeOpeningResults)
        {
            var succesStatus = true;

            if (schemeOpeningResults == null)
            {
                throw new ArgumentNullException("openedSchemes");
            }

            var schemeStorage = AppStartup.SchemeStorage;

            foreach (var schemeOpeningResult in schemeOpeningResults)
            {
                var schemeId = schemeOpeningResult.SchemeStore.GUID;
                try
                {
                    // A failed backup is swallowed so that it does not stop the scheme itself from
                    // being saved.
                    SchemeBackup.Save(schemeId, true);
                }
                catch
                {
                    //ignore
                }

                // The &= keeps the result false once any save fails, yet the loop goes on with the
                // remaining schemes, and an empty list returns true. The global storage must also
                // implement IServerInfoProvider, because each scheme is then tagged with
                // serverInfo whether or not its save succeeded.
                succesStatus &= schemeStorage.Save(schemeId, schemeOpeningResult);

                ((IServerInfoProvider)schemeStorage).SetServerInfo(schemeId, serverInfo);
            }

            return succesStatus;
        }

        /// <summary>
        /// Освобождение используемых ресурсов.
        /// </summary>
        /// <param name="disposing">Если будет иметь значение true, то нужно освободить управляемые ресурсы.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call, not on finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
