// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>Groups of a gallery; a group added knows its gallery.</summary>
    public class GalleryItemGroupCollection : Collection<GalleryItemGroup>
    {
        private readonly BaseGallery owner;

        public GalleryItemGroupCollection(BaseGallery owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, GalleryItemGroup item)
        {
            item.Gallery = owner;
            base.InsertItem(index, item);
            owner.OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.OnChanged();
        }
    }
}
