using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Individual settings of a device for filtering and correcting its values: dropping values that
    /// deviate from a constant, values above a maximum at the start or at the end, spikes, and values
    /// whose derivative over a section exceeds a limit; and the filtration by time.
    /// </summary>
    [Serializable]
    public class FltrCorrSettings : IAutoGRAPHSettings
    {
        public bool filtrateOutConstDevFlag { get; set; }

        public double filtrateOutConstDevValue { get; set; }

        public bool filtrateOutMaximumStartVal { get; set; }

        public double filtrateOutMaximumStartValValue { get; set; }

        public bool filtrateOutMaximumFinalVal { get; set; }

        public double filtrateOutMaximumFinalValValue { get; set; }

        public double derivativeSectionLength { get; set; }

        public double derivativeValue { get; set; }

        public bool filterOutSpikes { get; set; }

        public int dim1ConstFmnNumP { get; set; }

        public TimeFiltrationSettings timeFiltrationSettings { get; set; } = new TimeFiltrationSettings();

        public string[] Descriptions => null;
    }
}
