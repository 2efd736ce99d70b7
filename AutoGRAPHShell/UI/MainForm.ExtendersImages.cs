using DevExpress.Utils;

namespace AutoGRAPHShell.UI
{
    /// <summary>The name the device data handler's types sheet gives to the images the main window loads by file name.</summary>
    public partial class MainForm
    {
        /// <summary>The images loaded from the images folder, each under its file name (null until loaded).</summary>
        internal ImageCollection serializableExtendersImageCollection => images;
    }
}
