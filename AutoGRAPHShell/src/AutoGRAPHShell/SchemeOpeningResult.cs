namespace AutoGRAPHShell
{
    /// <summary>
    /// Everything a stored scheme consists of, as the scheme storage loads and saves it: the scheme itself,
    /// its desktops, its security settings and its five element stores.
    /// </summary>
    public class SchemeOpeningResult
    {
        public SchemeStore SchemeStore { get; set; }

        public DesktopStore DesktopStore { get; set; }

        public DesktopStore DesktopViewStore { get; set; }

        public SecurityStore SecurityStore { get; set; }

        public ElementsStore DevicesStore { get; set; }

        public ElementsStore GeoFencesStore { get; set; }

        public ElementsStore DriversStore { get; set; }

        public ElementsStore ImplementsStore { get; set; }

        public ElementsStore TasksStore { get; set; }

        /// <summary>True when the scheme carries security settings of its own.</summary>
        public bool AreThereSecuritySettings => SecurityStore != null && !SecurityStore.IsEmpty;
    }
}
