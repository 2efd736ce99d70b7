namespace AutoGRAPHFinder.UI.Properties
{
    /// <summary>
    /// The panel's resources (Properties/Resources.resx): the search button's image.
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("AutoGRAPHFinder.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Image
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Image"); }
        }
    }
}
