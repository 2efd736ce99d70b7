// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>What a checked combo box's edit value is: the checked values joined as text, or their list.</summary>
    public enum EditValueTypeCollection
    {
        CSV,
        List
    }
}
