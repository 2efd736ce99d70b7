/*
 * Flattens the tree into grpsAndPrms in display order: each top-level group is followed by its
 * child parameters, and each parameter's groupName is set to its parent group's name, or cleared
 * when it sits at the top level.
 */
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public sealed class DeviceDataHandlerSynchronizer : AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer
    {
        internal DeviceDataHandlerSynchronizer( DeviceDataHandler pHandler ) : base( pHandler ) { }

        internal void RebuildGroupList( TreeList pTreeList )
        {
            grpsAndPrms.Clear();
            // Reserving the tree's total node count lets every appended node fit without the list
            // regrowing.
            grpsAndPrms.Capacity = pTreeList.AllNodesCount;

            foreach( TreeListNode lItem in pTreeList.Nodes )
            {
                DeviceParametersGroup lGrp = (DeviceParametersGroup)lItem.Tag;
                grpsAndPrms.Add( lGrp );

                // A top-level parameter belongs to no group, so any earlier groupName is cleared.
                if( lGrp is DeviceParameter )
                {
                    ( (DeviceParameter)lGrp ).groupName = null;
                }
                else
                {
                    // Only one nesting level is walked, and each child's Tag must be a
                    // DeviceParameter or the cast throws.
                    foreach( TreeListNode lItem2 in lItem.Nodes )
                    {
                        DeviceParameter lParameter = (DeviceParameter)lItem2.Tag;
                        lParameter.groupName = lGrp.name;
                        grpsAndPrms.Add( lParameter );
                    }
                }

            }
        }
    }
}
