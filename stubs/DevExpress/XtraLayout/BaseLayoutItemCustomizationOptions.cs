// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>Whether the user may drag an item and drop items on it.</summary>
    public class BaseLayoutItemCustomizationOptions
    {
        public ItemDragDropMode AllowDrag { get; set; }
        public ItemDragDropMode AllowDrop { get; set; }
    }
}
