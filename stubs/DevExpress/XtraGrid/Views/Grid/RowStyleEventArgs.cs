// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>A row about to be drawn; a handler may change its appearance.</summary>
    public class RowStyleEventArgs : DevExpress.XtraGrid.Views.Base.RowEventArgs
    {
        public RowStyleEventArgs(int rowHandle)
            : base(rowHandle)
        {
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool HighPriority { get; set; }

        /// <summary>The state the row is painted in (focused, selected, in the focused grid).</summary>
        public DevExpress.XtraGrid.Views.Base.GridRowCellState State { get; set; }
    }
}
