// Stand-in for DevExpress (RepositoryItemTreeListLookUpEdit): settings of a TreeListLookUpEdit, with the tree its drop-down shows.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEdit
    {
        private DevExpress.XtraTreeList.TreeList treeList = new DevExpress.XtraTreeList.TreeList();

        /// <summary>The tree list shown in the drop-down: it shows the item's rows (DataSource).</summary>
        public DevExpress.XtraTreeList.TreeList TreeList
        {
            get
            {
                if (treeList != null && DataSource != null && !ReferenceEquals(treeList.DataSource, DataSource))
                    treeList.DataSource = DataSource;
                return treeList;
            }
            set { treeList = value; }
        }

        /// <summary>Takes the look-up's settings, how its tree links the rows (key and parent fields) and, for a tree without columns, the columns it shows.</summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (!(item is RepositoryItemTreeListLookUpEdit source) || source.treeList == null || treeList == null)
                return;
            treeList.KeyFieldName = source.treeList.KeyFieldName;
            treeList.ParentFieldName = source.treeList.ParentFieldName;
            if (treeList.Columns.Count == 0)
                foreach (DevExpress.XtraTreeList.Columns.TreeListColumn column in source.treeList.Columns)
                    treeList.Columns.Add(new DevExpress.XtraTreeList.Columns.TreeListColumn { FieldName = column.FieldName, Caption = column.Caption, Name = column.Name, Visible = column.Visible, VisibleIndex = column.VisibleIndex });
        }

        /// <summary>Whether typing completes the text from the list.</summary>
        public bool AutoComplete { get; set; } = true;

        /// <summary>Whether typing opens the drop-down at once.</summary>
        public bool ImmediatePopup { get; set; }
        /// <summary>Whether the tree in the drop-down opens with all nodes expanded.</summary>
        public bool AutoExpandAllNodes { get; set; }

        public PopupFilterMode PopupFilterMode { get; set; }

        /// <summary>Size of the drop-down (a zero width: the editor's width).</summary>
        public System.Drawing.Size PopupFormSize { get; set; }
    }
}
