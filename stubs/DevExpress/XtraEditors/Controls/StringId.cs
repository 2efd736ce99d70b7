// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Ids of the editors' own texts.</summary>
    public enum StringId
    {
        XtraMessageBoxYesButtonText,
        XtraMessageBoxNoButtonText
    }
}
