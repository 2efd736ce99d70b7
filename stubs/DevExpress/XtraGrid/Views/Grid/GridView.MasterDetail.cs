// Stand-in for DevExpress (GridView's master-detail part): an expanded master row shows its detail rows (the list its
// level's relation names in the row) in a detail view, a copy of the level's template view, on a grid of its own under
// the master rows.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        /// <summary>The detail views of the expanded master rows, by the master row's object.</summary>
        private readonly Dictionary<object, GridView> detailViews = new Dictionary<object, GridView>();

        private GridView masterView;
        private object masterRow;

        /// <summary>Raised after a master row was expanded (its detail view is made).</summary>
        public event CustomMasterRowEventHandler MasterRowExpanded;

        /// <summary>The master row a detail view shows the detail of; -1 for a view that is no detail view.</summary>
        public int SourceRowHandle => masterView == null ? -1 : masterView.FindRow(masterRow);

        /// <summary>The detail view of the master row when it is expanded, else null.</summary>
        public GridView GetDetailView(int rowHandle, int relationIndex)
        {
            object row = GetRow(rowHandle);
            return row != null && detailViews.TryGetValue(row, out GridView detail) ? detail : null;
        }

        /// <summary>The detail view shown under the master row, or null.</summary>
        public GridView GetVisibleDetailView(int rowHandle) => GetDetailView(rowHandle, 0);

        /// <summary>The detail view that holds the focus, or null.</summary>
        internal GridView FocusedDetailView => detailViews.Values.FirstOrDefault(d => d.GridControl != null && d.GridControl.ContainsFocus);

        /// <summary>Expands the master row (its detail view shows under the master rows) or collapses it.</summary>
        public void SetMasterRowExpanded(int rowHandle, bool expand)
        {
            object row = GetRow(rowHandle);
            if (row == null || GridControl == null)
                return;
            if (!expand)
            {
                if (detailViews.TryGetValue(row, out GridView shown))
                {
                    detailViews.Remove(row);
                    shown.GridControl.Dispose();
                }
                return;
            }
            GridLevelNode level = GridControl.LevelTree.Nodes.FirstOrDefault();
            if (detailViews.ContainsKey(row) || level == null || !(GridControl.GetValue(row, level.RelationName) is IList details))
                return;
            var detail = new GridView { Name = level.LevelTemplate?.Name, masterView = this, masterRow = row };
            if (level.LevelTemplate is GridView template)
                foreach (GridColumn column in template.Columns)
                    detail.Columns.Add(new GridColumn { Name = column.Name, Caption = column.Caption, FieldName = column.FieldName, Visible = column.Visible, VisibleIndex = column.VisibleIndex, Width = column.Width, MinWidth = column.MinWidth, ColumnEdit = column.ColumnEdit });
            var grid = new GridControl { Dock = DockStyle.Bottom, Height = 100 };
            detail.GridControl = grid;
            grid.MainView = detail;
            GridControl.Controls.Add(grid);
            grid.DataSource = details;
            detailViews.Add(row, detail);
            MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, 0));
        }
    }
}
