using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI.Classes
{
    // The geofences' tree look-up, which the geofence editors ask the repository for (by a geofence kind, or as
    // TreeListLookUp_DefaultRepos) and which neither copy of the repository made.
    public partial class RegistryValuePersistentRepository
    {
        private readonly List<ElementTreeListNode> _listGeoFences = new List<ElementTreeListNode>();

        /// <summary>Whether the kind is a geofence or a list of geofences.</summary>
        private static bool IsGeoFenceType(PropType type)
        {
            return type == PropType.GeoFence || type == PropType.GeoFencesGuid || type == PropType.GEO_LIST;
        }

        /// <summary>Makes the geofences' tree look-up (each row a group or geofence of the scheme, shown by its name, its value the guid) and adds it to the items.</summary>
        private RepositoryItemTreeListLookUpEdit AddGeoFencesLookUp()
        {
            var tree = new DisableRowTreeList { Name = "treeListGeoFences" };
            tree.Columns.AddRange(new[] { new TreeListColumn { FieldName = nameof(ElementTreeListNode.Name), Name = "treeListColumnGeoFences", Visible = true, VisibleIndex = 0 } });
            var lookUp = new RepositoryItemTreeListLookUpEdit
            {
                Name = RepositoryItemName.TreeListLookUp_DefaultRepos.ToString(),
                DisplayMember = nameof(ElementTreeListNode.Name),
                ValueMember = nameof(ElementTreeListNode.GUID),
                NullText = "",
                TreeList = tree
            };
            lookUp.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            lookUp.CustomDisplayText += DisplayLookUpText;
            Items.Add(lookUp);
            return lookUp;
        }
    }
}
