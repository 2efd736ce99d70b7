using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// One address base the module uses: where its file lies (relative to the common data folder
    /// in the stored settings, absolute while the settings sheet edits it).
    /// </summary>
    [Serializable]
    public class AddrSettings
    {
        public AddrSettings()
        {
        }

        public AddrSettings(string aga2Location)
        {
            Aga2Location = aga2Location;
        }

        public string Aga2Location { get; set; }
    }
}
