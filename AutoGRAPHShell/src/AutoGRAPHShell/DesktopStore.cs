using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>
    /// One desktop of a scheme as stored: the window settings, the classic desktop and whether it is on, the
    /// dock layouts of the main and the full-screen window, the desktop's caption and its modules' settings.
    /// </summary>
    public class DesktopStore
    {
        public DesktopStore()
        {
        }

        public DesktopStore(SchemeSettingsStore settings, bool classicDesktopIsOn, ClassicControlStore classicDesktop, string layoutString, string maximizeLayoutString, StoreMultiCaption layoutCaption)
        {
            Settings = settings;
            ClassicDesktopIsOn = classicDesktopIsOn;
            ClassicDesktop = classicDesktop;
            LayoutString = layoutString;
            MaximizeLayoutString = maximizeLayoutString;
            LayoutCaption = layoutCaption;
        }

        public SchemeSettingsStore Settings { get; set; }

        public bool ClassicDesktopIsOn { get; set; }

        public ClassicControlStore ClassicDesktop { get; set; }

        /// <summary>The main window's dock layout.</summary>
        public string LayoutString { get; set; }

        /// <summary>The full-screen window's dock layout.</summary>
        public string MaximizeLayoutString { get; set; }

        public StoreMultiCaption LayoutCaption { get; set; }

        public CustomStoreModule[] Modules { get; set; }
    }
}
