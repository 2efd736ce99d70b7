/*
 * Maintains per-device data files under a data folder in which each device's serial number,
 * zero-padded to eight digits, names a subfolder. Entries in fixed-size record files can be
 * blanked with 0xFF, a file can be split in two, and chosen entries can be copied into a new file.
 * A file system watcher feeds change events through the shell's InvokeMethod into a 200 ms
 * restartable timer, so each burst of changes ends in one source invalidation. UpdateDeviceAccess
 * builds the serial number set and the security tables by role and by serial, and publishes each
 * one under its own lock for the getters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Helper;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.ElementSelector;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;
using IAutoGRAPHModule = AGInterfaces.UI.IAutoGRAPHModule;
using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;
using DeviceDataBaseModIndSettings = AutoGRAPHShell.Modules.DeviceDataBase.ModIndSettings;

namespace AutoGRAPHShell.UI.Modules.DeviceDataBase {
    public sealed partial class DeviceDataBase : global::AutoGRAPHShell.Modules.DeviceDataBase.DeviceDataBase, IDeviceDataBase,
        IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule {
        /// <summary>
        /// Holds the watcher only while one is registered; RemoveDataFolderMonitor sets it back to
        /// null so it can be registered again.
        /// </summary>
        private FileSystemWatcher _dataFolderMonitor = null;
        /// <summary>
        /// The OR of every change type seen since the timer last fired; OnTimerElapsedEvent reads
        /// it to pick the invalidation kind, then clears it to zero.
        /// </summary>
        private WatcherChangeTypes _watcherChangeTypes;
        /// <summary>
        /// Non-null only while a burst of file events is waiting to fire; it is created on demand
        /// and dropped after each tick.
        /// </summary>
        private Timer _progressTimer;

        /// <summary>
        /// Explicit interface member with an empty body; server log calls to this module do
        /// nothing.
        /// </summary>
        void IAutoGRAPHModule.ServerLog(IAutoGRAPHShell e, ServerLog f, HostSetting g, Guid i) {
        }

        /// <summary>
        /// Keeps the first shell it receives and supplies the three option sheets only for
        /// module-individual settings on the Unknown element; every other combination gets null.
        /// </summary>
        public ModuleControl[] GetModuleControls(IAutoGRAPHShell baseShellProvider, SettingsType type,
            ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject,
            object grpComSettingsObject, object elmComSettingsObject) {
            // Only the first non-null provider is stored; later calls with a different provider do
            // not replace it.
            if (this.baseShellProvider == null) {
                this.baseShellProvider = baseShellProvider;
            }

            if (type != SettingsType.ModuleIndividual) {
                return (null);
            }

            if (element == ElementType.Unknown) {
                return (new ModuleControl[] {
                    new DeviceDataBaseModIndOptDataSheet(),
                    new DeviceDataBaseModIndOptPhotoSheet(),
                    new DeviceDataBaseModIndOptSheet()
                });
            }

            return (null);
        }

        #region IDeviceDataBase Members

        /// <summary>
        /// Resolves the device's serial number, then blanks the listed entry indexes in each named
        /// file. It stops with false at the first missing file or failed erase, and files handled
        /// before that point stay changed. An empty dictionary returns true.
        /// </summary>
        public bool EraseItem(IAutoGRAPHShell shell, Guid guid, Dictionary<string, int[]> fileEntries) {
            if (string.IsNullOrWhiteSpace(_absDataFolder))
                return (false);

            int? sn;

            sn = shell.GetSerialNumber(guid);
            if (sn == null)
                return (false);

            foreach (KeyValuePair<string, int[]> entry in fileEntries) {
                // Formatting with "00000000" zero-pads the serial, so serial 1234 maps to the
                // subfolder "00001234".
                var fullPath = Path.Combine(_absDataFolder, $"{sn:00000000}", entry.Key);

                if (!File.Exists(fullPath))
                    return (false);

                if (!EraseEntriesFromFile(shell, fullPath, entry.Value))
                    return (false);
            }

            return (true);
        }

        /// <summary>
        /// An extension other than .PES or .PEH returns false before the file is opened.
        /// File.OpenWrite does not truncate, so only the targeted entries change.
        /// </summary>
        private static bool EraseEntriesFromFile(IAutoGRAPHShell shell, string path, int[] offsets) {
            int eSize;

            if ((eSize = GetEntrySize(path)) == -1)
                return (false);

            byte[] entry;

            entry = GetEmptyEntry(eSize);

            try {
                using (FileStream fs = File.OpenWrite(path)) {
                    // Each offset is an entry index rather than a byte position. For a .PES file,
                    // index 3 starts at byte 48, so bytes 48 to 63 are overwritten.
                    foreach(int offset in offsets)
                    {
                        fs.Position = offset * eSize; // Move to first byte of the entry to be removed
                        fs.Write(entry, 0, entry.Length); // fill with 0xFF
                    }
                }

                return (true);
            } catch (Exception e) {
                // Entries written before the exception are kept; the caller only learns that the
                // whole call failed.
                shell.Logger.LogError("@Format.EDDB_Failed_erase", e);
                return (false);
            }
        }

        /// <summary>
        /// Builds a record of eSize bytes with every byte set to 0xFF; this is the pattern that
        /// marks an erased entry.
        /// </summary>
        private static byte[] GetEmptyEntry(int eSize) {
            int fill;
            byte[] newEntry = new byte[eSize];

            fill = 0;
            while (fill < newEntry.Length) {
                newEntry[fill] = 0xFF;

                fill += 1;
            }

            return (newEntry);
        }

        /// <summary>
        /// Returns false when there is no data folder, the name is blank or the serial is unknown.
        /// Otherwise it reports whether the file exists in that device's subfolder.
        /// </summary>
        public bool FileExists(IAutoGRAPHShell shell, Guid guid, string fileName) {
            int? sn;

            if (string.IsNullOrWhiteSpace(_absDataFolder))
                return (false);

            if (fileName == null)
                return (false);

            if (string.IsNullOrWhiteSpace(fileName))
                return (false);

            sn = shell.GetSerialNumber(guid);
            if (sn == null)
                return (false);

            var file = Path.Combine(_absDataFolder, $"{sn:00000000}", fileName);
            return (File.Exists(file));
        }

        /// <summary> Split file into 2 new files. Old file not touched, must be erased by caller.
        ///     that 2 new files contains data like it was a exactly 1 file.
        ///     first new file contains first (0-pos) related data (don't care if it is multiple entries)
        ///     second new file contain pos to last remaining data. </summary>
        public bool SplitFile(IAutoGRAPHShell shell, Guid guid, string fileName, int pos, string newFileName1,
            string newFileName2) {
            if (string.IsNullOrWhiteSpace(_absDataFolder))
                return (false);

            if (fileName == null || string.IsNullOrWhiteSpace(fileName))
                return (false);

            int? sn;

            sn = shell.GetSerialNumber(guid);
            if (sn == null)
                return (false);

            var full = Path.Combine(_absDataFolder, $"{sn:00000000}", fileName);
            if (!File.Exists(full))
                return (false);

            int eSize;
            byte[] buffer;
            byte[] buffer2;

            // pos counts entries, so the first part is pos times the entry size. For a .PEH file
            // with pos 10 that is 120 bytes, and the rest of the file goes to the second buffer.
            // If pos reaches past the end of the file, the second array size is negative and the
            // exception is caught below.
            if ((eSize = GetEntrySize(fileName)) == -1)
                return (false);

            try {
                using (var fs = File.OpenRead(full)) {
                    buffer = new byte[pos * eSize];

                    fs.Read(buffer, 0, buffer.Length);

                    buffer2 = new byte[fs.Length - buffer.Length];

                    fs.Read(buffer2, 0, buffer2.Length);
                }
            } catch (Exception e) {
                shell.Logger.LogError(@"@Format.EDDB_split_file: " + fileName, e);
                return (false);
            }

            // A blank first name skips writing the first part, so a caller can keep only the tail.
            if (false == string.IsNullOrWhiteSpace(newFileName1)) {
                var full1 = Path.Combine(_absDataFolder, $"{sn:00000000}", newFileName1);

                if (!SaveBytes(shell, full1, buffer))
                    return (false);
            }

            // If the second save fails after the first one succeeded, the first new file remains
            // on disk.
            if (false == string.IsNullOrWhiteSpace(newFileName2)) {
                var full2 = Path.Combine(_absDataFolder, $"{sn:00000000}", newFileName2);
                if (!SaveBytes(shell, full2, buffer2))
                    return (false);
            }

            return (true);
        }

        /// <summary>
        /// Matches the extension exactly and case-sensitively, so ".pes" returns -1. The watcher
        /// filter below compares without regard to case.
        /// </summary>
        private static int GetEntrySize(string fileName) {
            string ext = Path.GetExtension(fileName);

            switch (ext) {
                case @".PES":
                    return (16);
                case @".PEH":
                    return (12);
                default:
                    return (-1);
            }
        }

        /// <summary>
        /// File.Create replaces any existing file at this path. Errors are logged with the path and
        /// reported as false.
        /// </summary>
        private static bool SaveBytes(IAutoGRAPHShell shell, string full, byte[] buffer) {
            try {
                using (var fs = File.Create(full)) {
                    fs.Write(buffer, 0, buffer.Length);
                }

                return (true);
            } catch (Exception e) {
                shell.Logger.LogError("@Format.EDDB_Failed_saving " + full, e);
                return (false);
            }
        }

        /// <summary>
        /// Reads the listed entries from each source file in dictionary order, joins them into one
        /// buffer and writes it to fileName in the same device folder. A missing source file
        /// returns false before anything is written. If nothing was collected, no file is created.
        /// </summary>
        public bool SaveEntriesToFile(IAutoGRAPHShell shell, Guid guid, Dictionary<string, int[]> fileEntries,
            string fileName) {
            if (string.IsNullOrWhiteSpace(_absDataFolder))
                return (false);

            if (fileName == null || string.IsNullOrWhiteSpace(fileName))
                return (false);

            int? sn;

            sn = shell.GetSerialNumber(guid);
            if (sn == null)
                return (false);

            var buf = new List<byte>();

            foreach (KeyValuePair<string, int[]> entry in fileEntries) {
                var fullPath = Path.Combine(_absDataFolder, $"{sn:00000000}", entry.Key);

                if (!File.Exists(fullPath))
                    return (false);

                buf.AddRange(GetEntriesFromFile(shell, fullPath, entry.Value));
            }

            if (!buf.Any())
                return (false);

            // The output is written only after all sources are read, so fileName may name one of
            // the source files.
            var full = Path.Combine(_absDataFolder, $"{sn:00000000}", fileName);

            return (SaveBytes(shell, full, buf.ToArray()));
        }

        /// <summary>
        /// Creates the folder if it is missing, then watches it and all its subfolders for name,
        /// size and write changes. On any exception the partial watcher is removed and the error is
        /// logged through baseShellProvider.
        /// </summary>
        private void RegisterDataFolderMonitor(string dataFolderPath) {
            try {
                if (!Directory.Exists(dataFolderPath)) {
                    /* dataFolder doesn't exist */
                    Directory.CreateDirectory(dataFolderPath);
                }

                _dataFolderMonitor = new FileSystemWatcher(dataFolderPath);

                _dataFolderMonitor.IncludeSubdirectories = true;
                _dataFolderMonitor.EnableRaisingEvents = true;
                _dataFolderMonitor.Renamed += Monitor_OnRenamed;
                _dataFolderMonitor.NotifyFilter = NotifyFilters.FileName |
                                                  NotifyFilters.DirectoryName |
                                                  NotifyFilters.Size |
                                                  NotifyFilters.LastWrite;

                _dataFolderMonitor.Created += Monitor_OnChanged;
                _dataFolderMonitor.Deleted += Monitor_OnChanged;
                _dataFolderMonitor.Changed += Monitor_OnChanged;
            } catch (Exception e) {
                /* Stop watching */
                RemoveDataFolderMonitor();
                baseShellProvider.Logger.LogError("@Format.EDDB_fail_register_monitor", e, e.Message);
            }
        }

        /// <summary>
        /// Returns at once when no watcher is registered, so FireChanges and the catch above can
        /// call it every time. It turns events off before detaching the handlers.
        /// </summary>
        private void RemoveDataFolderMonitor() {
            if (_dataFolderMonitor == null) return;

            _dataFolderMonitor.EnableRaisingEvents = false;

            _dataFolderMonitor.Renamed -= Monitor_OnRenamed;
            _dataFolderMonitor.Created -= Monitor_OnChanged;
            _dataFolderMonitor.Deleted -= Monitor_OnChanged;
            _dataFolderMonitor.Changed -= Monitor_OnChanged;

            _dataFolderMonitor = null;
        }

        /// <summary>
        /// For Changed events, changes to a directory are ignored. If the attributes cannot be
        /// read, the error is logged and the event still goes through the filter.
        /// </summary>
        private void Monitor_OnChanged(object sender, FileSystemEventArgs e) {
            var changeEventHandler = new FileChangeClosure(this, e);

            if (e.ChangeType == WatcherChangeTypes.Changed) {
                try {
                    var info = new FileInfo(e.FullPath);
                    if (info.Attributes.HasFlag(FileAttributes.Directory))
                        return;
                } catch (Exception ex) {
                    baseShellProvider.Logger.LogError("@Format.EDDB_monitor_changed", ex);
                }
            }

            string ext = Path.GetExtension(e.Name);

            // Files with the four known extensions pass, whatever their case. Any other name
            // passes only if it is exactly seven characters that parse to an integer from 1 to
            // 9999999, so "0001234" passes and "12345678" does not.
            if (string.Compare(ext, @".PES", true) != 0 &&
                string.Compare(ext, @".PEM", true) != 0 &&
                string.Compare(ext, @".PEH", true) != 0 &&
                string.Compare(ext, @".PFT", true) != 0) {
                if (e.Name.Length != 7)
                    return;

                int sn;
                if (!int.TryParse(e.Name, out sn))
                    return;

                if (sn < 1 || sn > 9999999)
                    return;
            }

            // The closure carries the change type into a parameterless Action. The shell's
            // InvokeMethod then runs SetEventTimer, so the watcher's callback thread never touches
            // the timer directly.
            baseShellProvider.InvokeMethod(new Action(changeEventHandler.RaiseChange));
        }

        /// <summary>
        /// Renames are not filtered. Every rename anywhere under the folder schedules an
        /// invalidation.
        /// </summary>
        private void Monitor_OnRenamed(object sender, RenamedEventArgs e) {
            var renameEventHandler = new RenameClosure(this, e);

            baseShellProvider.InvokeMethod(new Action(renameEventHandler.RaiseRename));
        }

        /// <summary>
        /// Each call restarts the 200 ms countdown, so the tick comes 200 ms after the last event
        /// of a burst. Events at 0, 150 and 300 ms give a single tick at about 500 ms, with their
        /// change types combined.
        /// </summary>
        private void SetEventTimer(WatcherChangeTypes eChangeType) {
            _watcherChangeTypes |= eChangeType;

            if (_progressTimer == null) {
                /*
                 * Changes may happen very frequently (like multiple times per second).
                 * Instead of constantly raising change event, it's better to have a control over raising timing
                 * or prevent repeating raise event when changes are occured.
                 */
                _progressTimer = new Timer();
                _progressTimer.Tick += OnTimerElapsedEvent;
                _progressTimer.Interval = 200;
            }
            else {
                _progressTimer.Stop();
            }

            _progressTimer.Start();
        }

        /// <summary>
        /// Stops the timer, detaches its handler and drops it, so the next event creates a new
        /// timer.
        /// </summary>
        private void RemoveEventTimer() {
            if (_progressTimer == null) return;

            _progressTimer.Stop();
            _progressTimer.Tick -= OnTimerElapsedEvent;
            _progressTimer = null;
        }

        /// <summary>
        /// The timer is removed first, so an event that arrives after this point starts a new
        /// burst. PhotoFileChanged is chosen only when the burst held nothing but Changed events.
        /// Any Created, Deleted or Renamed event in the burst yields DeviceDataBaseFileChanged.
        /// </summary>
        private void OnTimerElapsedEvent(object sender, EventArgs e) {
            RemoveEventTimer();

            ((IAutoGRAPHShell) baseShellProvider).DeviceDataBase.InvalidSources(
                (_watcherChangeTypes == WatcherChangeTypes.Changed)
                    ? SourceChangeType.PhotoFileChanged
                    : SourceChangeType.DeviceDataBaseFileChanged);

            _watcherChangeTypes = (WatcherChangeTypes) 0;
        }

        #endregion

        /// <summary>
        /// The base implementation runs first, and only then are the data folder and photo folder
        /// settings compared. A PermanentDevice change is handled separately, whatever the element.
        /// </summary>
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types,
            ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            if (element == ElementType.Unknown) {
                if (types.HasFlag(SettingsType.ModuleIndividual)) {
                    var prevSettings = previousSettings.getMyPrevSettings(SettingsType.ModuleIndividual,
                        ElementType.Unknown, default(Guid), InheritType.PrivateOnly);
                    DeviceDataBaseModIndSettings prevModIndSettings =
                        prevSettings != null && prevSettings.Length >= 1
                            ? prevSettings[0] as DeviceDataBaseModIndSettings
                            : null;
                    // Expects at least one current module-individual settings object of this type;
                    // otherwise the indexer or the cast throws.
                    DeviceDataBaseModIndSettings currModIndSettings =
                        (DeviceDataBaseModIndSettings) shellProvider.GetMySettings(SettingsType.ModuleIndividual,
                            ElementType.Unknown, default(Guid), InheritType.PrivateOnly)[0];

                    // The folders are compared without regard to case. When there were no previous
                    // settings, the previous value counts as null, so a non-null current folder
                    // always re-registers the monitor.
                    if (!string.Equals(currModIndSettings.dataFolder, prevModIndSettings?.dataFolder,
                        StringComparison.OrdinalIgnoreCase)) {
                        RemoveDataFolderMonitor();
                        // Registers the watcher on _absDataFolder rather than on the raw setting
                        // string.
                        RegisterDataFolderMonitor(_absDataFolder);
                        ((IAutoGRAPHShell) shellProvider).DeviceDataBase.InvalidSources(
                            SourceChangeType.DeviceDataBaseFileChanged);
                    }

                    if (!string.Equals(currModIndSettings.photoFolder, prevModIndSettings?.photoFolder,
                        StringComparison.OrdinalIgnoreCase)) {
                        // A photo folder change invalidates the photo file list only once a scheme
                        // is loaded.
                        if (schemeLoaded)
                            ((IAutoGRAPHShell) shellProvider).DeviceDataBase.InvalidSources(
                                SourceChangeType.PhotoFilesListChanged);
                    }
                }
            }

            if (types.HasFlag(SettingsType.PermanentDevice)) {
                ((IAutoGRAPHShell) shellProvider).DeviceDataBase.InvalidSources(SourceChangeType.PermanentDevice);
            }
        }

        /// <summary>
        /// Collects the serial numbers from every access entry into a set, which merges duplicates.
        /// It then builds security info per role and per serial from every authentication result
        /// and swaps each table in under its own lock. The four tables are replaced one after
        /// another, not as one atomic step.
        /// </summary>
        public void UpdateDeviceAccess(IAutoGRAPHShell shellProvider) {
            var devInfoList = shellProvider.DeviceDataBase.GetDevAccessInfo();

            var mySerialNumbers = new HashSet<int>();
            foreach (var devInfo in devInfoList) {
                var snArr = DevList.createDevList(devInfo);

                foreach (var sn in snArr) {
                    mySerialNumbers.Add(sn);
                }
            }

            var roleRestrictions = new SortedDictionary<string, ServerSecurityInfo>();
            var snRestrictions = new SortedDictionary<int, ServerSecurityInfo>();
            var allAuthResultDics = shellProvider.DeviceDataBase.GetAuthenticateResults();
            foreach (var authResultDic in allAuthResultDics) {
                foreach (var authResult in authResultDic) {
                    bool isRoleDefaultValue = string.IsNullOrEmpty(authResult.Value.RoleName);
                    // An empty role name maps to the default role label. For that role the third
                    // argument is the negated AuthRequired; for named roles it is ShowSecurityTab.
                    var roleName = isRoleDefaultValue ? Strings.DDBS_Default : authResult.Value.RoleName;
                    var securityInfo = new ServerSecurityInfo(
                        authResult.Value.IsOffline,
                        !isRoleDefaultValue,
                        isRoleDefaultValue ? !authResult.Value.AuthRequired : authResult.Value.ShowSecurityTab,
                        roleName,
                        authResult.Key);

                    // When the same role appears more than once, the entry that compares lower
                    // wins. If the stored entry A gives A.CompareTo(B) > 0 for the new entry B, B
                    // replaces it.
                    if (roleRestrictions.TryGetValue(roleName, out var storedRoleSecInfo)) {
                        if (storedRoleSecInfo.CompareTo(securityInfo) > 0) {
                            roleRestrictions[roleName] = securityInfo;
                        }
                    }
                    else {
                        roleRestrictions.Add(roleName, securityInfo);
                    }

                    // Results with null or empty Items add nothing to the per-serial table. Each
                    // serial listed keeps its lowest-comparing info, as for roles above.
                    if (authResult.Value.Items != null && authResult.Value.Items.Any()) {
                        foreach (var item in authResult.Value.Items) {
                            if (snRestrictions.TryGetValue(item, out var storedSnSecInfo)) {
                                if (storedSnSecInfo.CompareTo(securityInfo) > 0) {
                                    snRestrictions[item] = securityInfo;
                                }
                            }
                            else {
                                snRestrictions.Add(item, securityInfo);
                            }
                        }
                    }
                }
            }

            lock (_deviceAccessValidatorLocker) {
                _deviceAccessValidator = devInfoList;
            }

            lock (_securityInfoByRoleNameLocker) {
                _securityInfoByRoleName = roleRestrictions;
            }

            lock (_securityInfoBySnLocker) {
                _securityInfoBySn = snRestrictions;
            }

            lock (_snSetLocker) {
                _serialNumbers = mySerialNumbers;
            }

            // The administrative items are shown only if some configured role both supports
            // security and has showSecurity set.
            var roles = AppStartup.AppSettings.getRoles();
            AppStartup.MainWindow.setAdministrativeItemVisibility(roles.Any(x =>
                x.Value.isSecuritySupported && x.Value.showSecurity));
        }

        /// <summary>
        /// Forwards to the shell's DeviceDataBase and adds no filtering.
        /// </summary>
        public void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType) {
            shellProvider.DeviceDataBase.InvalidSources(changeType);
        }

        /// <summary>
        /// Copies the set under its lock, so each caller gets its own array.
        /// </summary>
        public int[] GetSNArray() {
            lock (_snSetLocker) {
                return (_serialNumbers.ToArray());
            }
        }

        #region IDeviceDataBase Members

        /// <summary>
        /// Returns the shared dictionary itself rather than a copy. The lock guards only the read
        /// of the field, and the same instance stays in use until the next UpdateDeviceAccess
        /// replaces it.
        /// </summary>
        SortedDictionary<string, ServerSecurityInfo> IDeviceDataBase.GetAllRoles() {
            lock (_securityInfoByRoleNameLocker) {
                return (_securityInfoByRoleName);
            }
        }

        /// <summary>
        /// Returns null for a serial number that has no entry from the last UpdateDeviceAccess.
        /// </summary>
        ServerSecurityInfo IDeviceDataBase.GetSecurityInfo(int sn) {
            lock (_securityInfoBySnLocker) {
                if (_securityInfoBySn.TryGetValue(sn, out var deviceRestrictionInfo)) {
                    return deviceRestrictionInfo;
                }

                return null;
            }
        }

        #endregion

        /// <summary>
        /// Binds the owner and the event arguments so that a parameterless Action can pass the
        /// change type to SetEventTimer.
        /// </summary>
        private sealed class FileChangeClosure
        {
            private readonly DeviceDataBase Owner;
            private readonly FileSystemEventArgs ChangeArgs;

            public FileChangeClosure(DeviceDataBase owner, FileSystemEventArgs changeArgs)
            {
                Owner = owner;
                ChangeArgs = changeArgs;
            }

            public void RaiseChange()
            {
                Owner.SetEventTimer(ChangeArgs.ChangeType);
            }
        }

        /// <summary>
        /// RenamedEventArgs reports the Renamed change type. Any rename in a burst therefore makes
        /// the timer report DeviceDataBaseFileChanged rather than a photo change.
        /// </summary>
        private sealed class RenameClosure
        {
            private readonly DeviceDataBase Owner;
            private readonly RenamedEventArgs RenameArgs;

            public RenameClosure(DeviceDataBase owner, RenamedEventArgs renameArgs)
            {
                Owner = owner;
                RenameArgs = renameArgs;
            }

            public void RaiseRename()
            {
                Owner.SetEventTimer(RenameArgs.ChangeType);
            }
        }
    }
}
