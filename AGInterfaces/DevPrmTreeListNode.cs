using System;

namespace AGInterfaces
{
    /// <summary>
    /// Row of a tree of parameters: a group or a parameter, with the description it stands for.
    /// </summary>
    public class DevPrmTreeListNode
    {
        public int ID { get; set; }
        public int ParentID { get; set; }
        public string name;
        public string caption;
        public string simpleName;
        public string simpleCaption;
        /// <summary>The caption and the name (the alias in braces) as the group list editor's columns read them.</summary>
        public string Caption => caption;
        public string Chanell => name;
        /// <summary>A group row: as set, else when the row stands for a group rather than a parameter.</summary>
        public bool IsGroup
        {
            get { return isGroup ?? (grpOrPrmInfo != null && !(grpOrPrmInfo is DevPrmInfo)); }
            set { isGroup = value; }
        }
        private bool? isGroup;
        /// <summary>The node names its parameter by alias (a scheme parameter) rather than by name.</summary>
        public bool ByAlias { get; set; }
        public bool Expanded { get; set; }
        /// <summary>
        /// The group or parameter description this row shows.
        /// </summary>
        public DevPrmsGroupInfo grpOrPrmInfo;
        /// <summary>The kind of value of the parameter the node stands for.</summary>
        public AddValueType addValueType;

        public DevPrmTreeListNode()
        {
        }

        /// <summary>
        /// Row of the parameter (or group) info under the row parentID: named by its alias in braces when it has one,
        /// else by its name, and captioned with its caption followed by captionAdd (the text of its kind of value).
        /// </summary>
        public DevPrmTreeListNode(DevPrmsGroupInfo info, AddValueType addValueType, string captionAdd, int id, int parentID)
        {
            ID = id;
            ParentID = parentID;
            grpOrPrmInfo = info;
            this.addValueType = addValueType;
            ByAlias = info is DevPrmInfo && !string.IsNullOrEmpty(info.alias);
            simpleName = ByAlias ? "{" + info.alias + "}" : info?.name;
            simpleCaption = info?.caption;
            name = simpleName;
            caption = simpleCaption + captionAdd;
        }
    }
}
