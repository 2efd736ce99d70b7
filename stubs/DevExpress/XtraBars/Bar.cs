// Stand-in for DevExpress.XtraBars.Bar: a tool bar, shown as a WinForms ToolStrip in the manager's dock control
// for its DockStyle.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class Bar
    {
        private bool visible = true;
        private ToolStrip strip;

        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public string Text { get; set; }
        public BarManager Manager { get; internal set; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }

        public event System.EventHandler VisibleChanged;

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                if (strip != null)
                    strip.Visible = value;
                VisibleChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public BarItemLinkCollection ItemLinks => new BarItemLinkCollection(LinksPersistInfo);

        /// <summary>Builds the tool strip inside the dock control (once).</summary>
        internal void Show(BarDockControl dock)
        {
            if (strip != null || dock == null)
                return;
            strip = new ToolStrip { Dock = System.Windows.Forms.DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, Text = Text, Visible = visible };
            ItemLinks.AddTo(strip.Items, false);
            dock.Controls.Add(strip);
        }
    }
}
