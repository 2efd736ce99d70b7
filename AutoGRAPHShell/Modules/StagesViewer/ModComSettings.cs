using System;
using System.Collections.Generic;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>
    /// Common settings of the stages viewer: the colours of the stage lines (one per ColorType, edited by the
    /// colours sheet in the order of ColorType).
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public enum ColorType
        {
            Ascending,
            Line1,
            Line2,
            Line3
        }

        public int[] colors = new int[Enum.GetValues(typeof(ColorType)).Length];

        /// <summary>The columns presets of the stages grids, and the bands kept for each device by stage tab.</summary>
        public List<PresetItem> bandsPresetsList = new List<PresetItem>();
        public Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> bandsDictionary = new Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>>();

        /// <summary>The colours sheet's other options, bound by name: measured data saved, how a colour parameter's values add up, decimals shown.</summary>
        public bool SaveMeasurementData { get; set; }
        public AddValueType ColorPrmType { get; set; }
        public int MeasurementDigits { get; set; }

        public string[] Descriptions => new[] { "Stages viewer|Colours|the colours of the stage lines" };
    }
}
