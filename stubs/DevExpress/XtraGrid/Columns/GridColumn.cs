// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of a grid view: the field of the bound rows it shows, its caption and place.</summary>
    public class GridColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        /// <summary>The column's place in its view's column collection (-1 while in none).</summary>
        public int AbsoluteIndex => Owner?.IndexOf(this) ?? -1;
        internal GridColumnCollection Owner;
        public int Width { get; set; } = 75;
        /// <summary>Narrowest and widest the user may size the column (0: no limit).</summary>
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        /// <summary>The image the column's header shows.</summary>
        public GridColumnImageOptions ImageOptions { get; } = new GridColumnImageOptions();
        public RepositoryItem ColumnEdit { get; set; }
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        public DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum ShowButtonMode { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        /// <summary>The hint shown over the column's header.</summary>
        public string ToolTip { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public GridSummaryItemCollection Summary { get; } = new GridSummaryItemCollection();
    }
}
