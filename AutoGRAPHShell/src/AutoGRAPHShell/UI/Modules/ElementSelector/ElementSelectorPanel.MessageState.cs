using System;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>Format of the perimeter of an element in its column.</summary>
        private const string PerimeterFormat = "N";

        /// <summary>
        /// Marks each device whose GUID is in messageGuids as having messages, and each group when a
        /// device under it has; a null set clears every mark. Adds the marked devices to messageCount.
        /// </summary>
        private void RefreshMessageState(List<ElementTreeListNode> elements, TreeListNodes nodes, HashSet<Guid> messageGuids, ref int messageCount)
        {
            foreach (TreeListNode node in nodes)
            {
                ElementTreeListNode element = elements[node.Id];
                int count = 0;

                if (element.Type == GroupNodeType.Group)
                {
                    RefreshMessageState(elements, node.Nodes, messageGuids, ref count);
                }
                else if (element.Type == GroupNodeType.Device)
                {
                    if (messageGuids != null && messageGuids.Contains(element.GUID))
                    {
                        count += 1;
                    }
                }
                element.Message = count > 0;

                messageCount += count;
            }
        }
    }
}
