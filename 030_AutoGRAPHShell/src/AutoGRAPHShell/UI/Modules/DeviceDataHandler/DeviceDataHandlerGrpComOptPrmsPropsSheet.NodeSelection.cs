/*
 * Moves the parameter tree's focus to the first node matching a search, records the selected
 * script tab, and marks the focused parameter's name and alias columns with warnings when the
 * Synchronizer checks return a non-empty message. ApplySearchFilter changes focus and then
 * refreshes the properties sheet, while ValidateFocusedNode only reads the focused node.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Ddh = AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : AGInterfaces.UI.ModuleControl, AGInterfaces.IWebLookups
	{
		#region "Events handling"

		private void ApplySearchFilter()
		{
			// A disposed or disposing tree is left alone, and in that case the properties sheet is
			// not refreshed either.
			if (ParamTree.Disposing || ParamTree.IsDisposed)
			{
				return;
			}

			ozt();

			if (!string.IsNullOrWhiteSpace(savedTabName))
			{
				// Only two levels are searched: the top-level nodes followed by their direct
				// children.
				IEnumerable<TreeListNode> nodes = ParamTree.Nodes.Concat(ParamTree.Nodes.SelectMany(a => a.Nodes));
				string column = hintText;
				// The hintText value chooses the filter: group nodes, parameter nodes, nodes with
				// a name value, or otherwise nodes with an alias value.
				if (column == StringResolver.Decode("", 59988))
				{
					nodes = nodes.Where(b => b.Tag is Ddh::DeviceParametersGroup);
				}
				else if (column == StringResolver.Decode("", 59147))
				{
					nodes = nodes.Where(b => b.Tag is Ddh::DeviceParameter);
				}
				else if (column == StringResolver.Decode("", 60970))
				{
					nodes = nodes.Where(b => b.GetValue(nameColumn) != null);
				}
				else
				{
					nodes = nodes.Where(b => b.GetValue(aliasColumn) != null);
				}
				TreeListNode f = nodes.FirstOrDefault(IsInGroup);
				if (f != null)
				{
					// The handler is detached so that setting the focus here does not run
					// OnFocusedNodeChanged, and it is attached again afterwards.
					ParamTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
					ParamTree.Selection.Clear();
					ParamTree.FocusedNode = f;
					ParamTree.MakeNodeVisible(ParamTree.FocusedNode);
					ParamTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
				}
			}
			RefreshPropertiesSheet();
		}

		private void OnTabPageChanged2(object l, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			settingsTabPage = scriptTabs.SelectedTabPage;
		}

		private void ValidateFocusedNode()
		{
			// A missing or hidden focused node leaves p null, so no column errors are changed.
			Ddh::DeviceParametersGroup d = (ParamTree.FocusedNode == null || !ParamTree.FocusedNode.Visible) ? null : (Ddh::DeviceParametersGroup)ParamTree.FocusedNode.Tag;
			Ddh::DeviceParameter p = d as Ddh::DeviceParameter;

			// This loop runs at most once, because every path ends in break; break skips the alias
			// check when the alias is null.
			while (p != null)
			{
				if (p.name != null)
				{
					string r = Synchronizer.nameHasOnlyASCIIChars(p.name);
					if (string.IsNullOrEmpty(r))
					{
						ParamTree.SetColumnError(nameColumn, null, DevExpress.XtraEditors.DXErrorProvider.ErrorType.None);
					}
					else
					{
						ParamTree.SetColumnError(nameColumn, r, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
					}
				}
				if (p.alias == null)
				{
					break;
				}
				string s = Synchronizer.aliasHasOnlyASCIIChars(p.alias);
				if (string.IsNullOrEmpty(s))
				{
					ParamTree.SetColumnError(aliasColumn, null, DevExpress.XtraEditors.DXErrorProvider.ErrorType.None);
				}
				else
				{
					ParamTree.SetColumnError(aliasColumn, s, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
				}
				break;
			}
		}

		#endregion
	}
}
