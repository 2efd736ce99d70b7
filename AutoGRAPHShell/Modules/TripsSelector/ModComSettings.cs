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

        /// <summary>
        /// The texts of a group row of the trips grid, short, normal and detailed: formats of its column's caption {0},
        /// value {1} and coloured text {2}, first start and last end time {3} {4}, first and last source {5} {6}, first
        /// and last record {7} {8}, rows {9}, start and end by the sharer {10} {11}; the times written as dateTimeFormat.
        /// </summary>
        public string shortViewFormat = "{0}: {1}";
        public string normalViewFormat = "{0}: {1} ({3} - {4})";
        public string detailViewFormat = "{0}: {1} ({3} - {4}, {9})";
        public string dateTimeFormat = "g";

        /// <summary>The parameter (and its kind of value) the trips are coloured by, when coloringColumns.</summary>
        public string tripColorPrmName;
        public AddValueType tripColorPrmType;
        public bool coloringColumns;

        /// <summary>The bands a device group without kept bands starts with: none (its parameters' bands are made).</summary>
        public static List<AGFixedBandInfo> defFixedColumns()
        {
            return new List<AGFixedBandInfo>();
        }

        public string[] Descriptions => null;
    }
}
