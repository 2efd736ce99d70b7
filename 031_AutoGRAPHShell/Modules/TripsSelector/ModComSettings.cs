using System;
using System.Collections.Generic;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>
    /// Common settings of the trips selector: the colours of the drawn values (one per ColorType, edited
    /// by the colours sheet in the order of ColorType).
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public enum ColorType
        {
            LeftGas,
            RightGas,
            Pressure
        }

        public int[] colors = new int[Enum.GetValues(typeof(ColorType)).Length];

        /// <summary>The columns presets of the trips grid, and the bands kept for each device group.</summary>
        public List<PresetItem> bandsPresetsList = new List<PresetItem>();
        public Dictionary<Guid, List<AGFixedBandInfo>> bandsDictionary = new Dictionary<Guid, List<AGFixedBandInfo>>();

        public string[] Descriptions => null;
    }
}
