// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What lies under a point of a grid view: a row (and a cell of it) or nothing.</summary>
    public class GridHitInfo
    {
        public int RowHandle { get; set; } = int.MinValue;
        public bool InRow { get; set; }
        /// <summary>In a row of the bound list (the stand-in shows no group or filter rows).</summary>
        public bool InDataRow => InRow && RowHandle >= 0;
        public bool InRowCell { get; set; }
        /// <summary>On a group row (the stand-in shows none).</summary>
        public bool InGroupRow { get; set; }

        /// <summary>What kind of element lies under the point.</summary>
        public GridHitTest HitTest => InRowCell ? GridHitTest.RowCell : InRow ? GridHitTest.Row : InColumn ? GridHitTest.Column : GridHitTest.None;

        /// <summary>The point is on a column header.</summary>
        public bool InColumn { get; set; }

        /// <summary>The point the hit was looked for at.</summary>
        public System.Drawing.Point HitPoint { get; set; }

        /// <summary>The column under the point (header or cell); null when none.</summary>
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
    }
}
