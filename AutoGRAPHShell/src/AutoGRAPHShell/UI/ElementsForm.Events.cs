/*
 * Copy, paste and settings-removal handlers for the element tree, plus tree filtering helpers.
 * PasteElements builds nodes from exchange items through an ElementImportContext, registers each
 * node in elementNodes and nodesByGuid, then reapplies filters and selects the new nodes on the UI
 * thread. PasteOptions reads an OptionsExchangeItem, finds the matching options node, and writes
 * it to each selected element that has Write access. RemoveSettingsRecursive walks a subtree,
 * removing one settings entry from every descendant. SetGroupsElementsVisible runs after a find
 * filter so that groups with no visible children still show their contents.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.SerialNumberSelector;
using AutoGRAPHShell.UI.Classes;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;


namespace AutoGRAPHShell.UI
{
	partial class ElementsForm
	{
		#region generate elements

		private void PasteElements (ElementExchangeItem[] elements, int groupCount, int groupProgress, int groupTotalSteps, HandlerThreadPrms threadParameters, BackgroundWorkerWithToken sender) {
			var context = new ElementImportContext();
			context.Owner = this;
			context.HandlerParams = threadParameters;
			context.worker = sender;
			context.thirdIndex = groupCount;
			if (elements is null || elements.Length == 0) //nothing to paste
				return;

			// Selection is cleared through Invoke, which runs it on the tree's UI thread; the same
			// is done when selecting the new nodes at the end.
			this.elementTree.Invoke(new Action(context.ClearSelection));

			//проверка формата
			if (elements[0].ElementType != SelectedElementType) {
				AutoGRAPHShell.Classes.GlobalSettings.LogWarn(String.Format("", elements[0].ElementType, SelectedElementType));
				XtraMessageBox.Show(this.str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// The progress values are scaled by the batch size, e.g. groupProgress 2,
			// groupTotalSteps 4 and 5 elements give firstIndex 10 and secondIndex 20.
			context.firstIndex = groupProgress * elements.Length;
			context.secondIndex = groupTotalSteps * elements.Length;

			var tag = (ElementTreeViewNode)this.elementTree.GetDataRecordByNode(this.elementTree.FocusedNode);
			// When the focused node is a group, the items go inside it; when it is an element,
			// they go into that element's parent, beside it.
			context.parentId = tag.Type == GroupNodeType.Group ?
				tag.ID :
				tag.ParentID
			;

			try {
				var newElements = new ElementIdsContext();
				newElements.Context = context;
				newElements.SelectedGuids = new List<Guid>();
				// Sorting is suspended while nodes are added; EndSort sits in finally so sorting
				// resumes even if building a node throws.
				this.elementTree.BeginSort();

				try {
					// SelectMany flattens the result, since one exchange item may produce several
					// nodes.
					var nodes = elements.SelectMany(newElements.Context.GetElementsForItem).ToArray();
					for (var i = 0; i < nodes.Length; ++i) {
						var node = nodes[i];
						elementNodes.Add(node);
						nodesByGuid[node.ID] = node;
						newElements.SelectedGuids.Add(node.ID);
						ReadNodeIdentifier(node);
					}
				}
				finally {
					this.elementTree.EndSort();
					// Filters run again so that pasted nodes follow the current tree filter and
					// find text.
					this.elementTree.FilterNodes();
					ApplyFindFilter(this.elementTree);
				}

				if (newElements.SelectedGuids.Any())
					this.elementTree.Invoke(new Action(newElements.SelectFocusedNodes));
			}
			catch (Exception ex) {
				AutoGRAPHShell.Classes.GlobalSettings.LogError(this.str_CantPaste, ex);
				XtraMessageBox.Show(this.str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private static int? GetSerialNumber(ElementTreeViewNode nd)
		{
			var module = AppState.ModuleRegistry.serialNumberSelectorModule;
			// Null is returned when the serial number module is absent, when the node is a group,
			// or when the element holds no settings for that module.
			if (!((module != null) && (nd.Type == GroupNodeType.Element) && (nd.ElmComSettings.Settings.TryGetValue(module.ModuleInfo, out var set))))
				return null;
			var serSet = (DevComSettings)set.To<DevComSettings>();
			if (!(serSet is null))
				return serSet.serialNumber;
			return null;
		}

		#endregion


		#region copy & paste options

		private void CopyOptions (object sender, ItemClickEventArgs e) {
			ApplySettings(false, false);

			var options = new OptionsExchangeItem(GetOptionsNode(this.optionsTree.FocusedNode));
			// Only tab pages whose element is not null are kept, and their type names are stored;
			// paste later resolves a security level for each of these names.
			options.OptionTabs = optionsTabs.TabPages.Select(DelegateCache.Instance.GetPageElement)
				.Where(DelegateCache.Instance.IsElementNotNull)
				.Select(DelegateCache.Instance.GetElementTypeName)
				.ToArray()
			;
			CopyPaste<OptionsExchangeItem>.Copy(options, "");
		}

		private void PasteOptions (object sender, ItemClickEventArgs e) {
			var matcher = new OptionsModuleMatcher();
			matcher.Owner = this;
			matcher.OptionsItem = CopyPaste<OptionsExchangeItem>.Paste("");
			if (matcher.OptionsItem is null) {
				XtraMessageBox.Show(this.str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// If no options node matches the pasted item, the method returns without showing a
			// message.
			var option = this.optionsNodes.FirstOrDefault(matcher.MatchesModuleOption);
			if (option is null)
				return;
			matcher.SecurityLevels = ((InstalledModule)option.iModule).GetSecurityLevels(matcher.OptionsItem.Type);

			try {
				var nodes = this.elementTree.Selection.ToArray();
				for (var i = 0; i < nodes.Length; ++i) {
					var r = nodes[i];
					if (r is null)
						continue;
					var focused = GetElementNode(r);
					if (focused is null)
						continue;
					var security = CollectSecurityInfo(focused);
					// When not every security entry passes SelectNodeValue, the lowest level
					// resolved across the copied tabs must reach Write, or this element is skipped
					// and the rest are still processed.
					if (!security.All(DelegateCache.Instance.SelectNodeValue)) {
						var state = new OptionsRemoveState();
						state.OptionsMatcher = matcher;
						state.ServerNames = security.Keys;
						// Min throws on an empty tab list; that exception reaches the catch below
						// and shows the paste error.
						if (matcher.OptionsItem.OptionTabs.Min((t) => state.ResolveSecurityLevel(t)) < SecurityLevel.Write)
							continue;
					}
					PasteOptionsToElement(focused, matcher.OptionsItem);
				}

				this.FilterOptionsTree(true);
			}
			catch (Exception ex) {
				AutoGRAPHShell.Classes.GlobalSettings.LogError(this.str_CantPaste, ex);
				XtraMessageBox.Show(this.str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		#endregion


		#region change options

		private void RemoveSelectedSettings (object sender, ItemClickEventArgs e) {
			var node = this.elementTree.FocusedNode;
			var options = GetOptionsNode(this.optionsTree.FocusedNode);

			this.RemoveSettingsRecursive(node, options);
		}

		/// <summary>
		/// Only the children of node are processed, not node itself; group children are handled by
		/// recursion with the same options level and settings index.
		/// </summary>
		private void RemoveSettingsRecursive (TreeListNode node, OptionsTreeViewNode currentLevel) {
			var module = (InstalledModule)currentLevel.iModule;

			int index = currentLevel.SettingsArrayIndex;
			var type = currentLevel.Type;

			foreach (TreeListNode n in node.Nodes) {
				var r = GetElementNode(n);

				var servers = CollectSecurityInfo(r).Keys.ToArray();
				// A child below Write access ends the loop, so its later siblings at this level
				// are left unchanged.
				if (GetMinimumSecurityLevel(module, servers, type) < SecurityLevel.Write) break;

				SetSettingsResult res = SetSettingsResult.NothingChanged;
				// Settings are copied before removal, and fixModifiedSettings runs only when
				// removal reports Changed.
				r.copySettings();
				switch (type) {
					case SettingsType.GroupNodeComSettings:
						res = r.GrpComSettings.removeSettings(module, index);

						// For geofence elements, removing a properties registry setting also
						// removes the geofence from the registry, but only when a cached geofence
						// exists.
						if (module == AppState.ModuleRegistry.propertiesRegistryModule && SelectedElementType == ElementType.GeoFence && r.Type == AGInterfaces.GroupNodeType.Element) {
							var geofence = r.GeoCache?.GeoFence;
							if (geofence != null)
								RemoveGeofenceFromRegistry(r);
						}
						break;
					case SettingsType.GroupNodeIndSettings:
						res = r.GrpIndSettings.removeSettings(module, index);
						break;
				}

				if (res == SetSettingsResult.Changed)
					r.fixModifiedSettings(type, module);

				if (r.Type == AGInterfaces.GroupNodeType.Group)
					RemoveSettingsRecursive(n, currentLevel);
			}
		}
        #endregion

        #region search & filter
        private static void ApplyFindFilter(TreeList treeList)
        {
            var txt = treeList.FindFilterText;
            // Empty or whitespace find text leaves the tree as the earlier filtering left it.
            if (string.IsNullOrWhiteSpace(txt))
                return;

            var filter = FilterNodeOperation.GetInstance(txt);
            treeList.NodesIterator.DoOperation(filter);
            SetGroupsElementsVisible(treeList);
        }
        #endregion
        #region Visible Groups
        /// <summary>
        /// Only the children of the first root node are examined; a visible group whose children
        /// are all hidden has its whole subtree made visible.
        /// </summary>
        public static void SetGroupsElementsVisible(TreeList treeList)
        {
            //проверяем, что не пустое дерево
            var node = treeList.Nodes.FirstNode;
            if (node is null || !node.Visible)
                return;

            //обрабатываем верхний регион элементов
            foreach (TreeListNode n in node.Nodes)
            {
                if (!n.Visible)
                    continue;
                if (!n.HasChildren)
                    continue;
                if (n.Nodes.Any(DelegateCache.Instance.IsNodeVisible))
                    continue;
                ShowNodesWithChildren(n.Nodes);
            }
        }
        /// <summary>
        /// Each node is made visible; recursion into its children happens only if none of them is
        /// already shown, e.g. a group with one matching child keeps its other children hidden.
        /// </summary>
        private static void ShowNodesWithChildren(System.Collections.IEnumerable nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                node.Visible = true;
                if (!node.HasChildren)
                    continue;

                if (node.Nodes.Any(DelegateCache.Instance.IsNodeShown))
                    continue;
                ShowNodesWithChildren(node.Nodes);
            }
        }
        private static void ExpandParents(TreeListNode node)
        {
            // The loop walks from the node up to the root, expanding every collapsed ancestor and
            // the node itself.
            for (var el = node; !(el is null); el = el.ParentNode)
            {
                if (!el.Expanded)
                    el.Expanded = true;
            }
        }
        #endregion
        #region extra methods

        public System.Collections.Generic.List<Guid> GetSelectedGuids()
        {
            // One ID is returned per selected tree node, in selection order.
            return this.elementTree.Selection.Select(GetElementId).ToList();
        }
        #endregion
    }
}
