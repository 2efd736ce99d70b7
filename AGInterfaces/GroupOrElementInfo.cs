using System;
using System.Linq;

namespace AGInterfaces
{
    /// <summary>
    /// Node of the element tree: a group or an element, with its parent and children.
    /// </summary>
    [Serializable]
    public class GroupOrElementInfo
    {
        public Guid GUID { get; set; }
        public GroupNodeType Type { get; set; }
        public string Name { get; set; }
        public GroupOrElementInfo Parent { get; set; }

        /// <summary>The name with the groups above it (GroupPath/Name).</summary>
        public string FullName => GroupPath.Length == 0 ? Name : GroupPath + "/" + Name;
        public GroupOrElementInfo[] Children { get; set; }
        public int ImageIndex { get; set; }
        public int hue { get; set; }
        public int? Number { get; set; }
        public int? SerialNo { get; set; }
        public string Identifier { get; set; }
        public double Square { get; set; }
        public double Perimeter { get; set; }

        /// <summary>
        /// Names of the groups above the node, from the top, joined by '/'; empty for a node
        /// without parent.
        /// </summary>
        public string GroupPath
        {
            get
            {
                if (Parent == null)
                    return string.Empty;
                string parentPath = Parent.GroupPath;
                return parentPath.Length == 0 ? Parent.Name : parentPath + "/" + Parent.Name;
            }
        }

        public GroupOrElementInfo()
        {
        }

        /// <summary>
        /// New node with a new guid under parent. The parent's Children are not changed: the
        /// caller hands the new nodes to the shell, which links them.
        /// </summary>
        public GroupOrElementInfo(GroupNodeType type, string name, GroupOrElementInfo parent)
        {
            GUID = Guid.NewGuid();
            Type = type;
            Name = name;
            Parent = parent;
        }

        /// <summary>
        /// An element counts itself; a group counts when some node below it is an element.
        /// </summary>
        public bool ContainsElements()
        {
            if (Type != GroupNodeType.Group)
                return true;
            return Children != null && Children.Any(child => child.ContainsElements());
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
