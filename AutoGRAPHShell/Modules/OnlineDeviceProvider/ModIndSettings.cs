using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Individual settings of the online device provider: how often and how the servers are asked
    /// for new data (the request period in tenths of a second, 0: no periodic request; how many
    /// attempts; the batch and the number of parallel threads), whether files older than the given
    /// number of hours are skipped, and the ports/hosts a device source falls back to. The module's
    /// SettingsObjectValidate keeps each value in its range.
    /// </summary>
    [Serializable]
    public class ModIndSettings : IAutoGRAPHSettings
    {
        public int requestPeriod;
        public int requestAttempts;
        public bool dontDownloadOldFiles;
        public int dontDownloadOldFilesTime;
        public int initialPort = HostSetting.DefaultPort;
        public int batchSize;
        public int parallelThreads;
        public string remoteHost;
        public string localHost;

        public string[] Descriptions => null;
    }
}
