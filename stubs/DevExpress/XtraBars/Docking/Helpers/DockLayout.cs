// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
using System.Drawing;

namespace DevExpress.XtraBars.Docking.Helpers
{
    /// <summary>The layout of a dock panel: its side, size and whether it draws a caption.</summary>
    public class DockLayout
    {
        public DockLayout(DockingStyle dock, DockPanel panel)
            : this(dock, Size.Empty, panel)
        {
        }

        public DockLayout(DockingStyle dock, Size size, DockPanel panel)
        {
            Dock = dock;
            Size = size;
            Panel = panel;
        }

        public DockingStyle Dock { get; }

        public Size Size { get; }

        public DockPanel Panel { get; }

        public DockManager DockManager => Panel?.DockManager;

        protected virtual bool HasCaption => true;

        /// <summary>The panel is drawn anew.</summary>
        protected void LayoutChanged()
        {
            Panel?.Invalidate();
        }
    }
}
