using System;
using System.Drawing;

namespace AutoGRAPHShell.Modules.MainImageSelector
{
    /// <summary>The three image sizes the program draws elements with (bound by the sizes sheet).</summary>
    [Serializable]
    public class ImagesSizes
    {
        public Size SmallImageSizeKey { get; set; } = new Size(16, 16);

        public Size MediumImageSizeKey { get; set; } = new Size(24, 24);

        public Size LargeImageSizeKey { get; set; } = new Size(32, 32);
    }
}
