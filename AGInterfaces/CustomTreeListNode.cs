using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// A row of a tree of parameters (a group or a parameter in it), bound to a tree list by ID and
    /// ParentID. Panels rebuild their tree only when the new rows differ from the shown ones
    /// (sameList).
    /// </summary>
    public class CustomTreeListNode
    {
        public string groupName;
        public string name;
        public string alias;
        public string groupDescription;
        public string description;
        public bool isGroup;

        public int ID { get; set; }
        public int ParentID { get; set; }

        public CustomTreeListNode(string groupName, string name, string alias, string groupDescription, string description, bool isGroup, int ID, int ParentID)
        {
            this.groupName = groupName;
            this.name = name;
            this.alias = alias;
            this.groupDescription = groupDescription;
            this.description = description;
            this.isGroup = isGroup;
            this.ID = ID;
            this.ParentID = ParentID;
        }

        /// <summary>The text shown for the row: a group's description or a parameter's.</summary>
        public string Description => isGroup && description == null ? groupDescription : description;

        /// <summary>Whether another row stands for the same group or parameter at the same place.</summary>
        public virtual bool IsSame(CustomTreeListNode anotherNode)
        {
            return anotherNode != null && anotherNode.GetType() == GetType()
                && groupName == anotherNode.groupName && name == anotherNode.name && alias == anotherNode.alias
                && isGroup == anotherNode.isGroup && string.Equals(Description, anotherNode.Description, StringComparison.Ordinal)
                && ID == anotherNode.ID && ParentID == anotherNode.ParentID;
        }

        /// <summary>Whether two lists hold the same rows in the same order (two missing lists are the same).</summary>
        public static bool sameList<T>(List<T> first, List<T> second) where T : CustomTreeListNode
        {
            if (first == null || second == null)
                return first == null && second == null;
            if (first.Count != second.Count)
                return false;
            for (int i = 0; i < first.Count; i++)
                if (!first[i].IsSame(second[i]))
                    return false;
            return true;
        }
    }
}
