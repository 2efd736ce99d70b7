// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A grid view whose columns stand under bands.</summary>
    public class BandedGridView : GridView
    {
        public GridBandCollection Bands { get; } = new GridBandCollection();

        public new BandedGridColumnCollection Columns => (BandedGridColumnCollection)base.Columns;

        protected override DevExpress.XtraGrid.Columns.GridColumnCollection CreateColumnCollection() => new BandedGridColumnCollection();

        /// <summary>What lies under the point: GridView's answer, with the band of the header under it.</summary>
        public new ViewInfo.BandedGridHitInfo CalcHitInfo(System.Drawing.Point point)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = base.CalcHitInfo(point);
            return new ViewInfo.BandedGridHitInfo
            {
                RowHandle = hit.RowHandle, InRow = hit.InRow, InRowCell = hit.InRowCell, InColumn = hit.InColumn, Column = hit.Column as BandedGridColumn,
                Band = hit.InColumn ? (hit.Column as BandedGridColumn)?.OwnerBand : null
            };
        }

        /// <summary>The pictures of headers and bands.</summary>
        public object Images { get; set; }

        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        /// <summary>Band widths and headers dragged: the stand-in's headers are not resized or dragged, so these are never raised.</summary>
        public event BandEventHandler BandWidthChanged;
        public event DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler DragObjectDrop;
        public event DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler DragObjectOver;

        /// <summary>Expands the group rows of the level; the stand-in grid shows its rows ungrouped.</summary>
        public void ExpandGroupLevel(int level)
        {
        }

        public new BandedGridOptionsCustomization OptionsCustomization => (BandedGridOptionsCustomization)base.OptionsCustomization;

        protected override GridOptionsCustomization CreateOptionsCustomization() => new BandedGridOptionsCustomization();
    }
}
