// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// Keeps the dock panels of a form: each panel is docked to a side of the form (or floats in a window of
    /// its own); the active panel and visibility changes are reported through events.
    /// </summary>
    public class DockManager : Component, ISupportInitialize, DevExpress.Utils.Serializing.ISupportXtraSerializer
    {
        private readonly List<DockPanel> panels = new List<DockPanel>();
        internal readonly HashSet<DockPanel> laidOut = new HashSet<DockPanel>();
        private DockPanel activePanel;
        private int updateCount;

        public DockManager()
        {
        }

        public DockManager(ContainerControl form)
        {
            Form = form;
        }

        public DockManager(IContainer container)
        {
            container?.Add(this);
        }

        public ContainerControl Form { get; set; }

        public int AutoHideSpeed { get; set; }

        public bool ValidateFloatFormChildrenOnDeactivate { get; set; }

        public DockingOptions DockingOptions { get; } = new DockingOptions();

        public DockManagerSerializationOptions SerializationOptions { get; } = new DockManagerSerializationOptions();

        /// <summary>Full type names of the form's controls kept outside the dock panels (docked before them).</summary>
        public StringCollection TopZIndexControls { get; } = new StringCollection();

        public ReadOnlyPanelCollection Panels => new ReadOnlyPanelCollection(panels);

        public ReadOnlyPanelCollection RootPanels => new ReadOnlyPanelCollection(panels.Where(p => p.ParentPanel == null));

        public ReadOnlyPanelCollection HiddenPanels => new ReadOnlyPanelCollection(panels.Where(p => p.Visibility == DockVisibility.Hidden));

        public IEnumerable<AutoHideContainer> AutoHideContainers => panels.Where(p => p.Visibility == DockVisibility.AutoHide).Select(p => new AutoHideContainer(p));

        public DockPanel ActivePanel
        {
            get => activePanel;
            set
            {
                if (activePanel == value)
                    return;
                DockPanel old = activePanel;
                activePanel = value;
                ActivePanelChanged?.Invoke(this, new ActivePanelChangedEventArgs(value, old));
            }
        }

        public bool IsUpdateLocked => updateCount > 0;

        public event ActivePanelChangedEventHandler ActivePanelChanged;

        public event VisibilityChangedEventHandler VisibilityChanged;

        public event DockPanelCancelEventHandler StartDocking;

        public event DockPanelEventHandler RegisterDockPanel;

        /// <summary>Makes a panel docked to the given side of the form.</summary>
        public DockPanel AddPanel(DockingStyle dock)
        {
            DockPanel panel = CreateDockPanel(dock, true);
            AddPanel(dock, panel);
            return panel;
        }

        /// <summary>Docks the panel to the given side of the form; a panel the restored layout placed keeps its place.</summary>
        public void AddPanel(DockingStyle dock, DockPanel panel)
        {
            if (!panels.Contains(panel))
            {
                panels.Add(panel);
                panel.DockManager = this;
                RegisterDockPanel?.Invoke(this, new DockPanelEventArgs(panel));
            }
            else if (laidOut.Contains(panel))
                return;
            panel.ParentPanel = null;
            panel.DockTo(dock);
        }

        public void RemovePanel(DockPanel panel)
        {
            if (!panels.Remove(panel))
                return;
            laidOut.Remove(panel);
            if (activePanel == panel)
                ActivePanel = null;
            panel.Undock();
            panel.DockManager = null;
        }

        /// <summary>Removes every panel.</summary>
        public void Clear()
        {
            foreach (DockPanel panel in panels.ToArray())
                RemovePanel(panel);
        }

        public void BeginUpdate()
        {
            updateCount++;
            Form?.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount == 0)
                return;
            updateCount--;
            Form?.ResumeLayout();
        }

        public void ForceInitialize()
        {
        }

        /// <summary>The part of the screen the form's panels may dock in.</summary>
        /// <summary>Whether the control is one of the types TopZIndexControls names (the bars' docks), kept outside the panels.</summary>
        internal bool KeptOutside(Control control) => TopZIndexControls.Contains(control.GetType().FullName);

        /// <summary>The form's client area on screen inside the controls kept outside the panels (TopZIndexControls: the bars' docks).</summary>
        public Rectangle GetScreenDockingBounds()
        {
            if (Form == null)
                return Rectangle.Empty;
            Rectangle r = Form.ClientRectangle;
            foreach (Control c in Form.Controls.Cast<Control>().Where(c => c.Visible && KeptOutside(c)))
                r = Rectangle.FromLTRB(c.Dock == DockStyle.Left ? Math.Max(r.Left, c.Right) : r.Left, c.Dock == DockStyle.Top ? Math.Max(r.Top, c.Bottom) : r.Top,
                    c.Dock == DockStyle.Right ? Math.Min(r.Right, c.Left) : r.Right, c.Dock == DockStyle.Bottom ? Math.Min(r.Bottom, c.Top) : r.Bottom);
            return Form.RectangleToScreen(r);
        }

        /// <summary>Writes, one line each, the id, caption, side, visibility, size and floating window's place and size of every panel.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            StringBuilder text = new StringBuilder();
            foreach (DockPanel panel in panels)
            {
                Point floatLocation = panel.FloatForm?.Location ?? panel.FloatLocation;
                Size floatSize = panel.FloatForm?.ClientSize ?? panel.FloatSize;
                text.Append(panel.ID).Append('\t').Append(panel.Text).Append('\t').Append(panel.Dock).Append('\t')
                    .Append(panel.Visibility).Append('\t').Append(panel.Width).Append('\t').Append(panel.Height).Append('\t')
                    .Append(floatLocation.X).Append('\t').Append(floatLocation.Y).Append('\t').Append(floatSize.Width).Append('\t').Append(floatSize.Height).Append('\n');
            }
            byte[] bytes = Encoding.UTF8.GetBytes(text.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Reads the lines SaveLayoutToStream writes and gives each panel (by id; one the manager lacks is made, for its module
        /// to find) its side, visibility, size and floating window again.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            string text = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            foreach (string line in text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 6 || !Guid.TryParse(parts[0], out Guid id))
                    continue;
                DockPanel panel = panels.FirstOrDefault(p => p.ID == id) ?? CreateDockPanel(DockingStyle.Float, true);
                panel.ID = id;
                if (parts.Length > 9 && int.TryParse(parts[6], out int x) && int.TryParse(parts[7], out int y) && int.TryParse(parts[8], out int w) && int.TryParse(parts[9], out int h))
                {
                    panel.FloatLocation = new Point(x, y);
                    panel.FloatSize = new Size(w, h);
                }
                if (Enum.TryParse(parts[3], out DockVisibility visibility))
                    panel.Visibility = visibility;
                laidOut.Remove(panel);
                if (Enum.TryParse(parts[2], out DockingStyle dock))
                    AddPanel(dock, panel);
                // a floating window of a form not shown shows with the form
                if (Form?.Visible == false)
                    panel.FloatForm?.Hide();
                laidOut.Add(panel);
                if (int.TryParse(parts[4], out int width))
                    panel.Width = width;
                if (int.TryParse(parts[5], out int height))
                    panel.Height = height;
            }
        }

        internal bool RaiseStartDocking(DockPanel panel)
        {
            DockPanelCancelEventArgs e = new DockPanelCancelEventArgs(panel);
            StartDocking?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseVisibilityChanged(DockPanel panel, DockVisibility visibility, DockVisibility oldVisibility)
        {
            VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(panel, visibility, oldVisibility));
        }

        protected virtual DockPanel CreateDockPanel(DockingStyle dock, bool createControlContainer)
        {
            return new DockPanel(createControlContainer, dock, this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
