// Stand-in for DevExpress (TreeListOptionsSelection): selection look.
using System;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
    }
}
