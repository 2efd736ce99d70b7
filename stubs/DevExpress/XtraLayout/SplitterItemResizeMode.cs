// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>Which items a splitter resizes when dragged.</summary>
    public enum SplitterItemResizeMode
    {
        Default,
        AllSiblings,
        OnlyAdjacentControls
    }
}
