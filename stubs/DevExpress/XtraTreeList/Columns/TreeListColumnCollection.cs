// Stand-in for DevExpress (TreeListColumnCollection): columns of a tree list.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> columns = new List<TreeListColumn>();
        private readonly DevExpress.XtraTreeList.TreeList treeList;

        internal TreeListColumnCollection(DevExpress.XtraTreeList.TreeList treeList)
        {
            this.treeList = treeList;
        }

        public int Count => columns.Count;

        public void Clear()
        {
            columns.Clear();
        }

        public TreeListColumn this[int index] => columns[index];

        public TreeListColumn this[string fieldName] => columns.Find(c => c.FieldName == fieldName);

        public TreeListColumn Add(TreeListColumn column)
        {
            column.AbsoluteIndex = columns.Count;
            column.TreeList = treeList;
            columns.Add(column);
            treeList?.RaiseColumnChanged(column);
            return column;
        }

        public TreeListColumn Add()
        {
            return Add(new TreeListColumn());
        }

        public void Remove(TreeListColumn column)
        {
            if (!columns.Remove(column))
                return;
            for (int i = 0; i < columns.Count; i++)
                columns[i].AbsoluteIndex = i;
            column.ParentBand?.Columns.Remove(column);
            treeList?.RaiseColumnChanged(column);
        }

        public void AddRange(TreeListColumn[] items)
        {
            foreach (TreeListColumn column in items) Add(column);
        }

        public IEnumerator<TreeListColumn> GetEnumerator()
        {
            return columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return columns.GetEnumerator();
        }
    }
}
