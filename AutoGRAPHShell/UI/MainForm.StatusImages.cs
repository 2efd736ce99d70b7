using DevExpress.Utils;

namespace AutoGRAPHShell.UI
{
    /// <summary>The name the device selector's route-status menu gives to the images the main window loads by file name (030's copy: StageImages).</summary>
    public partial class MainForm
    {
        /// <summary>The images loaded from the images folder, each under its file name (null until loaded).</summary>
        internal ImageCollection StatusImages => images;
    }
}
