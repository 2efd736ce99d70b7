/*
 * Holds the fields and small helpers of the UI online device provider, which extends the
 * module-level provider and implements IServerInfo. Its user-facing strings are public, marked
 * Translatable, and filled through StringResolver.Decode. Its per-instance state covers the server
 * loader list, an access-info object, per-device enable flags and authentication results per
 * endpoint. Two callbacks turn an untyped state object into a group array and pass it to
 * RefreshServers, and a helper tells the shell's device provider that server sources changed.
 */
using System;
using System.Collections.Generic;
using System.IO;

using AGInterfaces.UI;
using DataLoader;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.UI.IServerInfo
    {
        #region Fields

        [Translatable]
        public string str_Name = StringResolver.Decode("OnlineProvider", 60341);
        [Translatable]
        public string str_Request = StringResolver.Decode("Request", 59272);
        [Translatable]
        public string str_RequestShort = StringResolver.Decode("Request", 62577);
        [Translatable]
        public string str_Response = StringResolver.Decode("Response", 63565);
        [Translatable]
        public string str_NoNewData = StringResolver.Decode("No new data", 61179);
        [Translatable]
        public string str_Receiving = StringResolver.Decode("Receiving", 62893);
        /// <summary>
        /// Has two composite-format placeholders, so any formatting call must pass both the current
        /// try number and the total.
        /// </summary>
        [Translatable]
        public string str_ResponseTry = StringResolver.Decode("Response try {0} of {1}", 58552);
        [Translatable]
        public string str_NoDataDir = StringResolver.Decode("No data dir", 59535);
        [Translatable]
        public string str_Error = StringResolver.Decode("Error", 60039);
        [Translatable]
        public string str_Offline = StringResolver.Decode("Offline", 58045);
        [Translatable]
        public string str_Disabled = StringResolver.Decode("Disabled", 62047);
        [Translatable]
        public string str_ConnectionError = StringResolver.Decode("Connection error", 58538);
        [Translatable]
        public string str_Stopped = StringResolver.Decode("Stopped", 59441);

        [Translatable]
        public string str_RoleName = StringResolver.Decode("Role", 59974);
        [Translatable]
        public string str_RoleNotSet = StringResolver.Decode("(Role Not Set)", 60652);
        [Translatable]
        public string str_Auth = StringResolver.Decode("Authenticating", 60506);
        /// <summary>
        /// Takes one placeholder for the version value, while str_VersionUnknown covers the case
        /// with no version.
        /// </summary>
        [Translatable]
        public string str_VersionKnown = StringResolver.Decode("Version {0}", 59328);
        [Translatable]
        public string str_VersionUnknown = StringResolver.Decode("Version Unknown", 59521);

        /// <summary>
        /// The placeholder receives the wait length in seconds.
        /// </summary>
        [Translatable]
        public string str_WaitingAndContinue = StringResolver.Decode("Waiting {0} seconds and continuing...", 62241);

        [Translatable]
        public string str_InvalidFile = StringResolver.Decode("Invalid File:", 61138);
        [Translatable]
        public string str_MB = StringResolver.Decode("MB", 61827);

        [Translatable]
        public string str_DEVICES_ARE_LOCKED = StringResolver.Decode("Devices(s) are locked!", 62837);
        [Translatable]
        public string str_NoAvailableDevices = StringResolver.Decode("No Available Devices!", 62083);

        /// <summary>
        /// Readonly fixes only the list reference, and internal access lets other code in the
        /// assembly add or remove loaders.
        /// </summary>
        internal readonly List<AGInterfaces.IServerLoader> loaders = new List<AGInterfaces.IServerLoader>();
        /// <summary>
        /// Starts as a NullAccessInfo, and being readonly it can be replaced only inside a
        /// constructor.
        /// </summary>
        readonly ISCAccessInfo accessInfo = new NullAccessInfo();
        #endregion

        #region AutoGRAPH Custom Module Stuff

        public OnlineDeviceProvider()
        {

        }
        #endregion

        #region Private Server Loading Functions

        /// <summary>
        /// Ascending choices that start at 0, and static so every instance shares this one array.
        /// </summary>
        internal static readonly int[] requestPeriodOptions = { 0, 5, 10, 20, 30, 60, 120, 180, 300, 600, 1200, 1800, 3600 };

        readonly Dictionary<int, bool> deviceEnabled = new Dictionary<int, bool>();
        /// <summary>
        /// Keyed by endpoint, so lookups depend on how HostEndPoint defines equality.
        /// </summary>
        readonly Dictionary<HostEndPoint, AGInterfaces.ServerAuthenticateResult> authResults = new Dictionary<HostEndPoint, AGInterfaces.ServerAuthenticateResult>();

        private void InvalidateSources()
        {
            // Passes SourceChangeType.Servers, so only server-type sources are flagged as changed.
            UiShell.DevicesProvider.InvalidSources(SourceChangeType.Servers);
        }

        private void ApplyGroups(object state)
        {
            // The cast throws InvalidCastException if state is not a GroupOrElementInfo array,
            // while a null state reaches RefreshServers as null.
            RefreshServers((GroupOrElementInfo[])state);
        }

        private void ApplyGroupsCallback(object state)
        {
            // Follows the same cast-and-refresh path as ApplyGroups, with the same behavior for
            // null or wrongly typed state.
            RefreshServers((GroupOrElementInfo[])state);
        }
        #endregion
    }
}
