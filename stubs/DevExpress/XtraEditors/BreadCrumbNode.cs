// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
// The bread-crumb editor's node: a caption, a value (its part of the path), its children and its parent.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BreadCrumbNode
    {
        public BreadCrumbNode()
        {
            ChildNodes = new BreadCrumbNodeCollection(this);
        }

        public string Caption { get; set; }

        /// <summary>The node's part of the edit's path.</summary>
        public object Value { get; set; }

        public object Tag { get; set; }

        public int ImageIndex { get; set; } = -1;

        /// <summary>Whether the children are made when the node is opened (kept as a setting).</summary>
        public bool PopulateOnDemand { get; set; }

        public BreadCrumbNodeCollection ChildNodes { get; }

        public BreadCrumbNode Parent { get; internal set; }

        /// <summary>The settings of the edit the node is in (null while it is in none).</summary>
        public RepositoryItemBreadCrumbEdit Properties => Parent != null ? Parent.Properties : root;

        internal RepositoryItemBreadCrumbEdit root;

        /// <summary>The node's value as text.</summary>
        public string GetValue() => System.Convert.ToString(Value ?? Caption);

        /// <summary>The path from the top node to this one, the values joined by the edit's separator.</summary>
        public string Path => Parent == null ? GetValue() : Parent.Path + RepositoryItemBreadCrumbEdit.PathSeparator + GetValue();
    }
}
