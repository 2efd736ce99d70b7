// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        /// <summary>Beep when a typed character does not fit the mask (kept; the stand-in does not beep).</summary>
        public bool BeepOnError { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public string EditMask { get; set; }

        /// <summary>Whether the editor shows placeholders for the characters still to type.</summary>
        public bool ShowPlaceHolders { get; set; } = true;
        public MaskType MaskType { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
    }
}
