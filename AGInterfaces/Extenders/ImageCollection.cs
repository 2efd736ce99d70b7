using System.Drawing;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Images of one size kept by key, without any control library behind them (the UI layer
    /// converts them to its own collections).
    /// </summary>
    public class ImageCollection
    {
        private readonly bool resizeImages;

        public Size ImageSize { get; set; } = new Size(16, 16);

        public Images Images { get; } = new Images();

        public ImageCollection() : this(true)
        {
        }

        /// <summary>
        /// With resizeImages set, each image added is scaled to ImageSize; otherwise images are
        /// kept as they are.
        /// </summary>
        public ImageCollection(bool resizeImages)
        {
            this.resizeImages = resizeImages;
        }

        public void AddImage(Image image, string key)
        {
            if (resizeImages && image != null && image.Size != ImageSize)
                image = new Bitmap(image, ImageSize);
            Images.Add(image, key);
        }

        /// <summary>Adds the image without a key.</summary>
        public void AddImage(Image image)
        {
            AddImage(image, null);
        }

        /// <summary>A collection of the same size with a copy of each image (under its key), so callers may change them.</summary>
        public ImageCollection createCopy()
        {
            var result = new ImageCollection(resizeImages) { ImageSize = ImageSize };
            for (var i = 0; i < Images.Count; ++i)
            {
                var img = Images[i];
                lock (img)
                {
                    result.AddImage((Image)img.Clone(), Images.KeyOf(i));
                }
            }
            return result;
        }
    }
}
