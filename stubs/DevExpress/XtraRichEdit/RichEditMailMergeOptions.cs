// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraRichEdit
{
    /// <summary>Options of a mail merge (kept; the stand-in merges nothing).</summary>
    public class RichEditMailMergeOptions
    {
        public bool KeepLastParagraph { get; set; } = true;
    }
}
