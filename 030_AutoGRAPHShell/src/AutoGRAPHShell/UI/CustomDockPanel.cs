/*
 * Dock panel with a ShowCaption switch. The constructor replaces the default layout with a
 * CustomDockLayout, which reads the switch when deciding whether to show a caption.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Behaviour;
using DevExpress.XtraBars.Docking.Helpers;

namespace AutoGRAPHShell.UI
{
    public class CustomDockPanel : DockPanel
    {
        /// <summary>
        /// The parameterless constructor makes a floating panel with no control container and no
        /// manager.
        /// </summary>
        public CustomDockPanel() : this(false, DockingStyle.Float, null) { }
        private bool _showCaption = true;

        public CustomDockPanel(bool createControlContainer, DockingStyle dock, DockManager dockManager)
            : base(createControlContainer, dock, dockManager)
        {
            DockLayout = new CustomDockLayout(dock, this);
        }

        public bool ShowCaption
        {
            get { return _showCaption; }
            set
            {
                // The layout is refreshed only when the value actually changes, so assigning the
                // same value again does nothing.
                if (_showCaption != value)
                {
                    _showCaption = value;
                    DockLayout.RefreshLayout();
                }
            }
        }

        new CustomDockLayout DockLayout
        {
            get { return base.DockLayout as CustomDockLayout; }
            set { base.DockLayout = value; }
        }
    }
}
