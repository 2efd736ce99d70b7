// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraRichEdit
{
    /// <summary>Options of the document's fields (kept; the stand-in has no fields).</summary>
    public class FieldOptions
    {
        public bool UseCurrentCultureDateTimeFormat { get; set; } = true;
    }
}
