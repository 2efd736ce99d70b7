/*
 * Builds device-access information from per-host authentication results, lists the server loaders
 * and their host settings, and authenticates one server endpoint, showing a login dialog when
 * needed. Authenticate reads the saved and canceled credential maps in the view settings, both
 * keyed by the endpoint string. It tries the saved credentials first, or skips the server call for
 * some server versions when no user is saved. When the result has no items, authentication is
 * required and the endpoint was not canceled before, it shows the login dialog until a login
 * returns serials or the user leaves the dialog. GetDevAccessInfo merges AuthResults with flagged
 * device ids that no host covers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using System.Windows.Forms;
using DataLoader;
using BINParser;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.Diagnostics;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using ServerVersion = DataLoader.ServerVersion;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.StartForm;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IServerInfo
    {
        /// <summary>
        /// Returns null if building the info throws; the message is logged as an error and the
        /// stack trace at debug level.
        /// </summary>
        IDeviceAccessInfo AGInterfaces.IDeviceProvider.GetDevAccessInfo(AGInterfaces.IAutoGRAPHShell shell)
        {
            IDeviceAccessInfo deviceAccess = default;
            try
            {
                // A host whose result has no item set gets an empty set, so every AuthResults key
                // stays in the map.
                Dictionary<HostEndPoint, HashSet<int>> hostDevices = AuthResults.ToDictionary(pair => pair.Key, pair => pair.Value.Items ?? new HashSet<int>());
                HashSet<int> serials = new HashSet<int>(hostDevices.SelectMany(pair => pair.Value).Distinct());
                // Example: host serials {1,2} and DeviceIdFlags {2:true, 3:true, 4:false} give
                // extraDevices {3}; only ids flagged true and not already served by a host are
                // kept.
                HashSet<int> extraDevices = new HashSet<int>((DeviceIdFlags ?? new Dictionary<int, bool>()).Where(pair => pair.Value == true && !serials.Contains(pair.Key)).Select(pair => pair.Key));
                // The extra ids are grouped under one additional HostEndPoint built with zero
                // numeric arguments, and only when at least one exists.
                if (extraDevices.Any())
                    hostDevices.Add(new HostEndPoint(StringDecoder.DecodeString("", 58133), 0, 0), extraDevices);

                // The error map holds only the hosts whose ErrorCode is nonzero.
                deviceAccess = new ServerDeviceAccessInfo(hostDevices, AuthResults.Where(pair => pair.Value.ErrorCode != 0).ToDictionary(pair => pair.Key, pair => pair.Value.ErrorCode), accessInfo);
            }
            catch (Exception ex)
            {
                shell.Logger.LogError(StringDecoder.DecodeString("", 59511), ex.Message);
                shell.Logger.LogDebug(StringDecoder.DecodeString("", 59511), ex.StackTrace);
                deviceAccess = null;
            }
            return deviceAccess;
        }

        public IEnumerable<HostSetting> GetServers()
        {
            // ToArray collects the host settings once, so enumerating the result again does not
            // call GetServerInfo again.
            return Loaders.Select(loader => loader.GetServerInfo()).ToArray();
        }

        public IEnumerable<IServerLoader> GetLoaders()
        {
            return Loaders;
        }

        void AGInterfaces.IDeviceProvider.InvalidSources(AGInterfaces.IAutoGRAPHShell shell, SourceChangeType changeType, Guid sourceId)
        {

        }

        private AuthOutcome Authenticate(ServerVersion version, IDeviceProviderView view, HostEndPoint endPoint, ModIndViewSettings viewSettings, string options)
        {
            AuthOutcome outcome = new AuthOutcome();
            outcome.Serials = new HashSet<int>();
            // Saved entries are looked up by the endpoint's string form; an entry whose SavedPass
            // is false is replaced by an empty user and password, so its stored password is not
            // used.
            ModIndSettingUserPass credentials = viewSettings.Saved.ContainsKey(endPoint.ToString()) == true ? viewSettings.Saved[endPoint.ToString()] : null;
            if (credentials == null || credentials.SavedPass == false) { credentials = new ModIndSettingUserPass() { User = "", Pass = "" }; }

            // With an empty user on Version1, Version3, Version30 or Local, the server is not
            // contacted and a result is built locally instead.
            ServerAuthenticateResult authResult = string.IsNullOrEmpty(credentials.User) == true && (version == ServerVersion.Version1 || version == ServerVersion.Version3 || version == ServerVersion.Version30 || version == ServerVersion.Local)
                ? new ServerAuthenticateResult(true, 3, "")
                : AuthenticateServer(version, view, endPoint, credentials.User, credentials.Pass, options);
            outcome.AuthResult = authResult;
            // The dialog appears only if no items came back, authentication is required and this
            // endpoint is not in the canceled map.
            if (authResult.Items == null && authResult.AuthRequired == true && viewSettings.Canceled.ContainsKey(endPoint.ToString()) == false)
                try
                {
                    using (var loginForm = new OnlineDeviceProviderLogin())
                    {
                        loginForm.TranslateForm();
                        loginForm.txSERVER.Text = endPoint.ToString();
                        loginForm.txLOGIN.Text = credentials.User;
                        loginForm.txPASS.Text = credentials.SavedPass == true ? credentials.Pass : "";
                        loginForm.ceSAVEME.Checked = credentials.SavedPass;

                        // The dialog is shown through Shell.InvokeMethod. The loop repeats while
                        // it returns OK and ends on a successful login or on any other dialog
                        // result.
                        while ((DialogResult)Shell.InvokeMethod(new Func<DialogResult>(() => loginForm.ShowDialog())) == DialogResult.OK)
                        {
                            try
                            {
                                authResult = AuthenticateServer(version, view, endPoint, loginForm.txLOGIN.Text, loginForm.txPASS.Text, options);
                                outcome.Serials = authResult.Items;
                                // A null item set counts as a failed login; continue reopens the
                                // dialog with the entered values still in place.
                                if (outcome.Serials == null) continue;
                                Shell.Logger.LogDebug(StringDecoder.DecodeString("", 57852), new object[] { StringDecoder.DecodeString("", 59916), loginForm.txSERVER.Text,
                                (outcome.Serials.Any() == true ?
                                String.Join(StringDecoder.DecodeString("", 57899), outcome.Serials.OrderBy(id => id).Select(id => id.ToString())) :
                                StringDecoder.DecodeString("", 57899))
                                });
                                outcome.FirstText = loginForm.txLOGIN.Text;
                                outcome.SecondText = loginForm.txPASS.Text;
                                credentials.SavedPass = loginForm.ceSAVEME.Checked;
                                credentials.Pass = loginForm.txPASS.Text;
                                // The dialog's values overwrite or add the saved entry, so the
                                // next call for this endpoint starts from them.
                                if (viewSettings.Saved.ContainsKey(endPoint.ToString()) == true)
                                {
                                    viewSettings.Saved[endPoint.ToString()] = credentials = new ModIndSettingUserPass() { User = loginForm.txLOGIN.Text, Pass = loginForm.txPASS.Text, SavedPass = loginForm.ceSAVEME.Checked };
                                }
                                else
                                {
                                    viewSettings.Saved.Add(endPoint.ToString(), credentials = new ModIndSettingUserPass() { User = loginForm.txLOGIN.Text, Pass = loginForm.txPASS.Text, SavedPass = loginForm.ceSAVEME.Checked });
                                }
                                // Only a successful login replaces the AuthResult stored earlier;
                                // failed attempts leave the first result in place.
                                outcome.AuthResult = authResult;
                                break;
                            }
                            catch (Exception ex)
                            {
                                // Authentication exceptions are logged, shown as an error popup
                                // and set as the dialog message, and the loop shows the dialog
                                // again.
                                Shell.Logger.LogError(StringDecoder.DecodeString("", 62227), new object[] { StringDecoder.DecodeString("", 59916), ex.Message });
                                AppState.MainWindow.ShowPopup(str_Name, ex.Message, PopupType.Error, null);
                                loginForm.MessageText = ex.Message;
                            }
                        }
                        // Cancel puts the endpoint in the canceled map, which blocks the dialog on
                        // later calls. It also resets credentials to empty strings.
                        if (loginForm.DialogResult == DialogResult.Cancel)
                        {
                            if (viewSettings.Canceled.ContainsKey(endPoint.ToString()) == false)
                            {
                                viewSettings.Canceled.Add(endPoint.ToString(), credentials = new ModIndSettingUserPass() { User = "", Pass = "" });
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            else
            {
                // Without the dialog, Serials come straight from the result's Items, which may be
                // null.
                outcome.Serials = authResult.Items;
            }
            // These hold the final credentials: the dialog's values after a successful login,
            // empty after cancel, and otherwise the saved or empty ones.
            outcome.ThirdText = credentials.User;
            outcome.FourthText = credentials.Pass;
            return outcome;
        }
    }
}
