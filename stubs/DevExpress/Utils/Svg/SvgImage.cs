// Stand-in for DevExpress (SvgImage): an SVG picture kept as its XML text; the stand-in draws no SVG itself.
using System.IO;

namespace DevExpress.Utils.Svg
{
    [System.ComponentModel.TypeConverter(typeof(SvgImage.Converter))]
    public class SvgImage
    {
        /// <summary>Reads an SVG picture stored in resources as bytes.</summary>
        public class Converter : System.ComponentModel.TypeConverter
        {
            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
            {
                return sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                var bytes = value as byte[];
                return bytes != null ? FromStream(new MemoryStream(bytes)) : base.ConvertFrom(context, culture, value);
            }
        }

        /// <summary>The SVG document as text.</summary>
        public string Source { get; }

        public SvgImage(string source)
        {
            Source = source;
        }

        /// <summary>A raster picture handed where an SVG one is taken (the stand-in keeps and shows it as it is).</summary>
        public System.Drawing.Image Image { get; private set; }

        public static implicit operator SvgImage(System.Drawing.Image image)
        {
            return image == null ? null : new SvgImage(string.Empty) { Image = image };
        }

        /// <summary>Reads the SVG document from the stream.</summary>
        public static SvgImage FromStream(Stream stream)
        {
            using (var reader = new StreamReader(stream))
                return new SvgImage(reader.ReadToEnd());
        }
    }
}
