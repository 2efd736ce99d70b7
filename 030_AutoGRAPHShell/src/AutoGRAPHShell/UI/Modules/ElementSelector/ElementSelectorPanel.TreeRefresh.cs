/*
 * Refreshes the element selector tree after a settings change. The change is first classified into
 * a full rebuild, a name update and an image update. Module settings and image lists are then
 * reloaded. After that the node list is either rebuilt, restoring expanded nodes, checked items,
 * focus and scroll position, or the bound list is refreshed in place. When columns are kept and
 * grouping is on, a freshly built list matching the displayed one in GUID and path order skips all
 * of this and only repopulates nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.Classes.GlobalSettings;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AGInterfaces.UI.ModuleProviders;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	public partial class ElementSelectorPanel : ModuleControl
	{
		/// <summary>
		/// restoreLast applies the Last* position while AutoExpandEnabled holds, fromSnapshot
		/// applies the Snapshot* position while DefaultDepth is positive, and selectedGuid is
		/// handed to UpdateSelectedSource or InvalidateElementSources at the end.
		/// </summary>
		internal void RefreshElementTree(SettingsType changes, ElementType changedType, AGInterfaces.IAutoGRAPHShell shell, ImagesContainer images, bool restoreLast, bool fromSnapshot, Guid selectedGuid, bool keepColumns = false)
		{
			ImageStore = images;
			// These delegates wrap shell lookups and are passed to the extenders that fill node
			// names, serial numbers and image indexes.
			GetElementProps getProps = new GetElementProps(shell.PropertiesRegistry.GetProps);
			GetElementNodeInfo getNodeInfo = new GetElementNodeInfo(shell.GetElementNodeInfo);
			GetImageProps getImageProps = new GetImageProps(shell.GetImageProps);
			GetSerialNo getSerialNo = new GetSerialNo(shell.GetSerialNumber);

			// Example: changes of Names|Numbers for another element type leave rebuildTree and
			// updateImages false, but updateNames becomes true through Numbers, so only the
			// in-place branch runs.
			bool rebuildTree = (changedType == ElementType.Common && changes.HasFlag(SettingsType.ModuleIndividual))
				|| (changedType == elementType && changes.HasFlag(SettingsType.Structure))
				|| changes.HasFlag(SettingsType.Groups);
			bool updateNames = (changedType == elementType && (changes.HasFlag(SettingsType.Names) || changes.HasFlag(SettingsType.Display)))
				|| changes.HasFlag(SettingsType.Numbers);
			bool updateImages = (changedType == ElementType.Common && (changes.HasFlag(SettingsType.ModuleCommon) || changes.HasFlag(SettingsType.Display)))
				|| changes.HasFlag(SettingsType.ImageSet)
				|| (changedType == elementType && (changes.HasFlag(SettingsType.Images) || changes.HasFlag(SettingsType.Icons)));

			// The first inherited module-individual entry supplies hideRoot and, for devices, the
			// hide flags read below.
			ModIndSettings settings = shell.GetMySettings(SettingsType.ModuleIndividual, ElementType.Common, Guid.Empty, InheritType.Inherited)[0] as ModIndSettings;
			ApplySettings(settings);
			// Status images are reloaded only for the device selector and only on a rebuild or
			// image change; otherwise the previous IconList is reassigned to the columns
			// unchanged.
			if (elementType == ElementType.Device && (rebuildTree | updateImages))
			{
				IDeviceSelectorProvider deviceSelector = (IDeviceSelectorProvider)shell.DeviceSelector;
				AGInterfaces.Extenders.ImageCollection smallImages = deviceSelector.GetStatusImages(ImagesSize.Small) as AGInterfaces.Extenders.ImageCollection;
				MenuBarManager.Images = smallImages != null ? GraphicsExtenders.ToDEImageCollection(smallImages) : null;
				AGInterfaces.Extenders.ImageCollection mediumImages = deviceSelector.GetStatusImages(ImagesSize.Medium) as AGInterfaces.Extenders.ImageCollection;
				IconList = mediumImages != null ? GraphicsExtenders.ToDEImageCollection(mediumImages) : null;
			}
			ElementTree.ColumnsImageList = IconList;

			ModComSettings commonSettings = (ModComSettings)shell.GetMySettings(SettingsType.ModuleCommon, ElementType.Common, Guid.Empty, InheritType.Inherited)[0];
			VirtualTrees = commonSettings.VirtualTrees;
			// With an empty CurrentVirtualTreeGuid no virtual tree is passed to CreateList.
			VirtualTree virtualTree = CurrentVirtualTreeGuid != Guid.Empty ? VirtualTrees.FirstOrDefault(IsRootGuidMatch) : null;

			ModDevComSettings deviceCommonSettings = commonSettings as ModDevComSettings;
			// Only device common settings carry these values, so for other element types
			// FilterText, SourceParameters and GroupItems keep their previous values.
			if (deviceCommonSettings != null)
			{
				FilterText = deviceCommonSettings.dateFormat;
				FilterPattern = deviceCommonSettings.timeFormat;
				SourceParameters = deviceCommonSettings.sourcesParams.Values.ToArray();
				GroupItems = deviceCommonSettings.groupsList;
				RebuildGroupMenu(true);
			}

			ModDevIndSettings deviceSettings = settings as ModDevIndSettings;
			bool hideOnlineIndicator;
			bool hideDevices;
			bool hideDataSources;
			if (deviceSettings != null)
			{
				hideOnlineIndicator = deviceSettings.hideOnlineIndicator;
				hideDevices = deviceSettings.hideDevices;
				hideDataSources = deviceSettings.hideDataSources;
				IncludeDisabled = deviceSettings.hideFiles;
				Depth = deviceSettings.hideFilesTime;
				CurrentSort = deviceSettings.sortFilesMode;
			}
			else
			{
				hideOnlineIndicator = true;
				hideDevices = false;
				hideDataSources = true;
			}

			// nextId is passed by reference, so CreateList advances it and data source nodes at
			// the rebuild continue numbering from where the element nodes ended.
			int nextId = 1;
			List<ElementTreeListNode> newNodes = null;
			GroupOrElementInfo[] elementInfos = null;

			if (keepColumns)
			{
				if (GroupingItem.Checked)
				{
					elementInfos = hideDevices ? shell.GetAccessibleDeviceNodes() : shell.GetElementNodes(elementType, Guid.Empty, true);
					newNodes = ElementTreeListNodeExtenders.CreateList(elementInfos, settings.hideRoot, GroupingItem.Checked, ref nextId, CommonFields.str_All, str_Unknown, str_Error, shell, GroupingInfos, GroupType == 0, virtualTree);
					List<ElementTreeListNode> currentNodes = ElementTree.DataSource as List<ElementTreeListNode>;
					if (currentNodes != null)
					{
						bool unchanged = true;
						// The shared prefix is compared, and a list that grew or shrank at its end
						// counts as changed.
						int count = Math.Min(currentNodes.Count, newNodes.Count);
						// Source nodes are left out of both counts. Example: 5 non-source nodes
						// shown and 6 built gives count 0, the loop is skipped, and the tree is
						// rebuilt.
						if (currentNodes.Count(n => n.Type != GroupNodeType.Source) != newNodes.Count(n => n.Type != GroupNodeType.Source))
						{
							unchanged = false;
							count = 0;
						}
						for (int index = 0; index < count; index++)
						{
							ElementTreeListNode newNode = newNodes[index];
							// Comparison stops at the first Source node in the new list, so nodes
							// from there on do not affect the decision.
							if (newNode.Type == GroupNodeType.Source)
							{
								break;
							}
							ElementTreeListNode currentNode = currentNodes[index];
							if (newNode.GUID != currentNode.GUID || newNode.path != currentNode.path)
							{
								unchanged = false;
								break;
							}
						}
						// An unchanged structure returns here without checking the change flags.
						// Otherwise elementInfos and newNodes built above are reused by the
						// rebuild instead of being fetched again.
						if (unchanged)
						{
							PopulateNodes(shell);
							return;
						}
					}
				}
			}
			else
			{
				// Columns are rebuilt even when the flag check below then returns without touching
				// the nodes.
				RebuildColumns();
				RefreshColumnsEditor();
			}

			if (!rebuildTree && !updateNames && !updateImages)
			{
				return;
			}
			if (!fromSnapshot)
			{
				// IsFiltered set here makes the in-place branch call InvalidateElementSources.
				IsFiltered = true;
			}

			// State images are left out when the online indicator is hidden or no images container
			// was given.
			DevExpress.Utils.ImageCollection stateImages = hideOnlineIndicator ? null : (images != null ? GraphicsExtenders.ToDEImageCollection(images.mediumStateImages) : null);
			DevExpress.Utils.ImageCollection selectImages = GraphicsExtenders.ToDEImageCollection(((AGInterfaces.UI.IAutoGRAPHShell)shell).GetModuleImages(elementType)[1]);
			ImageList = images != null ? GraphicsExtenders.ToDEImageCollection(images.mediumAddStateImages) : null;

			if (rebuildTree)
			{
				PathMatchContext context = new PathMatchContext();
				context.owner = this;
				// The old list must be read before DataSource is replaced, because node Ids of the
				// still-bound tree index into it.
				List<ElementTreeListNode> oldNodes = ElementTree.DataSource as List<ElementTreeListNode>;
				// Expanded keys are copied before SelectorItems is cleared and are used to
				// re-expand matching nodes after binding.
				List<ElementKey> expandedKeys = new List<ElementKey>(SelectorItems);
				SelectorItems.Clear();
				TreeNodes.Clear();

				if (elementInfos == null)
				{
					elementInfos = hideDevices ? shell.GetAccessibleDeviceNodes() : shell.GetElementNodes(elementType, Guid.Empty, true);
				}
				if (elementInfos.Length != 0)
				{
					// With no element infos FallbackGuid keeps its previous value.
					FallbackGuid = elementInfos[0].GUID;
				}
				if (newNodes == null)
				{
					newNodes = ElementTreeListNodeExtenders.CreateList(elementInfos, settings.hideRoot, GroupingItem.Checked, ref nextId, CommonFields.str_All, str_Unknown, str_Error, shell, GroupingInfos, GroupType == 0, virtualTree);
				}
				if (!hideDataSources)
				{
					ElementTreeListNodeExtenders.CreateDataSourceNodes(newNodes, str_NoSources, nextId);
				}

				// AutoExpandEnabled is switched off once the restored position is focused, so the
				// Last* values are reapplied on each rebuild only until that succeeds.
				if (restoreLast && AutoExpandEnabled)
				{
					DeviceGuid = LastGuid;
					GroupPath = LastGroupPath;
					Path = LastPath;
					SourceDate = LastDateTime;
					SourceKind = LastSourceKind;
					BinFormat = LastBinFormat;
					CheckedGuids = LastCheckedGuids;
				}
				else if (CheckedGuids == null)
				{
					// Checked GUIDs of the current tree are captured so ApplyCheckedState can
					// carry them onto the new nodes; they are cleared after use.
					CheckedGuids = GetCheckedGuids(false) as HashSet<Guid>;
				}

				// Snapshot values come after the Last* values and override them.
				if (fromSnapshot && DefaultDepth > 0)
				{
					DeviceGuid = SnapshotGuid;
					GroupPath = SnapshotGroupPath;
					Path = SnapshotPath;
					SourceDate = SnapshotDateTime;
					SourceKind = SnapshotSourceKind;
					BinFormat = SnapshotBinFormat;
				}

				context.element = null;
				if (oldNodes != null)
				{
					// The top visible element is remembered so the scroll position can be restored
					// on the new tree.
					TreeListNode topNode = ElementTree.GetNodeByVisibleIndex(ElementTree.TopVisibleNodeIndex);
					if (topNode != null)
					{
						context.element = new ElementKey(oldNodes[topNode.Id]);
					}
				}

				ElementTreeListNode selected = null;
				// In group-path mode the selection is located under the node matching the filter
				// path instead of by the selected element.
				bool byGroupPath = GroupingItem.Checked && GroupType == 1 && Path == null;
				if (oldNodes != null)
				{
					if (byGroupPath)
					{
						ElementTreeListNode pathNode = oldNodes.FirstOrDefault(IsFilterPathMatch);
						if (pathNode != null)
						{
							ParentPathFilter parentFilter = new ParentPathFilter();
							parentFilter.context = context;
							parentFilter.parentId = pathNode.ID;
							selected = oldNodes.FirstOrDefault(parentFilter.IsParentPathMatch);
							if (selected == null)
							{
								selected = oldNodes.LastOrDefault(IsSelectedElementNode);
							}
						}
					}
					else
					{
						selected = oldNodes.FirstOrDefault(IsSelectedElementNodeCopy);
					}
				}

				// The old selection's tree node is kept so its ancestors and siblings can be
				// searched if the selection is missing from the new list.
				TreeListNode oldSelectedNode = selected != null ? ElementTree.FindNodeByKeyID(selected.ID) : null;
				TreeListNode focusNode = oldSelectedNode;

				if (byGroupPath)
				{
					ElementTreeListNode pathNode = newNodes.FirstOrDefault(IsFilterPathMatchCopy);
					if (pathNode != null)
					{
						ParentPathFilterAlt parentFilter = new ParentPathFilterAlt();
						parentFilter.context = context;
						parentFilter.parentId = pathNode.ID;
						selected = newNodes.FirstOrDefault(parentFilter.IsParentPathMatchAlt);
						if (selected == null)
						{
							selected = newNodes.LastOrDefault(IsSelectedElementNodeAlt);
						}
					}
				}
				else
				{
					selected = newNodes.FirstOrDefault(IsSelectedElementNodeAlt2);
				}

				// Example: old focus C under B under A, and only B is gone. Ancestors are [B, A];
				// B fails and oldSelectedNode moves up to B, then A matches. The search then looks
				// after B, then before B, for a surviving sibling, and falls back to A.
				if (selected == null)
				{
					List<Guid> ancestorGuids = new List<Guid>();
					if (focusNode != null)
					{
						for (focusNode = focusNode.ParentNode; focusNode != null; focusNode = focusNode.ParentNode)
						{
							ancestorGuids.Add(oldNodes[focusNode.Id].GUID);
						}
					}

					foreach (Guid ancestorGuid in ancestorGuids)
					{
						ElementGuidFilter guidFilter = new ElementGuidFilter();
						guidFilter.guid = ancestorGuid;
						selected = newNodes.FirstOrDefault(guidFilter.MatchesElementGuid);
						if (selected != null)
						{
							break;
						}
						oldSelectedNode = oldSelectedNode.ParentNode;
					}

					if (selected != null)
					{
						ElementTreeListNode neighbour = null;
						focusNode = oldSelectedNode;
						while (focusNode.NextNode != null)
						{
							ElementGuidFilterB nextFilter = new ElementGuidFilterB();
							focusNode = focusNode.NextNode;
							nextFilter.guid = oldNodes[focusNode.Id].GUID;
							neighbour = newNodes.FirstOrDefault(nextFilter.MatchesElementGuidB);
							if (neighbour != null)
							{
								break;
							}
						}
						if (neighbour == null)
						{
							focusNode = oldSelectedNode;
							while (focusNode.PrevNode != null)
							{
								ElementGuidFilterC prevFilter = new ElementGuidFilterC();
								focusNode = focusNode.PrevNode;
								prevFilter.guid = oldNodes[focusNode.Id].GUID;
								neighbour = newNodes.FirstOrDefault(prevFilter.MatchesElementGuidC);
								if (neighbour != null)
								{
									break;
								}
							}
						}
						if (neighbour != null)
						{
							selected = neighbour;
						}
					}
					// Each failed snapshot restore uses up one level of DefaultDepth, while a
					// successful one resets it to zero.
					if (fromSnapshot)
					{
						DefaultDepth--;
					}
				}
				else if (fromSnapshot)
				{
					DefaultDepth = 0;
				}

				try
				{
					// The focus handler stays detached while the data source and focus are changed
					// and is reattached in the finally block.
					ElementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
					ElementTree.BeginUpdate();
					ElementTree.StateImageList = stateImages;
					ElementTree.SelectImageList = selectImages;
					// Names, numbers and image indexes are written onto the new nodes before they
					// are bound.
					ElementTreeListNodeExtenders.SetNamesAndNumbers(newNodes, elementType, getProps, getSerialNo, getNodeInfo);
					ElementTreeListNodeExtenders.SetImageIndexes(newNodes, elementType, getImageProps, GraphicsExtenders.ToAGImageCollection(selectImages));
					ElementTree.DataSource = null;
					ElementTree.DataSource = newNodes;
					if (newNodes != null)
					{
						if (expandedKeys.Any())
						{
							List<TreeListNode> nodesToExpand = new List<TreeListNode>();
							CollectExpandedNodes(newNodes, ElementTree.Nodes, nodesToExpand, expandedKeys);
							foreach (TreeListNode node in nodesToExpand)
							{
								node.Expanded = true;
							}
						}

						if (CheckedGuids != null)
						{
							ApplyCheckedState(CheckedGuids);
							CheckedGuids = null;
						}

						focusNode = selected != null ? ElementTree.FindNodeByKeyID(selected.ID) : null;
						if (focusNode != null)
						{
							// With a source kind set on an element node, the node is expanded and
							// focus moves to the child whose source info matches the stored date,
							// kind and format.
							if (SourceKind != 0 && newNodes[focusNode.Id].Type == GroupNodeType.Element)
							{
								focusNode.ExpandAll();
								foreach (TreeListNode child in focusNode.Nodes)
								{
									SourceInfo sourceInfo = newNodes[child.Id].sourceInfo;
									if (sourceInfo != null && sourceInfo.Equals(SourceDate, SourceKind, BinFormat))
									{
										focusNode = child;
										if (restoreLast)
										{
											AutoExpandEnabled = false;
										}
										break;
									}
								}
							}
							else if (restoreLast)
							{
								AutoExpandEnabled = false;
							}
						}

						if (SearchToggleItem.Checked)
						{
							// With search active, focus moves from the restored node to the next
							// matching node.
							focusNode = FindNextMatchingNode(focusNode);
						}

						if (context.element != null)
						{
							ElementTreeListNode topElement = newNodes.FirstOrDefault(context.MatchesElementKey);
							if (topElement != null)
							{
								TreeListNode topNode = ElementTree.FindNodeByKeyID(topElement.ID);
								if (topNode != null)
								{
									ElementTree.TopVisibleNodeIndex = ElementTree.GetVisibleIndexByNode(topNode);
								}
							}
						}

						// When the root is shown it is expanded so its children are visible.
						if (!settings.hideRoot && ElementTree.Nodes.Count > 0)
						{
							TreeListNode rootNode = ElementTree.Nodes[0];
							if (rootNode != null)
							{
								rootNode.Expand();
							}
						}
					}
				}
				finally
				{
					// Focus is applied before EndUpdate and again after it, both while the handler
					// is still detached, so neither assignment raises OnFocusedNodeChanged.
					if (focusNode != null)
					{
						ElementTree.FocusedNode = focusNode;
					}
					ElementTree.EndUpdate();
					if (focusNode != null)
					{
						ElementTree.FocusedNode = focusNode;
					}
					ElementTree.FocusedNodeChanged += OnFocusedNodeChanged;
				}
				// The selected source is updated once, for whichever node finally holds focus.
				UpdateSelectedSource(ElementTree.FocusedNode, selectedGuid);
			}
			else
			{
				// Without a rebuild the existing nodes are kept, and names and images are
				// rewritten on the bound list. ApplyNodeProperties runs only when images change
				// without names.
				RefreshNodes(shell);
				if (updateNames)
				{
					ElementTreeListNodeExtenders.SetNamesAndNumbers(ElementTree.DataSource as List<ElementTreeListNode>, elementType, getProps, getSerialNo, getNodeInfo);
				}
				if (updateImages)
				{
					ElementTree.StateImageList = stateImages;
					ElementTree.SelectImageList = selectImages;
					ElementTreeListNodeExtenders.SetImageIndexes(ElementTree.DataSource as List<ElementTreeListNode>, elementType, getImageProps, GraphicsExtenders.ToAGImageCollection(selectImages));
					if (!updateNames)
					{
						ApplyNodeProperties(shell);
					}
				}
				// Both handlers are detached around RefreshDataSource so refreshing the control
				// does not trigger focus or expand handling.
				ElementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
				ElementTree.BeforeExpand -= HandleBeforeExpand;
				ElementTree.RefreshDataSource();
				ElementTree.BeforeExpand += HandleBeforeExpand;
				ElementTree.FocusedNodeChanged += OnFocusedNodeChanged;
				if (IsFiltered)
				{
					InvalidateElementSources(selectedGuid, false);
				}
			}
			// Both the rebuild and the in-place refresh end by reapplying node population,
			// receiving states and message states.
			PopulateNodes(shell);
			ApplyReceivingStates(shell);
			ApplyMessageStates(shell);
		}
	}
}
