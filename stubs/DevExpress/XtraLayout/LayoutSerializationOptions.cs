// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    public class LayoutSerializationOptions
    {
        /// <summary>When true, a restored layout also brings back caption font, colour and alignment.</summary>
        public bool RestoreAppearanceItemCaption { get; set; }
    }
}
