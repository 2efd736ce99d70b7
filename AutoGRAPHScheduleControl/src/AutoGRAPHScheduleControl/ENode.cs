using AGInterfaces;
using System;
using System.Drawing;

#pragma warning disable IDE1006 // Naming Styles

namespace AutoGRAPHScheduleControl
{
    /// <summary>
    /// Represents a group/element in a treeview control.
    /// </summary>
    public class ENode
    {
        /// <summary>
        /// Gets the group/element ID.
        /// </summary>
        public Guid ID { get; private set; }

        /// <summary>
        /// Gets the GroupNodeType type for the group/element.
        /// </summary>
        public readonly GroupNodeType Type;

        /// <summary>
        /// Gets the parent ID.
        /// </summary>
        public Guid ParentID { get; private set; }

        /// <summary>
        /// Gets the name of the group/element.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the button image.
        /// </summary>
        public readonly Image Image;

        /// <summary>
        /// Gets or sets the group/element image used in the treeview.
        /// </summary>
        public int ImageIndex { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ENode"/> class.
        /// </summary>
        /// <param name="from">The AG entity information used to initialize the node.</param>
        /// <param name="img">The node image.</param>
        public ENode(GroupOrElementInfo from, Image img)
        {
            // The node keeps only a copy of the entity's ID, type, parent ID and name, so later
            // changes to the source entity are not reflected here.
            ID = from.GUID;
            Type = from.Type;
            // A root entity has no parent, so Guid.Empty marks a top-level node; tree-building
            // code must treat Guid.Empty as "no parent" rather than as a real ID.
            ParentID = from.Parent != null ? from.Parent.GUID : Guid.Empty;
            Name = from.Name;
            Image = img;
        }
    }
}
