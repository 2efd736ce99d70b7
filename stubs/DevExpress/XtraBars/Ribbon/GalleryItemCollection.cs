// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>Items of a gallery group; an item added knows its group.</summary>
    public class GalleryItemCollection : Collection<GalleryItem>
    {
        private readonly GalleryItemGroup owner;

        public GalleryItemCollection(GalleryItemGroup owner)
        {
            this.owner = owner;
        }

        public void AddRange(GalleryItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, GalleryItem item)
        {
            item.Group = owner;
            base.InsertItem(index, item);
        }
    }
}
