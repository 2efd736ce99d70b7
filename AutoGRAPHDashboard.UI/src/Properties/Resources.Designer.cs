namespace AutoGRAPHDashboard.UI.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("AutoGRAPHDashboard.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static global::System.Drawing.Bitmap pattern1 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("pattern1", Culture);

        internal static global::System.Drawing.Bitmap pattern2 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("pattern2", Culture);

        internal static global::System.Drawing.Bitmap pattern3 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("pattern3", Culture);

        internal static global::System.Drawing.Bitmap right => (global::System.Drawing.Bitmap)ResourceManager.GetObject("right", Culture);

        internal static global::System.Drawing.Bitmap left => (global::System.Drawing.Bitmap)ResourceManager.GetObject("left", Culture);

        internal static global::System.Drawing.Bitmap down => (global::System.Drawing.Bitmap)ResourceManager.GetObject("down", Culture);
    }
}
