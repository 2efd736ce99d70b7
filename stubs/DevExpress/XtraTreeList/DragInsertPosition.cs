// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraTreeList
{
    /// <summary>Where dragged nodes would go relative to the node under the mouse.</summary>
    public enum DragInsertPosition
    {
        None,
        AsChild,
        Before,
        After
    }
}
