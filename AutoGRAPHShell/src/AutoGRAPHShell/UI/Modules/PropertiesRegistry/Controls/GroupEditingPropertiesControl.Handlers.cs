using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    // Members the panel calls that the first commit does not hold.
    public partial class GroupEditingPropertiesControl
    {
        /// <summary>Highlights the node under the mouse (null: none) and repaints the tree when it changes.</summary>
        private void SetHighlightedNode(TreeListNode node)
        {
            if (ReferenceEquals(highlightedNode, node))
                return;
            highlightedNode = node;
            treeList.Invalidate();
        }

        /// <summary>Makes the property the focused one and brings its value to its type's form before it is edited.</summary>
        private void PreparePropertyForEdit(TreeDeviceProperty prop)
        {
            FocusedNodeId = prop.ID;
            prop.CorrectByType();
        }

        /// <summary>The tree shows the texts its columns give; nothing is replaced.</summary>
        private void DeviceConfigurationRowsDataGrid_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
        }

        /// <summary>The tree's column headers are drawn the default way.</summary>
        private void DeviceConfigurationRowsDataGrid_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
        }
    }
}
