namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    /// <summary>
    /// A kind of entry as the statistic grid lists it: the kind, its group and captions, how many entries of it were read
    /// and how many of those are intermediate, and whether entries of the kind are shown in the entries grid.
    /// </summary>
    public class StatItem
    {
        public int type;
        public string group;
        public string caption;
        public string description;
        public int count;
        public int intermedCount;
        public bool show;

        public StatItem(int type, string group, string caption, string description, int count, int intermedCount, bool show)
        {
            this.type = type;
            this.group = group;
            this.caption = caption;
            this.description = description;
            this.count = count;
            this.intermedCount = intermedCount;
            this.show = show;
        }

        // the statistic grid's columns, in its order: the two groupings, the kind, its entries, its intermediate ones, shown
        public string schemeNameColumn => group;
        public string crosslinkingIndex => caption;
        public string GroupColumn => description;
        public int diagramNamedColumn => count;
        public int stopValueColumn => intermedCount;
        public bool gridColumn2 { get => show; set => show = value; }
    }
}
