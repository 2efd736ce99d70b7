// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.Utils
{
    /// <summary>Where an element of a group caption stands relative to the caption text.</summary>
    public enum GroupElementLocation
    {
        Default,
        BeforeText,
        AfterText
    }
}
