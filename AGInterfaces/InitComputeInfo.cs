using System.Drawing.Imaging;

namespace AGInterfaces
{
    /// <summary>How a device's arrays are to be calculated, with the format the images of its processed areas are saved in.</summary>
    public class InitComputeInfo : ComputeInfo
    {
        /// <summary>Format of the images of the processed areas; null when no images are made.</summary>
        public ImageFormat areaImageFormat;
    }
}
