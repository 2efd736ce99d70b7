// Stand-in for DevExpress.Images.ImageResourceCache: the vendor's built-in icon library is not here, so each icon
// asked for by its id is a blank 16x16 picture (the same object for the same id).
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Images
{
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();

        private readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

        public Image GetImage(string id)
        {
            Image image;
            if (!images.TryGetValue(id ?? string.Empty, out image))
                images[id ?? string.Empty] = image = new Bitmap(16, 16);
            return image;
        }
    }
}
