// Stand-in for DevExpress.Utils.ImageCollectionStreamer: the serialized images of an ImageCollection.
// Here the stream is one PNG strip of square images laid side by side (height = image size).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace DevExpress.Utils
{
    [TypeConverter(typeof(ImageCollectionStreamer.Converter))]
    public class ImageCollectionStreamer
    {
        private readonly byte[] data;

        public ImageCollectionStreamer(byte[] data)
        {
            this.data = data ?? new byte[0];
        }

        /// <summary>Cuts the strip into square images.</summary>
        public List<Image> GetImages()
        {
            var result = new List<Image>();
            if (data.Length == 0)
                return result;
            using (var strip = new Bitmap(new MemoryStream(data)))
            {
                int size = Math.Max(1, strip.Height);
                for (int x = 0; x + size <= strip.Width; x += size)
                    result.Add(strip.Clone(new Rectangle(x, 0, size, size), strip.PixelFormat));
            }
            return result;
        }

        public class Converter : TypeConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                var bytes = value as byte[];
                return bytes != null ? new ImageCollectionStreamer(bytes) : base.ConvertFrom(context, culture, value);
            }
        }
    }
}
