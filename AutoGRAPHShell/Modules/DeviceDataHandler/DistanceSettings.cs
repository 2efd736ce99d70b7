using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a distance parameter: read from a distance the device gives (by its field) or counted by an odometer's
    /// impulses (the counter's field and the impulses in one kilometre).
    /// </summary>
    [Serializable]
    public class DistanceSettings : BasicSettings
    {
        public bool ByOdometer { get; set; }

        public string DistanceFieldName { get; set; }

        public decimal NumberOfImpulsesPerKm { get; set; }
    }
}
