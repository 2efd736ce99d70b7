// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils.Svg;

namespace DevExpress.Utils
{
    /// <summary>A list of vector images, by index or by name.</summary>
    public class SvgImageCollection : Component, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        private readonly List<KeyValuePair<string, SvgImage>> images = new List<KeyValuePair<string, SvgImage>>();

        public SvgImageCollection()
        {
        }

        public SvgImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public int Count => images.Count;

        public SvgImage this[int index] => images[index].Value;

        /// <summary>Size the images are given as pictures.</summary>
        public System.Drawing.Size ImageSize { get; set; } = new System.Drawing.Size(16, 16);

        public void Clear()
        {
            images.Clear();
        }

        /// <summary>
        /// The image at the index as a picture of ImageSize (or the size asked for); null when there is none.
        /// The stand-in draws no vector pictures: the picture is blank.
        /// </summary>
        public System.Drawing.Image GetImage(int index, DevExpress.Utils.Design.ISvgPaletteProvider palette, System.Drawing.Size? size)
        {
            if (index < 0 || index >= images.Count)
                return null;
            var s = size ?? ImageSize;
            return new System.Drawing.Bitmap(System.Math.Max(1, s.Width), System.Math.Max(1, s.Height));
        }

        public void Add(string name, SvgImage image)
        {
            images.Add(new KeyValuePair<string, SvgImage>(name, image));
        }

        /// <summary>Adds a picture without a name (kept as a blank vector image).</summary>
        public void Add(System.Drawing.Image image)
        {
            Add(null, new SvgImage(string.Empty));
        }

        /// <summary>Adds the vector image the resource class holds under the resource name.</summary>
        public void Add(string name, string resourceName, System.Type resourceType)
        {
            var manager = new System.Resources.ResourceManager(resourceType);
            object value = null;
            try
            {
                value = manager.GetObject(resourceName);
            }
            catch (System.Resources.MissingManifestResourceException)
            {
            }
            Add(name, value as SvgImage ?? new SvgImage(string.Empty));
        }

        /// <summary>The image of the name as a picture (blank, as by index); null when there is none.</summary>
        public System.Drawing.Image GetImage(string name, DevExpress.Utils.Design.ISvgPaletteProvider palette, System.Drawing.Size? size)
        {
            return GetImage(images.FindIndex(pair => pair.Key == name), palette, size);
        }
    }
}
