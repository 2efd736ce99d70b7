// Stand-in for DevExpress (TreeListOptionsBehavior): whether the cells of a tree list can be edited.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AutoNodeHeight { get; set; } = true;
        public TreeListEditorShowMode EditorShowMode { get; set; }
        /// <summary>A node checked by a click checks or unchecks its children with it.</summary>
        public bool AllowRecursiveNodeChecking { get; set; }
        /// <summary>Nodes may be filtered (the FilterNode event and the find text).</summary>
        public bool EnableFiltering { get; set; }
    }
}
