/*
 * Dock panel with a ShowCaption switch. Each instance installs its own CustomDockLayout in the
 * constructor, and changing the switch tells that layout to lay out again so its HasCaption
 * override is re-evaluated.
 */
namespace AutoGRAPHShell.UI{
using DevExpress.XtraBars.Docking;

    public class CustomDockPanel : DevExpress.XtraBars.Docking.DockPanel
    {
        /// <summary>
        /// Creates a floating panel with no control container and no manager.
        /// </summary>
        public CustomDockPanel() : this(false, DevExpress.XtraBars.Docking.DockingStyle.Float, null)
        {
        }
        public CustomDockPanel(bool createControlContainer, DevExpress.XtraBars.Docking.DockingStyle dock, DevExpress.XtraBars.Docking.DockManager dockManager) : base(createControlContainer, dock, dockManager)
        {
            this.CustomLayout = new CustomDockLayout(dock, this);
        }
        /// <summary>
        /// Starts as true, so the caption shows until the flag is cleared.
        /// </summary>
        private bool showCaption = true;
        public bool ShowCaption
        {
            get
            {
                return this.showCaption;
            }
            set
            {
                // Setting the current value again returns early and skips a needless re-layout.
                if (this.showCaption == value)
                {
                    return;
                }
                this.showCaption = value;
                // Relies on DockLayout still being the CustomDockLayout set in the constructor;
                // otherwise CustomLayout is null here.
                this.CustomLayout.NotifyLayoutChanged();
            }
        }
        /// <summary>
        /// The getter yields null when DockLayout holds anything other than a CustomDockLayout.
        /// </summary>
        private CustomDockLayout CustomLayout
        {
            get
            {
                return base.DockLayout as CustomDockLayout;
            }
            set
            {
                base.DockLayout = value;
            }
        }
    }
}
