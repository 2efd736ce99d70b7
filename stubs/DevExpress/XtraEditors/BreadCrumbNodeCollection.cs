// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>The children of a bread-crumb node (or the edit's top nodes); a node added gets the owner as parent.</summary>
    public class BreadCrumbNodeCollection : Collection<BreadCrumbNode>
    {
        private readonly BreadCrumbNode owner;
        private readonly RepositoryItemBreadCrumbEdit properties;

        internal BreadCrumbNodeCollection(BreadCrumbNode owner)
        {
            this.owner = owner;
        }

        internal BreadCrumbNodeCollection(RepositoryItemBreadCrumbEdit properties)
        {
            this.properties = properties;
        }

        public void AddRange(IEnumerable<BreadCrumbNode> nodes)
        {
            foreach (var node in nodes)
                Add(node);
        }

        protected override void InsertItem(int index, BreadCrumbNode item)
        {
            item.Parent = owner;
            item.root = properties;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, BreadCrumbNode item)
        {
            item.Parent = owner;
            item.root = properties;
            base.SetItem(index, item);
        }
    }
}
