using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>
    /// How the trips panel was left: its device selector, the splitter set chosen per device, the toggles of its bar,
    /// the quick report's format and where its columns editor stood.
    /// </summary>
    [Serializable]
    public class ViewSettings : IAutoGRAPHSettings
    {
        public AreaGrouping areaGrouping { get; set; }
        public string mainSelectorModuleName { get; set; }
        public Dictionary<Guid, Guid> DeviceSplittersIds { get; set; } = new Dictionary<Guid, Guid>();
        public bool shareTrips { get; set; }
        public bool multiTrips { get; set; }
        public bool areaMode { get; set; }
        public bool fixedColumns { get; set; }
        public bool groupTrips { get; set; }
        public GroupItemView groupItemView { get; set; }
        public bool showIndexColumn { get; set; }
        public bool showSharerColumns { get; set; }
        public bool showTotalRow { get; set; }
        public Extension quickReportDest { get; set; } = Extension.Xlsx;
        public int columnsEditFormTop { get; set; }
        public int columnsEditFormLeft { get; set; }
        public int columnsEditFormWidth { get; set; }
        public int columnsEditFormHeight { get; set; }

        public string[] Descriptions => null;
    }
}
