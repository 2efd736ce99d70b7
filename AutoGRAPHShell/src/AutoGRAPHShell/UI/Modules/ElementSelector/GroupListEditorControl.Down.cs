using System;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    // The ">" button: the counterpart of "<" (btnUp_Click, which adds the parameters selected on the right to the group).
    public partial class GroupListEditorControl
    {
        /// <summary>Takes the parameters selected in the group's list out of it, as the Delete key does.</summary>
        void btnDown_Click(object sender, EventArgs e)
        {
            treeListLeft.DeleteSelectedNodes();
            UpdateOrdering();
            treeListLeft.RefreshDataSource();
        }
    }
}
