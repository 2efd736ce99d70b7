// Stand-in for DevExpress (TreeListOptionsBehavior): whether the cells of a tree list can be edited.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        /// <summary>Whether columns are made for the bound fields (the stand-in's columns are those added).</summary>
        public bool AutoPopulateColumns { get; set; } = true;
        /// <summary>Whether dragging a node onto another makes it that node's child.</summary>
        public bool AutoChangeParent { get; set; } = true;
        /// <summary>Whether a cell's editor opens at once when the cell is clicked.</summary>
        public bool ImmediateEditor { get; set; } = true;
        public bool AutoNodeHeight { get; set; } = true;
        public TreeListEditorShowMode EditorShowMode { get; set; }
        /// <summary>A node checked by a click checks or unchecks its children with it.</summary>
        public bool AllowRecursiveNodeChecking { get; set; }
        /// <summary>A node's check box may show the third (indeterminate) state.</summary>
        public bool AllowIndeterminateCheckState { get; set; }
        /// <summary>Nodes may be filtered (the FilterNode event and the find text).</summary>
        public bool EnableFiltering { get; set; }
    }
}
