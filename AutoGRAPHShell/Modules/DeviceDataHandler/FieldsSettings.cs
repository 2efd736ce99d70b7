using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of the processed area (fields) part of the common group: whether fields are computed, the arrivals and
    /// departures ignored (by distance and duration), whether earlier trips' overlaps count, and the timeouts of a field's
    /// capture, of a signal and of an implement kit change.
    /// </summary>
    [Serializable]
    public class FieldsSettings : BasicSettings
    {
        public bool EnableFieldsComputing { get; set; }

        public int IgnoreArrivalsWithDistance { get; set; }

        public int IgnoreArrivalsWithDuration { get; set; }

        public int IgnoreDeparturesWithDistance { get; set; }

        public int IgnoreDeparturesWithDuration { get; set; }

        public bool AccountPrevTripsOverlaps { get; set; }

        public int CaptureTimeout { get; set; }

        public int MinimalDurationOfSignal { get; set; }

        public int TimeoutForKitChange { get; set; }
    }
}
