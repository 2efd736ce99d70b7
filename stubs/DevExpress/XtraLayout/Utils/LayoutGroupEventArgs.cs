// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout.Utils
{
    /// <summary>A layout group that was expanded or collapsed.</summary>
    public class LayoutGroupEventArgs : System.EventArgs
    {
        public LayoutGroupEventArgs(LayoutGroup group)
        {
            Group = group;
        }

        public LayoutGroup Group { get; }
    }
}
