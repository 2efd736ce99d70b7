/*
 * Builds a filtered copy of an element tree. BuildAccessibleTree copies the flat node array and
 * relinks each copy to its copied parent. It then drops active elements that have no device the
 * output module grants access to, rebuilds Children from the surviving Parent links, and keeps
 * only elements and the groups that still hold an element below them. ContainsElements supplies
 * that last test recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI.Classes
{
    public static class ElementNodeExtenders
    {
        /// <summary>
        /// Removes every descendant of parent but not parent itself. Direct children go first, then
        /// each removed child is recursed on, so grandchildren are found in the already reduced
        /// list.
        /// </summary>
        private static void RemoveDescendants(List<ElementNode> source, ElementNode parent)
        {
            var tempListDescendants = source.FindAll(e => ((GroupOrElementInfo)e).Parent == parent);
            source.RemoveAll(e => tempListDescendants.Contains(e));
            foreach (var descendant in tempListDescendants)
            {
                RemoveDescendants(source, descendant);
            }
        }

        internal static GroupOrElementInfo[] BuildAccessibleTree(this ElementNode[] source, InstalledModule input, InstalledModule output)
        {
            var localEngravedResultElementNodesList =
                new List<ElementNode>(source.Length);
            for (var bitIndex = 0; bitIndex < source.Length; bitIndex++)
            {
                var singleBitNode = source[bitIndex];
                localEngravedResultElementNodesList.Add(new ElementNode(singleBitNode));
            }
            // Index 0 is treated as the root and is not relinked. Every other node's Parent must
            // be in source, because Array.IndexOf otherwise returns -1 and the indexer throws.
            for (var bitIndex = 1; bitIndex < localEngravedResultElementNodesList.Count; bitIndex++)
            {
                ((GroupOrElementInfo)localEngravedResultElementNodesList[bitIndex]).Parent =
                    localEngravedResultElementNodesList[Array.IndexOf<GroupOrElementInfo>(source, ((GroupOrElementInfo)source[bitIndex]).Parent)];
            }
            // The walk runs backward down to index 1, so RemoveAt only shifts entries already
            // visited, and the root is never removed.
            var bitIterator = localEngravedResultElementNodesList.Count - 1;
            while (bitIterator > 0)
            {
                var currentElement = localEngravedResultElementNodesList[bitIterator];
                if (((GroupOrElementInfo)currentElement).Type == GroupNodeType.ActiveElement)
                {
                    // An element is kept only with a positive serial from the first settings entry
                    // for the input module that the output module accepts. A null serial, a
                    // missing entry, or a null input or output leaves 0 and removes it, while
                    // serial 1234 is kept only if CheckDeviceAccess(1234) is true.
                    var nodeIdentifier = 0;
                    if (input != null && output != null)
                    {
                        IAutoGRAPHSettings[] selectionResults;
                        currentElement.ElmComSettings.Settings.TryGetValue(input.ModuleInfo, out selectionResults);
                        if (selectionResults != null)
                        {
                            var optionalValue =
                                ((SerialNumberSelector.DevComSettings)selectionResults[0]).serialNumber;
                            nodeIdentifier = optionalValue ?? 0;
                            if (nodeIdentifier > 0 && !((IDeviceDataBase)output.Module).CheckDeviceAccess(nodeIdentifier))
                                nodeIdentifier = 0;
                        }
                    }

                    if (nodeIdentifier == 0)
                        localEngravedResultElementNodesList.RemoveAt(bitIterator);
                }
                bitIterator--;
            }
            // Children come only from surviving Parent links, so removed elements drop out of
            // their groups.
            foreach (var currentNode in localEngravedResultElementNodesList)
            {
                IEnumerable<GroupOrElementInfo> synthesisProcessor = localEngravedResultElementNodesList
                    .Where(element => ((GroupOrElementInfo)element).Parent == currentNode);
                ((GroupOrElementInfo)currentNode).Children =
                    synthesisProcessor.ToArray(localEngravedResultElementNodesList.Count);
            }
            List<ElementNode> unitCollection = localEngravedResultElementNodesList;
            // The result is flat, holding qualifying nodes from every level rather than only the
            // root.
            var actionPerformer = unitCollection
                .Where(element => ((GroupOrElementInfo)element).ContainsElements())
                .ToArray(localEngravedResultElementNodesList.Count);
            actionPerformer.FillChildrens();
            return actionPerformer;
        }

        /// <summary>
        /// Any non-group node counts as an element, so an empty group, or one holding only empty
        /// groups, returns false.
        /// </summary>
        private static bool ContainsElements(this GroupOrElementInfo source)
        {
            if (source.Type != GroupNodeType.Group)
                return true;
            return source.Children.Any(element => element.ContainsElements());
        }

        /// <summary>
        /// Returns true at the first linked IDeviceDataHandler module that implements
        /// IDeviceDataBase and grants access to addr, skipping linked modules that do not implement
        /// it.
        /// </summary>
        private static bool HasDeviceAccess(InstalledModule source, int addr)
        {
            foreach (var element in source.GetLinkedModules(typeof(IDeviceDataHandler)))
            {
                var node = element.Module as IDeviceDataBase;
                if (node == null) continue;
                if (node.CheckDeviceAccess(addr))
                    return true;
            }

            return false;
        }
    }
}
