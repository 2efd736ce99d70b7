// Stand-in for DevExpress (TreeListOptionsFilter): how the tree list filters its nodes (the stand-in keeps the options only).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public FilterMode FilterMode { get; set; }
    }
}
