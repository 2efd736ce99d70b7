/*
 * Dock layout that lets a CustomDockPanel hide its caption. A docked panel keeps the base caption
 * only while its ShowCaption flag is set, and a floating panel always uses the base behaviour.
 */
namespace AutoGRAPHShell.UI{
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;

    using System.Drawing;

    public class CustomDockLayout : DockLayout
    {
        public CustomDockLayout(DevExpress.XtraBars.Docking.DockingStyle dock, DevExpress.XtraBars.Docking.DockPanel panel) : base(dock, panel)
		{
		}
		public CustomDockLayout(DevExpress.XtraBars.Docking.DockingStyle dock, Size size, DevExpress.XtraBars.Docking.DockPanel panel) : base(dock, size, panel)
		{
		}
		protected override bool HasCaption
		{
			get
			{
				// The cast assumes this layout belongs to a CustomDockPanel; any other panel type
				// throws InvalidCastException here.
				bool showCaption = ((CustomDockPanel)base.Panel).ShowCaption;
				if (showCaption || base.Dock == DevExpress.XtraBars.Docking.DockingStyle.Float)
				{
					return base.HasCaption;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns null when the owning manager is not a CustomDockManager.
		/// </summary>
		public new CustomDockManager DockManager
		{
			get
			{
				return base.DockManager as CustomDockManager;
			}
		}
        /// <summary>
        /// Gives the panel access to the protected LayoutChanged, so HasCaption is re-read after
        /// ShowCaption changes.
        /// </summary>
        internal void NotifyLayoutChanged()
        {
            base.LayoutChanged();
        }
    }
}
