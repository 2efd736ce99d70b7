/*
 * Part of the server synchronization form that remembers recent connections, builds a layered
 * local scheme storage, and loads and saves schemes. ApplyRecentConnection fills port, login and
 * password fields from the stored list, and SaveRecentConnection moves the current form values to
 * the front of that list and persists it. CreateSchemeStorage resolves its services from the
 * container's current scope and stacks logging, wrapping and combining storages over one shared
 * file name generator. LoadSchemes reads full results from a storage, and SaveSchemes writes them
 * to the application's storage with a backup and server info.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Logger;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using AutoGRAPHShell.UI.SchemeRecovery;
using AutoGRAPHShell.UI.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DryIoc;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        /// <summary>
        /// Designer components are released only on an explicit dispose; the base class always runs
        /// afterwards.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
                components?.Dispose();

            base.Dispose(disposing);
        }

        private void ApplyRecentConnection(string login, bool isWeb)
        {
            // With no saved connections the fields keep their current values, including the port.
            if (!recentConnections.Any())
                return;

            var host = (string)hostEdit.SelectedItem;
            // Host is taken from the list's selected item, so a match needs host, login and web
            // flag all equal.
            var connection = recentConnections.FirstOrDefault(c => c.Host == host && c.Login == login && c.IsWeb == isWeb);

            if (connection == null)
            {
                // With no match, the port falls back to a fixed value per mode and the
                // remembered-password state is cleared.
                portSpin.Value = isWeb ? 80 : 2230;
                loginEdit.Text = string.Empty;
                rememberPasswordCheck.Checked = false;
                return;
            }

            portSpin.Value = connection.Port;
            loginEdit.Text = connection.Password;
            rememberPasswordCheck.Checked = true;
        }

        private void SaveRecentConnection()
        {
            // Removing any entry MatchesRecentConnection accepts before inserting at index 0 keeps
            // one entry per connection, with the newest first.
            var existing = recentConnections.FirstOrDefault(MatchesRecentConnection);
            if (existing != null)
                recentConnections.Remove(existing);

            var connection = CreateConnectionFromForm();
            recentConnections.Insert(0, connection);
            // The list is persisted on every save.
            SaveRecentConnections();
        }

        private RecentConnectionInfo CreateConnectionFromForm()
        {
            return new RecentConnectionInfo { Created = DateTime.UtcNow, Host = hostEdit.Text, IsWeb = WebModeCheck.Checked, Login = LoginEdit.Text, Password = loginEdit.Text, Port = (Int32)portSpin.Value };
        }

        private static LogTimeSchemeStorage CreateSchemeStorage(string quantBaseDir)
        {
            // Every service below is resolved from the container's current scope.
            var resolver = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
            var logger = new ConstPrefixLogger(resolver.Resolve<NLog.ILogger>(), StringDecoder.DecodeString("", 62460));
            var fileNameGenerator = new ManualFullSchemeFileNameGenerator(
                Path.Combine(quantBaseDir, StringDecoder.DecodeString("", 61561)),
                Path.Combine(quantBaseDir, StringDecoder.DecodeString("", 62495)));
            var schemeSerializer = resolver.Resolve<ISchemeSerializer>();
            var elementSerializer = resolver.Resolve<IElementSerializer>();

            // A call passes through the logging layer, then the wrapper, then the combined storage
            // over the quant and old storages; the quant storage has CanSaveToSync off and uses a
            // second content storage with sync file names.
            return new LogTimeSchemeStorage(
                logger,
                new SchemeStorageWrapper(
                    new CombinedSchemeStorage(logger, new ISchemeStorage[]
                    {
                        new QuantSchemeStorage(
                            logger,
                            fileNameGenerator,
                            new FilesSchemeContentStorage(logger, fileNameGenerator),
                            new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(fileNameGenerator)),
                            schemeSerializer,
                            elementSerializer) { CanSaveToSync = false },
                        new OldSchemeStorage(logger, resolver.Resolve<IStorage>(), fileNameGenerator)
                    }),
                    fileNameGenerator));
        }

        private List<SchemeOpeningResult> LoadSchemes(ISchemeStorage localStorage)
        {
            var localSchemes = localStorage.GetSchemes().ToList();
            // A scheme whose full result is null is dropped, so the list can be shorter than the
            // stored scheme count, which is only its starting capacity.
            return localSchemes.Select(scheme => localStorage.GetSchemeResult(scheme.GUID)).WhereNotNull().ToList(localSchemes.Count);
        }

        private bool SaveSchemes(List<SchemeOpeningResult> constructionSchemes)
        {
            // An empty list saves nothing and returns true.
            if (constructionSchemes == null)
                throw new ArgumentNullException(nameof(constructionSchemes));

            var result = true;
            var localStore = AppState.SchemeStorage;

            foreach (var scheme in constructionSchemes)
            {
                var schemeGuid = scheme.SchemeStore.GUID;

                try
                {
                    // A failed backup is ignored, so the scheme is still saved.
                    SchemeBackup.Save(schemeGuid, true);
                }
                catch
                {
                    // ignored
                }

                // A failed save sets the result to false but the loop goes on, and server info is
                // set even for that scheme.
                result &= localStore.Save(schemeGuid, scheme);
                ((IServerInfoProvider)localStore).SetServerInfo(schemeGuid, serverInfo);
            }

            return result;
        }
    }
}
