using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>The route geofence list members the designer part and the code part call and neither holds.</summary>
    public partial class RoutesListControl
    {
        /// <summary>
        /// The route's geofences as a flat list of copies of their nodes in the geofence tree, in the
        /// route's order (geofences no longer in the scheme are skipped).
        /// </summary>
        private List<ElementTreeListNode> GetTree(List<Guid> geoFences)
        {
            var result = new List<ElementTreeListNode>();
            var all = treeListFilter.DataSource as List<ElementTreeListNode>;
            if (geoFences == null || all == null)
                return result;
            foreach (Guid guid in geoFences)
            {
                ElementTreeListNode elem = all.FirstOrDefault(n => n.GUID == guid && n.Type == GroupNodeType.Element);
                if (elem != null)
                    result.Add(GeofenceCopy(elem, result.Count));
            }
            return result;
        }

        /// <summary>Removes the selected geofences from the route.</summary>
        private void button_Remove_Click(object sender, EventArgs e)
        {
            if (currGeoFencesDS == null)
                return;
            foreach (TreeListNode node in treeListGeofences.Selection.Cast<TreeListNode>().ToList())
            {
                if (treeListGeofences.GetDataRecordByNode(node) is ElementTreeListNode geofence)
                    currGeoFencesDS.Remove(geofence);
            }
            ReloadGeofencesIds();
            treeListGeofences.RefreshDataSource();
        }
    }
}
