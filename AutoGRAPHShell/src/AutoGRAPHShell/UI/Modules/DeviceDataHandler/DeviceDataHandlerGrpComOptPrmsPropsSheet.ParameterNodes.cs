/*
 * Builds and edits a tree of device parameter groups and their parameters, and holds the handlers
 * that check names, clear the tree filter, toggle expansion and format values in the editor.
 * AddParameterNodes is the core: it places a group at the root, renames it on a name clash or
 * reuses an existing node, then calls itself once per parameter to put each under that group.
 * Several matching helpers carry their target in state and are passed as predicates to LINQ
 * queries, as GroupSelectionMatcher is. The static constructor fills the shared format and
 * separator arrays.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
	{
		/// <summary>
		/// Returns the nodes it created or touched. A group node is in the result only when
		/// forceNew is true and reuseExisting is false; parameter nodes are always included. The
		/// recursive call passes a null parameter list, which is never read, because a
		/// DeviceParameter returns early. For a parameter only reuseExisting matters, since that
		/// branch ignores forceNew.
		/// </summary>
		private List<TreeListNode> AddParameterNodes(TreeListNode parentNode, DeviceParametersGroup group, List<DeviceParameter> parameters, bool forceNew, bool reuseExisting)
		{
			GroupSelectionMatcher matcher = new GroupSelectionMatcher();
			matcher.TargetParamGroup = group;
			// Runs on every call, including each recursive call per child parameter, before any
			// name check against Synchronizer.grpsAndPrms.
			this.Synchronizer.RebuildParameterGroups(this.ParamTree);
			List<TreeListNode> list = new List<TreeListNode>();
			TreeListNode treeListNode;
			if (matcher.TargetParamGroup is DeviceParameter)
			{
				GroupContext context = new GroupContext();
				context.ParamValue = matcher.TargetParamGroup as DeviceParameter;
				context.ParamValue.validateSettings();
				TreeListNode existingNode = null;
				// Scans every node ID in turn and skips IDs that give no node. The first parameter
				// with the same name and the same list kind wins.
				for (int id = 0; id < this.ParamTree.AllNodesCount; id++)
				{
					TreeListNode node = this.ParamTree.FindNodeByID(id);
					if (node != null && node.Tag is DeviceParameter && ((DeviceParametersGroup)node.Tag).name == matcher.TargetParamGroup.name && ((DeviceParameter)node.Tag).list == context.ParamValue.list)
					{
						existingNode = node;
						break;
					}
				}
				if (reuseExisting)
				{
					if (existingNode == null)
					{
						context.ParamValue.byDesigner = false;
						treeListNode = this.ParamTree.AppendNode(context.ParamValue, parentNode);
					}
					else
					{
						treeListNode = existingNode;
					}
				}
				else
				{
					context.ParamValue.byDesigner = false;
					// The mask lists the kinds this parameter may be compared against. For
					// example, Compressed leaves out Bits and Bits leaves out Compressed. Any
					// other list kind leaves the mask at its default.
					context.FlagValue = default(DevPrmsType);
					switch (context.ParamValue.list)
					{
					case DevPrmsType.Simple:
					case DevPrmsType.Array:
						context.FlagValue = DevPrmsType.Simple | DevPrmsType.Array | DevPrmsType.Compressed | DevPrmsType.Bits | DevPrmsType.String;
						break;
					case DevPrmsType.Compressed:
						context.FlagValue = DevPrmsType.Simple | DevPrmsType.Array | DevPrmsType.Compressed | DevPrmsType.String;
						break;
					case DevPrmsType.Bits:
						context.FlagValue = DevPrmsType.Simple | DevPrmsType.Array | DevPrmsType.Bits | DevPrmsType.String;
						break;
					}
					// If any existing entry matches the context, the parameter is renamed so that
					// two entries of that kind do not share a name.
					if (this.Synchronizer.grpsAndPrms.FirstOrDefault<DeviceParametersGroup>(context.Matches) != null)
					{
						((DeviceParametersGroup)context.ParamValue).name = GetNewParameterName(this.Synchronizer.grpsAndPrms);
					}
					treeListNode = this.ParamTree.AppendNode(context.ParamValue, parentNode);
				}
				// The cells are written again even for a reused node, so an existing row shows the
				// parameter's current values.
				treeListNode.Tag = context.ParamValue;
				treeListNode.SetValue(this.captionColumn, ((DeviceParametersGroup)context.ParamValue).caption);
				treeListNode.SetValue(this.nameColumn, ((DeviceParametersGroup)context.ParamValue).name);
				treeListNode.SetValue(this.expressionColumn, context.ParamValue.expression);
				treeListNode.SetValue(this.typeColumn, context.ParamValue.type);
				treeListNode.SetValue(this.listColumn, context.ParamValue.list);
				treeListNode.SetValue(this.aliasColumn, context.ParamValue.alias);
				list.Add(treeListNode);
				return list;
			}
			// A forced new group is renamed on a clash and always appended at the root.
			if (forceNew && !reuseExisting)
			{
				if (this.Synchronizer.grpsAndPrms.FirstOrDefault<DeviceParametersGroup>(matcher.IsGroupNamedLikeTarget) != null)
				{
					matcher.TargetParamGroup.name = this.GetNewGroupName();
				}
				treeListNode = this.ParamTree.AppendNode(matcher.TargetParamGroup, (TreeListNode)null);
				treeListNode.Tag = matcher.TargetParamGroup;
				treeListNode.SetValue(this.nameColumn, matcher.TargetParamGroup.name);
				treeListNode.SetValue(this.captionColumn, matcher.TargetParamGroup.caption);
				list.Add(treeListNode);
			}
			else if (this.Synchronizer.grpsAndPrms.FirstOrDefault<DeviceParametersGroup>(matcher.IsParamGroupNamedLikeTarget) == null)
			{
				treeListNode = this.ParamTree.AppendNode(matcher.TargetParamGroup, (TreeListNode)null);
				treeListNode.Tag = matcher.TargetParamGroup;
				treeListNode.SetValue(this.nameColumn, matcher.TargetParamGroup.name);
				treeListNode.SetValue(this.captionColumn, matcher.TargetParamGroup.caption);
			}
			else
			{
				// Only top-level nodes are searched, so a group nested deeper is not found and a
				// new root node is appended instead.
				TreeListNode existingGroupNode = this.ParamTree.Nodes.FirstOrDefault<TreeListNode>(matcher.IsGroupNamedLikeTarget);
				if (existingGroupNode != null)
				{
					treeListNode = existingGroupNode;
				}
				else
				{
					treeListNode = this.ParamTree.AppendNode(matcher.TargetParamGroup, (TreeListNode)null);
					treeListNode.Tag = matcher.TargetParamGroup;
					treeListNode.SetValue(this.nameColumn, matcher.TargetParamGroup.name);
					treeListNode.SetValue(this.captionColumn, matcher.TargetParamGroup.caption);
				}
			}
			// For groups the parameters list must not be null, or the foreach throws.
			foreach (DeviceParameter parameter in parameters)
			{
				list.AddRange(this.AddParameterNodes(treeListNode, parameter, null, true, reuseExisting));
			}
			return list;
		}

		private void HandleAddItemClick(object sender, ItemClickEventArgs e)
		{
			this.AddGroupNode(null, EventArgs.Empty);
		}

		private void HandleEditButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == ButtonPredefines.Close)
			{
				// Only the Close-kind button reacts. It opens the group property editor for the
				// combo's current text as a Value-type registry property.
				RegistryProperty reestrPar = new RegistryProperty((sender as ComboBoxEdit).EditValue as string)
				{
					type = PropType.Value
				};
				(Shell.PropertiesRegistry as IPropertiesRegistryProvider).ShowGroupPropertyEditor(ElementType.Data, ElementGuid, reestrPar, false, false);
			}
		}

		private void HandleNameEditValueChanged(object sender, EventArgs e)
		{
			ComboBoxEdit comboBoxEdit = sender as ComboBoxEdit;
			// The second button is enabled only while RegistryProperty.checkPropertyName accepts
			// the text.
			string name = comboBoxEdit.EditValue as string;
			(comboBoxEdit.Properties as RepositoryItemButtonEdit).Buttons[1].Enabled = RegistryProperty.checkPropertyName(name);
		}

		private void HandleNameKeyPress(object sender, KeyPressEventArgs e)
		{
			// Setting Handled drops the key. Control keys such as Backspace, letters, digits and
			// '_' pass; '-' or a space is dropped.
			e.Handled = (!char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_');
		}

		private void HandleNameChanging(object sender, ChangingEventArgs e)
		{
			string text = e.NewValue as string;
			// An empty or whitespace value is allowed so the field can be cleared.
			if (string.IsNullOrWhiteSpace(text))
			{
				e.Cancel = false;
				return;
			}
			// Covers pasted text, which the key filter does not see. "1abc" is refused because its
			// first character is neither a letter nor '_'.
			e.Cancel = !text.All(DelegateCache.Instance.IsIdentifierCharacter) || (!char.IsLetter(text[0]) && text[0] != '_');
		}

		private void ClearNameEditor(object sender, ButtonPressedEventArgs e)
		{
			// Unhooking first stops OnFilterInputChanged from running for this clear. The filter
			// is then applied once, explicitly.
			this.SearchEdit.EditValueChanged -= this.OnFilterInputChanged;
			this.SearchEdit.Text = string.Empty;
			this.SearchEdit.EditValueChanged += this.OnFilterInputChanged;
			this.ApplyTreeFilter(false);
		}

		private void CommitBindingEdit(object sender, EventArgs e)
		{
			this.bindingSource.EndEdit();
		}

		private void HandleDeleteKey(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				(sender as ValueOrReestrPopupContainer).EditValue = new ValueOrReestrParam();
			}
		}

		private void ToggleTreeExpansion(object sender, EventArgs e)
		{
			// Only root nodes are checked. If one of three roots is open, the whole tree
			// collapses; if none is open, it expands.
			if (this.ParamTree.Nodes.Any((TreeListNode s) => s.IsExpanded))
			{
				this.ParamTree.CollapseAll();
			}
			else
			{
				this.ParamTree.ExpandAll();
			}
		}

		private void HandleCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			// Null, empty or non-string values keep their default display text.
			if (!string.IsNullOrEmpty(e.Value as string))
			{
				e.DisplayText = "<ПРМ: " + (string)e.Value + ">";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		static DeviceDataHandlerGrpComOptPrmsPropsSheet()
		{
			// Holds 28 entries; namedFormats repeats 10 of them.
			formats = new string[28]
			{
				"<ФОРМАТИВ: компресс. выражение>",
				"<СУБ. ПРМ: расчет диагностич. пар.>",
				"<Ш1>",
				"<Ш2>",
				"<КОЭФФ>",
				"<ФОРМУЛА-шаблон>",
				"<СУБ. ПРМ: функция подрезки>",
				"<СУБ. ПРМ: время начала и конца>",
				"<ВЫЧ. УСТР-ВО>",
				"<ПРИБОР>",
				"<ЛАБОРАТОРИЯ>",
				"<ФОРМАТИВ: массив>",
				"<СУБ. ПРМ: код объекта потребления>",
				"<ЦЕЛЕВАЯ>",
				"<ПОДРЕЗАЕМАЯ>",
				"<ЭТАЛОННАЯ>",
				"<СУБ. ПРМ: время>",
				"<ПОЗИЦИОННАЯ>",
				"<ФОРМАТИВ: простой>",
				"<СУБ. ПРМ: название объекта потребления>",
				"<СУБ. ПРМ: режим подрезки>",
				"<СОСТАВ МАССИВА>",
				"<СР. ЗНАЧЕНИЕ ПАРАМЕТРА>",
				"<СР. ИЗМЕРЕННОГО>",
				"<СТРОКА>",
				"<КАЛИБР>",
				global::StringDecoder.DecodeString("", 61239),
				global::StringDecoder.DecodeString("", 60766)
			};
			namedFormats = new string[10]
			{
				"<Ш1>",
				"<ВЫЧ. УСТР-ВО>",
				"<ПРИБОР>",
				"<ЛАБОРАТОРИЯ>",
				"<СУБ. ПРМ: код объекта потребления>",
				"<ЦЕЛЕВАЯ>",
				"<ЭТАЛОННАЯ>",
				"<ПОЗИЦИОННАЯ>",
				"<СР. ЗНАЧЕНИЕ ПАРАМЕТРА>",
				"<КАЛИБР>"
			};
			separators = new char[2]
			{
				' ',
				'\t'
			};
		}

		private bool IsSelectedGroup(TreeListNode node)
		{
			// Tag must hold a DeviceParametersGroup. The name comparison is case-sensitive.
			return ((DeviceParametersGroup)node.Tag).name == this.selectedGroupName;
		}

		private bool IsFocusedParent(TreeListNode node)
		{
			// FocusedNode must be non-null when this runs.
			return node == this.ParamTree.FocusedNode.ParentNode;
		}

		/// <summary>
		/// Two levels only: a root at index 2 gets 2000 and its child at index 5 gets 2005, so
		/// children sort after their parent while a sibling index stays below 1000.
		/// </summary>
		private int GetNodeSortKey(TreeListNode node)
		{
			if (node.ParentNode == null)
			{
				return 1000 * this.ParamTree.GetNodeIndex(node);
			}
			return 1000 * this.ParamTree.GetNodeIndex(node.ParentNode) + this.ParamTree.GetNodeIndex(node);
		}

		/// <summary>
		/// Matches tab pages and parameter names against two CalcPrmsSettings objects; both must be
		/// set before the matching methods run.
		/// </summary>
		private sealed class SettingsHolder
		{
			public CalcPrmsSettings firstSettings;

			public CalcPrmsSettings secondSettings;

			internal bool IsFirstSettingsPage(XtraTabPage page)
			{
				// page.Tag must be non-null for ToString.
				return page.Tag.ToString() == firstSettings.settingsTabPage;
			}

			internal bool IsSecondSettingsPage(XtraTabPage page)
			{
				return page.Tag.ToString() == secondSettings.settingsTabPage;
			}

			internal bool IsSelectedParameter(DeviceParametersGroup group)
			{
				// Ignores case, so "Speed" and "speed" match.
				return string.Compare(secondSettings.selParameterName, group.name, true) == 0;
			}
		}
	}
}
