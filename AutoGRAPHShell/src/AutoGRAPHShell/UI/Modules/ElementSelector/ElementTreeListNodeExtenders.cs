/*
 * Helpers that build the flat node lists behind the element selector tree and fill in their
 * display data. CreateList first turns GroupOrElementInfo arrays into ElementTreeListNode lists,
 * linked through sequential IDs and ParentIDs, in one of three ways: a plain parent/child tree, a
 * flat element list, or nodes grouped by each element's latest online record. The other methods
 * then work on that list in place: CreateDataSourceNodes appends one placeholder child per
 * element, and SetNamesAndNumbers and SetImageIndexes fill names, properties, images and hues
 * through caller-supplied delegates. All three skip nodes whose GUID is Guid.Empty.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Classes.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public static partial class ElementTreeListNodeExtenders
    {
        /// <summary>
        /// Gives the converted group node Guid.Empty, so SetNamesAndNumbers and SetImageIndexes
        /// pass over it later and only the name, path, status, hue and image copied here are shown.
        /// </summary>
        public static ElementTreeListNode CreateElementTreeListNodeFromGroupTreeListNode
            (GroupTreeListNode groupNode, Int32 ID, Int32 ParentID) =>
            new ElementTreeListNode { Type = GroupNodeType.Group, GUID = Guid.Empty, Name = groupNode.Name, path = groupNode.path, isUnknown = groupNode.isUnknown, statusImage = groupNode.statusImage, hue = groupNode.hue, ImageIndex = groupNode.ImageIndex, ID = ID, ParentID = ParentID };

        /// <summary>
        /// добавляет дочерние ноды для элементов
        /// </summary>
        /// <param name="treeViewNodes"></param>
        /// <param name="noSourcesText"></param>
        /// <param name="id"></param>
        public static void CreateDataSourceNodes(this List<ElementTreeListNode> treeViewNodes, string noSourcesText, Int32 id)
        {
            // The count is read once before the loop, so the children appended here are never
            // visited again. Example: three nodes, two of them elements, with id = 100 gives
            // children with IDs 100 and 101. Since id is passed by value, the caller's counter
            // does not advance.
            for (int i = 0, j = treeViewNodes.Count; i < j; i++)
            {
                ElementTreeListNode n = treeViewNodes[i];
                if (n.Type == GroupNodeType.Element)
                    treeViewNodes.Add(new ElementTreeListNode(noSourcesText, id++, n.ID));
            }
        }

        /// <summary>
        /// Извлекает серийный номер, имя, номер и геометрию
        /// </summary>
        /// <param name="treeViewNodes"></param>
        /// <param name="element"></param>
        /// <param name="getElementProps"></param>
        /// <param name="getSerialNumber"></param>
        /// <param name="getElementNodeInfo"></param>
        public static void SetNamesAndNumbers(this List<ElementTreeListNode> treeViewNodes, ElementType element,
            GetElementProps getElementProps, GetSerialNo getSerialNumber, GetElementNodeInfo getElementNodeInfo)
        {
            if (treeViewNodes == null) return;

            // The four properties are passed as one array, so a single getElementProps call per
            // element fills all their values; the locals keep the same objects so the results can
            // be read back by name.
            RegistryProperty number = new RegistryProperty(StringDecoder.DecodeString("a]X^", 60189)),
                geometry = new RegistryProperty(StringDecoder.DecodeString("RORZTZN_", 60320)),
                square = new RegistryProperty(StringDecoder.DecodeString("XMYN\\I", 61917)),
                perimeter = new RegistryProperty(StringDecoder.DecodeString("DebiTZ]", 62624));

            RegistryProperty[] props = { number, geometry, square, perimeter };

            for (Int32 i = 0, j = treeViewNodes.Count; i < j; i++)
            {
                ElementTreeListNode node = treeViewNodes[i];

                // Names are refreshed for every node with a GUID, group or element; property
                // values are read only for elements.
                if (node.GUID != Guid.Empty)
                {
                    if (getElementNodeInfo != null)
                    {
                        GroupOrElementInfo info = getElementNodeInfo(element, node.GUID);

                        node.Name = info.Name;                       
                    }

                    if (node.Type == GroupNodeType.Element)
                    {
                        getElementProps(element, node.GUID, false, props);
                        node.SerialNo = getSerialNumber(node.GUID);
                        node.Number = number.value as string;

                        // Materials get only the serial number and number.
                        if (element == ElementType.Material)
                            continue;

                        if (element == ElementType.Sector)
                        {
                            node.Identifier = geometry.value as string;

                            // The square is shown only if the property is read-only, has a value
                            // and is D_FLOAT; otherwise it stays empty. Math.Round on a Decimal
                            // rounds halves to even, so 12.5 shows as "12" and 13.5 as "14".
                            node.Square = (!square.IsReadOnly || square.value == null || square.type != PropType.D_FLOAT)
                                ? String.Empty : Math.Round((Decimal)square.value).ToString(); 

                            node.Perimeter = (!perimeter.IsReadOnly || perimeter.value == null || perimeter.type != PropType.D_FLOAT)
                                ? String.Empty : ((Decimal)perimeter.value).ToString(StringDecoder.DecodeString("", 61998));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Устанавливает индексы из инфы картинки
        /// </summary>
        /// <param name="treeViewNodes"></param>
        /// <param name="element"></param>
        /// <param name="getImageProps"></param>
        /// <param name="images"></param>
        public static void SetImageIndexes(this List<ElementTreeListNode> treeViewNodes, ElementType element,
            GetImageProps getImageProps, ImageCollection images)
        {
            if (treeViewNodes == null) return;

            // The index for elements without image properties is found once, before the loop, and
            // reused for every such node.
            Int32 missingImageIndex = images.Images.IndexOf(String.Empty);

            for (Int32 i = 0, j = treeViewNodes.Count; i < j; i++)
            {
                ElementTreeListNode node = treeViewNodes[i];

                if (node.GUID != Guid.Empty)
                {
                    MainImageProps imageProps = getImageProps(element, node.GUID);
                    if (imageProps != null)
                    {
                        // The image props are cast to ElementImageProps to reach the image key,
                        // and its position in the collection becomes the node's ImageIndex.
                        node.ImageIndex = images.Images.IndexOf(((ElementImageProps)imageProps).image);
                        node.hue = Color.FromArgb(imageProps.hue);
                    }
                    else
                    {
                        node.ImageIndex = missingImageIndex;
                        node.hue = ColorExtenders.noHue;
                    }
                }
            }
        }

        /// <summary>
        /// Создаёт список нод в зависимости от переданной группировки
        /// </summary>
        public static List<ElementTreeListNode> CreateList(GroupOrElementInfo[] nodes, bool hideRoot, bool grouping, ref int id, string allText = null, string unknownText = null, string str_Error = null,
            IAutoGRAPHShell shellProvider = null, List<GroupingInfo> groupingInfo = null, bool multiGrouping = true, VirtualTree currentVirtualTree =null)
        {
            // Without grouping, the virtual tree builds the list itself, starting at 1 to leave
            // out the root when hideRoot is set.
            if (!grouping && currentVirtualTree != null)
                return currentVirtualTree.GetListElement(nodes, hideRoot ? 1 : 0, ref id).Cast<ElementTreeListNode>().ToList();

            if (grouping)
            {
                if (currentVirtualTree != null)
                {
                    List<ElementTreeListNode> treeNodes = currentVirtualTree.GetListElement(nodes, 0, ref id);

                    // With grouping, the virtual tree's output serves only as a filter: nodes
                    // keeps just the entries whose GUID matches an element the tree returned.
                    HashSet<Guid> guids = new HashSet<Guid>(treeNodes.Where(e => e.Type == GroupNodeType.Element).Select(e => e.GUID).Distinct());

                    nodes = nodes.Where(e => guids.Contains(e.GUID)).ToArray();
                }

                if (groupingInfo != null && groupingInfo.Any())
                {
                    Dictionary<Guid, OnlineInfo[]> OInfos = null;

                    if (shellProvider != null)
                    {
                        // Online info for all element GUIDs is fetched in one call and looked up
                        // per element below; without a shell provider every lastRecord stays null.
                        DeviceSelectorProvider deviceSelector = (DeviceSelectorProvider)shellProvider.DeviceSelector;
                        OInfos = deviceSelector.GetOnlineInfoArray(nodes.Where(e => e.Type == GroupNodeType.Element).Select(e => e.GUID));
                    }

                    Dictionary<String, GroupTreeListNode> groups = new Dictionary<String, GroupTreeListNode>();

                    if (multiGrouping)
                    {
                        //основной алгоритм группировки
                        for (int i = currentVirtualTree != null ? 0 : 1; i < nodes.Length; i++)
                        {
                            GroupOrElementInfo node = nodes[i];

                            if (node.Type != GroupNodeType.Element) continue;

                            OnlineInfo lastRecord = null;

                            if (OInfos != null && OInfos.TryGetValue(node.GUID, out OnlineInfo[] records))
                            {
                                if (records != null)
                                {
                                    // The chosen record has the greatest LastUDT. Ties go to the
                                    // lowest sourceType, then the highest binFormatType, then the
                                    // lowest dataBaseGuid, because the descending keys are
                                    // reversed by LastOrDefault. Example: equal LastUDT with
                                    // sourceType 2 and 1 picks the record with 1. An empty array
                                    // gives null.
                                    lastRecord = records.OrderBy(e => e.finalFields.LastUDT).ThenByDescending(e => e.sourceType).ThenBy(e => e.binFormatType).ThenByDescending(e => e.dataBaseGuid).LastOrDefault();
                                }
                            }

                            // In multi-grouping mode every element enters SortByGroups at level 0,
                            // even with no online record.
                            SortByGroups(node, lastRecord, groups, groupingInfo, currentGroupingLevel: 0, null, unknownText, str_Error, multiGrouping);
                        }
                    }
                    else
                    {
                        // In single-level mode, one group keyed by allText holds every element.
                        // Each grouping level is then applied separately, and only to elements
                        // that have an online record; the others appear only in this group.
                        GroupTreeListNode allGroupNode = new GroupTreeListNode(allText, null, false, null, ColorExtenders.noHue, -1);
                        groups.Add(allGroupNode.Name, allGroupNode);

                        for (int i = (currentVirtualTree != null) ? 0 : 1; i < nodes.Length; i++)
                        {
                            GroupOrElementInfo node = nodes[i];

                            if (node.Type == GroupNodeType.Element)
                            {
                                allGroupNode.elements.Add(node);

                                OnlineInfo lastRecord = null;

                                if (OInfos != null && OInfos.TryGetValue(node.GUID, out OnlineInfo[] records))
                                {
                                    if (records != null)
                                    {
                                        lastRecord = records.OrderBy(e => e.finalFields.LastUDT).ThenByDescending(e => e.sourceType).ThenBy(e => e.binFormatType).ThenByDescending(e => e.dataBaseGuid).LastOrDefault();
                                        if (lastRecord != null)
                                        {
                                            for (int j = 0; j < groupingInfo.Count; j++)
                                                SortByGroups(node, lastRecord, groups, groupingInfo, j, unknownText: unknownText, str_Error: str_Error, multiGrouping: multiGrouping);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // ExpandGroups turns the group dictionary into the returned list, continuing
                    // the shared id counter.
                    List<ElementTreeListNode> groupList = new List<ElementTreeListNode>(); ExpandGroups(groups, groupList, ref id, 0);
                    return groupList;
                }

                if (nodes.Length == 0)
                    return new List<ElementTreeListNode>();

                // Capacity nodes.Length - 1 cannot be negative here because the empty case
                // returned above.
                List<ElementTreeListNode> elements = new List<ElementTreeListNode>(nodes.Length - 1);

                for (Int32 i = currentVirtualTree != null ? 0 : 1; i < nodes.Length; i++)
                {
                    if (nodes[i].Type == GroupNodeType.Element)
                        elements.Add(new ElementTreeListNode(nodes[i], id++));
                }

                return elements;
            }

            // Plain tree mode: node k of the list matches nodes[k + firstIndex].
            Int32 firstIndex = hideRoot ? 1 : 0;

            Int32 treeOrElementCount = nodes.Length - firstIndex;
            // Clamps the capacity for an empty array with hideRoot, where nodes.Length - 1 would
            // be -1.
            if (treeOrElementCount < 0)
                treeOrElementCount = 0;

            List<ElementTreeListNode> list = new List<ElementTreeListNode>(treeOrElementCount);

            for (Int32 i = firstIndex; i < nodes.Length; i++)
                list.Add(new ElementTreeListNode(nodes[i], id++));

            for (Int32 i = firstIndex; i < nodes.Length; i++)
            {
                if (nodes[i].Parent == null)
                    continue;

                // Finds the parent's position with Array.IndexOf, which gives -1 when the parent
                // is not in the array.
                Int32 num = Array.IndexOf(nodes, nodes[i].Parent);

                // A parent that is missing, or is the hidden root, leaves ParentID unset, so the
                // node becomes top-level. Example: hideRoot with [R, A(parent R), B(parent A)] and
                // id = 10 gives A ID 10 with no parent, and B ID 11 with ParentID 10.
                if (num < firstIndex)
                    continue;

                list[i - firstIndex].ParentID = list[num - firstIndex].ID;
            }

            return list;
        }
    }
}
