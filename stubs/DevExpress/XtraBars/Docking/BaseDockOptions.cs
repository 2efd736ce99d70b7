// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
namespace DevExpress.XtraBars.Docking
{
    /// <summary>What the user may do with one dock panel.</summary>
    public class BaseDockOptions
    {
        public bool AllowDockAsTabbedDocument { get; set; }

        public bool ShowCloseButton { get; set; } = true;

        public bool ShowAutoHideButton { get; set; } = true;

        public bool ShowMaximizeButton { get; set; } = true;

        public bool FloatOnDblClick { get; set; } = true;

        public bool AllowDockTop { get; set; } = true;

        public bool AllowDockBottom { get; set; } = true;

        public bool AllowDockLeft { get; set; } = true;

        public bool AllowDockRight { get; set; } = true;

        public bool AllowDockFill { get; set; } = true;

        public bool AllowFloating { get; set; } = true;
    }
}
