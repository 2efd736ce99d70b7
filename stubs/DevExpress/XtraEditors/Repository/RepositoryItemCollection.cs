// Stand-in for DevExpress (RepositoryItemCollection): editor settings kept by a grid, tree list or bar manager.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        /// <summary>The item of the given name (null when there is none).</summary>
        public RepositoryItem this[string name]
        {
            get
            {
                foreach (var item in this)
                    if (item.Name == name)
                        return item;
                return null;
            }
        }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }
}
