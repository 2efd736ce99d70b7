// Stand-in for DevExpress (TreeListColumn): a column of a tree list; node values are stored by column position.
using System;
using System.Linq;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private bool visible;
        private int visibleIndex = -1;

        public string Caption { get; set; }
        /// <summary>Whether the column filters by values or by display text.</summary>
        public DevExpress.XtraGrid.ColumnFilterMode FilterMode { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public string ToolTip { get; set; }
        public int MinWidth { get; set; } = 20;
        public int Width { get; set; } = 75;
        /// <summary>Place among the shown columns; setting one shows the column, -1 hides it.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; Visible = value >= 0; }
        }
        /// <summary>When the buttons of the column's cell editor show.</summary>
        public DevExpress.XtraTreeList.ShowButtonModeEnum ShowButtonMode { get; set; } = DevExpress.XtraTreeList.ShowButtonModeEnum.Default;
        public object Tag { get; set; }
        /// <summary>The image of the column's header (index into the tree list's column images; -1: none) and where it shows.</summary>
        public int ImageIndex { get; set; } = -1;
        public System.Drawing.StringAlignment ImageAlignment { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public DevExpress.Utils.FormatInfo Format { get; } = new DevExpress.Utils.FormatInfo();
        public DevExpress.XtraGrid.Columns.GridColumnImageOptions ImageOptions { get; } = new DevExpress.XtraGrid.Columns.GridColumnImageOptions();
        public DevExpress.Utils.AppearanceObject AppearanceCell { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject AppearanceHeader { get; } = new DevExpress.Utils.AppearanceObject();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }
        public int MaxWidth { get; set; }
        /// <summary>Side the column is kept at while the tree scrolls sideways.</summary>
        public FixedStyle Fixed { get; set; }
        /// <summary>The band the column is shown under; null when none.</summary>
        public TreeListBand ParentBand { get; internal set; }
        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
        public System.Windows.Forms.SortOrder SortOrder { get; set; }
        /// <summary>Position of the column among the sorted ones (-1: not sorted).</summary>
        public int SortIndex { get; set; } = -1;
        public DevExpress.XtraTreeList.SummaryItemType SummaryFooter { get; set; }

        /// <summary>Position of the column in its collection; node values are kept at this index.</summary>
        public int AbsoluteIndex { get; internal set; } = -1;

        /// <summary>The tree list the column belongs to.</summary>
        public DevExpress.XtraTreeList.TreeList TreeList { get; internal set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                // a column shown without a place goes after the shown ones; a hidden one has none
                if (!value)
                    visibleIndex = -1;
                else if (visibleIndex < 0 && TreeList != null)
                    visibleIndex = TreeList.Columns.Where(c => c.visible && c != this).Select(c => c.visibleIndex).DefaultIfEmpty(-1).Max() + 1;
                visible = value;
                TreeList?.Invalidate();
            }
        }

        /// <summary>The format the column's footer summary is written with.</summary>
        public string SummaryFooterStrFormat { get; set; }
    }
}
