/*
 * Flattens a two-level TreeList into the inherited grpsAndPrms list, putting each top-level group
 * or parameter in tree order. Each group's child parameters follow right after it and take the
 * group's name. Top-level parameters get a null group name.
 */
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;


namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public sealed class DeviceDataHandlerSynchronizer : AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer
    {
        internal DeviceDataHandlerSynchronizer(DeviceDataHandler e)
            : base((AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler)e)
        {
        }

        internal void RebuildParameterGroups(DevExpress.XtraTreeList.TreeList e)
        {
            grpsAndPrms.Clear();
            // After Clear the count is zero, so reserving AllNodesCount is allowed and avoids
            // regrowth. For example, group G with P1 and P2, then a top-level P3, gives [G, P1,
            // P2, P3].
            grpsAndPrms.Capacity = e.AllNodesCount;
            foreach (TreeListNode treeListNode in e.Nodes)
            {
                AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParametersGroup group = (AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParametersGroup)treeListNode.Tag;
                grpsAndPrms.Add(group);
                // The is-test splits standalone parameters from groups; only groups have their
                // children walked.
                if (group is AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter)
                {
                    ((AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter)group).groupName = null;
                }
                else
                {
                    foreach (TreeListNode childNode in treeListNode.Nodes)
                    {
                        // Each child Tag is cast straight to DeviceParameter, so a Tag of any
                        // other type throws. Deeper nodes are never visited.
                        AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter param = (AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter)childNode.Tag;
                        param.groupName = group.name;
                        grpsAndPrms.Add(param);
                    }
                }
            }
        }
    }
}
