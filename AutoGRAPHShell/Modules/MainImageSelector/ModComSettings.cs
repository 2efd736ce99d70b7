using System;
using System.Drawing;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.MainImageSelector
{
    /// <summary>
    /// Common settings of the main image selector: the sizes of the small, medium and large images
    /// (edited through ImagesSizes by the sizes sheet) and the time each icon folder was last changed,
    /// so that a change makes the shell reload that folder's images.
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public ImagesSizes ImagesSizes { get; set; } = new ImagesSizes();

        public DateTime deviceIconsLastModificationTime;
        public DateTime geoFenceIconsLastModificationTime;
        public DateTime driverIconsLastModificationTime;
        public DateTime implementIconsLastModificationTime;
        public DateTime taskIconsLastModificationTime;

        public Size smallImagesSize2 => ImagesSizes.SmallImageSizeKey;

        public Size mediumImagesSize2 => ImagesSizes.MediumImageSizeKey;

        public Size largeImagesSize2 => ImagesSizes.LargeImageSizeKey;

        public string[] Descriptions => null;
    }
}
