// Stand-in for DevExpress (TreeListOptionsSelection): selection look.
using System;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }
}
