// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    /// <summary>The editor's views; only the simple view's padding is kept.</summary>
    public class RichEditViews
    {
        public SimpleViewOptions SimpleView { get; } = new SimpleViewOptions();

        public class SimpleViewOptions
        {
            public Padding Padding { get; set; }
        }
    }
}
