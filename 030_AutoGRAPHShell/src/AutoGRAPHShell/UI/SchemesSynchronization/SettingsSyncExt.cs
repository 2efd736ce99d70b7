/*
 * Combines up to three copies of one settings entry (server, synchronization and local) into this
 * object's own content. SyncType reports which copies are present as flags, and Merge uses it to
 * choose a result. When a single copy decides, its raw content is taken directly. When both server
 * and local copies exist, each present copy is deserialized and merged slot by slot, and the
 * result is written back through the base Serialize. Callers set the three fields before calling
 * Merge.
 */
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemesSynchronization;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public class SettingsSyncExt : SettingsSync
    {
        /// <summary>
        /// Each field left null counts as a missing source in SyncType.
        /// </summary>
        public SettingsSync ServersSettings;
        public SettingsSync SyncSettings;
        public SettingsSync LocalSettings;

        public SyncType SyncType
        {
            get
            {
                var res = default(SyncType);
                if (ServersSettings != null)
                    res |= SyncType.Server;
                if (SyncSettings != null)
                    res |= SyncType.Synchronization;
                if (LocalSettings != null)
                    res |= SyncType.Local;
                return res;
            }
        }

        public SettingsSyncExt(string name, SettingsType settingsType) : base(name, settingsType)
        {
        }

        /// <summary>
        /// Returns null for a null array or an index past its end, so shorter arrays simply
        /// contribute null in the merge loop.
        /// </summary>
        private static AutoGRAPHSettings ItemAt(AutoGRAPHSettings[] array, int index)
        {
            return array != null && index < array.Length ? array[index] : null;
        }

        public void Merge(IElementSettingsSerializer serializer)
        {
            switch (SyncType)
            {
                // Cases without both server and local copies take raw content or clear it, and
                // return before Serialize is reached.
                case SyncType.None:
                    Content = null;
                    return;
                case SyncType.Server:
                    Content = ServersSettings.Content;
                    return;
                case SyncType.Synchronization:
                    Content = null;
                    return;
                case SyncType.Local:
                    Content = LocalSettings.Content;
                    return;
                case SyncType.Server | SyncType.Synchronization:
                    Content = null;
                    return;
                case SyncType.Synchronization | SyncType.Local:
                    Content = null;
                    return;
                case SyncType.Server | SyncType.Synchronization | SyncType.Local:
                case SyncType.Server | SyncType.Local:
                {
                    // The synchronization copy is optional here because the Server | Local case
                    // also falls through to this block.
                    ServersSettings.Deserialize(serializer);
                    if (SyncSettings != null)
                        SyncSettings.Deserialize(serializer);
                    LocalSettings.Deserialize(serializer);
                    var serversCount = ServersSettings.NewSettings == null ? 0 : ServersSettings.NewSettings.Length;
                    var syncCount = SyncSettings?.NewSettings == null ? 0 : SyncSettings.NewSettings.Length;
                    var localCount = LocalSettings.NewSettings == null ? 0 : LocalSettings.NewSettings.Length;

                    // The result is as long as the longest source; for example, lengths 3, 0 and 5
                    // give 5 slots, with the missing items read as null.
                    var count = ExpressionBase.maxOf(serversCount, syncCount, localCount);
                    NewSettings = new AutoGRAPHSettings[count];
                    var index = 0;
                    while (index < count)
                    {
                        // The first non-null item, local first, then server, then sync, decides
                        // through its Settings type whether the slot supports a custom merge.
                        var settings = ItemAt(LocalSettings.NewSettings, index) ??
                                       ItemAt(ServersSettings.NewSettings, index) ?? ItemAt(SyncSettings?.NewSettings, index);
                        var mergeSettings = settings?.Settings as IMergeSettings;
                        // The merge receives the server, sync and local values in that order, and
                        // any of them may be null.
                        if (mergeSettings != null)
                            NewSettings[index] = new AutoGRAPHSettings
                            {
                                Settings = mergeSettings.Merge(ItemAt(ServersSettings.NewSettings, index)?.Settings,
                                    ItemAt(SyncSettings?.NewSettings, index)?.Settings, ItemAt(LocalSettings.NewSettings, index)?.Settings)
                            };
                        else
                        {
                            var localSettings = LocalSettings.NewSettings?.Length > index
                                ? LocalSettings.NewSettings?[index]
                                : null;
                            var synentsSettings =
                                SyncSettings?.NewSettings?.Length > index ? SyncSettings?.NewSettings[index] : null;
                            var serversSettings = ServersSettings.NewSettings?.Length > index
                                ? ServersSettings.NewSettings?[index]
                                : null;

                            // If the sync copy equals the local one, the server item is taken;
                            // otherwise the local item is kept. For example, sync A, local A and
                            // server B give B. A null result becomes an empty AutoGRAPHSettings.
                            NewSettings[index] = (InstalledModuleExtenders.settingsEquals(synentsSettings?.Settings,
                                localSettings?.Settings)
                                ? serversSettings
                                : localSettings) ?? new AutoGRAPHSettings();
                        }
                        index++;
                    }

                    // If no slot ends up with settings, the array collapses to null.
                    if (NewSettings.All(e => e?.Settings == null))
                        NewSettings = null;
                    break;
                }
                default:
                    return;
            }
            // Reached only after the merge block, and it stores NewSettings through the base
            // class.
            Serialize(serializer);
        }
    }
}
