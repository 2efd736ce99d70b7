using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The main window's bounds, state, tool bar and panel behaviour as a scheme restores them.
    /// </summary>
    public class MainFormViewSettings
    {
        public MainFormViewSettings(Rectangle mainBounds, FormWindowState windowState, BarStore bar, PanelsSettings panelsSettings)
        {
            Bounds = mainBounds;
            WindowState = windowState;
            Bar = bar;
            PanelsSettings = panelsSettings;
        }

        public Rectangle Bounds { get; }

        public FormWindowState WindowState { get; }

        public BarStore Bar { get; }

        public PanelsSettings PanelsSettings { get; }
    }
}
