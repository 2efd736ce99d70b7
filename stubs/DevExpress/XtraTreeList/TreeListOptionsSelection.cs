// Stand-in for DevExpress (TreeListOptionsSelection): selection look.
using System;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
        /// <summary>A right click selects the node under the mouse first.</summary>
        public bool SelectNodesOnRightClick { get; set; }
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }
}
