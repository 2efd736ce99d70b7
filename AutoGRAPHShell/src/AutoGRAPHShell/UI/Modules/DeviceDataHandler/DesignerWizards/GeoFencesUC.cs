/*
 * Shows the settings for a geofence step, where the user picks either a set of geo objects from a
 * checkable tree or the name of a scheme property of type GEO or GEO_LIST. GetSettings packs the
 * radio choice, the checked object GUIDs, the property name and two option flags into a
 * GeoFenceSettings, and RestoreSettings writes one back. The tree's check handlers keep parents
 * and children consistent: a click toggles a node, the new state is pushed to every descendant,
 * then each ancestor is recomputed. SetGFList calls those same handlers to restore saved checks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class GeoFencesUC : BasicItemUC
    {
        /// <summary>
        /// Maps scheme property names to their types; stays null when there is no shell provider,
        /// as with the parameterless constructor, so the combo then gets no items.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, PropType> schemeProps;
        public GeoFencesUC()
        {
            InitializeComponent();
        }

        public GeoFencesUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, System.Collections.Generic.List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            // AddCustomControls must follow InitializeComponent, because it overwrites the
            // designer settings of teGeoObjects.
            InitializeComponent();
            SetRightPanelVisibility(false);
            SetBottomPanelVisibility(false);
            AddCustomControls();
            
        }

        /// <summary>
        /// Runs on Load and appends, without clearing, the names of scheme properties whose type is
        /// GEO or GEO_LIST.
        /// </summary>
        private void CbScheme_FillItems(object sender, EventArgs e)
        {
            if (baseShellProvider != null)
                schemeProps = baseShellProvider.PropertiesRegistry.GetPropTypes(ElementType.Scheme, CurrGuid, true);
            if (schemeProps != null)
                CbScheme.Properties.Items.AddRange(schemeProps.Where(x => x.Value == PropType.GEO || x.Value == PropType.GEO_LIST).Select(y => y.Key).ToList());
        }

        private void AddCustomControls()
        {
            RegistryValuePersistentRepository repository = new RegistryValuePersistentRepository(baseShellProvider, DevExpress.LookAndFeel.UserLookAndFeel.Default, new PropType[] { PropType.GEO_LIST }, CurrGuid, null, false, false, true);
            // If the repository returns no tree lookup item, teGeoObjects keeps its designer tree,
            // with no checkboxes or check handlers.
            DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit lookItem = repository.GetRepositoryItem(PropType.GEO_LIST, null) as DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit;
            if (lookItem != null)
            {
                // Assign copies the lookup's data source and tree setup; hiding the text box
                // leaves only the dropdown for choosing.
                teGeoObjects.Properties.Assign(lookItem);
                teGeoObjects.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                var tree = teGeoObjects.Properties.TreeList;
                if (tree != null)
                {
                    tree.OptionsView.ShowCheckBoxes = true;
                    // BeforeCheckNode decides the clicked node's next state; AfterCheckNode then
                    // spreads it to children and parents.
                    tree.BeforeCheckNode += TreeCheckNode_Checked;
                    tree.AfterCheckNode += TreeCheckNodeCommitted;
                }
            }
        }

        public override BasicSettings GetSettings()
        {
            var tree = teGeoObjects.Properties.TreeList;
            return new GeoFenceSettings()
            {
                ByProperty = cbBySchemeProperties.Checked,
                GFGuidList = RegistryValuePersistentRepository.GetCheckedGuids(tree),
                PropertyName = CbScheme.Text,
                supportOverlays = cbFullGeofence.Checked,
                detectRoutes = cb_detect_path.Checked
            };
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            GeoFenceSettings rSettings = settings as GeoFenceSettings;
            if (rSettings == null)
                return;

            // Both radio buttons share RadioGroupIndex 0, so checking this one unchecks
            // cbByGeoObjects.
            cbBySchemeProperties.Checked = rSettings.ByProperty;
            SetGFList(rSettings.GFGuidList);
            CbScheme.Text = rSettings.PropertyName;
            cb_detect_path.Checked = rSettings.detectRoutes;
            // Called directly because the enable state must match the restored radio choice even
            // when no CheckedChanged event fired.
            chbByPropertiesParam_CheckedChanged(null, null);
            cbFullGeofence.Checked = rSettings.supportOverlays;
        }

        private void chbByPropertiesParam_CheckedChanged(object sender, EventArgs e)
        {
            teGeoObjects.Enabled = cbByGeoObjects.Checked;
            CbScheme.Enabled = !cbByGeoObjects.Checked;
        }

        private void cbByPropertiesParam_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the ellipsis button opens the property editor, for the scheme property named in
            // the combo, as GEO_LIST; the Down button just opens the list.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                RegistryProperty itm = new RegistryProperty(((DevExpress.XtraEditors.ComboBoxEdit)sender).EditValue as string);
                itm.type = PropType.GEO_LIST;
                ((IPropertiesRegistryProvider)baseShellProvider.PropertiesRegistry).ShowGroupPropertyEditor(ElementType.Scheme, CurrGuid, itm, false, false);
            }
        }

        private void textEditParam_EditValueChanged(object sender, EventArgs e)
        {
            var editor = (sender as DevExpress.XtraEditors.ComboBoxEdit);
            string value = editor.EditValue as string;
            // Buttons[1] is the ellipsis added in the designer, so it is enabled only for names
            // that checkPropertyName accepts.
            editor.Properties.Buttons[1].Enabled = RegistryProperty.checkPropertyName(value);
        }

        private void CbScheme_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks typed characters other than letters, digits, underscore and control keys such
            // as Backspace.
            e.Handled = !(char.IsControl(e.KeyChar) | char.IsLetterOrDigit(e.KeyChar) | (e.KeyChar == '_'));
        }

        private void CbScheme_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Also covers pasted and code-assigned values: "zone_1" is kept, while "zone-1" or a
            // null value is cancelled.
            e.Cancel = (!(e.NewValue is string) || ((string)e.NewValue).Any(x => !(char.IsControl(x) | char.IsLetterOrDigit(x) | (x == '_'))));
        }

        /// <summary>
        /// Only checks nodes whose GUID is listed; nodes already checked stay checked. Each GUID is
        /// compared with every node in the tree.
        /// </summary>
        void SetGFList(System.Collections.Generic.List<Guid> gfGuids)
        {
            var tree = teGeoObjects.Properties.TreeList;
            var nodeList = tree.GetNodeList();
            foreach (Guid gfItem in gfGuids)
            {
                foreach (var item in nodeList)
                {
                    var rec = tree.GetDataRecordByNode(item) as ElementTreeListNode;
                    if (rec != null && rec.GUID == gfItem)
                    {
                        item.CheckState = System.Windows.Forms.CheckState.Checked;
                        // Replays a user click from Unchecked to Checked, so children and parents
                        // are updated as after a real click.
                        TreeCheckNode_Checked((object)tree, new CheckNodeEventArgs(item, System.Windows.Forms.CheckState.Unchecked, System.Windows.Forms.CheckState.Checked));
                        TreeCheckNodeCommitted((object)tree, new NodeEventArgs(item));
                    }
                }
            }
        }

        private void teGeoObjects_Closed(object sender, ClosedEventArgs e)
        {
            var teGOs = teGeoObjects.Properties.TreeList;
            // Clearing first means the next assignment counts as a change even when the GUID is
            // the same as before.
            teGeoObjects.EditValue = null;
            var firstNode = teGOs.Nodes.FirstNode;
            var firstRec = teGOs.GetDataRecordByNode(firstNode) as ElementTreeListNode;
            // The editor value becomes the first root node's GUID; the chosen objects are read
            // from the checkboxes, not from EditValue.
            teGeoObjects.EditValue = firstRec == null ? (Guid?)null : firstRec.GUID;
        }

        void TreeCheckNode_Checked(object sender, CheckNodeEventArgs e)
        {
            // Toggles on the previous state, so a click never leaves a node indeterminate: Checked
            // becomes Unchecked, while Unchecked or Indeterminate becomes Checked.
            e.State = e.PrevState == System.Windows.Forms.CheckState.Checked ? System.Windows.Forms.CheckState.Unchecked : System.Windows.Forms.CheckState.Checked;
        }

        void TreeCheckNodeCommitted(object sender, NodeEventArgs e)
        {
            TreeCheckNodeCommitted(e.Node, e.Node.CheckState);
            TreeCheckNodeCommitted_p(e.Node, e.Node.CheckState);
        }

        /// <summary>
        /// Recursively gives every descendant the committed state.
        /// </summary>
        static void TreeCheckNodeCommitted(TreeListNode node, System.Windows.Forms.CheckState state)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].CheckState = state;
                TreeCheckNodeCommitted(node.Nodes[i], state);
            }
        }

        /// <summary>
        /// If every sibling now has the committed state, the parent takes that state; otherwise it
        /// becomes Indeterminate. With siblings A checked and B unchecked, checking B makes the
        /// parent Checked.
        /// </summary>
        static void TreeCheckNodeCommitted_p(TreeListNode child, System.Windows.Forms.CheckState state)
        {
            if (child.ParentNode == null)
                return;
            bool oneChecked = false;
            for (int i = 0; i < child.ParentNode.Nodes.Count; i++)
            {
                if (!state.Equals(child.ParentNode.Nodes[i].CheckState))
                {
                    oneChecked = true;
                    break;
                }
            }
            child.ParentNode.CheckState = oneChecked ? System.Windows.Forms.CheckState.Indeterminate : state;
            // The original state is passed upward, so an Indeterminate parent makes each ancestor
            // above it Indeterminate too.
            TreeCheckNodeCommitted_p(child.ParentNode, state);
        }
    }
}
