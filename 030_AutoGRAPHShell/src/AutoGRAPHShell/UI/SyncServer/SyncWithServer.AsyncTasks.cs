/*
 * Downloads the schemes and maps selected in this sync form from a server, one request at a time.
 * deviceSync turns the form's controls off and builds the sync URL from the host and port fields.
 * It collects the selected GUIDs and awaits one request per item through SendRequestAsync.
 * Controls come back on however the loop ends.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

using Newtonsoft.Json;

using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.SchemeStorage;
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.XtraFormsShowing;
using AutoGRAPHShell.UI.Classes.AutoGRAPHParameters;
using AutoGRAPHShell.Loaders;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

using AutoGRAPHShell.Classes.SchemeFieldsEditors;
using DevExpress.XtraBars;
using AutoGRAPHShell.UI.Controls.CollectionEditors;
using AGInterfaces.Connections;
using Maler.Basemaps;
using ServerProtocol;

using DataLoader;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        /// <summary>
        /// The values are distinct powers of two, so they can be combined bitwise; None is zero,
        /// the empty combination.
        /// </summary>
        private enum SelectionState : int
        {
            None = 0,
            Maps = 1,
            Schemas = 2,
            Files = 4
        }

        private async Task deviceSync()
        {
            try
            {
                this.SetControlsEnabled(false);

                string baseUri = HttpExtenders.BuildSyncUrl(this.hostEdit.Text, (int)this.portEdit.Value, StringResolver.Decode("", 58789));
                // Scheme GUIDs come from the filesToDelete list and map GUIDs from filesToUpdate;
                // a null SyncFiles list yields an empty array instead of throwing.
                string[] currentSchemeNames = this.filesToDelete.SyncFiles?.Where(x => x.Selected).Select(y => y.GUID).ToArray() ?? new string[] { };
                string[] currentMapNames = this.filesToUpdate.SyncFiles?.Where(x => x.Selected).Select(y => y.GUID).ToArray() ?? new string[] { };

                // With nothing selected, PrepareTransfer is skipped and no request is sent.
                if (currentSchemeNames.Any() || currentMapNames.Any())
                {
                    this.PrepareTransfer();
                    // Each download is awaited before the next starts; an exception stops the
                    // remaining ones and reaches the caller after finally runs.
                    foreach (string scheme in currentSchemeNames)
                    {
                        await this.DownloadSchemaAsync(baseUri, scheme);
                    }
                    // The local list is refreshed once, after all schemes and before any map, and
                    // only if a scheme was requested.
                    if (currentSchemeNames.Any())
                    {
                        AppStartup.ModuleRegistry.RefreshLocalSchemesList();
                    }
                    foreach (string map in currentMapNames)
                    {
                        await this.DownloadMapAsync(baseUri, map);
                    }
                }
            }
            finally
            {
                this.SetControlsEnabled(true);
            }
        }

        private async Task DownloadSchemaAsync(string baseUrl, string filename)
        {
            await this.SendRequestAsync(baseUrl, StringResolver.Decode("", 62716), filename);
        }

        private async Task DownloadMapAsync(string baseUrl, string filename)
        {
            await this.SendRequestAsync(baseUrl, StringResolver.Decode("", 59388), filename);
        }

        /// <summary>
        /// Sends an empty body, so the item is named only by the caller-chosen header; the scheme
        /// completion handler is attached for map requests too.
        /// </summary>
        private async Task SendRequestAsync(string address, string headerName, string headerValue)
        {
            WebClient wc = new WebClient();
            HttpExtenders.AddStandardHeaders(wc, this.loginEdit.Text, this.passwordEdit.Text);
            wc.Headers.Add(headerName, headerValue);
            wc.DownloadProgressChanged += OnDownloadProgress;
            wc.UploadDataCompleted += OnSchemeDownloaded;
            await wc.UploadDataTaskAsync(new Uri(address), new byte[0]);
        }
    }
}
