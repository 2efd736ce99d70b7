// Stand-in for DevExpress.XtraGrid.StyleFormatCondition: an appearance a grid view gives the cells of a column that meet a condition (the stand-in keeps it; its table draws no condition styles).
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public class StyleFormatCondition
    {
        /// <summary>The value the condition compares the cells with.</summary>
        public object Value1 { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public string Expression { get; set; }
    }
}
