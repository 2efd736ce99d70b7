// Stand-in for DevExpress.XtraBars.Bar: a tool bar, shown as a WinForms ToolStrip in the manager's dock control
// for its DockStyle.
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class Bar : DevExpress.XtraBars.Utils.IDockableObject
    {
        private BarItemLinkCollection itemLinks;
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

        public BarItemLinkCollection ItemLinks => itemLinks ?? (itemLinks = new BarItemLinkCollection(LinksPersistInfo));

        /// <summary>The tool strip the bar is shown in; null until shown.</summary>
        Control DevExpress.XtraBars.Utils.IDockableObject.BarControl => strip;

        /// <summary>Builds the tool strip inside the dock control (once).</summary>
        internal void Show(BarDockControl dock)
        {
            if (strip != null || dock == null)
                return;
            strip = new DevExpress.XtraBars.Controls.DockedBarControl { Dock = System.Windows.Forms.DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, Text = Text, Visible = visible };
            ItemLinks.AddTo(strip.Items, false);
            dock.Controls.Add(strip);
            // Links added or removed later are shown too: the strip is filled again.
            LinksPersistInfo.CollectionChanged += delegate
            {
                foreach (var old in strip.Items.Cast<ToolStripItem>().ToArray())
                    old.Dispose();
                strip.Items.Clear();
                ItemLinks.AddTo(strip.Items, false);
            };
        }
    }
}
