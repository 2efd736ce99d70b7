using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of the designer's table parameters page: whether flags and inputs are added to the
    /// table, emergencies detected, and photos, streets and toll road data shown.
    /// </summary>
    [Serializable]
    public class TableParamsSettings : BasicSettings
    {
        public bool NeedFlags { get; set; }

        public bool NeedInputs { get; set; }

        public bool DetectMCHP { get; set; }

        public bool EnablePhoto { get; set; }

        public bool EnableStreets { get; set; }

        public bool EnablePlaton { get; set; }
    }
}
