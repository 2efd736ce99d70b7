/*
 * Edits a parameter group's multilingual caption through a modal dialog, refreshes the tree when a
 * node changes, and moves or reorders the selected tree nodes by drag and drop. Drag-over sets the
 * Move effect, and drop acts only on that effect. The name helpers try a base name, then the base
 * name with 2, 3 and so on up to 999, and return the first unused one or null.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NLog;
using DevExpress.XtraGrid.Columns;
using AutoGRAPHShell.UI.Modules.ElementSelector;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : AGInterfaces.UI.ModuleControl, AGInterfaces.IWebLookups
	{
		private void HandleCaptionButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The focused node's Tag is cast to DeviceParametersGroup, so this handler expects the
			// focused row to be a group.
			if (ParamTree.FocusedNode == null || e.Button.Kind != ButtonPredefines.Glyph)
				return;

			DeviceParametersGroup group = (DeviceParametersGroup)ParamTree.FocusedNode.Tag;
			// PostEditor commits the in-place edit before HideEditor closes it, so typed text is
			// not lost when the dialog opens.
			ParamTree.PostEditor();
			ParamTree.HideEditor();

			DeviceMultiCaption caption = new DeviceMultiCaption(group.name);
			caption.LoadMultiCaption(group.description);

			ConstructorEditCaptionForm form = new ConstructorEditCaptionForm { RightToLeft = this.RightToLeft };
			TranslateExtendersUi.TranslateForm(form);
			form.multiCaption = caption;
			form.ShowDialog(this);
			// The flag is read before Dispose, so the form's state is not used after it is
			// released.
			bool modified = form.modified;
			form.Dispose();
			if (modified)
			{
				// The edited caption is written back into the group's description, and the cell is
				// then refreshed from group.caption.
				group.description = caption.CreateStore();
				ParamTree.FocusedNode.SetValue(captionColumn, group.caption);
			}
		}

		private void OnNodeChanged(object sender, NodeEventArgs e)
		{
			// Wrapping pdl in BeginUpdate/EndUpdate makes the tree repaint once instead of after
			// each change.
			ParamTree.BeginUpdate();
			pdl();
			ParamTree.EndUpdate();
		}

		private TreeListNode GetNodeAtMouse(TreeList tree)
		{
			// Control.MousePosition is in screen coordinates, so it is converted to tree client
			// coordinates before the hit test.
			return tree.CalcHitInfo(tree.PointToClient(Control.MousePosition)).Node;
		}

		private void OnNodeDragOver(object sender, DragEventArgs e)
		{
			DragState state = new DragState();
			TreeList tree = (TreeList)sender;
			// The effect starts as None, so every early return rejects the drop.
			e.Effect = DragDropEffects.None;
			if (!e.Data.GetDataPresent(typeof(TreeListNode)))
				return;

			state.pjr = GetNodeAtMouse(tree);
			if (state.pjr == null)
				return;

			if (tree.Selection.Cast<TreeListNode>().Any(state.pjs))
				return;

			e.Effect = DragDropEffects.Move;
		}

		private void OnNodeDragDrop(object sender, DragEventArgs e)
		{
			// This runs only when OnNodeDragOver accepted the drag with Move.
			if (e.Effect != DragDropEffects.Move)
				return;

			DropContext context = new DropContext();
			context.pjt = (TreeList)sender;
			TreeListNode target = GetNodeAtMouse(context.pjt);
			if (target != null)
			{
				int index = -1;
				// Nodes are only reordered when the selection is non-empty and no selected node
				// matches pir. Otherwise they are reparented.
				bool reorderOnly = context.pjt.Selection.Count > 0
					&& !context.pjt.Selection.Cast<TreeListNode>().Any(DelegateCache.DelegateTargets.pir);

				if (!reorderOnly)
				{
					// Bit 4 of KeyState is the Shift key. Dropping with Shift moves the nodes to
					// the root level at the target's position.
					if ((e.KeyState & 4) == 4)
					{
						index = context.pjt.GetNodeIndex(target);
						target = null;
					}
					else if (target.Tag is DeviceParameter)
					{
						// Dropping onto a parameter inserts the nodes into that parameter's
						// parent, at the parameter's position.
						index = context.pjt.GetNodeIndex(target);
						target = target.ParentNode;
					}

					IEnumerable<TreeListNode> nodes = context.pjt.Selection.Cast<TreeListNode>()
						.Where(DelegateCache.DelegateTargets.pis)
						.OrderBy<TreeListNode, int>(context.pjv);
					foreach (TreeListNode node in nodes)
					{
						int oldIndex = context.pjt.GetNodeIndex(node);
						bool parentChanged = node.ParentNode != target;
						context.pjt.MoveNode(node, target);
						// An index of -1 means the drop is onto a group, so the nodes are appended
						// as its children without an explicit position.
						if (index == -1)
							continue;

						context.pjt.SetNodeIndex(node, index);
						// For example, with index 2, a node taken from index 5 of the same parent
						// makes the next node go to 3. A node taken from index 1 leaves the slot
						// at 2, because the nodes after it shift up.
						if (parentChanged || oldIndex > index)
							index++;
					}
				}
				else
				{
					// The anchor is the group itself, or the parent group when the target is a
					// parameter.
					TreeListNode anchor = target;
					if (target.Tag is DeviceParameter)
						anchor = target.ParentNode ?? target;
					index = context.pjt.GetNodeIndex(anchor);

					IEnumerable<TreeListNode> nodes = context.pjt.Selection.Cast<TreeListNode>()
						.OrderBy<TreeListNode, int>(context.pjt.GetNodeIndex);
					foreach (TreeListNode node in nodes)
					{
						int oldIndex = context.pjt.GetNodeIndex(node);
						context.pjt.SetNodeIndex(node, index);
						if (oldIndex > index)
							index++;
					}
				}

				if (context.pjt.FocusedNode != null)
					context.pjt.MakeNodeVisible(context.pjt.FocusedNode);
			}
			// The effect is reset once the drop has been handled.
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// имя нового узла
		/// </summary>
		private string CreateUniqueNodeName()
		{
			for (int number = 1; number < 1000; number++)
			{
				NameBuilderState state = new NameBuilderState();
				state.pjw = StringResolver.Decode("", 61796);
				if (number > 1)
					state.pjw = state.pjw + number.ToString();

				bool exists = ParamTree.Nodes.Cast<TreeListNode>()
					.Where(DelegateCache.DelegateTargets.pit)
					.Any(state.pjx);
				if (!exists)
					return state.pjw;
			}
			// Null is returned when the base name and all numbered names up to 999 are taken.
			return null;
		}

		/// <summary>
		/// имя нового узла
		/// </summary>
		private string CreateUniqueDescendantName()
		{
			for (int number = 1; number < 1000; number++)
			{
				DescendantNameState state = new DescendantNameState();
				state.pjy = StringResolver.Decode("", 60917);
				if (number > 1)
					state.pjy = state.pjy + number.ToString();

				// Names are compared across the root nodes and the nodes that piu collects from
				// each root.
				IEnumerable<TreeListNode> allNodes = ParamTree.Nodes.Cast<TreeListNode>()
					.Concat(ParamTree.Nodes.Cast<TreeListNode>().SelectMany(DelegateCache.DelegateTargets.piu));
				bool exists = allNodes
					.Where(DelegateCache.DelegateTargets.piv)
					.Any(state.pjz);
				if (!exists)
					return state.pjy;
			}
			return null;
		}

		private static string CreateUniqueGroupName(List<DeviceParametersGroup> groups)
		{
			for (int number = 1; number < 1000; number++)
			{
				GroupNameState state = new GroupNameState();
				state.pka = StringResolver.Decode("", 62253);
				if (number > 1)
					state.pka = state.pka + number.ToString();

				// A name is free when no group matches it.
				if (groups.FirstOrDefault(state.pkb) == null)
					return state.pka;
			}
			return null;
		}

		private static string CreateUniqueParameterName(List<DeviceParametersGroup> groups)
		{
			for (int number = 1; number < 1000; number++)
			{
				ParameterNameState state = new ParameterNameState();
				state.pkc = StringResolver.Decode("", 62713);
				if (number > 1)
					state.pkc = state.pkc + number.ToString();

				if (groups.OfType<DeviceParameter>().FirstOrDefault(state.pkd) == null)
					return state.pkc;
			}
			return null;
		}
	}
}
