/*
 * Dock layout that lets a panel hide its caption at run time: a docked panel whose ShowCaption is
 * off reports no caption, while a floating panel keeps its caption.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;
using System.Drawing;

namespace AutoGRAPHShell.UI
{
    /** Dynamically changable control caption **/
    public class CustomDockLayout : DockLayout
    {
        public CustomDockLayout(DockingStyle dock, DockPanel panel) : base(dock, panel) { }
        public CustomDockLayout(DockingStyle dock, Size size, DockPanel panel) : base(dock, size, panel) { }
        /// <summary>
        /// Requires the owning panel to be a CustomDockPanel, because the cast throws otherwise.
        /// </summary>
        protected override bool HasCaption
        {
            get {
                if (!((CustomDockPanel)Panel).ShowCaption && Dock != DockingStyle.Float) return false;
                return base.HasCaption;
            }
        }
        public new CustomDockManager DockManager
        {
            get { return base.DockManager as CustomDockManager; }
        }
        /// <summary>
        /// Called by the panel after ShowCaption changes.
        /// </summary>
        internal void RefreshLayout() { LayoutChanged(); }
    }
}
