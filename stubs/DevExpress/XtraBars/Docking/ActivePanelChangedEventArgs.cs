// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
namespace DevExpress.XtraBars.Docking
{
    public class ActivePanelChangedEventArgs : DockPanelEventArgs
    {
        public ActivePanelChangedEventArgs(DockPanel panel, DockPanel oldPanel)
            : base(panel)
        {
            OldPanel = oldPanel;
        }

        public DockPanel OldPanel { get; }
    }
}
