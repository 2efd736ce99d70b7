// Stand-in for DevExpress (ImageExportOptions): the picture format a document is exported to.
using System.Drawing.Imaging;

namespace DevExpress.XtraPrinting
{
    public class ImageExportOptions
    {
        public ImageFormat Format { get; set; }

        public ImageExportOptions(ImageFormat format)
        {
            Format = format;
        }
    }
}
