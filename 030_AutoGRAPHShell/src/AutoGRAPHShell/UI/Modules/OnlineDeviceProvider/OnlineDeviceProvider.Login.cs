/*
 * Authenticates against a server with saved credentials or, when that fails, with a login dialog,
 * and builds the device access summary from the stored authentication results. AuthenticateServer
 * reads and updates the per-host Saved and Canceled maps in the view settings, keyed by the host
 * end point's string form, and delegates each real attempt to an overload taking explicit login
 * and password. GetDevAccessInfo combines the device sets in authResults with locally enabled
 * devices, and the remaining members expose the loaders and their host settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DataLoader;

using TKCommon;
using TKCommon.SystemConfiguration;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IServerInfo
    {
        /// <summary>
        /// Returns the authentication result, the device ids allowed on the host, and the
        /// credentials in effect; Items starts as an empty set so callers get a set even when no
        /// attempt yields one.
        /// </summary>
        private AuthResultHolder AuthenticateServer(ServerVersion str_Version, IDeviceProviderView view, HostEndPoint hostsetting, ModIndViewSettings data, string serial)
        {
            AuthResultHolder rc = new AuthResultHolder();
            rc.Items = new HashSet<int>();
            ModIndSettingUserPass settingUserPass =
                data.Saved.ContainsKey(hostsetting.ToString()) ? 
                data.Saved[hostsetting.ToString()] : 
                null;
            // An entry saved without its password is replaced completely, so the saved user name
            // is dropped too and the attempt starts with empty credentials.
            if (settingUserPass == null || !settingUserPass.SavedPass)
                settingUserPass = new ModIndSettingUserPass { User = "" , Pass = ""};
            ServerAuthenticateResult result = null;
            if (string.IsNullOrEmpty(settingUserPass.User))
            {
                // With an empty user, only these four versions get a result built here without
                // calling the overload; any other version still goes to the overload with empty
                // credentials.
                switch (str_Version)
                {
                    case ServerVersion.Version_1:
                    case ServerVersion.Version_3:
                    case ServerVersion.Version_30:
                    case ServerVersion.Version_1000:
                        result = new ServerAuthenticateResult(true, 3, "");
                        break;
                }
            }
            if (result == null)
                result = AuthenticateServer(str_Version, view, hostsetting, settingUserPass.User, settingUserPass.Pass, serial);
            rc.AuthResult = result;
            // The dialog appears only when the first attempt gave no device set and authentication
            // is required; a host already in Canceled never prompts again while these settings
            // live.
            if (result.Items == null && result.AuthRequired && !data.Canceled.ContainsKey(hostsetting.ToString()))
            {
                try
                {
                    using (OnlineDeviceProviderLogin sconfig = new OnlineDeviceProviderLogin())
                    {
                        TranslateExtendersUi.TranslateForm(sconfig);
                        sconfig.txSERVER.Text = hostsetting.ToString();
                        sconfig.txLOGIN.Text = settingUserPass.User;
                        sconfig.txPASS.Text = !settingUserPass.SavedPass ? "" : settingUserPass.Pass;
                        sconfig.ceSAVEME.Checked = settingUserPass.SavedPass;
                        // The dialog is reopened after every failed attempt for as long as the
                        // user confirms with OK; a successful attempt leaves through the break
                        // below.
                        while ((DialogResult)UiShell.InvokeMethod(new Func<DialogResult>(() => sconfig.ShowDialog())) == DialogResult.OK)
                        {
                            try
                            {
                                // A result without Items counts as a failed login, so the loop
                                // shows the dialog again with the same fields.
                                result = AuthenticateServer(str_Version, view, hostsetting,
                                    sconfig.txLOGIN.Text, sconfig.txPASS.Text, serial);
                                rc.Items = result.Items;
                                if (rc.Items != null)
                                {
                                    // Device ids are logged sorted and space-separated, so {7, 2,
                                    // 5} becomes "2 5 7"; the Any check is needed because
                                    // Aggregate throws on an empty sequence.
                                    UiShell.Logger.LogDebug(StringResolver.Decode("", 57889), "500", sconfig.txSERVER.Text,
                                        rc.Items.Any() ? rc.Items.OrderBy(r => r).Select(r => r.ToString()).Aggregate((o, c) => o + " " + c) : StringResolver.Decode("", 61387));
                                    rc.Login = sconfig.txLOGIN.Text;
                                    rc.Password = sconfig.txPASS.Text;
                                    settingUserPass.SavedPass = sconfig.ceSAVEME.Checked;
                                    settingUserPass.Pass = sconfig.txPASS.Text;
                                    settingUserPass = new ModIndSettingUserPass { User = sconfig.txLOGIN.Text, Pass = sconfig.txPASS.Text, SavedPass = sconfig.ceSAVEME.Checked };
                                    // The accepted credentials replace any earlier entry for this
                                    // host or are added as a new one, together with the state of
                                    // the save checkbox.
                                    if (data.Saved.ContainsKey(hostsetting.ToString()))
                                    {
                                        data.Saved[hostsetting.ToString()] = settingUserPass;
                                    }
                                    else
                                        data.Saved.Add(hostsetting.ToString(), settingUserPass);
                                    rc.AuthResult = result;
                                    break;
                                }
                            }
                            catch (Exception exc)
                            {
                                // The error is logged, shown as a popup and written into the
                                // dialog, and the loop then reopens the dialog for another try.
                                UiShell.Logger.LogError("502",  "500", exc.Message);
                                AppStartup.MainWindow.ShowPopup(str_Name, exc.Message, PopupType.Error, null);
                                sconfig.MessageText = exc.Message;
                            }
                        }
                        // Leaving the loop by Cancel records the host in Canceled with empty
                        // credentials, so later calls skip the prompt for it.
                        if (sconfig.DialogResult == DialogResult.Cancel)
                        {
                            if (!data.Canceled.ContainsKey(hostsetting.ToString()))
                            {
                                settingUserPass = new ModIndSettingUserPass { User = "", Pass = "" };
                                data.Canceled.Add(hostsetting.ToString(), settingUserPass);
                            }
                        }
                    }
                }
                catch (Exception e) { }
            }
            else
                rc.Items = result.Items;
            // User and Pass come from the last credentials held here: the saved pair, the pair
            // accepted in the dialog, or empty ones after a cancel.
            rc.User = settingUserPass.User;
            rc.Pass = settingUserPass.Pass;
            return rc;
        }

        IDeviceAccessInfo AGInterfaces.IDeviceProvider.GetDevAccessInfo(AGInterfaces.IAutoGRAPHShell shell)
        {
            try
            {
                // Each host's Items are copied into new sets. Enabled devices that no host lists
                // are grouped under one extra end point with zero numeric values. For example,
                // hosts listing {1, 2} and deviceEnabled {2: true, 3: true, 4: false} give the
                // local set {3}.
                var hostDevices = authResults.ToDictionary(r => r.Key, r => new HashSet<int>(r.Value.Items));
                var knownDevices = new HashSet<int>(hostDevices.SelectMany(r => r.Value).Distinct());
                var localDevices = new HashSet<int>((deviceEnabled ?? new Dictionary<int, bool>()).
                    Where(e => e.Value && !knownDevices.Contains(e.Key)).
                    Select(e => e.Key));

                if (localDevices.Any())
                {
                    hostDevices.Add(new HostEndPoint(StringResolver.Decode("", 58892), 0, 0), localDevices);
                }

                // Only entries with a non-null result contribute a server version, cast to int.
                return new ServerDeviceAccessInfo(hostDevices, authResults.Where(r => r.Value != null).ToDictionary(r => r.Key, r => (int)r.Value.ServerVersion), accessInfo);
            }
            catch (Exception exc)
            {
                // Any failure is logged with its stack trace and reported as a null result.
                shell.Logger.LogError("1101", exc.Message);
                shell.Logger.LogDebug("1101", exc.StackTrace);
                return null;
            }
        }
        /// <summary>
        /// Takes the host settings of all loaders at call time into an array.
        /// </summary>
        public IEnumerable<HostSetting> GetServers() => (
            loaders.
            Select(e => e.HostSetting).
            ToArray());
        public IEnumerable<IServerLoader> GetLoaders() =>
            loaders;

        void AGInterfaces.IDeviceProvider.InvalidSources(AGInterfaces.IAutoGRAPHShell shell, SourceChangeType changeType, Guid guid)
        {
        }
    }
}
