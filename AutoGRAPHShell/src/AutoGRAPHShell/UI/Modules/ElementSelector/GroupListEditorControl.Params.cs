using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    // The selector panel hands the editor its groupings and the device's parameters before showing it.
    public partial class GroupListEditorControl
    {
        /// <summary>Shows a copy of the groupings (left) and the parameters they may group by (right).</summary>
        internal void LoadParams(List<GroupItem> groupItems, DevPrmTreeListNode[] nodes)
        {
            DialogAccepted = false;
            GroupItems = groupItems != null ? groupItems.CloneObject() : new List<GroupItem>();
            firstListNodes = nodes;
            bindingSource1.DataSource = GroupItems;
            treeListRight.DataSource = nodes?.ToList();
            LoadFocusedGroup();
        }
    }
}
