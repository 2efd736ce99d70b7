// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of a grid view: the field of the bound rows it shows, its caption and place.</summary>
    public class GridColumn
    {
        /// <summary>The column's filter (empty: the stand-in's columns are not filtered).</summary>
        public ColumnFilterInfo FilterInfo { get; set; } = new ColumnFilterInfo();

        /// <summary>The picture of the header, from the view's Images.</summary>
        public int ImageIndex { get; set; } = -1;

        /// <summary>The column's place among the grouping columns; -1 when rows are not grouped by it.</summary>
        public int GroupIndex { get; set; } = -1;
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public bool Visible { get; set; }
        /// <summary>The column's place among the shown columns: the one set, or (for a shown column given none) its place among the shown columns of its collection.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex >= 0 || !Visible || Owner == null ? visibleIndex : Owner.Where(c => c.Visible).ToList().IndexOf(this); }
            set { visibleIndex = value; }
        }

        private int visibleIndex = -1;
        /// <summary>What the column's rows are sorted by.</summary>
        public ColumnSortMode SortMode { get; set; } = ColumnSortMode.Default;
        /// <summary>The column's place in its view's column collection (-1 while in none).</summary>
        public int AbsoluteIndex => Owner?.IndexOf(this) ?? -1;
        internal GridColumnCollection Owner;
        public int Width { get; set; } = 75;

        /// <summary>Narrowest and widest the user may size the column (0: no limit).</summary>
        public int MinWidth { get; set; } = 20;

        /// <summary>The width the column shows with: its width while visible, else 0.</summary>
        public int VisibleWidth => Visible ? Width : 0;
        public int MaxWidth { get; set; }
        /// <summary>The image the column's header shows.</summary>
        public GridColumnImageOptions ImageOptions { get; } = new GridColumnImageOptions();
        public System.Drawing.Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public System.Drawing.StringAlignment ImageAlignment { get => ImageOptions.Alignment; set => ImageOptions.Alignment = value; }
        public RepositoryItem ColumnEdit { get; set; }
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        public DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum ShowButtonMode { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        /// <summary>The hint shown over the column's header.</summary>
        public string ToolTip { get; set; }

        /// <summary>Whatever the code keeps with the column.</summary>
        public object Tag { get; set; }
        /// <summary>The side the column is kept at while the grid scrolls sideways (kept as a setting).</summary>
        public FixedStyle Fixed { get; set; }
        /// <summary>The order the rows are sorted by this column in (kept as a setting).</summary>
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }

        /// <summary>The width that shows the caption and every cell of the column whole.</summary>
        public int GetBestWidth()
        {
            var font = AppearanceHeader.Font ?? System.Windows.Forms.Control.DefaultFont;
            int best = System.Windows.Forms.TextRenderer.MeasureText(Caption ?? FieldName ?? "", font).Width;
            var view = Owner?.View as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view != null)
                for (int row = 0; row < view.RowCount; row++)
                    best = System.Math.Max(best, System.Windows.Forms.TextRenderer.MeasureText(view.GetRowCellDisplayText(row, this) ?? "", font).Width);
            return best + 12;
        }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnEditForm OptionsEditForm { get; } = new OptionsColumnEditForm();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public GridSummaryItemCollection Summary { get; } = new GridSummaryItemCollection();

        /// <summary>The column's total summary (the view's footer).</summary>
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
    }
}
