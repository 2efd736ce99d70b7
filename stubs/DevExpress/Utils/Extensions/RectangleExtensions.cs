// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Extensions
{
    /// <summary>Rectangle helpers.</summary>
    public static class RectangleExtensions
    {
        /// <summary>The rectangle shrunk by the padding on each side.</summary>
        public static Rectangle ApplyPadding(this Rectangle r, Padding padding)
        {
            return new Rectangle(r.X + padding.Left, r.Y + padding.Top, r.Width - padding.Horizontal, r.Height - padding.Vertical);
        }
    }
}
