// Stand-in for DevExpress.XtraBars.BarOptions: options of one bar.
namespace DevExpress.XtraBars
{
    public class BarOptions
    {
        public bool AllowRename { get; set; }
        public bool DrawBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        /// <summary>Items that don't fit go to a further row.</summary>
        public bool MultiLine { get; set; }
    }
}
