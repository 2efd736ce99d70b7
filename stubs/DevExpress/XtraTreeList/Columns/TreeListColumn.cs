// Stand-in for DevExpress (TreeListColumn): a column of a tree list; node values are stored by column position.
using System;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private bool visible;

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public string ToolTip { get; set; }
        public int MinWidth { get; set; } = 20;
        public int Width { get; set; } = 75;
        public int VisibleIndex { get; set; } = -1;
        public object Tag { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }

        /// <summary>Position of the column in its collection; node values are kept at this index.</summary>
        public int AbsoluteIndex { get; internal set; } = -1;

        /// <summary>The tree list the column belongs to.</summary>
        public DevExpress.XtraTreeList.TreeList TreeList { get; internal set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                TreeList?.Invalidate();
            }
        }
    }
}
