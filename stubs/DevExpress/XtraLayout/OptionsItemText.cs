// Stand-in for DevExpress (OptionsItemText): caption options a group gives its items, kept as plain properties.
namespace DevExpress.XtraLayout
{
    public class OptionsItemText
    {
        public TextAlignModeGroup TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; }
    }
}
