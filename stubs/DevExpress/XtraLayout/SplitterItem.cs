// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>Layout item between two others that the user drags to share the space.</summary>
    public class SplitterItem : BaseLayoutItem
    {
        public SplitterItem()
        {
            TextVisible = false;
        }

        /// <summary>Which neighbours are resized when the splitter is dragged.</summary>
        public SplitterItemResizeMode ResizeMode { get; set; }
    }
}
