namespace AutoGRAPHShell
{
    /// <summary>
    /// The layout of the classic desktop: orientations, which panels are shown, their sizes, the pages
    /// selected, and the module panels on the top menu.
    /// </summary>
    public class ClassicControlStore
    {
        public bool isFullScreen { get; set; }

        public ControlOrientation mapControlOrientation { get; set; }

        public ControlOrientation indControlOrientation { get; set; }

        public ControlOrientation groupListOrientation { get; set; }

        public bool devicePropsVisible { get; set; }

        public bool indicatorsControlVisible { get; set; }

        public bool graphControlVisible { get; set; }

        public bool entriesListVisible { get; set; }

        public int groupListWidth { get; set; }

        public int tripsListWidth { get; set; }

        public int tripsListHeight { get; set; }

        public int tabControlWidth { get; set; }

        public int centrControlHeight { get; set; }

        public int mpControlHeight { get; set; }

        public int mapControlHeight { get; set; }

        public int ivControlWidth { get; set; }

        public int mControlHeight { get; set; }

        public string devicePropsPage { get; set; }

        public string tabControlPage { get; set; }

        public ClassicPanelStore[] topPanels { get; set; }
    }
}
