/*
 * Turns arrays of group and element descriptors into flat lists of ElementTreeListNode rows, each
 * with an ID and a ParentID, and fills those rows with names, numbers, geofence measures, images
 * and hues supplied through callbacks. CreateList builds the list in one of three ways: through a
 * virtual tree, by grouping elements under generated group nodes using their online info, or as a
 * flat copy whose parent links are resolved by array position. The SetNamesAndNumbers,
 * SetImageIndexes and CreateDataSourceNodes methods then work on the finished list. IDs come from
 * a counter passed by reference through CreateList, so the caller's counter moves past every ID
 * used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using AGInterfaces;
using AGInterfaces.Extenders;

using AutoGRAPHShell.UI.Classes.ModuleProviders;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	public static partial class ElementTreeListNodeExtenders
	{
		public static AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode CreateElementTreeListNodeFromGroupTreeListNode(GroupTreeListNode groupNode, int ID, int ParentID)
		{
			// The node gets an empty GUID, so SetNamesAndNumbers and SetImageIndexes will skip it
			// and keep the copied name, image and hue.
			return new AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode()
			{
				Type = GroupNodeType.group,
				GUID = Guid.Empty,
				Name = groupNode.Name,
				path = groupNode.path,
				isUnknown = groupNode.isUnknown,
				statusImage = groupNode.statusImage,
				hue = groupNode.hue,
				ImageIndex = groupNode.ImageIndex,
				ID = ID,
				ParentID = ParentID
			};
		}

		/// <summary>
		/// This method gets the nodes from the tree view list and adds new elements to create data empty sources nodes in the tree too.
		/// </summary>
		public static void CreateDataSourceNodes(List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> treeViewNodes, string noSourcesText, int id)
		{

			// The count is read once, so the nodes this loop appends are not visited again. Each
			// element node gets one child placeholder, numbered upward from id.
			for (int i = 0, icount = treeViewNodes.Count; i < icount; i++)
			{
				AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode node = treeViewNodes[i];
				if (node.Type != GroupNodeType.Element) continue;
				treeViewNodes.Add(new AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode(noSourcesText, id++, node.ID));
			}
		}

		public static void SetNamesAndNumbers(List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> treeViewNodes, ElementType element, GetElementProps getElementProps, GetSerialNo getSerialNumber, GetElementNodeInfo getElementNodeInfo)
		{
			if(treeViewNodes == null) return;
			RegistryProperty number = new RegistryProperty("Number");
			RegistryProperty identifier = new RegistryProperty("Identifier");
			RegistryProperty square = new RegistryProperty("Square");
			RegistryProperty perimeter = new RegistryProperty("Perimeter");

			// The same four property objects are passed to getElementProps for every node, and
			// their value fields are read after each call.
			RegistryProperty[] props = { number, identifier, square, perimeter };
			int count = treeViewNodes.Count, i = 0;
			AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode node;
			while (i < count)
			{
				node = treeViewNodes[i];
				// Rows with an empty GUID, such as generated group rows, are left unchanged.
				if (node.GUID != Guid.Empty)
				{
					// Overriding Database Name With Online Name
					if(getElementNodeInfo != null)
					{
						var nodeInfo = getElementNodeInfo(element, node.GUID);
						node.Name = nodeInfo.Name;
					}
					if (node.Type == GroupNodeType.Element)
					{
						getElementProps(element, node.GUID, false, props, default(DateTime));

						node.Number = number.value as string;

						if (element == ElementType.device)
						{
							node.SerialNo = getSerialNumber(node.GUID);
						}
						else if (element == ElementType.geofence)
						{
							node.Identifier = identifier.value as string;

							// The area is rounded to a whole number with Math.Round on a decimal,
							// which rounds halves to even, so 12.5 gives "12". It stays empty when
							// the property is read-only, null or not a double.
							node.Square = !square.IsReadOnly && square.value != null && square.type == PropType._double ?
								Math.Round((decimal)square.value).ToString() : string.Empty;

							// The "N" format adds group separators and two decimals in the current
							// culture, so 1234.5 gives "1,234.50" under en-US.
							node.Perimeter = !perimeter.IsReadOnly && perimeter.value != null && perimeter.type == PropType._double ?
								((decimal)perimeter.value).ToString("N") : string.Empty;
						}
					}
				}
				i++;
			}
		}

		public static void SetImageIndexes(List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> treeViewNodes, ElementType element,
			GetImageProps getImageProps, ImageCollection images)
		{
			if(treeViewNodes == null) return;
			// This is the index of the image stored under an empty key. It is used for rows that
			// have no image properties.
			int emptyIndex = images.Images.IndexOf(string.Empty);
			int count = treeViewNodes.Count, i = 0;
			AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode node;
			while (i < count)
			{
				node = treeViewNodes[i];
				if (node.GUID != Guid.Empty)
				{
					var props = getImageProps(element, node.GUID);
					if (props != null)
					{
						// The image index is looked up by the image key that the returned props
						// carry. The hue integer is read as an ARGB value.
						node.ImageIndex = images.Images.IndexOf(((ElementImageProps)props).image);
						node.hue = Color.FromArgb(props.hue);
					}
					else
					{
						node.ImageIndex = emptyIndex;
						node.hue = ColorExtenders.noHue;
					}
				}
				i++;
			}
		}

		public static List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> CreateList(
			GroupOrElementInfo[] nodes, bool hideRoot, bool grouping, ref int id,
			string allText = null, string unknownText = null, string str_Error = null,
			IAutoGRAPHShell shellProvider = null,
			List<GroupingInfo> groupingInfo = null,
			bool multiGrouping = true,
			VirtualTree currentVirtualTree = null)
		{
			// Without grouping, the virtual tree builds the list itself. An offset of 1 drops the
			// root when hideRoot is set.
			if (!grouping && currentVirtualTree != null)
				return currentVirtualTree.GetListElement(nodes, hideRoot ? 1 : 0, ref id).Cast<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode>().ToList();

			if (grouping)
			{
				if (currentVirtualTree != null)
				{
					// The full list from offset 0 decides which elements are kept. Only input
					// entries whose GUID appears as an element there survive.
					var nodesList = currentVirtualTree.GetListElement(nodes, 0, ref id);
					var nodeGuids = new HashSet<Guid>(nodesList.Where(e => e.Type == GroupNodeType.Element).Select(e => e.GUID).Distinct());
					nodes = nodes.Where(e => nodeGuids.Contains(e.GUID)).ToArray();
				}

				if (groupingInfo != null && groupingInfo.Any())
				{
					// Retrieve online elements to find grouping values
					Dictionary<Guid, OnlineInfo[]> onlineElements = null;

					if (shellProvider != null)
					{
						// The shell's DeviceSelector must be a DeviceSelectorProvider, or this
						// cast throws.
						var deviceSelector = (DeviceSelectorProvider)shellProvider.DeviceSelector;
						onlineElements = deviceSelector.GetOnlineInfoArray(nodes.Where(e => e.Type == GroupNodeType.Element).Select(e => e.GUID));
					}

					Dictionary<string, GroupTreeListNode> firstLevelGroups = new Dictionary<string, GroupTreeListNode>();

					if (multiGrouping)
					{
						// The loop starts at index 0 when the array was filtered through the
						// virtual tree. Otherwise it starts at 1, skipping the first entry.
						for (int i = currentVirtualTree != null ? 0 : 1; i < nodes.Length; i++)
						{
							GroupOrElementInfo node = nodes[i];

							if (node.Type != GroupNodeType.Element) continue;

							OnlineInfo onlineInfo = null;
							if (onlineElements != null && onlineElements.TryGetValue(node.GUID, out OnlineInfo[] info))
							{
								if (info != null)
									onlineInfo = info.OrderBy(e => e.finalFields.LastUDT).ThenByDescending(e => e.sourceType).ThenBy(e => e.binFormatType).ThenByDescending(e => e.dataBaseGuid).LastOrDefault();
							}
							CreateOneGroup(node, onlineInfo, firstLevelGroups, groupingInfo, 0,
								str_Error: str_Error, unknownText: unknownText, multiGrouping: multiGrouping);
						}
					}
					else
					{
						// use should be to create one level one group where all nodes will be. the group name: allText
						GroupTreeListNode firstGroup = new GroupTreeListNode(allText, null, false, null, ColorExtenders.noHue, -1);
						// The group name is used as the dictionary key, so allText must not be
						// null on this path.
						firstLevelGroups.Add(firstGroup.Name, firstGroup);

						// for grouping only elements should remain
						for (int i = currentVirtualTree != null ? 0 : 1; i < nodes.Length; i++)
						{
							GroupOrElementInfo node = nodes[i];
							if (node.Type != GroupNodeType.Element) continue;
							// Every element goes into the single group, even one with no online
							// info. Only elements that have online info also get a pass for each
							// grouping level j.
							firstGroup.elements.Add(node);
							OnlineInfo onlineInfo = null;
							if (onlineElements != null && onlineElements.TryGetValue(node.GUID, out OnlineInfo[] info))
							{
								if (info != null)
								{
									onlineInfo = info.OrderBy(e => e.finalFields.LastUDT).ThenByDescending(e => e.sourceType).ThenBy(e => e.binFormatType).ThenByDescending(e => e.dataBaseGuid).LastOrDefault();
									if (onlineInfo != null)
									{
										for (int j = 0; j < groupingInfo.Count; j++)
										{
											CreateOneGroup(node, onlineInfo, firstLevelGroups, groupingInfo, j,
												str_Error: str_Error, unknownText: unknownText, multiGrouping: multiGrouping
												);
										}
									}
								}
							}
						}
					}

					var list = new List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode>();
					// Create List
					AddLevelGroup(firstLevelGroups, list, ref id, 0);

					return list;
				}

				if (nodes.Length > 0)
				{
					// nodes.Length is at least 1 here, so this capacity is never negative. These
					// rows keep the ParentID set by their constructor, which gives a flat list.
					List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> list =
										   new List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode>(nodes.Length - 1);

					// Add only elements to the list
					for (int i = currentVirtualTree != null ? 0 : 1; i < nodes.Length; i++)
						if (nodes[i].Type == GroupNodeType.Element)
							list.Add(new AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode(nodes[i], id++));

					return list;
				}
				else
				{
					return new List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode>();
				}
			}
			int offset = hideRoot ? 1 : 0;
			int capacity = nodes.Length - offset;
			// With an empty array and hideRoot set, the capacity would be -1. That is clamped to 0
			// because the List constructor rejects negative values.
			if (capacity < 0) capacity = 0;

			List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> list2 = new List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode>(capacity);

			// Every row is created before any parent is linked, so the ID of a parent that comes
			// later in the array is already known.
			for (int i = offset; i < nodes.Length; i++)
				list2.Add(new AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode(nodes[i], id++));

			for (int index = offset; index < nodes.Length; index++)
			{
				if (nodes[index].Parent == null) continue;

				// The parent is found by its position in the input array. A parent that is not
				// found (-1) or is the hidden root skips the next check and keeps the
				// constructor's ParentID.
				int parentIndex = Array.IndexOf(nodes, nodes[index].Parent);
				if (parentIndex < offset) continue;

				// For example, with hideRoot set and nodes [root, A, B], where B's parent is A,
				// list2 is [A, B]. B's parent index is 1, so B takes list2[0].ID, which is A's ID.
				list2[index - offset].ParentID = list2[parentIndex - offset].ID;
			}

			return list2;
		}
	}
}
