// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.Utils
{
    /// <summary>An image taken from an image list by index.</summary>
    public class ImageCollectionImageOptions
    {
        public object ImageList { get; set; }
        /// <summary>Index of the image in ImageList; -1: none.</summary>
        public int ImageIndex { get; set; } = -1;
    }
}
