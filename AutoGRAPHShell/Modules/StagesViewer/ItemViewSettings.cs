using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>
    /// How one tab of the stages viewer shows its stages: the tab's name and image, the parameter whose stages it
    /// shows, its columns and footers, the circle and polyline it draws them with and its filter.
    /// </summary>
    [Serializable]
    public class ItemViewSettings
    {
        public string stagesName;
        public int imageIndex = -1;
        public string groupName;
        public string parameterName;
        public bool fixedColumns;
        public int stageIndexGridColumnWidth = -1;
        public int stageDescriptionGridColumnWidth = -1;
        public bool showIndexColumn = true;
        public bool groupStages;
        public bool showDescriptionColumn = true;
        public GroupFootersVisibility groupFootersVisibility;
        public bool showTotalRow;
        public bool syncWithPlayer = true;
        public int CircleRadius;
        public int PolylineDeviation;
        public bool ShowOffState = true;
        public bool FilterEnabled;
        public string FilterParameter;
        public double? FilterBool;
        public AddValueType FilterAddValueType;
        public double? FilterMin;
        public double? FilterMax;

        public ItemViewSettings()
        {
        }

        /// <summary>A copy of other (a new tab made from a tab's settings).</summary>
        public ItemViewSettings(ItemViewSettings other)
        {
            if (other != null)
                foreach (var field in typeof(ItemViewSettings).GetFields())
                    field.SetValue(this, field.GetValue(other));
        }
    }
}
