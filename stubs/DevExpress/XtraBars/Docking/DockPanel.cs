// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking.Helpers;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// A panel with a caption that a DockManager docks to a side of its form, shows as a tab of another panel,
    /// or shows in a floating window. Its content goes into ControlContainer.
    /// </summary>
    public class DockPanel : Panel
    {
        private readonly List<DockPanel> tabs = new List<DockPanel>();
        private DockVisibility visibility = DockVisibility.Visible;
        private DockingStyle dock;
        private Form floatForm;

        public DockPanel()
            : this(true, DockingStyle.Float, null)
        {
        }

        public DockPanel(bool createControlContainer, DockingStyle dock, DockManager dockManager)
        {
            this.dock = dock;
            DockManager = dockManager;
            ControlContainer = new ControlContainer { Dock = System.Windows.Forms.DockStyle.Fill };
            if (createControlContainer)
                Controls.Add(ControlContainer);
            DockLayout = new DockLayout(dock, this);
        }

        /// <summary>A control added to the panel goes into its ControlContainer; the container itself stays the panel's own child.</summary>
        protected override ControlCollection CreateControlsInstance() => new PanelControls(this);

        private sealed class PanelControls : ControlCollection
        {
            public PanelControls(DockPanel owner) : base(owner) { }

            public override void Add(Control value)
            {
                ControlContainer container = ((DockPanel)Owner).ControlContainer;
                if (value is ControlContainer || container?.Parent != Owner)
                    base.Add(value);
                else
                    container.Controls.Add(value);
            }
        }

        public Guid ID { get; set; } = Guid.NewGuid();

        public DockManager DockManager { get; internal set; }

        public ControlContainer ControlContainer { get; }

        public BaseDockOptions Options { get; } = new BaseDockOptions();

        /// <summary>The side the panel is docked to, or Float.</summary>
        public new DockingStyle Dock
        {
            get => dock;
            set => DockTo(value);
        }

        public DockPanel ParentPanel { get; internal set; }

        /// <summary>Number of panels shown as tabs of this one.</summary>
        public int Count => tabs.Count;

        public DockPanel this[int index] => tabs[index];

        public bool Tabbed => tabs.Count > 0;

        /// <summary>The panel's place among the tabs of its parent panel (or among the form's controls).</summary>
        public int Index
        {
            get => ParentPanel != null ? ParentPanel.tabs.IndexOf(this) : Parent?.Controls.GetChildIndex(this) ?? -1;
            set
            {
                if (ParentPanel != null)
                {
                    ParentPanel.tabs.Remove(this);
                    ParentPanel.tabs.Insert(Math.Max(0, Math.Min(value, ParentPanel.tabs.Count)), this);
                }
                else
                    Parent?.Controls.SetChildIndex(this, value);
            }
        }

        public TabsPosition TabsPosition { get; set; }

        public bool DockedAsTabbedDocument { get; set; }

        public Form FloatForm => floatForm;

        private Size floatSize;
        private Point floatLocation;

        /// <summary>The floating window's client size (applied at once when the panel floats).</summary>
        public Size FloatSize
        {
            get => floatSize;
            set { floatSize = value; if (floatForm != null && !value.IsEmpty) floatForm.ClientSize = value; }
        }

        public Point FloatLocation
        {
            get => floatLocation;
            set { floatLocation = value; if (floatForm != null) floatForm.Location = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (floatForm != null)
                floatForm.Text = Text;
        }

        public bool FloatVertical { get; set; }

        protected DockLayout DockLayout { get; set; }

        public DockVisibility Visibility
        {
            get => visibility;
            set
            {
                if (visibility == value)
                    return;
                DockVisibility old = visibility;
                visibility = value;
                Visible = value != DockVisibility.Hidden;
                if (floatForm != null)
                    floatForm.Visible = value != DockVisibility.Hidden;
                DockManager?.RaiseVisibilityChanged(this, value, old);
            }
        }

        /// <summary>Showing a hidden panel or hiding a shown one sets its Visibility (and its floating window) too.</summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            if (value ? visibility == DockVisibility.Hidden : visibility == DockVisibility.Visible)
                Visibility = value ? DockVisibility.Visible : DockVisibility.Hidden;
        }

        /// <summary>Shows this panel as a tab of the given one (beside it, on the same side); a panel the restored layout placed keeps its place.</summary>
        public void DockAsTab(DockPanel panel)
        {
            if (DockManager?.laidOut.Contains(this) == true)
                return;
            DockPanel owner = panel.ParentPanel ?? panel;
            if (!owner.tabs.Contains(this))
                owner.tabs.Add(this);
            ParentPanel = owner;
            DockTo(owner.Dock);
        }

        /// <summary>An auto-hidden panel slides out.</summary>
        public void ShowSliding()
        {
            Visible = true;
        }

        public void HideSliding()
        {
            if (visibility == DockVisibility.AutoHide)
                Visible = false;
        }

        internal void DockTo(DockingStyle style)
        {
            Control host = DockManager?.Form;
            if (style == DockingStyle.Float)
            {
                if (floatForm == null)
                {
                    floatForm = new FloatWindow { Text = Text, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
                    if (!FloatSize.IsEmpty)
                        floatForm.ClientSize = FloatSize;
                    floatForm.Location = FloatLocation;
                    if (host is Form owner)
                    {
                        floatForm.Owner = owner;
                        // the floating window hides with its form and shows again above it
                        owner.VisibleChanged -= OnOwnerVisibleChanged;
                        owner.VisibleChanged += OnOwnerVisibleChanged;
                    }
                    // closing the floating window hides the panel
                    floatForm.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Visibility = DockVisibility.Hidden; } };
                }
                Parent = floatForm;
                base.Dock = System.Windows.Forms.DockStyle.Fill;
                dock = style;
                if (visibility != DockVisibility.Hidden)
                    floatForm.Show();
                return;
            }

            if (floatForm != null)
            {
                floatForm.Controls.Remove(this);
                floatForm.Dispose();
                floatForm = null;
            }
            dock = style;
            base.Dock = ToDockStyle(style);
            if (host != null && Parent != host)
            {
                host.Controls.Add(this);
                // the controls of the types TopZIndexControls names (the bars' docks) stay outermost: the panel docks inside them
                host.Controls.SetChildIndex(this, host.Controls.Cast<Control>().TakeWhile(c => c != this && !DockManager.KeptOutside(c)).Count());
            }
        }

        private void OnOwnerVisibleChanged(object sender, EventArgs e)
        {
            Form form = floatForm;
            if (form == null || visibility == DockVisibility.Hidden)
                return;
            form.Visible = ((Control)sender).Visible;
            // made again once the form is up, so that it lies above the form's window (made after this at its first showing)
            if (form.Visible)
                form.BeginInvoke(() => { if (!form.IsDisposed) ((FloatWindow)form).Remake(); });
        }

        private sealed class FloatWindow : Form
        {
            internal void Remake() => RecreateHandle();
        }

        internal void Undock()
        {
            foreach (DockPanel tab in tabs)
                tab.ParentPanel = null;
            tabs.Clear();
            ParentPanel?.tabs.Remove(this);
            ParentPanel = null;
            Parent?.Controls.Remove(this);
            if (floatForm != null)
            {
                floatForm.Dispose();
                floatForm = null;
            }
        }

        private static System.Windows.Forms.DockStyle ToDockStyle(DockingStyle style)
        {
            switch (style)
            {
                case DockingStyle.Top:
                    return System.Windows.Forms.DockStyle.Top;
                case DockingStyle.Bottom:
                    return System.Windows.Forms.DockStyle.Bottom;
                case DockingStyle.Left:
                    return System.Windows.Forms.DockStyle.Left;
                case DockingStyle.Right:
                    return System.Windows.Forms.DockStyle.Right;
                case DockingStyle.Fill:
                    return System.Windows.Forms.DockStyle.Fill;
                default:
                    return System.Windows.Forms.DockStyle.None;
            }
        }
    }
}
