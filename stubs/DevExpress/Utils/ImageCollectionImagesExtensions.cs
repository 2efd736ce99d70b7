// Stand-in for DevExpress (the Add(image, name) of ImageCollection.Images): the WinForms image list of the stand-in's
// ImageCollection gets the image under the name.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public static class ImageCollectionImagesExtensions
    {
        public static void Add(this ImageList.ImageCollection images, Image image, string name)
        {
            images.Add(name, image);
        }
    }
}
