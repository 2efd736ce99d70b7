using DevExpress.Utils;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm
    {
        /// <summary>The main window's large pictures (its bar manager's), which panels show on their tabs and items.</summary>
        internal ImageCollection LargeImages => imageCollection;
    }
}
