/*
 * Turns device parameter groups and their parameters into nodes of the ParamTree tree list, and
 * handles the editor events of the sheet. BuildNodes places a group at the root and calls itself
 * once for each of the group's parameters, so each parameter becomes a child of that group's node.
 * A name that is already taken gets a unique name before its node is added. The remaining handlers
 * filter name input, show values in braces, commit bound edits and toggle editors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevPrmsType = AGInterfaces.DevPrmsType;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
	{
		/// <summary>
		/// Returns only the parameter nodes it adds or reuses, plus the group node when asNew is
		/// true and reuseExisting is false. Recursive calls pass null for parameters, which is
		/// never read there because each DeviceParameter returns from the first branch.
		/// </summary>
		private List<TreeListNode> BuildNodes(TreeListNode parentNode, DeviceParametersGroup group, List<DeviceParameter> parameters, bool asNew, bool reuseExisting)
		{
			Synchronizer.RebuildGroupList(ParamTree);
			List<TreeListNode> result = new List<TreeListNode>();
			TreeListNode node;
			DeviceParameter parameter = group as DeviceParameter;
			if (parameter != null)
			{
				parameter.validateSettings();
				TreeListNode existing = null;
				// Node IDs run from 0 to AllNodesCount minus 1, and FindNodeByID can return null.
				// A match needs both the same name and the same list.
				for (int id = 0; id < ParamTree.AllNodesCount; id++)
				{
					TreeListNode child = ParamTree.FindNodeByID(id);
					if (child != null && child.Tag is DeviceParameter && ((DeviceParametersGroup)((DeviceParameter)child.Tag)).name == group.name && ((DeviceParameter)child.Tag).list == parameter.list)
					{
						existing = child;
						break;
					}
				}
				// With reuseExisting, a matching node is kept as it is; otherwise a new child of
				// parentNode is appended.
				if (reuseExisting)
				{
					if (existing == null)
					{
						parameter.byDesigner = false;
						node = ParamTree.AppendNode(parameter, parentNode);
					}
					else
					{
						node = existing;
					}
				}
				else
				{
					parameter.byDesigner = false;
					DevPrmsType groupType = DevPrmsType.grpFile;
					switch (parameter.list)
					{
					case DevPrmsType.reqFile:
					case DevPrmsType.reqSystem:
						groupType = DevPrmsType.grpSys;
						break;
					case DevPrmsType.rptFile:
						groupType = DevPrmsType.grpRpt;
						break;
					case DevPrmsType.files:
						groupType = DevPrmsType.grpDev;
						break;
					}
					// A name already in grpsAndPrms is replaced before appending, so the new node
					// gets a unique name.
					if (this.Synchronizer.grpsAndPrms.FirstOrDefault((DeviceParametersGroup existingGroup) => existingGroup.name == group.name) != null)
					{
						((DeviceParametersGroup)parameter).name = CreateUniqueDescendantName();
					}
					node = ParamTree.AppendNode(parameter, parentNode);
				}
				// The tag and every column are rewritten for reused nodes too, so they show the
				// parameter's current values.
				node.Tag = parameter;
				node.SetValue(captionColumn, ((DeviceParametersGroup)parameter).caption);
				node.SetValue(nameColumn, ((DeviceParametersGroup)parameter).name);
				node.SetValue(expressionColumn, parameter.expression);
				node.SetValue(typeColumn, parameter.type);
				node.SetValue(listColumn, parameter.list);
				node.SetValue(aliasColumn, parameter.alias);
				result.Add(node);
				return result;
			}
			// A new group goes to the root, and its name is made unique when it collides with an
			// existing one.
			if (asNew && !reuseExisting)
			{
				if (this.Synchronizer.grpsAndPrms.FirstOrDefault((DeviceParametersGroup existingGroup) => existingGroup.name == group.name) != null)
				{
					group.name = CreateUniqueNodeName();
				}
				node = ParamTree.AppendNode(group, null);
				node.Tag = group;
				node.SetValue(nameColumn, group.name);
				node.SetValue(captionColumn, group.caption);
				result.Add(node);
			}
			else if (this.Synchronizer.grpsAndPrms.FirstOrDefault((DeviceParametersGroup existingGroup) => existingGroup.name == group.name) == null)
			{
				// No group of this name exists yet. This node is not added to the result.
				node = ParamTree.AppendNode(group, null);
				node.Tag = group;
				node.SetValue(nameColumn, group.name);
				node.SetValue(captionColumn, group.caption);
			}
			else
			{
				// Looks only at root nodes. If no root node carries this group, one is appended.
				node = ParamTree.Nodes.FirstOrDefault((TreeListNode existingNode) => existingNode.Tag is DeviceParametersGroup && ((DeviceParametersGroup)existingNode.Tag).name == group.name);
				if (node == null)
				{
					node = ParamTree.AppendNode(group, null);
					node.Tag = group;
					node.SetValue(nameColumn, group.name);
					node.SetValue(captionColumn, group.caption);
				}
			}
			foreach (DeviceParameter current in parameters)
			{
				// Each parameter is built with asNew set to true under the node that was just
				// found or made.
				result.AddRange(BuildNodes(node, current, null, true, reuseExisting));
			}
			return result;
		}

		private void OnAddItemClick(object sender, ItemClickEventArgs e)
		{
			HandleAddNode(null, EventArgs.Empty);
		}

		private void OnPropertyButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Only the ellipsis button opens the group property editor. It works on the text in
			// the combo box, typed as a group property.
			if (e.Button.Kind != ButtonPredefines.Ellipsis)
			{
				return;
			}
			ComboBoxEdit editor = (ComboBoxEdit)sender;
			RegistryProperty prop = new RegistryProperty(editor.EditValue as string)
			{
				type = PropType.gr
			};
			Shell.PropertiesRegistry.ShowGroupPropertyEditor(ElementType.d, ElementId, prop, false, false);
		}

		private void OnReestrEditValueChanged(object sender, EventArgs e)
		{
			ComboBoxEdit cbeTarget = (ComboBoxEdit)sender;
			string text = cbeTarget.EditValue as string;
			// The second button is enabled only while the text passes checkPropertyName.
			cbeTarget.Properties.Buttons[1].Enabled = RegistryProperty.checkPropertyName(text);
		}

		private void OnNameKeyPress(object sender, KeyPressEventArgs e)
		{
			// Letters, digits and underscore get through, and so do control keys, so that
			// Backspace still works.
			e.Handled = !(char.IsLetterOrDigit(e.KeyChar) || char.IsControl(e.KeyChar) || e.KeyChar == '_');
		}

		private void OnNameChanging(object sender, ChangingEventArgs e)
		{
			string value = e.NewValue as string;
			if (string.IsNullOrWhiteSpace(value))
			{
				e.Cancel = false;
				return;
			}
			// An empty or blank value is allowed. Otherwise the name must be letters, digits or
			// underscore and must not start with a digit. For example, "_a1" passes, while "1a"
			// and "a-b" are cancelled.
			e.Cancel = !value.All((char ch) => char.IsLetterOrDigit(ch) || ch == '_') || (!char.IsLetter(value[0]) && value[0] != '_');
		}

		private void ResetAliasEdit(object sender, ButtonPressedEventArgs e)
		{
			// The handler is removed while the text is cleared so that clearing does not raise it,
			// and it is added again afterwards.
			SearchEdit.EditValueChanged -= ozv;
			SearchEdit.Text = String.Empty;
			ozw(false);
			SearchEdit.EditValueChanged += ozv;
		}

		private void OnEditorLeave(object sender, EventArgs e)
		{
			// Commits any pending edit to the bound data when focus leaves the editor.
			bindingSource.EndEdit();
		}

		private void OnValueKeyDown(object sender, KeyEventArgs e)
		{
			// Delete replaces the value with an empty ValueOrReestrParam.
			if (e.KeyCode == Keys.Delete)
			{
				((ValueOrReestrPopupContainer)sender).EditValue = new ValueOrReestrParam();
			}
		}

		private void OnToggleExpandAll(object sender, EventArgs e)
		{
			// Checks only root nodes. If any one of them is open, everything collapses; otherwise
			// everything expands.
			if (ParamTree.Nodes.Any((TreeListNode it) => it.Expanded))
			{
				ParamTree.CollapseAll();
			}
			else
			{
				ParamTree.ExpandAll();
			}
		}

		private void OnCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			// A non-empty string is wrapped in braces, so "abc" shows as "{abc}". Other values
			// keep their text.
			if (!String.IsNullOrEmpty(e.Value as string))
			{
				e.DisplayText = "{" + (string)e.Value + "}";
			}
		}

		private void UpdateEditorsEnabled(object sender, EventArgs e)
		{
			// The registry and expression editors, with their labels, are usable only while
			// byDesignerCheck is checked.
			bool isChecked = byDesignerCheck.Checked;
			reestrEdit.Enabled = isChecked;
			expressionEdit2.Enabled = isChecked;
			reestrLabel.Enabled = isChecked;
			expressionLabel2.Enabled = isChecked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
