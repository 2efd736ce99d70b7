// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
// The picture of a vector image: the stand-in draws no vector pictures, so it is blank, of the image's size.
using System.Drawing;
using DevExpress.Utils.Design;

namespace DevExpress.Utils.Svg
{
    public class SvgBitmap
    {
        private readonly SvgImage image;

        public SvgBitmap(SvgImage image)
        {
            this.image = image;
        }

        public Size Size { get; set; } = new Size(16, 16);

        public Image Render(ISvgPaletteProvider palette) => new Bitmap(Size.Width, Size.Height);
    }
}
