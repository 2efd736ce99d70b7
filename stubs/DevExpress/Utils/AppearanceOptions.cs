// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.Utils
{
    /// <summary>Which settings of an appearance are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseImageAlign { get; set; }
    }
}
