using System.Collections.Generic;
using System.Linq;

namespace AGInterfaces
{
    public static class GroupOrElementInfoExtenders
    {
        /// <summary>
        /// Sets each node's Children to the nodes of the list whose Parent it is (null for a node without any),
        /// in the order of the list.
        /// </summary>
        public static void FillChildrens<T>(this IList<T> nodes) where T : GroupOrElementInfo
        {
            foreach (var node in nodes)
            {
                var children = nodes.Where(child => child.Parent == node).Cast<GroupOrElementInfo>().ToArray();
                node.Children = children.Length > 0 ? children : null;
            }
        }

        /// <summary>The node and every node under it, depth first.</summary>
        public static IEnumerable<GroupOrElementInfo> ToList(this GroupOrElementInfo node)
        {
            yield return node;
            if (node.Children != null)
                foreach (var child in node.Children)
                    foreach (var item in child.ToList())
                        yield return item;
        }

        /// <summary>
        /// The candidate is another node lying under the parent entry's node, which is taken with its
        /// nodes (its flag set): the candidate then adds nothing the parent does not hold.
        /// </summary>
        public static bool parentPairContainsPair(KeyValuePair<GroupOrElementInfo, bool> parent, KeyValuePair<GroupOrElementInfo, bool> candidate)
        {
            return parent.Value && candidate.Key != parent.Key && parent.Key.ToList().Contains(candidate.Key);
        }
    }
}
