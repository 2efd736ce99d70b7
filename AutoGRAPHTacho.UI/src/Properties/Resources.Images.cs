using System.Drawing;

namespace AutoGRAPHTacho.UI.Properties
{
    /// <summary>The pictures the panel and the PIN dialog take by their short names (blank placeholders in the .resx).</summary>
    internal partial class Resources
    {
        internal static Bitmap ur => (Bitmap)ResourceManager.GetObject("ur", resourceCulture);
        internal static Bitmap uw => (Bitmap)ResourceManager.GetObject("uw", resourceCulture);
        internal static Bitmap uq => (Bitmap)ResourceManager.GetObject("uq", resourceCulture);
        internal static Bitmap ut => (Bitmap)ResourceManager.GetObject("ut", resourceCulture);
        internal static Bitmap ux => (Bitmap)ResourceManager.GetObject("ux", resourceCulture);
        internal static Bitmap us => (Bitmap)ResourceManager.GetObject("us", resourceCulture);
        internal static Bitmap uu => (Bitmap)ResourceManager.GetObject("uu", resourceCulture);
        internal static Bitmap uj => (Bitmap)ResourceManager.GetObject("uj", resourceCulture);
        internal static Bitmap ul => (Bitmap)ResourceManager.GetObject("ul", resourceCulture);
        internal static Bitmap un => (Bitmap)ResourceManager.GetObject("un", resourceCulture);
        internal static Bitmap up => (Bitmap)ResourceManager.GetObject("up", resourceCulture);
        internal static Bitmap uv => (Bitmap)ResourceManager.GetObject("uv", resourceCulture);
    }
}
