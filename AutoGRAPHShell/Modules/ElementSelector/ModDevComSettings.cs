using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Common settings of the device selector: besides the virtual trees, how each kind of data
    /// source is shown under a device (by the source kind's name, in the order of the source types).
    /// </summary>
    [Serializable]
    public class ModDevComSettings : ModComSettings
    {
        // from None: the selector's panel reads a source's entry as (int)sourceType - 1 and formats its date and time, or its files count
        public Dictionary<string, SourceParams> sourcesParams = Enum.GetValues(typeof(AGInterfaces.SourceType)).Cast<AGInterfaces.SourceType>()
            .Where(type => type != AGInterfaces.SourceType.Undefined).ToDictionary(type => type.ToString(), type => new SourceParams("{0} {1}", "{0}", true));

        /// <summary>Groupings of the device tree offered in the selector's menu.</summary>
        public List<GroupItem> groupsList = new List<GroupItem>();

        /// <summary>How the selector shows dates and times of data sources.</summary>
        public string dateFormat;
        public string timeFormat;

        /// <summary>Rows of the file import template list of the formats sheet (bound to its drop-down).</summary>
        public int FormatInFilesModeItemsCount { get; set; } = 7;

        /// <summary>Rows of the periodic import template list of the formats sheet (bound to its drop-down).</summary>
        public int FormatInPeriodModeItemsCount { get; set; } = 7;

        public override string[] Descriptions => new[] { "Device selector|Data files|the formats of the data files received" };

        /// <summary>
        /// The status columns of the "fixed columns" preset of the device selector: none; the
        /// selector's own columns (number, serial number, receiving, message...) stay as they are.
        /// </summary>
        public static List<AGInterfaces.AGStatusColumnInfo> defFixedColumns()
        {
            return new List<AGInterfaces.AGStatusColumnInfo>();
        }
    }
}
