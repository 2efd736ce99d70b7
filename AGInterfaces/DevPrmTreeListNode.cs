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
        public bool IsGroup { get; set; }
        /// <summary>The node names its parameter by alias (a scheme parameter) rather than by name.</summary>
        public bool ByAlias { get; set; }
        public bool Expanded { get; set; }
        /// <summary>
        /// The group or parameter description this row shows.
        /// </summary>
        public DevPrmInfo grpOrPrmInfo;
    }
}
