// Stand-in for DevExpress (TreeListOptionsFilter): how the tree list filters its nodes (the stand-in keeps the options only).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        /// <summary>Filtering expands the nodes whose children match.</summary>
        public bool ExpandNodesOnFiltering { get; set; }
        public FilterMode FilterMode { get; set; }
    }
}
