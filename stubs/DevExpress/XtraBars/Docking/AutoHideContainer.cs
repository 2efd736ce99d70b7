// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
namespace DevExpress.XtraBars.Docking
{
    /// <summary>The auto-hidden panels on one side of the form.</summary>
    public class AutoHideContainer
    {
        private readonly DockPanel panel;

        public AutoHideContainer(DockPanel panel)
        {
            this.panel = panel;
        }

        public int Count => 1;

        public DockPanel this[int index] => panel;
    }
}
