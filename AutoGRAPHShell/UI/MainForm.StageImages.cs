using DevExpress.Utils;

namespace AutoGRAPHShell.UI
{
    /// <summary>The name 030's sheets give to the images the main window loads by file name (031's panels: LargeImages).</summary>
    public partial class MainForm
    {
        /// <summary>The images loaded from the images folder, each under its file name (null until loaded).</summary>
        internal ImageCollection StageImages => images;
    }
}
