/*
 * Builds and refreshes the columns of the element tree list, and restores focus and scroll
 * position after the tree's nodes are re-expanded. RebuildColumns removes every column except
 * those tagged with a decoded marker string and creates one column per entry in StatusColumns,
 * carrying each column's sort order and index across the rebuild. RefreshColumnAppearance repeats
 * the same parameter lookup to recompute captions and cell alignment on the existing columns
 * without recreating them. ApplySelection detaches the focus and expand/collapse handlers while it
 * re-expands nodes, then reattaches them and calls process only when focus has moved to a
 * different group.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	public partial class ElementSelectorPanel : ModuleControl
	{
		#region Methods

		/// <summary>
		/// Сброс колонок в значения по умолчанию
		/// </summary>
		private void RebuildColumns()
		{
			// Paired with EndUpdate at the end, so the tree list is not redrawn while columns are
			// removed and re-added.
			this.treeList.BeginUpdate();

			//  store current column sort states
			Dictionary<string, Tuple<SortOrder, int>> prevColumnsSortInfoDict = new Dictionary<string, Tuple<SortOrder, int>>();
			// Removal waits for a second loop because removing from Columns inside this foreach
			// would change the collection while it is being enumerated.
			List<TreeListColumn> markForDelColumns = new List<TreeListColumn>();
			foreach (TreeListColumn col in this.treeList.Columns)
			{
				// A tag that is not a string compares as the empty string, so only columns whose
				// string tag equals the decoded marker survive the rebuild.
				if ((col.Tag as string ?? string.Empty) == StringDecoder.DecodeString("", 63149))
					continue;
				if (col.Tag is AGFixedColumnInfo fixedColumnInfo)
				{
					prevColumnsSortInfoDict[fixedColumnInfo.name + Environment.NewLine + fixedColumnInfo.alias] = new Tuple<SortOrder, int>(col.SortOrder, col.SortIndex);
				}
				markForDelColumns.Add(col);
			}
			foreach (TreeListColumn col in markForDelColumns)
				this.treeList.Columns.Remove(col);

			// If IsDirty is false, StatusColumns is reset to a copy of AllColumnInfos. If it is
			// true, the current list is kept for this one rebuild and the flag is cleared, so the
			// next rebuild resets it again.
			if (!this.IsDirty)
				this.StatusColumns = new List<AGStatusColumnInfo>(this.AllColumnInfos);
			else
				this.IsDirty = false;

			// Columns can be resized or moved only if the column editor form is visible when the
			// rebuild runs.
			bool moveAllow = this.ColumnsEditForm.Visible;
			foreach (var fixedColumnInfo in this.StatusColumns)
			{
				TreeListColumn bullet = new TreeListColumn();
				var alias = ((AGFixedColumnInfo)fixedColumnInfo).alias;
				bool ShowAsScheme = !string.IsNullOrEmpty(alias);
				DevPrmsGroupInfo[] groups = ((AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider)this.AutoGraphShell.DeviceSelector).GetDevPrmsGroupInfoArray(this.elementGuid, DevPrmsType.All, ImagesSize.Small);
				// A non-empty alias makes the lookup go by alias; otherwise it goes by name.
				string resultName = ShowAsScheme ? ((AGFixedColumnInfo)fixedColumnInfo).alias : ((AGFixedColumnInfo)fixedColumnInfo).name;
				if (ShowAsScheme)
				{
					// Only for alias lookups: one leading character is dropped when the alias
					// starts with the decoded prefix, and everything from the first decoded marker
					// onward is cut off.
					if (resultName.StartsWith(StringDecoder.DecodeString("", 59764)))
						resultName = resultName.Remove(0, 1);
					if (resultName.IndexOf(StringDecoder.DecodeString("", 63600)) != -1)
						resultName = resultName.Remove(resultName.IndexOf(StringDecoder.DecodeString("", 63600)));
				}
				DevPrmInfo prmInfo = (ShowAsScheme ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, resultName, AddValueType.PrimaryValue, groups,
					out DevPrmsGroupInfo prmsGroupInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, resultName, AddValueType.PrimaryValue, groups,
					out prmsGroupInfo));
				// If this second lookup also fails, prmInfo stays null, and default alignment
				// later falls back to Center.
				if (prmInfo == null)    // attempt to display as combined
					prmInfo = (ShowAsScheme ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, resultName, AddValueType.AddValue, groups,
						out prmsGroupInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, resultName, AddValueType.AddValue, groups,
						out prmsGroupInfo));
				// Without a description, GetColumnCaption is called with UseDefaultSubCaption set
				// to false.
				if (fixedColumnInfo.description != null && fixedColumnInfo.description.UseIndividualCaption)
					bullet.Caption = fixedColumnInfo.caption;
				else bullet.Caption = GetColumnCaption(bullet, prmInfo, (fixedColumnInfo.description != null ? fixedColumnInfo.description.UseDefaultSubCaption : false));
				if (fixedColumnInfo.ByImage)
				{
					if (this.ElementImages != null)
					{
						// IndexOf returns -1 for an image key that is not in the list, which
						// leaves the header without an image. If ElementImages is null, the column
						// keeps its default image index.
						bullet.ImageIndex = this.ElementImages.Images.Keys.IndexOf(fixedColumnInfo.Image);
						bullet.ImageAlignment = StringAlignment.Center;
					}
				}
				else bullet.ImageIndex = -1;
				bullet.OptionsColumn.FixedWidth = true;
				bullet.OptionsColumn.AllowSize = moveAllow;
				bullet.OptionsColumn.AllowMove = moveAllow;
				bullet.Width = ((AGFixedColumnInfo)fixedColumnInfo).width;
				// With Custom mode, the grid does not order this column by its cell values on its
				// own.
				bullet.SortMode = ColumnSortMode.Custom;
				bullet.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				bullet.AppearanceHeader.Options.UseTextOptions = true;
				HAlignment alignment = fixedColumnInfo.HorzAlignment;
				switch (alignment)
				{
					case HAlignment.Default:
						// Default alignment: no parameter or a Boolean gives Center. A type other
						// than Float or Complex gives Far unless its format is enclosed in square
						// brackets. Float or Complex gives Near. For example, an integer with
						// format "0.00" is Far, while the same integer with format "[x]" is Near.
						bullet.AppearanceCell.TextOptions.HAlignment = prmInfo == null || prmInfo.returnType == ReturnType.Boolean
							? HorzAlignment.Center : prmInfo.returnType != ReturnType.Float && prmInfo.returnType != ReturnType.Complex &&
							(string.IsNullOrEmpty(prmInfo.format) || prmInfo.format.First() != '[' || prmInfo.format.Last() != ']')
							? HorzAlignment.Far : HorzAlignment.Near;
						break;
					case HAlignment.Left:
						bullet.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
						break;
					case HAlignment.Center:
						bullet.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
						break;
					case HAlignment.Right:
						bullet.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
						break;
					default:
						break;
				}
				bullet.AppearanceCell.Options.UseTextOptions = true;

				// RefreshColumnAppearance and the next rebuild both find the column's info through
				// this Tag.
				bullet.Tag = fixedColumnInfo;
				bullet.Visible = true;

				// A new GUID without its hyphens gives each column a distinct 32-character field
				// name.
				bullet.FieldName = Guid.NewGuid().ToString().Replace("-", "");

				this.treeList.Columns.Add(bullet);
				bullet.UnboundType = UnboundColumnType.Bound;

				// This key must be built exactly as it was when the sort state was saved, or the
				// previous sort is lost.
				string key = ((AGFixedColumnInfo)fixedColumnInfo).name + Environment.NewLine + ((AGFixedColumnInfo)fixedColumnInfo).alias;
				if (prevColumnsSortInfoDict.ContainsKey(key))
				{
					Tuple<SortOrder, int> val = prevColumnsSortInfoDict[key];
					bullet.SortIndex = val.Item2;
					bullet.SortOrder = val.Item1;
				}
			}

			// AutoWidth is turned on only when there are no status columns, so columns that do
			// exist keep their fixed widths.
			this.treeList.OptionsView.AutoWidth = !this.StatusColumns.Any();
			treeList.EndUpdate();
		}

		/// <summary>
		/// Обновляет заголовки и выравнивание колонок
		/// </summary>
		private void RefreshColumnAppearance()
		{
			foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in this.treeList.Columns)
			{
				// Columns that are not tagged with AGStatusColumnInfo, such as those kept by the
				// marker check, are left unchanged. Width, sort state and image are not touched
				// here.
				if (col.Tag is AGStatusColumnInfo fixedColumnInfo)
				{
					DevPrmsGroupInfo[] groups = ((AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider)this.AutoGraphShell.DeviceSelector).GetDevPrmsGroupInfoArray(this.elementGuid, DevPrmsType.All, ImagesSize.Small);
					bool ShowAsScheme = !string.IsNullOrEmpty(((AGFixedColumnInfo)fixedColumnInfo).alias);
					string resultName = ShowAsScheme ? ((AGFixedColumnInfo)fixedColumnInfo).alias : ((AGFixedColumnInfo)fixedColumnInfo).name;
					if (ShowAsScheme)
					{
						if (resultName.StartsWith(StringDecoder.DecodeString("", 60436)))
							resultName = resultName.Remove(0, 1);
						if (resultName.IndexOf(StringDecoder.DecodeString("", 57452)) != -1)
							resultName = resultName.Remove(resultName.IndexOf(StringDecoder.DecodeString("", 57452)));
					}
					DevPrmInfo prmInfo = (ShowAsScheme ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, resultName, AddValueType.PrimaryValue, groups,
						out DevPrmsGroupInfo prmsGroupInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, resultName, AddValueType.PrimaryValue, groups,
						out prmsGroupInfo));
					if (prmInfo == null)    // attempt to display as combined
						prmInfo = (ShowAsScheme ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, resultName, AddValueType.AddValue, groups,
							out prmsGroupInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, resultName, AddValueType.AddValue, groups,
							out prmsGroupInfo));
					if (fixedColumnInfo.description != null && fixedColumnInfo.description.UseIndividualCaption)
						col.Caption = fixedColumnInfo.caption;
					else col.Caption = GetColumnCaption(col, prmInfo, (fixedColumnInfo.description != null ? fixedColumnInfo.description.UseDefaultSubCaption : false));
					HAlignment alignment = default;
					alignment = ((AGStatusColumnInfo)fixedColumnInfo).HorzAlignment;
					switch (alignment)
					{
						case HAlignment.Default:
							col.AppearanceCell.TextOptions.HAlignment = prmInfo == null || prmInfo.returnType == ReturnType.Boolean
								? HorzAlignment.Center : prmInfo.returnType != ReturnType.Float && prmInfo.returnType != ReturnType.Complex &&
								(string.IsNullOrEmpty(prmInfo.format) || prmInfo.format.First() != '[' || prmInfo.format.Last() != ']')
								? HorzAlignment.Far : HorzAlignment.Near;
							break;
						case HAlignment.Left:
							col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
							break;
						case HAlignment.Center:
							col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
							break;
						case HAlignment.Right:
							col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
							break;
						default:
							break;
					}
				}
			}
		}

		private void OnPanelLoad(object sender, EventArgs e)
		{
			// Node states are applied only after the nodes have been refreshed.
			this.RefreshNodes(this.AutoGraphShell);
			this.ApplyReceivingStates(this.AutoGraphShell);
			this.ApplyMessageStates(this.AutoGraphShell);
		}

		internal void ApplySelection(AGInterfaces.IAutoGRAPHShell session)
		{
			// Nothing happens unless the data source is a List of ElementTreeListNode.
			if (!(this.treeList.DataSource is List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> source))
				return;
			this.treeList.BeginUpdate();

			TreeListNode focusedNode = this.treeList.FocusedNode;
			// The focused node and the top visible node are captured before expansion changes the
			// tree; their LatestNode values are used later to restore focus and scroll position.
			SourceGroupKey state = new SourceGroupKey(focusedNode, source, false);
			SourceGroupKey topVisibleState = new SourceGroupKey(this.treeList.GetNodeByVisibleIndex(this.treeList.TopVisibleNodeIndex), source, false);

			// With these handlers detached, expanding and refocusing nodes below does not trigger
			// selection processing or expand/collapse handling. They are reattached in reverse
			// order.
			this.treeList.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.panelControl1_MainSelectedNodeChanged);
			this.treeList.BeforeExpand -= new BeforeExpandEventHandler(this.HandleBeforeExpand);
			this.treeList.AfterCollapse -= new NodeEventHandler(this.HandleAfterCollapse);

			// IDs come from TreeNodes, and any ID with no matching node in the tree is skipped.
			int[] keys = this.TreeNodes.Select(DelegateCache.Instance.GetNodeId).ToArray();
			for (int i = 0; i < keys.Length; i++)
			{
				int keyID = keys[i];
				TreeListNode node = this.treeList.FindNodeByKeyID(keyID);
				if (node != null)
				{
					// Expansion state is reapplied only when AppendSourceNodes returns false. The
					// node is fully expanded in either case.
					if (!this.AppendSourceNodes(source, node, this.IsBusy, this.IsFiltered, this.RowIndex, session))
						this.ApplyExpansionState(source, node);
					node.ExpandAll();
				}
			}

			// If no matching node is found, focus stays wherever the tree left it after the
			// expansion.
			TreeListNode nodeToSelect = this.FindNextMatchingNode(state.LatestNode);
			if (nodeToSelect != null)
			{
				this.treeList.FocusedNode = nodeToSelect;
			}

			this.treeList.AfterCollapse += new NodeEventHandler(this.HandleAfterCollapse);
			this.treeList.BeforeExpand += new BeforeExpandEventHandler(this.HandleBeforeExpand);
			this.treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.panelControl1_MainSelectedNodeChanged);

			TreeListNode topVisibleNode = topVisibleState.LatestNode;
			// The top row is restored before EndUpdate, so the view is drawn only once in its
			// final position.
			if (topVisibleNode != null)
				this.treeList.TopVisibleNodeIndex = this.treeList.GetVisibleIndexByNode(topVisibleNode);
			this.treeList.EndUpdate();

			// The focus-change handler was detached above, so a moved focus reaches process only
			// here, and only when SourceGroupKey reports a different group from the original one.
			if (focusedNode != this.treeList.FocusedNode)
			{
				SourceGroupKey filter = new SourceGroupKey(this.treeList.FocusedNode, source, false);
				if (!state.Equals(filter))
					this.process(this.treeList.FocusedNode, session.Guid);
			}
		}

		#endregion Methods
	}
}
