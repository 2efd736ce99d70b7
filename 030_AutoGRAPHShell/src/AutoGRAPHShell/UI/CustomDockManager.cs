/*
 * Dock manager that creates every panel as a CustomDockPanel, so each panel's layout is a
 * CustomDockLayout that can hide captions. It also makes the base screen docking bounds method
 * public.
 */
using DevExpress.XtraBars.Docking;
using System.Windows.Forms;
using System.Drawing;

namespace AutoGRAPHShell.UI
{
    public class CustomDockManager : DockManager
    {
        public CustomDockManager() : base() { }
        public CustomDockManager(ContainerControl form) : base(form) { }
        public CustomDockManager(System.ComponentModel.IContainer container) : base(container) { }
        /** DockingBoundRectangle **/
        public new Rectangle GetScreenDockingBounds()
        { return base.GetScreenDockingBounds(); }
        protected override DockPanel CreateDockPanel(DockingStyle dock, bool createControlContainer)
        { return new CustomDockPanel(createControlContainer, dock, this); }
    }
}
