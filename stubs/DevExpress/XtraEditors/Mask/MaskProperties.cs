// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public bool UseMaskAsDisplayFormat { get; set; }
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
    }
}
