// Stand-in for DevExpress (ColumnChangedEventHandler): handler of column changes of a tree list.
namespace DevExpress.XtraTreeList
{
    public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);
}
