namespace vl.Properties
{
    /// <summary>
    /// Strings of the translator's field dictionary (vl.Properties.Resources): the attribute names it writes.
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("vl.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string Name => ResourceManager.GetString("Name", Culture);
    }
}
