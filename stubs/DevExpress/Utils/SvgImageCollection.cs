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
    }
}
