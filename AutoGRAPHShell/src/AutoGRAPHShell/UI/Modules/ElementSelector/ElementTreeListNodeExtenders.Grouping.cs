using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    // Grouping of the device tree by the values of parameters (the groups list of the module's common settings).
    public static partial class ElementTreeListNodeExtenders
    {
        /// <summary>
        /// Puts the element in the group named by the value of the grouping parameter of level
        /// currentGroupingLevel in its last online record (unknownText when it has none). With
        /// multiGrouping the next levels make sub-groups inside it; the element goes in the deepest.
        /// </summary>
        private static void SortByGroups(GroupOrElementInfo node, OnlineInfo lastRecord, Dictionary<string, GroupTreeListNode> groups,
            List<GroupingInfo> groupingInfo, int currentGroupingLevel, string parentPath = null, string unknownText = null, string str_Error = null,
            bool multiGrouping = true)
        {
            if (groupingInfo == null || currentGroupingLevel >= groupingInfo.Count)
                return;
            GroupingInfo grouping = groupingInfo[currentGroupingLevel];
            string parameter = grouping.byAlias ? "{" + grouping.paramNameOrAlias + "}" : grouping.paramNameOrAlias;
            object value = null;
            bool known = lastRecord?.finalParams != null &&
                         (lastRecord.finalParams.TryGetValue(parameter + ";" + AddValueType.Final, out value) ||
                          lastRecord.finalParams.TryGetValue(parameter + ";" + AddValueType.RegAvg, out value)) && value != null;
            string name = !known ? unknownText ?? string.Empty : value is Exception ? str_Error ?? string.Empty : value.ToString();

            if (!groups.TryGetValue(name, out GroupTreeListNode group))
            {
                group = new GroupTreeListNode(name, parentPath, !known, null, ColorExtenders.noHue, -1);
                groups.Add(name, group);
            }

            if (multiGrouping && currentGroupingLevel + 1 < groupingInfo.Count)
                SortByGroups(node, lastRecord, group.groups, groupingInfo, currentGroupingLevel + 1, group.path, unknownText, str_Error, true);
            else
                group.elements.Add(node);
        }

        /// <summary>
        /// Rows of the tree list for the groups (by name, unknown last), each followed by its
        /// sub-groups and then its elements; row IDs are taken from id on.
        /// </summary>
        private static void ExpandGroups(Dictionary<string, GroupTreeListNode> groups, List<ElementTreeListNode> list, ref int id, int parentId)
        {
            foreach (GroupTreeListNode group in groups.Values.OrderBy(g => g.isUnknown).ThenBy(g => g.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                int groupId = id++;
                list.Add(new ElementTreeListNode
                {
                    ID = groupId,
                    ParentID = parentId,
                    Type = GroupNodeType.Group,
                    Name = group.Name,
                    path = group.path,
                    isUnknown = group.isUnknown,
                    statusImage = group.statusImage,
                    hue = group.hue,
                    ImageIndex = group.ImageIndex,
                });
                ExpandGroups(group.groups, list, ref id, groupId);
                foreach (GroupOrElementInfo element in group.elements)
                    list.Add(new ElementTreeListNode(element, id++) { ParentID = groupId });
            }
        }
    }
}
