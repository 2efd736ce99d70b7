using System;
using System.Drawing;
using AGInterfaces;
using AGInterfaces.Extenders;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// One row of the element selector's tree list: a group, an element or one of an element's
    /// data sources. ID/ParentID link the rows into the tree the list shows (top rows keep
    /// ParentID 0, as the grouping's first level does); GUID is the element's
    /// (or group's) guid in the shell, Guid.Empty for rows made by grouping.
    /// </summary>
    [Serializable]
    public partial class ElementTreeListNode
    {
        public Int32 ID { get; set; }
        public Int32 ParentID { get; set; }
        public Guid GUID { get; set; }
        public GroupNodeType Type { get; set; }
        public string Name { get; set; }
        /// <summary>The name, as the routes list's geofence trees read it.</summary>
        public string Element => Name;
        public string Number { get; set; }
        public int? SerialNo { get; set; }
        public string Identifier { get; set; }
        public string Square { get; set; }
        public string Perimeter { get; set; }
        public int ImageIndex { get; set; }

        /// <summary>Path of the group in the grouping tree (groups made by grouping) or of the source.</summary>
        public string path;
        /// <summary>The group collects elements whose grouping value is unknown.</summary>
        public bool isUnknown;
        public Image statusImage;
        public Color hue = ColorExtenders.noHue;

        /// <summary>The data source a source row stands for.</summary>
        public SourceInfo sourceInfo;
        /// <summary>Last online data of the element (device rows).</summary>
        public OnlineInfo onlineInfo;
        /// <summary>How the element is drawn, from its online data.</summary>
        public ViewProperties viewProps;
        /// <summary>Data is being received for the element now.</summary>
        public bool Receiving;

        public ElementTreeListNode()
        {
        }

        /// <summary>
        /// Row of the shell's element tree node info (group or element).
        /// </summary>
        public ElementTreeListNode(GroupOrElementInfo info, Int32 id)
        {
            ID = id;
            GUID = info.GUID;
            Type = info.Type;
            Name = info.Name;
            Number = info.Number?.ToString();
            SerialNo = info.SerialNo;
            Identifier = info.Identifier;
            ImageIndex = info.ImageIndex;
            hue = Color.FromArgb(info.hue);
        }

        /// <summary>
        /// Source row without a source ("no sources" text) under the element row parentId.
        /// </summary>
        public ElementTreeListNode(string text, Int32 id, Int32 parentId)
        {
            Name = text;
            ID = id;
            ParentID = parentId;
            Type = GroupNodeType.Source;
            sourceInfo = new SourceInfo();
        }
    }
}
