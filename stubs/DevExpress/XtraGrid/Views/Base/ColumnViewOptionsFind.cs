// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Settings of a view's find panel.</summary>
    public class ColumnViewOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
        public bool AlwaysVisible { get; set; }
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowClearButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
        /// <summary>Milliseconds after the last key before an automatic search starts.</summary>
        public int FindDelay { get; set; } = 1000;
        public DevExpress.XtraEditors.FindMode FindMode { get; set; }
    }
}
