/*
 * Provides the editor for a geofence parameter, where the user picks either a set of geofences
 * from a checkable tree or a group property name that holds them, plus two option flags. The
 * parameterised constructor binds the tree lookup to the registry's GeoFencesGuid editor and wires
 * the check handlers, and the Load handler fills the property combo. GetSettings packs the control
 * state into a GeoFenceSettings object, and RestoreSettings writes one back, ticking the tree
 * nodes whose GUIDs it lists. The check handlers push each click down to all descendants and up
 * through the ancestors, so a parent shows Indeterminate when its children disagree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Modules.ElementSelector;
using AutoGRAPHShell.Modules.ElementSelector;
using AGInterfaces;
using AGInterfaces.UI;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Пользовательский контрол редактора параметра типа GeoFencesGuid
    /// </summary>
    public partial class GeoFencesUC : BasicItemUC
    {
        #region // fields, constructors

        /// <summary>
        /// Maps group property names to their types; it stays null until the Load handler runs and
        /// stays null if there is no shell provider.
        /// </summary>
        private Dictionary<string, PropType> PropertiesList;

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public GeoFencesUC():base()
        {
            // Only builds the designer controls, so the tree lookup keeps its designer settings
            // and has no check handlers attached.
            this.InitializeComponent();
        }

        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        public GeoFencesUC(
            AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider,
            Guid _CurrGuid,
            List<DesignerParam> ParamsList,
            DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            this.InitializeComponent();

            this.SetBottomPanelVisibility(false);

            // Must run after InitializeComponent because it writes into cbeElements, which is
            // created there.
            this.InitLeftPanel();

            this.SetRightPanelVisibility(false);
        }
        #endregion

        /// <summary>
        /// Клиентская функция fillProperties
        /// </summary>
        private void fillProperties(object sender, EventArgs e)
        {
            // Only properties of type GeoFencesGuid or GeoFencesCircle reach the combo; with no
            // shell the list stays empty.
            AGInterfaces.UI.IAutoGRAPHShell BaseShell = this.baseShellProvider;

            // Получить список свойств группы
            if (BaseShell != null)
                this.PropertiesList = ((AGInterfaces.IAutoGRAPHShell)BaseShell).PropertiesRegistry
                    .GetPropTypes(ElementType.Grp, this.CurrGuid, true);

            // если список свойств не пуст, добавить их в cbeProperty
            if (this.PropertiesList != null)
                this.cbeProperty.Properties.Items.AddRange(PropertiesList
                    .Where(kv => kv.Value == PropType.GeoFencesGuid || kv.Value == PropType.GeoFencesCircle)
                    .Select(kv => kv.Key).ToList());
        }

        /// <summary>
        /// Выполняет инициализацию элемента управления cbeElements
        /// </summary>
        private void InitLeftPanel()
        {
            // Свойства Элементов Карты
            var registryValuePersistentRepository = new RegistryValuePersistentRepository(
            this.baseShellProvider,
            DevExpress.LookAndFeel.UserLookAndFeel.Default,
            new PropType[] {PropType.GeoFencesGuid},
            this.CurrGuid,
            null,
            false,
            false,
            true);

            // If the registry returns an item of another type, the cast yields null and the method
            // returns, leaving the designer defaults and no check propagation.
            RepositoryItemTreeListLookUpEdit rTreeListLookUpEdit =
                registryValuePersistentRepository.GetRepositoryItem(PropType.GeoFencesGuid, null)
                as RepositoryItemTreeListLookUpEdit;

            RepositoryItemTreeListLookUpEdit s = rTreeListLookUpEdit;

            if (s == null)
                return;

            // Copy the settings of the repository item to cbeElements
            this.cbeElements.Properties.Assign(rTreeListLookUpEdit);

            // Hides the text box so a value can be chosen only through the popup tree.
            this.cbeElements.Properties.TextEditStyle = TextEditStyles.HideTextEditor;

            // Takes whichever TreeList the properties hold after Assign, so the handlers go to the
            // tree that is actually shown.
            TreeList treeList = this.cbeElements.Properties.TreeList;

            if (treeList != null)
            {
                treeList.OptionsView.ShowCheckBoxes = true;

                treeList.BeforeCheckNode += treeList1_BeforeCheckNode;

                treeList.AfterCheckNode += treeList1_AfterCheckNode;
            }
        }

        /// <summary>
        /// Returns the settings entered in the control.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            TreeList treeList = cbeElements.Properties.TreeList;

            // Both the GUID list and the property name are saved whatever mode is chosen;
            // ByProperty tells the reader which one applies.
            return new GeoFenceSettings
            {
                ByProperty = rbIsProperty.Checked,
                GFGuidList = RegistryValuePersistentRepository.GetCheckedGuids(treeList),
                PropertyName = cbeProperty.Text,
                supportOverlays = ceEnableOverlays.Checked,
                detectRoutes = ceDetectRoutes.Checked
            };
        }


        /// <summary>
        /// Restores the state of the control from the settings.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            GeoFenceSettings castSettings = settings as GeoFenceSettings;

            GeoFenceSettings s = castSettings;

            if (s == null)
                return;

            rbIsProperty.Checked = s.ByProperty;

            // Called directly so the enabled state of the two editors matches the restored radio
            // state even when no CheckedChanged event fires.
            rbIsList_CheckedChanged(null, null);

            SetTreeListCheckValue(s.GFGuidList);

            cbeProperty.Text = s.PropertyName;

            ceEnableOverlays.Checked = s.supportOverlays;

            ceDetectRoutes.Checked = s.detectRoutes;
        }

        /// <summary>
        /// Keeps exactly one of the two editors enabled, following the list radio button.
        /// </summary>
        private void rbIsList_CheckedChanged(object sender, EventArgs e)
        {
            cbeElements.Enabled = rbIsList.Checked;

            cbeProperty.Enabled = !rbIsList.Checked;
        }

        // Insert new property >> show property editor
        private void cbeProperty_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The combo also has the dropdown button, which must keep its default behaviour.
            if (e.Button.Kind != ButtonPredefines.Plus)
                return;

            // Get current input
            string propertyName = (sender as ComboBoxEdit).EditValue as string;

            // A property created here always gets type GeoFencesGuid, though the combo also lists
            // GeoFencesCircle properties.
            RegistryProperty r_prop = new RegistryProperty(propertyName) { type = PropType.GeoFencesGuid };

            ((AGInterfaces.UI.ModuleProviders.IPropertiesRegistryProvider)((AGInterfaces.IAutoGRAPHShell)this.baseShellProvider).PropertiesRegistry)
                .ShowGroupPropertyEditor(ElementType.Grp, this.CurrGuid, r_prop, false, false);
        }

        private void cbeProperty_EditValueChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cb = ((ComboBoxEdit)sender);

            string text = cb.EditValue as string;

            // Buttons[1] is the Plus button, second in the designer's list, so a new property can
            // only be added for a name that passes the name check.
            cb.Properties.Buttons[1].Enabled = RegistryProperty.checkPropertyName(text);
        }

        private void cbeProperty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled swallows the key; control keys such as Backspace still pass, while
            // '-' or a space is blocked.
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_';
        }

        private void cbeProperty_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Covers pasted or assigned text that skips KeyPress: "zone_1" passes, "zone-1" is
            // cancelled, and a null value fails the string test and is cancelled too.
            e.Cancel = !(e.NewValue is string newText
                && newText.All(ch => char.IsControl(ch) || char.IsLetterOrDigit(ch) || ch == '_'));
        }

        private void SetTreeListCheckValue(List<Guid> gfGuidList)
        {
            TreeList treeList = cbeElements.Properties.TreeList;

            List<TreeListNode> nl_1 = treeList.GetNodeList();

            // Compares every GUID against every node, so the work grows with GUIDs times nodes; a
            // node matches only when its data record is an ElementTreeListNode.
            foreach (Guid c_gf_guid in gfGuidList)
            {
                foreach (var node in nl_1)
                {
                    ElementTreeListNode str = treeList.GetDataRecordByNode(node) as ElementTreeListNode;

                    if (str == null)
                        continue;

                    if (str.GUID == c_gf_guid)
                    {
                        node.Checked = true;

                        // Runs the same handlers as a user click so the new check spreads to
                        // children and parents.
                        treeList1_BeforeCheckNode(treeList,
                            new CheckNodeEventArgs(node, CheckState.Unchecked, CheckState.Checked));

                        treeList1_AfterCheckNode(treeList, new NodeEventArgs(node));
                    }
                }
            }
        }

        // Correct combobox  on treelist close
        private void cbeElements_Closed(object sender, ClosedEventArgs e)
        {
            TreeList MyTagers = cbeElements.Properties.TreeList;

            // Clearing first means the assignment below counts as a change even when the GUID is
            // the same.
            cbeElements.EditValue = null;

            // The shown value is always the first root node's GUID, or null when that node carries
            // no ElementTreeListNode record.
            ElementTreeListNode etln = MyTagers.GetDataRecordByNode(MyTagers.Nodes.FirstNode) as ElementTreeListNode;

            cbeElements.EditValue = etln == null ? (Guid?)null : etln.GUID;
        }

        private void treeList1_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // Makes a click toggle only between Checked and Unchecked, so an Indeterminate node
            // becomes Checked and never stays Indeterminate.
            e.State = e.PrevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
        }

        private void treeList1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Children are set before parents are recalculated, so the sibling comparison upstream
            // sees the final states.
            ChangeChildrenCheckingStates(e.Node, e.Node.CheckState);
            ChangeParentCheckingStates(e.Node, e.Node.CheckState);
        }

        // Change checked state of all this node children
        private static void ChangeChildrenCheckingStates(TreeListNode node, CheckState state)
        {
            // Depth-first: each child gets the state and then passes it to its own subtree.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].CheckState = state;
                ChangeChildrenCheckingStates(node.Nodes[i], state);
            }
        }

        // Change checked state of all this node parents
        private static void ChangeParentCheckingStates(TreeListNode node, CheckState state)
        {
            // The recursion stops at a root node.
            if (node.ParentNode == null)
                return;

            bool isStatesEqual = false;
            CheckState stateIfEqual = default;
            int i = 0;

            // Scans all children of the parent, including this node, and stops at the first whose
            // state differs from the new one.
            while (i < node.ParentNode.Nodes.Count)
            {
                stateIfEqual = node.ParentNode.Nodes[i].CheckState;

                if (!state.Equals(stateIfEqual))
                {
                    isStatesEqual = true;

                    if (isStatesEqual)
                        break;
                }

                i++;
            }

            // Example: siblings Checked, Checked, Unchecked with state Checked make the parent
            // Indeterminate; all three Checked make it Checked.
            node.ParentNode.CheckState = isStatesEqual
                ? CheckState.Indeterminate
                : state;

            // Passes the node's own state upward, not the parent's new one, so an Indeterminate
            // parent differs from it and its own parent also turns Indeterminate.
            ChangeParentCheckingStates(node.ParentNode, state);
        }
    }
}
