/*
 * Dock manager that creates every new panel as a CustomDockPanel, and therefore with
 * CustomDockLayout and its caption switch. It also republishes the docking-bounds query.
 */
namespace AutoGRAPHShell.UI{
using DevExpress.XtraBars.Docking;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

    public class CustomDockManager : DockManager
    {
        public CustomDockManager()
        {
        }
        public CustomDockManager(ContainerControl form) : base(form)
        {
        }
        public CustomDockManager(IContainer container) : base(container)
        {
        }

        /// <summary>
        /// Because of the new modifier, this method is reached only through a
        /// CustomDockManager-typed reference. A call through a DockManager reference binds to the
        /// base member instead.
        /// </summary>
        public new Rectangle GetScreenDockingBounds()
        {
            return base.GetScreenDockingBounds();
        }
		protected override DevExpress.XtraBars.Docking.DockPanel CreateDockPanel(DevExpress.XtraBars.Docking.DockingStyle dock, bool createControlContainer)
		{
			return new CustomDockPanel(createControlContainer, dock, this);
		}
    }
}
