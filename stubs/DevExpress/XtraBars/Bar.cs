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

        /// <summary>Any object the program keeps with the bar.</summary>
        public object Tag { get; set; }

        public int DockCol { get; set; }
        /// <summary>Where the bar shows when floating (bars are docked here).</summary>
        public System.Drawing.Point FloatLocation { get; set; }
        public int DockRow { get; set; }
        /// <summary>Position of the bar inside its dock row, in pixels.</summary>
        public int Offset { get; set; }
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

        /// <summary>Places the item at the end of the bar.</summary>
        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        /// <summary>The control the bar is shown as (its tool strip; null until shown).</summary>
        public Control GetBarControl()
        {
            return strip;
        }

        /// <summary>Size of the shown tool strip (empty until shown).</summary>
        public System.Drawing.Size Size => strip?.Size ?? System.Drawing.Size.Empty;

        /// <summary>The strip lays out once, at EndUpdate.</summary>
        public void BeginUpdate()
        {
            strip?.SuspendLayout();
        }

        public void EndUpdate()
        {
            strip?.ResumeLayout();
        }

        /// <summary>The bar leaves its manager and its strip goes.</summary>
        public void Dispose()
        {
            Manager?.Bars.Remove(this);
            strip?.Dispose();
            strip = null;
        }

        public BarItemLinkCollection ItemLinks => itemLinks ?? (itemLinks = new BarItemLinkCollection(LinksPersistInfo));

        /// <summary>The tool strip the bar is shown in; null until shown.</summary>
        Control DevExpress.XtraBars.Utils.IDockableObject.BarControl => strip;

        /// <summary>The bar leaves its dock control (taken out of its manager's bars).</summary>
        internal void Hide()
        {
            strip?.Dispose();
            strip = null;
        }

        /// <summary>Builds the tool strip inside the dock control (once).</summary>
        internal void Show(BarDockControl dock)
        {
            if (strip != null || dock == null)
                return;
            strip = new DevExpress.XtraBars.Controls.DockedBarControl { Bar = this, Dock = System.Windows.Forms.DockStyle.None, GripStyle = ToolStripGripStyle.Hidden, Text = Text, Visible = visible };
            ItemLinks.AddTo(strip.Items, false);
            dock.Controls.Add(strip);
            // Links added or removed later are shown too: the strip is filled again.
            LinksPersistInfo.CollectionChanged += delegate
            {
                if (strip == null)
                    return;
                foreach (var old in strip.Items.Cast<ToolStripItem>().ToArray())
                    old.Dispose();
                strip.Items.Clear();
                ItemLinks.AddTo(strip.Items, false);
            };
        }
    }
}
