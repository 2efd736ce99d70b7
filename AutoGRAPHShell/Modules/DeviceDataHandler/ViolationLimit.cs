using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A band of a driving-quality value and the penalty points a stay in it costs: from (null: no lower bound)
    /// up to (null: no upper bound).
    /// </summary>
    [Serializable]
    public class ViolationLimit
    {
        public ViolationLimit()
        {
        }

        public ViolationLimit(double? from, double? to, int penaltyPoints)
        {
            From = from;
            To = to;
            PenaltyPoints = penaltyPoints;
        }

        public double? From { get; set; }

        public double? To { get; set; }

        public int PenaltyPoints { get; set; }
    }
}
