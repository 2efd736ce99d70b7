namespace RennoNo.UI.Properties
{
    /// <summary>
    /// The module's pictures (blank placeholders in Resources.resx), by the names the code reads.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("RennoNo.UI.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static System.Drawing.Bitmap Back => (System.Drawing.Bitmap)ResourceManager.GetObject("Back", resourceCulture);

        internal static System.Drawing.Bitmap Cancel => (System.Drawing.Bitmap)ResourceManager.GetObject("Cancel", resourceCulture);

        internal static System.Drawing.Bitmap ChangeUser => (System.Drawing.Bitmap)ResourceManager.GetObject("ChangeUser", resourceCulture);

        internal static System.Drawing.Bitmap Clear => (System.Drawing.Bitmap)ResourceManager.GetObject("Clear", resourceCulture);

        internal static System.Drawing.Icon ExplorerCross => (System.Drawing.Icon)ResourceManager.GetObject("ExplorerCross", resourceCulture);

        internal static System.Drawing.Icon ExplorerDevice => (System.Drawing.Icon)ResourceManager.GetObject("ExplorerDevice", resourceCulture);

        internal static System.Drawing.Icon ExplorerFile => (System.Drawing.Icon)ResourceManager.GetObject("ExplorerFile", resourceCulture);

        internal static System.Drawing.Icon ExplorerFolder => (System.Drawing.Icon)ResourceManager.GetObject("ExplorerFolder", resourceCulture);

        internal static System.Drawing.Icon ExplorerServer => (System.Drawing.Icon)ResourceManager.GetObject("ExplorerServer", resourceCulture);

        internal static System.Drawing.Icon ExplorerServers => (System.Drawing.Icon)ResourceManager.GetObject("ExplorerServers", resourceCulture);

        internal static System.Drawing.Icon ExplorerTick => (System.Drawing.Icon)ResourceManager.GetObject("ExplorerTick", resourceCulture);

        internal static System.Drawing.Icon ExplorerUser => (System.Drawing.Icon)ResourceManager.GetObject("ExplorerUser", resourceCulture);

        internal static System.Drawing.Icon ExplorerWarning => (System.Drawing.Icon)ResourceManager.GetObject("ExplorerWarning", resourceCulture);

        internal static System.Drawing.Bitmap Forward => (System.Drawing.Bitmap)ResourceManager.GetObject("Forward", resourceCulture);

        internal static System.Drawing.Bitmap Information => (System.Drawing.Bitmap)ResourceManager.GetObject("Information", resourceCulture);

        internal static System.Drawing.Bitmap LoadingSmall => (System.Drawing.Bitmap)ResourceManager.GetObject("LoadingSmall", resourceCulture);

        internal static System.Drawing.Bitmap Login => (System.Drawing.Bitmap)ResourceManager.GetObject("Login", resourceCulture);

        internal static System.Drawing.Bitmap Logout => (System.Drawing.Bitmap)ResourceManager.GetObject("Logout", resourceCulture);

        internal static System.Drawing.Bitmap Play => (System.Drawing.Bitmap)ResourceManager.GetObject("Play", resourceCulture);

        internal static System.Drawing.Bitmap Refresh => (System.Drawing.Bitmap)ResourceManager.GetObject("Refresh", resourceCulture);

        internal static System.Drawing.Bitmap Servers16 => (System.Drawing.Bitmap)ResourceManager.GetObject("Servers16", resourceCulture);

        internal static DevExpress.Utils.Svg.SvgImage StatusGreen => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("StatusGreen", resourceCulture);

        internal static DevExpress.Utils.Svg.SvgImage StatusGrey => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("StatusGrey", resourceCulture);

        internal static DevExpress.Utils.Svg.SvgImage StatusRed => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("StatusRed", resourceCulture);

        internal static System.Drawing.Bitmap Stop => (System.Drawing.Bitmap)ResourceManager.GetObject("Stop", resourceCulture);

        internal static System.Drawing.Bitmap TachoLoad => (System.Drawing.Bitmap)ResourceManager.GetObject("TachoLoad", resourceCulture);

        internal static System.Drawing.Bitmap Up => (System.Drawing.Bitmap)ResourceManager.GetObject("Up", resourceCulture);

        internal static System.Drawing.Bitmap User => (System.Drawing.Bitmap)ResourceManager.GetObject("User", resourceCulture);

        internal static System.Drawing.Bitmap Users => (System.Drawing.Bitmap)ResourceManager.GetObject("Users", resourceCulture);

        internal static System.Drawing.Bitmap Users16 => (System.Drawing.Bitmap)ResourceManager.GetObject("Users16", resourceCulture);

        internal static System.Drawing.Bitmap Warning => (System.Drawing.Bitmap)ResourceManager.GetObject("Warning", resourceCulture);
    }
}
