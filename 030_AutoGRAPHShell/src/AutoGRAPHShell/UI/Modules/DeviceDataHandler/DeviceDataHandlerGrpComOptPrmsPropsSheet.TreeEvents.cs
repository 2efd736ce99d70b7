/*
 * Event handlers for the parameter tree on this property sheet. They switch edit controls on or
 * off depending on whether certain combo boxes hold text. They also react to focus changes, to
 * changes of a parameter's type or list kind, and to in-place cell edits. Each handler reads the
 * focused node's Tag as a DeviceParametersGroup or DeviceParameter, updates that object, writes
 * the new value back into the node's cell and usually calls RefreshPropertiesSheet. The fields
 * savedTabName, hintText and originalGroupName carry state out of these handlers.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    using AGInterfaces;
    using AGInterfaces.UI;
    using AutoGRAPHShell.Modules.DeviceDataHandler;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Enables the type label, name editor, name label and name button together only when
        /// groupTypeCombo has text. Whitespace-only text counts as empty, so it disables them.
        /// </summary>
        private void UpdateGroupControlsEnabled(object sender, EventArgs e)
        {
            bool flag = !string.IsNullOrWhiteSpace(this.groupTypeCombo.Text);
            this.typeLabel.Enabled = flag;
            this.nameEdit2.Enabled = flag;
            this.nameLabel.Enabled = flag;
            this.nameEditButton.Enabled = flag;
        }

        /// <summary>
        /// The parameters page can be opened only while pageEnableEdit holds text other than
        /// whitespace.
        /// </summary>
        private void UpdateParametersPageEnabled(object sender, EventArgs e)
        {
            this.parametersPage.PageEnabled = !string.IsNullOrWhiteSpace(this.pageEnableEdit.Text);
        }

        /// <summary>
        /// Same rule as UpdateGroupControlsEnabled, applied to the alias controls and driven by
        /// secondGroupTypeCombo.
        /// </summary>
        private void UpdateAliasControlsEnabled(object sender, EventArgs e)
        {
            bool flag = !string.IsNullOrWhiteSpace(this.secondGroupTypeCombo.Text);
            this.secondTypeLabel.Enabled = flag;
            this.aliasEdit.Enabled = flag;
            this.aliasLabel.Enabled = flag;
            this.aliasEditButton.Enabled = flag;
        }

        /// <summary>
        /// Same rule again, applied to the expression controls and driven by thirdGroupTypeCombo.
        /// </summary>
        private void UpdateExpressionControlsEnabled(object sender, EventArgs e)
        {
            bool flag = !string.IsNullOrWhiteSpace(this.thirdGroupTypeCombo.Text);
            this.thirdTypeLabel.Enabled = flag;
            this.expressionEdit.Enabled = flag;
            this.expressionLabel.Enabled = flag;
            this.expressionEditButton.Enabled = flag;
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // The sheet is refreshed before the null check, so it is also refreshed when focus
            // leaves every node.
            this.RefreshPropertiesSheet();
            TreeListNode focusedNode = ParamTree.FocusedNode;

            if (focusedNode == null)
            {
                return;
            }
            DeviceParametersGroup itm = ParamTree.FocusedNode.Tag as DeviceParametersGroup;
            if (itm != null)
            {
                // savedTabName and hintText change only when the focused node carries a group or
                // parameter. A node with any other Tag leaves both as they were.
                this.savedTabName = itm.name;
                hintText = null;

                DeviceParameter param = itm as DeviceParameter;
                // A plain group, or a parameter whose list is none of the three kinds below,
                // leaves hintText null.
                if (param == null) return;
                DevPrmsType list = param.list;
                if (list == DevPrmsType.ELEMENT) { hintText = "_ELE"; return; }
                if (list == DevPrmsType.VARIABLE) { hintText = "_VAR"; return; }
                if (list == DevPrmsType.EXPRESSION) { hintText = "_EXP"; return; }
            }
        }

        private void OnParameterTypeChanging(object sender, ChangingEventArgs e)
        {
            DeviceParameter focusedDeviceParameter = this.GetFocusedDeviceParameter();
            DeviceParameter tag = focusedDeviceParameter;
            // Nothing happens when no parameter is focused or the chosen type equals the current
            // one.
            if ((tag != null) && (tag.type != ((DeviceParameterType) e.NewValue)))
            {
                // The user is asked only when checkSettings reports a conflict between the old and
                // new type. Any answer other than OK cancels the editor change, and the parameter
                // keeps its old type.
                if (DeviceParameter.checkSettings(tag.type, (DeviceParameterType) e.NewValue) && (XtraMessageBox.Show(str_ChangeTypeQuestion, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK))
                {
                    e.Cancel = true;
                }
                else
                {
                    // This branch also runs, with no question, when checkSettings returns false.
                    // The type is stored, then validateSettings adjusts the settings to it, and
                    // the tree cell and sheet are updated.
                    tag.type = (DeviceParameterType) e.NewValue;
                    tag.validateSettings();
                    ParamTree.FocusedNode.SetValue(this.typeColumn, e.NewValue);
                    this.RefreshPropertiesSheet();
                }
            }
        }

        private void OnListTypeChanging(object sender, ChangingEventArgs e)
        {
            DeviceParameter focusedDeviceParameter = this.GetFocusedDeviceParameter();
            if (focusedDeviceParameter != null)
            {
                if (focusedDeviceParameter.list != ((DevPrmsType) e.NewValue))
                {
                    // A duplicate-name check runs only when the parameter leaves ELEMENT or
                    // VARIABLE. A parameter in any other list kind can switch freely.
                    if ((focusedDeviceParameter.list == DevPrmsType.ELEMENT) || (focusedDeviceParameter.list == DevPrmsType.VARIABLE))
                    {
                        // Collects the parameters among the root nodes and their direct children
                        // only. Nodes nested deeper are not examined.
                        IEnumerable<DeviceParameter> invokeLists = from x in ParamTree.Nodes.Concat<TreeListNode>(ParamTree.Nodes.SelectMany<TreeListNode, TreeListNode>(y => y.Nodes)).Where<TreeListNode>(z => (z.Tag is DeviceParameter))
                            select (DeviceParameter) x.Tag;
                        // When the target is ELEMENT or VARIABLE, only parameters already in that
                        // list are compared. For any other target every collected parameter is
                        // compared, whatever its list.
                        switch (((DevPrmsType) e.NewValue))
                        {
                            case DevPrmsType.ELEMENT:
                                invokeLists = from x in invokeLists
                                    where x.list == DevPrmsType.ELEMENT
                                    select x;
                                break;

                            case DevPrmsType.VARIABLE:
                                invokeLists = from x in invokeLists
                                    where x.list == DevPrmsType.VARIABLE
                                    select x;
                                break;
                        }
                        // For example, moving "speed" from VARIABLE to ELEMENT is refused while
                        // another ELEMENT parameter is named "speed". The focused parameter itself
                        // is excluded by reference, not by name.
                        if (invokeLists.Any<DeviceParameter>(i => (i.name == focusedDeviceParameter.name) && (i != focusedDeviceParameter)))
                        {
                            XtraMessageBox.Show(str_RenameParameterInfo, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                            return;
                        }
                    }
                    // The model object is changed first and the tree cell second, so the cell
                    // shows the stored list kind.
                    focusedDeviceParameter.list = (DevPrmsType) e.NewValue;
                    ParamTree.FocusedNode.SetValue(this.listColumn, e.NewValue);
                    this.RefreshPropertiesSheet();
                }
            }
        }

        private void OnGridValidateEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            string str;
            // Cleared on every validation, so originalGroupName holds the previous name only right
            // after a successful rename.
            this.originalGroupName = null;
            if (ParamTree.FocusedNode != null)
            {
                DeviceParametersGroup tag = (DeviceParametersGroup) ParamTree.FocusedNode.Tag;
                if (ParamTree.FocusedColumn == this.captionColumn)
                {
                    tag.caption = e.Value.ToString();
                }
                else
                {
                    if (ParamTree.FocusedColumn == this.nameColumn)
                    {
                        string name = (e.Value == null) ? null : e.Value.ToString();
                        // The synchronizer's group list is rebuilt from the tree just before the
                        // check, so the check compares against the tree's current contents.
                        this.Synchronizer.RebuildGroupList(ParamTree);
                        str = this.Synchronizer.checkParameterName(tag.name, name, ParamGroupType.Device, ((DeviceParameter) tag).list);
                        // A null or empty result from checkParameterName means the new name is
                        // accepted. Any other text is shown as the editor's error, and the old
                        // name is kept.
                        if (string.IsNullOrEmpty(str))
                        {
                            this.originalGroupName = tag.name;
                            tag.name = name;
                            // After the rename, the node's caption cell is set again from
                            // tag.caption.
                            ParamTree.FocusedNode.SetValue(this.captionColumn, tag.caption);
                        }
                        else
                        {
                            e.Valid = false;
                            e.ErrorText = str;
                        }
                    }
                    else if (ParamTree.FocusedColumn == this.aliasColumn)
                    {
                        // Alias edits apply only to parameters. On a plain group the edit is left
                        // valid and nothing is stored.
                        DeviceParameter param = !(tag is DeviceParameter) ? null : ((DeviceParameter) tag);
                        if (param == null) return;
                        string alias = (e.Value == null) ? null : e.Value.ToString();
                        // The alias is checked against the parameter's name and list kind, and it
                        // is stored only when the check returns null or empty.
                        str = this.Synchronizer.checkParameterAlias(param.name, alias, ((DeviceParameter) tag).list);
                        if (string.IsNullOrEmpty(str))
                        {
                            param.alias = alias;
                        }
                        else
                        {
                            e.Valid = false;
                            e.ErrorText = str;
                        }
                    }
                    else if (ParamTree.FocusedColumn == this.expressionColumn)
                    {
                        ((DeviceParameter) tag).expression = e.Value as string;
                    }
                }
            }
        }
    }
}
