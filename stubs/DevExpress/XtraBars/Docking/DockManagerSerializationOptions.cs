// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
namespace DevExpress.XtraBars.Docking
{
    /// <summary>What restoring a saved layout takes back.</summary>
    public class DockManagerSerializationOptions
    {
        public bool RestoreDockPanelsText { get; set; } = true;
    }
}
