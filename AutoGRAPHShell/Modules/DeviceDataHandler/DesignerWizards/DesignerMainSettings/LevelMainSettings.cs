using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    /// <summary>
    /// Settings of a level's first page: the filters it is read through (device parameters by field, expressions by guid),
    /// whether it sums levels, the bounds and delays it is off outside, the tare registry group, throw removal, averaging and
    /// noise reduction, its least and greatest values and the limits and images of its diagram.
    /// </summary>
    [Serializable]
    public class LevelMainSettings : BasicMainSettings
    {
        public List<string> FiltrationBaseParamFieldList { get; set; } = new List<string>();

        public List<Guid> FiltrationExpressionGuidList { get; set; } = new List<Guid>();

        public bool IsSummaryLevel { get; set; }

        public decimal? OffUpperLimit { get; set; }

        public decimal? OffLowerLimit { get; set; }

        public decimal SkipBeforeOff { get; set; }

        public decimal SkipAfterOn { get; set; }

        public string TareRegistryName { get; set; }

        public decimal AcceptableDeviation { get; set; }

        public bool RemoveThrows { get; set; }

        public decimal MathematicalExpectation { get; set; }

        public bool Averaging { get; set; }

        public decimal NoiseTolerance { get; set; }

        public bool ReduceNoise { get; set; }

        public ValueOrReestrParam MinValueVoRP { get; set; }

        public ValueOrReestrParam MaxValueVoRP { get; set; }

        public string UpperCriticalImage { get; set; }

        public decimal? UpperCriticalLimit { get; set; }

        public string UpperWarningImage { get; set; }

        public decimal? UpperWarningLimit { get; set; }

        public string LowerWarningImage { get; set; }

        public decimal? LowerWarningLimit { get; set; }

        public string LowerCriticalImage { get; set; }

        public decimal? LowerCriticalLimit { get; set; }
    }
}
