using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    /// <summary>
    /// A node of the stages viewer's parameter tree: a parameter that has states (switches) or the group holding such
    /// parameters, numbered in the tree (ID) under its parent's number.
    /// </summary>
    public class SwitchTreeListNode : CustomTreeListNode
    {
        public SwitchTreeListNode(string groupName, string name, string alias, string groupDescription, string description, bool isGroup, int ID, int ParentID)
            : base(groupName, name, alias, groupDescription, description, isGroup, ID, ParentID)
        {
        }
    }
}
