// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>A group of gallery items.</summary>
    public class GalleryItemGroup
    {
        public GalleryItemGroup()
        {
            Items = new GalleryItemCollection(this);
        }

        public string Caption { get; set; }

        public GalleryItemCollection Items { get; }

        /// <summary>The gallery that holds the group (set when it is added).</summary>
        public BaseGallery Gallery { get; internal set; }
    }
}
