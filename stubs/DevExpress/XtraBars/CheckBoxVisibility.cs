// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraBars
{
    /// <summary>Whether and where a check item draws its check box.</summary>
    public enum CheckBoxVisibility
    {
        None,
        BeforeText,
        AfterText
    }
}
