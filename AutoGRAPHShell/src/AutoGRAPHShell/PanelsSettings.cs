namespace AutoGRAPHShell
{
    /// <summary>
    /// How the module panels of the main window behave: captions, dragging, closing, auto-hiding, the
    /// module tool bars and the status bar.
    /// </summary>
    public class PanelsSettings
    {
        public PanelsSettings()
        {
        }

        public PanelsSettings(bool showCaptions, bool dragAndDrop, bool hiding, bool autoHiding, bool dragControlBars, bool showControlBars, bool showStatusBar)
        {
            this.showCaptions = showCaptions;
            this.dragAndDrop = dragAndDrop;
            this.hiding = hiding;
            this.autoHiding = autoHiding;
            this.dragControlBars = dragControlBars;
            this.showControlBars = showControlBars;
            this.showStatusBar = showStatusBar;
        }

        public bool showCaptions { get; set; }

        public bool dragAndDrop { get; set; }

        public bool hiding { get; set; }

        public bool autoHiding { get; set; }

        public bool dragControlBars { get; set; }

        public bool showControlBars { get; set; }

        public bool showStatusBar { get; set; }
    }
}
