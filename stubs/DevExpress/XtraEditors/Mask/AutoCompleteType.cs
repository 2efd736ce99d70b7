// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Mask
{
    /// <summary>How a regular-expression mask completes the text typed.</summary>
    public enum AutoCompleteType
    {
        Default,
        None,
        Strong,
        Optimistic
    }
}
