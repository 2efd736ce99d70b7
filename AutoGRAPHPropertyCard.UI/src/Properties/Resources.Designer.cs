namespace AutoGRAPHPropertyCard.UI.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The part's images (editor types in the card designer, editor button glyphs).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AutoGRAPHPropertyCard.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap img1 => (Bitmap)ResourceManager.GetObject("img1", Culture);

        internal static Bitmap img2 => (Bitmap)ResourceManager.GetObject("img2", Culture);

        internal static Bitmap img3 => (Bitmap)ResourceManager.GetObject("img3", Culture);

        internal static Bitmap img4 => (Bitmap)ResourceManager.GetObject("img4", Culture);

        internal static Bitmap img5 => (Bitmap)ResourceManager.GetObject("img5", Culture);

        internal static Bitmap img6 => (Bitmap)ResourceManager.GetObject("img6", Culture);

        internal static Bitmap img7 => (Bitmap)ResourceManager.GetObject("img7", Culture);

        internal static Bitmap img8 => (Bitmap)ResourceManager.GetObject("img8", Culture);

        internal static Bitmap img9 => (Bitmap)ResourceManager.GetObject("img9", Culture);

        internal static Bitmap img10 => (Bitmap)ResourceManager.GetObject("img10", Culture);

        internal static Bitmap img11 => (Bitmap)ResourceManager.GetObject("img11", Culture);

        internal static Bitmap img12 => (Bitmap)ResourceManager.GetObject("img12", Culture);

        internal static Bitmap img13 => (Bitmap)ResourceManager.GetObject("img13", Culture);

        internal static Bitmap twotone_attach_file_black_24 => (Bitmap)ResourceManager.GetObject("twotone_attach_file_black_24", Culture);

        internal static Bitmap twotone_settings_black_24 => (Bitmap)ResourceManager.GetObject("twotone_settings_black_24", Culture);
    }
}
