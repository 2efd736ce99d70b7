using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.OfflineDeviceProvider
{
    /// <summary>
    /// Individual settings of the offline device provider in a scheme.
    /// </summary>
    [Serializable]
    public class ModIndSettings : IAutoGRAPHSettings
    {
        public DeletingMode deletingMode = DeletingMode.XMLRemove;

        public string[] Descriptions => null;
    }
}
