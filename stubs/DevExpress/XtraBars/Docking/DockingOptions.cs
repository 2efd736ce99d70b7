// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
namespace DevExpress.XtraBars.Docking
{
    /// <summary>What the user may do with the dock panels of a manager.</summary>
    public class DockingOptions : BaseDockOptions
    {
        public bool HideImmediatelyOnAutoHide { get; set; }
    }
}
