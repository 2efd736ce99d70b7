using System;
using AGInterfaces.Classes;

namespace AGInterfaces
{
    /// <summary>
    /// One parameter shown as a graph: how it is drawn (type, colour, line), its value range, its
    /// statuses and stripes, and its place among all graphs of the device.
    /// </summary>
    [Serializable]
    public class DevPrmChartInfo : DevPrmsGroupChartInfo
    {
        public string unit;
        public string group;
        public string format;
        /// <summary>
        /// Ordinate caption: "title&lt;delimiter&gt;label" or just "label".
        /// </summary>
        public string ordinate;
        public ChartType chartType;
        public int graphColor;
        public int lineThickness;
        /// <summary>
        /// Explicit axis bounds; null means taken from the data.
        /// </summary>
        public double? min;
        public double? max;
        public DevSwitchPrmStatusInfo[] onStatusesInfo;
        public DevSwitchPrmStatusInfo[] offStatusInfo;
        public DisplaySettingsStripe[] stripes;
        /// <summary>
        /// Position of the parameter among all graphs of the device, counted across groups.
        /// </summary>
        [NonSerialized]
        public int ThroughIndex;
    }
}
