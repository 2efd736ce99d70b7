// Stand-in for DevExpress (the Add(image, name) of ImageCollection.Images): the WinForms image list of the stand-in's
// ImageCollection gets the image under the name.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public static class ImageCollectionImagesExtensions
    {
        public static void Add(this Images images, Image image, string name)
        {
            images.Add(name, image);
        }

        /// <summary>The images in their order.</summary>
        public static Image[] ToArray(this Images images)
        {
            Image[] result = new Image[images.Count];
            for (int i = 0; i < result.Length; i++)
                result[i] = images[i];
            return result;
        }
    }
}
