using System;
using System.Threading;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHRSSReader.UI
{
    /// <summary>
    /// Gives the shell the reader's panel and its options sheet; the panel reads the feed its settings name when the
    /// module starts and again every check interval (new items since the last check are shown as alerts).
    /// </summary>
    public class RSSReaderModule : AutoGRAPHRSSReader.RSSReader, AGInterfaces.UI.IViewer
    {
        private RSSReaderPanel panel;
        private ModIndSettings modIndSettings;
        private Timer checkTimer;

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.Common:
                    if (element != ElementType.CommonSetts)
                        break;
                    panel = new RSSReaderPanel();
                    Apply(((IAutoGRAPHSettings[])modIndSettingsObject)?[0] as ModIndSettings);
                    return new ModuleControl[] { panel };

                case SettingsType.Individual:
                    if (element == ElementType.Module)
                        return new ModuleControl[] { new RSSReaderModIndOptSheet() };
                    break;
            }
            return null;
        }

        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates prevSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, prevSettings, senderGuid);
            if (element != ElementType.Module || !types.HasFlag(SettingsType.Individual) || panel == null)
                return;
            IAutoGRAPHSettings[] sets = shellProvider.GetMySettings(SettingsType.Individual, ElementType.Module);
            Apply(sets != null && sets.Length >= 1 ? sets[0] as ModIndSettings : null);
        }

        /// <summary>Shows the items' times as the settings say and (re)starts reading the feed they name.</summary>
        private void Apply(ModIndSettings settings)
        {
            if (settings == null)
                return;
            modIndSettings = settings;
            panel.ChangePubDateFormat(!settings.ExactTime);
            checkTimer?.Dispose();
            checkTimer = new Timer(CheckFeed, panel, 0, Math.Max(settings.CheckInterval, 1) * 1000L);
        }

        private void CheckFeed(object state)
        {
            var reader = (RSSReaderPanel)state;
            try
            {
                reader.RefreshNews(modIndSettings.Url, true);
            }
            catch (ObjectDisposedException)
            {
                // the panel was closed while the feed was read
            }
            catch (InvalidOperationException)
            {
                // the panel's window is gone
            }
        }

        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            checkTimer?.Dispose();
            checkTimer = null;
            base.Close(shellProvider);
        }

        public Guid GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }

        public Guid GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }

        public void SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType)
        {
        }

        public void SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType)
        {
        }
    }
}
