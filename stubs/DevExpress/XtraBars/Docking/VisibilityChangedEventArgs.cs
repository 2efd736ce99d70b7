// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
namespace DevExpress.XtraBars.Docking
{
    public class VisibilityChangedEventArgs : DockPanelEventArgs
    {
        public VisibilityChangedEventArgs(DockPanel panel, DockVisibility visibility, DockVisibility oldVisibility)
            : base(panel)
        {
            Visibility = visibility;
            OldVisibility = oldVisibility;
        }

        public DockVisibility Visibility { get; }

        public DockVisibility OldVisibility { get; }
    }
}
