/*
 * Handles the events of the parameter tree and its editors, writing user edits back to the
 * DeviceParametersGroup or DeviceParameter kept in each node's Tag. Focus changes record the group
 * name and pick an operation list that depends on the parameter's list kind. Type and list changes
 * can be cancelled through ChangingEventArgs, either after a confirmation prompt or because of a
 * duplicate name. Cell validation routes the edited value to the caption, name, alias or
 * expression by focused column, and name and alias checks go through Synchronizer.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	/// <summary>
	/// Свойства группы общих параметров
	/// </summary>
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
	{
		private void UpdateEditorsEnabled(object sender, EventArgs e)
		{
			// The expression and name editors and their labels stay disabled until a type is
			// chosen; whitespace-only text counts as no type.
			var enabled = !string.IsNullOrWhiteSpace(typeComboBox.Text);
			expressionEdit.Enabled = enabled;
			expressionLabel.Enabled = enabled;
			nameEdit.Enabled = enabled;
			valueLabel.Enabled = enabled;
		}

		private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			RefreshEditorsForFocusedNode();
			if (null == ParamTree.FocusedNode)
			{
				return;
			}
			var deviceParamsGroup = ParamTree.FocusedNode.Tag as DeviceParametersGroup;
			if (null == deviceParamsGroup)
			{
				return;
			}
			selectedGroupName = deviceParamsGroup.name;
			// The operation list is cleared for every group and is set again only for temperature,
			// check or humidity parameters, so any other list kind leaves it null.
			SelectedParameterList = null;
			var deviceParameter = deviceParamsGroup as DeviceParameter;
			if (null == deviceParameter)
			{
				return;
			}
			switch (deviceParameter.list)
			{
				case DevPrmsType.D_TEMPERATURE:
					SelectedParameterList = global::resources.OperationTEMPERATURE;
					break;
				case DevPrmsType.D_CHECK:
					SelectedParameterList = global::resources.OperationCHECK;
					break;
				case DevPrmsType.D_HUMIDITY:
					SelectedParameterList = global::resources.OperationHUMIDITY;
					break;
			}
		}

		private void OnParameterTypeChanging(object sender, ChangingEventArgs e)
		{
			var deviceParameter = GetFocusedParameter();
			if (null == deviceParameter)
			{
				return;
			}
			var newType = (DeviceParameterType)e.NewValue;
			if (deviceParameter.type == newType)
			{
				return;
			}
			// The user is asked to confirm only when checkSettings returns true; pressing Cancel
			// aborts the change and leaves the type untouched.
			if (DeviceParameter.checkSettings(deviceParameter.type, newType) && DialogResult.OK != XtraMessageBox.Show(global::resources.str_ChangeTypeQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
			{
				e.Cancel = true;
				return;
			}
			deviceParameter.type = newType;
			deviceParameter.validateSettings();
			// The node's type cell is updated by hand so the tree matches the edited object.
			ParamTree.FocusedNode.SetValue(typeColumn, (object)newType);
			RefreshEditorsForFocusedNode();
		}

		private void OnParameterListChanging(object sender, ChangingEventArgs e)
		{
			var deviceParameter = GetFocusedParameter();
			if (null == deviceParameter)
			{
				return;
			}
			var newList = (DevPrmsType)e.NewValue;
			if (deviceParameter.list == newList)
			{
				return;
			}
			// The duplicate-name check runs only when the parameter is leaving the check or
			// humidity list. It scans top-level nodes and their direct children, but not deeper
			// levels.
			if (DevPrmsType.D_CHECK == deviceParameter.list || DevPrmsType.D_HUMIDITY == deviceParameter.list)
			{
				var a = ParamTree.Nodes;
				var source = System.Linq.Enumerable.Concat(a, System.Linq.Enumerable.SelectMany(ParamTree.Nodes, _nd => _nd.Nodes));
				var boolList = System.Linq.Enumerable.Where(source, _nd => _nd.Tag is DeviceParameter);
				var paramList = System.Linq.Enumerable.Select(boolList, _nd => (DeviceParameter)_nd.Tag);
				// When moving to check, humidity parameters are ignored, and when moving to
				// humidity, check parameters are ignored. Any other target compares against all
				// parameters. For example, moving "T1" from humidity to check is refused if
				// another check parameter is named "t1", because the comparison ignores case.
				switch (newList)
				{
					case DevPrmsType.D_CHECK:
						paramList = System.Linq.Enumerable.Where(paramList, _pm => DevPrmsType.D_HUMIDITY != _pm.list);
						break;
					case DevPrmsType.D_HUMIDITY:
						paramList = System.Linq.Enumerable.Where(paramList, _pm => DevPrmsType.D_CHECK != _pm.list);
						break;
				}
				if (System.Linq.Enumerable.Any(paramList, _pm => !ReferenceEquals(_pm, deviceParameter) && _pm.name.Equals(deviceParameter.name, StringComparison.OrdinalIgnoreCase)))
				{
					XtraMessageBox.Show(global::resources.str_RenameParameterInfo, Text,
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					e.Cancel = true;
					return;
				}
			}
			deviceParameter.list = newList;
			ParamTree.FocusedNode.SetValue(listColumn, (object)newList);
			RefreshEditorsForFocusedNode();
		}

		private void OnCellValidating(object sender, BaseContainerValidateEditorEventArgs e)
		{
			// OriginalGroupName is reset on every validation and holds the old name only after a
			// successful rename.
			OriginalGroupName = null;
			if (null == ParamTree.FocusedNode)
			{
				return;
			}
			// Every node's Tag is assumed to be a DeviceParametersGroup.
			var paramsGroup = (DeviceParametersGroup)ParamTree.FocusedNode.Tag;
			if (ParamTree.FocusedColumn == captionColumn)
			{
				paramsGroup.caption = e.Value.ToString();
				return;
			}
			if (ParamTree.FocusedColumn == nameColumn)
			{
				var newName = null != e.Value ? e.Value.ToString() : null;
				// The groups are rebuilt from the current tree before the name check.
				Synchronizer.RebuildParameterGroups(ParamTree);
				var error = Synchronizer.checkParameterName(paramsGroup.name, newName,
					ParamGroupType.Common, ((DeviceParameter)paramsGroup).list);
				if (!string.IsNullOrEmpty(error))
				{
					e.Valid = false;
					e.ErrorText = error;
					return;
				}
				// The old name is saved before it is overwritten.
				OriginalGroupName = paramsGroup.name;
				paramsGroup.name = newName;
				ParamTree.FocusedNode.SetValue(captionColumn, (object)paramsGroup.caption);
				return;
			}
			if (ParamTree.FocusedColumn == aliasColumn)
			{
				var dataHandlerParam = paramsGroup as DeviceParameter;
				if (null == dataHandlerParam)
				{
					return;
				}
				var newAlias = null != e.Value ? e.Value.ToString() : null;
				// An empty result means the alias is accepted; any other text is shown as the
				// validation error.
				var alias = Synchronizer.checkParameterAlias(dataHandlerParam.name,
					newAlias, ((DeviceParameter)paramsGroup).list);
				if (string.IsNullOrEmpty(alias))
				{
					dataHandlerParam.alias = newAlias;
					return;
				}
				e.Valid = false;
				e.ErrorText = alias;
				return;
			}
			// Values that are not strings are stored as null.
			if (ParamTree.FocusedColumn == expressionColumn)
			{
				((DeviceParameter)paramsGroup).expression = e.Value as string;
			}
		}
	}
}
